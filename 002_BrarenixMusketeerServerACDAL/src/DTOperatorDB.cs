/*
 * Stores operator records and looks up an operator by name and password. The constructor registers
 * this object for DTOperatorInfo, and FillWithDataReader and FillToHashTable map the ID, bMaster
 * flag, tPassword and tDescOperator columns. CheckPasswordDT builds a parameterized query on
 * tblDTOperator; when a row matches, it reuses FillWithDataReader to turn that row into an entity.
 */
using System;
using System.Collections;
using System.Data;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public class DTOperatorDB : BaseDB<DTOperatorDB>, IDTOperator
    {
        public DTOperatorDB()
        {
            names = DTOperatorNames.Instance;
            names.AddDal(typeof(DTOperatorInfo), this);
        }

        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            var info = new DTOperatorInfo();
            info.ID = GetDataReaderItemGeneric(dr, names.GetIdName(), 0);
            info.bMaster = GetDataReaderItemGeneric(dr, "bMaster", false);
            info.tPassword = GetDataReaderItemGeneric(dr, "tPassword", String.Empty);
            info.tDesc = GetDataReaderItemGeneric(dr, "tDescOperator", String.Empty);

            return info;
        }

        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            var dtOperatorInfo = (DTOperatorInfo)info;
            var hash = new Hashtable();

            AddObj2Hash(hash, DTOperatorNames.Instance.GetIdName(), dtOperatorInfo.ID);
            AddObj2Hash(hash, "bMaster", dtOperatorInfo.bMaster);
            AddObj2Hash(hash, "tDescOperator", dtOperatorInfo.tDesc);
            AddObj2Hash(hash, "tPassword", dtOperatorInfo.tPassword);
           
            return hash;
        }

        /// <summary>
        /// Returns the first operator whose tPassword and tDescOperator both equal the arguments.
        /// With no match it returns a new, unfilled DTOperatorInfo rather than null, so a failed
        /// match is not signalled by null.
        /// </summary>
        public DTOperatorInfo CheckPasswordDT(string strName, string strPassword)
        {
            var ret = new DTOperatorInfo();
            IDbConnection connection = CreateConnection("CheckPasswordDT");
            string filter = "tPassword = @tPassword AND tDescOperator = @tDescOperator";
            // TOP 1 * limits the result to one row, so at most one operator is read even if
            // several share the same name and password.
            string txtSQLSelect = CreateSELECTExpr("tblDTOperator", "TOP 1 *", filter);
            IDbCommand sqlCommand = CreateCommand(txtSQLSelect, connection);
            AddStringParameter(sqlCommand, "@tPassword", strPassword);
            AddStringParameter(sqlCommand, "@tDescOperator", strName);
            IDataReader dr = null;
            try
            {
                dr = sqlCommand.ExecuteReader();
                if (dr.Read())
                {
                    ret = (DTOperatorInfo)FillWithDataReader(dr);
                }
                dr.Close();
                
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(connection);
            }
            return ret;
        }

        /// <summary>
        /// Each value is sent as a typed string parameter, and a null value becomes DBNull.Value so
        /// the provider receives SQL NULL.
        /// </summary>
        private static void AddStringParameter(IDbCommand command, string name, string value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = DbType.String;
            parameter.Value = (object)value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }
    }
}
