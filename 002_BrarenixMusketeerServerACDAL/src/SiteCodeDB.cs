/*
 * Reads and writes the rows in tblSiteCodeNew that link a reader to a site code, and lists the
 * distinct site codes stored in tblCard for a card type. Each query method opens its own
 * connection through CreateConnection, builds the SQL, runs it and releases the connection through
 * FreeConnection in a finally block, so no connection is held between calls.
 * FillSiteWithDataReader turns a result row into a SiteCodeInfo, and FillSiteToHashTable turns a
 * SiteCodeInfo into the column map used for inserts.
 */
#region Imports

using System.Data;
using System.Collections;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACEntities;

#endregion

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class SiteCodeDB : BaseDB<SiteCodeDB>, Shared.ACCSInterface.ISiteCode
    {
        /// <summary>
        /// Maps the reader's current row, so call it only after Read has returned true; both values
        /// are cast to int.
        /// </summary>
        private static SiteCodeInfo FillSiteWithDataReader(IDataReader dr)
        {
            SiteCodeInfo retSite = new SiteCodeInfo
            {
                IdReader = (int)GetDataReaderItem(dr, "IdReader", 0, true),
                IdSiteCode = (int)GetDataReaderItem(dr, "IdSiteCode", 0, true)
            };
            return retSite;
        }

        /// <summary>
        /// The keys are the column names passed to CreateINSERTExpr; the ID column is not among
        /// them.
        /// </summary>
        private static Hashtable FillSiteToHashTable(SiteCodeInfo site)
        {
            Hashtable arFields = new Hashtable();
            AddObj2Hash(arFields, "IdSiteCode", site.IdSiteCode);
            AddObj2Hash(arFields, "IdReader", site.IdReader);
            return arFields;
        }

        public SiteCodeInfo[] GetSiteByReader(int CurId)
        {
            var dbConn = CreateConnection("GetSiteByReader");
            // Matches every row whose IdReader equals CurId; if there are none, the method returns
            // an empty array.
            string strCriteria = FilterBuilder("IdReader", CurId, OperatorsEnum.Equal);
            string strSQL = CreateSELECTExpr("tblSiteCodeNew", strCriteria);


            var dbComm = CreateCommand(strSQL, dbConn);

            List<SiteCodeInfo> desktopList = new List<SiteCodeInfo>();
            IDataReader rdr = null;
            try
            {
                rdr = dbComm.ExecuteReader();
                while (rdr.Read())
                {
                    desktopList.Add(FillSiteWithDataReader(rdr));
                }
            }
            finally
            {
                //close the reader
                if (rdr != null)
                {
                    rdr.Close();
                }
                // Runs after the reader is closed, and also when the query throws, so the
                // connection is always released.
                FreeConnection(dbConn);
            }

            return desktopList.ToArray();
        }

        public int[] GetSiteCodesListByReaderType(eCardType CardType)
        {
            // The enum's numeric value is written straight into the SQL text rather than passed as
            // a parameter.
            byte bCardType = (byte)CardType;
            IDbConnection dbConn = CreateConnection("GetSiteCodesListByReaderType");
            IDbCommand dbComm = CreateCommand("SELECT DISTINCT iSiteCode" +
                                               " FROM tblCard" +
                                               " WHERE eCardType = " + bCardType.ToString() +
                                               " ORDER BY iSiteCode", dbConn);

            var siteCodes = new List<int>();
            IDataReader rdr = null;
            try
            {
                rdr = dbComm.ExecuteReader();
                while (rdr.Read())
                {
                    // DISTINCT and ORDER BY make the result unique site codes in ascending order,
                    // and the first column is cast to int.
                    siteCodes.Add((int)rdr[0]);
                }
            }
            finally
            {
                //close the reader
                if (rdr != null)
                {
                    rdr.Close();
                }
                FreeConnection(dbConn);
            }
            return siteCodes.ToArray();
        }

        #region ISiteCode Members

        /// <summary>
        /// The lastInterface argument is ignored, and the call is passed on to the parameterless
        /// overload.
        /// </summary>
        public int GetFreeID(Shared.ACCSInterface.LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        public int GetFreeID()
        {

            return GetID("tblSiteCodeNew", "ID", 100000, "", false);
        }


        public void InsertSiteCode(SiteCodeInfo site)
        {
            IDbConnection dbConn = CreateConnection("InsertSiteCode");
            // Only IdSiteCode and IdReader are written, so no ID value is supplied by this insert.
            string strSQL = CreateINSERTExpr("tblSiteCodeNew", FillSiteToHashTable(site), false);

            IDbCommand dbComm = CreateCommand(strSQL, dbConn);
            try
            {
                dbComm.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(dbConn);
            }
        }
        public void DeleteSiteByReader(int CurId)
        {
            var dbConn = CreateConnection("DeleteSiteByReader");
            string strCriteria = FilterBuilder("IdReader", CurId, OperatorsEnum.Equal);
            // Deletes every row for the reader; the affected-row count returned by ExecuteNonQuery
            // is discarded.
            string strSQL = CreateDELETEExpr("tblSiteCodeNew", strCriteria);


            IDbCommand dbComm = CreateCommand(strSQL, dbConn);
            try
            {
                dbComm.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(dbConn);
            }
        }

        #endregion

    }
}
