/*
 * Tests the logon window, the operator password window and the operator edit window. For the logon
 * test, the fixture's object is withdrawn from the client's service URI and an OperatorServer is
 * marshaled there under IACCSService. In finally, that server is disconnected and the fixture's
 * object is republished. OperatorEditTests instead points PoolingServiceHandling at the
 * ServerFixture's service and stores its operator there. Every test that changes
 * Program.curOperator or the shared service puts the old value back in finally.
 */
using System;
using System.Linq;
using System.Runtime.Remoting;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.Connection;
using Brarenix.Tests.Server;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// The operators' side of a server: two operators, one password.
    /// </summary>
    public sealed class OperatorServer : MarshalByRefObject, IOperator
    {
        /// <summary>
        /// CheckPassword accepts only this value, for either operator id.
        /// </summary>
        public const string PASSWORD = "1234";

        /// <summary>
        /// Builds a new array on each call, and the logon test expects exactly these two operators.
        /// </summary>
        public OperatorInfo[] GetOperators()
        {
            return new[] { new OperatorInfo { ID = 1, tDesc = "Administrator" }, new OperatorInfo { ID = 2, tDesc = "Guard" } };
        }

        /// <summary>
        /// This member and the insert, update and delete members throw, so a window that reaches
        /// any of them fails the test.
        /// </summary>
        public OperatorInfo GetOperatorById(int IdOper) { throw new NotSupportedException(); }

        public OperatorInfo CheckPassword(string strPassword, int id)
        {
            // Returns null for a wrong password; with the right one, Single throws for any id
            // other than 1 or 2.
            return strPassword == PASSWORD ? GetOperators().Single(o => o.ID == id) : null;
        }

        public int InsertOperator(OperatorInfo oper) { throw new NotSupportedException(); }
        public void UpdateOperator(OperatorInfo oper, bool pas) { throw new NotSupportedException(); }
        public void DeleteOperator(int operID) { throw new NotSupportedException(); }

        /// <summary>
        /// A null lease keeps the marshaled object alive until it is disconnected, so remoting does
        /// not drop it in the middle of a test.
        /// </summary>
        public override object InitializeLifetimeService() { return null; }
    }

    /// <summary>
    /// Tests in the Remoting collection run one at a time, which matters because they republish the
    /// same URI and set shared statics.
    /// </summary>
    [Collection("Remoting")]
    public class LogonTests
    {
        private readonly RemotingServerFixture fixture;

        public LogonTests(RemotingServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void Logon_WithThePasswordTheServerAccepts_ClosesWithOK_AndTheOperatorIsCurrent()
        {
            OperatorInfo saved = Program.curOperator;
            OperatorServer server = new OperatorServer();
            // Withdrawing the fixture's object first frees the URI so this server can be marshaled
            // in its place.
            fixture.Withdraw();
            RemotingServices.Marshal(server, AbsServiceHandling.ServiceUri, typeof(IACCSService));
            try
            {
                // With no current operator, the window behaves as on a first logon, and the
                // default selection checked below depends on that.
                Program.curOperator = null;
                using (frmLogon logon = new frmLogon())
                {
                    logon.Show();
                    // Showing the form and pumping messages lets its load code run and fill the
                    // operator list.
                    Application.DoEvents();
                    ComboBox operators = (ComboBox)logon.Controls.Find("cmbOperator", true).Single();
                    Assert.Equal(2, operators.Items.Count);
                    // The administrator comes first when no operator logged on before.
                    Assert.Equal(1, ((OperatorInfo)operators.SelectedItem).ID);
                    // The test picks the second operator (ID 2) so the last check proves the
                    // chosen operator became current, not the default one.
                    operators.SelectedIndex = 1;
                    logon.Controls.Find("txtPassword", true).Single().Text = OperatorServer.PASSWORD;

                    ((Button)logon.Controls.Find("btnOK", true).Single()).PerformClick();

                    // The assertions expect the accepted password to close the window with OK and
                    // make operator 2 current.
                    Assert.Equal(DialogResult.OK, logon.DialogResult);
                    Assert.Equal(2, Program.curOperator.ID);
                }
            }
            finally
            {
                // The server is disconnected before Publish so the fixture can take the URI back.
                RemotingServices.Disconnect(server);
                fixture.Publish();
                Program.curOperator = saved;
            }
        }

        [Fact]
        public void OperatorPassword_LabelsEachBoxAfterHowItIsRead()
        {
            // An operator with only an ID is enough to build the window, which is never shown.
            using (frmOperatorPassword window = new frmOperatorPassword(new OperatorInfo { ID = 1 }))
            {
                Control group = window.txtPass0.Parent;
                // A label belongs to a box when their Top values match; Single fails if no label
                // or more than one lines up.
                Func<TextBox, string> labelOf = box => group.Controls.OfType<Label>().Single(l => l.Top == box.Top).Text;
                // ConfirmPassword reads txtPass0 as the previous password, txtPass1 as the new one.
                Assert.Equal("Previous Password", labelOf(window.txtPass0));
                Assert.Equal("New Password", labelOf(window.txtPass1));
                Assert.Equal("Confirm Password", labelOf(window.txtPass2));
            }
        }
    }

    [Collection("Server")]
    public class OperatorEditTests
    {
        private readonly IACCSService service;

        public OperatorEditTests(ServerFixture fixture)
        {
            service = fixture.Service;
        }

        [Fact]
        public void AnEditedOperator_ShowsItsName_AndItsPasswordWindowTakesThePreviousPasswordTheServerAccepts()
        {
            // The operator is stored on the fixture's server so both windows work against stored
            // data.
            int id = service.InsertOperator(new OperatorInfo { tDesc = "op1", Password = "alpha1" });
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Operators = eOperatorAuthorized.Authorized };
            PoolingServiceHandling.Instance._service = service;
            // The timer is kept so it can be disposed in finally, after both windows are gone.
            Timer closing = HlxWindowsTests.ClosingMessageBoxes();
            try
            {
                OperatorInfo[] operators = service.GetOperators();
                // FindIndex finds the inserted operator among all operators so the window opens on
                // that one.
                using (var window = new frmOperator(operators, null, Array.FindIndex(operators, o => o.ID == id), true))
                using (var password = new frmOperatorPassword(new OperatorInfo { ID = id }))
                {
                    window.Show();
                    Assert.Equal("op1", window.txtDescription.Text);
                    password.Show();
                    Button ok = (Button)password.Controls.Find("btnOK", true).Single();
                    // The stored password goes in as the previous one, which the server accepts.
                    password.txtPass0.Text = "alpha1";
                    // The current password is refused as the new one.
                    password.txtPass1.Text = password.txtPass2.Text = "alpha1";
                    ok.PerformClick();
                    // The refused attempt leaves DialogResult short of OK, so the same window can
                    // take the retry.
                    Assert.NotEqual(DialogResult.OK, password.DialogResult);
                    password.txtPass1.Text = password.txtPass2.Text = "beta2";
                    ok.PerformClick();
                    Assert.Equal(DialogResult.OK, password.DialogResult);
                    // The accepted new password ends up on the window's operatorInfo.
                    Assert.Equal("beta2", password.operatorInfo.Password);
                }
            }
            finally
            {
                closing.Dispose();
                PoolingServiceHandling.Instance._service = savedService;
                Program.curOperator = savedOperator;
            }
        }

        [Fact]
        public void AnOperatorNoLongerLimited_HasItsRightsCellsOpenToChoose()
        {
            OperatorInfo savedOperator = Program.curOperator;
            Program.curOperator = new OperatorInfo { Operators = eOperatorAuthorized.Authorized };
            try
            {
                // The operator starts out Limited, so unchecking the box is a real change.
                using (var window = new frmOperator(new BaseEntityInfo[] { new OperatorInfo { ID = 2, tDesc = "op2", Limited = true } }, null, 0, true))
                {
                    window.Show();
                    ((CheckBox)window.Controls.Find("chkLimited", true).Single()).Checked = false;
                    // Clearing chkLimited must make the rights cell (column 1) of every row
                    // writable.
                    Assert.All(window.grdOperator.Rows.Cast<DataGridViewRow>(), row => Assert.False(row.Cells[1].ReadOnly));
                }
            }
            finally
            {
                Program.curOperator = savedOperator;
            }
        }
    }
}
