/*
 * Shows HLX panels as children of the HLXs tree node, each with a links child handed to an
 * HLXACLinksNode. GetEntities fetches the panels and reaches this SetNode through
 * BaseNode.GetEntities. SetNode takes the place of FullNode's flat build. It tags the node itself,
 * then for each panel adds a panel node and a links node under it, and runs GetEntities and
 * SetNode on a links builder for that links node.
 */
namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using System.Windows.Forms;
	using Shared.ACEntities;
	using Shared.CommonHelpers;
	using Shared.RILShared;
	using Shared.SharedResources.Resources;

	/// <summary>
	/// class for HLXs node 
	/// </summary>
	public sealed class HLXsNode : FullNode
	{
		public static BaseNode thisNode;
		/// <summary>
		/// Holds only the links builder of the last panel processed; each iteration replaces it.
		/// </summary>
		private BaseNode node;

		/// <summary>
		/// constructor 
		/// </summary>
		public HLXsNode()
			:
				base(MainTree.HLXsNode, "HLXs", "tDesc", 139,
				     139) { thisNode = this; }

		public override void SetNode()
		{
			#region CodeContracts

			#endregion CodeContracts

			try
			{
				// internal logic
				// Check InvokeRequired: from other thread then the Creator

				if (this.location.TreeView.InvokeRequired)
				{
					this.location.TreeView.Invoke(new VoidDelegate(this.SetNode));
				}
				else
				{
					lock (Program.frmMainObj.objTreeLock)
					{
						this.location.Nodes.Clear();
						// base.SetNode is not called, so the node's own ImageIndex is not set
						// here; panel children use the fixed image 140 rather than subImageIndex.
						this.location.Tag = new CompositeObject(this.baseEntityInfos, "HLXs");

						for (int i = 0; i < this.baseEntityInfos.Length; i++)
						{
							// An entity that is not an AbstractHlxPanelInfo throws
							// InvalidCastException; panels added before it remain, and the catch
							// logs the error.
							var curHlxPanelInfo = (AbstractHlxPanelInfo)this.baseEntityInfos[i];
							var newNodeTemp = new TreeNode
							                  {
								                  Text              = MainHelper.GetFieldValue(curHlxPanelInfo, this.descFieldName).ToString(),
								                  Tag               = new CompositeObject(curHlxPanelInfo, i, "HLXPanel"),
								                  ImageIndex        = 140,
								                  SelectedImageIndex = 140
							                  };

							this.location.Nodes.Add(newNodeTemp);

							// add the links node
							var linksNode = new TreeNode { Text = Resources.Strings.strLinks };

							// The panel node was just created, so this links node is its only
							// child and is Nodes[0] when the links builder is made.
							newNodeTemp.Nodes.Add(linksNode);

							// Add Acl Links

							this.node = new HLXACLinksNode(newNodeTemp.Nodes[0], "HLXACLinks", 88, curHlxPanelInfo)
								            {
									            descFieldName = "tDesc" // HlxPanel->TDesc is the readable text for the list
								            };

							
							this.node.GetEntities();



							this.node.SetNode();
						}
					}
				}
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}

		public override void GetEntities()
		{
			#region CodeContracts

			#endregion CodeContracts

			try
			{
				this.baseEntityInfos = frmServerRequest.HlxPanel_GetHlxPanelInfos().Cast<BaseEntityInfo>().ToArray();
				base.GetEntities();
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}
	}
}
