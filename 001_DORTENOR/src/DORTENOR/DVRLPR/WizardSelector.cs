using System.Windows.Forms;

using DORTENOR.DVRLPR.Core;
using DORTENOR.DVRLPR.Core.Helpers;
using DORTENOR.DVRLPR.Properties;
using RALBETO.Windows;
using RALBETO.Windows.Forms;

namespace DORTENOR.DVRLPR
{
	/// <summary>
	/// Base closing page of a wizard. It shows only the Back and Finish buttons, and its
	/// constructor is protected, so it is used through subclasses.
	/// </summary>
	public class WizardFinish : ExteriorWizardPage
	{
		private System.Windows.Forms.Label label3;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardFinish));
			this.label3 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_watermarkPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// m_titleLabel
			// 
			resources.ApplyResources(this.m_titleLabel, "m_titleLabel");
			// 
			// m_watermarkPicture
			// 
			this.m_watermarkPicture.Image = global::DORTENOR.DVRLPR.Properties.Resources.WizardWatermark01;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// WizardFinish
			// 
			this.Controls.Add(this.label3);
			this.Name = "WizardFinish";
			this.Controls.SetChildIndex(this.m_titleLabel, 0);
			this.Controls.SetChildIndex(this.m_watermarkPicture, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_watermarkPicture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.ComponentModel.IContainer components = null;
		#endregion

		protected WizardFinish()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Called when the page becomes active.
		/// </summary>
		/// <remarks>
		/// Derived classes should override this method to prepare to show the wizard page.
		/// They should call the base version first and then enable the appropriate
		/// operations in the <see cref="T:RALBETO.Windows.Forms.Wizard"/>.
		/// </remarks>
		protected internal override bool OnSetActive()
		{
			// If the base class refuses activation, the buttons stay as they are.
			if (!base.OnSetActive())
				return false;
			Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Finish);
			return true;
		}
	}//class WizardFinish

	/// <summary>
	/// Finish page of the trigger wizard, adding two resource-driven labels to the closing page.
	/// </summary>
	public class WzrdTriggerFinish : WizardFinish
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzrdTriggerFinish));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_watermarkPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// WzrdTriggerFinish
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Name = "WzrdTriggerFinish";
			this.Controls.SetChildIndex(this.m_titleLabel, 0);
			this.Controls.SetChildIndex(this.m_watermarkPicture, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_watermarkPicture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.ComponentModel.IContainer components = null;
		#endregion

		public WzrdTriggerFinish()
		{
			InitializeComponent();
			m_titleLabel.Text = "The trigger table is set up. Press Finish to use it.";
		}
	}//class WzrdTriggerFinish

} //namespace DORTENOR.DVRLPR
