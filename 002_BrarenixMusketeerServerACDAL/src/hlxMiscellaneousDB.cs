/*
 * Maps a panel's miscellaneous settings between database rows and HlxMiscellaneousInfo objects,
 * and picks the object's class from the stored panel type. Reads take the first ViewHlxPanel row
 * that matches PanelId and pass it to FillHlxMiscellaneousWithDataReader. Insert, update and
 * delete build statements for tblHlxMiscellaneous from the Hashtable made by
 * FillHlxMiscellaneousToHashTable. Each operation opens and frees its own connection, and only the
 * update raises an entity-changed notification.
 */
using System.Collections;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    // Entities:  HLX Miscellaneous Info

    public sealed class HlxMiscellaneousDB : BaseDB<HlxMiscellaneousDB>, IHlxMiscellaneous, IACComm
    {
        #region Private

        internal static HlxMiscellaneousInfo FillHlxMiscellaneousWithDataReader(IDataReader dr)
        {
            HlxMiscellaneousInfo info = null;

            // The panel type decides the concrete class: HLX20 gets the base HlxMiscellaneousInfo
            // and HLX40 gets HlxMiscellaneous40Info. The column is unboxed as byte before the enum
            // cast, so the default is also given as a byte.
            switch (((eHLXPanelType)(byte)GetDataReaderItem(dr, "eHlxPanelType", (byte)eHLXPanelType.HLX20)))
            {
                case eHLXPanelType.HLX20:
                    info = new HlxMiscellaneousInfo();
                    break;
                case eHLXPanelType.HLX40:
                    // eTwoWayMode is read only for HLX40 panels, and HLX20 panels never read that
                    // column.
                    info = new HlxMiscellaneous40Info()
                    {
                        eTwoWayMode = (eTwoWayMode)((byte)GetDataReaderItem(dr, "eTwoWayMode", (byte)eTwoWayMode.HalfDuplex))
                    };
                    break;
            }

            // These fields are shared by both panel classes, so they are set after the switch on
            // whichever object it created.
            info.ID = (int)GetDataReaderItem(dr, "PanelId", 0);
            info.bFaxDefeat = (bool)GetDataReaderItem(dr, "bFaxDefeat", false);                 
            // The literal 4 is cast to byte because the value is unboxed with (byte). If an int
            // default were returned, that cast would throw InvalidCastException.
            info.wNumberOfRings = (byte)GetDataReaderItem(dr, "wNumberOfRings", (byte)4);                                          

            info.eCountryRegion = (eCountryRegion)(byte)GetDataReaderItem(dr, "eCountryRegion", (byte)eCountryRegion.USA);
            
            return info;
        }

        private static Hashtable FillHlxMiscellaneousToHashTable(HlxMiscellaneousInfo info)
        {
            Hashtable table = new Hashtable();

            AddObj2Hash(table, "PanelId", info.ID);
            AddObj2Hash(table, "bFaxDefeat", info.bFaxDefeat);           
            AddObj2Hash(table, "wNumberOfRings", info.wNumberOfRings);          
            AddObj2Hash(table, "eCountryRegion", info.eCountryRegion);
            // This mirrors the read side: eTwoWayMode is added only for the HLX40 subclass, so a
            // base object's map leaves that column out.
            if (info is HlxMiscellaneous40Info)
            {
                AddObj2Hash(table, "eTwoWayMode", ((HlxMiscellaneous40Info)info).eTwoWayMode);
            }
            return table;
        }

        #endregion Private
       
        #region IHlxMiscellaneous Members

        /// <summary>
        /// Returns null when no row matches the id. If several rows match, only the first one is
        /// used.
        /// </summary>
        public HlxMiscellaneousInfo GetHlxMiscellaneousInfo(int id)
        {
            IDbConnection cn = CreateConnection("GetHlxMiscellaneousInfo");

            string filter = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
            string sqlSelectExpr = CreateSELECTExpr("ViewHlxPanel", filter);

            IDbCommand cm = CreateCommand(sqlSelectExpr, cn);
            HlxMiscellaneousInfo info = null;
            IDataReader dr = null;

            try
            {
                dr = cm.ExecuteReader();
                                
                if (dr.Read())
                {
                    info = FillHlxMiscellaneousWithDataReader(dr);
                }
            }
            finally
            {
                // The reader is null if ExecuteReader threw. It is closed before the connection is
                // freed.
                if (dr != null)
                    dr.Close();

                FreeConnection(cn);
            }

            return info;
        }

        #endregion

        
        #region Interncal


        /// <summary>
        /// Any exception during the insert is logged and then rethrown to the caller, as the
        /// message insert also lets errors propagate.
        /// </summary>
        internal void InsertHlxMiscellaneousInfo(HlxMiscellaneousInfo info)
        {
            IDbConnection cn = CreateConnection("InsertHlxMiscellaneousInfo");

            try
            {
                // The statement is built inside the try block, so an error while building it is
                // also logged before it is thrown.
                string sqlInsertExpr = CreateINSERTExpr("tblHlxMiscellaneous", FillHlxMiscellaneousToHashTable(info), true);

                IDbCommand cm = CreateCommand(sqlInsertExpr, cn);

                cm.ExecuteNonQuery();
            }
            catch(System.Exception ex)
            {
                Brarenix.Musketeer.Shared.RILShared.RILCommonDebug.ErrorLog(ex);
                throw;
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        public void UpdateHlxMiscellaneousInfo(HlxMiscellaneousInfo info)
        {
            UpdateHlxMiscellaneousInfo(info, false);
        }

        /// <summary>
        /// Targets the row whose PanelId equals info.ID. For an HlxMiscellaneous40Info object the
        /// SET list also includes eTwoWayMode.
        /// </summary>
        public void UpdateHlxMiscellaneousInfo(HlxMiscellaneousInfo info, bool hidden)
        {
            IDbConnection cn = CreateConnection("UpdateHlxMiscellaneousInfo");

            string filter = FilterBuilder("PanelId", info.ID, OperatorsEnum.Equal);
            string sqlUpdateExpr = CreateUPDATEExpr("tblHlxMiscellaneous", filter, FillHlxMiscellaneousToHashTable(info));

            try
            {
                IDbCommand cm = CreateCommand(sqlUpdateExpr, cn);

                cm.ExecuteNonQuery();

                // The event is raised only after the statement runs without an exception. The
                // one-argument overload passes false for hidden.
                RaiseEntityChanged(info, EntityAction.Update, hidden);
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        /// <summary>
        /// Deletes the panel's row. Unlike the update, no change event is raised, and unlike the
        /// insert, errors are not logged here.
        /// </summary>
        internal void DeleteHlxMiscellaneousInfo(int id)
        {
            IDbConnection cn = CreateConnection("DeleteHlxMiscellaneousInfo");

            string filter = FilterBuilder("PanelId", id, OperatorsEnum.Equal);
            string sqlDeleteExpr = CreateDELETEExpr("tblHlxMiscellaneous", filter);

            try
            {
                IDbCommand cm = CreateCommand(sqlDeleteExpr, cn);

                cm.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        #endregion   Internal
        }
}
