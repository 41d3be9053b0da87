using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// This class takes care of all the Database interaction having to do with 'VallafenDestination'.
    /// </summary>
    internal sealed class VallafenDestinationDB : BaseDB<VallafenDestinationDB>
    {
        #region Private Methods
        /// <summary>
        /// The primary key column is IdInterlink, so this record shares its ID with the owning
        /// interlink. Action is stored as a byte, so eVideoAction values must fit in one. A missing
        /// dtRecordPeriod falls back to BaseEntityInfo.DEFAULT_DATE.
        /// </summary>
        static VallafenDestinationInfo FillVallafenDestinationWithDataReader(IDataReader dr)
        {
            var item = new VallafenDestinationInfo
                {
                    ID = (int)GetDataReaderItem(dr, "IdInterlink", 0, true),
                    iCameraID = (int)GetDataReaderItem(dr, "iCameraID", 0, true),
                    iVallafenServerID = (int)GetDataReaderItem(dr, "iVallafenServerID", 0, true),
                    Action = (eVideoAction)(byte)GetDataReaderItem(dr, "Action", (byte)0, true),
                    dtRecordPeriod = (DateTime)GetDataReaderItem(dr, "dtRecordPeriod", BaseEntityInfo.DEFAULT_DATE, true),
                };

            return item;
        }

        /// <summary>
        /// tDesc is not included, so it is never stored in this table; it is looked up from the
        /// camera on each read.
        /// </summary>
        static Hashtable FillVallafenDestinationToHashTable(VallafenDestinationInfo hol)
        {
            var hash = new Hashtable();
            AddObj2Hash(hash, "IdInterlink", hol.ID);
            AddObj2Hash(hash, "iCameraID", hol.iCameraID);
            AddObj2Hash(hash, "iVallafenServerID", hol.iVallafenServerID);
            AddObj2Hash(hash, "Action", hol.Action);
            AddObj2Hash(hash, "dtRecordPeriod", hol.dtRecordPeriod);
            return hash;
        }
        #endregion

        #region IVallafenDestination Members

        /// <summary>
        /// Returns VallafenDestination by the id provided.
        /// </summary>
        /// <param name="id">The id of the entity to return.</param>
        /// <returns>An entity with the provided id.</returns>
        public VallafenDestinationInfo GetVallafenDestinationById(int id)
        {
            var connection = CreateConnection("GetVallafenDestinationById");

            var where = FilterBuilder("IdInterlink", id);

            // tblVallafenDestinations holds at most one row per interlink, since rows are fetched
            // and deleted by IdInterlink.
            var selectExpr = CreateSELECTExpr("tblVallafenDestinations", where);

            var dc = CreateCommand(selectExpr, connection);
            // When no row matches, this blank object is returned rather than null.
            var info = new VallafenDestinationInfo ();
            IDataReader dr = null;
            try
            {
                dr = dc.ExecuteReader();

                if (dr.Read())
                {
                    info = FillVallafenDestinationWithDataReader(dr);
                    // The description comes from the linked camera record, which is looked up by
                    // iCameraID.
                    info.tDesc = CameraVallaFenDB.Instance.GetCameraVallaFenById(info.iCameraID).tDesc;
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(connection);
            }

            return info;
        }

        /// <summary>
        /// Inserts a VallafenDestination to the sql table.
        /// </summary>
        /// <param name="info">The information to be inserted.</param>
        /// <returns>The id of the inserted entity, or 0 if nothing was inserted.</returns>
        public int InsertVallafenDestination(VallafenDestinationInfo info)
        {
            var connection = CreateConnection("InsertVallafenDestination");

            // info.ID must already be set to the owning interlink's ID; this method does not
            // generate one.
            string insertExpr = CreateINSERTExpr("tblVallafenDestinations", FillVallafenDestinationToHashTable(info), true);

            //List of Download info objects
            var downloadRaise = new List<DownloadInfo>();

            try
            {
                // Returns the caller's ID on success, or 0 when no row was inserted.
                return CreateCommand(insertExpr, connection).ExecuteNonQuery() > 0 ? info.ID : 0;
            }
            finally
            {
                // The connection is freed and downloads are raised even if the INSERT throws.
                FreeConnection(connection);
                DownloadDB.Instance.RaiseDownloads(downloadRaise, "InsertVallafenDestination");
            }
        }

        /// <summary>
        /// Updates a VallafenDestination to the sql table.
        /// </summary>
        /// <param name="info">The information to be updated.</param>
        public void UpdateVallafenDestination(VallafenDestinationInfo info)
        {
            var connection = CreateConnection("UpdateVallafenDestination");

            // Only the row with the same IdInterlink is changed. When none exists, nothing is
            // written and no error is raised.
            var filter = FilterBuilder("IdInterlink", info.ID);

            var updateExpr = CreateUPDATEExpr("tblVallafenDestinations", filter, FillVallafenDestinationToHashTable(info));

            //List of Download info objects
            var downloadRaise = new List<DownloadInfo>();

            try
            {
                if (CreateCommand(updateExpr, connection).ExecuteNonQuery() > 0)
                {

                }
            }
            finally
            {
                FreeConnection(connection);
                
                DownloadDB.Instance.RaiseDownloads(downloadRaise, "UpdateVallafenDestination");
            }
        }

        /// <summary>
        /// Deletes a VallafenDestination to the sql table.
        /// </summary>
        /// <param name="id">The ID of the entity to delete.</param>
        public void DeleteVallafenDestination(int id)
        {
            var connection = CreateConnection("DeleteVallafenDestination");

            var where = FilterBuilder("IdInterlink", id);
            // Deleting an id that has no row affects nothing and raises no error.
            var deleteExpr = CreateDELETEExpr("tblVallafenDestinations", where);

            //List of Download info objects
            var downloadRaise = new List<DownloadInfo>();

            try
            {
                if (CreateCommand(deleteExpr, connection).ExecuteNonQuery() > 0)
                {
                }
            }
            finally
            {
                FreeConnection(connection);
                
                DownloadDB.Instance.RaiseDownloads(downloadRaise, "DeleteVallafenDestination");
            }
        }
        #endregion
    }
}
