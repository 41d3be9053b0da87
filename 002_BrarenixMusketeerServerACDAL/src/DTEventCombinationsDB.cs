/*
 * Maps DTEventCombinationsInfo entities to rows and deletes individual combinations. The
 * constructor binds the DTEventCombinationsNames singleton and registers this instance for
 * DTEventCombinationsInfo. FillWithDataReader and FillToHashTable mirror each other column by
 * column, with tDesc stored in tDTDesc and IsActive in bIsActive. DeleteEventCombinations runs its
 * own DELETE and reports the outcome as a bool instead of throwing.
 */
using System;
using System.Collections;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Data;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public class DTEventCombinationsDB : BaseDB<DTEventCombinationsDB>, IDTEventCombinations
    {
        public DTEventCombinationsDB()
        {
            names = DTEventCombinationsNames.Instance;
            names.AddDal(typeof(DTEventCombinationsInfo), this);
        }

        public override BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            DTEventCombinationsInfo dteinf = new DTEventCombinationsInfo();
            dteinf.ID = GetDataReaderItemGeneric<int>(dr, names.GetIdName(), 0, true);

            dteinf.tDTEventCombination = GetDataReaderItemGeneric<string>(dr, "tDTEventCombination", string.Empty, true);

            dteinf.tDesc = GetDataReaderItemGeneric<string>(dr, "tDTDesc", string.Empty, true);

            dteinf.eventName = GetDataReaderItemGeneric<string>(dr, "eventName", string.Empty, true);

            dteinf.IsActive = GetDataReaderItemGeneric<bool>(dr, "bIsActive", true, true);
           
            return dteinf;
        }

        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            DTEventCombinationsInfo dteinfo = (DTEventCombinationsInfo)info;
            Hashtable hash = new Hashtable();

            AddObj2Hash(hash, DTEventCombinationsNames.Instance.GetIdName(), dteinfo.ID); 
            AddObj2Hash(hash, "tDTEventCombination", dteinfo.tDTEventCombination); 

            AddObj2Hash(hash, "tDTDesc", dteinfo.tDesc);

            AddObj2Hash(hash, "eventName", dteinfo.eventName);
            AddObj2Hash(hash, "bIsActive", dteinfo.IsActive);
          
    
            return hash;
        }

        /// <summary>
        /// Returns false both for a null argument and for any exception thrown while deleting, so
        /// callers cannot tell the two apart. True means the command ran, even if it matched no
        /// rows.
        /// </summary>
        internal bool DeleteEventCombinations(DTEventCombinationsInfo eventCombination)
        {
            IDbConnection con = null;
            try
            {

                if (eventCombination == null) return false;

                con = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
                // eventCombination.ID is compared with IdDTWallet, so the entity's ID acts as the
                // wallet id here. The combination text goes in as the @tDTEventCombination
                // parameter. A null tDTEventCombination makes ToString throw, and the catch turns
                // that into false.
                string expr = "DELETE  dbo.tblDTEventCombinations WHERE (IdDTWallet = " + eventCombination.ID.ToString() + " AND tDTEventCombination = @tDTEventCombination )";
                IDbCommand cmd = CreateCommand(expr, con);
                IDbDataParameter param = cmd.CreateParameter();
                param.ParameterName = "@tDTEventCombination";
                param.Value = eventCombination.tDTEventCombination.ToString();
                cmd.Parameters.Add(param);
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                FreeConnection(con);
            }
        }

    }
}
