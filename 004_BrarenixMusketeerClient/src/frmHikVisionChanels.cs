/*
 * Offers the channels of a HikVision DVR that have no camera yet and, on OK, stores each ticked
 * channel as a camera. The constructor builds one row per free channel. btnOK_Click checks the
 * licence and the server's camera allowance, then inserts the cameras. It merges them into the
 * open cameras grid through CamerasToGrid and, when the DVR had no cameras before, sets the device
 * clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.HikVisionLib;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public partial class frmHikVisionChanels : LocalizableForm
    {
        private readonly BaseEntityInfo _hikVisionServerInfo;
        private readonly List<int> _chans;

        public frmHikVisionChanels(IEnumerable<HikVisionCameraInfo> hikVisionCameraInfos, BaseEntityInfo hikVisionServerInfo)
        {
            InitializeComponent();
            _hikVisionServerInfo = hikVisionServerInfo;
            // Channel numbers already attached; a row is offered only for a channel missing from
            // this list.
            _chans = hikVisionCameraInfos.Select(cam => cam.iChanel).ToList();
            // The enum's integer value is used as the channel count, and channels are numbered
            // from 1. For a value of 4 with channel 2 attached, rows are added for 1, 3 and 4. The
            // server argument must be a HikVisionServerInfo or this cast throws.
            for (int i = 0; i < (int)((HikVisionServerInfo)hikVisionServerInfo).eDVRChanels; i++)
            {
                if (!_chans.Contains(i + 1))
                {
                    grdChanels.Rows.Add();
                    grdChanels.Rows[grdChanels.Rows.Count - 1].Cells["colChanel"].Value = i + 1;
                    // Every row starts unticked, so the (bool) cast in btnOK_Click always finds a
                    // value.
                    grdChanels.Rows[grdChanels.Rows.Count - 1].Cells["colAttached"].Value = false;
                    grdChanels.Rows[grdChanels.Rows.Count - 1].Cells["colDescription"].Value = _hikVisionServerInfo.tDesc + " "+Resources.Strings.strCamera+ " " + (i + 1);
                }
            }
            MainHelper.SetGridSize(ref grdChanels);
            // The buttons sit 10 pixels below the resized grid, and the form height grows to fit
            // them.
            btnOK.Top = grdChanels.Top + grdChanels.Height + 10;
            btnCancel.Top = btnOK.Top;
            Height = btnOK.Top + btnOK.Height + 50;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Early returns still pass through finally, so the cursor is restored.
                if (!Program._LicenseInfo.bHikvision)
                {
                    MessageBox.Show(!Program._LicenseInfo.bEnabled ? Resources.Strings.strLicenseKeyNotInserted : Resources.Strings.strWrongHikVisionConfiguration);
                    return;
                }

                var attChannels = new List<HikVisionCameraInfo>();

                foreach (DataGridViewRow row in grdChanels.Rows)
                {
                    if ((bool)row.Cells["colAttached"].Value)
                    {
                        var hvci = new HikVisionCameraInfo { iChanel = (int)row.Cells["colChanel"].Value, Server = (HikVisionServerInfo)_hikVisionServerInfo, tDesc = row.Cells["colDescription"].Value.ToString() };
                        attChannels.Add(hvci);
                    }
                }
                // The server's remaining camera allowance must cover every ticked channel;
                // otherwise nothing is inserted.
                if (frmServerRequest.mProtocol_CanAddHikVisionCameras() < attChannels.Count)
                {
                    MessageBox.Show(Resources.Strings.strLimitHikVisionDVRCameras_was_exceeded);
                    return;
                }

                foreach (var camInfo in attChannels)
                {
                    // Each insert returns the stored ID, which CamerasToGrid later sorts on.
                    camInfo.ID = frmServerRequest.HikVisionCamera_InsertHikVisionCamera(camInfo);
                }
                CamerasToGrid(attChannels.ToArray());
                // The first new camera is used to set the device clock to local time, but only
                // when the DVR had no cameras before this dialog opened.
                if (_chans.Count == 0 && attChannels.Count >0)
                {
                    var cam = new HikVisionCameraObject(attChannels[0]);
                    cam.SetDateTime(DateTime.Now);
                }
                
                Close();
            }
            catch 
            {
                // Any failure in the steps above, including one partway through the insert loop,
                // ends here; Close is skipped, so the dialog stays open.
                MessageBox.Show(Resources.Strings.strVallaFenServerError);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private static void CamerasToGrid(HikVisionCameraInfo[] camInfos)
        {
            try
            {
                // The main form's list is updated only when it is currently showing the cameras
                // grid.
                if (frmMain.frm is frmHikVisionCamerasGrid)
                {
                    var baseEntityInfosTmp = new List<BaseEntityInfo>(frmMain.frm.baseEntityInfos);
                    baseEntityInfosTmp.AddRange(camInfos);
                    var q = from b in baseEntityInfosTmp orderby b.ID select b;
                    // The merged list is ordered by ID before it replaces the grid's array and the
                    // grid is redrawn.
                    frmMain.frm.baseEntityInfos = q.ToArray();
                    frmMain.frm.RefreshGrid();
                }
            }
            catch (Exception error)
            {
                // Failures here are only logged, so the OK handler still goes on to close the
                // dialog.
                RILCommonDebug.ErrorLog(error);
            }

        }
    }
}
