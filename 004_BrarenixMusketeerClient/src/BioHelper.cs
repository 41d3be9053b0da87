/*
 * Builds a fingerprint credential for a user by drawing random card codes for the chosen Wiegand
 * format. It keeps drawing until the server lookup by those codes reports a card with ID 0.
 */
using System;
using Brarenix.Bio.Data;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
	public class BioHelper
	{
		private static readonly BioHelper instance = new BioHelper();

		public static BioHelper Instance
		{
			get
			{
				return instance;
			}
		}

		/// <summary>
		/// Returns the new CardInfo, or logs any exception and returns null.
		/// </summary>
		public CardInfo FingerprintToCardInfo(int userId, WiegandType wiegandType)
		{
			try
			{
				CardInfo cardInfo_lcl = new CardInfo
				{
					IdEmpNum = userId,
					iFacilityCodeSecond = -1,
					iIssueNumber = -1,
					CredentialType = FingerprintInfo.CredentialTypeFingerprintCard,
					wStatus = 1,
					eCardType = (byte)wiegandType
				};

				Random random_lcl = new Random();
				// Random.Next excludes its upper bound. Wiegand26 therefore draws site codes 1–254
				// and card codes 1–65534, and Wiegand32 draws card codes 255–16777214. The loop
				// exits only when the lookup returns a card whose ID is 0.
				while (true)
				{
					switch (wiegandType)
					{
						case WiegandType.Wiegand26:
							cardInfo_lcl.iSiteCode = (byte)random_lcl.Next(1, 255);
							cardInfo_lcl.iCardCode = (ulong)random_lcl.Next(1, 65535);
							break;
						case WiegandType.Wiegand32:
							cardInfo_lcl.iCardCode = (ulong)random_lcl.Next(255, 16777215);
							break;
					}

					CardInfo existingCard_lcl = frmServerRequest.Cards_GetCardByCodes(cardInfo_lcl.iCardCode, cardInfo_lcl.iSiteCode, cardInfo_lcl.eCardType, cardInfo_lcl.iFacilityCodeSecond, cardInfo_lcl.iIssueNumber);
					if (existingCard_lcl?.ID == 0)
						break;
				}

				return cardInfo_lcl;
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex);
				return null;
			}
		}
	}
}
