/*
 * Edits a network's modem settings in a dialog. The constructor fills the controls from the
 * NetworkInfo it receives, falling back to built-in default strings for new or incomplete records.
 * The three "use default" check boxes lock their text boxes and restore the matching constant.
 * FormToNetwork copies the controls back into that same NetworkInfo. OK uses it after checking
 * that the four text fields are filled, and each apply button uses it before sending a modem
 * initialization request for the PC or the panel side.
 */
using System;
using System.Windows.Forms;

using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public partial class frmNetworkModem: frmBaseForm
    {
        #region Fields

        /// <summary>
        /// Holds the same object passed to the constructor, so every write from FormToNetwork, the
        /// apply buttons or the password dialog changes the caller's entity.
        /// </summary>
        private readonly NetworkInfo _networkInfo;

        /// <summary>
        /// Default dialing string, used when the record is incomplete or when chkPCUseDefaultDial
        /// is checked.
        /// </summary>
        private const string _tNetModDialStr = "ATS30=30DT";

        /// <summary>
        /// Default initialization strings for the PC and panel sides; they hold the same text but
        /// are restored separately by their own check boxes.
        /// </summary>
        private const string _tInitStrPC = "AT&FEL3X\\N0S7=60&D&K&W&YZ"; 
        private const string _tInitStrPanel = "AT&FEL3X\\N0S7=60&D&K&W&YZ";

        #endregion

        #region Constructor

        public frmNetworkModem(BaseEntityInfo baseEntityInfo)
        {
            InitializeComponent();            
            _networkInfo = (NetworkInfo)baseEntityInfo;
            InitializeForm();
        }

        #endregion

        #region Initialize

        private void InitializeForm()
        {
            try
            {
                TimezoneInfo[] timeZones = frmServerRequest.TimeZone_GetTimezones();
                // The time zones are bound by their "tDesc" and "ID" members, so a combo item's
                // Index is the time zone ID stored in wTimeZone.
                var timeZonesCompositions = MainHelper.BindToEntity(timeZones, "tDesc", "ID");
                MainGuiHelper.CompositeStringsToCombo(cmbPCTimeZone, timeZonesCompositions);
                // A new record (ID 0), any empty string or a zero time zone or dial count counts
                // as incomplete. Only the three default strings are then filled, and the
                // designer's defaults stay: no time zone selected, both counters at 1, all check
                // boxes checked.
                if (_networkInfo.ID == 0 || string.IsNullOrEmpty(_networkInfo.tNetModDialStr) 
                    || string.IsNullOrEmpty(_networkInfo.tInitStrPC) || string.IsNullOrEmpty(_networkInfo.tInitStrPanel)  
                    || _networkInfo.wTimeZone == 0 || _networkInfo.wModRetr == 0)
                {
                    txtPCAdditionalDialingString.Text = _tNetModDialStr;
                    txtPCInitializationString.Text = _tInitStrPC;
                    txtRemoteInitializationString.Text = _tInitStrPanel;
                }
                else
                {
                    cmbPCTimeZone.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbPCTimeZone, _networkInfo.wTimeZone);
                    // Both NumericUpDown controls accept only 1 to 6. A stored value outside that
                    // range throws, and the catch logs it, so the fields after it keep their
                    // designer values.
                    numPCNumberDial.Value = _networkInfo.wModRetr;
                    numRemoteNumberRings.Value = _networkInfo.wNetRetr;
                    // The check boxes are set before the texts, because checking one can rewrite
                    // its text box with the default. Assigning the stored strings afterwards keeps
                    // the saved values.
                    chkPCUseDefaultDial.Checked = _networkInfo.bDefDial;
                    chkPCUseDefault.Checked = _networkInfo.bUseDefPC;
                    chkRemoteUseDefault.Checked = _networkInfo.bUseDefPanel;
                    txtPCAdditionalDialingString.Text = _networkInfo.tNetModDialStr;
                    txtPCInitializationString.Text = _networkInfo.tInitStrPC;
                    txtRemoteInitializationString.Text = _networkInfo.tInitStrPanel;
                    txtRemoteModemPhone.Text = _networkInfo.tNumPCModem;
                    // Only wModDisc 0 selects the schedule option; any other value selects upload.
                    radDisconnectSchedule.Checked = _networkInfo.wModDisc == 0;
                    radDisconnectUpload.Checked = !radDisconnectSchedule.Checked;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }
        #endregion

        #region Events
        private void chkPCUseDefaultDial_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                txtPCAdditionalDialingString.Enabled = !chkPCUseDefaultDial.Checked;
                if (chkPCUseDefaultDial.Checked)
                {
                    txtPCAdditionalDialingString.Text = _tNetModDialStr;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        private void chkPCUseDefault_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                txtPCInitializationString.Enabled = !chkPCUseDefault.Checked;
                if (chkPCUseDefault.Checked)
                {
                    txtPCInitializationString.Text = _tInitStrPC;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        private void chkRemoteUseDefault_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                txtRemoteInitializationString.Enabled = !chkRemoteUseDefault.Checked;
                if (chkRemoteUseDefault.Checked)
                {
                    txtRemoteInitializationString.Text = _tInitStrPanel;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }
    
        /// <summary>
        /// Shows the empty-field message and returns true when the control's text is null or empty.
        /// </summary>
        static bool TexZero(Control txt)
        {
            if ( String.IsNullOrEmpty(txt.Text)) MessageBox.Show(Strings.strCantBeEnpty);
            return  String.IsNullOrEmpty(txt.Text);
        }

        protected override void OkClick()
        {
            try
            {
                // The && chain stops at the first empty field, so the user sees one message per
                // click and later fields are not checked.
                if( 
                    !TexZero(txtPCAdditionalDialingString) && 
                    !TexZero(txtPCInitializationString) && 
                    !TexZero(txtRemoteInitializationString) && 
                       !TexZero(txtRemoteModemPhone) )
                    {
                        // FormToNetwork logs its own exceptions, so the dialog still closes with
                        // OK even if copying the values fails partway.
                        DialogResult = DialogResult.OK;
                        FormToNetwork();
                        baseEntityInfo = _networkInfo;
                        Close();
                    }               
            }
            catch (Exception ex)
            {
               RILCommonDebug.ErrorLog(ex, true);
            }
        }

        private void FormToNetwork()
        {
            try
            {
                // With no time zone selected, SelectedItem is null and this throws before any
                // field is written. For example, a new record left at its defaults cannot be saved
                // until a time zone is picked.
                _networkInfo.wTimeZone = (byte)((CompositeString)cmbPCTimeZone.SelectedItem).Index;
                // The byte casts are safe because both counters are limited to 1–6.
                _networkInfo.wModRetr = (byte)numPCNumberDial.Value;
                _networkInfo.wNetRetr = (byte)numRemoteNumberRings.Value;
                _networkInfo.bDefDial = chkPCUseDefaultDial.Checked;
                _networkInfo.bUseDefPC = chkPCUseDefault.Checked;
                _networkInfo.bUseDefPanel = chkRemoteUseDefault.Checked;
                _networkInfo.tNetModDialStr = txtPCAdditionalDialingString.Text;
                _networkInfo.tInitStrPC = txtPCInitializationString.Text;
                _networkInfo.tInitStrPanel = txtRemoteInitializationString.Text;
                _networkInfo.tNumPCModem = txtRemoteModemPhone.Text;
                // This maps back the same way it was loaded: schedule gives 0, upload gives 1.
                _networkInfo.wModDisc = (byte)(radDisconnectSchedule.Checked ? 0 : 1);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        private void btnPCApply_Click(object sender, EventArgs e)
        {
            try
            {
                FormToNetwork();
                // Sends the current, not yet confirmed values with the command set to the PC side.
                // The values stay in _networkInfo even if the dialog is later cancelled.
                _networkInfo.eModemCommand = eNetworkModemCommand.PC;
                frmServerRequest.Networks_ModemInitialization(_networkInfo);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        private void btnPanelApply_Click(object sender, EventArgs e)
        {
            try
            {
                FormToNetwork();
                _networkInfo.eModemCommand = eNetworkModemCommand.Panel;
                frmServerRequest.Networks_ModemInitialization(_networkInfo);
            }
            catch (Exception ex)
            {
               RILCommonDebug.ErrorLog(ex, true);
            }
        }

        private void btnPassword_Click(object sender, EventArgs e)
        {
            try
            {
                // The current password is passed to the password dialog. _networkInfo is updated
                // only when that dialog returns OK.
                var frmModemPassword = new frmModemPassword(_networkInfo.tPassword);
                if (frmModemPassword.ShowDialog(this) == DialogResult.OK)
                {
                    _networkInfo.tPassword = frmModemPassword.NewPassword;
                }
            }
            catch (Exception ex)
            {
               RILCommonDebug.ErrorLog(ex, true);
            }
        }      
        #endregion
    }
}
