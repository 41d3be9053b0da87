/*
 * Top-level grid of all vehicle access groups, keeping the server and the children of
 * MainTree.vehicleAccessGroupNode in step with each row change. An insert saves the group to get
 * its ID, adds a tree node, reloads the groups node and replays a click on the last clicked tree
 * node to rebuild the main view. A delete is refused while vehicles are assigned to the group, and
 * otherwise removes the server record, tree node and row in that order. New groups are entered in
 * frmSimple, which gets the server's free-ID call. Editing requires a High operator.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public partial class frmVehicleAccessGroupsGrid : frmBaseGrid
    {
        #region Contructor and Destructor
        public frmVehicleAccessGroupsGrid(BaseEntityInfo[] baseEntityInfos)
            : base(baseEntityInfos)
        { }
        #endregion

        public override void RefreshGrid()
        {
            base.RefreshGrid();
            Text = Strings.strVehicleAccessGroups;
        }

        #region Add, Remove, Update

        public override int FreeId
        {
            get
            {
                // Queries the server on every read; nothing is cached.
                return frmServerRequest.VehicleAccessGroup_GetFreeID();
            }
        }
        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                if (baseEntityInfos.Length > 0)
                {
                    RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);
                    frmServerRequest.VehicleAccessGroup_UpdateVehicleAccessGroup((VehicleAccessGroupInfo)baseEntityInfos[(int)rowTag]);
                    // The inner try logs a tree failure without reporting the already saved server
                    // update as failed.
                    try
                    {
                        // The tree child is chosen by the entity's initial location, not by rowTag
                        // directly.
                        MainGuiHelper.UpdateNode(baseEntityInfos[(int)rowTag],
                                                 MainTree.vehicleAccessGroupNode.Nodes[
                                                 entityLocation.GetInitLocation((int) rowTag, baseEntityInfos)],
                                                 "tDesc");
                    }
                    catch (Exception exception)
                    {
                        RILCommonDebug.ErrorLog(exception);
                    }
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }
        public override void InsertEntity(int rowIndex)
        {
            try
            {
                base.InsertEntity(rowIndex);
                // The server's ID replaces the local one before the defaults and the tree node are
                // set, so both carry it.
                newEntity.ID = frmServerRequest.VehicleAccessGroup_InsertVehicleAccessGroup((VehicleAccessGroupInfo)newEntity);
                SetNewLineDefaults();
                MainGuiHelper.AddNode(newEntity.tDesc, newEntity, MainTree.vehicleAccessGroupNode,
                                      VehicleGroupsNode.thisNode.subImageIndex);
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray<object>(),
                                  MainTree.vehicleAccessGroupNode);
                
                // The clicked node is saved as a path because GetEntities reloads the groups, and
                // the node is then found again by that path.
                int[] pathToNode = MainGuiHelper.GetPathByNode(Program.frmMainObj.lastTreeClick.Node);
                VehicleGroupsNode.thisNode.GetEntities();

                TreeNode node = MainGuiHelper.GetNodeByPath(Program.frmMainObj.tvwMain, pathToNode);
                // Replays a single left click at the last click's coordinates through the main
                // form's handler.
                TreeNodeMouseClickEventArgs e = new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1,
                                                                                Program.frmMainObj.lastTreeClick.X,
                                                                                Program.frmMainObj.lastTreeClick.Y);
                Program.frmMainObj.tvwMain_NodeMouseClick(Program.frmMainObj.tvwMain, e);
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }
        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            try
            {
                // Any assigned vehicle blocks the delete, and only a message is shown.
                if (frmServerRequest.Vehicle_GetVehiclesByVehicleAccessGroup(baseEntityInfos[(int)rowTag].ID) > 0)
                {
                    MessageBox.Show(Strings.strCant_delete_this +" " + Strings.strVehicleAccessGroup + ". \n" +
                        Strings.strSome_Vehicle_assigned_to_the_Access_Group);
                }
                else
                {
                    frmServerRequest.VehicleAccessGroup_DeleteVehicleAccessGroup(baseEntityInfos[(int)rowTag].ID);
                    // The tree node is removed by name, which is read before base.DeleteEntity
                    // changes the rows.
                    MainGuiHelper.DeleteNode(MainTree.vehicleAccessGroupNode, baseEntityInfos[(int)rowTag].tDesc);
                    base.DeleteEntity(rowIndex, rowTag);
                    MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray<object>(),
                                MainTree.vehicleAccessGroupNode);
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        #endregion
        public override void SetRow()
        {
            try
            {
                base.SetRow();
                // Lower-level operators get a read-only grid.
                if (Program.curOperator.Config != eOperatorAuthorized.High)
                {
                    ReadOnlyStatus();
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        public override frmBaseForm CreateNewForm()
        {
            // frmSimple gets the server's free-ID method as a delegate so it can request IDs
            // itself.
            frm = new frmSimple(baseEntityInfos, this, tagIndex, isUpdateOperation, frmServerRequest.VehicleAccessGroup_GetFreeID)
            {
                Text = Strings.strVehicleAccessGroup
            };
            return base.CreateNewForm();
        }
    }
}
