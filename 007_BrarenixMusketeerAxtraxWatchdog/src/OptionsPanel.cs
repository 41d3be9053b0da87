/*
 * Edits a set of watchdog options as eight check boxes and offers three actions on the service.
 * GetSettings fills the boxes and the remembered database name from a string dictionary, and
 * SetSettings writes the boxes back under the same keys. Any box change marks the panel for saving
 * through members inherited from IniFilePanel. The action buttons call the service reached through
 * ServiceConsumptionObject.PoolingServiceHandling.Instance: copy and shrink report failures
 * through ShowRefused, while slot repair only logs them.
 */
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brarenix.Musketeer.AxtraxWatchdog
{
    public partial class OptionsPanel : IniFilePanel
    {
        public OptionsPanel()
        {
            InitializeComponent();
        }
        public string Text { get; set; }
        
        /// <summary>
        /// Database name read from the "database" key by GetSettings. It seeds CopyDBForm and is
        /// replaced after a copy succeeds, and SetSettings does not write it.
        /// </summary>
        private string dbname;

        /// <summary>
        /// Each key pairs with one check box, and the key strings must match those read in
        /// GetSettings, so renaming a key on one side only loses that setting.
        /// </summary>
        protected override void SetSettings(Dictionary<string, string> dct)
        {
            SetValue(dct, "DisableBootCheck", chkCheckBootloader.Checked);
            SetValue(dct, "LogHeaderErrors", chkLogHeader.Checked);
            SetValue(dct, "EnableFastDownload", chkEnableFastDownload.Checked);
            SetValue(dct, "LogAllMessages", chkLogMessages.Checked);
            SetValue(dct, "LowerPriorityProblenNetworks", chkLowerPriorityProblenNetworks.Checked);
            SetValue(dct, "LogQueue", chkLogMainEngineQueue.Checked);
            SetValue(dct, "AlwausRestoreDB", chkAlwaysRestoreDB.Checked);
            SetValue(dct, "EventBuffer", chkEventBuffer.Checked);
        }
        /// <summary>
        /// The third GetValue argument differs per key: true for EnableFastDownload and
        /// EventBuffer, false for the rest.
        /// </summary>
        protected override void GetSettings(Dictionary<string, string> dct)
        {
            chkCheckBootloader.Checked = GetValue(dct, "DisableBootCheck", false);
            chkLogHeader.Checked = GetValue(dct, "LogHeaderErrors", false);
            chkEnableFastDownload.Checked = GetValue(dct, "EnableFastDownload", true);
            chkLogMessages.Checked = GetValue(dct, "LogAllMessages", false);
            chkLowerPriorityProblenNetworks.Checked = GetValue(dct, "LowerPriorityProblenNetworks", false);
            chkLogMainEngineQueue.Checked = GetValue(dct, "LogQueue", false);
            chkAlwaysRestoreDB.Checked = GetValue(dct, "AlwausRestoreDB", false);
            chkEventBuffer.Checked = GetValue(dct, "EventBuffer", true);
            dbname = GetValue(dct, "database", "");
        }

        /// <summary>
        /// Shared by all eight check boxes through the designer wiring. Assigning Checked in
        /// GetSettings also raises it whenever a value actually changes.
        /// </summary>
        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            bSave = true;
            btnSave.Enabled = true;
        }

        private void btnRepairSlots_Click(object sender, EventArgs e)
        {
            try
            {
                // The confirmation is shown only when UpdateAllSlots returns without throwing; a
                // failure is only logged, with no message to the user.
                ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateAllSlots();
                MessageBox.Show(Strings.strSlotRepaired);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private void btnCopyDB_Click(object sender, EventArgs e)
        {
            CopyDBForm frm = new CopyDBForm(dbname);
            // Cancelling the dialog does nothing. dbname changes only after CopyDBNow returns, so
            // a refused copy keeps the old name.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    ServiceConsumptionObject.PoolingServiceHandling.Instance._service.CopyDBNow(frm.NewName);
                    dbname = frm.NewName;
                }
                catch (Exception ex)
                {
                    ShowRefused(ex);
                }
            }
        }

        private void btnShrinkDB_Click(object sender, EventArgs e)
        {
            try
            {
                var dbsz = ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetDBSize();
                // The current size is shown first, and ShrinkNow runs only on Yes. An exception
                // from GetDBSize skips the prompt and goes to ShowRefused.
                if (MessageBox.Show(Strings.strDBSize + ": " + dbsz + "\n" + Strings.strShrinkIt, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ServiceConsumptionObject.PoolingServiceHandling.Instance._service.ShrinkNow();
                }
            }
            catch (Exception ex)
            {
                ShowRefused(ex);
            }
        }

        /// <summary>
        /// A request the server refused or could not be sent: its message is shown, and the
        /// monitor goes on.
        /// </summary>
        private void ShowRefused(Exception ex)
        {
            RILCommonDebug.ErrorLog(ex);
            MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
