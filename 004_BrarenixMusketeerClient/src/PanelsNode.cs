namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using System.Windows.Forms;
	using Shared.ACEntities;
	using Shared.CommonHelpers;
	using Shared.RILShared;

	/// <summary>
	/// The panels of one network, under that network's node (by its index under the networks node).
	/// </summary>
	public sealed class PanelsNode : FullNode
	{
		private readonly int networkIndex;

		public PanelsNode(int networkIndex)
			: base(MainTree.networksNode.Nodes[networkIndex], "Panels", "tDesc", 5, 6)
		{
			this.networkIndex = networkIndex;
		}

		public override void GetEntities()
		{
			try
			{
				var network = (BaseEntityInfo)((CompositeObject)this.location.Tag).Object;
				this.baseEntityInfos = frmServerRequest.Panels_GetPanelsByNet(network.ID).Cast<BaseEntityInfo>().ToArray();
				base.GetEntities();
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}

		/// <summary>The network node keeps its own tag; only its children are the panels.</summary>
		public override void SetNode()
		{
			var tag = this.location.Tag;
			base.SetNode();
			if (this.location.TreeView == null || !this.location.TreeView.InvokeRequired)
				this.location.Tag = tag;
		}
	}
}
