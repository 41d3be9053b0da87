using System;
using System.Collections;
using System.Linq;
using System.Data;

using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Server.ACDAL
{
    using Brarenix.Musketeer.Shared.ACCSInterface;

    using System.Collections.Generic;
    using Resources = Brarenix.Musketeer.Shared.SharedResources.Resources;

    /// <summary>
    /// The HLX reader remote activation db.
    /// </summary>
    public sealed class HLXReaderRemoteActivationDB : BaseDB<HLXReaderRemoteActivationDB>, IHLXReaderRemoteActivation
    {
        #region Private methods

        /// <summary>
        /// The fill HLX reader remote activation with data reader.
        /// </summary>
        /// <param name="dr">
        /// The dr.
        /// </param>
        /// <returns>
        /// Brarenix.Musketeer.Shared.ACEntities.HLXReaderRemoteActivationInfo
        /// </returns>
        private static HLXReaderRemoteActivationInfo FillHLXReaderRemoteActivationWithDataReader(IDataReader dr)
        {
            // Builds one reader-to-HLX link from the current row. The link's own ID is stored in
            // the IdRowAcc column.
            HLXReaderRemoteActivationInfo info =
                new HLXReaderRemoteActivationInfo
                {

                    HLXId = (int)GetDataReaderItem(dr, "HLXId", default(int)),
                    ReaderID = (int)GetDataReaderItem(dr, "ReaderID", default(int)),
                    eRemoteActivation =
                        (eRemoteActivationType)(byte)GetDataReaderItem(
                            dr, 
                            "eRemoteActivation", 
                            eRemoteActivationType.NoAction), 
                    ID = (int)GetDataReaderItem(dr, "IdRowAcc", default(int))
                };
            return info;
        }



        ///<summary>
        /// Method FillHLXReaderRemoteActivationToHashTable
        ///</summary> 
        private static Hashtable FillHLXReaderRemoteActivationToHashTable(HLXReaderRemoteActivationInfo info)
        {
            Hashtable hash = new Hashtable();
            AddObj2Hash(hash, "HLXId", info.HLXId);
            AddObj2Hash(hash, "ReaderID", info.ReaderID);
            AddObj2Hash(hash, "eRemoteActivation", info.eRemoteActivation);
            // The row key goes into the hash as well, so an UPDATE also writes IdRowAcc back with
            // the same value it is filtered on.
            AddObj2Hash(hash, "IdRowAcc", info.ID);
            return hash;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets the HLX reader remote activation info.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// An array of HLXReaderRemoteActivationInfo
        /// </returns>
        public HLXReaderRemoteActivationInfo[] GetHLXReaderRemoteActivationInfoByHLX(int id)
        {
            string flt = FilterBuilder("HLXId", id, OperatorsEnum.Equal);
            return this.GetHLXReaderRemoteActivationDBInfo(flt);
        }


        /// <summary>
        /// Gets the HLX reader remote activation info link by reader.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// Brarenix.Musketeer.Shared.ACEntities.HLXReaderRemoteActivationInfo[]
        /// </returns>
        public HLXReaderRemoteActivationInfo[] GetHLXReaderRemoteActivationInfoLinkByReader(int id)
        {
            string flt = FilterBuilder("ReaderID", id, OperatorsEnum.Equal);
            return this.GetHLXReaderRemoteActivationDBInfo(flt);
        }

        /// <summary>
        /// Gets the HLX reader remote activation info link by ID.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// Brarenix.Musketeer.Shared.ACEntities.HLXReaderRemoteActivationInfo
        /// </returns>
        public HLXReaderRemoteActivationInfo GetHLXReaderRemoteActivationInfoLinkByID(int id)
        {
            string flt = FilterBuilder("IdRowAcc", id, OperatorsEnum.Equal);
            IDbConnection conn = CreateConnection("GetHLXReaderRemoteActivationInfoLinkByID");
            string sql = CreateSELECTExpr("tblHLXReaderAccess", flt);

            IDbCommand cmnd = CreateCommand(sql, conn);
            IDataReader dr = null;
            try
            {
                dr = cmnd.ExecuteReader();
                // Returns null when no row matches, unlike GetHlxPrivateReportingInfo, which
                // returns a default object.
                return dr.Read() ? FillHLXReaderRemoteActivationWithDataReader(dr) : null;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }

                FreeConnection(conn);
            }
        }


        /// <summary>
        /// Gets the HLX reader remote activation info.
        /// </summary>
        /// <param name="flt">
        /// The flt.
        /// </param>
        /// <returns>
        /// Brarenix.Musketeer.Shared.ACEntities.HLXReaderRemoteActivationInfo[]
        /// </returns>
        private HLXReaderRemoteActivationInfo[] GetHLXReaderRemoteActivationDBInfo(string flt)
        {
            IDbConnection conn = CreateConnection("GetHLXReaderRemoteActivationDBInfo");
            string sql = CreateSELECTExpr("tblHLXReaderAccess", flt);

            IDbCommand cmnd = CreateCommand(sql, conn);
            IDataReader dr = null;
            // Returns an empty array, not null, when nothing matches the filter.
            List<HLXReaderRemoteActivationInfo> info = new List<HLXReaderRemoteActivationInfo>();
            try
            {
                dr = cmnd.ExecuteReader();
                while (dr.Read())
                {
                    info.Add(FillHLXReaderRemoteActivationWithDataReader(dr));
                }

                return info.ToArray();
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }

                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Fills the HLX AC link info with data reader.
        /// </summary>
        /// <param name="dr">
        /// The dr.
        /// </param>
        /// <returns>
        /// Brarenix.Musketeer.Shared.ACEntities.ACHLXLinkInfo
        /// </returns>
        private static ACHLXLinkInfo FillHLXACLinkInfoWithDataReader(IDataReader dr)
        {
            // Reads a row from ViewHLXReaderAccessByPanels. The same row also fills baseEntity, so
            // the view must expose the tblHLXReaderAccess columns alongside the description and
            // panel columns.
            ACHLXLinkInfo info =
                new ACHLXLinkInfo
                    {
                        tHlxPanelDesc = (string)GetDataReaderItem(dr, "tDesc", string.Empty, true), 
                        tSourceDesc = (string)GetDataReaderItem(dr, "tDescReader", string.Empty, true), 
                        wSlot = (Byte)GetDataReaderItem(dr, "wReader", default(Byte), true), 
                        PanelACId = (int)GetDataReaderItem(dr, "IdPanel", default(int), true), 
                        baseEntity = FillHLXReaderRemoteActivationWithDataReader(dr), 
                        eACHLXLinkType = eACHLXLinkType.ReaderRemoteActivation, 
                        tACPanelEvent = Resources.EventStrings.str1
                    };

            return info;
        }

        #endregion

        #region CommonPartial

        /// <summary>
        /// Gets the HLX AC link infos by AC panel.
        /// </summary>
        /// <param name="panelId">
        /// The panel id.
        /// </param>
        /// <returns>
        /// </returns>
        internal IEnumerable<ACHLXLinkInfo> GetHLXReaderRemoteActivationInfosByACPanel(int panelId)
        {
            IDbConnection conn = CreateConnection("GetHLXReaderRemoteActivationInfosByACPanel");

            string flt = FilterBuilder("IdPanel", panelId, OperatorsEnum.Equal);
            string sql = CreateSELECTExpr("ViewHLXReaderAccessByPanels", flt);



            IDbCommand cmnd = CreateCommand(sql, conn);
            IDataReader dr = null;
            List<ACHLXLinkInfo> info = new List<ACHLXLinkInfo>();

            try
            {
                dr = cmnd.ExecuteReader();
                while (dr.Read())
                {
                    info.Add(FillHLXACLinkInfoWithDataReader(dr));
                }

                // The result is materialised before the reader and connection are freed. Deferred
                // enumeration would run after they were closed.
                return info.ToArray();
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }

                FreeConnection(conn);
            }
        }

        #endregion

        #region InfoToDB
        /// <summary>
        /// Gets the free ID.
        /// </summary>
        /// <returns>
        /// An int 
        /// </returns>
        public int GetFreeID()
        {
            // Picks an unused IdRowAcc with int.MaxValue as the upper bound.
            return this.GetID("tblHLXReaderAccess", "IdRowAcc", int.MaxValue, "", false);
        }

        /// <summary>
        /// Inserts the HLX reader remote activation info.
        /// </summary>
        /// <param name="info">
        /// The info.
        /// </param>
        /// <returns>
        /// </returns>
        public HLXReaderRemoteActivationInfo InsertHLXReaderRemoteActivationInfo(HLXReaderRemoteActivationInfo info)
        {
            IDbConnection conn = CreateConnection("InsertHLXReaderRemoteActivationInfo");

            try
            {
                // The ID is taken from the table before the insert and written onto the caller's
                // object, which is also returned. Two concurrent inserts could be given the same
                // ID, since the lookup and the insert are separate steps.
                info.ID = this.GetFreeID();
                string sql = CreateINSERTExpr("tblHLXReaderAccess", FillHLXReaderRemoteActivationToHashTable(info), false);
                IDbCommand cmnd = CreateCommand(sql, conn);
                cmnd.ExecuteNonQuery();
                RaiseEntityChanged(info, EntityAction.Insert, false);
                return info;
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Inserts the HLX reader remote activation infos.
        /// </summary>
        /// <param name="infos">
        /// The infos.
        /// </param>
        public void InsertHLXReaderRemoteActivationInfos(HLXReaderRemoteActivationInfo[] infos)
        {
            // Each item is inserted with its own connection and its own notification. A failure
            // partway leaves the earlier items inserted.
            foreach (HLXReaderRemoteActivationInfo info in infos)
            {
                this.InsertHLXReaderRemoteActivationInfo(info);
            }
        }

        /// <summary>
        /// Updates the HLX reader remote activation info.
        /// </summary>
        /// <param name="info">
        /// The info.
        /// </param>
        public void UpdateHLXReaderRemoteActivationInfo(HLXReaderRemoteActivationInfo info)
        {
            IDbConnection conn = CreateConnection("UpdateHLXReaderRemoteActivationInfo");

            try
            {
                string flt = FilterBuilder("IdRowAcc", info.ID, OperatorsEnum.Equal);
                string sql = CreateUPDATEExpr("tblHLXReaderAccess", flt, FillHLXReaderRemoteActivationToHashTable(info));
                IDbCommand cmnd = CreateCommand(sql, conn);
                cmnd.ExecuteNonQuery();
                RaiseEntityChanged(info, EntityAction.Update, false);
            }
            finally
            {
                FreeConnection(conn);
            }
        }


        /// <summary>
        /// Deletes the HLX reader remote activation info reader id.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        public void DeleteHLXReaderRemoteActivationInfoReaderId(int id)
        {
            // Removes every link for the reader, across all HLX panels.
            string flt = FilterBuilder("ReaderId", id, OperatorsEnum.Equal);

            this.DeleteHLXReaderRemoteActivationInfos(flt);

        }


        /// <summary>
        /// Deletes the HLX reader remote activation info by id.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        public void DeleteHLXReaderRemoteActivationInfoById(int id)
        {
            string flt = FilterBuilder("IdRowAcc", id, OperatorsEnum.Equal);

            this.DeleteHLXReaderRemoteActivationInfos(flt);
        }


        /// <summary>
        /// Deletes the HLX reader remote activation info HLX id.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        public void DeleteHLXReaderRemoteActivationInfoHLXId(int id)
        {
            string flt = FilterBuilder("HLXId", id, OperatorsEnum.Equal);

            this.DeleteHLXReaderRemoteActivationInfos(flt);
        }


        /// <summary>
        /// Deletes the HLX reader remote activation infos.
        /// </summary>
        /// <param name="flt">
        /// The flt.
        /// </param>
        private void DeleteHLXReaderRemoteActivationInfos(string flt)
        {
            // The matching rows are read before the delete, so the notification can carry the
            // removed entities. Once the delete runs, they can no longer be read.
            HLXReaderRemoteActivationInfo[] infos = this.GetHLXReaderRemoteActivationDBInfo(flt);

            IDbConnection conn = CreateConnection("DeleteHLXReaderRemoteActivationInfos");

            string sql = CreateDELETEExpr("tblHLXReaderAccess", flt);

            try
            {
                IDbCommand cmnd = CreateCommand(sql, conn);
                cmnd.ExecuteNonQuery();

                // No notification is raised when nothing matched the filter.
                if (infos.Length != 0)
                {
                    this.RaiseEntityChanged(infos, EntityAction.Delete, false, false);
                }
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        #endregion
    }
}
