namespace Brarenix.Musketeer.Client
{
	using Shared.ACEntities;

	/// <summary>
	/// class for reports node 
	/// </summary>
	public class ReportsNode : BaseNode
	{
		/// <summary>
		/// Stored but never read by this class.
		/// </summary>
		private readonly int nodeIndex;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="nodeIndex"></param>
		public ReportsNode(int nodeIndex)
			: base(MainTree.immediateReportsNode, "Reports", "tDesc", 24, 24) { this.nodeIndex = nodeIndex; }
	}
}
