/*
 * Lists the global antipassback entries in a grid and keeps the server and the main tree in step
 * with edits made there. Inserts, updates and deletes each call the matching GlobalAp server
 * request, then add, rename or remove the node under MainTree.globalAntipassbacksNode. After an
 * insert, and after a deleted row leaves exactly one row selected, the grid fetches the access
 * areas still free for an antipassback. It turns inserting off when none remain. That same list is
 * handed to each frmGlobalAntipassback window it opens.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public sealed class frmGlobalAntipassbacksGrid : frmBaseGrid
    {
        #region Class Varibales

        private IContainer components = null;

        /// <summary>
        /// Null until SetAvailableAccAreas first runs; CreateNewForm passes whatever it holds at
        /// that moment.
        /// </summary>
        private AccAreaInfo[] accAreaInfos;

        #endregion Class Varibales

        #region Public Functions

        public frmGlobalAntipassbacksGrid(BaseEntityInfo[] baseEntityInfos)
            : base(baseEntityInfos)
        {
        }

        #endregion Public Functions

        #region Properties

        // This is for the window to display the correct name when opened with the node
        public override void RefreshGrid()
        {
            base.RefreshGrid();
            // The window title is set again on every refresh.
            Text = Strings.strGlobalAntipassback;
        }

        public override int FreeId
        {
            get
            {
                // A server call on each read.
                return frmServerRequest.GlobalAp_GetFreeID();
            }
        }

        /// <summary>
        /// Both properties read the tree nodes on each access. accAreaInfos differs: it holds only
        /// the areas the server reports as available.
        /// </summary>
        public AccAreaInfo[] AccAreaInfosProperty => NodeEx.GetArray<AccAreaInfo>(MainTree.accessAreasNode);

        public BaseEntityInfo[] TimezoneInfosProperty => NodeEx.GetArray<BaseEntityInfo>(MainTree.timezonesNode);
        #endregion Properties

        #region Public Functions

        /// <summary>
        /// rowTag indexes baseEntityInfos. The row is copied into that entity, the server is
        /// updated, and the tree node at the entity's location is updated from its tDesc.
        /// </summary>
        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);
                frmServerRequest.GlobalAp_UpdateGlobalAp((GlobalApInfo)baseEntityInfos[(int)rowTag]);
                MainGuiHelper.UpdateNode(baseEntityInfos[(int)rowTag],
                    MainTree.globalAntipassbacksNode.Nodes[entityLocation.GetInitLocation((int)rowTag, baseEntityInfos)], "tDesc");
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        public override void InsertEntity(int rowIndex)
        {
            try
            {
                base.InsertEntity(rowIndex);
                // The ID returned by the server is stored on newEntity before the tree node is
                // added.
                newEntity.ID = frmServerRequest.GlobalAp_InsertGlobalAp((GlobalApInfo)newEntity);
                // SetNewLineDefaults reads the free access areas again after this insert, so
                // inserting may switch off.
                SetNewLineDefaults();

                MainGuiHelper.AddNode(newEntity.tDesc, newEntity, MainTree.globalAntipassbacksNode,
                    GlobalAntipassbacksNode.thisNode.subImageIndex);
                // The root node is updated from the whole entity list after each insert and
                // delete.
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(),MainTree.globalAntipassbacksNode);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            try
            {
                // The ID and tDesc are read from the entity before base.DeleteEntity runs. The
                // tree node is found by its description text.
                frmServerRequest.GlobalAp_DeleteGlobalAp(baseEntityInfos[(int)rowTag].ID);
                MainGuiHelper.DeleteNode(MainTree.globalAntipassbacksNode, baseEntityInfos[(int)rowTag].tDesc);
                base.DeleteEntity(rowIndex, rowTag);
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.globalAntipassbacksNode);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        #endregion Public Functions

        #region Private Functions

        private void SetAvailableAccAreas()
        {
            try
            {
                accAreaInfos = frmServerRequest.GlobalAp_GetAvailbleAccessArea();
                // An empty result turns inserting off; one or more areas turn it on.
                isInsertable = accAreaInfos.Length != 0;
                SetInsert();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        #endregion Private Functions

        #region Protected Functions

        public override frmBaseForm CreateNewForm()
        {
            frm = new frmGlobalAntipassback(baseEntityInfos, this, tagIndex, isUpdateOperation, accAreaInfos);
            return base.CreateNewForm();
        }

        protected override void SetReadWriteInsertColumns(bool isNewRow)
        {
            try
            {
                base.SetReadWriteInsertColumns(isNewRow);
                // Only the grid's last row is locked, and only once it is no longer the empty new
                // row. Its IdAccessArea cell, found by the column named after that property,
                // becomes read-only and gets the disabled colour.
                if (grdBase.Rows.Count > 0 && !grdBase.Rows[grdBase.Rows.Count - 1].IsNewRow)
                {
                    grdBase.Rows[grdBase.Rows.Count - 1].Cells[nameof(GlobalApInfo.IdAccessArea)].ReadOnly = true;
                    grdBase.Rows[grdBase.Rows.Count - 1].Cells[nameof(GlobalApInfo.IdAccessArea)].Style.BackColor = DISABLE_COLOR;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        protected override void grdBase_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                base.grdBase_UserDeletedRow(sender, e);
                SelectWholeRow();
                // The free access areas are read again only when exactly one row is selected after
                // the delete.
                if (((DataGridView)sender).SelectedRows.Count == 1)
                    SetAvailableAccAreas();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        protected override void SetNewLineDefaults()
        {
            try
            {
                base.SetNewLineDefaults();
                // Every new line default also refreshes the free access areas, so isInsertable
                // follows the server's latest answer.
                SetAvailableAccAreas();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        //Enables/Disables textbox according to permittion.
        public override void SetRow()
        {
            try
            {
                base.SetRow();
                // Any operator whose Config is not AUTH_V gets the row read-only.
                if (Program.curOperator.Config != eOperatorAuthorized.AUTH_V)
                    ReadOnlyStatus();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container when disposing, then calls the base Dispose.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion Protected Functions

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.None;
            Text = "frmGlobalAntipassbacksGrid";
        }

        #endregion Component Designer generated code
    }
}
