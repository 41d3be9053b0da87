/*
 * Loads the networks from the server and lets the shared FullNode logic put them as children of
 * the main tree's networks node.
 */
namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using Shared.ACEntities;
	using Shared.RILShared;

	/// <summary>
	/// The networks under the networks node.
	/// </summary>
	public sealed class NetworksNode : FullNode
	{
		public static BaseNode thisNode;

		public NetworksNode()
			: base(MainTree.networksNode, "Networks", "tDesc", 36, 5) { thisNode = this; }

		public override void GetEntities()
		{
			try
			{
				// A null reply makes Cast throw, so the error is logged and base.GetEntities is
				// skipped.
				this.baseEntityInfos = frmServerRequest.Networks_GetNetworks().Cast<BaseEntityInfo>().ToArray();
				base.GetEntities();
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}
	}
}
