namespace Brarenix.Musketeer.Client
{
	using System.Diagnostics.CodeAnalysis;
	using System.Windows.Forms;
	using Shared.ACEntities;
	using Shared.CommonHelpers;
	using Shared.RILShared;

	/// <summary>
	/// manage operations for node's sub nodes
	/// </summary>
	public class BaseNode
	{
		#region Members

		/// <summary>
		/// left pane entity data pane. 
		/// gets infos from node to display on datagrid.
		/// </summary>
		public BaseEntityInfo[]     baseEntityInfos;

		/// <summary>
		/// field to show for the node
		/// </summary>
		public string               descFieldName;

		/// <summary>
		/// node for the tree & parent for newNode.
		/// </summary>
		protected TreeNode          location;

		/// <summary>
		/// new node type.
		/// </summary>
		protected string            nodeType;

		/// <summary>
		/// node to insert into the TreeView.
		/// </summary>
		protected TreeNode          newNode;

		/// <summary>
		/// Node image index
		/// </summary>
		public int               imageIndex;

		/// <summary>
		/// Node Sub image index
		/// </summary>
		public int                subImageIndex;
		#endregion

		#region CTOR

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="location"></param>
		/// <param name="nodeType"></param>
		public BaseNode(TreeNode location, string nodeType) 
		{
			// location may be null, in which case SetNode does nothing.
			this.location = location;
			this.nodeType = nodeType;
		}

		public BaseNode(TreeNode location, string nodeType, int imageIndex)
			: this(location, nodeType)
		{
			this.imageIndex = imageIndex;
		}

		public BaseNode(TreeNode location, string nodeType, string descFieldName) : this(location, nodeType)
		{
			this.descFieldName = descFieldName;
		}

		public BaseNode(TreeNode location, string nodeType, string descFieldName, int imageIndex): this(location, nodeType, descFieldName)
		{
			this.imageIndex = imageIndex;
		}
			
		public BaseNode(TreeNode location, string nodeType, string descFieldName, int imageIndex, int subImageIndex): this(location, nodeType, descFieldName, imageIndex)
		{
			this.subImageIndex = subImageIndex;
		}
		#endregion

		#region Methods

		public virtual void GetEntities()
		{
			// The base version fetches nothing and only writes the current baseEntityInfos into
			// the tree.
			this.SetNode();
		}

		public virtual void SetNode()
		{
			if (this.location != null)
			{
				// internal logic
				// Check InvokeRequired: from other thread then the Creator
				if (this.location.TreeView != null && this.location.TreeView.InvokeRequired)
				{
					this.location.TreeView.Invoke(new VoidDelegate(this.SetNode));
				}
				else
				{
					// The Tag is replaced even when baseEntityInfos is null.
					this.location.Tag = new CompositeObject(this.baseEntityInfos, this.nodeType);
					this.location.ImageIndex = this.imageIndex;
					this.location.SelectedImageIndex = this.imageIndex;
				}
			}
		}

		#endregion
	}
}
