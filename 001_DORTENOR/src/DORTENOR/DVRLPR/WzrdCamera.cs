/*
 * Camera wizard that adds four step pages to the wizard base form and, when the form closes, has
 * the properties page dispose its archive video. The three Selected fields are public and start as
 * null.
 */
using System.ComponentModel;
using System.Windows.Forms;
using RALBETO.Windows.WizardComponent;
using System.Media;
using RALBETO.Windows.Forms;

namespace DORTENOR.DVRLPR
{
	public class WzrdCamera : RALBETO.Windows.Forms.WizardForm
	{
		public DVRServerWrapper SelectedServWrap = null;
		public DVRClientKitModule.ICkMediaDevice SelectedCam = null;
		public DVRCameraEngine SelectedCamEngine = null;

		/// <summary>
		/// Kept in a field because the FormClosed handler must reach this page after construction.
		/// </summary>
		readonly WzrdCameraProp _wzrdCameraProp;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();  
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzrdCamera));
            this.SuspendLayout();
            // 
            // m_backButton
            // 
            resources.ApplyResources(this.m_backButton, "m_backButton");
            // 
            // m_nextButton
            // 
            resources.ApplyResources(this.m_nextButton, "m_nextButton");
            // 
            // m_cancelButton
            // 
            resources.ApplyResources(this.m_cancelButton, "m_cancelButton");
            // 
            // m_separator
            // 
            resources.ApplyResources(this.m_separator, "m_separator");
            // 
            // WzrdCamera
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "WzrdCamera";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WzrdCamera_FormClosed);
            this.ResumeLayout(false);

		}
		#endregion


		public WzrdCamera() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Pages are added after InitializeComponent, in the sequence first step, select,
			// properties, finish.
			base.Controls.Add(new WzrdCameraFirstStep());
			base.Controls.Add(new WzrdCameraSelect());
			_wzrdCameraProp = new WzrdCameraProp();
			base.Controls.Add(_wzrdCameraProp);
			base.Controls.Add(new WzrdCameraFinish());
		}


		private void WzrdCamera_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Runs on every close, whether the wizard finished or was cancelled.
			_wzrdCameraProp.DisposeArchiveVideo();
		}
	}
}
