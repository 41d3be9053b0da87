namespace Brarenix.Musketeer.AxtraxWatchdog
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabStatus = new System.Windows.Forms.TabPage();
            this.commonInfoPanel = new Brarenix.Musketeer.AxtraxWatchdog.CommonInfoPanel();
            this.restartServerPanel = new Brarenix.Musketeer.AxtraxWatchdog.RestartServerPanel();
            this.tabOptions = new System.Windows.Forms.TabPage();
            this.optionsPanel = new Brarenix.Musketeer.AxtraxWatchdog.OptionsPanel();
            this.tabUserOptions = new System.Windows.Forms.TabPage();
            this.userOptionsPanel = new Brarenix.Musketeer.AxtraxWatchdog.UserOptionsPanel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.tabMain.SuspendLayout();
            this.tabStatus.SuspendLayout();
            this.tabOptions.SuspendLayout();
            this.tabUserOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabStatus);
            this.tabMain.Controls.Add(this.tabOptions);
            this.tabMain.Controls.Add(this.tabUserOptions);
            resources.ApplyResources(this.tabMain, "tabMain");
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            // 
            // tabStatus
            // 
            this.tabStatus.Controls.Add(this.commonInfoPanel);
            this.tabStatus.Controls.Add(this.restartServerPanel);
            resources.ApplyResources(this.tabStatus, "tabStatus");
            this.tabStatus.Name = "tabStatus";
            this.tabStatus.UseVisualStyleBackColor = true;
            // 
            // commonInfoPanel
            // 
            resources.ApplyResources(this.commonInfoPanel, "commonInfoPanel");
            this.commonInfoPanel.Name = "commonInfoPanel";
            // 
            // restartServerPanel
            // 
            resources.ApplyResources(this.restartServerPanel, "restartServerPanel");
            this.restartServerPanel.Name = "restartServerPanel";
            // 
            // tabOptions
            // 
            this.tabOptions.Controls.Add(this.optionsPanel);
            resources.ApplyResources(this.tabOptions, "tabOptions");
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.UseVisualStyleBackColor = true;
            // 
            // optionsPanel
            // 
            resources.ApplyResources(this.optionsPanel, "optionsPanel");
            this.optionsPanel.Name = "optionsPanel";
            // 
            // tabUserOptions
            // 
            this.tabUserOptions.Controls.Add(this.userOptionsPanel);
            resources.ApplyResources(this.tabUserOptions, "tabUserOptions");
            this.tabUserOptions.Name = "tabUserOptions";
            this.tabUserOptions.UseVisualStyleBackColor = true;
            // 
            // userOptionsPanel
            // 
            resources.ApplyResources(this.userOptionsPanel, "userOptionsPanel");
            this.userOptionsPanel.Name = "userOptionsPanel";
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMessage.Name = "lblMessage";
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.lblMessage);
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.tabMain.ResumeLayout(false);
            this.tabStatus.ResumeLayout(false);
            this.tabOptions.ResumeLayout(false);
            this.tabUserOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabStatus;
        private CommonInfoPanel commonInfoPanel;
        private RestartServerPanel restartServerPanel;
        private System.Windows.Forms.TabPage tabOptions;
        private OptionsPanel optionsPanel;
        private System.Windows.Forms.TabPage tabUserOptions;
        private UserOptionsPanel userOptionsPanel;
        private System.Windows.Forms.Label lblMessage;
    }
}
