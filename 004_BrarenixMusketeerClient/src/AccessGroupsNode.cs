/*
 * Fetches access groups and lets FullNode show them: BaseNode.GetEntities calls FullNode.SetNode,
 * which tags the node and builds one child per group.
 */
namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using Shared.ACEntities;
	using Shared.RILShared;

	public class AccessGroupsNode : FullNode
	{
		public static BaseNode thisNode;

		/// <summary>
		/// constructor 
		/// </summary>
		public AccessGroupsNode()
			: base(MainTree.accessGroupsNode, "AccessGroups", "tDesc", 0, 0) { thisNode = this; }

		public override void GetEntities()
		{
			#region CodeContracts

			#endregion CodeContracts

			try
			{
				this.baseEntityInfos = frmServerRequest.AccessGrp_GetAccessGrp().Cast<BaseEntityInfo>().ToArray();
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
			// Runs even after a failed fetch, using the previous array.
			base.GetEntities();
		}
	}
}
