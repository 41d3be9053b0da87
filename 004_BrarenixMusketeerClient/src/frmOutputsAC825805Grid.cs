/*
 * Shows a panel's outputs in a grid, where a row is either a plain output or an output assigned to
 * a door. Rows are filled from baseEntityInfos by index, and edits are saved back through the
 * server request matching the row's entity type. Two static fields hold the panel entity and the
 * grid rows, so the static ManualPanel toolbar handler can open the manual-operation window for
 * the most recently built grid. Operators without full network control get a read-only grid.
 */
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using System;
using System.ComponentModel;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System.Drawing;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    public class frmOutputsAC825805Grid : frmBaseGrid
    {
        /// <summary>
        /// Static, so it holds the entity of the most recently constructed grid, and every grid's
        /// ManualPanel call uses that entity.
        /// </summary>
        private static BaseEntityInfo _baseEntityInfo = null;

        private System.ComponentModel.IContainer components = null;

        public frmOutputsAC825805Grid(BaseEntityInfo[] baseEntityInfos, BaseEntityInfo baseEntityInfo, int nodeIndex)
            : base(baseEntityInfos, baseEntityInfo, nodeIndex)
        {
            // set read only for ronly operators
            if (Program.curOperator.Networks != eOperatorAuthorized.NoNetLvlFullControl)
            {
                this.grdBase.ReadOnly = true;
            }

            _baseEntityInfo = baseEntityInfo;

            // Adds a toolbar entry that names the static ManualPanel handler below. The entity's
            // bEnabled flag is passed as its last argument, in text form.
            AddToolbarItem(@"""""", "OutputManual", "35", "ManualPanel", "strOutputManual", baseEntityInfo.bEnabled.ToString());

            InhenceOutputs();
        }

        public override void RefreshGrid()
        {
            base.RefreshGrid();
            this.Text = Strings.strOutputs + " " + baseEntityInfo.tDesc;
        }

        /// <summary>
        /// Assumes grid row i was built from baseEntityInfos[i]. Column 0 gets the output's
        /// location text. For a door entity with door number 3, the text is the panel location
        /// followed by " (" + strAssignedToDoor + " 3)".
        /// </summary>
        public override void EntitiesToRows()
        {
            try
            {
                base.EntitiesToRows(baseEntityInfos, 1);

                string location;
                eACType nPanelType = ((BasePanelInfo)(object)baseEntityInfo).wACType;

                for (int i = 0; i < grdBase.RowCount; i++)
                {
                    // by default - regular output
                    byte relayIndex = 0;

                    if (baseEntityInfos[i] is DoorInfo)
                    {
                        // The ID is cast to byte, so only its low 8 bits reach
                        // PanelOutputLocation.
                        relayIndex = (byte)((DoorInfo)baseEntityInfos[i]).IdOutput;
                        location = LinksPanelInfo.PanelOutputLocation(relayIndex, nPanelType) +
                            string.Format(" ({0} {1})", Strings.strAssignedToDoor, ((DoorInfo)baseEntityInfos[i]).wDoorNumber);

                        // Column 2 is locked and greyed for door-assigned outputs.
                        grdBase.Rows[i].Cells[2].ReadOnly = true;
                        grdBase.Rows[i].Cells[2].Style.BackColor = Color.LightGray;
                        grdBase.Rows[i].Cells[2].Style.ForeColor = Color.DarkGray;
                    }
                    else if (baseEntityInfos[i] is InOutInfo)
                    {
                        relayIndex = (byte)((InOutInfo)baseEntityInfos[i]).IdInOut;
                        location = LinksPanelInfo.PanelOutputLocation(relayIndex, nPanelType);
                    }
                    else location = "";

                    // Rows whose entity is neither a door nor an output keep their original column
                    // 0 value.
                    if (string.IsNullOrEmpty(location) == false)
                    {
                        grdBase.Rows[i].Cells[0].Value = location;
                    }
                }

                // Refreshes the static row collection after the grid is repopulated, so
                // ManualPanel sees the current rows.
                _rows = grdBase.Rows;

                grdBase.MultiSelect = true;
                grdBase.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                if (grdBase.RowCount > 0)
                    grdBase.Rows[0].Selected = true;
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
        }

        /// <summary>
        /// rowTag is the index into baseEntityInfos. An unknown entity type throws, and the
        /// exception is caught and logged like any server failure.
        /// </summary>
        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);

                BaseEntityInfo baseEntityInfo = baseEntityInfos[(int)rowTag];
                if (baseEntityInfo is InOutInfo)
                    frmServerRequest.Output_UpdateOutput((InOutInfo)baseEntityInfos[(int)rowTag]);
                else if (baseEntityInfo is DoorInfo)
                    frmServerRequest.Doors_UpdateDoor((DoorInfo)baseEntityInfos[(int)rowTag]);
                else
                    throw (new Exception(string.Format("Type {0} is not handled", baseEntityInfo.GetType())));
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
        }

        private static DataGridViewRowCollection _rows = null;

        /// <summary>
        /// Hands this grid's rows to ManualPanel, whose window lists their outputs.
        /// </summary>
        private void InhenceOutputs()
        {
            _rows = grdBase.Rows;
        }

        public static void ManualPanel(object sender, EventArgs e)
        {
            try
            {
                // Uses the static entity and rows, not the sender's grid, to choose which outputs
                // are pre-checked in the modal window.
                frmPanelCompManual manualPanel = new frmPanelCompManual(sender, _baseEntityInfo);
                manualPanel.SetCheckedItems(_rows);
                manualPanel.ShowDialog();
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
        }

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
            this.SuspendLayout();
            //
            // frmOutputsAC825805Grid
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(677, 326);
            this.Name = "frmOutputsAC825805Grid";
            this.Text = "frmOutputsAC825805Grid";
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
