/*
 * A grid of card designs whose insert, update and delete overrides each call the matching
 * frmServerRequest.CardClubDesigns_* method before, or in the case of update after, the base grid
 * step. Editing opens frmCardDesign, which reads FreeId for default names. Each row change runs
 * SetRow, which records the single selected design's ID in the static _designIDCur. It also
 * enables or disables the "PrintCards" toolbar and context-menu items, and the static PrintCards
 * handler uses that ID. Operators whose Users right is not Edit get a read-only grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.RILShared;
using Strings = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings;

namespace Brarenix.Musketeer.Client
{
    public class frmCardDesignsGrid : frmBaseGrid
    {
        /// <summary>
        /// Static, so it is shared by all grid instances and the static PrintCards handler; it is
        /// set only when exactly one row is selected and otherwise keeps its last value, starting
        /// at 0.
        /// </summary>
        public static int _designIDCur = 0;
        private IContainer components = null;

        public frmCardDesignsGrid(BaseEntityInfo[] baseEntityInfos)
            : base(baseEntityInfos)
        {            
            //--------------------------
            if (Program.curOperator.Users != eOperatorAuthorized.Edit)
            {
                grdBase.ReadOnly = true;
            }
        }

        #region frmBaseGrid implementation

        public override void RefreshGrid()
        {
            base.RefreshGrid();
            this.Text = Strings.strCardDesign;
        }

        public override int FreeId
        {
            get
            {
                // Each read makes a fresh server request, so two reads may return different IDs.
                return frmServerRequest.CardClubDesigns_GetFreeID();
            }
        }


        public override frmBaseForm CreateNewForm()
        {
            try
            {
                // If the constructor throws, the error is logged and base.CreateNewForm still runs
                // with whatever frm held before.
                frm = new frmCardDesign(baseEntityInfos, this, tagIndex, isUpdateOperation);
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
            return base.CreateNewForm();
        }

        public override void InsertEntity(int rowIndex)
        {
            try
            {
                // The server assigns the ID, which is stored on the entity before
                // base.InsertEntity runs; a failed server call skips the base step.
                newEntity.ID = frmServerRequest.CardClubDesigns_InsertCardClubDesign((CardClubDesignInfo)newEntity);
                base.InsertEntity(rowIndex);
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
        }

        public override void DeleteEntity(int rowIndex, Object rowTag)
        {
            try
            {
                // rowTag is an index into baseEntityInfos; the server delete comes first, so
                // base.DeleteEntity is skipped when it throws.
                frmServerRequest.CardClubDesigns_DeleteCardClubDesign(baseEntityInfos[(int)rowTag].ID);
                base.DeleteEntity(rowIndex, rowTag);
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
        }

        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                // The edited row is copied into the entity first so the server receives the
                // current values.
                RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);
                frmServerRequest.CardClubDesigns_UpdateCardClubDesign((CardClubDesignInfo)baseEntityInfos[(int)rowTag]);
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
        }

        public override void SetRow()
        {
            base.SetRow();
            try
            {
                // Print availability is recomputed on every row change, before read-only status is
                // applied.
                SetPrintCards();

                //-------------------------------                
                if (Program.curOperator.Users != eOperatorAuthorized.Edit)
                {
                    ReadOnlyStatus();
                }
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
        }
        #endregion

        #region toolStrip Event Handlers
        public static void PrintCards(object sender, EventArgs e)
        {
            // Opens modally for whichever design ID SetPrintCards last recorded.
            frmPrintCardDesign frm = new frmPrintCardDesign(_designIDCur, ClientConsts.eCardDesignPrintMode.CardDesign);
            frm.ShowDialog();
        }
        #endregion

        public void SetPrintCards()
        {
            Boolean bToolBarPrintCards = false;

            try
            {
                SelectWholeRow();
                // Printing is allowed only for exactly one selected row in a non-empty list.
                if (grdBase.SelectedRows.Count == 1 && baseEntityInfos.Length != 0)
                {
                    _designIDCur = GetEntityByRowIndex(grdBase.SelectedRows[0].Index).ID;
                    bToolBarPrintCards = true;
                }

                // Either item may be absent; a missing key is skipped rather than looked up.
                if (toolBarMain.Items.ContainsKey("PrintCards"))
                    toolBarMain.Items["PrintCards"].Enabled = bToolBarPrintCards;

                if (Program.frmMainObj.contextMenuRow.MenuItems.ContainsKey("PrintCards"))
                    Program.frmMainObj.contextMenuRow.MenuItems["PrintCards"].Enabled = bToolBarPrintCards; 
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCardDesignsGrid));
            this.SuspendLayout();
            // 
            // frmCardDesignsGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCardDesignsGrid";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
