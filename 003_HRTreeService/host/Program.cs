namespace HRTreeHost
{
    using System;
    using System.ServiceModel;

    /// <summary>
    /// Opens the HR tree service at the addresses of the configuration until Enter is pressed
    /// (or, without a console input, until the process is ended).
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            using (ServiceHost host = new ServiceHost(typeof(HRTreeService.HRTreeService)))
            {
                host.Open();
                foreach (var endpoint in host.Description.Endpoints)
                {
                    Console.WriteLine("listening: " + endpoint.Address);
                }
                if (Console.ReadLine() == null)
                {
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
                }
            }
        }
    }
}
