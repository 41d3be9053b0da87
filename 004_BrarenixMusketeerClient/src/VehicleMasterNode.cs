/*
 * Attaches one vehicle access group's camera time zones to the matching child of the
 * vehicle-access-group node. GetEntities refetches all groups, takes the TimezoneLPR list of the
 * group at nodeIndex and calls SetNode, which stores it as that child's Tag. nodeIndex must be the
 * same position in the fetched array and among the node's children.
 */
namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using Shared.ACEntities;
	using Shared.CommonHelpers;
	using Shared.RILShared;

	public sealed class VehicleMasterNode : BaseNode
	{
		private BaseEntityInfo[] cameraTimeZones;

		/// <summary>
		/// node index 
		/// </summary>
		private readonly int nodeIndex;

		/// <summary>
		/// the constructor
		/// </summary>
		/// <param name="nodeIndex"></param>
		public VehicleMasterNode(int nodeIndex)
			: base(MainTree.vehicleAccessGroupNode, typeof(VehicleAccessGrpCameraTZInfo[]).ToString(), "tDesc", 62) { this.nodeIndex = nodeIndex; }

		public override void GetEntities()
		{
			#region CodeContracts

			#endregion CodeContracts

			try
			{
				this.baseEntityInfos = frmServerRequest.VehicleAccessGroup_GetVehicleAccessGroup().Cast<BaseEntityInfo>().ToArray();

				// An entity that is not a VehicleAccessGroupInfo, or an index out of range, throws
				// here. The error is logged and the child's Tag is left as it was.
				this.cameraTimeZones = ((VehicleAccessGroupInfo)this.baseEntityInfos[this.nodeIndex]).TimezoneLPR.Cast<BaseEntityInfo>().ToArray();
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
					this.location.Nodes[this.nodeIndex].Tag = new CompositeObject(this.cameraTimeZones, "VehicleAccessGrpCameraTZInfo");
				}
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}
	}
}
