/*
 * Loads and saves a panel's entry and exit delays, reading from the view ViewHlxPanel and writing
 * to tblHlxDelays. The panel-type column picks the entity type. HLX20 holds a list of entry delays
 * in the columns EntryDelay1, EntryDelay2 and onward, while HLX40 holds one entry delay in
 * EntryDelay1. The Hashtable mapping follows the same column layout, so what is written can be
 * read back in the same shape. Only the update raises a change event.
 */
using System;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Collections;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class HlxDelaysDB : BaseDB<HlxDelaysDB>, IHlxDelays, IACComm
    {
        #region static methods

        /// <summary>
        /// Defaults passed are 30 for each entry delay and 60 for the exit delay. A panel type
        /// other than HLX20 or HLX40 leaves info null, and the ID assignment then throws
        /// NullReferenceException.
        /// </summary>
        internal static HlxDelaysInfo FillHlxDelaysWithDataReader(IDataReader dr)
        {
            HlxDelaysInfo info=null;
            switch ((eHLXPanelType)(byte)GetDataReaderItem(dr, "eHlxPanelType", (Byte)eHLXPanelType.HLX20, true))
            {
                case eHLXPanelType.HLX20:
                    info = new HlxDelays20Info();
                    // Fills slots that already exist in arrEntryDelay rather than adding new ones,
                    // so the number of columns read equals the list's starting Count. With a Count
                    // of 4, the loop reads EntryDelay1 to EntryDelay4, since the column suffix is
                    // i + 1.
                    for (int i = 0; i < ((HlxDelays20Info)info).arrEntryDelay.Count; ++i)
                    {
                        ((HlxDelays20Info)info).arrEntryDelay[i] = (Byte)GetDataReaderItem(dr, "EntryDelay" + (i + 1).ToString(), (Byte)30, true);
                       
                    }
                    break;
                case eHLXPanelType.HLX40:
                    HlxDelays40Info info40 = new HlxDelays40Info();
                    info40.wEntryDelay = (Byte)GetDataReaderItem(dr, "EntryDelay1", (Byte)30, true);
                    info=info40;
                    break;
            }

            info.ID = (int)GetDataReaderItem(dr, "PanelId", 0, true);
            info.wExitDelay = (Byte)GetDataReaderItem(dr,"wExitDelay",(Byte)60,true);
            return info;

        }
        private static System.Collections.Hashtable FillHlxDelaysToHashTable(HlxDelaysInfo info)
        {
            Hashtable myHashTable = new Hashtable();
            
            AddObj2Hash(myHashTable, "PanelId", info.ID);
            AddObj2Hash(myHashTable, "wExitDelay", info.wExitDelay);
            // An entity of any other subclass writes only PanelId and wExitDelay.
            if (info is HlxDelays20Info)
            {
                for (int i = 0; i < ((HlxDelays20Info)info).arrEntryDelay.Count; ++i)
                {
                    AddObj2Hash(myHashTable, "EntryDelay" + (i + 1).ToString(), ((HlxDelays20Info)info).arrEntryDelay[i]);
                }

            }
            else if (info is HlxDelays40Info)
                AddObj2Hash(myHashTable, "EntryDelay1", ((HlxDelays40Info)info).wEntryDelay);
            return myHashTable;
        }

        #endregion

        #region IHlxDelays Members
        /// <summary>
        /// Requests a free PanelID with 1000 as the third argument. When that returns 32001, the
        /// lookup runs again with the last argument set to true, and the second result is returned
        /// without further checks.
        /// </summary>
        public int GetFreeID()
        {
            int retId = GetID("tblHlxDelays", "PanelID", 1000, "", false);
            if (retId == 32001)
            {
                retId = GetID("tblHlxDelays", "PanelID", 1000, "", true);
            }

            return retId;
        }
        /// <summary>
        /// Returns null when the view has no row for the id.
        /// </summary>
        public HlxDelaysInfo GetHlxDelaysInfo(int id)
        {
            IDbConnection myCnn = CreateConnection("GetHlxDelaysInfo");
            string myFlt = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
            string myExpr = CreateSELECTExpr("ViewHlxPanel", myFlt);
            IDbCommand myCmd = CreateCommand(myExpr, myCnn);
            HlxDelaysInfo myInfo=null;
            IDataReader myReader=null;

            try
            {
                myReader = myCmd.ExecuteReader();
                if (myReader.Read())
                {
                    myInfo = FillHlxDelaysWithDataReader(myReader);
                }
            }
            finally
            {
                if (myReader != null)
                {
                    myReader.Close();
                }
                FreeConnection(myCnn);
            }

            return myInfo;
        }

        internal void InsertHlxDelaysInfo(HlxDelaysInfo info)
        {
            // Assigned before the Hashtable is built, so the INSERT uses the new id. The caller's
            // object keeps the new id.
            info.ID = GetFreeID();
            IDbConnection myCnn = CreateConnection("InsertHlxDelaysInfo");
            string myExpr = CreateINSERTExpr("tblHlxDelays", FillHlxDelaysToHashTable(info), true);
            try
            {
                IDbCommand myCmd = CreateCommand(myExpr, myCnn);
                myCmd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(myCnn);
            }
        }
        public void UpdateHlxDelaysInfo(HlxDelaysInfo info)
        {
            UpdateHlxDelaysInfo(info, false);                 
        }
        public void UpdateHlxDelaysInfo(HlxDelaysInfo info, bool hidden)
        {
            IDbConnection myCnn = CreateConnection("UpdateHlxDelaysInfo");
            string myFlt = FilterBuilder("PanelId", info.ID, OperatorsEnum.Equal);
            string myExpr = CreateUPDATEExpr("tblHlxDelays", myFlt, FillHlxDelaysToHashTable(info));
            try
            {
                IDbCommand myCmd = CreateCommand(myExpr, myCnn);
                myCmd.ExecuteNonQuery();

                // Raised inside try, after the UPDATE succeeds. The connection is still freed if
                // raising the event throws.
                RaiseEntityChanged(info, EntityAction.Update, hidden);
            }
            finally
            {
                FreeConnection(myCnn);
            }
        }

        /// <summary>
        /// Unlike the update, the delete raises no change event.
        /// </summary>
        internal void DeleteHlxDelaysInfo(int id)
        {
            IDbConnection myCnn = CreateConnection("DeleteHlxDelaysInfo");
            string myFlt = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
            string myExpr = CreateDELETEExpr("tblHlxDelays", myFlt);
            try
            {
                IDbCommand myCmd = CreateCommand(myExpr, myCnn);
                myCmd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(myCnn);
            }
        }
        #endregion
    }


} 
