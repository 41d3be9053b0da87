/*
 * Loads access areas from the server onto the access-areas tree node and passes them to an
 * AccessAreaNode. GetEntities fetches them, then BaseNode.GetEntities calls the overridden
 * SetNode. SetNode tags the node, clears its children under the tree lock and starts the
 * AccessAreaNode.
 */
namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using Shared.ACEntities;
	using Shared.RILShared;
    using Shared.CommonHelpers;

	public class AccessAreasNode : BaseNode
	{
		private RecursiveNode node;
		/// <summary>
		/// Points at the most recently constructed instance; each constructor call overwrites it.
		/// </summary>
		public static BaseNode thisNode;

		/// <summary>
		/// constructor 
		/// </summary>
		public AccessAreasNode()
			: base(MainTree.accessAreasNode, "AccessAreas", "tDesc", 60, 60)
		{
			thisNode = this;
		}

		public override void GetEntities()
		{
			#region CodeContracts

			#endregion CodeContracts

			try
			{
				this.baseEntityInfos = frmServerRequest.AccessArea_GetAccessArea().Cast<BaseEntityInfo>().ToArray();
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
			// Outside the try, so SetNode still runs after a failed fetch, using the previous
			// array or null.
			base.GetEntities();
		}

		public override void SetNode()
		{
			if (this.location.TreeView.InvokeRequired)
			{
				this.location.TreeView.Invoke(new VoidDelegate(this.SetNode));
			}
			else
			{
				base.SetNode();
				lock (Program.frmMainObj.objTreeLock)
				{
					this.location.Nodes.Clear();
				}

                this.node = new AccessAreaNode(this.baseEntityInfos);
				this.node.GetEntities();
			}
		}
	}
}
