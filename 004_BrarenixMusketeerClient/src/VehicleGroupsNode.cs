/*
 * Fetches vehicle access groups and lets FullNode tag the vehicle-access-group node and build one
 * child per group with image 170.
 */
namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using System.Windows.Forms;
	using Shared.ACEntities;
	using Shared.RILShared;

	public sealed class VehicleGroupsNode : FullNode
	{
		public static BaseNode thisNode;

		/// <summary>
		/// constructor 
		/// </summary>
		public VehicleGroupsNode()
			: base(MainTree.vehicleAccessGroupNode, "VehicleAccessGroups", "tDesc", 170,
			       170) { thisNode = this; }

		public override void GetEntities()
		{
			#region CodeContracts

			#endregion CodeContracts

			try
			{
				this.baseEntityInfos = frmServerRequest.VehicleAccessGroup_GetVehicleAccessGroup();
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}

			// Outside the try, so the node is rebuilt even after a failed fetch, from the previous
			// array.
			base.GetEntities();
		}
	}
}
