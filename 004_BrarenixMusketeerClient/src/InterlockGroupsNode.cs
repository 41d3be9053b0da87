namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Shared.ACEntities;
	using Shared.CommonHelpers;
	using Shared.RILShared;
	/// <summary>
	/// Sets the view of the user of the InterlockGroup node.
	/// Also holds created InterlockGroups information.
	/// </summary>
	public sealed class InterlockGroupsNode : BaseNode
	{
		#region Members

		/// <summary>
		/// Holds an array of information of all InterlockGroups that have been added.
		/// </summary>
		InterlockGroupInfo[]  interlockGroups;

		/// <summary>
		/// node index
		/// </summary>
		readonly int nodeIndex;

		/// <summary>
		/// Declared but never assigned in this class.
		/// </summary>
		private BaseNode node;

		/// <summary>
		/// left pane tree node. 
		/// holds all the main nodes for the treeview.
		/// </summary>
		public static TreeNode _interlockGroupsNode;
		/// <summary>
		/// Holds the most recently constructed instance, since every constructor call overwrites
		/// it.
		/// </summary>
		public static BaseNode thisNode;

		#endregion

		#region CTOR

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="nodeIndex"></param>
		/// <param name="baseEntityInfos"></param>
		public InterlockGroupsNode(int nodeIndex, BaseEntityInfo[] baseEntityInfos)
			: base(MainTree.networksNode, "NetworkInfo", "tDesc", 36, 5)
		{
			this.nodeIndex = nodeIndex;
			thisNode = this;
			this.baseEntityInfos = baseEntityInfos;
		}

		#endregion

		#region Methods

		public override void SetNode()
		{
			#region CodeContracts
			#endregion CodeContracts

			try
			{
				#region dataValidation

				// Check InvokeRequired: from other thread then the Creator
				if (this.location.TreeView.InvokeRequired)
				{
					this.location.TreeView.Invoke(new VoidDelegate(this.SetNode));
				}
				else
				{
					// A nodeIndex equal to Length passes this check, and the indexing below then
					// throws and is logged by the catch.
					if (nodeIndex <= this.baseEntityInfos.Length)
					{
						// Get Interlock groups by network node

						this.interlockGroups = frmServerRequest.InterlockGroup_GetInterlockGroupsByNetwork(this.baseEntityInfos[nodeIndex].ID);

						// This null test runs after the element's ID has already been read in the
						// fetch above.
						if (this.baseEntityInfos[nodeIndex] != null)
						{
							lock (Program.frmMainObj.objTreeLock)
							{
								// Filled but never read afterwards.
								var nodes = new List<TreeNode>();

								// Create new tree node
								var newNodeTemp = new InterlockGroupSingleNode
									                {
										                Text = "Interlock Groups",
										                Tag = new CompositeObject(this.interlockGroups, "Interlock Groups"),
										                ImageIndex = 87,
										                SelectedImageIndex = 87,
										                NetworkInfo = this.baseEntityInfos[nodeIndex] as BaseNetworkInfo
									                };

								nodes.Add(newNodeTemp);

								// Add node to the main tree
								this.location.Nodes[nodeIndex].Nodes.Add(newNodeTemp);
							}
						}
					}
				}
				#endregion dataValidation
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}

		#endregion
	}

	/// <summary>
	/// Tree node that also carries the network it belongs to.
	/// </summary>
	public class  InterlockGroupSingleNode : TreeNode
	{
		public BaseNetworkInfo NetworkInfo { get; set; }
	}
}
