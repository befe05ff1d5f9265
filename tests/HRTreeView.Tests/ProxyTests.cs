/*
 * Tests the generated asynchronous proxy against the host program. The program runs on port 8743
 * over the test database, which TreeRows fills with known rows. Each test subscribes to one
 * operation's Completed event, starts the matching Async call, and waits up to a minute for the
 * event. It then compares the rows this run added, in the order returned, with the expected ones
 * through Check.
 */
namespace HRTreeView.Tests
{
    using System;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using HRTreeService.Tests;
    using HRTreeView.ServiceReference1;
    using Xunit;
    using Members = System.Collections.ObjectModel.ObservableCollection<HRTreeView.ServiceReference1.HRWebTreeMember>;

    /// <summary>
    /// Both fixtures are built once for this class, so a single host process serves all six tests.
    /// </summary>
    public class ProxyTests : IClassFixture<TreeRows>, IClassFixture<ProxyTests.Host>
    {
        private readonly TreeRows m_Rows;

        /// <summary>
        /// The host program of part 003 on port 8743, over the test database.
        /// </summary>
        public class Host : IDisposable
        {
            /// <summary>
            /// The field initializer starts the host when the fixture is built. StartHost returns
            /// only once the host reports that it listens.
            /// </summary>
            private readonly Process m_Process = TreeRows.StartHost(TreeRows.ConnectionString, 8743);

            public void Dispose()
            {
                m_Process.StandardInput.WriteLine();
                m_Process.WaitForExit();
            }
        }

        public ProxyTests(TreeRows rows, Host host)
        {
            m_Rows = rows;
        }

        /// <summary>
        /// Starts one call of the proxy, which hands the Result of its Completed event on, and checks the rows it returned.
        /// </summary>
        private void Check(string tree, Action<HRTreeServiceClient, TaskCompletionSource<Func<Members>>> call)
        {
            HRTreeServiceClient client = new HRTreeServiceClient(new BasicHttpBinding(), new EndpointAddress("http://127.0.0.1:8743/HRTreeService"));
            // The result is handed on as a function, so e.Result is read here on the test thread.
            // An error from the call then surfaces in Check, not inside the event handler.
            TaskCompletionSource<Func<Members>> completed = new TaskCompletionSource<Func<Members>>();
            call(client, completed);
            // The call must complete within 60000 ms.
            Assert.True(completed.Task.Wait(60000));
            Assert.Equal(m_Rows.Expected(tree), m_Rows.Returned(completed.Task.Result(), m => TreeRows.Line(m.ID, m.Code, m.NameA, m.NameE, m.NodeType, m.HasChild, m.Parent_ID, m.GrandCode, m.imag)));
        }

        [Fact]
        public void GettTreeByLocationAsync()
        {
            // The handler is added before the call starts, so its completion cannot be missed.
            Check("Location", (client, completed) => { client.GettTreeByLocationCompleted += (s, e) => completed.SetResult(() => e.Result); client.GettTreeByLocationAsync(); });
        }

        [Fact]
        public void GetTreeByPersonnelParentAsync()
        {
            Check("PersonnelParent", (client, completed) => { client.GetTreeByPersonnelParentCompleted += (s, e) => completed.SetResult(() => e.Result); client.GetTreeByPersonnelParentAsync(); });
        }

        [Fact]
        public void GetTreeByPersonnelNameAsync()
        {
            Check("PersonnelName", (client, completed) => { client.GetTreeByPersonnelNameCompleted += (s, e) => completed.SetResult(() => e.Result); client.GetTreeByPersonnelNameAsync(); });
        }

        [Fact]
        public void GetTreeByDivisionAsync()
        {
            Check("Division", (client, completed) => { client.GetTreeByDivisionCompleted += (s, e) => completed.SetResult(() => e.Result); client.GetTreeByDivisionAsync(); });
        }

        [Fact]
        public void GetTreeByGrandNameAsync()
        {
            Check("GrandName", (client, completed) => { client.GetTreeByGrandNameCompleted += (s, e) => completed.SetResult(() => e.Result); client.GetTreeByGrandNameAsync(); });
        }

        [Fact]
        public void GetTreeDepartmentNdwAsync()
        {
            Check("Department", (client, completed) => { client.GetTreeDepartmentNdwCompleted += (s, e) => completed.SetResult(() => e.Result); client.GetTreeDepartmentNdwAsync(); });
        }
    }
}
