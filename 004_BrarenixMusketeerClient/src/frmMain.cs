using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Crownwood.Magic.Docking;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The client's main window: the tree of the system on the left, the view of the selected
    /// node beside it (docked through myDockingManager), a status line under them and the tray
    /// icon. Program.MainLoop runs it; the screens reach it as Program.frmMainObj.
    /// </summary>
    public partial class frmMain : LocalizableForm
    {
        /// <summary>
        /// The docking manager of the main window; popups float in it.
        /// </summary>
        public static DockingManager myDockingManager;

        /// <summary>
        /// The open child windows by their type name; an entry holds the windows of that type
        /// that are open, the first one first.
        /// </summary>
        public static readonly Dictionary<string, List<frmBase>> childForms = new Dictionary<string, List<frmBase>>();

        /// <summary>
        /// The open child windows by their type name, as childForms.
        /// </summary>
        public static Dictionary<string, List<frmBase>> ChildForms
        {
            get { return childForms; }
        }

        /// <summary>
        /// The grid shown for the selected tree node; null when none is.
        /// </summary>
        public static frmBaseGrid frm;

        /// <summary>
        /// The WPF grid window shown for the selected node (panels, networks...); null when none is.
        /// </summary>
        public Form frmWpf;

        /// <summary>
        /// The panel groups view while it is shown; null otherwise.
        /// </summary>
        public Controls.WpfUserControls.UserControlPanelGroupsView userControlPanelGroupsView;

        /// <summary>
        /// True while a grid row is being edited, so a refresh does not overwrite it.
        /// </summary>
        public static bool isEditing;

        /// <summary>
        /// Guards the tree against being changed by two threads at once.
        /// </summary>
        public readonly object objTreeLock = new object();

        /// <summary>
        /// The server's run settings as read when the window opened.
        /// </summary>
        public RunInfo _runInfo;

        /// <summary>
        /// True once connecting to the ViTrax (Vallafen) servers has failed; their camera
        /// windows then stay closed.
        /// </summary>
        public bool VallafenFailed;

        /// <summary>
        /// The ViTrax (Vallafen) servers the client is linked to, by server ID.
        /// </summary>
        public readonly Dictionary<int, Shared.VallafenLib.VallafenServerObject> VallafenServers = new Dictionary<int, Shared.VallafenLib.VallafenServerObject>();

        /// <summary>
        /// The open list of the ViTrax (Vallafen) servers; null while it is closed.
        /// </summary>
        public frmVallafenServerList ServerVallafenListForm;

        /// <summary>
        /// Links the client to a ViTrax (Vallafen) server added on the server: its cameras are
        /// read and it is connected and kept in VallafenServers.
        /// </summary>
        public void AddVallafenServer(VallaFenServerInfo server)
        {
            var serverObject = Shared.VallafenLib.VallafenServerObject.CreateVallafenServer(server,
                frmServerRequest.CameraViTraxs_GetCameraVallaFenByVallafenServerId(server.ID));
            lock (VallafenServers)
            {
                if (VallafenServers.ContainsKey(server.ID))
                    return;
                VallafenServers.Add(server.ID, serverObject);
            }
            serverObject.Connect();
        }

        /// <summary>
        /// The last click on the tree.
        /// </summary>
        public TreeNodeMouseClickEventArgs lastTreeClick;

        /// <summary>
        /// The main window that runs, as Program.frmMainObj.
        /// </summary>
        public static frmMain frmMainObj
        {
            get { return Program.frmMainObj; }
        }

        /// <summary>
        /// True when the grid was empty before the last click on the tree.
        /// </summary>
        public static bool isEmptyGridBeforeClick;

        /// <summary>
        /// The tree node whose view is shown.
        /// </summary>
        public static TreeNode currentNode;

        /// <summary>
        /// The node object of the selected tree node, which reads its entities from the server.
        /// </summary>
        public BaseNode node;

        /// <summary>
        /// The panels whose events are not shown (the event filter).
        /// </summary>
        public readonly List<int> lstEventFilter = new List<int>();

        /// <summary>
        /// The readers' access settings of this computer, by reader ID.
        /// </summary>
        public readonly Dictionary<int, ReaderAccessInfo> ReaderAccess = new Dictionary<int, ReaderAccessInfo>();

        private Dictionary<int, ReaderFormatInfo> readerFormats = new Dictionary<int, ReaderFormatInfo>();

        /// <summary>
        /// The card reader formats, by their ID (a card's eCardType): a copy, from which a window
        /// may take the formats it does not offer.
        /// </summary>
        public Dictionary<int, ReaderFormatInfo> ReaderFormatInfosList
        {
            get { return new Dictionary<int, ReaderFormatInfo>(readerFormats); }
        }

        /// <summary>
        /// The colours of the statuses.
        /// </summary>
        public ColorInfo colorInfo;

        /// <summary>
        /// Started after a status change: on its tick the grid shown is filled again, once.
        /// </summary>
        public Timer tmrRefreshGrid;

        /// <summary>
        /// The events pane under the view.
        /// </summary>
        public frmEvents fEvents;

        public TreeView tvwMain;
        public ImageList imglstMain;
        public ContextMenu contextMenuRow;
        public NotifyIcon notifyIcon;
        public MainMenu mnuMain;
        public StatusStrip stsMain;
        public ToolStripStatusLabel lblStatus;
        public ToolStripStatusLabel lblDataBase;
        private Panel pnlView;
        private Splitter splMain;
        private System.ComponentModel.IContainer components;

        public frmMain()
        {
            InitializeComponent();
            myDockingManager = new DockingManager(pnlView);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            tvwMain = new TreeView();
            tvwMain.Name = "tvwMain";
            tvwMain.Dock = DockStyle.Left;
            tvwMain.Width = 260;
            tvwMain.HideSelection = false;
            imglstMain = new ImageList(components);
            imglstMain.ImageSize = new Size(16, 16);
            imglstMain.ColorDepth = ColorDepth.Depth32Bit;
            // Blank placeholders for the images the code shows by index (the tree's nodes, the
            // toolbars' and the status line's, up to 175), those it reads by name named after
            // their index.
            for (int i = 0; i <= 175; i++)
                imglstMain.Images.Add(new Bitmap(16, 16));
            foreach (string key in new[] { "18_DownPanel.png", "19_CameraList.png", "27_new.png", "28_edit.png", "29_delete.png", "30_FindPanelNew.png", "31_mapAdd.png", "34_set-time.png" })
                imglstMain.Images.SetKeyName(int.Parse(key.Split('_')[0]), key);
            tvwMain.ImageList = imglstMain;
            tvwMain.NodeMouseClick += tvwMain_NodeMouseClick;
            splMain = new Splitter();
            splMain.Dock = DockStyle.Left;
            pnlView = new Panel();
            pnlView.Name = "pnlView";
            pnlView.Dock = DockStyle.Fill;
            contextMenuRow = new ContextMenu();
            stsMain = new StatusStrip();
            lblStatus = new ToolStripStatusLabel();
            lblStatus.Spring = true;
            lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            lblDataBase = new ToolStripStatusLabel();
            stsMain.Items.AddRange(new ToolStripItem[] { lblStatus, lblDataBase });
            mnuMain = new MainMenu(components);
            MenuItem mnuFile = new MenuItem(Strings.strExit);
            mnuFile.Click += delegate { Close(); };
            mnuMain.MenuItems.Add(mnuFile);
            MenuItem mnuOptions = new MenuItem(Strings.strSettings);
            mnuOptions.Click += delegate { using (var frm = new frmOptions()) frm.ShowDialog(this); };
            mnuMain.MenuItems.Add(mnuOptions);
            // The windows that no tree node shows.
            MenuItem mnuView = new MenuItem(TAStrings.strView);
            mnuView.MenuItems.Add(Strings.strBiometrics, delegate { new frmWpfBio().SetDocking(); });
            mnuView.MenuItems.Add(StringsNG.strGuardScreen, delegate { GuardScreen.GuardScreenHelper.ShowGuardScreen(); });
            mnuView.MenuItems.Add(Strings.strCardDesign, delegate { ShowGrid(new frmCardDesignsGrid(frmServerRequest.CardClubDesigns_GetCardClubDesign())); });
            mnuView.MenuItems.Add(Strings.strAutomation, delegate { ShowGrid(new frmCardAutomationsGrid(frmServerRequest.CardAutomations_GetCardAutomationsWithCards(false))); });
            mnuView.MenuItems.Add(StringsNG.strVallafenServers, delegate
            {
                ServerVallafenListForm = new frmVallafenServerList();
                ServerVallafenListForm.Show(this);
            });
            mnuMain.MenuItems.Add(mnuView);
            MenuItem mnuFeedback = new MenuItem(Strings.strFeedback);
            mnuFeedback.Click += delegate { using (var frm = new Forms.VarForms.Menu.frmFeedbackInfo()) frm.ShowDialog(this); };
            mnuMain.MenuItems.Add(mnuFeedback);
            tmrRefreshGrid = new Timer(components);
            tmrRefreshGrid.Interval = 1000;
            tmrRefreshGrid.Tick += tmrRefreshGrid_Tick;
            notifyIcon = new NotifyIcon(components);
            notifyIcon.Icon = SystemIcons.Application;
            notifyIcon.DoubleClick += delegate { Show(); WindowState = FormWindowState.Normal; Activate(); };
            fEvents = new frmEvents();
            fEvents.TopLevel = false;
            fEvents.FormBorderStyle = FormBorderStyle.None;
            fEvents.Dock = DockStyle.Bottom;
            fEvents.Height = 220;
            fEvents.Visible = true;
            Controls.Add(pnlView);
            Controls.Add(fEvents);
            Controls.Add(splMain);
            Controls.Add(tvwMain);
            Controls.Add(stsMain);
            Menu = mnuMain;
            Name = "frmMain";
            ClientSize = new Size(1024, 700);
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = Program.CompanySolution.tSoftwareName + " - " + (Program.curOperator != null ? Program.curOperator.tDesc : String.Empty);
            notifyIcon.Text = Program.CompanySolution.tSoftwareName ?? String.Empty;
            notifyIcon.Visible = true;
            try
            {
                _runInfo = frmServerRequest.Run_GetRun();
                lblDataBase.Text = Program._ServerPCName;
                colorInfo = frmServerRequest.Color_GetColor();
                foreach (ReaderAccessInfo access in frmServerRequest.ReaderAccess_GetReaderAccessByPcName(Program._computerName) ?? new ReaderAccessInfo[0])
                    ReaderAccess[access.ReaderId] = access;
                ReaderFormatGet();
                // The client links to the ViTrax (Vallafen) servers saved on the server.
                foreach (VallaFenServerInfo server in frmServerRequest.VallaFenServers_GetTraxServers() ?? new VallaFenServerInfo[0])
                    AddVallafenServer(server);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            BuildTree();
            // The biometric screen's toolbar (frmWpfBio) serves its door button and the operator's
            // name through this service.
            Brarenix.Bio.Service.BioServiceLocator.Instance.Register<Brarenix.Bio.Core.IBioToolbarService>(new Bio.BioToolbarService
            {
                CanEdit = Program.curOperator != null && Program.curOperator.Users == eOperatorAuthorized.ReadWrite,
                BioOperatorInfo = new Brarenix.Bio.Data.BioOperatorInfo { Name = Program.curOperator != null ? Program.curOperator.tDesc : String.Empty, ComputerName = Program._computerName }
            });
            // Alarms reach the events pane, the status map and the alarm popups.
            EventManager.Instance.AddWrapper(AlarmWrapper.Instance);
            // The wrappers that follow the server's events all the time (device status, records,
            // system and panel events, HLX replies for the windows that wait on them); the
            // wrappers of one test or search are added by their windows.
            foreach (EventWrapper wrapper in new EventWrapper[]
            {
                AccessWrapper.Instance, ChangeDoorStatusWrapper.Instance, ChangeInputStatusWrapper.Instance, ChangeOutputStatusWrapper.Instance,
                ChangeReaderStatusWrapper.Instance, ChangeNetworkStatusWrapper.Instance, ChangePanelStatusWrapper.Instance, NetworkStatusReceivedWrapper.Instance,
                DataBaseActionsWrapper.Instance, EntitiesChangedWrapper.Instance,
                SystemWrapper.Instance, PoolingEventWrapper.Instance, MotionStatusWrapper.Instance, SnapshotWrapper.Instance,
                TerminalSnapshotWrapper.Instance, RecordStatusWrapper.Instance, UpdateAlarmWrapper.Instance,
                UpdateAntipassWrapper.Instance, HlxCameraLinkWrapper.Instance, HlxEventsReceivedWrapper.Instance,
                HlxStatusChangedWrapper.Instance, HlxWrongTypeDetectedWrapper.Instance, HlxAcknowledgeReceivedWrapper.Instance,
                HlxPanelInformationReceivedWrapper.Instance, HaspStatusChangedWrapper.Instance,
                HlxAutomationConfigurationReceivedWrapper.Instance, HlxAutomationKeyOptionReceivedWrapper.Instance,
                HlxCommunicationNumbersAndCodesReceivedWrapper.Instance, HlxDebugStatusReceivedWrapper.Instance,
                HlxEnrollingReceivedWrapper.Instance, HlxEraseEndedReceivedWrapper.Instance, HlxGPRSSettingsReceivedWrapper.Instance,
                HlxGlobalCommunicationSettingsReceivedWrapper.Instance, HlxInstallerCodeReceivedWrapper.Instance,
                HlxLinkedMessageFinishedWrapper.Instance, HlxMessagesConfigurationReceivedWrapper.Instance,
                HlxRSSIReceivedWrapper.Instance, HlxSecurityConfigurationReceivedWrapper.Instance, HlxTimeOutNowWrapper.Instance,
                HlxWrongBlockReceivedWrapper.Instance, HlxWrongDateReceivedWrapper.Instance, HlxZoneInformationReceivedWrapper.Instance
            })
                EventManager.Instance.AddWrapper(wrapper);
            EventManager.Instance.LocalizeWrappers();
        }

        /// <summary>
        /// Reads the card reader formats from the server again.
        /// </summary>
        public void ReaderFormatGet()
        {
            Dictionary<int, ReaderFormatInfo> formats = new Dictionary<int, ReaderFormatInfo>();
            foreach (ReaderFormatInfo format in frmServerRequest.ReaderFormat_GetReaderFormats() ?? new ReaderFormatInfo[0])
                formats[format.ID] = format;
            readerFormats = formats;
        }

        /// <summary>
        /// Docks a view (a hosted WPF view) in the view area, in place of the one shown.
        /// </summary>
        public void SetDocking(Control view)
        {
            pnlView.Controls.Clear();
            view.Dock = DockStyle.Fill;
            pnlView.Controls.Add(view);
        }

        private void tmrRefreshGrid_Tick(object sender, EventArgs e)
        {
            tmrRefreshGrid.Stop();
            if (frm != null && !frm.IsDisposed && !isEditing)
                frm.RefreshGrid();
        }

        /// <summary>
        /// The grid class that shows each kind of tree node (its nodeType).
        /// </summary>
        private static readonly Dictionary<string, string> gridsByNodeType = new Dictionary<string, string>
        {
            { "AccessAreas", "frmAccessAreasGrid" },
            { "AccessGroups", "frmAccessGroupsGrid" },
            { "CarParkings", "frmCarParkingsGrid" },
            { "Cards", "frmCardsGrid" },
            { "CardAndCardGroups", "frmCardAndCardGroupsGrid" },
            { "DepartmentsUsers", "frmDepartmentsUsersGrid" },
            { "HikVisionServers", "frmHikVisionServersGrid" },
            { "InputGroups", "frmInputGroupsGrid" },
            { "GlobalAntipassbacks", "frmGlobalAntipassbacksGrid" },
            { "OutputGroups", "frmOutputGroupsGrid" },
            { "Operators", "frmOperatorsGrid" },
            { "UserFilter", "frmUserFilterGrid" },
            { "StatusMap", "frmStatusMapsGrid" },
            { "Timezones", "frmTimezonesGrid" },
            { typeof(StatusMapInfo[]).ToString(), "frmStatusMapsGrid" },
            { typeof(StatusMapInfo[]).Name, "frmStatusMapsGrid" },
            { "HLXs", "frmHLXsGrid" },
            { "HLXACLinks", "frmHLXACLinksGrid" },
            { typeof(HLXACLinkInfo[]).Name, "frmHLXACLinksGrid" },
            { "DahuaServers", "frmDahuaServersGrid" },
            { "Visitors", "frmVisitorsGrid" },
            { "VehicleAccessGroups", "frmVehicleAccessGroupsGrid" },
            { "VehicleTypes", "frmVehicleTypesGrid" },
        };

        /// <summary>
        /// Makes the tree's fixed nodes (MainTree) and has each node object read its entities
        /// from the server into them.
        /// </summary>
        private void BuildTree()
        {
            tvwMain.BeginUpdate();
            try
            {
                tvwMain.Nodes.Clear();
                MainTree.networksNode = AddRoot("strNetworks");
                MainTree.serversHikvisionNode = AddRoot("strHikVisionServers");
                MainTree.DahuaServersNode = AddRoot("strDahuaServers");
                MainTree.HLXsNode = AddRoot("strHlxPanels");
                MainTree.timezonesNode = AddRoot("strTimeZones");
                MainTree.accessAreasNode = AddRoot("strAccessAreas");
                MainTree.accessGroupsNode = AddRoot("strAccessGroups");
                MainTree.inputGroupsNode = AddRoot("strInputGroups");
                MainTree.outputGroupsNode = AddRoot("strOutputGroups");
                MainTree.globalAntipassbacksNode = AddRoot("strGlobalAntipassback");
                MainTree.carParkingsNode = AddRoot("strCarParkings");
                MainTree.departmentsUsersNode = AddRoot("strUsers");
                MainTree.visitorsNode = AddRoot("strVisitors");
                MainTree.cardsNode = AddRoot("strCards");
                MainTree.cardAndCardGroupsNode = AddRoot("strCardAndCardGroups");
                MainTree.vehicleAccessGroupNode = AddRoot("strVehicleAccessGroups");
                MainTree.vehicleTypeNode = AddRoot("strVehicleTypes");
                MainTree.operatorsNode = AddRoot("strOperators");
                MainTree.userFilterNode = AddRoot("strUserFilter");
                MainTree.statusMapNode = AddRoot("strStatusMaps");
                MainTree.immediateReportsNode = AddRoot("strReports");
            }
            finally
            {
                tvwMain.EndUpdate();
            }
            try
            {
                // The timezones that the access group, vehicle group and anti-passback grids offer,
                // and the card and card groups that their root's grid lists.
                MainTree.timezonesNode.Tag = new CompositeObject(frmServerRequest.Timezone_GetTimezones(), "Timezones");
                MainTree.cardAndCardGroupsNode.Tag = new CompositeObject(frmServerRequest.UserCardAndCardGroup_GetUserCardAndCardGroups(), "CardAndCardGroups");
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            BaseNode[] nodes =
            {
                new NetworksNode(), new HikVisionServersNode(), new DahuaServersNode(), new HLXsNode(), new AccessAreasNode(), new AccessGroupsNode(),
                new InputGroupsNode(), new OutputGroupsNode(), new GlobalAntipassbacksNode(), new CarParkingsNode(), new DepartmentsUsersNode(), new VisitorsNode(),
                new CardsNode(), new VehicleGroupsNode(), new VehicleTypesNode(), new OperatorsNode(), new UserFilterNode(), new StatusMapNode()
            };
            foreach (BaseNode n in nodes)
            {
                try
                {
                    n.GetEntities();
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex);
                }
            }
        }

        /// <summary>
        /// A root node whose text is the shared string of that name (Strings, else StringsNG).
        /// </summary>
        private TreeNode AddRoot(string textName)
        {
            string text = Strings.ResourceManager.GetString(textName, Strings.Culture) ?? StringsNG.ResourceManager.GetString(textName) ?? textName;
            return tvwMain.Nodes.Add(textName, text);
        }

        /// <summary>
        /// A click on a tree node selects it, keeps the click for the screens that read it and
        /// shows the node's grid in the view.
        /// </summary>
        public void tvwMain_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            this.lastTreeClick = e;
            if (e.Node == null)
                return;
            tvwMain.SelectedNode = e.Node;
            currentNode = e.Node;
            CompositeObject tag = e.Node.Tag as CompositeObject;
            if (tag == null || tag.ObjectType == null)
                return;
            if (e.Button == MouseButtons.Right)
            {
                ShowNodeMenu(e.Node, tag, e.Location);
                return;
            }
            try
            {
                // The networks node and a network's interlock groups node show WPF grids.
                if (e.Node == MainTree.networksNode || e.Node is InterlockGroupSingleNode)
                {
                    ShowWpfGridOf(e.Node, tag);
                    return;
                }
                // The entity of a child node (a group, a type, a server, a panel) owns the grid.
                BaseEntityInfo owner = tag.Object as BaseEntityInfo ?? ParentEntity(e.Node);
                frmBaseGrid grid = CreateChildGrid(e.Node, owner);
                string gridName;
                if (grid == null && gridsByNodeType.TryGetValue(((CompositeObject)e.Node.Tag).ObjectType, out gridName))
                    grid = CreateGrid(gridName, ((CompositeObject)e.Node.Tag).Object as BaseEntityInfo[], e.Node, owner);
                ShowGrid(grid);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// The grid of a child node whose own node class (or request) reads its entities on the
        /// click: an access group's readers, a vehicle access group's cameras, the vehicles of a
        /// type, a server's cameras, an anti-passback rule, a car parking's groups, a panel's
        /// outputs. A network's click reads its panels under it.
        /// </summary>
        private static frmBaseGrid CreateChildGrid(TreeNode node, BaseEntityInfo owner)
        {
            TreeNode parent = node.Parent;
            if (parent == null || owner == null)
                return null;
            if (parent == MainTree.accessGroupsNode)
            {
                new AccessGroupNode(node.Index).GetEntities();
                return new frmAccessGroupGrid(((CompositeObject)node.Tag).Object as BaseEntityInfo[], node.Text);
            }
            if (parent == MainTree.vehicleAccessGroupNode)
            {
                new VehicleMasterNode(node.Index).GetEntities();
                return new frmVehicleAccessGroupGrid(((CompositeObject)node.Tag).Object as BaseEntityInfo[], owner, node.Index);
            }
            if (parent == MainTree.vehicleTypeNode)
                return new frmVehiclesGrid(new[] { NodeEx.GetArray<BaseEntityInfo>(parent) }, frmServerRequest.Vehicle_GetVehicleByType(owner.ID), node.Index);
            if (parent == MainTree.serversHikvisionNode)
                return new frmHikVisionCamerasGrid(frmServerRequest.HikVisionCameras_GetHikVisionCameraByIdHikVisionServer(owner.ID), owner, node.Index);
            if (parent == MainTree.DahuaServersNode)
                return new frmDahuaCamerasGrid(frmServerRequest.Common_GetEntitiesByOtherEntityId<DahuaCameraInfo, DahuaServerInfo>(owner.ID), owner, node.Index);
            if (owner is AccAreaInfo && node.Parent != MainTree.carParkingsNode)
                return new frmAccessAreasGrid(frmServerRequest.AccessArea_GetAccessAreaByParentID(owner.ID));
            if (parent == MainTree.globalAntipassbacksNode)
                return new frmGlobalAntipassbackGrid(new[] { owner }, node.Text);
            if (parent == MainTree.carParkingsNode)
                return new frmCarParkingGroupsGrid(frmServerRequest.UserGroupCarParking_GetUserGroupCarParkingByAccAreaId(owner.ID), owner, node.Index);
            if (parent == MainTree.networksNode)
            {
                new PanelsNode(node.Index).GetEntities();
                BaseEntityInfo[] networks = NodeEx.GetArray<BaseEntityInfo>(parent);
                if (owner is Ac825NetworkInfo)
                    new InterlockGroupsNode(node.Index, networks).SetNode();
                node.Expand();
                try
                {
                    Program.frmMainObj.ShowPanelsGrid(node, networks);
                }
                catch (Exception ex)
                {
                    // WPF is absent (Mono): the network's panels stay in the tree only.
                    RILCommonDebug.ErrorLog(ex);
                }
                return null;
            }
            BasePanelInfo panel = owner as BasePanelInfo;
            if (parent.Parent != MainTree.networksNode || panel == null)
                return null;
            InOutInfo[] outputs = frmServerRequest.Output_GetOutputsByPanel(panel.ID);
            if (panel.wACType.ToString().StartsWith("AC825"))
                return new frmOutputsAC825805Grid(outputs, panel, node.Index);
            return new frmOutputsGrid(outputs, panel, node.Index);
        }

        /// <summary>
        /// The windows of an HLX panel (zones, security, automation), of a network's modem or of an
        /// access area (insert, edit, delete), from its node's menu.
        /// </summary>
        private void ShowNodeMenu(TreeNode node, CompositeObject tag, Point location)
        {
            BaseEntityInfo info = tag.Object as BaseEntityInfo;
            ContextMenu menu = new ContextMenu();
            if (tag.ObjectType == "HLXPanel")
            {
                menu.MenuItems.Add(Strings.strZones, delegate { using (var frm = new frmHLXZones(info)) frm.ShowDialog(this); });
                menu.MenuItems.Add(Strings.strSecurity, delegate { using (var frm = new frmHLXSecurity(info)) frm.ShowDialog(this); });
                menu.MenuItems.Add(Strings.strAutomation, delegate { using (var frm = new frmHLXAutomation(info)) frm.ShowDialog(this); });
            }
            // The modem window takes a NetworkInfo, which holds the modem settings; an AC-825 network has none.
            else if (info is NetworkInfo && node.Parent == MainTree.networksNode)
                menu.MenuItems.Add(Strings.strModem, delegate
                {
                    // OK keeps the window's settings in the network; the server stores them.
                    using (var frm = new frmNetworkModem(info))
                        if (frm.ShowDialog(this) == DialogResult.OK)
                            frmServerRequest.Networks_UpdateNetwork((BaseNetworkInfo)frm.baseEntityInfo);
                });
            // As in the access areas grid, only operators with the areas' right change them.
            else if (info is AccAreaInfo && node.Parent != MainTree.carParkingsNode && Program.curOperator.Config == eOperatorAuthorized.AUTH_V)
            {
                menu.MenuItems.Add(Strings.strInsertAccessArea, delegate { ShowAccessArea(info, false); });
                menu.MenuItems.Add(Strings.strEditAccessAreaDetails, delegate { ShowAccessArea(info, true); });
                // The main area (ID 1) is built in.
                if (info.ID != 1)
                    menu.MenuItems.Add(Strings.strDeleteAccessArea, delegate { DeleteAccessArea((AccAreaInfo)info, node.Parent); });
            }
            if (menu.MenuItems.Count > 0)
                menu.Show(tvwMain, location);
        }

        /// <summary>
        /// The access area window of the right-clicked area (edit), or of a new area under it,
        /// made as the access areas grid makes it.
        /// </summary>
        private void ShowAccessArea(BaseEntityInfo area, bool edit)
        {
            using (var grid = new frmAccessAreasGrid(edit ? new[] { area } : new AccAreaInfo[0]))
            {
                grid.isUpdateOperation = edit;
                grid.tagIndex = 0;
                using (frmBaseForm form = grid.CreateNewForm())
                    form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Deletes the area (and the areas under it) once the operator confirmed, unless a global
        /// anti-passback or a car parking uses it; the tree is read again and the parent's grid shown.
        /// </summary>
        private void DeleteAccessArea(AccAreaInfo area, TreeNode parent)
        {
            if (frmServerRequest.AccessArea_IsOccupiedByGlobalApOrCarParking(area.ID))
            {
                MessageBox.Show(this, ErrorMessagesStrings.strCantDeleteAccArea, Strings.strDeleteAccessArea);
                return;
            }
            if (MessageBox.Show(this, Strings.strDelete + "?", Strings.strDeleteAccessArea, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            frmServerRequest.AccessArea_DeleteAccessArea(area);
            int[] path = MainGuiHelper.GetPathByNode(parent);
            AccessAreasNode.thisNode.GetEntities();
            tvwMain_NodeMouseClick(tvwMain, new TreeNodeMouseClickEventArgs(MainGuiHelper.GetNodeByPath(tvwMain, path), MouseButtons.Left, 1, 0, 0));
        }

        /// <summary>
        /// What the users' grids and their user window offer: the access groups, then the
        /// departments (the visitors' departments, from 10000 on, for the visitors' grid).
        /// </summary>
        private static BaseEntityInfo[][] UserGroups(TreeNode node)
        {
            DepartmentInfo[] departments = frmServerRequest.Departments_GetDepartment(true) ?? new DepartmentInfo[0];
            return new[]
            {
                (BaseEntityInfo[])frmServerRequest.AccessGrp_GetAccessGrp() ?? new BaseEntityInfo[0],
                departments.Where(d => node != MainTree.visitorsNode || d.ID >= 10000).ToArray<BaseEntityInfo>()
            };
        }

        /// <summary>
        /// The entity at this node's index in its parent's entities, or the parent's own entity.
        /// </summary>
        private static BaseEntityInfo ParentEntity(TreeNode node)
        {
            CompositeObject parentTag = node.Parent == null ? null : node.Parent.Tag as CompositeObject;
            if (parentTag == null)
                return null;
            BaseEntityInfo[] infos = parentTag.Object as BaseEntityInfo[];
            if (infos != null)
                return node.Index < infos.Length ? infos[node.Index] : null;
            return parentTag.Object as BaseEntityInfo;
        }

        /// <summary>
        /// The grid of that class over the entities, through its constructor: the entities, then
        /// the node's index, its text, the entity that owns them or the users' groups; null while
        /// the class is not in the client.
        /// </summary>
        private static frmBaseGrid CreateGrid(string gridName, BaseEntityInfo[] infos, TreeNode node, BaseEntityInfo owner)
        {
            Type type = typeof(frmMain).Assembly.GetType(typeof(frmMain).Namespace + "." + gridName);
            if (type == null)
                return null;
            infos = infos ?? new BaseEntityInfo[0];
            foreach (System.Reflection.ConstructorInfo constructor in type.GetConstructors())
            {
                var args = new List<object>();
                foreach (System.Reflection.ParameterInfo parameter in constructor.GetParameters())
                {
                    if (parameter.ParameterType == typeof(BaseEntityInfo[]))
                        args.Add(infos);
                    else if (parameter.ParameterType == typeof(int))
                        args.Add(node.Index);
                    else if (parameter.ParameterType == typeof(string))
                        args.Add(node.Text);
                    else if (parameter.ParameterType == typeof(BaseEntityInfo))
                        args.Add(owner);
                    else if (parameter.ParameterType == typeof(BaseEntityInfo[][]))
                        args.Add(UserGroups(node));
                    else
                        break;
                }
                if (args.Count == constructor.GetParameters().Length)
                    return (frmBaseGrid)constructor.Invoke(args.ToArray());
            }
            return null;
        }

        /// <summary>
        /// Shows the grid in the view, in place of the one shown.
        /// </summary>
        private void ShowGrid(frmBaseGrid grid)
        {
            if (grid == null)
                return;
            HideWpfGrid();
            frmBaseGrid old = frm;
            frm = grid;
            isEmptyGridBeforeClick = old == null || old.baseEntityInfos == null || old.baseEntityInfos.Length == 0;
            if (old != null)
            {
                foreach (Content c in myDockingManager.Contents.OfType<Content>().Where(c => c.Control == old).ToList())
                    myDockingManager.HideContent(c);
                if (!old.IsDisposed)
                    old.Close();
            }
            grid.fMain = this;
            myDockingManager.ShowContent(new Content(myDockingManager, grid, grid.Text));
        }

        // The WPF grids are made in methods of their own: a method that names a WPF type does not
        // compile where WPF is absent (Mono), and the tree's other clicks must still run there.

        /// <summary>
        /// The networks grid of the networks node, or the interlock groups grid of a network.
        /// </summary>
        private void ShowWpfGridOf(TreeNode node, CompositeObject tag)
        {
            InterlockGroupSingleNode interlockNode = node as InterlockGroupSingleNode;
            if (interlockNode != null)
                ShowWpfGrid(new Controls.WpfUserControls.frmWpfInterlockGroups(new WpfInterlockGroupsGrid(tag.Object as BaseEntityInfo[], interlockNode.NetworkInfo, node.Parent.Index)));
            else
                ShowWpfGrid(new Controls.WpfUserControls.frmWpfNetworks(new WpfNetworkGrid(tag.Object as BaseEntityInfo[] ?? new BaseEntityInfo[0])));
        }

        /// <summary>
        /// The panels grid of the network node (its panels read into the tree under it).
        /// </summary>
        public void ShowPanelsGrid(TreeNode networkNode, BaseEntityInfo[] networks)
        {
            BaseEntityInfo[] panels = networkNode.Nodes.Cast<TreeNode>().Select(n => ((CompositeObject)n.Tag).Object).OfType<BasePanelInfo>().ToArray();
            ShowWpfGrid(new Controls.WpfUserControls.frmWpfPanels(new WpfPanelsGrid(panels, networks, networkNode.Index)));
        }

        /// <summary>
        /// Shows a WPF grid window (frmWpf): its element host docked in the view, in place of the
        /// grid or WPF grid window shown.
        /// </summary>
        private void ShowWpfGrid(Controls.WpfUserControls.frmWpfContainer wpf)
        {
            HideWpfGrid();
            if (frm != null)
            {
                foreach (Content c in myDockingManager.Contents.OfType<Content>().Where(c => c.Control == frm).ToList())
                    myDockingManager.HideContent(c);
                if (!frm.IsDisposed)
                    frm.Close();
                frm = null;
            }
            frmWpf = wpf;
            var grid = wpf._wpfGridElementHost.WpfContentGridContainer.GridContent as Controls.WpfUserControls.DataGridBase;
            myDockingManager.ShowContent(new Content(myDockingManager, wpf._wpfGridElementHost, grid != null ? grid.HeaderText : wpf.Text));
        }

        /// <summary>
        /// Takes the WPF grid window shown out of the view and disposes it (its grid stops polling).
        /// </summary>
        private void HideWpfGrid()
        {
            if (frmWpf == null)
                return;
            foreach (Content c in myDockingManager.Contents.OfType<Content>().Where(c => c.Control.Name == "_wpfGridElementHost").ToList())
                myDockingManager.HideContent(c);
            frmWpf.Dispose();
            frmWpf = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
