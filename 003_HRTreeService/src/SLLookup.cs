namespace SharedLibrary
{
    using System.Configuration;
    using System.Data;
    using Npgsql;

    /// <summary>
    /// Data access of the shared library.
    /// </summary>
    public static class SLLookup
    {
        /// <summary>
        /// Runs a query on the database named by the "HRTree" connection string of the program's configuration.
        /// </summary>
        /// <param name="sql">The query.</param>
        /// <returns>The rows the query returns.</returns>
        public static DataTable GetTable(string sql)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["HRTree"].ConnectionString))
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(sql, connection))
            {
                DataTable table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }
    }
}
