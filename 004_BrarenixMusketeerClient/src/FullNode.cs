/*
 * Shared refresh for nodes whose entities become one flat level of children. SetNode first lets
 * BaseNode tag the node with the whole array and its image. Then, holding the main form's tree
 * lock, it replaces the children with one node per entity. Subclasses fill baseEntityInfos and
 * reach SetNode through BaseNode.GetEntities.
 */
namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Windows.Forms;
	using Shared.ACEntities;
	using Shared.CommonHelpers;
	using Shared.RILShared;

	/// <summary>
	/// class for "general node process" - GetEntities & SetNode & gui properties to set to the node &
	/// sub node
	/// </summary>
	public class FullNode : BaseNode
	{
		#region CTOR

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="location"></param>
		/// <param name="nodeType"></param>
		/// <param name="descFieldName"></param>
		public FullNode(TreeNode location, string nodeType, string descFieldName) : base(location, nodeType, descFieldName) { }

		public FullNode(TreeNode location, string nodeType, string descFieldName, int imageIndex, int subImageIndex)
			: base(location, nodeType, descFieldName, imageIndex, subImageIndex) { }

		#endregion

		#region Methods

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
					// Control.Invoke runs SetNode again on the UI thread and waits; that second
					// call takes the else branch.
					this.location.TreeView.Invoke(new VoidDelegate(this.SetNode));
				}
				else
				{
					base.SetNode();
					lock (Program.frmMainObj.objTreeLock)
					{
						// Children are cleared before the loop, so a null array leaves the node
						// empty, and a throwing entity leaves it partly filled; the catch logs
						// either case.
						this.location.Nodes.Clear();

						int count = 0;
						foreach (var info in this.baseEntityInfos)
						{
							// Name joins the type's full name and the ID, e.g. type T with ID 7
							// gives "T7"; the Tag also carries the entity's position in the array.
							this.newNode = new TreeNode
							               {
								               Text               = MainHelper.GetFieldValue(info, this.descFieldName).ToString(),
								               Tag                = new CompositeObject(info, count, info.GetType().ToString()),
								               ImageIndex         = this.subImageIndex,
								               SelectedImageIndex = this.subImageIndex,
								               Name               = info.GetType().ToString() + info.ID
							               };
							this.location.Nodes.Add(this.newNode);
							count++;
						}
					}
				}
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}

		#endregion
	}
}
