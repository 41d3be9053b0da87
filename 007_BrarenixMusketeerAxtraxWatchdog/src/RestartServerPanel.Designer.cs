namespace Brarenix.Musketeer.AxtraxWatchdog
{
    partial class RestartServerPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestartServerPanel));
            this.btnRestoreClearDB = new System.Windows.Forms.Button();
            this.btnRestart = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnRestoreClearDB
            // 
            resources.ApplyResources(this.btnRestoreClearDB, "btnRestoreClearDB");
            this.btnRestoreClearDB.Name = "btnRestoreClearDB";
            this.btnRestoreClearDB.UseVisualStyleBackColor = true;
            this.btnRestoreClearDB.Click += new System.EventHandler(this.btnRestoreClearDB_Click);
            // 
            // btnRestart
            // 
            resources.ApplyResources(this.btnRestart, "btnRestart");
            this.btnRestart.Name = "btnRestart";
            this.btnRestart.UseVisualStyleBackColor = true;
            this.btnRestart.Click += new System.EventHandler(this.btnRestart_Click);
            // 
            // RestartServerPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRestart);
            this.Controls.Add(this.btnRestoreClearDB);
            this.Name = "RestartServerPanel";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnRestoreClearDB;
        private System.Windows.Forms.Button btnRestart;
    }
}
