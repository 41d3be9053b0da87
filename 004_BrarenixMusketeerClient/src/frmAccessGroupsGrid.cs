using System;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Grid of the access groups (the Access Groups root). A group is added and edited in
    /// frmAccessGroup, which saves it itself (its name, its readers and their time zones); the
    /// grid and the tree then show what it saved.
    /// </summary>
    public class frmAccessGroupsGrid : frmBaseGrid
    {
        /// <summary>
        /// The General group, which takes the users of a deleted group.
        /// </summary>
        private const int GENERAL_ACCESS_GROUP_ID = 1;
        private const int NO_ACCESS_ACCESS_GROUP_ID = 1000000;

        public frmAccessGroupsGrid(BaseEntityInfo[] baseEntityInfos)
            : base(baseEntityInfos)
        { }

        public override void RefreshGrid()
        {
            base.RefreshGrid();
            Text = Strings.strAccessGroups;
        }

        #region Add, Remove, Update

        public override int FreeId
        {
            get { return frmServerRequest.AccessGrp_GetFreeID(); }
        }

        public override frmBaseForm CreateNewForm()
        {
            try
            {
                BaseEntityInfo group = isUpdateOperation ? baseEntityInfos[(int)tagIndex] : null;
                using (frmAccessGroup form = group == null
                           ? new frmAccessGroup(Strings.strAccessGroup + " " + FreeId)
                           : new frmAccessGroup(group.ID, group.tDesc))
                {
                    if (form.ShowDialog(this) == DialogResult.OK && form.AccessGroupInfo != null)
                    {
                        if (group == null)
                        {
                            newEntity = form.AccessGroupInfo;
                            InsertEntity(-1);
                            MainGuiHelper.AddNode(newEntity.tDesc, newEntity, MainTree.accessGroupsNode,
                                                  AccessGroupsNode.thisNode.subImageIndex);
                            newEntity = null;
                        }
                        else
                        {
                            // The tree node is found by the entity's initial location, before the
                            // entity is replaced by the saved one.
                            TreeNode node = MainTree.accessGroupsNode.Nodes[entityLocation.GetInitLocation((int)tagIndex, baseEntityInfos)];
                            baseEntityInfos[(int)tagIndex] = form.AccessGroupInfo;
                            MainGuiHelper.UpdateNode(form.AccessGroupInfo, node, "tDesc");
                        }
                        MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.accessGroupsNode);
                        RefreshGrid();
                    }
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
            // Always null: the group window has been shown modally above.
            return null;
        }

        /// <summary>
        /// The General and the no-access groups, and a group that users are assigned to, are not
        /// deleted; the operator is told why.
        /// </summary>
        protected override bool DeleteValidation(int index)
        {
            try
            {
                int id = baseEntityInfos[index].ID;
                if (id == GENERAL_ACCESS_GROUP_ID || id == NO_ACCESS_ACCESS_GROUP_ID)
                {
                    MessageBox.Show(Strings.strCant_delete_this + " " + Strings.strAccessGroup + ".");
                    return false;
                }
                if (frmServerRequest.Employees_GetEmployeesByAccessGroup(id) > 0)
                {
                    MessageBox.Show(Strings.strCant_delete_this + " " + Strings.strAccessGroup + ". \n" +
                        Strings.strSome_users_assigned_to_the_Access_Group);
                    return false;
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
                return false;
            }
            return base.DeleteValidation(index);
        }

        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            try
            {
                // Server first: if this throws, the tree and the grid stay unchanged. The node is
                // matched by tDesc, which must be read before base.DeleteEntity removes the entry.
                frmServerRequest.AccessGrp_DeleteAccGrp(baseEntityInfos[(int)rowTag].ID);
                MainGuiHelper.DeleteNode(MainTree.accessGroupsNode, baseEntityInfos[(int)rowTag].tDesc);
                base.DeleteEntity(rowIndex, rowTag);
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.accessGroupsNode);
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        #endregion

        public override void SetRow()
        {
            base.SetRow();
            // Below High, every row is read-only.
            if (Program.curOperator.Config != eOperatorAuthorized.High)
            {
                ReadOnlyStatus();
            }
        }
    }
}
