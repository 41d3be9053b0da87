namespace Brarenix.Musketeer.Client
{
	using System.Windows.Forms;
	using Shared.ACEntities;
	using Shared.RILShared;

	/// <summary>
	/// class for immadiate reports node 
	/// </summary>
	public class ImmediateReportsNode : BaseNode
	{
		/// <summary>
		/// Stored but never read by this class.
		/// </summary>
		private int nodeIndex;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="nodeindex"></param>
		/// <param name="treeNode"></param>
		public ImmediateReportsNode(int nodeindex, TreeNode treeNode)
			: base(treeNode, "ImmediateReportsNode", 18) { nodeIndex = nodeindex; }

		/// <summary>
		/// populate reports list
		/// </summary>
		public override void GetEntities()
		{
			#region CodeContracts

			#endregion CodeContracts

			#region preCondition

			#endregion

			#region dataValidation

			#endregion

			#region Logic

			#endregion
		}
	}
}
