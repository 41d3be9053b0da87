/*
 * Edits a static local IP, the reports folder, time keeper status and SMTP mail settings. The
 * static IP goes through the IniFilePanel base as a key/value dictionary via GetSettings and
 * SetSettings, the reports folder is kept in per-user application settings, and SMTP values are
 * read from and written to the PoolingServiceHandling service as a JSON user setting named
 * SmtpSettings. Whenever pnlControls changes visibility while the panel is shown, the SMTP fields
 * are reloaded. Editing any SMTP field marks the test as failed until a test mail succeeds, and
 * that success also saves the values. Status setters marshal onto the UI thread with Invoke.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.ACEntities;
using ACEntities = Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.ACEntities.Extentions;
using ServiceConsumptionObject;
using Resources = Brarenix.Musketeer.AxtraxWatchdog.Properties.Resources;
using Strings = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings;

namespace Brarenix.Musketeer.AxtraxWatchdog
{
    public sealed partial class UserOptionsPanel : IniFilePanel
    {
        /// <summary>
        /// Shows the last saved reports folder, which is stored per user and not in the dictionary
        /// handled by GetSettings and SetSettings.
        /// </summary>
        public UserOptionsPanel()
        {
            InitializeComponent();
            txtlblReportsDir.Text = Properties.Settings.Default.ReportsDirectory;
        }

        /// <summary>
        /// Set by the owner of the panel; only btnTKRestart_Click uses it.
        /// </summary>
        public ITimeKeeper TimeKeeper {get; set;}

        #region TimeKeeper
        /// <summary>
        /// Can be called from any thread: off the UI thread it re-runs itself through Invoke with
        /// the same arguments and does the UI work there.
        /// </summary>
        public void SetTimeKeeperStatus(ACEntities.eTKStatus status, bool license)
        {
            if (InvokeRequired)
                Invoke(new TKStatusDelegate(SetTimeKeeperStatus), status, license);
            else
            {
                // Visible if licensed
                grpTimeKeeper.Visible = license;

                // Without a license the group is hidden, and its label and button are left as they
                // were.
                if (license)
                {
                    // Status
                    btnTKRestart.Enabled = false;
                    // Restart is enabled only in the Error state. A status not listed here still
                    // disables the button but keeps the previous label text.
                    switch (status)
                    {
                        case (ACEntities.eTKStatus.Stopped):
                            lblTKStatus.Text = Strings.strTKStopped;
                            break;
                        case (ACEntities.eTKStatus.Running):
                            lblTKStatus.Text = Strings.strTKRunning;
                            break;
                        case (ACEntities.eTKStatus.Error):
                            lblTKStatus.Text = Strings.strTKError;
                            btnTKRestart.Enabled = true;
                            break;
                        case (ACEntities.eTKStatus.DBNotExist):
                            lblTKStatus.Text = Strings.strTKNotExist;
                            break;
                        case (ACEntities.eTKStatus.DBNotValid):
                            lblTKStatus.Text = Strings.strTKNotValid;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// If the call throws, including when TimeKeeper has not been set, the exception is only
        /// logged.
        /// </summary>
        private void btnTKRestart_Click(object sender, EventArgs e)
        {
            try
            {
                TimeKeeper.RestartSyncronization();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        #endregion

        /// <summary>
        /// Enables the address box only while static IP is checked, and flags unsaved changes
        /// through the base class's bSave and btnSave.
        /// </summary>
        private void chkStaticIP_CheckedChanged(object sender, EventArgs e)
        {
            ipaStaticIP.Enabled = chkStaticIP.Checked;
            bSave = true;
            btnSave.Enabled = true;
        }

        protected override void SetSettings(Dictionary<string, string> dct)
        {
            SetValue(dct, "StaticIP", chkStaticIP.Checked ? ipaStaticIP.Text : String.Empty);
        }

        /// <summary>
        /// A missing or empty StaticIP value leaves the box unchecked. When setting Checked changes
        /// it, chkStaticIP_CheckedChanged runs and also flags the panel as needing a save.
        /// </summary>
        protected override void GetSettings(Dictionary<string, string> dct)
        {
            string staticIP = GetValue(dct, "StaticIP", "");
            ipaStaticIP.Text = staticIP;
            chkStaticIP.Checked = (!string.IsNullOrEmpty(staticIP));
        }

        /// <summary>
        /// Leaving the address box counts as an edit even when the text is unchanged, because no
        /// comparison is made.
        /// </summary>
        private void ipaStaticIP_Leave(object sender, EventArgs e)
        {
            bSave = true;
            btnSave.Enabled = true;
        }

        /// <summary>
        /// The dialog opens at the current folder. Only a non-blank choice that differs from it is
        /// shown, and Save writes the user-scoped setting at once.
        /// </summary>
        private void btnlblReportsDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog { ShowNewFolderButton = true, SelectedPath = txtlblReportsDir.Text };
            if (fd.ShowDialog(this) == DialogResult.OK)
                if (!String.IsNullOrWhiteSpace(fd.SelectedPath) && txtlblReportsDir.Text != fd.SelectedPath)
                {
                    txtlblReportsDir.Text = fd.SelectedPath;
                    Properties.Settings.Default.ReportsDirectory = fd.SelectedPath;
                    Properties.Settings.Default.Save();
                }
        }

        #region SMTP
        /// <summary>
        /// Shows the result of the last SMTP load or test through the icon and label, then
        /// re-enables the button and hides the progress bar. Off the UI thread it re-runs itself
        /// via Invoke, and exceptions are logged rather than thrown.
        /// </summary>
        private void SetEmailStatus(bool success)
        {
            try
            {
                if (InvokeRequired)
                    Invoke(new Action<bool>(SetEmailStatus), success);
                else
                {
                    btnTest.Image = success ? Resources.SMTP_OK : Resources.SMTP_FAIL;
                    lblTest.Text = success ? Strings.strSuccess : Strings.strFailed;
                    btnTest.Enabled = true;
                    progressBarTest.Visible = false;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Static, so the loaded record is shared by every instance of this panel; SaveSMTPSettings
        /// updates this record when it is present.
        /// </summary>
        private static UserSettingsInfo UserEmailSetting { get; set; }
        private bool IsEmailTested { get; set; }

        /// <summary>
        /// Loads SmtpSettings from the service and applies it to MailHelper and to the fields. A
        /// null service, a failed lookup, a missing record or JSON that deserializes to null
        /// returns early and leaves the fields as they were.
        /// </summary>
        public void InitSMTPHelper()
        {
            try
            {
                try
                {
                    UserEmailSetting = ((IUserSettingsService)PoolingServiceHandling.Instance._service)?.GetUserSettingsByName("SmtpSettings");
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex);
                }
                if (null == UserEmailSetting)
                    return;
                var emailConfig = UserEmailSetting.Settings.FromJson<EmailSettingsInfo>();
                if (null == emailConfig)
                    return;
                MailHelper.SetSmtpClientConfig(emailConfig);
                FillSMTPSettings(emailConfig);
                // Filling the fields raises their change handlers, which set the status to failed,
                // so the success status must be set after FillSMTPSettings to stick.
                SetEmailStatus(true);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Copies the five SMTP values into a new EmailSettingsInfo and stores it as JSON, either
        /// on the loaded record or on a new Email-type record named SmtpSettings. It returns the
        /// service's result, and a throwing service call yields false. MailHelper is reconfigured
        /// with the saved values only on success.
        /// </summary>
        private bool SaveSMTPSettings(EmailSettingsInfo client)
        {
            try
            {
                var emailConfig = new EmailSettingsInfo
                {
                    SmtpUserName = client.SmtpUserName,
                    SmtpHost = client.SmtpHost,
                    SmtpIsSSL = client.SmtpIsSSL,
                    SmtpPort = client.SmtpPort,
                    SmtpPassword = client.SmtpPassword,
                };
                var userSettings = UserEmailSetting ?? new UserSettingsInfo
                {
                    Name = "SmtpSettings",
                    SettingsType = UserSettingsType.Email,
                };
                userSettings.Settings = emailConfig.ToJson();
                userSettings.Settings = emailConfig.ToJson();
                var success = false;
                try
                {
                    success = PoolingServiceHandling.Instance._service.SetUserSetting(userSettings);
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex);
                }
               if (success)
                {
                    try
                    {
                        ((IUserSettingsService)PoolingServiceHandling.Instance._service)?.GetUserSettingsByName("SmtpSettings");
                        MailHelper.SetSmtpClientConfig(emailConfig);
                    }
                    catch (Exception ex)
                    {
                        RILCommonDebug.ErrorLog(ex);
                    }
                }
                return success;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            return false;
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            TestEmail();
        }

        /// <summary>
        /// Builds settings from the fields, with SSL encoded as 1 or 0 to match FillSMTPSettings,
        /// and sends a test mail. Nothing is saved until the mail has gone out.
        /// </summary>
        private void TestEmail()
        {
            try
            {
                IsEmailTested = true;
                btnTest.Enabled = false;
                var client = new EmailSettingsInfo
                {
                    SmtpHost = txtSMTPBoxHost.Text,
                    SmtpPort = (int)txtSMTPSmtpPort.Value,
                    SmtpIsSSL = chkSMTPBoxSSL.Checked ? 1 : 0,
                    SmtpUserName = txtSMTPBoxUser.Text,
                    SmtpPassword = txtSMTPBoxPassword.Text
                };
                // When IsConfigurationValid is false, the user is shown the required fields and
                // the status is set to failed, which also re-enables the button.
                if (!client.IsConfigurationValid)
                {
                    MessageBox.Show(String.Format(Strings.strFieldCantBeEmpty,
                        " " + Strings.strFields + ":" + Environment.NewLine +
                        " " + Strings.strHost + ", " + Strings.strPort + ", " + Strings.strUser_name + ", " +
                        Strings.strPassword), Strings.strError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    SetEmailStatus(false);
                    return;
                }
                // The only recipient is the text of the user name field.
                var req = new MailRequest
                {
                    Subject = "AxTraxNG 27.7.1.18 - Test Email Settings",
                    Body = "Successfully sent test email from AxTraxNG Server Monitor!",
                    Categories = "AxTraxNG, Email",
                    Recipients = new List<string> { txtSMTPBoxUser.Text }
                };

                // Runs when MailHelper reports the attempt. A sent mail whose settings also save
                // ends with a success status and message. Otherwise the button is re-enabled and
                // the progress bar hidden, and any Error is shown and marks the status failed.
                req.EmailSent = () =>
                {
                    if (req.IsDone)
                    {
                        if (SaveSMTPSettings(client))
                        {
                            MailHelper.SetSmtpClientConfig(client);
                            SetEmailStatus(true);
                            MessageBox.Show(this, $"{Strings.strEmail} {Strings.strSettings} {Strings.strUpdatedOK}",
                                Strings.strEmail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        else
                        {
                            btnTest.Enabled = true;
                            progressBarTest.Visible = false;
                        }
                    }
                    else
                    {
                        btnTest.Enabled = true;
                        progressBarTest.Visible = false;
                    }
                    if (req.Error != null)
                    {
                        MessageBox.Show(this, req.Error.Message, Strings.strEmail, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        SetEmailStatus(false);
                    }
                };
                progressBarTest.Visible = true;
                // The returned task is not awaited, so TestEmail returns at once with the button
                // disabled and the progress bar showing; the outcome arrives only through
                // EmailSent.
                MailHelper.TestClient(client, req).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private bool IsConnected()
        {
            return (null != PoolingServiceHandling.Instance._service);
        }

        /// <summary>
        /// A null config leaves every field unchanged.
        /// </summary>
        private void FillSMTPSettings(EmailSettingsInfo emailConfig)
        {
            if (null == emailConfig)
                return;
            txtSMTPBoxUser.Text = emailConfig.SmtpUserName;
            txtSMTPBoxHost.Text = emailConfig.SmtpHost;
            // A port outside the control's Minimum to Maximum range makes the Value setter throw
            // ArgumentOutOfRangeException. Called from InitSMTPHelper, that exception is caught
            // and logged, and the password and SSL fields stay unfilled.
            txtSMTPSmtpPort.Value = emailConfig.SmtpPort;
            txtSMTPBoxPassword.Text = emailConfig.SmtpPassword;
            // Only a value of 1 checks SSL; any other value unchecks it.
            chkSMTPBoxSSL.Checked = emailConfig.SmtpIsSSL == 1 ? true : false;
        }

        /// <summary>
        /// Fires when pnlControls is shown or hidden, but it tests this panel's own Visible, so the
        /// reload happens on any such change while the panel is shown.
        /// </summary>
        private void pnlControls_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
                return;
            InitSMTPHelper();
        }

        /// <summary>
        /// Every SMTP field edit clears the last result, so a success icon stands only for values
        /// that were just loaded or just tested and saved.
        /// </summary>
        private void txtSMTPBoxUser_TextChanged(object sender, EventArgs e)
        {
            SetEmailStatus(false);
        }

        private void txtSMTPBoxPassword_TextChanged(object sender, EventArgs e)
        {
            SetEmailStatus(false);
        }

        private void txtSMTPBoxHost_TextChanged(object sender, EventArgs e)
        {
            SetEmailStatus(false);
        }

        private void txtSMTPSmtpPort_ValueChanged(object sender, EventArgs e)
        {
            SetEmailStatus(false);
        }

        private void chkSMTPBoxSSL_CheckedChanged(object sender, EventArgs e)
        {
            SetEmailStatus(false);
        }
        #endregion
    }
}
