/*
 * Reads and writes an HLX panel's siren settings, keyed by PanelId. Reads come from ViewHlxPanel,
 * while insert, update and delete target tblHlxSirens; the reader mapping and
 * FillHlxSirensToHashTable must therefore agree on column names. Insert first takes an ID from
 * GetFreeID and overwrites the caller's ID. Each call opens its own connection and frees it in
 * finally, and only the update raises an entity-changed event.
 */
using System.Collections;
using System.Data;

using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Server.ACDAL
{
    using Brarenix.Musketeer.Shared.ACCSInterface;

    ///<summary>
    /// class HlxSirensDB 
    ///</summary> 
    public sealed class HlxSirensDB : BaseDB<HlxSirensDB>, IHlxSirens
    {
        #region Internal methods

        ///<summary>
        /// Method FillHlxSirensWithDataReader
        ///</summary> 
        internal static HlxSirensInfo FillHlxSirensWithDataReader(IDataReader dr)
        {
            
            // The explicit casts unbox. iSirenMinutes and the enum columns must arrive as boxed
            // byte and the two flags as boxed bool, or the cast throws InvalidCastException.
            HlxSirensInfo info = new HlxSirensInfo { ID = (int)GetDataReaderItem(dr, "PanelId", default(int)), 
                                                        eSirenMode = (eSirenMode)(byte)GetDataReaderItem(dr, "eSirenMode", default(byte)),
                                                        iSirenMinutes = (byte)GetDataReaderItem(dr, "iSirenMinutes", default(byte)),
                                                        eSirenRelay = (eSirenRelay)(byte)GetDataReaderItem(dr, "eSirenRelay", default(byte)), 
                                                        bInternalSiren = (bool)GetDataReaderItem(dr, "bInternalSiren", default(bool)),
                                                        
                                                        bWiredSiren = (bool)GetDataReaderItem(dr, "bWiredSiren", default(bool))
                                                        
                                                         
                                                    };
            
            

            return info;
        }



        ///<summary>
        /// Method FillHlxSirensToHashTable
        ///</summary> 
        private static Hashtable FillHlxSirensToHashTable(HlxSirensInfo info)
        {
            Hashtable hash = new Hashtable();
            AddObj2Hash(hash, "PanelId", info.ID);
            AddObj2Hash(hash, "eSirenMode", info.eSirenMode);
            AddObj2Hash(hash, "iSirenMinutes", info.iSirenMinutes);
            AddObj2Hash(hash, "eSirenRelay", info.eSirenRelay);
            AddObj2Hash(hash, "bInternalSiren", info.bInternalSiren);
            AddObj2Hash(hash, "bWiredSiren", info.bWiredSiren);





            return hash;
        }

        #endregion
        #region Public methods

        #region InfoToDB

        public int GetFreeID()
        {
            // Asks GetID for an ID in column PanelID with 1000 as its numeric argument and false
            // as the last flag. If that yields 32001, the call is repeated with the last flag
            // true, and the second result is returned whatever it is; any other first result is
            // returned as is.
            int id = GetID("tblHlxSirens", "PanelID", 1000, "", false);
           
            if (id == 32001)
            {
                id = GetID("tblHlxSirens", "PanelID", 1000, "", true);
            }
            return id;
        }
        ///<summary>
        /// Method GetHlxSirensInfo
        ///</summary> 
        public HlxSirensInfo GetHlxSirensInfo(int id)
        {
            IDbConnection conn = CreateConnection("GetHlxSirensInfo");
            
            string flt = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
            string sql = CreateSELECTExpr("ViewHlxPanel", flt);

            IDbCommand cmnd = CreateCommand(sql, conn);
            HlxSirensInfo info = null;
            IDataReader dr = null;
            try
            {
                dr = cmnd.ExecuteReader();

                // Only the first matching row is read; when the panel has no row in the view, the
                // method returns null.
                if (dr.Read())
                {
                    info = FillHlxSirensWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(conn);
            }

            return info;
        }

        ///<summary>
        /// Method InsertHlxSirensInfo
        ///</summary> 
        internal void InsertHlxSirensInfo(HlxSirensInfo info)
        {
            // The ID is taken before the connection is opened and replaces the entity's previous
            // ID, so the caller's object carries the new key after the insert.
            info.ID = GetFreeID();
            IDbConnection conn = CreateConnection("InsertHlxSirensInfo");
            string sql = CreateINSERTExpr("tblHlxSirens", FillHlxSirensToHashTable(info), true);
            try
            {
                IDbCommand cmnd = CreateCommand(sql, conn);
                cmnd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        ///<summary>
        /// Method UpdateHlxSirensInfo
        ///</summary> 
        public void UpdateHlxSirensInfo(HlxSirensInfo info)
        {
            this.UpdateHlxSirensInfo(info, false);
        }
        /// <summary>
        /// The hidden flag goes to RaiseEntityChanged, and the one-argument overload passes false.
        /// All six columns, PanelId included, are rewritten from the entity.
        /// </summary>
        public void UpdateHlxSirensInfo(HlxSirensInfo info, bool hidden)
        {
            IDbConnection conn = CreateConnection("UpdateHlxSirensInfo");

            string flt = FilterBuilder("PanelId", info.ID, OperatorsEnum.Equal);

            string sql = CreateUPDATEExpr("tblHlxSirens", flt, FillHlxSirensToHashTable(info));

            try
            {
                IDbCommand cmnd = CreateCommand(sql, conn);
                cmnd.ExecuteNonQuery();
                RaiseEntityChanged(info, EntityAction.Update, hidden);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        ///<summary>
        /// Method DeleteHlxSirensInfo
        ///</summary> 
        internal void DeleteHlxSirensInfo(int id)
        {
            IDbConnection conn = CreateConnection("DeleteHlxSirensInfo");

            // Removes the panel's row from tblHlxSirens without raising an entity-changed event.
            string flt = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
            string sql = CreateDELETEExpr("tblHlxSirens", flt);

            try
            {
                IDbCommand cmnd = CreateCommand(sql, conn);
                cmnd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }
        #endregion

        #endregion
    }

}
