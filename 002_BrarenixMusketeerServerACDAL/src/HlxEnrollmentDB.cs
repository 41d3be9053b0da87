/*
 * Loads, stores, updates and deletes the enrollment of an HLX panel: one tblHlxEnrollment row
 * keyed by PanelId, plus any number of tblHlxRFID rows for its enrolled devices. Reading goes
 * through the ViewHlxPanel view. After that, GetRfIDs opens a second connection and sorts each
 * device row into the matching collection of the panel object. Writing walks the five device
 * collections and issues one statement per item, storing the item's position as RFIDnum and its
 * kind as RFIDtype; GetRfIDs uses exactly these two values to put the device back in the same
 * slot. Each method creates its own connection and frees it in a finally block.
 */
using System;
using System.Collections;
using System.Data;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class HlxEnrollmentDB: BaseDB<HlxEnrollmentDB>, IHlxEnrollment, IACComm
    {
        #region Private Methods
        /// <summary>
        /// Picks the concrete enrollment class from the eHlxPanelType byte column, passing 1 as the
        /// fallback value to GetDataReaderItem. It then fills only the fields both panel types
        /// share; the device collections are left for GetRfIDs to fill.
        /// </summary>
        internal static HlxEnrollmentInfo FillHlxEnrollmentWithDataReader(IDataReader dr)
        {
            HlxEnrollmentInfo ret = null;
            // The value is unboxed as Byte before the enum cast because unboxing must name the
            // exact stored type; a value boxed as int would make this cast throw
            // InvalidCastException.
            eHLXPanelType ePnl = (eHLXPanelType)(Byte)GetDataReaderItem(dr, "eHlxPanelType", (Byte)1);
            switch (ePnl)
            {
                case eHLXPanelType.HLX20:
                    ret = new Enrollment20Info();
                    break;
                case eHLXPanelType.HLX40:
                    ret = new Enrollment40Info();
                    break;
            }

            
            ret.bDetectorState = (Boolean)GetDataReaderItem(dr, "bDetectorState", false);

            ret.ID = (int)GetDataReaderItem(dr, "PanelId", 0);
            
            return ret;
        }

        /// <summary>
        /// Only PanelId and bDetectorState go into the panel row. The panel type is not among these
        /// columns, and device data is written to tblHlxRFID separately.
        /// </summary>
        static Hashtable FillHlxEnrollmentToHashTable(HlxEnrollmentInfo info)
        {
            Hashtable hashtable = new Hashtable();

            AddObj2Hash(hashtable, "PanelId", info.ID);
            AddObj2Hash(hashtable, "bDetectorState", info.bDetectorState);

            return hashtable;
        }
                
        /// <summary>
        /// Shared reader for devices that carry no extra settings (keypads, repeaters and wired
        /// sirens): it reads only the owning panel, the RFIDid key and the iRFID code.
        /// </summary>
        static HlxRFIDInfo FillRFIDWithDataReader(IDataReader dr)
        {
            HlxRFIDInfo ret = new HlxRFIDInfo();
            ret.PanelId = (int)GetDataReaderItem(dr, "PanelId", 0);
            // RFIDid is stored as a 64-bit value, so it is unboxed as long first and then narrowed
            // to int for the entity's ID.
            ret.ID = (int)(long)GetDataReaderItem(dr, "RFIDid", (long)0);
            ret.iRFID = (int)GetDataReaderItem(dr, "iRFID", 0);
            return ret;
        }

        /// <summary>
        /// Builds the column set for one tblHlxRFID row. num becomes RFIDnum, the slot index that
        /// GetRfIDs later uses to place the device, and type tells GetRfIDs which collection the
        /// device belongs to. RFIDid is not among the columns, so updates never change it and
        /// inserts do not set it.
        /// </summary>
        static Hashtable FillRFIDToHashTable(HlxRFIDInfo info, int num, RFIDType type)
        {
            Hashtable hashtable = new Hashtable();

            AddObj2Hash(hashtable, "PanelId", info.PanelId);
            AddObj2Hash(hashtable, "iRFID", info.iRFID);
            AddObj2Hash(hashtable, "RFIDtype", type);
            AddObj2Hash(hashtable, "RFIDnum", num);

            return hashtable;
        }

        static DetectorInfo FillDetectorWithDataReader(IDataReader dr)
        {
            DetectorInfo ret = new DetectorInfo();
            ret.PanelId = (int)GetDataReaderItem(dr, "PanelId", 0);
            ret.ID = (int)(long)GetDataReaderItem(dr, "RFIDid", (long)0);
            ret.iRFID = (int)GetDataReaderItem(dr, "iRFID", 0);
            ret.eDetectorType = (eDetectorType)(byte)GetDataReaderItem(dr, "eDetectorType", (byte)eDetectorType.None);
            return ret;
        }

        /// <summary>
        /// Same layout as FillRFIDToHashTable, with RFIDtype fixed to Detector and the detector
        /// kind added.
        /// </summary>
        static Hashtable FillDetectorToHashTable(DetectorInfo info, int num)
        {
            Hashtable hashtable = new Hashtable();

            AddObj2Hash(hashtable, "PanelId", info.PanelId);
            AddObj2Hash(hashtable, "iRFID", info.iRFID);
            AddObj2Hash(hashtable, "RFIDtype", RFIDType.Detector);
            AddObj2Hash(hashtable, "eDetectorType", info.eDetectorType);
            AddObj2Hash(hashtable, "RFIDnum", num);

            return hashtable;
        }

        static RemoteControlInfo FillRemoteControlWithDataReader(IDataReader dr)
        {
            RemoteControlInfo ret = new RemoteControlInfo();
            ret.PanelId = (int)GetDataReaderItem(dr, "PanelId", 0);
            ret.ID = (int)(long)GetDataReaderItem(dr, "RFIDid", (long)0);
            ret.iRFID = (int)GetDataReaderItem(dr, "iRFID", 0);
            // Each button mapping is stored as a byte; it is unboxed as byte, widened to int and
            // then cast to the enum.
            ret.ePanicButton = (eRemoteFunction)(int)(byte)GetDataReaderItem(dr, "ePanicButton", (byte)eRemoteFunction.Default);
            ret.eOffButton = (eRemoteFunction)(int)(byte)GetDataReaderItem(dr, "eOffButton", (byte)eRemoteFunction.Default);
            ret.eOnButton = (eRemoteFunction)(int)(byte)GetDataReaderItem(dr, "eOnButton", (byte)eRemoteFunction.Default);
            ret.eHomeButton = (eRemoteFunction)(int)(byte)GetDataReaderItem(dr, "eHomeButton", (byte)eRemoteFunction.Default);
            ret.eStatusButton = (eStatusFunction)(int)(byte)GetDataReaderItem(dr, "eStatusButton", (byte)eStatusFunction.Default);
            
            return ret;
        }

        /// <summary>
        /// RFIDtype is fixed to RemoteControl so that GetRfIDs routes the row back into
        /// RemoteControls; the five button mappings are stored alongside it.
        /// </summary>
        static Hashtable FillRemoteControlToHashTable(RemoteControlInfo info, int num)
        {
            Hashtable hashtable = new Hashtable();

            AddObj2Hash(hashtable, "PanelId", info.PanelId);
            AddObj2Hash(hashtable, "iRFID", info.iRFID);
            AddObj2Hash(hashtable, "RFIDtype", RFIDType.RemoteControl);
            AddObj2Hash(hashtable, "ePanicButton", info.ePanicButton);
            AddObj2Hash(hashtable, "eOffButton", info.eOffButton);
            AddObj2Hash(hashtable, "eOnButton", info.eOnButton);
            AddObj2Hash(hashtable, "eHomeButton", info.eHomeButton);
            AddObj2Hash(hashtable, "eStatusButton", info.eStatusButton);
            AddObj2Hash(hashtable, "RFIDnum", num);

            return hashtable;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns null when no ViewHlxPanel row has this PanelId; otherwise it builds the panel
        /// from the first row and then fills in its devices.
        /// </summary>
        public HlxEnrollmentInfo GetHlxEnrollmentInfo(int id)
        {
            IDbConnection connection = CreateConnection("GetHlxEnrollmentInfo");
            string sFilter = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
            string sSelect = CreateSELECTExpr("ViewHlxPanel", sFilter);

            IDbCommand command = CreateCommand(sSelect, connection);

            HlxEnrollmentInfo result = null;
            IDataReader dr = null;

            try
            {
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    result = FillHlxEnrollmentWithDataReader(dr);
                    // GetRfIDs runs on its own connection, so it can query while this reader is
                    // still open.
                    GetRfIDs(result);
                }
            }
            finally
            {
                if (dr != null)    dr.Close();
                FreeConnection(connection);
            }

            return result;
        }

        /// <summary>
        /// Reads every tblHlxRFID row of the panel and writes each one into the collection named by
        /// its RFIDtype, at the index stored in RFIDnum. Rows with any other RFIDtype value are
        /// skipped. Example: a row with RFIDtype RemoteControl and RFIDnum 3 replaces
        /// info.RemoteControls[3].
        /// </summary>
        internal void GetRfIDs(HlxEnrollmentInfo info)
        {
            IDbConnection connection = CreateConnection("GetRfIDs");
            IDataReader dr = null;
            try
            {
                string sFilter = FilterBuilder("PanelId", info.ID, OperatorsEnum.Equal);
                string sSelect = CreateSELECTExpr("tblHlxRFID", sFilter);
                IDbCommand command = CreateCommand(sSelect, connection);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    switch ((RFIDType)(byte)GetDataReaderItem(dr, "RFIDtype", (byte)0))
                    {
                        case RFIDType.Detector:
                            // RFIDnum is unboxed as a byte here, so stored slot indexes have to
                            // fit in 0 to 255.
                            info.Detectors[(byte)GetDataReaderItem(dr, "RFIDnum", (byte)0)] = FillDetectorWithDataReader(dr);
                            break;
                        case RFIDType.RemoteControl:
                            info.RemoteControls[(byte)GetDataReaderItem(dr, "RFIDnum", (byte)0)] = FillRemoteControlWithDataReader(dr);
                            break;
                        case RFIDType.RemoteKeypad:
                            info.RemoteKeypad[(byte)GetDataReaderItem(dr, "RFIDnum", (byte)0)] = FillRFIDWithDataReader(dr);
                            break;
                        case RFIDType.Repeater:
                            info.Repeaters[(byte)GetDataReaderItem(dr, "RFIDnum", (byte)0)] = FillRFIDWithDataReader(dr);
                            break;
                        case RFIDType.WireSirens:
                            info.WireSirens[(byte)GetDataReaderItem(dr, "RFIDnum", (byte)0)] = FillRFIDWithDataReader(dr);
                            break;
                    }
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(connection);
            }
        }
        
        /// <summary>
        /// Writes the panel row first, then one tblHlxRFID row per device, in the order detectors,
        /// remote controls, keypads, repeaters, sirens. The loop index i is stored as RFIDnum, so a
        /// device at Detectors[2] is written with RFIDnum 2 and read back into the same slot. The
        /// statements run one by one on the same connection with no transaction, so an exception
        /// partway through leaves the rows already written in place.
        /// </summary>
        internal void InsertHlxEnrollmentInfo(HlxEnrollmentInfo info)
        {
            IDbConnection connection = CreateConnection("InsertHlxEnrollmentInfo");
            string sSelect = CreateINSERTExpr("tblHlxEnrollment", FillHlxEnrollmentToHashTable(info), true);

            try
            {
                IDbCommand command = CreateCommand(sSelect, connection);
                command.ExecuteNonQuery();

                for (int i = 0; i < info.Detectors.Count; i++)
                {
                    sSelect = CreateINSERTExpr("tblHlxRFID", FillDetectorToHashTable(info.Detectors[i], i), false);
                    command = CreateCommand(sSelect, connection);
                    command.ExecuteNonQuery();
                }

                for (int i = 0; i < info.RemoteControls.Count; i++)
                {
                    sSelect = CreateINSERTExpr("tblHlxRFID", FillRemoteControlToHashTable(info.RemoteControls[i], i), false);
                    command = CreateCommand(sSelect, connection);
                    command.ExecuteNonQuery();
                }

                for (int i = 0; i < info.RemoteKeypad.Count; i++)
                {
                    sSelect = CreateINSERTExpr("tblHlxRFID", FillRFIDToHashTable(info.RemoteKeypad[i], i, RFIDType.RemoteKeypad), false);
                    command = CreateCommand(sSelect, connection);
                    command.ExecuteNonQuery();
                }

                for (int i = 0; i < info.Repeaters.Count; i++)
                {
                    sSelect = CreateINSERTExpr("tblHlxRFID", FillRFIDToHashTable(info.Repeaters[i], i, RFIDType.Repeater), false);
                    command = CreateCommand(sSelect, connection);
                    command.ExecuteNonQuery();
                }

                for (int i = 0; i < info.WireSirens.Count; i++)
                {
                    sSelect = CreateINSERTExpr("tblHlxRFID", FillRFIDToHashTable(info.WireSirens[i], i, RFIDType.WireSirens), false);
                    command = CreateCommand(sSelect, connection);
                    command.ExecuteNonQuery();
                }
            }

            finally
            {
                FreeConnection(connection);
            }
        }

        /// <summary>
        /// Update that passes hidden as false to the change notification.
        /// </summary>
        public void UpdateHlxEnrollmentInfo(HlxEnrollmentInfo info)
        {
            UpdateHlxEnrollmentInfo(info, false);
        }

        /// <summary>
        /// Rewrites the panel row, then updates each device row found by its RFIDid. A device whose
        /// ID matches no row changes nothing, because no insert is made here. RFIDnum is rewritten
        /// from the item's current position, so reordering a collection moves devices between
        /// slots. The change event is raised only after every statement has succeeded; an exception
        /// skips it.
        /// </summary>
        public void UpdateHlxEnrollmentInfo(HlxEnrollmentInfo info, bool hidden)
        {
            IDbConnection connection = CreateConnection("UpdateHlxEnrollmentInfo");
            string sFilter = FilterBuilder("PanelId", info.ID, OperatorsEnum.Equal);
            string sSelect = CreateUPDATEExpr("tblHlxEnrollment", sFilter, FillHlxEnrollmentToHashTable(info));

            try
            {
                IDbCommand command = CreateCommand(sSelect, connection);
                command.ExecuteNonQuery();

                for (int i = 0; i < info.Detectors.Count; i++)
                {
                    sFilter = FilterBuilder("RFIDid", info.Detectors[i].ID, OperatorsEnum.Equal);
                    sSelect = CreateUPDATEExpr("tblHlxRFID", sFilter, FillDetectorToHashTable(info.Detectors[i], i));
                    command = CreateCommand(sSelect, connection);
                    command.ExecuteNonQuery();
                }

                for (int i = 0; i < info.RemoteControls.Count; i++)
                {
                    sFilter = FilterBuilder("RFIDid", info.RemoteControls[i].ID, OperatorsEnum.Equal);
                    sSelect = CreateUPDATEExpr("tblHlxRFID", sFilter, FillRemoteControlToHashTable(info.RemoteControls[i], i));
                    command = CreateCommand(sSelect, connection);
                    command.ExecuteNonQuery();
                }

                for (int i = 0; i < info.RemoteKeypad.Count; i++)
                {
                    sFilter = FilterBuilder("RFIDid", info.RemoteKeypad[i].ID, OperatorsEnum.Equal);
                    sSelect = CreateUPDATEExpr("tblHlxRFID", sFilter, FillRFIDToHashTable(info.RemoteKeypad[i], i, RFIDType.RemoteKeypad));
                    command = CreateCommand(sSelect, connection);
                    command.ExecuteNonQuery();
                }

                for (int i = 0; i < info.Repeaters.Count; i++)
                {
                    sFilter = FilterBuilder("RFIDid", info.Repeaters[i].ID, OperatorsEnum.Equal);
                    sSelect = CreateUPDATEExpr("tblHlxRFID", sFilter, FillRFIDToHashTable(info.Repeaters[i], i, RFIDType.Repeater));
                    command = CreateCommand(sSelect, connection);
                    command.ExecuteNonQuery();
                }

                for (int i = 0; i < info.WireSirens.Count; i++)
                {
                    sFilter = FilterBuilder("RFIDid", info.WireSirens[i].ID, OperatorsEnum.Equal);
                    sSelect = CreateUPDATEExpr("tblHlxRFID", sFilter, FillRFIDToHashTable(info.WireSirens[i], i, RFIDType.WireSirens));
                    command = CreateCommand(sSelect, connection);
                    command.ExecuteNonQuery();
                }

                RaiseEntityChanged(info, EntityAction.Update, hidden);
            }

            finally
            {
                FreeConnection(connection);
            }
        }

        /// <summary>
        /// The same PanelId filter serves both tables. The panel row is removed first and then all
        /// its device rows, so if the first delete throws, the device rows stay.
        /// </summary>
        internal void DeleteHlxEnrollmentInfo(int id)
        {
            IDbConnection connection = CreateConnection("DeleteHlxEnrollmentInfo");
            string sFilter = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
            string sSelect = CreateDELETEExpr("tblHlxEnrollment", sFilter);

            try
            {
                IDbCommand command = CreateCommand(sSelect, connection);
                command.ExecuteNonQuery();

                sSelect = CreateDELETEExpr("tblHlxRFID", sFilter);
                command = CreateCommand(sSelect, connection);
                command.ExecuteNonQuery();
            }

            finally
            {
                FreeConnection(connection);
            }
        }
        #endregion
    }
}
