/*
 * Runs the server list window under two operators. The first test inserts a server through the
 * fixture's service and registers it in a fresh main form's server dictionary. It then selects
 * that server in the list, clicks Delete and answers the confirmation box with a timer, and
 * finally checks the service. The second test only builds the list under a read-only Networks
 * right and reads the Add and Delete buttons' state. Both tests restore the current operator; the
 * first also restores the pooling service and clears Program.frmMainObj.
 */
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.VallafenLib;
using Brarenix.Tests.Server;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// The Vallafen servers list (View menu): Delete takes the selected server off the server,
    /// and only operators with the networks' right add or delete.
    /// </summary>
    [Collection("Server")]
    public class VallafenServersTests
    {
        private readonly IACCSService service;

        public VallafenServersTests(ServerFixture fixture)
        {
            service = fixture.Service;
        }

        [Fact]
        public void AServerDeletedFromTheList_LeavesTheServer()
        {
            var info = new VallaFenServerInfo { tDesc = "vallafen-host", tVallaFenUserName = "admin" };
            // The list entry and the cleanup both refer to the server by the ID its insert
            // returned.
            info.ID = service.InsertVallafenServer(info);
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            // RW on Networks lets Delete run; the second test shows that Read disables it.
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.RW };
            PoolingServiceHandling.Instance._service = service;
            try
            {
                // The main form is created inside a using block and disposed at its end; the
                // finally block then sets the static to null.
                using (Program.frmMainObj = new frmMain())
                using (Timer user = new Timer { Interval = 50 })
                {
                    // The server is added under its ID before the list is built, so that the list
                    // has it as item 0 to select.
                    Program.frmMainObj.VallafenServers.Add(info.ID, VallafenServerObject.CreateVallafenServer(info, null));
                    using (var list = new frmVallafenServerList())
                    {
                        list.Show();
                        // DoEvents lets the shown list handle its pending messages before an item
                        // is selected.
                        Application.DoEvents();
                        ((ListView)list.Controls.Find("lvwServers", true).Single()).Items[0].Selected = true;
                        // The operator confirms the delete.
                        user.Tick += (s, e) =>
                        {
                            // A WinForms timer ticks on the UI thread, so it still runs while the
                            // modal confirmation's loop blocks PerformClick. ToArray copies the
                            // open forms before setting DialogResult to Yes, because closing a box
                            // changes Application.OpenForms.
                            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
                                box.DialogResult = DialogResult.Yes;
                        };
                        user.Start();
                        ((Button)list.Controls.Find("btnDelete", true).Single()).PerformClick();
                    }
                }
                // GetTraxServers is the query this test uses to list the stored servers; the
                // deleted ID must no longer be among them.
                Assert.DoesNotContain(service.GetTraxServers(), s => s.ID == info.ID);
            }
            finally
            {
                // The server is deleted here only when it is still stored, so a failed test leaves
                // no row behind and a passed one does not delete twice.
                if (service.GetTraxServers().Any(s => s.ID == info.ID))
                    service.DeleteVallafenServer(info.ID);
                Program.frmMainObj = null;
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void AnOperatorWithoutTheNetworksRight_NeitherAddsNorDeletesServers()
        {
            OperatorInfo saved = Program.curOperator;
            // Read gives no right to change networks; building the list, without showing it, is
            // enough to check the buttons.
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.Read };
            try
            {
                using (var list = new frmVallafenServerList())
                {
                    Assert.False(list.Controls.Find("btnAdd", true).Single().Enabled);
                    Assert.False(list.Controls.Find("btnDelete", true).Single().Enabled);
                }
            }
            finally
            {
                Program.curOperator = saved;
            }
        }
    }
}
