/*
 * Integration tests of the HR tree service. The Service fixture hosts HRTreeService in this
 * process at Url. It exposes a SOAP endpoint for the tree operations and a web endpoint at the
 * root for the client access policy. The TreeRows fixture inserts known rows into each of the six
 * trees before the tests and deletes them afterwards. Each theory case calls one operation by name
 * through a client channel and compares only the rows this run added. Other tests call getData
 * directly, fetch the policy file, and start the separate host program on an unreachable database.
 */
namespace HRTreeService.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Net;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using System.Threading;
    using Xunit;

    /// <summary>
    /// xUnit creates both fixtures once for this class, shares them across its tests, and passes
    /// them to the constructor.
    /// </summary>
    public class HRTreeServiceTests : IClassFixture<TreeRows>, IClassFixture<HRTreeServiceTests.Service>
    {
        /// <summary>
        /// Port 8741 here; the database-down test uses 8742 and the proxy tests use 8743.
        /// </summary>
        private const string Url = "http://127.0.0.1:8741/";
        private readonly TreeRows m_Rows;

        /// <summary>
        /// The service opened in this process at Url with the endpoints of the host's configuration.
        /// </summary>
        public class Service : IDisposable
        {
            private readonly ServiceHost m_Host = new ServiceHost(typeof(HRTreeService), new Uri(Url));

            public Service()
            {
                m_Host.AddServiceEndpoint(typeof(IHRTreeService), new BasicHttpBinding(), "HRTreeService");
                // An empty relative address puts the policy endpoint at the base address itself.
                m_Host.AddServiceEndpoint(typeof(IClientAccessPolicy), new WebHttpBinding(), "").Behaviors.Add(new WebHttpBehavior());
                // Mono's ServiceHost.Open leaves a completed transaction current on the calling thread, and
                // database connections opened later on that thread would enlist in it: a thread of its own opens it.
                Thread open = new Thread(m_Host.Open);
                open.Start();
                open.Join();
            }

            public void Dispose()
            {
                m_Host.Close();
            }
        }

        public HRTreeServiceTests(TreeRows rows, Service service)
        {
            m_Rows = rows;
        }

        private static List<HRWebTreeMember> Call(string url, string operation)
        {
            IHRTreeService client = new ChannelFactory<IHRTreeService>(new BasicHttpBinding(), url + "HRTreeService").CreateChannel();
            // Invokes the named operation by reflection on the channel, with no arguments.
            return (List<HRWebTreeMember>)typeof(IHRTreeService).GetMethod(operation).Invoke(client, null);
        }

        [Theory]
        [InlineData("GettTreeByLocation", "Location")]
        [InlineData("GetTreeByPersonnelParent", "PersonnelParent")]
        [InlineData("GetTreeByPersonnelName", "PersonnelName")]
        [InlineData("GetTreeByDivision", "Division")]
        [InlineData("GetTreeByGrandName", "GrandName")]
        [InlineData("GetTreeDepartmentNdw", "Department")]
        public void OperationReturnsTheRowsOfItsViewInGrandCodeOrder(string operation, string tree)
        {
            List<HRWebTreeMember> members = Call(Url, operation);
            // Rows not added by this run are filtered out by their ID, so other data in the views
            // does not matter. The order still counts: T01 must come before T0101 even though the
            // rows were inserted in the reverse order.
            Assert.Equal(m_Rows.Expected(tree), m_Rows.Returned(members, m => TreeRows.Line(m.ID, m.Code, m.NameA, m.NameE, m.NodeType, m.HasChild, m.Parent_ID, m.GrandCode, m.imag)));
        }

        [Fact]
        public void ViewNameWithOtherCharactersReturnsNull()
        {
            // A view name with extra characters after it, here a semicolon and a statement, must
            // give null rather than rows.
            Assert.Null(new HRTreeService().getData("vhrBranchDivisionWP; drop table hrTreeMember"));
        }

        [Fact]
        public void PolicyIsServedAsXml()
        {
            using (HttpWebResponse response = (HttpWebResponse)WebRequest.Create(Url + "clientaccesspolicy.xml").GetResponse())
            {
                Assert.Equal("application/xml", response.ContentType);
                // The policy must allow every domain.
                Assert.Contains("<domain uri=\"*\"/>", new System.IO.StreamReader(response.GetResponseStream()).ReadToEnd());
            }
        }

        [Fact]
        public void WithTheDatabaseDownTheHostProgramReturnsNull()
        {
            // Port 1 makes every database connection fail, so the operation can only return null.
            Process host = TreeRows.StartHost("Host=127.0.0.1;Port=1;Database=hrtree;Username=hrtree;Password=hrtree", 8742);
            try
            {
                Assert.Null(Call("http://127.0.0.1:8742/", "GetTreeByDivision"));
            }
            finally
            {
                // The empty line on the host's standard input is what this test uses to stop it
                // before waiting for it to exit.
                host.StandardInput.WriteLine();
                host.WaitForExit();
            }
        }
    }
}
