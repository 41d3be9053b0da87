/*
 * Shows a fixed-size wait dialog with no control box that stays open until AllowClose is true.
 * InitializeComponent hooks WaitForm_FormClosing, which cancels every close request while the flag
 * is false.
 */
using System.Windows.Forms;

namespace DORTENOR.DVRLPR
{
	/// <summary>
	/// Summary description for WaitForm.
	/// </summary>
	public class WaitForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set this to true before calling Close; while it is false, each close attempt, including
		/// one from code, is cancelled.
		/// </summary>
		public bool AllowClose;
		private System.Windows.Forms.Label label_Wait;
        private System.ComponentModel.IContainer components = null;

		private void WaitForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if ( !AllowClose ) e.Cancel=true;
		}

		public WaitForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitForm));
            this.label_Wait = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_Wait
            // 
            resources.ApplyResources(this.label_Wait, "label_Wait");
            this.label_Wait.Cursor = System.Windows.Forms.Cursors.Default;
            this.label_Wait.Name = "label_Wait";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.label_Wait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WaitForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
