/*
 * Opens the client's HLX panel windows against the shared test server: the panel window through
 * its grid, and the security window on its own. Each test changes their controls as a user would,
 * presses their buttons, and reads back what the server stored. Each test inserts its own panel,
 * points the client's global service at the test server, and in finally deletes what it added and
 * restores the operator, service and main window globals. ClosingMessageBoxes closes any message
 * box the windows show, so a box can't block the test, and its cause still shows in the reads that
 * follow. The Dahua, HikVision and grid rule tests use the same helper.
 */
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Tests.Server;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// An HLX panel's windows on the server: the HLX window saves an edited panel, the security
    /// window shows the panel's stored settings and saves them.
    /// </summary>
    [Collection("Server")]
    public class HlxWindowsTests
    {
        private readonly IACCSService service;

        /// <summary>
        /// xUnit passes the Server collection's fixture to each new instance.
        /// </summary>
        public HlxWindowsTests(ServerFixture fixture)
        {
            service = fixture.Service;
        }

        /// <summary>
        /// Finds a control by name anywhere under the window. Single throws if there is none or
        /// more than one, and the cast throws if the control is of another type.
        /// </summary>
        private static T Find<T>(Control window, string name) where T : Control
        {
            return (T)window.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Closes each message box a window shows (a failure then shows in the asserts).
        /// </summary>
        internal static Timer ClosingMessageBoxes()
        {
            // A Windows Forms timer ticks on the UI thread's message loop, so the boxes are closed
            // every 100 ms, even while a modal box runs its own loop.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Open forms whose type name contains MessageBox are closed. ToArray copies them
                // first, because closing a form changes Application.OpenForms during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
                    box.Close();
            };
            timer.Start();
            // The caller disposes the returned timer, in each test here with a using block, and
            // that stops it.
            return timer;
        }

        [Fact]
        public void AnHlxPanelEditedInItsWindow_IsSavedWithItsNameAndPort_KeepingItsSecurity()
        {
            // InsertHlxPanelInfo returns the stored panel. Its ID picks the grid row, the reads
            // and the cleanup.
            int id = service.InsertHlxPanelInfo(new HLX40PanelInfo { tDesc = "Gate", wType = eHlxNetworkType.Serial, iPort = 7 }).ID;
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            // Modify on Networks is enough to edit and save a panel.
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.Modify };
            PoolingServiceHandling.Instance._service = service;
            try
            {
                using (ClosingMessageBoxes())
                using (Program.frmMainObj = new frmMain())
                using (var grid = new frmHLXsGrid(service.GetHlxPanelInfos(), 0))
                {
                    // MainTree.HLXsNode gets a new node under the new main window's tree. The last
                    // assert reads the panel list from its Tag.
                    MainTree.HLXsNode = Program.frmMainObj.tvwMain.Nodes.Add("strHlxPanels");
                    grid.Show();
                    // Its security window saves a duress code after the grid was filled.
                    HlxGeneralSecurityInfo security = service.GetHlxGeneralSecurityInfo(id);
                    security.tDuressCode = "4321";
                    service.UpdateHlxGeneralSecurityInfo(security);
                    int row = grid.baseEntityInfos.ToList().FindIndex(p => p.ID == id);
                    // The window is opened for edit on the panel's index, with the grid as its
                    // owner.
                    using (var window = new frmHLX(grid.baseEntityInfos, grid, row, true))
                    {
                        window.Show();
                        window.txtDescription.Text = "Gate 2";
                        // GetComboIndexbyCompositeStringIndex finds the combo item whose index
                        // value is 9, and the assert then reads 9 back as the stored iPort.
                        window.cmbCom.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(window.cmbCom, 9);
                        Find<Button>(window, "btnOk").PerformClick();
                    }
                }
                AbstractHlxPanelInfo stored = service.GetHlxPanelInfo(id);
                Assert.Equal("Gate 2", stored.tDesc);
                Assert.Equal(9, stored.iPort);
                Assert.Equal("4321", service.GetHlxGeneralSecurityInfo(id).tDuressCode);
                // The HLX node's Tag wraps the panel array in a CompositeObject, and the saved
                // name appears there too.
                Assert.Contains((BaseEntityInfo[])((CompositeObject)MainTree.HLXsNode.Tag).Object, p => p.tDesc == "Gate 2");
            }
            finally
            {
                // The panel is deleted whether or not the asserts passed.
                service.DeleteHlxPanelInfo(id);
                Program.frmMainObj = null;
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void TheHlxWindowsNew_SavesThePanelAndOffersTheNext_AndItsOkSavesAndCloses()
        {
            // Records the IDs present before the test, so only panels this test adds are checked
            // and deleted.
            int[] before = service.GetHlxPanelInfos().Select(p => p.ID).ToArray();
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.ALL };
            PoolingServiceHandling.Instance._service = service;
            try
            {
                using (ClosingMessageBoxes())
                using (Program.frmMainObj = new frmMain())
                using (var grid = new frmHLXsGrid(service.GetHlxPanelInfos(), 0))
                {
                    MainTree.HLXsNode = Program.frmMainObj.tvwMain.Nodes.Add("strHlxPanels");
                    grid.Show();
                    // isUpdateOperation false, with tagIndex at the list's length, makes
                    // CreateNewForm open a window that adds a panel after the last one.
                    grid.isUpdateOperation = false;
                    grid.tagIndex = grid.baseEntityInfos.Length;
                    using (var window = (frmHLX)grid.CreateNewForm())
                    {
                        window.Show();
                        window.txtDescription.Text = "HLX North";
                        window.cmbCom.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(window.cmbCom, 11);
                        // New saves the typed panel and keeps the window open for another one.
                        Find<Button>(window, "btnNew").PerformClick();
                        Assert.True(window.Visible);
                        // The next default name is "HLX" plus the server's next free panel ID. If
                        // that ID is 7, the text is "HLX 7".
                        Assert.Equal("HLX " + ((IGeneralCComm)service).GetFreeID(LastInterfaces.IHlxPanel), window.txtDescription.Text);

                        window.txtDescription.Text = "HLX South";
                        window.cmbCom.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(window.cmbCom, 12);
                        // OK saves the second panel and hides the window.
                        Find<Button>(window, "btnOk").PerformClick();
                        Assert.False(window.Visible);
                    }
                }
                // Sorting makes the check independent of the order the server returns the panels
                // in.
                Assert.Equal(new[] { "HLX North", "HLX South" }, service.GetHlxPanelInfos().Where(p => !before.Contains(p.ID)).Select(p => p.tDesc).OrderBy(d => d));
            }
            finally
            {
                // Deletes every panel that was not there before the test.
                foreach (AbstractHlxPanelInfo p in service.GetHlxPanelInfos().Where(p => !before.Contains(p.ID)))
                    service.DeleteHlxPanelInfo(p.ID);
                Program.frmMainObj = null;
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void AnHlxPanelsSecurityWindow_ShowsItsStoredSettings_AndSavesThemOnOk()
        {
            // The stored settings are changed before the window opens, so the window has to read
            // them from the server.
            AbstractHlxPanelInfo panel = service.InsertHlxPanelInfo(new HLX40PanelInfo { tDesc = "Store", wType = eHlxNetworkType.Serial, iPort = 8 });
            HlxGeneralSecurityInfo security = service.GetHlxGeneralSecurityInfo(panel.ID);
            security.tDuressCode = "4321";
            security.ePanicButton = ePanicButton.Silent;
            service.UpdateHlxGeneralSecurityInfo(security);
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.Modify };
            PoolingServiceHandling.Instance._service = service;
            try
            {
                using (ClosingMessageBoxes())
                using (var window = new frmHLXSecurity(panel))
                {
                    window.Show();
                    Assert.Equal("4321", Find<TextBox>(window, "txtDuressCode").Text);
                    // The panic combo's selected item is a CompositeString, and its Index holds
                    // the enum value.
                    Assert.Equal((int)ePanicButton.Silent, ((CompositeString)Find<ComboBox>(window, "cmbPanicButton").SelectedItem).Index);

                    // The asserts below show where each edit lands: grdDelay row 0 is the exit
                    // delay, grdAutoArming row 1 is the entry at index 1, and row 3 of the
                    // extended options grid is low battery.
                    Find<NumericUpDown>(window, "numAlarmAbortTime").Value = 40;
                    // Cell values are set as text, as if typed, and read back from the server as
                    // numbers, "45" becoming 45.
                    Find<DataGridView>(window, "grdDelay").Rows[0].Cells["colTime"].Value = "45";
                    DataGridView autoArming = Find<DataGridView>(window, "grdAutoArming");
                    autoArming.Rows[1].Cells["colArmMode"].Value = (int)eArmMode.Away;
                    autoArming.Rows[1].Cells["colDuration"].Value = "30";
                    Find<DataGridView>(window, "grdENCENELECSettings").Rows[3].Cells["colEnabled"].Value = false;
                    Find<CheckBox>(window, "chkWiredSiren").Checked = true;
                    Find<Button>(window, "btnOk").PerformClick();
                }
                HlxGeneralSecurityInfo stored = service.GetHlxGeneralSecurityInfo(panel.ID);
                Assert.Equal(40, stored.iAlarmAbortSeconds);
                // The duress code was not touched, and it has to survive the save.
                Assert.Equal("4321", stored.tDuressCode);
                Assert.Equal(45, service.GetHlxDelaysInfo(panel.ID).wExitDelay);
                HlxAutoArmingInfo monday = service.GetHlxAutoArmingInfos(panel.ID)[1];
                Assert.Equal(eArmMode.Away, monday.eArmMode);
                Assert.Equal(30, monday.iArmDuration);
                Assert.False(service.GetHlxExtendedOptionInfo(panel.ID).bLowBattery);
                Assert.True(service.GetHlxSirensInfo(panel.ID).bWiredSiren);
            }
            finally
            {
                service.DeleteHlxPanelInfo(panel.ID);
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void AnHlxPanelsDuressCodeWithALeadingZero_IsShownAndSavedAsStored()
        {
            AbstractHlxPanelInfo panel = service.InsertHlxPanelInfo(new HLX40PanelInfo { tDesc = "Barn", wType = eHlxNetworkType.Serial, iPort = 5 });
            HlxGeneralSecurityInfo security = service.GetHlxGeneralSecurityInfo(panel.ID);
            // A code with a leading zero must stay text, because as a number 0123 would read 123.
            security.tDuressCode = "0123";
            service.UpdateHlxGeneralSecurityInfo(security);
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.Modify };
            PoolingServiceHandling.Instance._service = service;
            try
            {
                using (ClosingMessageBoxes())
                using (var window = new frmHLXSecurity(panel))
                {
                    window.Show();
                    Assert.Equal("0123", Find<TextBox>(window, "txtDuressCode").Text);
                    Find<Button>(window, "btnOk").PerformClick();
                }
                Assert.Equal("0123", service.GetHlxGeneralSecurityInfo(panel.ID).tDuressCode);
            }
            finally
            {
                service.DeleteHlxPanelInfo(panel.ID);
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void AnHlxPanelsArmTime_EditedInItsCell_IsSavedOnOk()
        {
            AbstractHlxPanelInfo panel = service.InsertHlxPanelInfo(new HLX40PanelInfo { tDesc = "Shed", wType = eHlxNetworkType.Serial, iPort = 6 });
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.Modify };
            PoolingServiceHandling.Instance._service = service;
            try
            {
                using (ClosingMessageBoxes())
                using (var window = new frmHLXSecurity(panel))
                {
                    window.Show();
                    DataGridView autoArming = Find<DataGridView>(window, "grdAutoArming");
                    // The arm time cell is edited through a DateTimePicker. Only its time of day
                    // is checked, so the date is not asserted.
                    autoArming.CurrentCell = autoArming.Rows[2].Cells["colArmTime"];
                    Assert.True(autoArming.BeginEdit(true));
                    ((DateTimePicker)autoArming.EditingControl).Value = new System.DateTime(2012, 1, 1, 7, 30, 0);
                    autoArming.EndEdit();
                    Find<Button>(window, "btnOk").PerformClick();
                }
                // Entry 2's stored arm time has a time of day of 7:30.
                Assert.Equal(new System.TimeSpan(7, 30, 0), service.GetHlxAutoArmingInfos(panel.ID)[2].dtArmTime.TimeOfDay);
            }
            finally
            {
                service.DeleteHlxPanelInfo(panel.ID);
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void AnHlx20PanelsEntryDelay_EditedInItsRow_IsSavedOnOk()
        {
            // An HLX20 panel, whose delays come back as HlxDelays20Info with an array of entry
            // delays.
            AbstractHlxPanelInfo panel = service.InsertHlxPanelInfo(new HLX20PanelInfo { tDesc = "Hut", wType = eHlxNetworkType.Serial, iPort = 4 });
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.Modify };
            PoolingServiceHandling.Instance._service = service;
            try
            {
                using (ClosingMessageBoxes())
                using (var window = new frmHLXSecurity(panel))
                {
                    window.Show();
                    // Row 1 of grdDelay is the first entry delay, which the assert reads as
                    // arrEntryDelay[0].
                    Find<DataGridView>(window, "grdDelay").Rows[1].Cells["colTime"].Value = "20";
                    Find<Button>(window, "btnOk").PerformClick();
                }
                Assert.Equal(20, ((HlxDelays20Info)service.GetHlxDelaysInfo(panel.ID)).arrEntryDelay[0]);
            }
            finally
            {
                service.DeleteHlxPanelInfo(panel.ID);
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }
    }
}
