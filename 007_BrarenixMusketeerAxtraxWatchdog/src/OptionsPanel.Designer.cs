namespace Brarenix.Musketeer.AxtraxWatchdog
{
    partial class OptionsPanel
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsPanel));
            this.chkCheckBootloader = new System.Windows.Forms.CheckBox();
            this.chkLogHeader = new System.Windows.Forms.CheckBox();
            this.chkEnableFastDownload = new System.Windows.Forms.CheckBox();
            this.chkLogMessages = new System.Windows.Forms.CheckBox();
            this.chkLowerPriorityProblenNetworks = new System.Windows.Forms.CheckBox();
            this.chkLogMainEngineQueue = new System.Windows.Forms.CheckBox();
            this.chkAlwaysRestoreDB = new System.Windows.Forms.CheckBox();
            this.chkEventBuffer = new System.Windows.Forms.CheckBox();
            this.btnRepairSlots = new System.Windows.Forms.Button();
            this.btnShrnkDB = new System.Windows.Forms.Button();
            this.btnCopyDB = new System.Windows.Forms.Button();
            this.pnlControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.btnCopyDB);
            this.pnlControls.Controls.Add(this.btnRepairSlots);
            this.pnlControls.Controls.Add(this.btnShrnkDB);
            this.pnlControls.Controls.Add(this.chkEventBuffer);
            this.pnlControls.Controls.Add(this.chkAlwaysRestoreDB);
            this.pnlControls.Controls.Add(this.chkLogMainEngineQueue);
            this.pnlControls.Controls.Add(this.chkLowerPriorityProblenNetworks);
            this.pnlControls.Controls.Add(this.chkLogMessages);
            this.pnlControls.Controls.Add(this.chkEnableFastDownload);
            this.pnlControls.Controls.Add(this.chkCheckBootloader);
            this.pnlControls.Controls.Add(this.chkLogHeader);
            resources.ApplyResources(this.pnlControls, "pnlControls");
            this.pnlControls.Controls.SetChildIndex(this.chkLogHeader, 0);
            this.pnlControls.Controls.SetChildIndex(this.chkCheckBootloader, 0);
            this.pnlControls.Controls.SetChildIndex(this.chkEnableFastDownload, 0);
            this.pnlControls.Controls.SetChildIndex(this.chkLogMessages, 0);
            this.pnlControls.Controls.SetChildIndex(this.chkLowerPriorityProblenNetworks, 0);
            this.pnlControls.Controls.SetChildIndex(this.chkLogMainEngineQueue, 0);
            this.pnlControls.Controls.SetChildIndex(this.chkAlwaysRestoreDB, 0);
            this.pnlControls.Controls.SetChildIndex(this.chkEventBuffer, 0);
            this.pnlControls.Controls.SetChildIndex(this.btnShrnkDB, 0);
            this.pnlControls.Controls.SetChildIndex(this.btnRepairSlots, 0);
            this.pnlControls.Controls.SetChildIndex(this.btnCopyDB, 0);
            // 
            // chkCheckBootloader
            // 
            resources.ApplyResources(this.chkCheckBootloader, "chkCheckBootloader");
            this.chkCheckBootloader.Name = "chkCheckBootloader";
            this.chkCheckBootloader.UseVisualStyleBackColor = true;
            this.chkCheckBootloader.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkLogHeader
            // 
            resources.ApplyResources(this.chkLogHeader, "chkLogHeader");
            this.chkLogHeader.Name = "chkLogHeader";
            this.chkLogHeader.UseVisualStyleBackColor = true;
            this.chkLogHeader.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkEnableFastDownload
            // 
            resources.ApplyResources(this.chkEnableFastDownload, "chkEnableFastDownload");
            this.chkEnableFastDownload.Name = "chkEnableFastDownload";
            this.chkEnableFastDownload.UseVisualStyleBackColor = true;
            this.chkEnableFastDownload.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkLogMessages
            // 
            resources.ApplyResources(this.chkLogMessages, "chkLogMessages");
            this.chkLogMessages.Name = "chkLogMessages";
            this.chkLogMessages.UseVisualStyleBackColor = true;
            this.chkLogMessages.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkLowerPriorityProblenNetworks
            // 
            resources.ApplyResources(this.chkLowerPriorityProblenNetworks, "chkLowerPriorityProblenNetworks");
            this.chkLowerPriorityProblenNetworks.Name = "chkLowerPriorityProblenNetworks";
            this.chkLowerPriorityProblenNetworks.UseVisualStyleBackColor = true;
            this.chkLowerPriorityProblenNetworks.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkLogMainEngineQueue
            // 
            resources.ApplyResources(this.chkLogMainEngineQueue, "chkLogMainEngineQueue");
            this.chkLogMainEngineQueue.Name = "chkLogMainEngineQueue";
            this.chkLogMainEngineQueue.UseVisualStyleBackColor = true;
            this.chkLogMainEngineQueue.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkAlwaysRestoreDB
            // 
            resources.ApplyResources(this.chkAlwaysRestoreDB, "chkAlwaysRestoreDB");
            this.chkAlwaysRestoreDB.Name = "chkAlwaysRestoreDB";
            this.chkAlwaysRestoreDB.UseVisualStyleBackColor = true;
            this.chkAlwaysRestoreDB.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkEventBuffer
            // 
            resources.ApplyResources(this.chkEventBuffer, "chkEventBuffer");
            this.chkEventBuffer.Name = "chkEventBuffer";
            this.chkEventBuffer.UseVisualStyleBackColor = true;
            this.chkEventBuffer.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // btnRepairSlots
            // 
            resources.ApplyResources(this.btnRepairSlots, "btnRepairSlots");
            this.btnRepairSlots.Name = "btnRepairSlots";
            this.btnRepairSlots.UseVisualStyleBackColor = true;
            this.btnRepairSlots.Click += new System.EventHandler(this.btnRepairSlots_Click);
            // 
            // btnShrnkDB
            // 
            resources.ApplyResources(this.btnShrnkDB, "btnShrnkDB");
            this.btnShrnkDB.Name = "btnShrnkDB";
            this.btnShrnkDB.UseVisualStyleBackColor = true;
            this.btnShrnkDB.Click += new System.EventHandler(this.btnShrinkDB_Click);
            // 
            // btnCopyDB
            // 
            resources.ApplyResources(this.btnCopyDB, "btnCopyDB");
            this.btnCopyDB.Name = "btnCopyDB";
            this.btnCopyDB.UseVisualStyleBackColor = true;
            this.btnCopyDB.Click += new System.EventHandler(this.btnCopyDB_Click);
            // 
            // OptionsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "OptionsPanel";
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chkCheckBootloader;
        private System.Windows.Forms.CheckBox chkLogHeader;
        private System.Windows.Forms.CheckBox chkEnableFastDownload;
        private System.Windows.Forms.CheckBox chkLogMessages;
        private System.Windows.Forms.CheckBox chkLowerPriorityProblenNetworks;
        private System.Windows.Forms.CheckBox chkLogMainEngineQueue;
        private System.Windows.Forms.CheckBox chkAlwaysRestoreDB;
        private System.Windows.Forms.CheckBox chkEventBuffer;
        private System.Windows.Forms.Button btnRepairSlots;
        private System.Windows.Forms.Button btnShrnkDB;
        private System.Windows.Forms.Button btnCopyDB;
    }
}
