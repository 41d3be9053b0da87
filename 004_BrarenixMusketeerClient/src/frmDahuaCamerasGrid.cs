/*
 * Shows the cameras of one Dahua recorder in the base grid and sends each row's edits and
 * deletions to the server. The recorder entity given to the constructor is kept in a static field,
 * so the static Add Cameras toolbar handler can compare the recorder's camera count with its
 * channel total and open the channel dialog. For an IP recorder, the constructor makes sure a
 * channel-0 camera exists on the server. The first RefreshGrid then disables Add Cameras and, if
 * the grid is empty, appends that camera through the channel dialog's CamerasToGrid. Operators
 * without full Networks authorization get a read-only grid.
 */
#region using

using System;
using System.ComponentModel;
using System.Windows.Forms;

using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

#endregion

namespace Brarenix.Musketeer.Client
{
    public class frmDahuaCamerasGrid : frmBaseGrid
    {
        #region fields

        /// <summary>
        /// Static, so every instance shares it: each constructor overwrites it, and AddCameras
        /// works on the recorder of the most recently constructed grid.
        /// </summary>
        private static BaseEntityInfo _baseEntityInfo;
        /// <summary>
        /// Set only for IP recorders; RefreshGrid clears it on its first call, so the one-time IP
        /// handling runs once.
        /// </summary>
        private bool isIpCamera = false;
        /// <summary>
        /// The IP recorder's cameras, fetched or created in the constructor and handed to
        /// CamerasToGrid on the first refresh.
        /// </summary>
        private DahuaCameraInfo[] camInfo = null;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region constructor

        public frmDahuaCamerasGrid(BaseEntityInfo[] baseEntityInfos, BaseEntityInfo baseEntityInfo, int nodeIndex)
            : base(baseEntityInfos, baseEntityInfo, nodeIndex)
        {
            if (Program.curOperator.Networks != eOperatorAuthorized.Full)
                grdBase.ReadOnly = true;
            _baseEntityInfo = baseEntityInfo;
            // The toolbar's button that adds cameras on the recorder's free channels.
            AddToolbarItem("\"\"", "AddCameras", "0", "AddCameras", "strAddCameras", "True");
            // Cameras come only from Add Cameras (the channels window), which the licence rules.
            toolBarMain.Items["InsertRow"].Available = false;
            // The parent entity must be a DahuaServerInfo; any other type throws
            // InvalidCastException here.
            DahuaServerInfo serverInfo = (DahuaServerInfo)_baseEntityInfo;
            this.isIpCamera = serverInfo.IsIP;
            if (this.isIpCamera)
            {
                // This local shadows the field of the same name; the field is always written
                // through this.camInfo.
                DahuaCameraInfo camInfo = null;
                this.camInfo = frmServerRequest.Common_GetEntitiesByOtherEntityId<DahuaCameraInfo, DahuaServerInfo>(_baseEntityInfo.ID);
                // An IP recorder with no camera yet gets exactly one, on channel 0, inserted at
                // once so that it has a server id before the grid shows it.
                if (this.camInfo.Length == 0)
                {
                    this.camInfo = new DahuaCameraInfo[1];
                    camInfo = new DahuaCameraInfo() { Channel = 0, Server = serverInfo, tDesc = "CAM" };
                    this.camInfo[0] = camInfo;
                    // The id is written back through the local, which refers to the same object
                    // stored in this.camInfo[0].
                    int camId = frmServerRequest.Common_InsertReturnId<DahuaCameraInfo>(this.camInfo[0]);
                    camInfo.ID = camId;
                }
            }
        }
        #endregion


        #region override methods

        public override int FreeId
        {
            // Queried from the server on every read; nothing is cached.
            get { return frmServerRequest.Common_GetFreeID<DahuaCameraInfo>(); }
        }

        public override void RefreshGrid()
        {
            base.RefreshGrid();
            // With an entity selected and a non-empty list, the title is the singular camera
            // string plus that entity's description; otherwise it is the plural string.
            this.Text = "Dahua " + (baseEntityInfo != null && baseEntityInfos.Length > 0
                                        ? Strings.strCamera + " " + baseEntityInfo.tDesc
                                        : Strings.strCameras);
            if (Program.curOperator.Networks != eOperatorAuthorized.Full)
                ReadOnlyStatus();

            if (this.isIpCamera)
            {
                // Cleared before any further work, so later refreshes skip this block, including
                // the nested RefreshGrid that CamerasToGrid starts when the main window's grid is
                // a Dahua camera grid.
                this.isIpCamera = false;
            
                toolBarMain.Items["AddCameras"].Enabled = false;

                // Appending only to an empty grid keeps the channel-0 camera from being listed
                // twice.
                if (grdBase.Rows.Count == 0)
                {
                    frmDahuaChanels.CamerasToGrid(this.camInfo);
                }
            }
        }

        #endregion

        #region base class overrides

        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                // With an empty entity list there is nothing to update.
                if (baseEntityInfos.Length > 0)
                {
                    // rowTag indexes baseEntityInfos: the row's cells are copied into that entity,
                    // it is saved, and the entity is written back so the row shows what was
                    // stored.
                    RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);
                    DahuaCameraInfo cam = (DahuaCameraInfo)baseEntityInfos[(int)rowTag];
                    frmServerRequest.Common_UpdateEntity<DahuaCameraInfo>(cam);

                    EntityToRow(baseEntityInfos, 0, (int)rowTag);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; the user gets no message.
                RILCommonDebug.ErrorLog(ex);
            }
        }

        #endregion



        #region toolbar methods

        public static void AddCameras(Object sender, EventArgs e)
        {
            try
            {
                // Cameras are read fresh from the server, so channels taken since the grid opened
                // count too.
                DahuaCameraInfo[] cams = frmServerRequest.Common_GetEntitiesByOtherEntityId<DahuaCameraInfo, DahuaServerInfo>(_baseEntityInfo.ID);

                // Example: with TotalChannel 4, four cameras show the message; three open the
                // dialog listing the one free channel.
                if (cams.Length >= (int)((DahuaServerInfo)_baseEntityInfo).TotalChannel)
                {
                    MessageBox.Show(Strings.strThere_are_no_free_Chanels);
                }
                else
                {
                    frmDahuaChanels frm = new frmDahuaChanels(cams, _baseEntityInfo);
                    // Modal; the dialog itself inserts the chosen cameras and merges them into the
                    // grid.
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                MessageBox.Show("Dahua " + Strings.strError);
            }
        }

        #endregion
        public override frmBaseForm CreateNewForm()
        {
            try
            {
                // Stores the single-camera editor in the inherited frm field before the base call;
                // if its constructor throws, the exception is logged and the base call still runs.
                frm = new frmDahuaCamera(baseEntityInfos, this, tagIndex, isUpdateOperation);

            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            return base.CreateNewForm();
        }

        #region delete methods

        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            try
            {
                // The server delete comes first; the base removes the row only if that call did
                // not throw.
                frmServerRequest.Common_DeleteEntity<DahuaCameraInfo>(baseEntityInfos[(int)rowTag].ID);

                base.DeleteEntity(rowIndex, rowTag);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        #endregion


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless a designer container was created.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHikVisionCamerasGrid));
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmHikVisionCamerasGrid";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
