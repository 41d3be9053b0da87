/*
 * Activation page of a wizard. The user enters a license key and activates online, or activates
 * offline using the shown installation code and an entered activation code, or requests a trial
 * key. Next is offered only when a key has been entered, and the trial button only when none has.
 * Activation runs when the user leaves the page forward and the license is not already valid. The
 * result is recorded in ActivationSucceded on the owning WizardActivation; on failure, the user
 * chooses between staying on the page and continuing without recognition.
 */
using System;
using System.Windows.Forms;
using RALBETO.Windows.Forms;

namespace DORTENOR.DVRLPR
{
	public class WizardActivationSelect : InteriorWizardPage
	{
        #region stuff for designer
        private TextBox textBox_LicenseKey;
        private Label label_LicenseKey;
        private RadioButton radioButton_ActivateOnline;
        private RadioButton radioButton_ActivateOffline;
        private Label label_InstallationCode;
        private Label label_ActivationCode;
        private TextBox textBox_ActivationCode;
        private TextBox textBox_InstallationCode;
        private Button button_RequestTrial;
        private System.ComponentModel.IContainer components = null;
#endregion
		public WizardActivationSelect()
		{
			// This call is required by the Win Form Designer.
			InitializeComponent();
		}

		//---------------------------------------------------------------------

		protected internal override bool OnSetActive()
		{
			// A base veto stops the page from activating, and the control setup below is skipped.
			if (!base.OnSetActive())
				return false;

			// The handlers are called directly so enabled states and wizard buttons match the
			// current radio and key values whenever the page is shown. The designer starts with
			// online checked, so the offline fields begin disabled.
			radioButton_ActivateOffline_CheckedChanged(this, null);
            textBox_LicenseKey_TextChanged(this, null);

            // The installation code is fetched again on every activation and is read-only for the
            // user.
            textBox_InstallationCode.Text = RecognitionEngineHelpers.GetInstallCode();

			return true;
		}

		protected internal override bool OnKillActive(bool next)
		{
			if (!base.OnKillActive(next))
				return false;

            // Going back skips activation.
            if (next)
            {
                // An already valid license leaves the page without activating again.
                if (!RecognitionEngineHelpers.IsLicenseOk())
                {
                    try
                    {
                        ((WizardActivation)Wizard).ActivationSucceded = false;

                        if (radioButton_ActivateOnline.Checked)
                        {
                            // The key is upper-cased before use. A non-empty message returned by
                            // online activation is shown, and success is still recorded
                            // afterwards.
                            string RetMsg = RecognitionEngineHelpers.ActivateLicenseOnline(
                            textBox_LicenseKey.Text.ToUpperInvariant());

                            if (!string.IsNullOrEmpty(RetMsg))
                                MessageBox.Show(RetMsg);
                        }
                        else
                            RecognitionEngineHelpers.ActivateLicenseOffline(
                                textBox_LicenseKey.Text.ToUpperInvariant(),
                                textBox_ActivationCode.Text);

                        ((WizardActivation)Wizard).ActivationSucceded = true;
                    }
                    catch (System.Exception ex)
                    {
                        // Engine exceptions are converted first, so both the log and the message
                        // box use the converted message.
                        ex = RecognitionEngineHelpers.ConvertIfEngineException(ex);

                        if (ex is System.Runtime.InteropServices.COMException)
                        {
                            System.Runtime.InteropServices.COMException COMExc = (System.Runtime.InteropServices.COMException)ex;
                            // COM failures are logged with the error code as eight hex digits, so
                            // an ErrorCode of 255 appears as 0x000000FF.
                            Log.Warning(this, String.Format("Activation failed: {0} (0x{1:X8})", COMExc.Message, COMExc.ErrorCode));
                        }
                        else
                            Log.Warning(this, "Activation failed: " + ex.Message);
                        // Cancel is the default button and returns false, keeping the user on this
                        // page; OK lets the wizard move on with ActivationSucceded left false.
                        if (MessageBox.Show(ex.Message +
                            "\n\nProduct is not activated, so recognition will not work." +
                            "\nDo you want to continue without recognition?", Properties.Resources.ActivationError, MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.OK)
                            return false;
                    }
                }
            }

			return true;
		}

		private void radioButton_ActivateOffline_CheckedChanged(object sender, EventArgs e)
		{
            // The installation and activation code controls are used only for offline activation.
            label_InstallationCode.Enabled = radioButton_ActivateOffline.Checked;
            textBox_InstallationCode.Enabled = radioButton_ActivateOffline.Checked;
			label_ActivationCode.Enabled = radioButton_ActivateOffline.Checked;
			textBox_ActivationCode.Enabled = radioButton_ActivateOffline.Checked;
		}

        private void textBox_LicenseKey_TextChanged(object sender, EventArgs e)
        {
            // Setting the key from buttonRequestTrial_Click also raises this handler, which then
            // disables the trial button and enables Next.
            if (textBox_LicenseKey.Text.Length > 0)
            {
                Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Next);
                button_RequestTrial.Enabled = false;
            }
            else
            {
                button_RequestTrial.Enabled = true;
                Wizard.SetWizardButtons(WizardButton.Back);
            }
        }

