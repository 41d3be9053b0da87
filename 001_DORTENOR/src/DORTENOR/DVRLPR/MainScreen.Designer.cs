namespace DORTENOR.DVRLPR
{
    partial class MainScreen
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainScreen));
            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            this.tscMainScreen = new System.Windows.Forms.ToolStripContainer();
            this.tscDumy = new System.Windows.Forms.ToolStripContainer();
            this.tsMainStandard = new System.Windows.Forms.ToolStrip();
            this.tsbStructure = new System.Windows.Forms.ToolStripButton();
            this.tsbEvents = new System.Windows.Forms.ToolStripButton();
            this.tsbHistory = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbInvestigation = new System.Windows.Forms.ToolStripButton();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.menuItem_File = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_OpenConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SaveConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_ImportFromDvrClient = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ImportFromDvrClientFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_View = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Toolbars = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Standard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_LiveVideoArrangement = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Panes = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Structure = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Events = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_RecentHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_LiveVideo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Investigation = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Server = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_AddServer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_RemoveAllServers = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Tools = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_DatabaseSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.frameArchiveSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_TriggerSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_TriggerPlates = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Options = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItem_About = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ActivationWizard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_DeactivateLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.tsLayout = new System.Windows.Forms.ToolStrip();
            this.tsbScreen1x1 = new System.Windows.Forms.ToolStripButton();
            this.tsbScreen2x2 = new System.Windows.Forms.ToolStripButton();
            this.tsbScreen3x3 = new System.Windows.Forms.ToolStripButton();
            this.dockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.ctMenuTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.ctMenuCamera = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.enabeRecognitionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cameraSetupWizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctMenuServer = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.addCameraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeAllCamerasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tscMainScreen.ContentPanel.SuspendLayout();
            this.tscMainScreen.SuspendLayout();
            this.tscDumy.TopToolStripPanel.SuspendLayout();
            this.tscDumy.SuspendLayout();
            this.tsMainStandard.SuspendLayout();
            this.mainMenuStrip.SuspendLayout();
            this.tsLayout.SuspendLayout();
            this.ctMenuTreeView.SuspendLayout();
            this.ctMenuCamera.SuspendLayout();
            this.ctMenuServer.SuspendLayout();
            this.SuspendLayout();
            // 
            // tscMainScreen
            // 
            this.tscMainScreen.BottomToolStripPanelVisible = false;
            // 
            // tscMainScreen.ContentPanel
            // 
            this.tscMainScreen.ContentPanel.Controls.Add(this.tscDumy);
            this.tscMainScreen.ContentPanel.Controls.Add(this.dockPanel1);
            resources.ApplyResources(this.tscMainScreen.ContentPanel, "tscMainScreen.ContentPanel");
            resources.ApplyResources(this.tscMainScreen, "tscMainScreen");
            this.tscMainScreen.LeftToolStripPanelVisible = false;
            this.tscMainScreen.Name = "tscMainScreen";
            this.tscMainScreen.RightToolStripPanelVisible = false;
            // 
            // tscMainScreen.TopToolStripPanel
            // 
            this.tscMainScreen.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // tscDumy
            // 
            resources.ApplyResources(this.tscDumy.ContentPanel, "tscDumy.ContentPanel");
            resources.ApplyResources(this.tscDumy, "tscDumy");
            this.tscDumy.Name = "tscDumy";
            // 
            // tscDumy.TopToolStripPanel
            // 
            this.tscDumy.TopToolStripPanel.Controls.Add(this.tsMainStandard);
            this.tscDumy.TopToolStripPanel.Controls.Add(this.mainMenuStrip);
            this.tscDumy.TopToolStripPanel.Controls.Add(this.tsLayout);
            // 
            // tsMainStandard
            // 
            this.tsMainStandard.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tsMainStandard, "tsMainStandard");
            this.tsMainStandard.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tsMainStandard.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbStructure,
            this.tsbEvents,
            this.tsbHistory,
            this.toolStripSeparator4,
            this.tsbInvestigation});
            this.tsMainStandard.Name = "tsMainStandard";
            this.tsMainStandard.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // tsbStructure
            // 
            this.tsbStructure.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbStructure.Image = global::DORTENOR.DVRLPR.Properties.Resources.Structure24;
            resources.ApplyResources(this.tsbStructure, "tsbStructure");
            this.tsbStructure.Name = "tsbStructure";
            this.tsbStructure.Click += new System.EventHandler(this.tsbStructure_Click);
            // 
            // tsbEvents
            // 
            this.tsbEvents.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEvents.Image = global::DORTENOR.DVRLPR.Properties.Resources.Events24;
            resources.ApplyResources(this.tsbEvents, "tsbEvents");
            this.tsbEvents.Name = "tsbEvents";
            this.tsbEvents.Click += new System.EventHandler(this.tsbEvents_Click);
            // 
            // tsbHistory
            // 
            this.tsbHistory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHistory.Image = global::DORTENOR.DVRLPR.Properties.Resources.LicenseplateHistoryPane;
            resources.ApplyResources(this.tsbHistory, "tsbHistory");
            this.tsbHistory.Name = "tsbHistory";
            this.tsbHistory.Click += new System.EventHandler(this.tsbHistory_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // tsbInvestigation
            // 
            this.tsbInvestigation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbInvestigation.Image = global::DORTENOR.DVRLPR.Properties.Resources.LicenseplateHistoryInvestigation;
            resources.ApplyResources(this.tsbInvestigation, "tsbInvestigation");
            this.tsbInvestigation.Name = "tsbInvestigation";
            this.tsbInvestigation.Click += new System.EventHandler(this.tsbInvestigation_Click);
            // 
            // mainMenuStrip
            // 
            resources.ApplyResources(this.mainMenuStrip, "mainMenuStrip");
            this.mainMenuStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_File,
            this.menuItem_View,
            this.menuItem_Server,
            this.menuItem_Tools,
            this.menuItem_Help});
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // menuItem_File
            // 
            this.menuItem_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_OpenConfig,
            this.menuItem_SaveConfig,
            this.toolStripSeparator2,
            this.menuItem_ImportFromDvrClient,
            this.menuItem_ImportFromDvrClientFile,
            this.toolStripSeparator3,
            this.menuItem_Exit});
            this.menuItem_File.Name = "menuItem_File";
            resources.ApplyResources(this.menuItem_File, "menuItem_File");
            // 
            // menuItem_OpenConfig
            // 
            this.menuItem_OpenConfig.Image = global::DORTENOR.DVRLPR.Properties.Resources.FileOpen;
            resources.ApplyResources(this.menuItem_OpenConfig, "menuItem_OpenConfig");
            this.menuItem_OpenConfig.Name = "menuItem_OpenConfig";
            this.menuItem_OpenConfig.Click += new System.EventHandler(this.openConfigToolStripMenuItem_Click);
            // 
            // menuItem_SaveConfig
            // 
            this.menuItem_SaveConfig.Image = global::DORTENOR.DVRLPR.Properties.Resources.FileSave;
            this.menuItem_SaveConfig.Name = "menuItem_SaveConfig";
            resources.ApplyResources(this.menuItem_SaveConfig, "menuItem_SaveConfig");
            this.menuItem_SaveConfig.Click += new System.EventHandler(this.saveConfigToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // menuItem_ImportFromDvrClient
            // 
            this.menuItem_ImportFromDvrClient.Name = "menuItem_ImportFromDvrClient";
            resources.ApplyResources(this.menuItem_ImportFromDvrClient, "menuItem_ImportFromDvrClient");
            this.menuItem_ImportFromDvrClient.Click += new System.EventHandler(this.menuItem_ImportFromDvrClient_Click);
            // 
            // menuItem_ImportFromDvrClientFile
            // 
            this.menuItem_ImportFromDvrClientFile.Name = "menuItem_ImportFromDvrClientFile";
            resources.ApplyResources(this.menuItem_ImportFromDvrClientFile, "menuItem_ImportFromDvrClientFile");
            this.menuItem_ImportFromDvrClientFile.Click += new System.EventHandler(this.menuItem_ImportFromDvrClientFile_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // menuItem_Exit
            // 
            this.menuItem_Exit.Name = "menuItem_Exit";
            resources.ApplyResources(this.menuItem_Exit, "menuItem_Exit");
            this.menuItem_Exit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // menuItem_View
            // 
            this.menuItem_View.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Toolbars,
            this.menuItem_Panes,
            this.menuItem_Investigation});
            this.menuItem_View.Name = "menuItem_View";
            resources.ApplyResources(this.menuItem_View, "menuItem_View");
            this.menuItem_View.DropDownOpening += new System.EventHandler(this.viewToolStripMenuItem_DropDownOpening);
            // 
            // menuItem_Toolbars
            // 
            this.menuItem_Toolbars.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Standard,
            this.menuItem_LiveVideoArrangement});
            this.menuItem_Toolbars.Name = "menuItem_Toolbars";
            resources.ApplyResources(this.menuItem_Toolbars, "menuItem_Toolbars");
            // 
            // menuItem_Standard
            // 
            this.menuItem_Standard.Name = "menuItem_Standard";
            resources.ApplyResources(this.menuItem_Standard, "menuItem_Standard");
            this.menuItem_Standard.Click += new System.EventHandler(this.standardToolStripMenuItem_Click);
            // 
            // menuItem_LiveVideoArrangement
            // 
            this.menuItem_LiveVideoArrangement.Name = "menuItem_LiveVideoArrangement";
            resources.ApplyResources(this.menuItem_LiveVideoArrangement, "menuItem_LiveVideoArrangement");
            this.menuItem_LiveVideoArrangement.Click += new System.EventHandler(this.screenArrangementToolStripMenuItem_Click);
            // 
            // menuItem_Panes
            // 
            this.menuItem_Panes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Structure,
            this.menuItem_Events,
            this.menuItem_RecentHistory,
            this.menuItem_LiveVideo});
            this.menuItem_Panes.Name = "menuItem_Panes";
            resources.ApplyResources(this.menuItem_Panes, "menuItem_Panes");
            // 
            // menuItem_Structure
            // 
            this.menuItem_Structure.Image = global::DORTENOR.DVRLPR.Properties.Resources.Structure;
            this.menuItem_Structure.Name = "menuItem_Structure";
            resources.ApplyResources(this.menuItem_Structure, "menuItem_Structure");
            this.menuItem_Structure.Click += new System.EventHandler(this.structureToolStripMenuItem_Click);
            // 
            // menuItem_Events
            // 
            this.menuItem_Events.Image = global::DORTENOR.DVRLPR.Properties.Resources.Events;
            this.menuItem_Events.Name = "menuItem_Events";
            resources.ApplyResources(this.menuItem_Events, "menuItem_Events");
            this.menuItem_Events.Click += new System.EventHandler(this.eventsToolStripMenuItem_Click);
            // 
            // menuItem_RecentHistory
            // 
            this.menuItem_RecentHistory.Image = global::DORTENOR.DVRLPR.Properties.Resources.LicenseplateHistoryPane;
            this.menuItem_RecentHistory.Name = "menuItem_RecentHistory";
            resources.ApplyResources(this.menuItem_RecentHistory, "menuItem_RecentHistory");
            this.menuItem_RecentHistory.Click += new System.EventHandler(this.historyToolStripMenuItem_Click);
            // 
            // menuItem_LiveVideo
            // 
            this.menuItem_LiveVideo.Image = global::DORTENOR.DVRLPR.Properties.Resources.Layout2x2_24;
            this.menuItem_LiveVideo.Name = "menuItem_LiveVideo";
            resources.ApplyResources(this.menuItem_LiveVideo, "menuItem_LiveVideo");
            this.menuItem_LiveVideo.Click += new System.EventHandler(this.liveVideoToolStripMenuItem_Click);
            // 
            // menuItem_Investigation
            // 
            this.menuItem_Investigation.Name = "menuItem_Investigation";
            resources.ApplyResources(this.menuItem_Investigation, "menuItem_Investigation");
            this.menuItem_Investigation.Click += new System.EventHandler(this.investigationToolStripMenuItem_Click);
            // 
            // menuItem_Server
            // 
            this.menuItem_Server.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_AddServer,
            this.menuItem_RemoveAllServers});
            this.menuItem_Server.Name = "menuItem_Server";
            resources.ApplyResources(this.menuItem_Server, "menuItem_Server");
            // 
            // menuItem_AddServer
            // 
            this.menuItem_AddServer.Name = "menuItem_AddServer";
            resources.ApplyResources(this.menuItem_AddServer, "menuItem_AddServer");
            this.menuItem_AddServer.Click += new System.EventHandler(this.addServerToolStripMenuItem_Click);
            // 
            // menuItem_RemoveAllServers
            // 
            resources.ApplyResources(this.menuItem_RemoveAllServers, "menuItem_RemoveAllServers");
            this.menuItem_RemoveAllServers.Name = "menuItem_RemoveAllServers";
            this.menuItem_RemoveAllServers.Click += new System.EventHandler(this.removeAllToolStripMenuItem_Click);
            // 
            // menuItem_Tools
            // 
            this.menuItem_Tools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_DatabaseSetup,
            this.frameArchiveSetupToolStripMenuItem,
            this.menuItem_TriggerSetup,
            this.menuItem_TriggerPlates,
            this.menuItem_Options});
            this.menuItem_Tools.Name = "menuItem_Tools";
            resources.ApplyResources(this.menuItem_Tools, "menuItem_Tools");
            // 
            // menuItem_DatabaseSetup
            // 
            this.menuItem_DatabaseSetup.Name = "menuItem_DatabaseSetup";
            resources.ApplyResources(this.menuItem_DatabaseSetup, "menuItem_DatabaseSetup");
            this.menuItem_DatabaseSetup.Click += new System.EventHandler(this.databaseSetupToolStripMenuItem_Click);
            // 
            // frameArchiveSetupToolStripMenuItem
            // 
            this.frameArchiveSetupToolStripMenuItem.Name = "frameArchiveSetupToolStripMenuItem";
            resources.ApplyResources(this.frameArchiveSetupToolStripMenuItem, "frameArchiveSetupToolStripMenuItem");
            this.frameArchiveSetupToolStripMenuItem.Click += new System.EventHandler(this.frameArchiveSetupToolStripMenuItem_Click);
            // 
            // menuItem_TriggerSetup
            // 
            this.menuItem_TriggerSetup.Name = "menuItem_TriggerSetup";
            resources.ApplyResources(this.menuItem_TriggerSetup, "menuItem_TriggerSetup");
            this.menuItem_TriggerSetup.Click += new System.EventHandler(this.triggerSetupToolStripMenuItem_Click);
            // 
            // menuItem_TriggerPlates
            // 
            this.menuItem_TriggerPlates.Name = "menuItem_TriggerPlates";
            resources.ApplyResources(this.menuItem_TriggerPlates, "menuItem_TriggerPlates");
            this.menuItem_TriggerPlates.Click += new System.EventHandler(this.triggerTableToolStripMenuItem_Click);
            // 
            // menuItem_Options
            // 
            this.menuItem_Options.Name = "menuItem_Options";
            resources.ApplyResources(this.menuItem_Options, "menuItem_Options");
            this.menuItem_Options.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // menuItem_Help
            // 
            this.menuItem_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItem_About,
            this.menuItem_ActivationWizard,
            this.menuItem_DeactivateLicense});
            this.menuItem_Help.Name = "menuItem_Help";
            resources.ApplyResources(this.menuItem_Help, "menuItem_Help");
            // 
            // mnuItem_About
            // 
            this.mnuItem_About.Name = "mnuItem_About";
            resources.ApplyResources(this.mnuItem_About, "mnuItem_About");
            this.mnuItem_About.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // menuItem_ActivationWizard
            // 
            this.menuItem_ActivationWizard.Name = "menuItem_ActivationWizard";
            resources.ApplyResources(this.menuItem_ActivationWizard, "menuItem_ActivationWizard");
            this.menuItem_ActivationWizard.Click += new System.EventHandler(this.activationWizardToolStripMenuItem_Click);
            // 
            // menuItem_DeactivateLicense
            // 
            this.menuItem_DeactivateLicense.Name = "menuItem_DeactivateLicense";
            resources.ApplyResources(this.menuItem_DeactivateLicense, "menuItem_DeactivateLicense");
            this.menuItem_DeactivateLicense.Click += new System.EventHandler(this.deactivateLicenseToolStripMenuItem_Click);
            // 
            // tsLayout
            // 
            resources.ApplyResources(this.tsLayout, "tsLayout");
            this.tsLayout.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tsLayout.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbScreen1x1,
            this.tsbScreen2x2,
            this.tsbScreen3x3});
            this.tsLayout.Name = "tsLayout";
            this.tsLayout.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // tsbScreen1x1
            // 
            this.tsbScreen1x1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbScreen1x1.Image = global::DORTENOR.DVRLPR.Properties.Resources.Layout1x1_24;
            resources.ApplyResources(this.tsbScreen1x1, "tsbScreen1x1");
            this.tsbScreen1x1.Name = "tsbScreen1x1";
            this.tsbScreen1x1.Click += new System.EventHandler(this.tsbScreen1x1_Click);
            // 
            // tsbScreen2x2
            // 
            this.tsbScreen2x2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbScreen2x2.Image = global::DORTENOR.DVRLPR.Properties.Resources.Layout2x2_24;
            resources.ApplyResources(this.tsbScreen2x2, "tsbScreen2x2");
            this.tsbScreen2x2.Name = "tsbScreen2x2";
            this.tsbScreen2x2.Click += new System.EventHandler(this.tsbScreen2x2_Click);
            // 
            // tsbScreen3x3
            // 
            this.tsbScreen3x3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbScreen3x3.Image = global::DORTENOR.DVRLPR.Properties.Resources.Layout3x3_24;
            resources.ApplyResources(this.tsbScreen3x3, "tsbScreen3x3");
            this.tsbScreen3x3.Name = "tsbScreen3x3";
            this.tsbScreen3x3.Click += new System.EventHandler(this.tsbScreen3x3_Click);
            // 
            // dockPanel1
            // 
            this.dockPanel1.ActiveAutoHideContent = null;
            this.dockPanel1.AllowEndUserNestedDocking = false;
            this.dockPanel1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.dockPanel1, "dockPanel1");
            this.dockPanel1.DockBackColor = System.Drawing.SystemColors.Control;
            this.dockPanel1.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel1.Name = "dockPanel1";
            dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = System.Drawing.SystemColors.Control;
            tabGradient1.StartColor = System.Drawing.SystemColors.Control;
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = System.Drawing.SystemColors.Window;
            tabGradient2.StartColor = System.Drawing.SystemColors.Window;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.InactiveBorder;
            tabGradient3.StartColor = System.Drawing.SystemColors.InactiveBorder;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            tabGradient4.EndColor = System.Drawing.SystemColors.Control;
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.SystemColors.Control;
            tabGradient4.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = System.Drawing.SystemColors.Control;
            tabGradient5.StartColor = System.Drawing.SystemColors.Control;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = System.Drawing.SystemColors.Control;
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.SystemColors.Control;
            tabGradient6.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.Color.Transparent;
            tabGradient7.StartColor = System.Drawing.Color.Transparent;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            this.dockPanel1.Theme = new WeifenLuo.WinFormsUI.Docking.SkinTheme(dockPanelSkin1);
            // 
            // ctMenuTreeView
            // 
            this.ctMenuTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addServerToolStripMenuItem});
            this.ctMenuTreeView.Name = "ctMenuCamSel";
            resources.ApplyResources(this.ctMenuTreeView, "ctMenuTreeView");
            // 
            // addServerToolStripMenuItem
            // 
            this.addServerToolStripMenuItem.Image = global::DORTENOR.DVRLPR.Properties.Resources.ServerConnecting;
            resources.ApplyResources(this.addServerToolStripMenuItem, "addServerToolStripMenuItem");
            this.addServerToolStripMenuItem.Name = "addServerToolStripMenuItem";
            this.addServerToolStripMenuItem.Click += new System.EventHandler(this.addServerToolStripMenuItem_Click);
            // 
            // imgList
            // 
            this.imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imgList, "imgList");
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ctMenuCamera
            // 
            this.ctMenuCamera.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enabeRecognitionToolStripMenuItem,
            this.removeToolStripMenuItem1,
            this.cameraSetupWizardToolStripMenuItem});
            this.ctMenuCamera.Name = "ctMenuCamera";
            this.ctMenuCamera.ShowCheckMargin = true;
            this.ctMenuCamera.ShowImageMargin = false;
            resources.ApplyResources(this.ctMenuCamera, "ctMenuCamera");
            this.ctMenuCamera.Opening += new System.ComponentModel.CancelEventHandler(this.ctMenuCamera_Opening);
            // 
            // enabeRecognitionToolStripMenuItem
            // 
            this.enabeRecognitionToolStripMenuItem.Name = "enabeRecognitionToolStripMenuItem";
            resources.ApplyResources(this.enabeRecognitionToolStripMenuItem, "enabeRecognitionToolStripMenuItem");
            this.enabeRecognitionToolStripMenuItem.Click += new System.EventHandler(this.enabeRecognitionToolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem1
            // 
            this.removeToolStripMenuItem1.Name = "removeToolStripMenuItem1";
            resources.ApplyResources(this.removeToolStripMenuItem1, "removeToolStripMenuItem1");
            this.removeToolStripMenuItem1.Click += new System.EventHandler(this.removeToolStripMenuItem1_Click);
            // 
            // cameraSetupWizardToolStripMenuItem
            // 
            this.cameraSetupWizardToolStripMenuItem.Name = "cameraSetupWizardToolStripMenuItem";
            resources.ApplyResources(this.cameraSetupWizardToolStripMenuItem, "cameraSetupWizardToolStripMenuItem");
            this.cameraSetupWizardToolStripMenuItem.Click += new System.EventHandler(this.addCameraToolStripMenuItem_Click);
            // 
            // ctMenuServer
            // 
            this.ctMenuServer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.toolStripSeparator1,
            this.addCameraToolStripMenuItem,
            this.toolStripSeparator6,
            this.removeToolStripMenuItem,
            this.removeAllCamerasToolStripMenuItem,
            this.toolStripSeparator5,
            this.propertiesToolStripMenuItem});
            this.ctMenuServer.Name = "ctMenuServer";
            resources.ApplyResources(this.ctMenuServer, "ctMenuServer");
            this.ctMenuServer.Opening += new System.ComponentModel.CancelEventHandler(this.ctMenuServer_Opening);
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            resources.ApplyResources(this.connectToolStripMenuItem, "connectToolStripMenuItem");
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // addCameraToolStripMenuItem
            // 
            this.addCameraToolStripMenuItem.Name = "addCameraToolStripMenuItem";
            resources.ApplyResources(this.addCameraToolStripMenuItem, "addCameraToolStripMenuItem");
            this.addCameraToolStripMenuItem.Click += new System.EventHandler(this.addCameraToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            resources.ApplyResources(this.removeToolStripMenuItem, "removeToolStripMenuItem");
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // removeAllCamerasToolStripMenuItem
            // 
            this.removeAllCamerasToolStripMenuItem.Name = "removeAllCamerasToolStripMenuItem";
            resources.ApplyResources(this.removeAllCamerasToolStripMenuItem, "removeAllCamerasToolStripMenuItem");
            this.removeAllCamerasToolStripMenuItem.Click += new System.EventHandler(this.removeAllCamerasToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            resources.ApplyResources(this.propertiesToolStripMenuItem, "propertiesToolStripMenuItem");
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // MainScreen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tscMainScreen);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mainMenuStrip;
            this.Name = "MainScreen";
            this.Load += new System.EventHandler(this.MainScreen_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainScreen_FormClosing);
            this.tscMainScreen.ContentPanel.ResumeLayout(false);
            this.tscMainScreen.ResumeLayout(false);
            this.tscMainScreen.PerformLayout();
            this.tscDumy.TopToolStripPanel.ResumeLayout(false);
            this.tscDumy.TopToolStripPanel.PerformLayout();
            this.tscDumy.ResumeLayout(false);
            this.tscDumy.PerformLayout();
            this.tsMainStandard.ResumeLayout(false);
            this.tsMainStandard.PerformLayout();
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.tsLayout.ResumeLayout(false);
            this.tsLayout.PerformLayout();
            this.ctMenuTreeView.ResumeLayout(false);
            this.ctMenuCamera.ResumeLayout(false);
            this.ctMenuServer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem addServerToolStripMenuItem;
        private System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addCameraToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuItem_File;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Exit;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Help;
        private System.Windows.Forms.ToolStripMenuItem mnuItem_About;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Server;
        private System.Windows.Forms.ToolStripMenuItem menuItem_AddServer;
        private System.Windows.Forms.ToolStripMenuItem menuItem_RemoveAllServers;
        private System.Windows.Forms.ToolStripMenuItem enabeRecognitionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem removeAllCamerasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuItem_OpenConfig;
        private System.Windows.Forms.ToolStripMenuItem menuItem_SaveConfig;
        public System.Windows.Forms.ContextMenuStrip ctMenuTreeView;
        public System.Windows.Forms.ContextMenuStrip ctMenuCamera;
        public System.Windows.Forms.ContextMenuStrip ctMenuServer;
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel1;
        private System.Windows.Forms.ToolStripMenuItem menuItem_View;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Structure;
        private System.Windows.Forms.ToolStripMenuItem menuItem_RecentHistory;
        private System.Windows.Forms.ToolStripMenuItem cameraSetupWizardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Investigation;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Tools;
        private System.Windows.Forms.ToolStripMenuItem menuItem_DatabaseSetup;
        private System.Windows.Forms.ToolStrip tsMainStandard;
        private System.Windows.Forms.ToolStripButton tsbStructure;
        private System.Windows.Forms.ToolStripButton tsbEvents;
        private System.Windows.Forms.ToolStripContainer tscMainScreen;
        private System.Windows.Forms.ToolStrip tsLayout;
        private System.Windows.Forms.ToolStripButton tsbScreen1x1;
        private System.Windows.Forms.ToolStripButton tsbScreen2x2;
        private System.Windows.Forms.ToolStripButton tsbHistory;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsbInvestigation;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Events;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Panes;
        private System.Windows.Forms.ToolStripContainer tscDumy;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Toolbars;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Standard;
        private System.Windows.Forms.ToolStripMenuItem menuItem_LiveVideo;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem menuItem_TriggerSetup;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Options;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ActivationWizard;
        private System.Windows.Forms.ToolStripButton tsbScreen3x3;
        private System.Windows.Forms.ToolStripMenuItem menuItem_TriggerPlates;
        private System.Windows.Forms.ToolStripMenuItem menuItem_LiveVideoArrangement;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ImportFromDvrClientFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ImportFromDvrClient;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menuItem_DeactivateLicense;
        private System.Windows.Forms.ToolStripMenuItem frameArchiveSetupToolStripMenuItem;
    }
}
