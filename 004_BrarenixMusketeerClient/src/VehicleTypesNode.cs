/*
 * Shows vehicle types as children of the vehicle-type tree node. GetEntities fetches them and
 * reaches the overridden SetNode through BaseNode.GetEntities. SetNode rebuilds the children under
 * the tree lock and tags each child with its type and position.
 */
namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using System.Windows.Forms;
	using Shared.ACEntities;
	using Shared.CommonHelpers;
	using Shared.RILShared;

	public class VehicleTypesNode : FullNode
	{
		/// <summary>
		/// Points at the latest constructed instance; each constructor call overwrites it.
		/// </summary>
		public static BaseNode thisNode;

		/// <summary>
		/// constructor 
		/// </summary>
		public VehicleTypesNode()
			: base(MainTree.vehicleTypeNode, "VehicleTypes", "tDesc", 175,
			       175) { thisNode = this; }

		public override void GetEntities()
		{
			#region CodeContracts

			#endregion CodeContracts

			try
			{
				this.baseEntityInfos = frmServerRequest.VehicleTypes_GetVehicleTypes();
				base.GetEntities();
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
					lock (Program.frmMainObj.objTreeLock)
					{
						this.location.Nodes.Clear();
						// Unlike FullNode.SetNode, BaseNode.SetNode is not called, so the node's
						// ImageIndex is not set here, and the children get no Name.
						this.location.Tag = new CompositeObject(this.baseEntityInfos, "VehicleTypes");

						for (int i = 0; i < this.baseEntityInfos.Length; i++)
						{
							// A non-VehicleTypeInfo entity throws InvalidCastException; children
							// added before it stay, and the error is logged.
							var currentVehicle = (VehicleTypeInfo)this.baseEntityInfos[i];

							var newNodeTemp = new TreeNode
							                  {
								                  Text = MainHelper.GetFieldValue(currentVehicle, this.descFieldName).ToString(),
								                  Tag = new CompositeObject(currentVehicle, i, "VehicleType"),
								                  ImageIndex = 175,
								                  SelectedImageIndex = 175
							                  };
							this.location.Nodes.Add(newNodeTemp);
						}
					}
				}
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}
	}
}
