/*
 * Lists the channels of a Dahua recorder that have no camera yet and lets the user tick the ones
 * to create. Channels are zero-based in DahuaCameraInfo and shown one-based in the grid. On OK,
 * the ticked rows become new cameras. Their number is checked against the server's count, each is
 * inserted, and CamerasToGrid merges them into the main window's grid when that grid is a Dahua
 * camera grid. If the recorder had no cameras before, the recorder's clock is also set through the
 * first new camera while the Dahua client is initialised.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.DahuaCamera;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

#endregion

namespace Brarenix.Musketeer.Client
{
    public class frmDahuaChanels : LocalizableForm
    {
        #region fields

        private readonly BaseEntityInfo _dahuaServerInfo;
        /// <summary>
        /// Zero-based channels already in use; an empty list also tells btnOK_Click that these are
        /// the recorder's first cameras.
        /// </summary>
        private readonly List<int> _chans;
        public DataGridView grdChanels;
        private Button btnOK;
        private Button btnCancel;
        private DataGridViewTextBoxColumn colChanel;
        private DataGridViewTextBoxColumn colDescription;
        private DataGridViewCheckBoxColumn colAttached;
        private System.ComponentModel.IContainer components = null;

        #endregion

        public frmDahuaChanels(IEnumerable<DahuaCameraInfo> dahuaCameraInfos, BaseEntityInfo dahuaServerInfo)
        {
            this.InitializeComponent();
            _dahuaServerInfo = dahuaServerInfo;
            _chans = dahuaCameraInfos.Select(cam => cam.Channel).ToList();
            int channelsCount = (int)((DahuaServerInfo)dahuaServerInfo).TotalChannel;

            // Example: TotalChannel 4 with cameras on channels 0 and 2 gives rows showing channels
            // 2 and 4.
            for (int i = 0; i < channelsCount; i++)
            {
                if (!_chans.Contains(i))
                {
                    grdChanels.Rows.Add();

                    // Rows.Count - 1 is the row just added.
                    grdChanels.Rows[grdChanels.Rows.Count - 1].Cells["colChanel"].Value = i + 1;
                    // Each checkbox starts false, so the bool cast in btnOK_Click always finds a
                    // value.
                    grdChanels.Rows[grdChanels.Rows.Count - 1].Cells["colAttached"].Value = false;
                    grdChanels.Rows[grdChanels.Rows.Count - 1].Cells["colDescription"].Value = dahuaServerInfo.tDesc + " " + Strings.strCamera + " " + (i + 1);
                }
            }

            // The grid grows by whole rows up to 16; e.g. 20 free channels give header plus 16 ×
            // 18 px, and the rest scroll.
            grdChanels.Height = grdChanels.ColumnHeadersHeight;

            if (grdChanels.Rows.Count > 0)
            {
                grdChanels.Height += grdChanels.RowTemplate.Height * (grdChanels.Rows.Count > 16 ? 16 : grdChanels.Rows.Count);
            }


            // Buttons sit 10 px below the grid, and the form adds 50 px below them.
            btnOK.Top = grdChanels.Top + grdChanels.Height + 10;
            btnCancel.Top = btnOK.Top;

            Height = btnOK.Top + btnOK.Height + 50;
        }

        #region form events

        private void btnOK_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                List<DahuaCameraInfo> cams = new List<DahuaCameraInfo>();

                foreach (DataGridViewRow row in grdChanels.Rows)
                {
                    if ((bool)row.Cells["colAttached"].Value)
                    {
                        // The displayed one-based channel is turned back into the zero-based
                        // Channel.
                        DahuaCameraInfo camInfo = new DahuaCameraInfo()
                        {
                            Channel = (int)row.Cells["colChanel"].Value - 1,
                            Server = (DahuaServerInfo)_dahuaServerInfo,
                            tDesc = row.Cells["colDescription"].Value.ToString()
                        };

                        cams.Add(camInfo);
                    }
                }

                // When the server's number is below the ticked count, nothing is inserted and the
                // dialog stays open.
                if (frmServerRequest.mProtocol_CanAddDahuaCameras() < cams.Count)
                {
                    MessageBox.Show(ErrorMessagesStrings.strLimitDahuaDVRCameras_was_exceeded);
                    return;
                }
                foreach (DahuaCameraInfo camInfo in cams)
                {
                    // Cameras are inserted one at a time. If one insert throws, the ones before it
                    // stay on the server, CamerasToGrid is skipped and the error message is shown.
                    int id = frmServerRequest.Common_InsertReturnId(camInfo);
                    camInfo.ID = id;
                }
                // Runs after every ID is set, because CamerasToGrid orders the list by ID.
                CamerasToGrid(cams.ToArray());

                // The clock is set only when the recorder had no cameras before and at least one
                // was added, through the first new camera.
                if (_chans.Count == 0)
                {
                    if (cams.Count > 0)
                    {
                        if (DahuaNetClient.Instance.IsInit)
                        {
                            DahuaCameraObject camObj = new DahuaCameraObject(cams[0]);
                            camObj.SetDateTime(DateTime.Now);
                        }
                    }
                }

                // The dialog closes only on success; after an error it stays open.
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Dahua " + Strings.strError);
                RILCommonDebug.ErrorLog(ex);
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
        #endregion

        /// <summary>
        /// Static so the camera grid can call it for an IP recorder too. It does nothing unless the
        /// main window's current grid is a Dahua camera grid, and it does not remove duplicates.
        /// </summary>
        public static void CamerasToGrid(DahuaCameraInfo[] camInfos)
        {
            try
            {
                if (frmMain.frm is frmDahuaCamerasGrid)
                {
                    var tList = new List<BaseEntityInfo>(frmMain.frm.baseEntityInfos);
                    tList.AddRange(camInfos);

                    // Example: existing IDs 3 and 7 plus new ID 5 become 3, 5, 7.
                    frmMain.frm.baseEntityInfos = tList.OrderBy(info => info.ID).ToArray();

                    frmMain.frm.RefreshGrid();
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged here; callers get no signal.
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDahuaChanels));
            this.grdChanels = new System.Windows.Forms.DataGridView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.colChanel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAttached = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdChanels)).BeginInit();
            this.SuspendLayout();
            // 
            // grdChanels
            // 
            this.grdChanels.AllowUserToAddRows = false;
            this.grdChanels.AllowUserToResizeRows = false;
            this.grdChanels.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdChanels.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdChanels.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colChanel,
            this.colDescription,
            this.colAttached});
            resources.ApplyResources(this.grdChanels, "grdChanels");
            this.grdChanels.MultiSelect = false;
            this.grdChanels.Name = "grdChanels";
            this.grdChanels.RowHeadersVisible = false;
            this.grdChanels.RowTemplate.Height = 18;
            this.grdChanels.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // colChanel
            // 
            resources.ApplyResources(this.colChanel, "colChanel");
            this.colChanel.Name = "colChanel";
            this.colChanel.ReadOnly = true;
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // colAttached
            // 
            resources.ApplyResources(this.colAttached, "colAttached");
            this.colAttached.Name = "colAttached";
            // 
            // frmDahuaChanels
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.grdChanels);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmDahuaChanels";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.grdChanels)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
