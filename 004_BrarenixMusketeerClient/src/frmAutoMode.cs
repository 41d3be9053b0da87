using System;
using System.ComponentModel;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The automatic mode window: a network's panels with their status, kept current while the
    /// network's status changes. The network status wrapper starts networkStatusChangedBackgroundWorker
    /// for each change (the network's ID as its argument): the worker reads the network's panels
    /// from the server and, when done, the open window shows them.
    /// </summary>
    public class frmAutoMode : frmBaseForm
    {
        /// <summary>The newest status change's worker; an older one is cancelled by the wrapper.</summary>
        public static BackgroundWorker networkStatusChangedBackgroundWorker;

        public ListView lvwPanels;

        public frmAutoMode()
        {
            Name = "frmAutoMode";
            lvwPanels = new ListView { Name = "lvwPanels", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            lvwPanels.Columns.Add("tDesc", 200);
            lvwPanels.Columns.Add("wStatus", 120);
            Controls.Add(lvwPanels);
        }

        /// <summary>A network's status changed: its panels are read again.</summary>
        public static void networkStatusChangedBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ReadPanels((BackgroundWorker)sender, e);
        }

        /// <summary>A panel's message changed its network's status: the same panels are read again.</summary>
        public static void networkStatusChangedBackgroundWorker_DoWorkPanel(object sender, DoWorkEventArgs e)
        {
            ReadPanels((BackgroundWorker)sender, e);
        }

        private static void ReadPanels(BackgroundWorker worker, DoWorkEventArgs e)
        {
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            e.Result = frmServerRequest.Panels_GetPanelsByNet((int)e.Argument);
        }

        /// <summary>The open window (of that network) shows the panels read.</summary>
        public static void NetworkStatusChangedBackgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled || e.Error != null || !frmMain.childForms.ContainsKey("frmAutoMode"))
                    return;
                var frm = (frmAutoMode)frmMain.childForms["frmAutoMode"][0];
                var panels = e.Result as BasePanelInfo[];
                if (panels != null && (frm.baseEntityInfo == null || panels.Length == 0 || panels[0].IdNetwork == frm.baseEntityInfo.ID))
                    frm.SafeInvoke(() => frm.ShowPanels(panels));
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        public void ShowPanels(BasePanelInfo[] panels)
        {
            lvwPanels.BeginUpdate();
            lvwPanels.Items.Clear();
            foreach (BasePanelInfo panel in panels)
            {
                var item = new ListViewItem(panel.tDesc) { Tag = panel };
                item.SubItems.Add(MainGuiHelper.xmlEnumGetValueStringByIndex("xmlePanelStatus", panel.wStatus));
                lvwPanels.Items.Add(item);
            }
            lvwPanels.EndUpdate();
        }
    }
}
