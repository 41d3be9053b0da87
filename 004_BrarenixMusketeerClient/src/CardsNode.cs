/*
 * Fetches cards and stores them, with image 10, on the cards tree node through BaseNode.SetNode;
 * no child nodes are made.
 */
namespace Brarenix.Musketeer.Client
{
	using System;
	using System.Linq;
	using System.Windows.Forms;
	using Shared.RILShared;

	/// <summary>
	/// class for cards node 
	/// </summary>
	public sealed class CardsNode : BaseNode
	{
		/// <summary>
		/// constructor
		/// </summary>
		public CardsNode() : base(MainTree.cardsNode, "Cards", 10) { }

		/// <summary>
		/// populate cards
		/// </summary>
		public override void GetEntities()
		{
			#region CodeContracts

			#endregion CodeContracts

			try
			{
				this.baseEntityInfos = frmServerRequest.Cards_GetCards().Cast<Shared.ACEntities.BaseEntityInfo>().ToArray();
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
			// Outside the try, so the node is retagged even after a failed fetch, with the
			// previous array or null.
			base.GetEntities();
		}
	}
}
