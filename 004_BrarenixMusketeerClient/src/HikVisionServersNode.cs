/*
 * Fetches the HikVision video servers from the server as this node's entities and passes them to
 * FullNode's GetEntities; building a node stores it in the static thisNode.
 */
namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using Shared.ACEntities;
	using Shared.RILShared;

	/// <summary>
	/// The HikVision video servers under their node.
	/// </summary>
	public sealed class HikVisionServersNode : FullNode
	{
		public static BaseNode thisNode;

		public HikVisionServersNode()
			: base(MainTree.serversHikvisionNode, "HikVisionServers", "tDesc", 150, 150) { thisNode = this; }

		public override void GetEntities()
		{
			try
			{
				// The typed server array is turned into a new BaseEntityInfo array before it is
				// stored.
				this.baseEntityInfos = frmServerRequest.HikVisionServers_GetHikVisionServers().Cast<BaseEntityInfo>().ToArray();
				base.GetEntities();
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}
	}
}
