/*
 * Fetches visitors through the employee request with the fixed argument 10000. It stores them,
 * with image 129, on the visitors node via BaseNode.SetNode; no children are built.
 */
namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using System.Windows.Forms;
	using Shared.ACEntities;
	using Shared.RILShared;

	/// <summary>
	/// class for visitors node 
	/// </summary>
	public class VisitorsNode : BaseNode
	{
		/// <summary>
		/// constructor
		/// </summary>
		public VisitorsNode()
			: base(MainTree.visitorsNode, "Visitors", 129) { }

		/// <summary>
		/// populate visitors list
		/// </summary>
		public override void GetEntities()
		{
			#region CodeContracts

			#endregion CodeContracts

			try
			{
				this.baseEntityInfos = frmServerRequest.Employees_GetEmployeesClientByDep(10000).Cast<BaseEntityInfo>().ToArray();
				// Inside the try, so a failed fetch leaves the node's Tag unchanged.
				base.GetEntities();
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}
	}
}
