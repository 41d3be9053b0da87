/*
 * Lists departments as children of their tree node, then tags each child with that department's
 * employees.
 */
namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Windows.Forms;
	using Shared.ACEntities;
	using Shared.CommonHelpers;
	using Shared.RILShared;

	public class DepartmentsUsersNode : FullNode
	{
		public static BaseNode thisNode;

		public DepartmentsUsersNode()
			: base(MainTree.departmentsUsersNode, "DepartmentsUsers", "tDesc", 55, 55) { thisNode = this; }

		public override void GetEntities()
		{
			#region CodeContracts

			#endregion CodeContracts

			try
			{
				this.baseEntityInfos = frmServerRequest.Departments_GetDepartment(false);
				// FullNode.SetNode adds children in array order, so a child's Index equals its
				// department's position in baseEntityInfos; the loop below makes one employee
				// request per department.
				base.GetEntities();
				// A department's node holds its users, which the users' grid lists, edits and
				// deletes.
				foreach (TreeNode node in this.location.Nodes)
					node.Tag = new CompositeObject(frmServerRequest.Employees_GetEmployeesByDep(this.baseEntityInfos[node.Index].ID), node.Index, "UserFilter");
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}
	}
}
