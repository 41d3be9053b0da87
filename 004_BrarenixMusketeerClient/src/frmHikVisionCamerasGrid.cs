/*
 * Grid of the HikVision cameras that belong to one server entity. Each edited row is saved to the
 * server, and the stored camera is read back if the save fails. Operators without full network
 * control get a read-only grid. New cameras come only from the AddCameras toolbar button, which
 * opens the channels dialog while the server still has free channels. SetRow turns that button on
 * or off through HASPChangeStatusOnGrid, according to the licence flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    public class frmHikVisionCamerasGrid : frmBaseGrid
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Static so that the static AddCameras handler can reach it. Each constructor overwrites
        /// it, so AddCameras uses the server of the grid constructed last. It must be a
        /// HikVisionServerInfo, because AddCameras casts it.
        /// </summary>
        private static BaseEntityInfo _baseEntityInfo;

        public frmHikVisionCamerasGrid(BaseEntityInfo[] baseEntityInfos, BaseEntityInfo baseEntityInfo, int nodeIndex)
            :
            base(baseEntityInfos, baseEntityInfo, nodeIndex)
        {
            if (Program.curOperator.Networks != eOperatorAuthorized.Full_control) grdBase.ReadOnly = true;
            _baseEntityInfo = baseEntityInfo;
            // The toolbar's button that adds cameras on the recorder's free channels.
            AddToolbarItem("\"\"", "AddCameras", "0", "AddCameras", "strAddCameras", "True");
            // Cameras come only from Add Cameras (the channels window), which the licence rules.
            toolBarMain.Items["InsertRow"].Available = false;
        }

        /// <summary>
        /// Asks the server on each read, so every read may give a new value.
        /// </summary>
        public override int FreeId
        {
            get { return frmServerRequest.HikVisionCamera_GetFreeID(); }
        }

        /// <summary>
        /// The title is "HikVision" plus the plural word when the entity is null or the list is
        /// empty. Otherwise it is the singular word plus the entity's description. Read-only status
        /// is applied again because the base refresh runs first.
        /// </summary>
        public override void RefreshGrid()
        {
            base.RefreshGrid();
            this.Text = "HikVision " + (baseEntityInfo == null || baseEntityInfos.Length == 0 ? Resources.Strings.strCameras : Resources.Strings.strCamera + " " + baseEntityInfo.tDesc);

            if (Program.curOperator.Networks != eOperatorAuthorized.Full_control)
                ReadOnlyStatus();
        }

        /// <summary>
        /// rowTag is the index into baseEntityInfos. The row is copied into the entity and saved on
        /// the server, then written back to the row. An empty list does nothing. When the save
        /// fails, the failure is shown and the stored camera is read back into the entity's place
        /// and its row.
        /// </summary>
        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                if (baseEntityInfos.Length > 0)
                {
                    RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);

                    // The cast requires each list entry to be a HikVisionCameraInfo. Any other
                    // type throws and follows the catch path.
                    frmServerRequest.
                        HikVisionCamera_UpdateHikVisionCamera((HikVisionCameraInfo)baseEntityInfos[(int)rowTag]);

                    EntityToRow(baseEntityInfos, 0, (int)rowTag);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                MessageBox.Show("HikVision " + Resources.Strings.strError);
                baseEntityInfos[(int)rowTag] = frmServerRequest.HikVisionCameras_GetHikVisionCameraById(baseEntityInfos[(int)rowTag].ID);
                EntityToRow(baseEntityInfos, 0, (int)rowTag);
            }
        }
        /// <summary>
        /// The check compares the cameras already stored for the server with its channel count.
        /// With 8 channels, 8 cameras show the no-free-channels message and return. With 5 cameras,
        /// the channels dialog opens modally with those cameras and the server. Errors are logged
        /// and reported.
        /// </summary>
        static public void AddCameras(object sender, EventArgs e)
        {
            try
            {
                HikVisionCameraInfo[] hikVisionCameraInfos =
                    frmServerRequest.HikVisionCameras_GetHikVisionCameraByIdHikVisionServer(_baseEntityInfo.ID);

                if (hikVisionCameraInfos.Length >= (int)((HikVisionServerInfo)_baseEntityInfo).eDVRChanels)
                {
                    MessageBox.Show(Resources.Strings.strThere_are_no_free_Chanels);
                    return;
                }

                frmHikVisionChanels frmChanels = new frmHikVisionChanels(hikVisionCameraInfos, _baseEntityInfo);
                frmChanels.ShowDialog();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                MessageBox.Show("HikVision " + Resources.Strings.strError);
            }
        }

        /// <summary>
        /// Checks that the AddCameras item exists before setting it.
        /// </summary>
        public override void HASPChangeStatusOnGrid(bool bEnable)
        {
            try
            {
                base.HASPChangeStatusOnGrid(bEnable);

                if (toolBarMain.Items.ContainsKey("AddCameras"))
                {
                    toolBarMain.Items["AddCameras"].Enabled = bEnable;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// The licence flag is applied only for full-control operators. For other operators the
        /// toolbar keeps whatever state the base SetRow left.
        /// </summary>
        public override void SetRow()
        {
            base.SetRow();

            try
            {
                if (Program.curOperator.Networks == eOperatorAuthorized.Full_control)
                {
                    HASPChangeStatusOnGrid(Program._LicenseInfo.bHikvision);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Sets the inherited frm field to a camera edit form and then defers to the base. If
        /// construction throws, the error is logged and frm keeps its previous value.
        /// </summary>
        public override frmBaseForm CreateNewForm()
        {
            try
            {
                frm = new frmHikVisionCamera(baseEntityInfos, this, tagIndex, isUpdateOperation);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            return base.CreateNewForm();
        }

        /// <summary>
        /// The server delete runs first. The grid row is removed only if that call returns without
        /// an exception; otherwise the failure is logged and the row stays.
        /// </summary>
        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            try
            {
                frmServerRequest.HikVisionCamera_DeleteHikVisionCamera(baseEntityInfos[(int)rowTag].ID);

                base.DeleteEntity(rowIndex, rowTag);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHikVisionCamerasGrid));
            this.SuspendLayout();
            // 
            // frmHikVisionCamerasGrid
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
