/*
 * Grid form listing a panel's outputs, where each row is either an input/output entity or a door,
 * and an edited row is sent to the server according to its entity type. After the base grid builds
 * the rows, EntitiesToRows rewrites the first column with the output's location on the panel,
 * derived from the output or door id and the panel's access-control type. The constructor stores
 * the panel entity and the grid's row collection in static fields and adds a toolbar item naming
 * ManualPanel. The static ManualPanel method opens a manual-control dialog from those fields, so
 * it works on the most recently constructed grid. Without write rights the grid is read-only.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SOLLERAShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public class frmOutputsGrid : frmBaseGrid
    {
        #region Constructor

        private static BaseEntityInfo _statbaseEntityInfo;
        public frmOutputsGrid(BaseEntityInfo[] baseEntityInfos, BaseEntityInfo baseEntityInfo, int nodeIndex)
            : base(baseEntityInfos, baseEntityInfo, nodeIndex)
        {
            if (Program.curOperator.Networks != eOperatorAuthorized.Write)
                grdBase.ReadOnly = true;

            // Static, so a grid opened later replaces the panel that ManualPanel works on for
            // every open instance.
            _statbaseEntityInfo = baseEntityInfo;
            // Passes the ManualPanel handler name together with the panel's bEnabled flag as text.
            AddToolbarItem("\"\"", "OutputManual", "35", "ManualPanel", "strOutputManual", baseEntityInfo.bEnabled.ToString());
            InhenceOutputs();
        }

        #endregion


        #region Methods
        public override void RefreshGrid()
        {
            base.RefreshGrid();
            Text = Strings.strOutputs + " " + baseEntityInfo.tDesc;
        }

        public override void EntitiesToRows()
        {
            try
            {
                EntitiesToRows(baseEntityInfos, 1);
                // This cast throws when the grid's entity is not a panel; the catch logs it, and
                // the first column keeps what the base filled in.
                eACType wAcType = ((BasePanelInfo)baseEntityInfo).wACType;
                // Row iRow is assumed to show baseEntityInfos[iRow], so the rows and the array
                // must be in the same order.
                for (int iRow = 0; iRow < grdBase.RowCount; iRow++)
                {
                    if (baseEntityInfos[iRow] is InOutInfo)
                    {
                        grdBase.Rows[iRow].Cells[0].Value = LinksPanelInfo.PanelOutputLocation((byte)((InOutInfo)baseEntityInfos[iRow]).IdInOut, wAcType);
                    }
                    else if (baseEntityInfos[iRow] is DoorInfo)
                    {
                        grdBase.Rows[iRow].Cells[0].Value = LinksPanelInfo.PanelOutputLocation((byte)((DoorInfo)baseEntityInfos[iRow]).IdOutput, wAcType);
                    }
                    else
                    {
                        // Throwing leaves the remaining rows unconverted and skips selecting the
                        // first row, since the catch only logs.
                        throw new Exception("Un suported type");
                    }
                }

                //Selecting the first, if exist
                if (grdBase.RowCount > 0)
                {
                    grdBase.Rows[0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                SOLLERACommonDebug.ErrorLog(ex);
            }
        }



        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                // rowTag holds the row's index into baseEntityInfos; the row's edited values are
                // copied into that entity before it is sent.
                RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);

                BaseEntityInfo baseEntity = baseEntityInfos[(int)rowTag];
                if (baseEntity is InOutInfo)
                    frmServerRequest.Output_UpdateOutput((InOutInfo)baseEntityInfos[(int)rowTag]);
                else if (baseEntity is DoorInfo)
                    frmServerRequest.Doors_UpdateDoor((DoorInfo)baseEntityInfos[(int)rowTag]);
                else
                    throw new Exception($"Type {baseEntity.GetType()} is not handled");
            }
            catch (Exception ex)
            {
                SOLLERACommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Hands this grid's rows to ManualPanel, whose window lists their outputs.
        /// </summary>
        private void InhenceOutputs()
        {
            // Keeps a reference to the grid's live collection, so rows added or removed later are
            // also seen by ManualPanel.
            _statRows = grdBase.Rows;
        }

        /// <summary>
        /// Function name : ManualPanel
        /// Description   : Online popup with outputs of specific panel.
        /// Input         : object sender, EventArgs e
        /// Returns       : None
        /// </summary>
        public static void ManualPanel(object sender, EventArgs e)
        {
            try
            {
                // Both arguments come from static fields; before any grid has been constructed,
                // _statbaseEntityInfo is still null.
                frmPanelCompManual frmPanCompManual = new frmPanelCompManual(sender, _statbaseEntityInfo);
                frmPanCompManual.SetCheckedItems(_statRows);
                frmPanCompManual.ShowDialog();
            }
            catch (Exception ex)
            {
                SOLLERACommonDebug.ErrorLog(ex);
            }
        }

        #endregion
        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;

        /// <summary>
        /// Function name : InitializeComponent
        /// Description   : Private function that called automatically.
        /// Input         : None
        /// Returns       : None
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Text = "frmOutputsGrid";
        }
        /// <summary>
        /// Shared by all instances; written by InhenceOutputs and read by ManualPanel.
        /// </summary>
        private static DataGridViewRowCollection _statRows = null;
        #endregion
    }
}
