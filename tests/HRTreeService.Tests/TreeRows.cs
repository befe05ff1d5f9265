namespace HRTreeService.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Npgsql;

    /// <summary>
    /// Rows this test run adds to each of the six trees (removed again on Dispose), and the host program started on them.
    /// </summary>
    public class TreeRows : IDisposable
    {
        public static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["HRTree"].ConnectionString;
        private static readonly string[] Trees = { "Location", "PersonnelParent", "PersonnelName", "Division", "GrandName", "Department" };

        /// <summary>Per tree: a branch with no parent and no photo, and an employee under it with a photo, added in reverse GrandCode order.</summary>
        private readonly Dictionary<string, object[][]> m_Rows = new Dictionary<string, object[][]>();

        public TreeRows()
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionString))
            {
                connection.Open();
                foreach (string tree in Trees)
                {
                    Guid branch = Guid.NewGuid();
                    object[] parent = { branch, "B-" + tree, "فرع " + tree, "Branch " + tree, 7, 1, DBNull.Value, "T01", DBNull.Value };
                    object[] child = { Guid.NewGuid(), "E-" + tree, "موظف", "Employee", 1, 0, branch, "T0101", new byte[] { 0x89, 0x50, 0, 255 } };
                    m_Rows[tree] = new[] { parent, child };
                    foreach (object[] row in new[] { child, parent })
                    {
                        NpgsqlCommand insert = new NpgsqlCommand("insert into hrTreeMember (TreeName, ID, Code, NameA, NameE, NodeType, HasChild, Parent_ID, GrandCode, imag) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)", connection);
                        insert.Parameters.AddWithValue("p0", tree);
                        for (int i = 0; i < row.Length; i++)
                        {
                            insert.Parameters.AddWithValue("p" + (i + 1), row[i]);
                        }
                        insert.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>The rows added to a tree, one text line each, in GrandCode order.</summary>
        public List<string> Expected(string tree)
        {
            return m_Rows[tree].Select(r => Line((Guid)r[0], (string)r[1], (string)r[2], (string)r[3], (int)r[4], (int)r[5], r[6] == DBNull.Value ? null : r[6], (string)r[7], r[8] as byte[])).ToList();
        }

        /// <summary>The rows of a returned list that this run added, one text line each, in the order returned.</summary>
        public List<string> Returned<T>(IEnumerable<T> members, Func<T, string> line)
        {
            List<string> ids = m_Rows.Values.SelectMany(rows => rows).Select(r => r[0].ToString()).ToList();
            return members.Select(line).Where(l => ids.Contains(l.Substring(0, 36))).ToList();
        }

        public static string Line(Guid id, string code, string nameA, string nameE, int nodeType, int hasChild, object parent, string grandCode, byte[] imag)
        {
            return string.Join("|", id, code, nameA, nameE, nodeType, hasChild, parent == null ? "null" : parent.GetType().Name + " " + parent, grandCode, imag == null ? "null" : Convert.ToBase64String(imag));
        }

        /// <summary>Starts the host program of part 003 (mono HRTreeHost.exe) on the given database and port; returns once it listens.</summary>
        public static Process StartHost(string connectionString, int port)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HRTreeHost.exe");
            string config = File.ReadAllText(exe + ".config");
            config = Regex.Replace(config, "connectionString=\"[^\"]*\"", "connectionString=\"" + connectionString + "\"");
            config = Regex.Replace(config, "baseAddress=\"[^\"]*\"", "baseAddress=\"http://127.0.0.1:" + port + "/\"");
            File.WriteAllText(exe + ".config", config);
            Process host = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            for (int n = 0; n < 2; n++)
            {
                string line = host.StandardOutput.ReadLine();
                if (line == null || !line.StartsWith("listening"))
                {
                    throw new InvalidOperationException("the host did not start: " + line);
                }
            }
            return host;
        }

        public void Dispose()
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionString))
            {
                connection.Open();
                NpgsqlCommand delete = new NpgsqlCommand("delete from hrTreeMember where ID = any(@ids)", connection);
                delete.Parameters.AddWithValue("ids", m_Rows.Values.SelectMany(rows => rows).Select(r => (Guid)r[0]).ToArray());
                delete.ExecuteNonQuery();
            }
        }
    }
}
