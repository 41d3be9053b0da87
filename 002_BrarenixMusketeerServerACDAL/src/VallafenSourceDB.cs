/*
 * Reads and writes the rows of tblVallafenSources using the BaseDB filter and expression builders.
 * Connections are managed by hand, with CreateConnection paired with FreeConnection in finally
 * blocks. Reads build entities with FillVallafenSourceWithDataReader and then take the description
 * from the camera table. Writes serialise the entity with FillVallafenSourceToHashTable. After
 * every insert, update or delete attempt, DownloadDB.RaiseDownloads is invoked with the method's
 * name.
 */
using System;
using System.Collections;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Data access for tblVallafenSources, where each row links one video-wall server to one camera,
    /// keyed by IdInterlink.
    /// </summary>
    internal sealed class VallafenSourceDB : BaseDB<VallafenSourceDB>
    {
        #region TableData GetData

        private static VallafenSourceInfo FillVallafenSourceWithDataReader(IDataReader dr)
        {
            VallafenSourceInfo info = new VallafenSourceInfo();
            info.ID = (int)GetDataReaderItem(dr, "IdInterlink", 0);
            // The fallback value for eEvent enables the Image, Text and Video flags together. The
            // value is unboxed as byte before the enum cast, so the column must come back as a
            // byte.
            info.eEvent = (eVallafenEvent)(byte)GetDataReaderItem(dr,"eEvent",(byte)(eVallafenEvent.Image | eVallafenEvent.Text | eVallafenEvent.Video));
            info.iVallafenServerID = (int)GetDataReaderItem(dr, "iVallafenServerID", 0);
            info.iCameraID = (int)GetDataReaderItem(dr, "iCameraID", 0);

            return info;
        }

        #endregion TableData GetData

        #region TableData GetData By Other

        public VallafenSourceInfo GetVallafenSourceById(int id)
        {
            // This class opens the connection without a using block, so the finally block below is
            // what releases it. Any new early exit must stay inside that try.
            IDbConnection cnn = CreateConnection("GetVallafenSourceById");
            string filter = FilterBuilder("IdInterlink", id, OperatorsEnum.Equal);
            string cmdTxt = CreateSELECTExpr("tblVallafenSources", filter);
            IDbCommand cmd = CreateCommand(cmdTxt, cnn);
            // If no row matches, the caller gets an empty VallafenSourceInfo rather than null, so it
            // cannot tell "not found" from a blank record.
            VallafenSourceInfo info = new VallafenSourceInfo();
            IDataReader dr = null;

            try
            {
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    info = FillVallafenSourceWithDataReader(dr);
                    // The description comes from the linked camera and costs a second lookup per
                    // read. It depends on GetCameraVallaFenById returning a non-null object for
                    // iCameraID.
                    info.tDesc = BaseDB<CameraVallaFenDB>.Instance.GetCameraVallaFenById(info.iCameraID).tDesc;
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();

                FreeConnection(cnn);
            }

            return info;
        }

        #endregion TableData GetData By Other

        #region TableData Insert Update Delete

        #region TableData Insert

        private static Hashtable FillVallafenSourceToHashTable(VallafenSourceInfo hol)
        {
            Hashtable ht = new Hashtable();
            // IdInterlink is included, so an insert sends the caller's ID as the key value. An
            // update writes the same ID back into the key it filters on.
            AddObj2Hash(ht, "IdInterlink", hol.ID);
            AddObj2Hash(ht, "iVallafenServerID", hol.iVallafenServerID);
            AddObj2Hash(ht, "iCameraID", hol.iCameraID);
            AddObj2Hash(ht, "eEvent", hol.eEvent);

            return ht;
        }

        public int InsertVallafenSource(VallafenSourceInfo info)
        {
            IDbConnection cnn = CreateConnection("InsertVallafenSource");
            string cmdTxt = CreateINSERTExpr("tblVallafenSources", FillVallafenSourceToHashTable(info), true);
            var updatedEntities = new System.Collections.Generic.List<DownloadInfo>();

            try
            {
                // If no rows are affected, the method returns 0. Otherwise it returns the ID the
                // caller supplied, which is not read back from the database.
                int rows = CreateCommand(cmdTxt, cnn).ExecuteNonQuery();

                if (rows <= 0)
                    return 0;
            }
            finally
            {
                FreeConnection(cnn);
                // Because this call sits in finally, it runs whether the command succeeded,
                // affected no rows or threw, and it runs after the connection has been released.
                DownloadDB.Instance.RaiseDownloads(updatedEntities, "InsertVallafenSource");
            }

            return info.ID;
        }

        #endregion TableData Insert

        #region TableData Update

        public void UpdateVallafenSource(VallafenSourceInfo info)
        {
            IDbConnection cnn = CreateConnection("UpdateVallafenSource");
            string filter = FilterBuilder("IdInterlink", info.ID, OperatorsEnum.Equal);
            string cmdTxt = CreateUPDATEExpr("tblVallafenSources", filter, FillVallafenSourceToHashTable(info));
            var updatedEntities = new System.Collections.Generic.List<DownloadInfo>();

            try
            {
                int rows = CreateCommand(cmdTxt, cnn).ExecuteNonQuery();

                if (rows <= 0)
                    return;
            }
            finally
            {
                FreeConnection(cnn);
                // As in the insert, the notification fires even when no row matched the ID or the
                // command threw.
                DownloadDB.Instance.RaiseDownloads(updatedEntities, "UpdateVallafenSource");
            }
        }

        #endregion TableData Update

        #region TableData Delete

        public void DeleteVallafenSource(Int32 ID)
        {
            IDbConnection cnn = CreateConnection("DeleteVallafenSource");
            string filter = FilterBuilder("IdInterlink", ID, OperatorsEnum.Equal);
            string cmdTxt = CreateDELETEExpr("tblVallafenSources", filter);
            var updatedEntities = new System.Collections.Generic.List<DownloadInfo>();

            try
            {
                int rows = CreateCommand(cmdTxt, cnn).ExecuteNonQuery();

                if (rows <= 0)
                    return;
            }
            finally
            {
                FreeConnection(cnn);
                // The delete works the same way: the notification is raised after the connection
                // is freed, whatever the affected-row count.
                DownloadDB.Instance.RaiseDownloads(updatedEntities, "DeleteVallafenSource");
            }
        }

        #endregion TableData Delete

        #endregion TableData Insert Update Delete
    }
}
