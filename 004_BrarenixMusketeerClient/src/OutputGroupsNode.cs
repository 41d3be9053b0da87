/*
 * Loads the output groups from the server and hands them to FullNode to fill the output groups
 * node of the main tree.
 */
namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using Shared.ACEntities;
	using Shared.RILShared;

	/// <summary>
	/// The output groups under their node.
	/// </summary>
	public sealed class OutputGroupsNode : FullNode
	{
		public static BaseNode thisNode;

		public OutputGroupsNode()
			: base(MainTree.outputGroupsNode, "OutputGroups", "tDesc", 81, 81) { thisNode = this; }

		public override void GetEntities()
		{
			try
			{
				// The reply is stored as it comes, with no per-item cast.
				this.baseEntityInfos = frmServerRequest.OutputGroup_GetOutputGroup();
				base.GetEntities();
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}
	}
}
