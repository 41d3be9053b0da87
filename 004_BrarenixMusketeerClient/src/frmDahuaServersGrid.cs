/*
 * Lists Dahua servers in a frmBaseGrid and pushes each grid insert, update and delete to the
 * server and to the main tree. Each row's Tag holds an index into baseEntityInfos, and the same
 * index selects the matching node under MainTree.DahuaServersNode when renaming. Operators without
 * full network rights get a read-only grid. Editing a row opens frmDahuaServer through
 * CreateNewForm, and new IDs come from the server through FreeId.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public class frmDahuaServersGrid : frmBaseGrid
    {
        System.ComponentModel.IContainer components = null;


        public frmDahuaServersGrid(BaseEntityInfo[] baseEntityInfos)
            : base(baseEntityInfos)
        {
            // Only operators with All network rights can edit cells.
            if (Program.curOperator.Networks != eOperatorAuthorized.All)
            {
                grdBase.ReadOnly = true;
            }
        }

        public override void SetRow()
        {
            base.SetRow();

            try
            {
                if (Program.curOperator.Networks == eOperatorAuthorized.All)
                {
                    // For full-rights operators, the insert toolbar button follows the server's
                    // remaining Dahua allowance. Other operators keep whatever state the base
                    // SetRow gave it.
                    this.toolBarMain.Items["InsertRow"].Enabled = frmServerRequest.mProtocol_CanAddDahuaServers() > 0;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }


        }


        public override int FreeId
        {
            get
            {
                // The next free Dahua server ID is read from the server on every access.
                return frmServerRequest.Common_GetFreeID<DahuaServerInfo>();
            }
        }

        public override void RefreshGrid()
        {
            base.RefreshGrid();
         
            // Set after the base refresh so this title is the one shown.
            this.Text = "Dahua " + Strings.strServers;

            if (Program.curOperator.Networks != eOperatorAuthorized.All)
            {
                // Re-applied on each refresh, since the base refresh runs first.
                ReadOnlyStatus();
            }
        }

        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                // With an empty entity array there is nothing to update.
                if (baseEntityInfos.Length > 0)
                {
                    // rowTag is the entity's index in baseEntityInfos, not the grid row index. The
                    // row is copied into that entity, sent to the server and then written back to
                    // the row.
                    this.RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);

                    frmServerRequest.Common_UpdateEntity((DahuaServerInfo)baseEntityInfos[(int)rowTag]);

                    this.EntityToRow(baseEntityInfos, 0, (int)rowTag);

                    // Assumes the tree's server nodes are in the same order as baseEntityInfos.
                    MainTree.DahuaServersNode.Nodes[(int)rowTag].Text = baseEntityInfos[(int)rowTag].tDesc;

                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        /// <summary>
        /// Checks before deleting if this operation is permitted
        /// </summary>
        /// <param name="index">Concatenated row indexes</param>
        protected override bool DeleteValidation(int index)
        {
            try
            {
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }

            return base.DeleteValidation(index);
        }

        public override void InsertEntity(int rowIndex)
        {
            try
            {
                // Uses the lock object named for HikVision servers, so these inserts serialize
                // with any other code holding that same object.
                lock (Program.objHikVisionServersLock)
                {
                    base.InsertEntity(rowIndex);
                    // The base insert appends the new entity, so its index is the array's last
                    // one.
                    this.grdBase.Rows[rowIndex].Tag = baseEntityInfos.Length - 1;


                    newEntity = frmServerRequest.Common_InsertReturnEntity((DahuaServerInfo)newEntity);
                    Program.frmMainObj.node = new DahuaServersNode();
                    // The main form's node is replaced and reloaded so the tree includes the new
                    // server.
                    Program.frmMainObj.node.GetEntities();

                    //Can't get ID from the enterprise level, so use this instead
                    baseEntityInfos[baseEntityInfos.Length - 1] = newEntity;
                    this.EntityToRow(baseEntityInfos, 0, baseEntityInfos.Length - 1);
                }
            }
            catch (Exception ex)
            {

                RILCommonDebug.ErrorLog(ex, true);
            }

        }

        public override frmBaseForm CreateNewForm()
        {
            try
            {
                // If the constructor throws, the error is logged and base.CreateNewForm still
                // returns, with frm holding its previous value.
                frm = new frmDahuaServer(baseEntityInfos, this, tagIndex, isUpdateOperation);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }

            return base.CreateNewForm();
        }



        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            try
            {
                //Delete cameras under this server
                frmServerRequest.Common_DeleteChildEntities<DahuaServerInfo, DahuaCameraInfo>(this.baseEntityInfos[(int)rowTag].ID);
                //Delete the server itself
                frmServerRequest.Common_DeleteEntity<DahuaServerInfo>(this.baseEntityInfos[(int)rowTag].ID);

                //Delete server node on tree
                MainGuiHelper.DeleteNode(MainTree.DahuaServersNode, baseEntityInfos[(int)rowTag].tDesc);
                base.DeleteEntity(rowIndex,
                    rowTag);
                // The root node is rebuilt from the remaining entities after the base delete.
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.DahuaServersNode);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        #region GUI

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmHikVisionServersGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "frmHikVisionServersGrid";
            this.ShowInTaskbar = false;
            this.Text = "frmHikVisionServersGrid";
            this.ResumeLayout(false);

        }

        #endregion

    }
}
