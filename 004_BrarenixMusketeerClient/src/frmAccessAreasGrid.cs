/*
 * Shows all access areas in a grid whose rows cannot stay selected, and opens a frmAccessArea
 * window to add or edit one. New area IDs come from the server, and a new area's parent comes from
 * the main window's tree selection. Rows become read-only for operators whose Config is not
 * AUTH_V.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public class frmAccessAreasGrid : frmBaseGrid
    {
        #region Class Variables
        private IContainer components = null;

        #endregion Class Variables

        #region Public Functions

        public frmAccessAreasGrid(BaseEntityInfo[] baseEntityInfos)
            : base(baseEntityInfos)
        {
        }

        #endregion Public Functions

        #region Properties
                
        public override void RefreshGrid()
        {
            base.RefreshGrid();
            Text = Strings.strAccessAreas;
        }

        /// <summary>
        /// Each read is a server call; CreateNewForm reads it once per new area to give the blank
        /// entity an ID.
        /// </summary>
        public override int FreeId
        {
            get
            {
                return frmServerRequest.AccessArea_GetFreeID();
            }
        }
        #endregion Properties

        #region Private Functions

        /// <summary>Writes all the Access Areas to the grid.</summary>
        public override void EntitiesToRows()
        {
            try
            {
                EntitiesToRows(baseEntityInfos, 0);
                // Row headers are hidden after the rows are written.
                grdBase.RowHeadersVisible = false;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        protected override void grdBase_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Any selection is cleared as soon as it changes, so rows never stay highlighted.
                grdBase.ClearSelection();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        /// <summary>
        /// The access area window: a row's area, or a new area (the next free ID) under the area
        /// selected in the tree (the main area when none is).
        /// </summary>
        public override frmBaseForm CreateNewForm()
        {
            // tagIndex is the row's index into baseEntityInfos. On insert no area is passed and
            // the window starts blank.
            BaseEntityInfo area = isUpdateOperation ? baseEntityInfos[(int)tagIndex] : null;
            // Gives null when there is no main window, no selected tree node, or a tag that is not
            // a CompositeObject.
            CompositeObject selected = Program.frmMainObj == null || Program.frmMainObj.tvwMain.SelectedNode == null ? null : Program.frmMainObj.tvwMain.SelectedNode.Tag as CompositeObject;
            // Only a selected node holding an AccAreaInfo becomes the parent; otherwise area 1 is
            // fetched from the server.
            BaseEntityInfo parent = selected != null && selected.Object is AccAreaInfo ? (BaseEntityInfo)selected.Object : frmServerRequest.AccessArea_GetAccessAreaByID(1);
            frm = new frmAccessArea(baseEntityInfos, area, parent, this, tagIndex, isUpdateOperation);
            frm.CreateForm(area ?? new AccAreaInfo { ID = FreeId });
            return base.CreateNewForm();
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
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion Public Functions

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.None;
            Text = "frmAccessAreasGrid";
        }

        #endregion Component Designer generated code
    }
}
