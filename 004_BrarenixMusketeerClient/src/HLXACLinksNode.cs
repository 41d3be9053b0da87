namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using System.Windows.Forms;
	using Shared.ACEntities;
	using Shared.RILShared;

	/// <summary>
	/// The links of one HLX panel to access-control doors and readers, under the panel's links node.
	/// </summary>
	public sealed class HLXACLinksNode : FullNode
	{
		private readonly AbstractHlxPanelInfo hlxPanel;

		public HLXACLinksNode(TreeNode location, string nodeType, int imageIndex, AbstractHlxPanelInfo hlxPanel)
			: base(location, nodeType, "tDesc", imageIndex, imageIndex)
		{
			this.hlxPanel = hlxPanel;
		}

		public override void GetEntities()
		{
			try
			{
				this.baseEntityInfos = frmServerRequest.HLXACLink_GetHLXACLinkInfoByHlxPanel(this.hlxPanel.ID).Cast<BaseEntityInfo>().ToArray();
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}
	}
}
