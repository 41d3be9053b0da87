/*
 * Shows a panel's outputs in a grid built on frmBaseGrid. The constructor passes the entity array,
 * the owning entity and a node index to the base grid, then locks editing for view-only operators.
 * EntitiesToRows fills the rows through the base overload and then writes a computed output
 * location into column 0 of each row. UpdateEntity copies an edited row back into its entity and
 * sends that entity to the server.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    public class frmLprOutputGrid : frmBaseGrid
    {
        private System.ComponentModel.IContainer components = null;

        #region Constructor - Destructor

        /// <summary>
        /// ctor.
        /// </summary>
        /// <param name="baseEntityInfos"></param>
        /// <param name="baseEntityInfo"></param>
        /// <param name="nodeIndex"></param>
        public frmLprOutputGrid(Brarenix.Musketeer.Shared.ACEntities.BaseEntityInfo[] baseEntityInfos, Brarenix.Musketeer.Shared.ACEntities.BaseEntityInfo baseEntityInfo, int nodeIndex)
            : base(baseEntityInfos, baseEntityInfo, nodeIndex)
        {
            // The grid is read-only when the operator's Networks right is exactly
            // Single_View. Every other value leaves editing allowed.
            if (Program.curOperator.Networks == eOperatorAuthorized.Single_View)
            {
                grdBase.ReadOnly = true;
            }
        }
        #endregion Constructor - Destructor

        #region Abstract methods

        /// <summary>
        /// The base refresh runs first, then the caption is set from the owning entity's tDesc.
        /// </summary>
        public override void RefreshGrid()
        {
            base.RefreshGrid();

            this.Text = baseEntityInfo.tDesc;
        }

        /// <summary>
        /// populates tables with information
        /// </summary>
        public override void EntitiesToRows()
        {
            try
            {
                EntitiesToRows(baseEntityInfos, 1);

                // This cast assumes the owning entity is a BasePanelInfo. If it is not, the
                // exception is logged and column 0 keeps the values the base fill wrote.
                eACType panelType = ((Brarenix.Musketeer.Shared.ACEntities.BasePanelInfo)baseEntityInfo).wACType;
                // Grid row n is read from baseEntityInfos[n], so rows must match the array in
                // count and order. Each entry must also be an InOutInfo. Its IdInOut is narrowed
                // to a byte before the location lookup.
                for (int rows = 0; rows < grdBase.RowCount; rows++)
                {
                    grdBase.Rows[rows].Cells[0].Value = 
                        Brarenix.Musketeer.Shared.ACEntities.LinksPanelInfo.PanelOutputLocation((byte)((Brarenix.Musketeer.Shared.ACEntities.InOutInfo)baseEntityInfos[rows]).IdInOut, panelType);
                }

                // The first row is selected only when rows exist, so an empty grid does not throw.
                if (grdBase.RowCount > 0) grdBase.Rows[0].Selected = true;
            }
            catch (Exception ex)
            {
                Brarenix.Musketeer.Shared.RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }
        /// <summary>
        /// Update output row
        /// </summary>
        /// <param name="rowIndex">rowIndex index in grdBase (not column 0, whick serves to save original index!)</param>
        /// <param name="rowTag">rowTag is index of output in baseEntityInfos</param>
        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                // rowTag must be a boxed int that indexes baseEntityInfos. The row is copied into
                // the entity before the server call, so the server receives the edited values.
                RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);
                frmServerRequest.Output_UpdateOutput(((Brarenix.Musketeer.Shared.ACEntities.InOutInfo)baseEntityInfos[(int)rowTag]));
            }
            catch (Exception ex)
            {
                Brarenix.Musketeer.Shared.RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }
        #endregion Abstract methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Text = "frmLprOutputGrid";
        }
        #endregion
    }
}
