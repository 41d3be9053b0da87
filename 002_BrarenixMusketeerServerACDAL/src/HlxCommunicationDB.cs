/*
 * Loads and saves the communication settings of an HLX panel, reading from the view ViewHlxPanel
 * and writing to tblHlxCommunication. A read maps the row's scalar fields and then attaches the
 * central station, GPRS, private reporting and pager reporting settings, each fetched by panel id
 * through its own DB class. Miscellaneous settings are mapped from the same view row. An update
 * writes this table first, then hands each nested part to its own class, and raises the change
 * event last. Insert and delete touch only tblHlxCommunication and raise no event.
 */
using System;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Collections;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class HlxCommunicationDB : BaseDB<HlxCommunicationDB>, IHlxCommunication, IACComm
    {
        #region static methods

        /// <summary>
        /// The panel-type column picks the concrete type, and both known types build an
        /// HlxCommunicationInfo. Any other value leaves info null, so the assignments below throw
        /// NullReferenceException.
        /// </summary>
        internal static AbstractHlxCommunicationInfo FillHlxCommunicationWithDataReader(IDataReader dr)
        {
            AbstractHlxCommunicationInfo info=null;
            switch ((eHLXPanelType)(Byte)GetDataReaderItem(dr, "eHlxPanelType", (Byte)eHLXPanelType.HLX20, true))
            {
                case eHLXPanelType.HLX20:
                    info = new HlxCommunicationInfo();
                    break;
                case eHLXPanelType.HLX40:
                    info = new HlxCommunicationInfo();
                    break;
            }
          

            info.ID = (Int32)GetDataReaderItem(dr, "PanelId", 0, true);
            info.tPanelPhone = (String)GetDataReaderItem(dr, "tPanelPhone", String.Empty, true);
            // The column is unboxed as a Byte and widened before the enum cast, with S30 as the
            // default value.
            info.eVoiceTimeout = (eVoiceTimeout)(Int32)(Byte)GetDataReaderItem(dr, "eVoiceTimeout", (Byte)eVoiceTimeout.S30, true);
            info.bTwoWayVoice = (Boolean)GetDataReaderItem(dr, "bTwoWayVoice", false, true);
            info.eDialingMethod = (eHlxDialingMethod)(Int32)(Byte)GetDataReaderItem(dr, "eDialingMethod", (Byte)eHlxDialingMethod.Tone, true);

            return info;

        }
        /// <summary>
        /// Holds only the five scalar columns of tblHlxCommunication. The nested settings are saved
        /// by their own classes in UpdateHlxCommunicationInfo.
        /// </summary>
        private static System.Collections.Hashtable FillHlxCommunicationToHashTable(AbstractHlxCommunicationInfo info)
        {
            Hashtable myHashTable = new Hashtable();

            AddObj2Hash(myHashTable, "PanelId", info.ID);
            AddObj2Hash(myHashTable, "tPanelPhone", info.tPanelPhone);
            AddObj2Hash(myHashTable, "eVoiceTimeout", info.eVoiceTimeout);
            AddObj2Hash(myHashTable, "bTwoWayVoice", info.bTwoWayVoice);
            AddObj2Hash(myHashTable, "eDialingMethod", info.eDialingMethod);
            return myHashTable;
        }
        #endregion
        #region public methods

        /// <summary>
        /// Returns null when the view has no row for the panel.
        /// </summary>
        public AbstractHlxCommunicationInfo GetHlxCommunicationInfo(int id)
        {
            IDbConnection myCnn = CreateConnection("GetHlxCommunicationInfo");
            string myFlt = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
            string myExpr = CreateSELECTExpr("ViewHlxPanel", myFlt);
            IDbCommand myCmd = CreateCommand(myExpr, myCnn);
            AbstractHlxCommunicationInfo myInfo = null;
            IDataReader myReader=null;
            try
            {
                myReader = myCmd.ExecuteReader();
                if (myReader.Read())
                {
                    myInfo = FillHlxCommunicationWithDataReader(myReader);
                    // The nested settings are loaded while this reader is still open on the
                    // current row.
                    myInfo.CentralStation = HlxCentralStationDB.Instance.GetHlxCentralStationInfo(id);
                    myInfo.GPRSSettings = HlxGprsDB.Instance.GetHlxGprsInfo(id);
                    myInfo.PrivateReporting = HlxPrivateReportingDB.Instance.GetHlxPrivateReportingInfo(id, eHlxReportingType.Private);
                    myInfo.PagerReporting = HlxPrivateReportingDB.Instance.GetHlxPrivateReportingInfo(id, eHlxReportingType.Pager);
                    // The Miscellaneous settings come from the same ViewHlxPanel row, so the view
                    // must carry their columns too.
                    if (myInfo is HlxCommunicationInfo)
                    {
                        ((HlxCommunicationInfo)myInfo).Miscellaneous = HlxMiscellaneousDB.FillHlxMiscellaneousWithDataReader(myReader);
                    }
                    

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

        internal void InsertHlxCommunicationInfo(AbstractHlxCommunicationInfo info)
        {
            IDbConnection myCnn = CreateConnection("InsertHlxCommunicationInfo");
                string myExpr = CreateINSERTExpr("tblHlxCommunication", FillHlxCommunicationToHashTable(info), true);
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
        /// <summary>
        /// Updates with hidden set to false.
        /// </summary>
        public void UpdateHlxCommunicationInfo(AbstractHlxCommunicationInfo info)
        {
            UpdateHlxCommunicationInfo(info, false);
        }
        public void UpdateHlxCommunicationInfo(AbstractHlxCommunicationInfo info, bool hidden)
        {
            IDbConnection myCnn = CreateConnection("UpdateHlxCommunicationInfo");
            string myFlt = FilterBuilder("PanelId", info.ID, OperatorsEnum.Equal);
            string myExpr = CreateUPDATEExpr("tblHlxCommunication", myFlt, FillHlxCommunicationToHashTable(info));
            try
            {
                IDbCommand myCmd = CreateCommand(myExpr, myCnn);
                myCmd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(myCnn);
            }

            // These nested updates run after this method's connection has been freed. If one
            // throws, the tblHlxCommunication row is already updated and no event is raised.
            HlxCentralStationDB.Instance.UpdateHlxCentralStationInfo(info.CentralStation);
            HlxGprsDB.Instance.UpdateHlxGprsInfo(info.GPRSSettings);
            HlxPrivateReportingDB.Instance.UpdateHlxPrivateReportingInfo(info.PrivateReporting, eHlxReportingType.Private);
            HlxPrivateReportingDB.Instance.UpdateHlxPrivateReportingInfo(info.PagerReporting, eHlxReportingType.Pager);
            // The cast throws InvalidCastException for any AbstractHlxCommunicationInfo that is
            // not an HlxCommunicationInfo.
            HlxMiscellaneousDB.Instance.UpdateHlxMiscellaneousInfo(((HlxCommunicationInfo)info).Miscellaneous);
            RaiseEntityChanged(info, EntityAction.Update, hidden);

        }
        /// <summary>
        /// Removes only the tblHlxCommunication row. The nested settings stored by the other DB
        /// classes are not deleted here.
        /// </summary>
        internal void DeleteHlxCommunicationInfo(int id)
        {
            IDbConnection myCnn = CreateConnection("DeleteHlxCommunicationInfo");
            string myFlt = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
            string myExpr = CreateDELETEExpr("tblHlxCommunication", myFlt);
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
