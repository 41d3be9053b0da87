namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Windows.Forms;
	using Shared.ACEntities;
	using Shared.CommonHelpers;
	using Shared.RILShared;

	/// <summary>
	/// A node whose entities nest (status maps in maps, areas in areas): SetNode puts the roots
	/// under the location, and GetRecursiveEntities hangs each entity's children under its node.
	/// </summary>
	public abstract class RecursiveNode : FullNode
	{
		public static RecursiveNode thisNode;

		protected RecursiveNode(TreeNode location, string nodeType, string descFieldName, int imageIndex, int subImageIndex)
			: base(location, nodeType, descFieldName, imageIndex, subImageIndex)
		{
			thisNode = this;
		}

		/// <summary>Adds the children of the entity parentId under treeNode, level after level.</summary>
		protected abstract void GetRecursiveEntities(int parentId, TreeNode treeNode);

		protected abstract BaseEntityInfo GetEntityById(int id);

		protected abstract BaseEntityInfo[] GetEntitiesByParent(int parentId);

		protected abstract BaseEntityInfo[] GetAllParentSans(int parentId);

		/// <summary>
		/// Adds one node under parent for entities[index], tagged with the entity and its index.
		/// allEntities is the whole set the level was taken from.
		/// </summary>
		protected virtual void RecursiveSetNode(TreeNode parent, BaseEntityInfo[] entities, BaseEntityInfo[] allEntities, int index)
		{
			if (parent.TreeView != null && parent.TreeView.InvokeRequired)
			{
				parent.TreeView.Invoke(new Action(() => RecursiveSetNode(parent, entities, allEntities, index)));
				return;
			}
			try
			{
				var info = entities[index];
				lock (Program.frmMainObj.objTreeLock)
				{
					parent.Nodes.Add(new TreeNode
					                 {
						                 Text               = MainHelper.GetFieldValue(info, this.descFieldName).ToString(),
						                 Tag                = new CompositeObject(info, index, info.GetType().ToString()),
						                 ImageIndex         = this.subImageIndex,
						                 SelectedImageIndex = this.subImageIndex,
						                 Name               = info.GetType().ToString() + info.ID
					                 });
				}
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}
	}
}
