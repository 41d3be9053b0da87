/*
 * Stores and reads rows of tblHLXDoorFirstPerson, each linking an HLX id and a door id to a
 * remote-activation type under its own IdRow key. Reads build a filter string with FilterBuilder,
 * turn it into SELECT text, run a data reader and map each row to an entity. Writes turn an entity
 * into a column-name Hashtable, run INSERT, UPDATE or DELETE text, and then raise an
 * entity-changed event. Each public method opens its own connection and frees it in a finally
 * block. A second read path uses the view ViewHLXDoorFirstPersonByPanels to wrap the same row in
 * an ACHLXLinkInfo for an AC panel.
 */
using System;
using System.Data;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Collections;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Resources = Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class HLXDoorRemoteActivationDB : BaseDB<HLXDoorRemoteActivationDB>, IHLXDoorRemoteActivation
    {
        #region static methods

        /// <summary>
        /// Maps the reader's current row. The eRemoteActivation column is unboxed as a Byte before
        /// it is widened and cast to the enum, so the stored value must come back from the reader
        /// as a byte, or the unboxing throws InvalidCastException. The entity's ID is taken from
        /// the IdRow column.
        /// </summary>
        private static HLXDoorRemoteActivationInfo FillHLXDoorRemoteActivationWithDataReader(IDataReader dr)
        {
            HLXDoorRemoteActivationInfo info = new HLXDoorRemoteActivationInfo()
                {
                    HLXId = (int)GetDataReaderItem(dr, "HLXId", 0, true),
                    DoorID = (int)GetDataReaderItem(dr, "DoorID", 0, true),
                    eRemoteActivation = (eRemoteActivationType)(Int32)(Byte)GetDataReaderItem(dr, "eRemoteActivation", eRemoteActivationType.NoAction, true),
                    ID = (int)GetDataReaderItem(dr, "IdRow", 0, true),

                    
                };

            return info;
        }
        /// <summary>
        /// baseEntity is filled from the same reader row, so the view must also expose HLXId,
        /// DoorID, eRemoteActivation and IdRow next to its own panel and door columns. The link
        /// type and the panel event text are fixed for every row, not read from the data.
        /// </summary>
        private static ACHLXLinkInfo FillHLXACLinkInfoWithDataReader(IDataReader dr)
        {
            ACHLXLinkInfo info = new ACHLXLinkInfo()
            {
                tHlxPanelDesc = (string)GetDataReaderItem(dr, "tDesc", String.Empty, true),
                tSourceDesc = (string)GetDataReaderItem(dr, "tDescDoor", String.Empty, true),
                wSlot = (Byte)GetDataReaderItem(dr, "wDoorNumber", (Byte)0, true),
                PanelACId = (int)GetDataReaderItem(dr, "IdPanel", 0, true),
                baseEntity = FillHLXDoorRemoteActivationWithDataReader(dr),
                eACHLXLinkType = eACHLXLinkType.DoorRemoteActivation,
                tACPanelEvent = Resources.EventStrings.str1_07
            };

            return info;
        }
        /// <summary>
        /// Keys are the table's column names. The same map feeds both INSERT and UPDATE, so an
        /// update also writes IdRow back with the entity's own ID.
        /// </summary>
        private static System.Collections.Hashtable FillHLXDoorRemoteActivationToHashTable(HLXDoorRemoteActivationInfo info)
        {
            Hashtable myHashTable = new Hashtable();
            AddObj2Hash(myHashTable, "HLXId", info.HLXId);
            AddObj2Hash(myHashTable, "DoorID", info.DoorID);
            AddObj2Hash(myHashTable, "eRemoteActivation", info.eRemoteActivation);
            AddObj2Hash(myHashTable, "IdRow", info.ID);
            return myHashTable;
        }

        #endregion
        #region IHLXDoorRemoteActivation Members

        /// <summary>
        /// Returns an empty array when no row has this HLXId.
        /// </summary>
        public HLXDoorRemoteActivationInfo[] GetHLXDoorRemoteActivationInfoByHLX(int id)
        {
            string myFlt = FilterBuilder("HLXId", id, OperatorsEnum.Equal);
            return GetHLXDoorRemoteActivationDBInfo(myFlt);
        }
        /// <summary>
        /// Returns every row for the door as an array, which is empty when no row matches.
        /// </summary>
        public HLXDoorRemoteActivationInfo[] GetHLXDoorRemoteActivationInfoLinkByDoor(int id)
        {
            string myFlt = FilterBuilder("DoorID", id, OperatorsEnum.Equal);
            return GetHLXDoorRemoteActivationDBInfo(myFlt);
        }

        /// <summary>
        /// Only the first row read is used, since IdRow is the row key. The method returns null
        /// when nothing matches.
        /// </summary>
        public HLXDoorRemoteActivationInfo GetHLXDoorRemoteActivationInfoLinkByID(int id)
        {
            string myFlt = FilterBuilder("IdRow", id, OperatorsEnum.Equal);
            IDbConnection myCnn = CreateConnection("GetHLXDoorRemoteActivationInfoLinkByID");
            string myExpr = CreateSELECTExpr("tblHLXDoorFirstPerson", myFlt);
            IDbCommand myComm = CreateCommand(myExpr, myCnn);
            IDataReader myReader =null;
            // The return sits inside try, so the finally block still closes the reader and frees
            // the connection after the row is mapped, and also when the read throws.
            try{
            myReader = myComm.ExecuteReader();
            return myReader.Read() ? FillHLXDoorRemoteActivationWithDataReader(myReader) : null;
            }
           finally
            {
                if (myReader != null)
                {
                    myReader.Close();
                }
                FreeConnection(myCnn);
            }
        }


        /// <summary>
        /// Shared by the lookups and by DeleteHLXDoorRemoteActivationInfos. All rows are copied
        /// into a list before the finally block runs, so no entity depends on the reader once it is
        /// closed.
        /// </summary>
        private HLXDoorRemoteActivationInfo[] GetHLXDoorRemoteActivationDBInfo(string flt)
        {
            IDbConnection myCnn = CreateConnection("GetHLXDoorRemoteActivationDBInfo");
            string myExpr = CreateSELECTExpr("tblHLXDoorFirstPerson", flt);
            IDbCommand myCmd = CreateCommand(myExpr, myCnn);

            List<HLXDoorRemoteActivationInfo> retArr = new List<HLXDoorRemoteActivationInfo>();
            IDataReader myReader = null;
            try
            {
                myReader = myCmd.ExecuteReader();
                while (myReader.Read())
                {
                    retArr.Add(FillHLXDoorRemoteActivationWithDataReader(myReader));
                }
                return retArr.ToArray();
            }
            finally
            {
                if (myReader != null)
                {
                    myReader.Close();
                }

                FreeConnection(myCnn);
            }

        }
        /// <summary>
        /// Returns a materialised array even though the type is IEnumerable. A lazy iterator would
        /// instead run after FreeConnection had released the connection.
        /// </summary>
        internal IEnumerable<ACHLXLinkInfo> GetHLXDoorRemoteActivationInfosByACPanel(int panelId)
        {
            IDbConnection myCnn = CreateConnection("GetHLXDoorRemoteActivationInfosByACPanel");
            string myFlt = FilterBuilder("IdPanel", panelId, OperatorsEnum.Equal);
            string myExpr = CreateSELECTExpr("ViewHLXDoorFirstPersonByPanels", myFlt);
            IDbCommand myCmd = CreateCommand(myExpr, myCnn);

            List<ACHLXLinkInfo> retArr = new List<ACHLXLinkInfo>();
            IDataReader myReader = null;
            try
            {
                myReader = myCmd.ExecuteReader();
                while (myReader.Read())
                {
                    retArr.Add(FillHLXACLinkInfoWithDataReader(myReader));
                }
                return retArr.ToArray();
            }
            finally
            {
                if (myReader != null)
                {
                    myReader.Close();
                }

                FreeConnection(myCnn);
            }

        }

        /// <summary>
        /// Asks the base class for a free IdRow value in tblHLXDoorFirstPerson.
        /// InsertHLXDoorRemoteActivationInfo relies on it to key each new row.
        /// </summary>
        public int GetFreeID()
        {
            return GetID("tblHLXDoorFirstPerson", "IdRow", int.MaxValue, "", false);
        }

        public HLXDoorRemoteActivationInfo InsertHLXDoorRemoteActivationInfo(HLXDoorRemoteActivationInfo info)
        {
            IDbConnection myCnn = CreateConnection("InsertHLXDoorRemoteActivationInfo");
            try
            {
                // Any ID the caller set is overwritten. The caller's own object is changed and
                // then returned.
                info.ID = GetFreeID();
                string myExpr = CreateINSERTExpr("tblHLXDoorFirstPerson", FillHLXDoorRemoteActivationToHashTable(info), false);
                IDbCommand myCmd = CreateCommand(myExpr, myCnn);
                myCmd.ExecuteNonQuery();
                // Runs only after ExecuteNonQuery returns without throwing, so a failed insert
                // raises no event.
                RaiseEntityChanged(info, EntityAction.Insert, false);
                return info;
            }
            finally
            {
                FreeConnection(myCnn);
            }
        }
        /// <summary>
        /// Inserts one entity at a time, each with its own connection and new ID. If one insert
        /// throws, the earlier rows stay stored and the later ones are never tried.
        /// </summary>
        public void InsertHLXDoorRemoteActivationInfos(HLXDoorRemoteActivationInfo[] infos)
        {
            foreach (HLXDoorRemoteActivationInfo info in infos)
            {
                InsertHLXDoorRemoteActivationInfo(info);
            }
        }

        public void UpdateHLXDoorRemoteActivationInfo(HLXDoorRemoteActivationInfo info)
        {
            IDbConnection myCnn = CreateConnection("UpdateHLXDoorRemoteActivationInfo");
            try
            {
                // Matches on IdRow only. If no row has this ID, the UPDATE changes nothing, but
                // the event is still raised.
                string myFlt = FilterBuilder("IdRow", info.ID, OperatorsEnum.Equal);
                string myExpr = CreateUPDATEExpr("tblHLXDoorFirstPerson", myFlt, FillHLXDoorRemoteActivationToHashTable(info));
                IDbCommand myCmd = CreateCommand(myExpr, myCnn);
                myCmd.ExecuteNonQuery();
                RaiseEntityChanged(info, EntityAction.Update, false);
            }
            finally
            {
                FreeConnection(myCnn);
            }
        }
       
        public void DeleteHLXDoorRemoteActivationInfoDoorId(int id)
        {
            string myFlt = FilterBuilder("DoorId", id, OperatorsEnum.Equal);
            DeleteHLXDoorRemoteActivationInfos(myFlt);
        }
        public void DeleteHLXDoorRemoteActivationInfoHLXId(int id)
        {
            string myFlt = FilterBuilder("HLXId", id, OperatorsEnum.Equal);
            DeleteHLXDoorRemoteActivationInfos(myFlt);
        }
        public void DeleteHLXDoorRemoteActivationInfoById(int id)
        {
            string myFlt = FilterBuilder("IdRow", id, OperatorsEnum.Equal);
            DeleteHLXDoorRemoteActivationInfos(myFlt);
        }
        /// <summary>
        /// Reads the matching rows before deleting them, so the event carries the entities as they
        /// were. The read and the delete use separate connections.
        /// </summary>
        private void DeleteHLXDoorRemoteActivationInfos(string flt)
        {
            HLXDoorRemoteActivationInfo[] deletedExpirationInfo = GetHLXDoorRemoteActivationDBInfo(flt);
            IDbConnection myCnn = CreateConnection("DeleteHLXDoorRemoteActivationInfos");
            string myExpr = CreateDELETEExpr("tblHLXDoorFirstPerson", flt);
            try
            {
                IDbCommand myCmd = CreateCommand(myExpr, myCnn);
                myCmd.ExecuteNonQuery();
                // The event is skipped when the filter matched no rows.
                if (deletedExpirationInfo.Length > 0)
                    RaiseEntityChanged(deletedExpirationInfo, EntityAction.Delete, false, false);
            }
            finally
            {
                FreeConnection(myCnn);
            }
        }

        #endregion
    }

}
