namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Windows.Forms;
	using Shared.RILShared;

	/// <summary>
	/// class for user filter node 
	/// </summary>
	public class UserFilterNode : BaseNode
	{
		/// <summary>
		/// constructor
		/// </summary>
		public UserFilterNode()
			: base(MainTree.userFilterNode, "UserFilter", 130) { }

		public override void GetEntities()
		{
			#region CodeContracts

			#endregion CodeContracts

			// No fetch is made, so the Tag wraps whatever baseEntityInfos already holds, which may
			// be null.
			try
			{
				// internal logic
				base.GetEntities();
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}
	}
}
