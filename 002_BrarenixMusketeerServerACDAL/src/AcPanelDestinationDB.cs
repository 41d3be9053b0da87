/*
 * Keeps rows of tblAcPanelDestinations, which tie a panel on a network to a destination device of
 * a given type, and maps them to and from AcPanelDestinationInfo. Reads pass each row through
 * FillAcPanelDestinationWithDataReader, and writes pass the entity through
 * FillAcPanelDestinationToHashTable, so both use the same column names. The single-row read also
 * fills in a description from the DB class for the destination's device type. Each public method
 * opens its own connection and frees it in a finally block. The write methods also hand a download
 * list to DownloadDB.RaiseDownloads on the way out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Data-access singleton reached through BaseDB&lt;AcPanelDestinationDB&gt;, which supplies the
    /// connection, SQL-building and reader helpers used below.
    /// </summary>
    internal sealed class AcPanelDestinationDB : BaseDB<AcPanelDestinationDB>
    {
        /// <summary>
        /// Maps the current reader row to an entity; the second argument of each GetDataReaderItem
        /// call is the value used when the column gives none, so a row with a missing type is read
        /// as Inputs and a missing operation as None.
        /// </summary>
        private static AcPanelDestinationInfo FillAcPanelDestinationWithDataReader(IDataReader dr)
        {
            AcPanelDestinationInfo info = new AcPanelDestinationInfo
                    {
                        ID = (int)GetDataReaderItem(dr, "IdInterlink", 0),
                        eDestinationType = (eDeviceType)(byte)GetDataReaderItem(dr, "eDestinationType", (byte)eDeviceType.Inputs),
                        NetworkId = (int)GetDataReaderItem(dr, "NetworkId", 0),
                        PanelId = (int)GetDataReaderItem(dr, "PanelId", 0),
                        DestinationId = (int)GetDataReaderItem(dr, "DestinationId", 0),
                        dtTime = (DateTime)GetDataReaderItem(dr, "dtTime", BaseEntityInfo.DEFAULT_DATE),
                        eOperation = (eOperationLink)(byte)GetDataReaderItem(dr, "eOperation", (byte)eOperationLink.None),
                    };
            return info;
        }

        /// <summary>
        /// Column names here must match those read in FillAcPanelDestinationWithDataReader, or an
        /// update would write to columns the reader never reads back.
        /// </summary>
        private static Hashtable FillAcPanelDestinationToHashTable(AcPanelDestinationInfo hol)
        {
            Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "IdInterlink", hol.ID);
            AddObj2Hash(ht, "eDestinationType", hol.eDestinationType);
            AddObj2Hash(ht, "NetworkId", hol.NetworkId);
            AddObj2Hash(ht, "PanelId", hol.PanelId);
            AddObj2Hash(ht, "DestinationId", hol.DestinationId);
            AddObj2Hash(ht, "dtTime", hol.dtTime);
            AddObj2Hash(ht, "eOperation", hol.eOperation);
            return ht;
        }

        /// <summary>
        /// Return the panel destination by Id (primary key in DB).
        /// </summary>
        /// <param name="id">the panel destination Id</param>
        /// <returns>the specified panel destination or an empty one if not found.</returns>
        public AcPanelDestinationInfo GetAcPanelDestinationById(int id)
        {
            IDbConnection cnn = CreateConnection("GetAcPanelDestinationById");
            string strWhere = FilterBuilder("IdInterlink", id, OperatorsEnum.Equal);
            string strSelect = CreateSELECTExpr("tblAcPanelDestinations", strWhere);
            IDbCommand cmd = CreateCommand(strSelect, cnn);
            // Starts as an empty entity, so a missing id returns this default object rather than
            // null.
            AcPanelDestinationInfo aci = new AcPanelDestinationInfo();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                // Only the first matching row is read, since IdInterlink is the key.
                if (dr.Read())
                {
                    aci = FillAcPanelDestinationWithDataReader(dr);
                    // tDesc is not a column of this table; it is copied from the destination
                    // device itself, looked up in the DB class for its type, with both output
                    // group kinds read from the output groups table, and any other type leaves
                    // tDesc unset.
                    switch (aci.eDestinationType)
                    {
                        case eDeviceType.Doors:
                            aci.tDesc = BaseDB<DoorsDB>.Instance.GetDoorById(aci.DestinationId).tDesc;
                            break;
                        case eDeviceType.InputGroup:
                            aci.tDesc = BaseDB<InputGroupDB>.Instance.GetInputGroupsByID(aci.DestinationId).tDesc;
                            break;
                        case eDeviceType.Inputs:
                            aci.tDesc = BaseDB<InputDB>.Instance.GetInputById(aci.DestinationId).tDesc;
                            break;
                        case eDeviceType.UserOutputGroup:
                        case eDeviceType.OutputGroup:
                            aci.tDesc = BaseDB<OutputGroupDB>.Instance.GetOutputGroupsByID(aci.DestinationId).tDesc;
                            break;
                        case eDeviceType.Outputs:
                            aci.tDesc = BaseDB<OutputDB>.Instance.GetOutputById(aci.DestinationId).tDesc;
                            break;
                        case eDeviceType.Panel:
                            aci.tDesc = BaseDB<PanelsDB>.Instance.GetPanelsById(aci.DestinationId).tDesc;
                            break;
                        case eDeviceType.Readers:
                            aci.tDesc = BaseDB<ReaderDB>.Instance.GetReaderById(aci.DestinationId).tDesc;
                            break;
                    }
                }
            }
            finally
            {
                // The reader is closed before the connection is freed, on success or failure.
                if (dr != null) dr.Close();
                FreeConnection(cnn);
            }

            return aci;
        }

        /// <summary>
        /// Inserts a new panel destination to the configuration database.
        /// </summary>
        /// <param name="info">the new panel destination entity</param>
        /// <returns>the id of the new panel destination</returns>
        public int InsertAcPanelDestination(AcPanelDestinationInfo info)
        {
            IDbConnection cnn = CreateConnection("InsertAcPanelDestination");
            string strInsert = CreateINSERTExpr("tblAcPanelDestinations", FillAcPanelDestinationToHashTable(info), true);
            List<DownloadInfo> lstEvents = new List<DownloadInfo>();
            try
            {
                // The returned id is the one already set on info, not one produced by the
                // database; 0 means no row was inserted, and exceptions from the command still
                // pass through the finally block.
                return CreateCommand(strInsert, cnn).ExecuteNonQuery() > 0 ? info.ID : 0;
            }
            finally
            {
                FreeConnection(cnn);
                // raise the downloads event async
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstEvents, "InsertAcPanelDestination");
            }
        }

        /// <summary>
        /// Updates the specified panel destination on the configuration database.
        /// </summary>
        /// <param name="info">the new entity of the panel destination</param>
        public void UpdateAcPanelDestination(AcPanelDestinationInfo info)
        {
            IDbConnection cnn = CreateConnection("UpdateAcPanelDestination");
            string strWhere = FilterBuilder("IdInterlink", info.ID, OperatorsEnum.Equal);
            string strUpdate = CreateUPDATEExpr("tblAcPanelDestinations", strWhere, FillAcPanelDestinationToHashTable(info));
            List<DownloadInfo> lstEvents = new List<DownloadInfo>();
            try
            {
                // The affected-row count is read, but both outcomes lead only to the download call
                // in the finally block.
                if (CreateCommand(strUpdate, cnn).ExecuteNonQuery() > 0)
                {
                }
            }
            finally
            {
                FreeConnection(cnn);
                // raise the downloads event async
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstEvents, "UpdateAcPanelDestination");
            }
        }

        /// <summary>
        /// Deletes the specified panel destination on the configuration database.
        /// </summary>
        /// <param name="id">the id of the panel destination to delete</param>
        public void DeleteAcPanelDestination(int id)
        {
            IDbConnection cnn = CreateConnection("DeleteAcPanelDestination");
            string strWhere = FilterBuilder("IdInterlink", id, OperatorsEnum.Equal);
            string strDelete = CreateDELETEExpr("tblAcPanelDestinations", strWhere);
            List<DownloadInfo> lstEvents = new List<DownloadInfo>();
            try
            {
                // A delete of an id that does not exist affects no rows and raises no exception.
                if (CreateCommand(strDelete, cnn).ExecuteNonQuery() > 0)
                {
                }
            }
            finally
            {
                FreeConnection(cnn);
                // raise the downloads event async
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstEvents, "DeleteAcPanelDestination");
            }
        }

    }
}
