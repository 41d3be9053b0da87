/*
 * Fetches the input groups from the server as this node's entities, then runs FullNode's
 * GetEntities on them; each node that is built replaces the static thisNode.
 */
namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using Shared.ACEntities;
	using Shared.RILShared;

	/// <summary>
	/// The input groups under their node.
	/// </summary>
	public sealed class InputGroupsNode : FullNode
	{
		public static BaseNode thisNode;

		public InputGroupsNode()
			: base(MainTree.inputGroupsNode, "InputGroups", "tDesc", 80, 80) { thisNode = this; }

		public override void GetEntities()
		{
			try
			{
				this.baseEntityInfos = frmServerRequest.InputGroup_GetInputGroups();
				base.GetEntities();
			}
			catch (Exception ex)
			{
				// On failure the error is logged, the earlier entities stay and the base step is
				// skipped.
				RILCommonDebug.ErrorLog(ex, true);
			}
		}
	}
}
