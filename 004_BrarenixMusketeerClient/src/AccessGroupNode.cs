/*
 * Attaches one access group's reader time zones to the matching child of the access-groups node.
 * GetEntities refetches all groups, takes TimezoneReaders of the group at nodeIndex and calls
 * SetNode, which stores them as the Tag of child nodeIndex. nodeIndex must be the same position in
 * the fetched array and among the node's children.
 */
namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using Shared.ACEntities;
	using Shared.CommonHelpers;
	using Shared.RILShared;

	public class AccessGroupNode : BaseNode
	{
		private BaseEntityInfo[] readerTimeZones;

		/// <summary>
		/// node index 
		/// </summary>
		private readonly int nodeIndex;

		/// <summary>
		/// the constructor
		/// </summary>
		/// <param name="nodeIndex"></param>
		public AccessGroupNode(int nodeIndex)
			: base(MainTree.accessGroupsNode, typeof(AccReaderTZInfo[]).ToString(), "tDesc", 59) { this.nodeIndex = nodeIndex; }

		public override void GetEntities()
		{
			#region CodeContracts

			#endregion CodeContracts

			try
			{
				AccGrpInfo[] accGrpInfos = frmServerRequest.AccessGrp_GetAccessGrp();
				this.baseEntityInfos = accGrpInfos;
				// An index beyond the fetched groups throws here; the catch logs it and SetNode is
				// not reached.
				this.readerTimeZones = accGrpInfos[nodeIndex].TimezoneReaders;
				this.SetNode();
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}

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
					// Only this child's Tag changes; the parent node's own Tag and images stay as
					// they were.
					this.location.Nodes[nodeIndex].Tag = new CompositeObject(this.readerTimeZones, "AccReaderTZInfo");
				}
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}
	}
}
