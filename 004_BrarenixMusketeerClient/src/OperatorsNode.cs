namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using System.Windows.Forms;
	using Shared.ACEntities;
	using Shared.RILShared;

	/// <summary>
	/// class for operators node 
	/// </summary>
	public class OperatorsNode : BaseNode
	{
		/// <summary>
		/// constructor
		/// </summary>
		public OperatorsNode()
			: base(MainTree.operatorsNode, "Operators", 136) { }

		/// <summary>
		/// populate operators data
		/// </summary>
		public override void GetEntities()
		{
			#region CodeContracts

			#endregion CodeContracts

			try
			{
				// Placing base.GetEntities inside the try means a failed fetch also skips SetNode.
				this.baseEntityInfos = frmServerRequest.Operators_GetOperators().Cast<BaseEntityInfo>().ToArray();
				base.GetEntities();
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}
	}
}
