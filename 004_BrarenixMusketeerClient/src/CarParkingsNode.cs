namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using Shared.ACEntities;
	using Shared.RILShared;

	/// <summary>
	/// The car parkings (access areas kept as parkings) under their node.
	/// </summary>
	public sealed class CarParkingsNode : FullNode
	{
		public static BaseNode thisNode;

		public CarParkingsNode()
			: base(MainTree.carParkingsNode, "CarParkings", "tDescCarParking", 160, 160) { thisNode = this; }

		public override void GetEntities()
		{
			try
			{
				this.baseEntityInfos = frmServerRequest.AccessArea_GetCarParkingAccessAreas();
				base.GetEntities();
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}
	}
}