        private void buttonRequestTrial_Click(object sender, EventArgs e)
        {
            try
            {
                textBox_LicenseKey.Text = RecognitionEngineHelpers.RequestTrialLicenseKey();
            }
            catch (Exception exc)
            {
                // A failed trial request is converted, logged and shown, and the key box stays
                // unchanged.
                exc = RecognitionEngineHelpers.ConvertIfEngineException(exc);
                Log.Error(this, exc);
                MessageBox.Show(exc.Message, Properties.Resources.ActivationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #region Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal, not from a finalizer.
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardActivationSelect));
            this.textBox_LicenseKey = new System.Windows.Forms.TextBox();
            this.label_LicenseKey = new System.Windows.Forms.Label();
            this.radioButton_ActivateOnline = new System.Windows.Forms.RadioButton();
            this.radioButton_ActivateOffline = new System.Windows.Forms.RadioButton();
            this.label_InstallationCode = new System.Windows.Forms.Label();
            this.label_ActivationCode = new System.Windows.Forms.Label();
            this.textBox_ActivationCode = new System.Windows.Forms.TextBox();
            this.textBox_InstallationCode = new System.Windows.Forms.TextBox();
            this.button_RequestTrial = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_headerPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // m_titleLabel
            // 
            resources.ApplyResources(this.m_titleLabel, "m_titleLabel");
            // 
            // m_subtitleLabel
            // 
            resources.ApplyResources(this.m_subtitleLabel, "m_subtitleLabel");
            // 
            // m_headerPicture
            // 
            this.m_headerPicture.Image = global::DORTENOR.DVRLPR.Properties.Resources.WizardHeader01;
            // 
            // textBox_LicenseKey
            // 
            resources.ApplyResources(this.textBox_LicenseKey, "textBox_LicenseKey");
            this.textBox_LicenseKey.Name = "textBox_LicenseKey";
            this.textBox_LicenseKey.TextChanged += new System.EventHandler(this.textBox_LicenseKey_TextChanged);
            // 
            // label_LicenseKey
            // 
            resources.ApplyResources(this.label_LicenseKey, "label_LicenseKey");
            this.label_LicenseKey.Name = "label_LicenseKey";
            // 
            // radioButton_ActivateOnline
            // 
            resources.ApplyResources(this.radioButton_ActivateOnline, "radioButton_ActivateOnline");
            this.radioButton_ActivateOnline.Checked = true;
            this.radioButton_ActivateOnline.Name = "radioButton_ActivateOnline";
            this.radioButton_ActivateOnline.TabStop = true;
            this.radioButton_ActivateOnline.UseVisualStyleBackColor = true;
            // 
            // radioButton_ActivateOffline
            // 
            resources.ApplyResources(this.radioButton_ActivateOffline, "radioButton_ActivateOffline");
            this.radioButton_ActivateOffline.Name = "radioButton_ActivateOffline";
            this.radioButton_ActivateOffline.UseVisualStyleBackColor = true;
            this.radioButton_ActivateOffline.CheckedChanged += new System.EventHandler(this.radioButton_ActivateOffline_CheckedChanged);
            // 
            // label_InstallationCode
            // 
            resources.ApplyResources(this.label_InstallationCode, "label_InstallationCode");
            this.label_InstallationCode.Name = "label_InstallationCode";
            // 
            // label_ActivationCode
            // 
            resources.ApplyResources(this.label_ActivationCode, "label_ActivationCode");
            this.label_ActivationCode.Name = "label_ActivationCode";
            // 
            // textBox_ActivationCode
            // 
            resources.ApplyResources(this.textBox_ActivationCode, "textBox_ActivationCode");
            this.textBox_ActivationCode.Name = "textBox_ActivationCode";
            // 
            // textBox_InstallationCode
            // 
            resources.ApplyResources(this.textBox_InstallationCode, "textBox_InstallationCode");
            this.textBox_InstallationCode.Name = "textBox_InstallationCode";
            this.textBox_InstallationCode.ReadOnly = true;
            // 
            // button_RequestTrial
            // 
            resources.ApplyResources(this.button_RequestTrial, "button_RequestTrial");
            this.button_RequestTrial.Name = "button_RequestTrial";
            this.button_RequestTrial.UseVisualStyleBackColor = true;
            this.button_RequestTrial.Click += new System.EventHandler(this.buttonRequestTrial_Click);
            // 
            // WizardActivationSelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radioButton_ActivateOnline);
            this.Controls.Add(this.radioButton_ActivateOffline);
            this.Controls.Add(this.textBox_InstallationCode);
            this.Controls.Add(this.textBox_LicenseKey);
            this.Controls.Add(this.textBox_ActivationCode);
            this.Controls.Add(this.label_LicenseKey);
            this.Controls.Add(this.label_ActivationCode);
            this.Controls.Add(this.label_InstallationCode);
            this.Controls.Add(this.button_RequestTrial);
            this.Name = "WizardActivationSelect";
            this.Controls.SetChildIndex(this.button_RequestTrial, 0);
            this.Controls.SetChildIndex(this.label_InstallationCode, 0);
            this.Controls.SetChildIndex(this.label_ActivationCode, 0);
            this.Controls.SetChildIndex(this.label_LicenseKey, 0);
            this.Controls.SetChildIndex(this.textBox_ActivationCode, 0);
            this.Controls.SetChildIndex(this.textBox_LicenseKey, 0);
            this.Controls.SetChildIndex(this.textBox_InstallationCode, 0);
            this.Controls.SetChildIndex(this.radioButton_ActivateOffline, 0);
            this.Controls.SetChildIndex(this.radioButton_ActivateOnline, 0);
            this.Controls.SetChildIndex(this.m_headerPanel, 0);
            this.Controls.SetChildIndex(this.m_headerSeparator, 0);
            this.Controls.SetChildIndex(this.m_titleLabel, 0);
            this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
            this.Controls.SetChildIndex(this.m_headerPicture, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_headerPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
