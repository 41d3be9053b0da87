/*
 * Fetches the Dahua servers from the server as this node's entities and passes them on to
 * FullNode's GetEntities; each node that is built replaces the static thisNode.
 */
namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using Shared.ACEntities;
	using Shared.RILShared;

	/// <summary>
	/// The Dahua video servers under their node.
	/// </summary>
	public sealed class DahuaServersNode : FullNode
	{
		public static BaseNode thisNode;

		public DahuaServersNode()
			: base(MainTree.DahuaServersNode, "DahuaServers", "tDesc", 150, 150) { thisNode = this; }

		public override void GetEntities()
		{
			try
			{
				this.baseEntityInfos = frmServerRequest.Common_GetEntitys<DahuaServerInfo>().Cast<BaseEntityInfo>().ToArray();
				base.GetEntities();
			}
			catch (Exception ex)
			{
				// On a failed request the error is logged, the earlier entities stay and the base
				// step is skipped.
				RILCommonDebug.ErrorLog(ex, true);
			}
		}
	}
}
