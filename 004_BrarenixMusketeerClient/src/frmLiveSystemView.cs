using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The live system view of an HLX panel: the panel's status as its system status replies
    /// bring it (HlxSystemStatusReceivedWrapper hands them to SetHLXPanelStatus).
    /// </summary>
    public sealed class frmLiveSystemView : frmBase
    {
        private readonly Label lblPanelTime;

        public frmLiveSystemView(BaseEntityInfo hlxPanel)
        {
            baseEntityInfo = hlxPanel;
            Text = Strings.strLiveSystemView + " - " + hlxPanel.tDesc;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 60);
            lblPanelTime = new Label { Name = "lblPanelTime", Left = 12, Top = 20, Width = 296, Text = Strings.strUnknown };
            Controls.Add(lblPanelTime);
            // Registered here, before OnShown sends the request, so the panel's reply already has
            // a listener when it arrives.
            EventManager.Instance.AddWrapper(HlxSystemStatusReceivedWrapper.Instance);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                // A failed request is only logged, and the label then keeps showing strUnknown.
                frmServerRequest.HlxProtocol_RequestSystemStatus(baseEntityInfo.ID);
            }
            catch (Exception ex)
            {
                ex.ErrorLog();
            }
        }

        /// <summary>
        /// Shows a status reply of the panel.
        /// </summary>
        public void SetHLXPanelStatus(BaseEntityInfo status)
        {
            // Replies may come on a thread other than the form's. BeginInvoke queues the call onto
            // the form's thread and returns without waiting for it.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<BaseEntityInfo>(SetHLXPanelStatus), status);
                return;
            }
            // Any other status type is ignored, and the label keeps its current text.
            HlxSystemStatusInfo systemStatus = status as HlxSystemStatusInfo;
            if (systemStatus != null)
                lblPanelTime.Text = systemStatus.PanelTime.ToString(CultureInfo.CurrentCulture);
        }
    }
}
