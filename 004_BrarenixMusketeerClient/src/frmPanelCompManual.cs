using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The manual operation window of a panel's components (opened from the outputs grids). What
    /// the manual answer wrapper reads: in TestMode it reports the device's answer to the window
    /// (OperationResult 1 = success, 2 = failure).
    /// The checked outputs of the panel are opened (release code 1, as the door windows) or
    /// closed (0) through the panel's manual operation.
    /// </summary>
    public class frmPanelCompManual : frmBase
    {
        private readonly BaseEntityInfo panel;
        private readonly CheckedListBox chlOutputs = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public bool TestMode { get; set; }

        public int OperationResult { get; set; }

        public frmPanelCompManual(object sender, BaseEntityInfo panel)
        {
            this.panel = panel;
            Text = Strings.strOutputManual + " " + (panel == null ? "" : panel.tDesc);
            StartPosition = FormStartPosition.CenterParent;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            var btnOpen = new Button { Text = Strings.strOpen };
            var btnClose = new Button { Text = Strings.strClose };
            btnOpen.Click += delegate { Operate(1); };
            btnClose.Click += delegate { Operate(0); };
            buttons.Controls.AddRange(new Control[] { btnOpen, btnClose });
            Controls.Add(chlOutputs);
            Controls.Add(buttons);
        }

        /// <summary>
        /// Lists the outputs of the grid's rows, the selected rows checked.
        /// </summary>
        public void SetCheckedItems(DataGridViewRowCollection rows)
        {
            chlOutputs.Items.Clear();
            if (rows == null)
                return;
            var grid = rows.Count > 0 ? rows[0].DataGridView.FindForm() as frmBaseGrid : null;
            foreach (DataGridViewRow row in rows)
            {
                if (grid == null || !(row.Tag is int))
                    continue;
                BaseEntityInfo info = grid.baseEntityInfos[(int)row.Tag];
                if (info is InOutInfo || info is DoorInfo)
                    chlOutputs.Items.Add(info, row.Selected);
            }
            chlOutputs.DisplayMember = "tDesc";
        }

        private void Operate(int type)
        {
            try
            {
                int[] ids = chlOutputs.CheckedItems.Cast<BaseEntityInfo>()
                    .Select(i => i is InOutInfo ? ((InOutInfo)i).IdInOut : ((DoorInfo)i).IdOutput).ToArray();
                if (ids.Length == 0 || panel == null)
                    return;
                var op = new ManualOperaionInfo { IdPanel = panel.ID, ManualType = eManual.OutputOperation, iType = type, arrId = ids };
                // The answer wrapper is registered before the request goes out.
                ManualAnswerWraper.Instance.Manual = op;
                EventManager.Instance.AddWrapper(ManualAnswerWraper.Instance);
                frmServerRequest.Panels_ManualOperaionPanel(panel.ID, op);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
    }
}
