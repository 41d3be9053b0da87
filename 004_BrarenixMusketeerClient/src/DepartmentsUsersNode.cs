namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using Shared.ACEntities;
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
				// Passing false presumably narrows the department list, but its effect is not
				// visible in this code.
				this.baseEntityInfos = frmServerRequest.Departments_GetDepartment(false).Cast<BaseEntityInfo>().ToArray();
				base.GetEntities();
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}
	}
}
