/*
 * A grid of HLX panels built on frmBaseGrid, where each row's Tag holds the index of its entity in
 * baseEntityInfos. Each edit, insert or delete is sent to the server first, and then the grid and
 * the main tree are updated to match. Operators without Full network authorization get a read-only
 * grid. ChangeHlxStatus applies live status changes. While the main form is editing, they are
 * queued for a timed grid refresh; otherwise the matching row's status cell and description colour
 * are updated at once.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Hlx Panel Grid Controller Form.
    /// </summary>
    /// <remarks>
    /// <see cref = "frmBaseGrid" />
    /// </remarks>
    public class frmHLXsGrid : frmBaseGrid
    {
        #region DataMembers

        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// Initializes frmHlxGrid base data.
        /// </summary>
        /// <see cref='frmBaseGrid'/>
        public frmHLXsGrid(BaseEntityInfo[] baseEntityInfos, int nodeIndex) : base(baseEntityInfos, nodeIndex)
        {
            // Only operators whose Networks authorization is Full may edit; every other level
            // locks the grid.
            if (Program.curOperator.Networks != eOperatorAuthorized.Full)
                {
                    grdBase.ReadOnly = true;
                }
        }

        #region Operations

        public override void RemoveGrid()
        {
        }

        /// <summary>
        /// Gets a free id for a new HLX panel.
        /// </summary>
        public override int FreeId
        {
            // Each read makes a new server call for the id.
            get { return frmServerRequest.HlxPanel_GetFreeID(); }
        }

        #endregion
        #region Refresh Methods

        /// <summary>
        /// Refreshes the HLX panels grid.
        /// </summary>
        public override void RefreshGrid()
        {
            base.RefreshGrid();

            Text = Resources.Strings.strHlxPanels;

            // Read-only state is applied again after every refresh for operators below Full
            // authorization.
            if ((Program.curOperator.Networks != eOperatorAuthorized.Full))
            {
                ReadOnlyStatus();
            }
        }

        #endregion

        #region Grid Operation Event Handlers

        /// <summary>
        /// Updates the Hlx Panel info's entity.
        /// </summary>
        /// <param name="rowIndex">The row's index.</param>
        /// <param name="rowTag">The rows data tag.</param>
        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                // With no entities the row tag cannot index the array, so nothing is sent.
                // Otherwise the row's edits are copied into the entity at the tag's index, the
                // server's returned copy replaces it, and that slot is written back to the row.
                if (baseEntityInfos.Length == 0) return;
                
                // Update backup info.
                RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);
                
                // Update HLXPanel info.
                baseEntityInfos[(int) rowTag] = frmServerRequest.HlxPanel_UpdateHlxPanelInfo((AbstractHlxPanelInfo)baseEntityInfos[(int)rowTag]);

                // Update Grid.
                EntityToRow(baseEntityInfos, 0, (int)rowTag);

                // The HLX node is rebuilt so its entity list (the grid its root opens) and its
                // text hold the edited panel.
                Program.frmMainObj.node = new HLXsNode();
                Program.frmMainObj.node.GetEntities();
            }
            catch (Exception ex)
            {
                ex.ErrorLog();
            }
        }

        /// <summary>
        /// Inserts the Hlx Panel info's entity.
        /// </summary>
        public override void InsertEntity(int rowIndex)
        {
            try
            {
                base.InsertEntity(rowIndex);
                // The row tag is set to the last index of baseEntityInfos, the slot where the
                // server's returned entity is stored below.
                grdBase.Rows[rowIndex].Tag = baseEntityInfos.Length - 1;

                // The server's returned entity replaces newEntity before the slot is filled, so
                // the grid shows the values as stored.
                newEntity = frmServerRequest.HlxPanel_InsertHlxPanelInfo((AbstractHlxPanelInfo)newEntity);
                
                SetNewLineDefaults();

                Program.frmMainObj.node = new HLXsNode();
                Program.frmMainObj.node.GetEntities();

                baseEntityInfos[baseEntityInfos.Length - 1] = newEntity;
                
                EntityToRow(baseEntityInfos, 0, baseEntityInfos.Length - 1);
            }
            catch (Exception ex)
            {
                ex.ErrorLog();
            }
        }

        /// <summary>
        /// Creates a new base form.
        /// </summary>
        /// <returns>frmBaseForm ~ frmHLX</returns>
        public override frmBaseForm CreateNewForm()
        {
            try
            {
                // Builds the HLX edit form for the selected tag index, in update or insert mode. A
                // failure is logged, and base.CreateNewForm still supplies the result.
                frm = new frmHLX(baseEntityInfos, this, (int) tagIndex, isUpdateOperation);
            }
            catch (Exception ex)
            {
                ex.ErrorLog();
            }

            return base.CreateNewForm();
        }

        /// <summary>
        /// Deletes the Hlx Panel info's entity.
        /// </summary>
        /// <param name="rowIndex">The row's index.</param>
        /// <param name="rowTag">The row data's tag.</param>
        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            try
            {
                // The ID and tDesc are read before base.DeleteEntity removes the row. The server
                // record is deleted first, then the tree node is found by its description, and the
                // root node is rebuilt from the remaining entities.
                frmServerRequest.HlxPanel_DeleteHlxPanelInfo(baseEntityInfos[(int) rowTag].ID);

                MainGuiHelper.DeleteNode(MainTree.HLXsNode, baseEntityInfos[(int) rowTag].tDesc);

                base.DeleteEntity(rowIndex, rowTag);

                //update network root node
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<Object>().ToArray(),
                                             MainTree.HLXsNode);
            }
            catch (Exception ex)
            {
                ex.ErrorLog();
            }

        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Invoked on panel's status change.
        /// </summary>
        public void ChangeHlxStatus(HLXDeviceEventArgs e)
        {
            // Unknown panel IDs are ignored. The cached entity's status is updated first, so both
            // branches below read the new value.
            if (baseEntityInfos == null) return;

            var info = baseEntityInfos.FirstOrDefault(inf => inf.ID == e.Entity.ID);

            if (info == null) return;

            info.wStatus = e.Entity.wStatus;

            // While the main form is in edit mode, the change is queued by ID and applied by the
            // refresh timer. A second change for an ID already queued is not added, though the
            // cached status above is still updated.
            if(frmMain.isEditing)
            {
                if (!EventHelper.UpdateItems.ContainsKey(e.Entity.ID))
                    EventHelper.UpdateItems.Add(e.Entity.ID, e.Entity);

                Program.frmMainObj.tmrRefreshGrid.Start();
            }
            else
            {
                // Finds the row in the main form's grid whose tag maps to this panel and writes
                // the status text. It then colours the description by status, unless the
                // description is empty or the tag lies outside the main form's entity list.
                var row = frmMain.frm.grdBase.Rows.Cast<DataGridViewRow>().FirstOrDefault(
                    r => baseEntityInfos[(int) r.Tag].ID == info.ID);

                if (row == null || row.Index < 0 || row.Index >= int.MaxValue) return;

                row.Cells["wStatus"].Value = new XmlEnumerator("xmleNetworkStatus").ValueByEnum(e.Entity.wStatus);

                if (row.Cells["tDesc"].Value == null || 
                    string.IsNullOrEmpty(row.Cells["tDesc"].Value.ToString()) ||
                    frmMain.frm.baseEntityInfos.Length <= (int) row.Tag) 
                    return;

                row.Cells["tDesc"].Style.ForeColor = 
                    baseEntityInfos[(int) row.Tag].wStatus.NetworkColor(Program.frmMainObj.colorInfo);
            }
        }

        #endregion

        #region Windows Managed Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the component container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "frmHLXsGrid";
        }

        #endregion
    }
}
