/*
 * Maps the rows of tblLPCredential, each linking a user and a card to a conversion table, to
 * LPCredentialInfo objects and back. Queries filter by conversion table, user, credential id or
 * card id, and all of them build entities through FillLPCredentialInfoWithDataReader. Inserts go
 * through FillCredentilToHashTable and the BaseDB INSERT builder, and deletes go through its
 * DELETE builder with a formatted filter. The count query reports how many credentials refer to a
 * given conversion table. Each call opens and disposes its own connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
	public class LPCredentialDB : BaseDB<LPCredentialDB>
	{
		#region Private functions
		/// <summary>
		/// This method fills the fields from the database to the structure.
		/// </summary>
		/// <param name="dr">System.Data.IDataReader dr</param>
		/// <returns>Brarenix.Musketeer.Shared.ACEntities.LPCredentialInfo</returns>
		private static LPCredentialInfo FillLPCredentialInfoWithDataReader(IDataReader dr)
		{
			LPCredentialInfo lpCredentialInfo = new LPCredentialInfo();
			lpCredentialInfo.ID = (int)GetDataReaderItem(dr,"IdCredential", 0);
            lpCredentialInfo.tDesc = (string)GetDataReaderItem(dr, "Description", string.Empty);
            lpCredentialInfo.UserId = (int)GetDataReaderItem(dr, "UserId", 0);
			lpCredentialInfo.ACCardId = (int)GetDataReaderItem(dr, "ACCardId", 0);
			lpCredentialInfo.ConversionTableId = (int)GetDataReaderItem(dr, "ConversionTableId", 0);

			return lpCredentialInfo;
		}

		/// <summary>
		/// IdCredential is not included, so the insert leaves key assignment to the database.
		/// </summary>
		private Hashtable FillCredentilToHashTable(LPCredentialInfo lpCredential)
		{
			Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "Description", lpCredential.tDesc);
            AddObj2Hash(ht, "UserId", lpCredential.UserId);
			AddObj2Hash(ht, "ACCardId", lpCredential.ACCardId);
			AddObj2Hash(ht, "ConversionTableId", lpCredential.ConversionTableId);

			return ht;
		}
		#endregion


		#region TableData GetData By Other

		/// <summary>
		/// Gets the count of credentials that have a relation with a specific ConversionTableId
		/// from the database by Id.
		/// </summary>
		/// <returns>Returns int</returns>
		public int GetLPCredentialsCountByConversionTableID(int conversionTableID)
		{
			int totalCredentials=0;
			// COUNT over a column counts only non-null values, and the WHERE clause already
			// excludes nulls, so the result equals the number of matching rows. An aggregate
			// without GROUP BY always yields one row, so Read succeeds and a table with no
			// matching credentials gives 0.
			const string cmdText = "SELECT COUNT(ConversionTableId) as TotalCredentials FROM tblLPCredential WHERE ConversionTableId = @conversionTableID";
			using (IDbConnection cnn = CreateConnection("GetLPCredentialsCountByConversionTableID"))
			using (IDbCommand cmd = CreateCommand(cmdText, cnn))
			{
				cmd.Parameters.Add(CreateParameter("@conversionTableID", conversionTableID));
				using (IDataReader dr = cmd.ExecuteReader())
				{
				    if (dr.Read())
				    {
				        // In SQL Server COUNT returns int, which matches this cast.
				        totalCredentials = (int) GetDataReaderItem(dr, "TotalCredentials", 0);
				    }
				}
			}
			return totalCredentials;
		}
		/// <summary>
		/// Gets the structure LPCredentialInfo[] that have a relation with a specific ConversionTableId
		/// from the database by Id.
		/// </summary>
		/// <param name="conversionTableID">Conversion Table ID</param>
		/// <returns>Brarenix.Musketeer.Shared.ACEntities.LPCredentialInfo[]</returns>
		public LPCredentialInfo[] GetLPCredentialsByConversionTableID(int conversionTableID)
		{
			List<LPCredentialInfo> lpCredentialInfoArr = new List<LPCredentialInfo>();
			const string cmdText = "SELECT * FROM tblLPCredential WHERE ConversionTableId = @conversionTableID";
			using (IDbConnection cnn = CreateConnection("GetLPCredentialsByConversionTableID"))
			using (IDbCommand cmd = CreateCommand(cmdText, cnn))
			{
				cmd.Parameters.Add(CreateParameter("@conversionTableID", conversionTableID));
				using (IDataReader dr = cmd.ExecuteReader())
				{
					while (dr.Read())
					{
						LPCredentialInfo lpCredentialInfo = FillLPCredentialInfoWithDataReader(dr);
						lpCredentialInfoArr.Add(lpCredentialInfo);
					}
				}
			}
			return lpCredentialInfoArr.ToArray();
		}

		/// <summary>
		/// Gets the structure LPCredentialInfo[]
		/// from the database.
		/// </summary>
		/// <returns>Brarenix.Musketeer.Shared.ACEntities.LPCredentialInfo[]</returns>
		public LPCredentialInfo[] GetLPCredentials()
		{
			List<LPCredentialInfo> lpCredentialInfoArr = new List<LPCredentialInfo>();
			const string cmdText = "SELECT * FROM tblLPCredential";
			using (IDbConnection cnn = CreateConnection("GetLPCredentials"))
			using (IDbCommand cmd = CreateCommand(cmdText, cnn))
			{
				using (IDataReader dr = cmd.ExecuteReader())
				{
					while(dr.Read())
					{
						LPCredentialInfo lpCredentialInfo = FillLPCredentialInfoWithDataReader(dr);
						lpCredentialInfoArr.Add(lpCredentialInfo);
					}
				}
			}
			return lpCredentialInfoArr.ToArray();
		}

		/// <summary>
		/// Gets the structure LPCredentialInfo[] that have a relation with a specific UserId
		/// from the database.
		/// </summary>
		/// <param name="userId">User ID</param>
		/// <returns>Brarenix.Musketeer.Shared.ACEntities.LPCredentialInfo[]</returns>
		public LPCredentialInfo[] GetLPCredentialsByUserId(int userId)
		{
			List<LPCredentialInfo> lpCredentialInfoArr = new List<LPCredentialInfo>();
			const string cmdText = "SELECT * FROM tblLPCredential WHERE UserId=@UserId";
			using (IDbConnection cnn = CreateConnection("GetLPCredentialsByUserId"))
			using (IDbCommand cmd = CreateCommand(cmdText, cnn))
			{
				cmd.Parameters.Add(CreateParameter("@UserId", userId));
				using (IDataReader dr = cmd.ExecuteReader())
				{
					while (dr.Read())
					{
						LPCredentialInfo lpCredentialInfo = FillLPCredentialInfoWithDataReader(dr);
						lpCredentialInfoArr.Add(lpCredentialInfo);
					}
				}
			}
			return lpCredentialInfoArr.ToArray();
		}

		/// <summary>
		/// Gets the structure LPCredentialInfo
		/// from the database by Id.
		/// </summary>
		/// <param name="credentialInfoId">Credentail info ID</param>
		/// <returns>Brarenix.Musketeer.Shared.ACEntities.LPCredentialInfo</returns>
		public LPCredentialInfo GetLPCredentialByID(int credentialInfoId)
		{
			// This method starts from an empty LPCredentialInfo, unlike
			// GetLPCredentialInfoByACCardID. A missing id therefore returns an object with default
			// fields, not null, and a caller must check the fields to detect it.
			LPCredentialInfo lpCredentialInfo = new LPCredentialInfo();
			const string cmdText = "SELECT * FROM tblLPCredential WHERE idCredential = @idCredential";
			using (IDbConnection cnn = CreateConnection("GetLPCredentialByID"))
			using (IDbCommand cmd = CreateCommand(cmdText, cnn))
			{
				cmd.Parameters.Add(CreateParameter("@idCredential", credentialInfoId));
				using (IDataReader dr = cmd.ExecuteReader())
				{
					if (dr.Read())
					{
						lpCredentialInfo = FillLPCredentialInfoWithDataReader(dr);
					}
				}
			}
			return lpCredentialInfo;
		}

		/// <summary>
		/// Internal, so the service wrapper in this assembly can call it. The result is null when
		/// the card has no credential. If a card has several rows, only the first one read is
		/// returned.
		/// </summary>
		internal LPCredentialInfo GetLPCredentialInfoByACCardID(int acCardId)
		{
			LPCredentialInfo lpCredentialInfo = null;
			const string cmdText = "SELECT * FROM tblLPCredential WHERE ACCardId=@ACCardId";
			using (IDbConnection cnn = CreateConnection("GetLPCredentialInfoByACCardID"))
			using (IDbCommand cmd = CreateCommand(cmdText, cnn))
			{
				cmd.Parameters.Add(CreateParameter("@ACCardId", acCardId));
				using (IDataReader dr = cmd.ExecuteReader())
				{
					if (dr.Read())
					{
						lpCredentialInfo = FillLPCredentialInfoWithDataReader(dr);
					}
				}
			}
			return lpCredentialInfo;
		}
		#endregion TableData GetData By Other


		#region TableData Insert Update Delete

		#region TableData Insert

		/// <summary>
		/// Inserts the structure LPCredentialInfo to the database.
		/// </summary>
		/// <param name="credentialInfo">LPCredentialInfo structure </param>
		/// <returns></returns>
		public LPCredentialInfo InsertLPCredential(LPCredentialInfo credentialInfo)
		{
			string cmdText = CreateINSERTExpr("tblLPCredential", FillCredentilToHashTable(credentialInfo), true);
			// The INSERT yields no result set, so ExecuteScalar returns the value of this SELECT.
			// Convert(int, ...) turns the numeric SCOPE_IDENTITY() result into an int for the cast
			// below.
			cmdText += " SELECT Convert(int, SCOPE_IDENTITY()) AS IdCredential";
			using (IDbConnection cnn = CreateConnection("InsertLPCredential"))
			using (IDbCommand cmd = CreateCommand(cmdText, cnn))
			{
				// The caller's object receives the new ID and is returned as the same instance.
				credentialInfo.ID = (int) cmd.ExecuteScalar();
			}
			return credentialInfo;
		}

		#endregion TableData Insert

		#region TableData Delete

		/// <summary>
		/// Deletes the structure LPCredentialInfo from the database by Id.
		/// </summary>
		/// <param name="credentialInfoId"></param>
		/// <returns></returns>
		public bool DeleteLPCredentialByID(int credentialInfoId)
		{
			// The SQL text is built before the connection is created, so an exception from the
			// builder leaves no connection to release.
			string cmdText = CreateDELETEExpr("tblLPCredential",string.Format("IdCredential = {0}",credentialInfoId));
			using (IDbConnection cnn = CreateConnection("DeleteLPCredentialByID"))
			using (IDbCommand cmd = CreateCommand(cmdText, cnn))
			{
				return (cmd.ExecuteNonQuery() > 0);
			}
		}

		/// <summary>
		/// Deletes the structure LPCredentialInfo from the database by ACCardId.
		/// </summary>
		/// <param name="cardID"></param>
		/// <returns></returns>
		public bool DeleteLPCredentialByACCardID(int cardID)
		{
			using (IDbConnection cnn = CreateConnection("DeleteLPCredentialByACCardID"))
			using (IDbCommand cmd = CreateCommand(CreateDELETEExpr("tblLPCredential", string.Format("ACCardId = {0}", cardID)), cnn))
			{
				// A card can match several rows, and all of them are removed. The result is true
				// when at least one row was deleted.
				return (cmd.ExecuteNonQuery() > 0);
			}
		}
		#endregion TableData Delete

		#endregion TableData Insert Update Delete

	}
}
