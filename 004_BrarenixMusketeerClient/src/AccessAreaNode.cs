/*
 * Builds the access-area tree from one fetched array. GetEntities keeps, as roots, the areas whose
 * parent is not in that array. GetRecursiveEntities then hangs each area's children under its
 * node, depth first, taking them from the same array.
 */
namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using System.Windows.Forms;
	using Shared.ACEntities;
	using Shared.CommonHelpers;
	using Shared.RILShared;

	/// <summary>
	/// The access areas under the access areas node, each area's child areas beneath it.
	/// </summary>
	public sealed class AccessAreaNode : RecursiveNode
	{
		public AccessAreaNode(BaseEntityInfo[] areas)
			: base(MainTree.accessAreasNode, "AccessAreas", "tDesc", 60, 60)
		{
			this.baseEntityInfos = areas;
		}

		public override void GetEntities()
		{
			// A null array gives an empty tree, and every element must be an AccAreaInfo or the
			// Cast throws.
			var all = this.baseEntityInfos ?? new BaseEntityInfo[0];
			// The roots are the areas without a parent among the fetched ones.
			this.baseEntityInfos = all.Cast<AccAreaInfo>().Where(a => a.IdParent == 0 || all.All(p => p.ID != a.IdParent)).Cast<BaseEntityInfo>().ToArray();
			// Saved before the recursion, because baseEntityInfos now holds only the roots.
			this.allAreas = all;
			this.SetNode();
			foreach (TreeNode mainNode in this.location.Nodes)
			{
				this.GetRecursiveEntities(((BaseEntityInfo)((CompositeObject)mainNode.Tag).Object).ID, mainNode);
			}
		}

		private BaseEntityInfo[] allAreas = new BaseEntityInfo[0];

		protected override void GetRecursiveEntities(int parentId, TreeNode treeNode)
		{
			var children = GetEntitiesByParent(parentId);
			for (int i = 0; i < children.Length; i++)
			{
				this.RecursiveSetNode(treeNode, children, this.allAreas, i);
				// The node RecursiveSetNode has just added is taken as treeNode's last child, and
				// the recursion goes on beneath it.
				this.GetRecursiveEntities(children[i].ID, treeNode.Nodes[treeNode.Nodes.Count - 1]);
			}
		}

		protected override BaseEntityInfo GetEntityById(int id)
		{
			return frmServerRequest.AccessArea_GetAccessAreaByID(id);
		}

		protected override BaseEntityInfo[] GetEntitiesByParent(int parentId)
		{
			// An area that names itself as its parent is left out, so it is not recursed into
			// forever.
			return this.allAreas.Cast<AccAreaInfo>().Where(a => a.IdParent == parentId && a.ID != parentId).Cast<BaseEntityInfo>().ToArray();
		}

		protected override BaseEntityInfo[] GetAllParentSans(int parentId)
		{
			try
			{
				return frmServerRequest.AccessArea_GetAccessAreaByParentID(parentId).Cast<BaseEntityInfo>().ToArray();
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
				return null;
			}
		}
	}
}
