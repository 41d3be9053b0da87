/*
 * Opens many windows with sample entities and checks their layout with LayoutFaults. LayoutFaults
 * gathers every fault as a string instead of stopping at the first, so one assertion reports them
 * all. PlacementFaults walks the containers recursively and checks visibility-filtered children
 * for name-like texts, bounds, empty buttons and overlaps. Label and box pairs are then compared
 * in window coordinates computed by InWindow. The large test swaps the operator and the service,
 * keeps a timer running that closes message boxes, and sets Program.frmMainObj for the windows
 * that need the main form. Two smaller tests check sizes in the access area and status map
 * windows.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.Server;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// The windows read their texts, layout and image lists from their view resources: each
    /// field in reach, each label beside or above its own box, each button with its text, no
    /// text that shows a control's name (label1, Group Box1) and nothing over another control.
    /// Under Mono the status map's description box keeps its width and a car parking group's
    /// Reset button leaves OK and New free.
    /// </summary>
    [Collection("Server")]
    public class WindowLayoutTests
    {
        private readonly IACCSService service;

        public WindowLayoutTests(ServerFixture fixture)
        {
            service = fixture.Service;
        }

        [Fact]
        public void EachWindowsFields_AreInReach_EachLabelBesideItsBox_AndNoControlOverAnother()
        {
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            // An operator with ALL on Networks opens the network windows as a fully authorised
            // operator would.
            Program.curOperator = new OperatorInfo { Networks = eOperatorAuthorized.ALL };
            PoolingServiceHandling.Instance._service = service;
            // The camera window says it reaches no camera, print cards that no printer is installed, a car
            // parking group's window without its car parking that its configuration is wrong.
            Timer closing = HlxWindowsTests.ClosingMessageBoxes();
            try
            {
                // HLX, HLX Automation, Vehicle, Vallafen Server.
                AssertPlainLayout(new frmHLX(new BaseEntityInfo[0], null, 0, false), "lblAGName", "txtDescription", "lblComType", "cmbCommunicationType",
                    "lblIPAdress", "ipaddrNetwork", "lblTCPIPPort", "nudPort", "lblComPort", "cmbCom", "lblBaudrate", "cmbBaudrate",
                    "lblHlxType", "cmbHLXType", "lblFirmVer", "txtFirmwareVersion", "lblPanelDatabaseVersion", "txtPanelDatabaseVersion",
                    "lblTimeFormat", "cmbTimeFormat", "lblDateFormat", "cmbDateFormat",
                    "lblName", "txtName", "lblAddress", "txtAddress", "lblPhone", "txtPhone", "lbMobilelPhone", "txtMobilelPhone");
                // A stored serial panel is needed by the automation and security windows. The
                // inner finally deletes it even when one of their checks fails.
                int hlx = service.InsertHlxPanelInfo(new HLX40PanelInfo { tDesc = "Layout", wType = eHlxNetworkType.Serial, iPort = 9 }).ID;
                try
                {
                    // The first two PGM tabs are each selected in turn before a check, so each of
                    // those pages is checked while it is the selected one.
                    foreach (int pgm in new[] { 0, 1 })
                    {
                        // A new window is built on each pass, because AssertPlainLayout disposes
                        // the window it checks.
                        frmHLXAutomation automation = new frmHLXAutomation(new HLX40PanelInfo { ID = hlx });
                        ((TabControl)automation.Controls.Find("tbPGM", true)[0]).SelectedIndex = pgm;
                        AssertPlainLayout(automation);
                    }
                    // The security window is built from the server's copy of the panel, with its
                    // second tab selected.
                    frmHLXSecurity security = new frmHLXSecurity(service.GetHlxPanelInfo(hlx));
                    ((TabControl)security.Controls.Find("tbSecur", true)[0]).SelectedIndex = 1;
                    AssertPlainLayout(security, "lblDelays", "grdDelay", "lblAutoArming", "grdAutoArming",
                        "lblAlarmCancelTime", "cmbAlarmCancelTime", "lblAlarmAbortTime", "numAlarmAbortTime", "lblRecentToClose", "numRecentToClose",
                        "lblSwingerShutdown", "numSwingerShutdown", "lblLanguage", "cmbLanguage", "lblBacklightTime", "cmbBacklightTime",
                        "lblDuressCode", "txtDuressCode", "lblSupervisionTime", "cmbSupervisionTime", "lblPanicButton", "cmbPanicButton",
                        "lblBypassOption", "cmbBypassOption", "lblTroubleBeeps", "cmbTroubleBeeps", "lblNoActivityTimer", "cmbNoActivityTimer",
                        "lblJammingDetection", "cmbJammingDetection", "lblPartitionNumber", "numPartitionNumber", "lblEventFilterCounter", "numEventFilterCounter",
                        "lblWiredSirenRelayPolarity", "cmbWiredSirenRelayPolarity", "lblSirensMode", "cmbSirensMode", "lblSirenTime", "numSirenTime");
                }
                finally
                {
                    service.DeleteHlxPanelInfo(hlx);
                }
                // The vehicle window gets the server's vehicle types and one empty vehicle in
                // update mode.
                AssertPlainLayout(new frmVehicle(new BaseEntityInfo[][] { service.GetVehicleType() }, new BaseEntityInfo[] { new VehicleInfo() }, null, 0, true),
                    "lblDepartment", "cmbVehiclType", "lblVehiclePlate", "txtVehiclePlate", "lblColor", "cbmColor", "lblYear", "txtYear",
                    "lblManufacture", "cmbManufacture", "lblModel", "cmbModel", "lblAccessGroup", "cmbAccessGroup", "lblUser", "txtUser");
                AssertPlainLayout(new frmVallaFenServer(new VallaFenServerInfo(), new VallaFenServerInfo[0]),
                    "lblIPAdress", "txtIPAdress", "lblDepartment", "txtVallaFenUserName", "lblFirst", "txtVallaFenPassword");
                AssertPlainLayout(new frmVehicleMakerModel(new ManufactorBrandModule()), "lblMaker", "txtMaker");
                AssertPlainLayout(new frmEnrollLicensePlate(), "lblLicensePlate", "txtLicensePlate", "lblConversionTable", "cmbConversionTable", "label1", "cmbWiegandFormat");
                // The constructor is not public, so Activator.CreateInstance is called with
                // NonPublic and Instance binding flags, passing one NetworkInfo argument.
                AssertPlainLayout((Form)System.Activator.CreateInstance(typeof(frmNetworkLostCommunication), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { new NetworkInfo() }, null),
                    "lblNetDesc", "txtNetDesc", "lblNetType", "txtNetType", "lblDetect", "txtDetect");
                AssertPlainLayout((Form)System.Activator.CreateInstance(typeof(frmPanelLostCommunication), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { new PanelInfo() }, null),
                    "lblPanelDesc", "txtPanelDesc", "lblPanelType", "txtPanelType", "lblFirm", "txtFirm", "lblBoot", "txtBoot", "lblNetDesc", "txtNetDesc", "lblNetType", "txtNetType", "lblDetect", "txtDetect");
                // For the input and output group windows only the label text is checked; each
                // window is disposed after its check.
                foreach (Form group in new Form[] { new frmInputGroup(new BaseEntityInfo[0], null, 0, false), new frmOutputGroup(new BaseEntityInfo[0], null, 0, false) })
                    using (group)
                        Assert.Equal("Description", group.Controls.Find("lblFirst", true)[0].Text);

                // User Filter, Network Modem, HikVision camera, Print Cards.
                using (Program.frmMainObj = new frmMain())
                {
                    // These windows are built while Program.frmMainObj holds a main form, which is
                    // disposed at the end of the using block.
                    AssertPlainLayout(new frmUserFilter(), "lblFirstName", "txtFirstName", "lblLastName", "txtLastName", "lblUserNumber", "txtUserNumber",
                        "lblCardNumber", "txtCardNumber", "lblPinCode", "txtPinCode", "lblIdentification", "txtIdentification", "lblAccessGroup", "cmbAccessGroup",
                        "lblReaderRights", "cmbReaderRights", "lblCarParkingGroup", "cmbCarParkingGroup", "lblCardAndCardGroup", "cmbCardAndCardGroup", "lblAgregate", "rdbAnd");
                    AssertPlainLayout(new frmNetworkModem(new NetworkInfo()), "lblPCInitializationString", "txtPCInitializationString", "lblPCTimeZone", "cmbPCTimeZone",
                        "lblPCAdditionalDialingString", "txtPCAdditionalDialingString", "lblPCNumberDial", "numPCNumberDial", "lblRemoteModemPhone", "txtRemoteModemPhone",
                        "lblRemoteNumberRings", "numRemoteNumberRings", "lblRemoteInitializationString", "txtRemoteInitializationString");
                    // The camera window is given its own camera grid, built over an empty list, as
                    // its second argument.
                    AssertPlainLayout(new frmHikVisionCamera(new BaseEntityInfo[] { new HikVisionCameraInfo() }, new frmHikVisionCamerasGrid(new BaseEntityInfo[0], new HikVisionServerInfo(), 0), 0, true),
                        "lblDesc", "txtDescription", "lblChanel", "lblChanelCur", "lblStatus", "lblStatusCur", "lblMS", "dtRecordMotion");
                    AssertPlainLayout(new frmDahuaCamera(new BaseEntityInfo[] { new DahuaCameraInfo() }, new frmDahuaCamerasGrid(new BaseEntityInfo[0], new DahuaServerInfo(), 0), 0, true),
                        "lblDesc", "txtDescription", "lblChanel", "lblChanelCur", "lblStatus", "lblStatusCur", "lblMS", "dtRecordMotion");
                    AssertPlainLayout(new frmPrintCardDesign(0, ClientConsts.eCardDesignPrintMode.CardDesign), "lblProgress", "prgProgress",
                        "LayoutSelectDescriptionTB", "ComboLayoutTemplatesSelect", "PrinterListTextBox", "InstalledPrintersCombo", "PrinterResolutionTextBox", "PrinterResolutionComboBox");
                    AssertPlainLayout(new frmCardDesign(new BaseEntityInfo[0], new frmCardDesignsGrid(new BaseEntityInfo[0]), 0, false),
                        "HeightLabel", "CustomHeightTextBox", "WidthLabel", "CustomWidthTextBox", "DescriptionLbl", "DescriptionTextBox");
                    // The card pages (the designer's fields page in its window, the print preview) keep their other controls off the tallest card.
                    System.Func<CardClubDesignInfo> portrait = () => new CardClubDesignInfo { ID = 1, eOrientation = eCardDesignOrientation.Portrait,
                        eSize = eCardDesignSize.ISOCard, dWidth = 324, dHeight = 208, cardDesignFieldInfos = new CardDesignFieldInfo[0] };
                    // The factory gives the design window, the print module and the fill call
                    // separate 324 by 208 portrait cards with no fields.
                    using (frmCardDesign design = new frmCardDesign(new BaseEntityInfo[] { portrait() }, new frmCardDesignsGrid(new BaseEntityInfo[0]), 0, true))
                    using (PrintCardModule print = new PrintCardModule(portrait(), 1))
                    {
                        design.Show();
                        ((Button)design.Controls.Find("NextBtn", true)[0]).PerformClick();
                        // The print module is filled with one blank employee and the same kind of
                        // card.
                        print.FillUserAndCardInfo(new BaseEntityInfo[] { new EmployeeInfo() }, null, portrait(), 0);
                        // The designer's fields page is the card panel's parent; it must lie
                        // entirely within its own parent's client area.
                        Control fields = design.Controls.Find("CardPanelBox", true)[0].Parent;
                        Assert.True(fields.Parent.ClientRectangle.Contains(fields.Bounds));
                        // These checks use raw Bounds, each relative to the control's own parent,
                        // not the window coordinates used for label pairs.
                        Rectangle card = design.Controls.Find("CardPanelBox", true)[0].Bounds, printed = print.Controls.Find("CardPanelBox", true)[0].Bounds;
                        // DoesNotContain passes only when none of the named controls intersects
                        // the card.
                        Assert.DoesNotContain(new[] { "MovingInfoTextBox", "CardDescriptionTextBox" }, c => design.Controls.Find(c, true)[0].Bounds.IntersectsWith(card));
                        Assert.DoesNotContain(new[] { "UseCameraBtn", "chkBackSidePhoto" }, c => print.Controls.Find(c, true)[0].Bounds.IntersectsWith(printed));
                    }
                    AssertPlainLayout(new frmCardAutomation(new BaseEntityInfo[0], new frmCardAutomationsGrid(new BaseEntityInfo[0]), 0, false), "lblType", "cmbType",
                        "lblDescription", "txtDescription", "lblImportPeriod", "numPeriod", "lblSignature", "txtSignature", "lblEmailTo", "txtEmailTo");
                    AssertPlainLayout(new frmHikVisionChanels(new HikVisionCameraInfo[0], new HikVisionServerInfo()));
                    AssertPlainLayout(new frmHikVisionCameraPopup(new EventPanelInfo(), new HikVisionCameraInfo()), "lblCamera", "txtCamera", "label2", "txtDate",
                        "lbEventDescription", "txtEvent", "label1", "txtSource", "label3", "txtDetailes");
                }

                // The other windows.
                AssertPlainLayout(new frmAlarmMessage(), "lbEventDescription", "txtAlarm", "label1", "txtSource", "label2", "txtDate", "label3", "txtDestination",
                    "label4", "txtAge", "label5", "txtAlarmMessage", "label6", "txtAlarmRemarks");
                // The paired names here follow the window's own control names, some of which are
                // numbered labels placed beside their boxes.
                AssertPlainLayout(new frmAntipassbackForgive(new EventPanelInfo()), "label9", "lblUserNumber", "label6", "lblDepartment", "label3", "lblLastName",
                    "label4", "lblFirstName", "label2", "txtDate", "label1", "txtLocation", "lbEventDescription", "txtEvent");
                AssertPlainLayout(new frmDoorOpen { Door = new DoorInfo() }, "lblTimeOut", "dtTimeOfStrike");
                AssertPlainLayout(new frmDoorsOpen(new DoorInfo[0]), "lblTimeOut", "dtTimeOfStrike", "lblProgress", "prgProgress");
                AssertPlainLayout(new frmGlobalAntipassback(new BaseEntityInfo[0], null, 0, false, new AccAreaInfo[0]), "lblTimezone", "cmbTimezone", "lblAccessArea", "cmbAccessArea",
                    "lblDescription", "txtDescription");
                AssertPlainLayout(new frmOperator(new BaseEntityInfo[0], new frmOperatorsGrid(new BaseEntityInfo[0]), 0, false), "lblDesc", "txtDescription");
                AssertPlainLayout(new frmOperatorLimit(new int[0], new BaseEntityInfo[0]), "lblCheckNetworks", "chlEntities");
                AssertPlainLayout(new frmOptions(), "lblKnownKey", "cmbHighlightUserKnown", "lblFromTime", "dtFromTime", "lblUntilTime", "dtUntilTime",
                    "lblExportHours", "numImportHours", "lblLastImport", "txtLastImport", "lblLocation", "lblLocationTexFile", "lblImmediateDate", "numImmediateHours",
                    "lblCompany", "txtCompany", "lblAddress", "txtAddress");
                AssertPlainLayout(new frmReaderTypeRule(new ReaderFormatInfo(), 0), "lblRules", "grdRules", "lblNumberOfBits", "numNumberOfBits", "lblDesc", "txtDescription");
                AssertPlainLayout(new frmSetTime(0), "lblDate", "dtDate", "lblTime", "dtTime", "lblProgress", "prgProgress", "lblCheckPanels", "grdSetTime");
                AssertPlainLayout(new frmSolidLiveView(new CameraVallaFenInfo()));
                // The TCP/IP configuration window is opened for the HLX20 gateway kind.
                AssertPlainLayout(new Brarenix.Musketeer.Client.TcpipConfig.frmTcpipConfig(0, ClientConsts.eTCPIPConfiguration.HLX20), "lblGatewayType", "cmbGatewayType",
                    "lblLocalIp", "ipcLocalIp", "lblSubnet", "ipcSubnet", "lblGateway", "ipcGateway", "lblLocalPort", "txtLocalPort", "lblServerIP", "ipcServerIp",
                    "lblServerPort", "txtServerPort", "lblSerialSpeed", "cmbSpeed");
                // A single time zone with ID 1 serves as both the window's list and its grid's
                // list.
                TimezoneInfo[] zones = { new TimezoneInfo { ID = 1 } };
                AssertPlainLayout(new frmTimezone(zones, new frmTimezonesGrid(zones), 1, false));
                // Left as is: the car parking's numAreaCurrCounter behind its main panel and the
                // selection lists' own labels, which SelectionList.SetLocation puts 2 px over their lists under Mono.
                using (Form parking = new frmCarParking(new BaseEntityInfo[] { new AccAreaInfo { ID = 2 } }, null, 0, true))
                using (Form area = new frmAccessArea(new BaseEntityInfo[0], null, new AccAreaInfo { ID = 1 }, null, 0, false))
                using (Form cameras = new frmVehicleAccessGroupDetails(new BaseEntityInfo[0], null, 0, false))
                {
                    // All three windows are shown, and then one DoEvents lays them out together.
                    parking.Show();
                    area.Show();
                    cameras.Show();
                    Application.DoEvents();
                    // The filter matches the text PlacementFaults writes, " lies over NAME ", so
                    // overlaps of numAreaCurrCounter are dropped; every other fault still fails
                    // the test.
                    Assert.Equal(new string[0], LayoutFaults(parking, "lblAreaMaxCounter", "numAreaMaxCounter", "lblAccessArea", "cmbAccessArea", "lblDescription", "txtDescription")
                        .Where(f => !f.Contains(" lies over numAreaCurrCounter ")));
                    // The area window is checked with its description pair, the other with its
                    // time zone pair; overlaps of the two selection lists are dropped.
                    foreach (Form lists in new[] { area, cameras })
                        Assert.Equal(new string[0], LayoutFaults(lists, lists == area ? new[] { "lblDescription", "txtDescription" } : new[] { "lblTimeZone", "cmbTimeZone" })
                            .Where(f => !f.Contains(" lies over lstSelected ") && !f.Contains(" lies over lstAvailable ")));
                }
                // The grid is disposed after the car parking group window has been checked.
                using (frmCarParkingGroupsGrid grid = new frmCarParkingGroupsGrid(new BaseEntityInfo[0], new AccAreaInfo { ID = 2 }, 0))
                    AssertPlainLayout(new frmCarParkingGroup(new BaseEntityInfo[0], grid, 0, false, 127), "lblGroupID", "numGroupID", "lblGroupCurrCounter", "numGroupCurrCounter",
                        "lblGroupMaxCounter", "numGroupMaxCounter", "lblDescription", "txtDescription");

            }
            finally
            {
                // Disposing the timer stops it from closing message boxes in later tests.
                closing.Dispose();
                // The main form has already been disposed by its using block; the static is only
                // cleared here.
                Program.frmMainObj = null;
                Program.curOperator = savedOperator;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        /// <summary>Shows a window and checks its layout (<see cref="LayoutFaults"/>).</summary>
        private static void AssertPlainLayout(Form window, params string[] labelsAndBoxes)
        {
            // The window is disposed even when the assertion throws.
            using (window)
            {
                window.Show();
                Application.DoEvents();
                // Each fault is prefixed with the window's name, so a failure shows which window
                // broke; the expected result is no faults.
                Assert.Equal(new string[0], LayoutFaults(window, labelsAndBoxes).Select(f => window.Name + ": " + f));
            }
        }

        [Fact]
        public void TheAccessAreaWindow_OpensWithItsReaderListsAndTexts()
        {
            using (frmAccessArea area = new frmAccessArea(new BaseEntityInfo[0], null, new AccAreaInfo { ID = 1 }, null, 0, false))
            {
                area.Show();
                Application.DoEvents();
                // The reader selection list must be wider than 200 px once the window is laid out.
                Assert.True(area.selectionListEnter.Width > 200);
                Assert.False(string.IsNullOrEmpty(area.Controls.Find("lblDescription", true)[0].Text));
            }
        }

        [Fact]
        public void TheStatusMapsDescriptionBox_KeepsItsWidthWhenEmpty()
        {
            OperatorInfo saved = Program.curOperator;
            // An operator with no rights set.
            Program.curOperator = new OperatorInfo();
            try
            {
                using (frmStatusMap map = new frmStatusMap(new BaseEntityInfo[] { new StatusMapInfo() }, null, 0, false, false))
                {
                    map.Show();
                    Application.DoEvents();
                    ToolStrip bar = (ToolStrip)map.Controls.Find("tsMap", true)[0];
                    // The description box's inner TextBox must keep at least 200 px of width while
                    // its text is empty.
                    Assert.True(((ToolStripTextBox)bar.Items["tstDesc"]).TextBox.Width >= 200);
                }
            }
            finally
            {
                Program.curOperator = saved;
            }
        }

        /// <summary>
        /// The plain layout of a window's view resources: each control inside its container (or
        /// in one that scrolls), none over another, each button with its text, no label, button,
        /// group or tab that shows a control's name, and each label
        /// (the first of a pair) directly beside or above its own box (the second).
        /// </summary>
        internal static List<string> LayoutFaults(Control window, params string[] labelsAndBoxes)
        {
            List<string> faults = new List<string>();
            PlacementFaults(window, faults);
            // The names are read as pairs, stepping by two. An odd count makes the last index out
            // of range, and a missing name makes Find(...)[0] throw.
            for (int i = 0; i < labelsAndBoxes.Length; i += 2)
            {
                Rectangle label = InWindow(window.Controls.Find(labelsAndBoxes[i], true)[0]);
                Rectangle box = InWindow(window.Controls.Find(labelsAndBoxes[i + 1], true)[0]);
                // Beside means the label ends at most 2 px past the box's left edge, the gap is at
                // most 60 px, and the vertical ranges overlap. For example, a label ending at x 60
                // passes with a box starting at 70 and fails with one starting at 130.
                bool beside = label.Right <= box.Left + 2 && box.Left - label.Right <= 60 && label.Top < box.Bottom && box.Top < label.Bottom;
                // Above means the label's bottom is at most 2 px below the box's top, the gap is
                // at most 10 px, and the horizontal ranges overlap.
                bool above = label.Bottom <= box.Top + 2 && box.Top - label.Bottom <= 10 && label.Left < box.Right && box.Left < label.Right;
                if (!beside && !above)
                    faults.Add(labelsAndBoxes[i] + " is not beside or above " + labelsAndBoxes[i + 1]);
            }
            return faults;
        }

        /// <summary>
        /// The private is_visible field is read through reflection instead of Visible, whose getter
        /// also reports false when a parent is hidden. If the field does not exist, GetField
        /// returns null and GetValue then throws.
        /// </summary>
        private static readonly FieldInfo OwnVisible = typeof(Control).GetField("is_visible", BindingFlags.Instance | BindingFlags.NonPublic);

        private static void PlacementFaults(Control parent, List<string> faults)
        {
            // Only children whose own visibility flag is set are checked for bounds, empty buttons
            // and overlaps.
            Control[] shown = parent.Controls.Cast<Control>().Where(c => (bool)OwnVisible.GetValue(c)).ToArray();
            // In an AutoScroll container, children may lie beyond the client area, so the outside
            // check is skipped there.
            bool scrolls = parent is ScrollableControl && ((ScrollableControl)parent).AutoScroll;
            // Tab pages are checked for name-like text even when they are not among the shown
            // children. The case-insensitive pattern matches texts ending in label, box, page or
            // column followed by digits, such as label1 or Group Box1, but not Box 1 with a space.
            foreach (Control c in parent.Controls.Cast<Control>().Where(c => c is TabPage || shown.Contains(c)))
                if ((c is Label || c is ButtonBase || c is GroupBox || c is TabPage) && Regex.IsMatch(c.Text, "(?i)(label|box|page|column)[0-9]+$"))
                    faults.Add(c.Name + " shows a control's name: " + c.Text);
            // Skip(i + 1) compares each pair of shown controls only once, so each overlap is
            // reported once.
            for (int i = 0; i < shown.Length; i++)
            {
                Control c = shown[i];
                // A TabControl's children are its pages, which share one area, so the page bounds
                // and overlaps are not checked; the recursion below still enters each page, since
                // TabPage derives from Panel.
                if (!(parent is TabControl))
                {
                    if (!scrolls && !parent.ClientRectangle.Contains(c.Bounds))
                        faults.Add(c.Name + " " + c.Bounds + " is outside " + parent.Name + " " + parent.ClientRectangle);
                    // A button counts as having no text only when it also has neither an image nor
                    // a background image.
                    if (c is Button && c.Text.Trim() == "" && ((Button)c).Image == null && c.BackgroundImage == null)
                        faults.Add(c.Name + " has no text");
                    foreach (Control other in shown.Skip(i + 1).Where(o => o.Bounds.IntersectsWith(c.Bounds)))
                        faults.Add(c.Name + " " + c.Bounds + " lies over " + other.Name + " " + other.Bounds);
                }
                // Only these container kinds are descended into; the children of other controls
                // are not checked.
                if (c is Panel || c is GroupBox || c is TabControl || c is SplitContainer || c is UserControl)
                    PlacementFaults(c, faults);
            }
        }

        /// <summary>
        /// Converts a control's bounds into the coordinates of the top window's client area. For
        /// example, a box at (10, 5) inside a panel at (20, 30) on the form yields (30, 35).
        /// </summary>
        private static Rectangle InWindow(Control control)
        {
            Rectangle bounds = control.Bounds;
            // The loop stops before the top-level window, because that window's own Location is on
            // the screen, not inside the window.
            for (Control c = control.Parent; c != null && c.Parent != null; c = c.Parent)
                bounds.Offset(c.Location);
            return bounds;
        }
    }
}
