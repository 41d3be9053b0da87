using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public partial class frmHikVisionServersGrid : frmBaseGrid
    {
        public frmHikVisionServersGrid(BaseEntityInfo[] baseEntityInfos)
            : base(baseEntityInfos)
        {
            if (Program.curOperator.Networks != eOperatorAuthorized.RW)
            {
                grdBase.ReadOnly = true;
            }
        }

        /// <summary>
        /// Only read-write operators get toolbar changes. HASPChangeStatusOnGrid sets Insert from
        /// the licence; the server limit can then only turn it off.
        /// </summary>
        public override void SetRow()
        {
            base.SetRow();
            try
            {
                if (Program.curOperator.Networks == eOperatorAuthorized.RW)
                {
                    HASPChangeStatusOnGrid(Program._LicenseInfo.bHikvision);
                    if (Program._LicenseInfo.bHikvision)
                        toolBarMain.Items["InsertRow"].Enabled = frmServerRequest.mProtocol_CanAddHikVisionServers() > 0;
                }
            }
            catch (Exception error)
            {
                RILCommonDebug.ErrorLog(error);
            }

        }

        /// <summary>
        /// Fetched from the server on every read, never cached.
        /// </summary>
        public override int FreeId
        {
            get { return frmServerRequest.HikVisionServers_GetFreeID(); }
        }

        public override void RefreshGrid()
        {
            base.RefreshGrid();
            Text = "HikVision " + Resources.Strings.strServers;
            if (Program.curOperator.Networks != eOperatorAuthorized.RW)
                ReadOnlyStatus();
        }

        /// <summary>
        /// rowTag is an index into baseEntityInfos, not an entity ID. The same index selects the
        /// tree node to rename, so node order must match the array. When the save fails, the
        /// failure is shown and the stored server is read back into the entity's place and its row.
        /// </summary>
        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                if (baseEntityInfos.Length > 0)
                {
                    RowToEntity(rowIndex, baseEntityInfos[(int) rowTag]);
                    frmServerRequest.HikVisionServer_UpdateHikVisionServer((HikVisionServerInfo)baseEntityInfos[(int)rowTag]);
                    EntityToRow(baseEntityInfos, 0, (int) rowTag);
                    MainTree.serversHikvisionNode.Nodes[(int) rowTag].Text = baseEntityInfos[(int) rowTag].tDesc;
                }
            }
            catch (Exception error)
            {
                RILCommonDebug.ErrorLog(error);
                MessageBox.Show("HikVision " + Resources.Strings.strError);
                baseEntityInfos[(int) rowTag] = frmServerRequest.HikVisionServers_GetHikVisionServerById(baseEntityInfos[(int) rowTag].ID);
                EntityToRow(baseEntityInfos, 0, (int) rowTag);
            }
        }
        protected override bool DeleteValidation(int index)
        {
            try
            {
            }
            catch (Exception error)
            {
                RILCommonDebug.ErrorLog(error);
            }
            return base.DeleteValidation(index);
        }
        /// <summary>
        /// Inside the lock, the base call appends a placeholder at the array end and the row tag
        /// points to it. The server's stored copy, carrying its ID, then replaces the placeholder,
        /// the server tree node is rebuilt and the row is redrawn. When the insert fails, the
        /// failure is shown and the placeholder and its row are taken out again.
        /// </summary>
        public override void InsertEntity(int rowIndex)
        {
            try
            {
                lock (Program.objHikVisionServersLock)
                {
                    base.InsertEntity(rowIndex);
                    grdBase.Rows[rowIndex].Tag = baseEntityInfos.Length - 1;
                    this.newEntity = frmServerRequest.HikVisionServer_InsertHikVisionServer((HikVisionServerInfo)newEntity);
                    Program.frmMainObj.node = new HikVisionServersNode();
                    Program.frmMainObj.node.GetEntities();
                    this.baseEntityInfos[this.baseEntityInfos.Length - 1] = this.newEntity;
                    this.EntityToRow(this.baseEntityInfos, 0, this.baseEntityInfos.Length - 1);
                }
            }
            catch (Exception error)
            {
                RILCommonDebug.ErrorLog(error);
                base.DeleteEntity(rowIndex, grdBase.Rows[rowIndex].Tag);
                MessageBox.Show("HikVision " + Resources.Strings.strError);
            }
        }
        public override frmBaseForm CreateNewForm()
        {
            try
            {
                frm = new frmHikVisionServer(baseEntityInfos, this, this.tagIndex, isUpdateOperation);
            }
            catch (Exception error)
            {
                RILCommonDebug.ErrorLog(error);
            }
            return base.CreateNewForm();
        }
        /// <summary>
        /// The ID and description are read through rowTag before base.DeleteEntity runs. The root
        /// node is refreshed from the array afterwards.
        /// </summary>
        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            try
            {
                frmServerRequest.HikVisionServer_DeleteHikVisionServer(baseEntityInfos[(int)rowTag].ID);
                MainGuiHelper.DeleteNode(MainTree.serversHikvisionNode, baseEntityInfos[(int)rowTag].tDesc);
                base.DeleteEntity(rowIndex, rowTag);
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.serversHikvisionNode);
            }
            catch (Exception error)
            {
                RILCommonDebug.ErrorLog(error);
            }
        }

        public override void HASPChangeStatusOnGrid(bool bEnable)
        {
            try
            {
                base.HASPChangeStatusOnGrid(bEnable);
                // InsertRow is toggled only if the toolbar has that item.
                if (toolBarMain.Items.ContainsKey("InsertRow"))
                    toolBarMain.Items["InsertRow"].Enabled = bEnable;
            }
            catch (Exception error)
            {
                RILCommonDebug.ErrorLog(error);
            }
        }
    }
}
