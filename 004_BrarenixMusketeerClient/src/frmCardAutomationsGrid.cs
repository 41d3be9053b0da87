/*
 * Lists the card automations in a grid and sends each insert, delete and update to the server
 * through frmServerRequest. Insert and delete pass to the base grid only after their server call
 * returns. Any server or form error is logged and swallowed. Operators whose Users right is
 * anything other than rda_Write get a read-only grid. Edits open a frmCardAutomation that receives
 * the whole entity list, so it can offer only the types that are still unused.
 */
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System;
using System.ComponentModel;

namespace Brarenix.Musketeer.Client
{
    public class frmCardAutomationsGrid : frmBaseGrid
    {
        private IContainer components = null;

        /// <summary>
        /// Asks the server on every read rather than caching the value.
        /// </summary>
        public override int FreeId => frmServerRequest.CardAutomations_GetFreeID();

        public frmCardAutomationsGrid(BaseEntityInfo[] baseEntityInfos)
            : base(baseEntityInfos)
        {
            if (Program.curOperator.Users != eOperatorAuthorized.rda_Write)
            {
                grdBase.ReadOnly = true;
            }
        }

        public override void RefreshGrid()
        {
            base.RefreshGrid();
            Text = Strings.strCard_automation;
        }

        /// <summary>
        /// If the constructor throws, frm keeps its previous value and base.CreateNewForm still
        /// runs.
        /// </summary>
        public override frmBaseForm CreateNewForm()
        {
            try
            {
                frm = new frmCardAutomation(baseEntityInfos, this, tagIndex, isUpdateOperation);
            }
            catch (Exception e)
            {
                RILCommonDebug.ErrorLog(e);
            }
            return base.CreateNewForm();
        }

        public override void InsertEntity(int rowIndex)
        {
            try
            {
                // The ID returned by the server is stored before the base insert, so the new row
                // carries that ID.
                newEntity.ID = frmServerRequest.CardAutomations_InsertCardAutomation((CardAutomationInfo)newEntity);
                base.InsertEntity(rowIndex);
            }
            catch (Exception e)
            {
                RILCommonDebug.ErrorLog(e);
            }
        }

        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            try
            {
                // rowTag is an index into baseEntityInfos. If the server call throws, the base
                // delete is skipped.
                frmServerRequest.CardAutomations_DeleteCardAutomation(baseEntityInfos[(int)rowTag].ID);
                base.DeleteEntity(rowIndex, rowTag);
            }
            catch (Exception e)
            {
                RILCommonDebug.ErrorLog(e);
            }
        }

        /// <summary>
        /// Copies the row onto the stored entity before sending it. Unlike insert and delete, this
        /// does not call the base method.
        /// </summary>
        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);
                frmServerRequest.CardAutomations_UpdateCardAutomation((CardAutomationInfo)baseEntityInfos[(int)rowTag]);
            }
            catch (Exception e)
            {
                RILCommonDebug.ErrorLog(e);
            }
        }

        /// <summary>
        /// The read-only state is applied after base.SetRow, so it is set again for each row that
        /// is set.
        /// </summary>
        public override void SetRow()
        {
            base.SetRow();
            try
            {
                if (Program.curOperator.Users != eOperatorAuthorized.rda_Write)
                {
                    ReadOnlyStatus();
                }
            }
            catch (Exception e)
            {
                RILCommonDebug.ErrorLog(e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCardAutomationsGrid));
            SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "frmCardAutomationsGrid";
            ShowInTaskbar = false;
            ResumeLayout(false);

        }
    }
}
