using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RALBETO.Windows.Forms;

using DORTENOR.Wizard;
using DORTENOR.DVRLPR.Properties;
using DORTENOR.Controls;

namespace DORTENOR.DVRLPR
{
	/// <summary>
	/// Summary description for WzrdServerFirstStep.
	/// </summary>
	public class WzrdServerFirstStep : WizardFirstPage
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components = null;

		public WzrdServerFirstStep()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here; the check keeps
            // Dispose from throwing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the child controls, including the inherited title label and
            // watermark picture.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzrdServerFirstStep));
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_watermarkPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // m_titleLabel
            // 
            resources.ApplyResources(this.m_titleLabel, "m_titleLabel");
            // 
            // m_watermarkPicture
            // 
            this.m_watermarkPicture.Image = ((System.Drawing.Image)(Resources.WizardWatermark01));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // WzrdServerFirstStep
            // 
            this.Controls.Add(this.label1);
            this.Name = "WzrdServerFirstStep";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.m_titleLabel, 0);
            this.Controls.SetChildIndex(this.m_watermarkPicture, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_watermarkPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
