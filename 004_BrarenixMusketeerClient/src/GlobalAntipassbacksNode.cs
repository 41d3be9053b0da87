/*
 * Fetches the global antipassback groups from the server as this node's entities, then runs
 * FullNode's GetEntities on them; constructing a node stores it in the static thisNode.
 */
namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using Shared.ACEntities;
	using Shared.RILShared;

	/// <summary>
	/// The global antipassback groups under their node.
	/// </summary>
	public sealed class GlobalAntipassbacksNode : FullNode
	{
		public static BaseNode thisNode;

		public GlobalAntipassbacksNode()
			: base(MainTree.globalAntipassbacksNode, "GlobalAntipassbacks", "tDesc", 170, 170) { thisNode = this; }

		public override void GetEntities()
		{
			try
			{
				this.baseEntityInfos = frmServerRequest.GlobalAp_GetGlobalAp();
				base.GetEntities();
			}
			catch (Exception ex)
			{
				// If the request throws, baseEntityInfos keeps its earlier value, the base step is
				// skipped and the error is logged.
				RILCommonDebug.ErrorLog(ex, true);
			}
		}
	}
}
