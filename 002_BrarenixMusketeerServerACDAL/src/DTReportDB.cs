/*
 * Maps report rows to DTReportInfo (id and description only) and runs reports. CreateReport calls
 * the stored procedure named in the report parameters, adds each name/value pair as a command
 * parameter, and fills a DataSet through a data adapter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public class DTReportDB : BaseDB<DTReportDB>, IDTReport
    {
        public DTReportDB()
        {
            // Set the names.
            names = DTReportNames.Instance;
            // Set the Type <-> DAL relationship
            names.AddDal(typeof(DTReportInfo), this);
        }

        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            DTReportInfo dti = new DTReportInfo();
            dti.ID = GetDataReaderItemGeneric<int>(dr, names.GetIdName(), 0);
            // A missing description becomes an empty string.
            dti.tDesc = GetDataReaderItemGeneric<string>(dr, "tDTReportDesc", "");

            return dti;
        }

        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            DTReportInfo dti = (DTReportInfo)info;
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            AddObj2Hash(ht, DTReportNames.Instance.GetIdName(), dti.ID);
            AddObj2Hash(ht, "tDTReportDesc", dti.tDesc);

            return ht;
        }

        /// <summary>
        /// The result's first table is renamed to the stored procedure's name, so callers can find
        /// it by that name. The procedure must return at least one result set, because Tables[0] is
        /// indexed directly.
        /// </summary>
        public DataSet CreateReport(DTReportParams reportParams)
        { 
            DataSet rval = new DataSet();
            IDbConnection conn = CreateConnection("CreateReport");
            string stSP = reportParams.StoreProcedure;
            IDbCommand cmd = null;
            cmd = CreateCommand(stSP, CommandType.StoredProcedure, conn);
            // Parameters are added in the order the collection lists them, with the key used as
            // the parameter name.
            foreach (KeyValuePair<string, object> kvp in reportParams.ParamsCollectionSP)
            {
                cmd.Parameters.Add(CreateParameter(kvp.Key, kvp.Value));
            }

            IDataReader dr = null;
            try
            {
                IDataAdapter da = CreateAdapter(cmd);
                da.Fill(rval);
                rval.Tables[0].TableName = stSP;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                // The connection is released even when the fill fails, and the exception still
                // reaches the caller.
                FreeConnection(conn);
            }

            return rval;
        }


    }
}
