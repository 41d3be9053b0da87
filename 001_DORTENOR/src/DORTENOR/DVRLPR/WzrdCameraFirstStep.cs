using System.ComponentModel;
using Microsoft.Win32;
using DORTENOR;
using System.Windows.Forms;
using RALBETO.Windows.Forms;
using System.Drawing;

namespace DORTENOR.DVRLPR {
	/// <summary>
	/// Interior wizard page
    /// Любой текст этой формы можно редактировать, используя только окно свойств (Resources),
    /// Исходники с текстом создаются автоматически.
    /// Названия ресурсов формируются так: <имяКонтрола>.<НазваниеСвойства>
    /// Например: btnExtraConfig.Text, lblTitle.Text и т.д.
    /// Текст на всплывающих подсказках - прибавлен постфикс ".ToolTip"
    /// Например: lblDbLocation.ToolTip
	/// </summary>
	public class WzrdCameraFirstStep:WizardFirstPage {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public WzrdCameraFirstStep() {

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private Label label1;

		#region Component Designer generated code
		/// <summary>
		/// components stays null unless the designer adds components that need disposing.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Texts are applied from resources keyed as control.Property. Edit them in the resource
		/// file, since this method is regenerated.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzrdCameraFirstStep));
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
            this.m_watermarkPicture.Image = global::DORTENOR.DVRLPR.Properties.Resources.WizardWatermark01;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // WzrdCameraFirstStep
            // 
            this.Controls.Add(this.label1);
            this.Name = "WzrdCameraFirstStep";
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
