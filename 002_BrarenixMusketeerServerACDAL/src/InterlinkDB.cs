/*
 * Stores interlinks, each a row in tblInterlinks that pairs one source with one destination, and
 * keeps the matching rows in the per-kind source and destination tables in step. An interlink's ID
 * is also the key of its source and destination rows, so every read and write fans out through a
 * switch on eSourceType or eDestinationType to the singleton DB class for that kind (AcPanel,
 * Vallafen, HLX, HikVision). Reads build an InterlinkInfo from the parent row and then attach the
 * child objects. Writes change the parent row first and touch the children only when that
 * statement affected at least one row. The read and write methods free their connection in a
 * finally block, and the write methods also call DownloadDB.RaiseDownloads there.
 */
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

// ReSharper disable once CheckNamespace
namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// This class takes care of all the Database interaction having to do with 'Interlink'.
    /// </summary>
    public sealed class InterlinkDB : BaseDB<InterlinkDB>, IInterlink
    {
        #region Private Members
        #region Constants
        /// <summary>
        /// Upper bound passed to GetID when searching for an unused IdInterlink, so the whole
        /// positive int range is allowed.
        /// </summary>
        private const int MAX_Interlinks = int.MaxValue;

        /// <summary>
        /// Maps one reader row to an InterlinkInfo without its Source and Destination, which
        /// GetInterlink fills afterwards. The enum columns are unboxed as byte before the enum
        /// cast, so they must come back as a byte-sized type; any other boxed type makes the (byte)
        /// unboxing throw InvalidCastException.
        /// </summary>
        static InterlinkInfo FillInterlinkWithDataReader(IDataReader dr)
        {
            var item = new InterlinkInfo
                {
                    ID = (int)GetDataReaderItem(dr, "IdInterlink", 0, true),
                    bAlarm = (bool)GetDataReaderItem(dr, "bAlarm", false, true),
                    tDesc = (string)GetDataReaderItem(dr, "tDescInterlink", string.Empty, true),
                    eSourceType = (eInterlinkSource) (byte) GetDataReaderItem(dr, "eSourceType", (byte) 0, true),
                    eDestinationType = (eInterlinkDestination) (byte) GetDataReaderItem(dr, "eDestinationType", (byte) 0, true),
                };
            
            return item;
        }

        /// <summary>
        /// Builds the column/value map used by both INSERT and UPDATE on tblInterlinks. The keys
        /// are the same column names FillInterlinkWithDataReader reads, so a saved row loads back
        /// unchanged. Source and Destination are not included because they are stored in their own
        /// tables.
        /// </summary>
        static Hashtable FillInterlinkToHashTable(InterlinkInfo hol)
        {
            var hash = new Hashtable();
            AddObj2Hash(hash, "IdInterlink", hol.ID);
            AddObj2Hash(hash, "bAlarm", hol.bAlarm);
            AddObj2Hash(hash, "tDescInterlink", hol.tDesc);
            AddObj2Hash(hash, "eSourceType", hol.eSourceType);
            AddObj2Hash(hash, "eDestinationType", hol.eDestinationType);
            return hash;
        }

        /// <summary>
        /// Turns the current reader row into a full interlink. Each child is looked up by the
        /// interlink's own ID, because source and destination rows share that key.
        /// </summary>
        static InterlinkInfo GetInterlink(IDataReader dr)
        {
            var info = FillInterlinkWithDataReader(dr);

            // There is no default branch, so a source type not listed here leaves info.Source
            // unset.
            switch (info.eSourceType)
            {
                case eInterlinkSource.AcPanel:
                    info.Source = AcPanelSourceDB.Instance.GetAcPanelSourceById(info.ID);
                break;
                case eInterlinkSource.Vallafen:
                    info.Source = VallafenSourceDB.Instance.GetVallafenSourceById(info.ID);
                break;
                case eInterlinkSource.HLX:
                    info.Source = HlxSourceDB.Instance.GetHlxSourceById(info.ID);
                    break;
                case eInterlinkSource.HikVision:
                    info.Source = HikVisionSourceDB.Instance.GetHikVisionSourceById(info.ID);
                    break;
            }

            // As above, a destination type not listed here leaves info.Destination unset.
            switch (info.eDestinationType)
            {
                case eInterlinkDestination.AcPanel:
                    info.Destination = AcPanelDestinationDB.Instance.GetAcPanelDestinationById(info.ID);
                    break;
                case eInterlinkDestination.Vallafen:
                    info.Destination = VallafenDestinationDB.Instance.GetVallafenDestinationById(info.ID);
                break;
                case eInterlinkDestination.HLX:
                    info.Destination = HlxDestinationDB.Instance.GetHlxDestinationById(info.ID);
                    break;
                case eInterlinkDestination.HikVision:
                    info.Destination = HikVisionDestinationDB.Instance.GetHikVisionDestinationById(info.ID);
                    break;
            }

            return info;
        }
        #endregion
        #endregion

        #region IInterlink Members

        /// <summary>
        /// Returns all the Interlinks.
        /// </summary>
        /// <returns>An array of Interlinks.</returns>
        public InterlinkInfo[] GetInterlinks()
        {
            var list = new List<InterlinkInfo>();
            // The connection is freed in the finally block below even when the query or a child
            // lookup throws.
            var connection = CreateConnection("GetInterlinks");

            // Build the SELECT statement
            var selectExpr = CreateSELECTExpr("tblInterlinks");

            // Create the Command
            var dc = CreateCommand(selectExpr, connection);
            // Declared outside the try so the finally block can close it. It stays null if
            // ExecuteReader throws.
            IDataReader dr = null;
            try
            {
                dr = dc.ExecuteReader();

                // GetInterlink runs further queries for each row while this reader is still open,
                // so every interlink costs one extra lookup for its source and one for its
                // destination.
                while (dr.Read())
                {
                    var info = GetInterlink(dr);
                    list.Add(info);
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                // Runs after the reader is closed, so the connection is not released while the
                // reader still uses it.
                FreeConnection(connection);
            }

            return list.ToArray();
        }


        /// <summary>
        /// Returns the Interlink with the provided id.
        /// </summary>
        /// <returns>An Interlink.</returns>
        public InterlinkInfo GetInterlinkById(int id)
        {
            var connection = CreateConnection("GetInterlinkById");

            // Filters on the primary key column, so at most one row is expected.
            var where = FilterBuilder("IdInterlink", id);

            // Build the SELECT statement
            var selectExpr = CreateSELECTExpr("tblInterlinks", where);

            // Create the Command
            var dc = CreateCommand(selectExpr, connection);
            // A new empty object is returned rather than null when no row matches, so callers such
            // as UpdateInterlink and DeleteInterlink always get an instance back.
            InterlinkInfo info = new InterlinkInfo();
            IDataReader dr = null;
            try
            {
                dr = dc.ExecuteReader();

                // If the filter ever matched several rows, each would overwrite info and the last
                // one read would be returned.
                while (dr.Read())
                {
                    info = GetInterlink(dr);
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
        /// Returns a free id in the table.
        /// </summary>
        /// <returns>A free id in the table.</returns>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            // Delegates to the parameterless overload below, so both overloads yield the same ID.
            return GetFreeID();
        }

        /// <summary>
        /// Returns a free id in the table.
        /// </summary>
        /// <returns>A free id in the table.</returns>
        public int GetFreeID()
        {
            // Asks the base class for an unused IdInterlink in tblInterlinks, bounded by
            // MAX_Interlinks.
            return GetID("tblInterlinks", "IdInterlink", MAX_Interlinks, "", false);
        }

        /// <summary>
        /// Inserts a Interlink to the sql table.
        /// </summary>
        /// <param name="info">The information to be inserted.</param>
        /// <returns>The id of the inserted Interlink, or 0 if nothing was inserted.</returns>
        public int InsertInterlink(InterlinkInfo info)
        {
            // The new ID is taken before the parent INSERT is built, because the INSERT map and
            // the child rows both need it.
            var connection = CreateConnection("InsertInterlink");
            // Generate a new idInterlink
            info.ID = GetFreeID();
            // Source and Destination must be non-null here. For example, if GetFreeID returns 12,
            // the parent, source and destination rows are all written with ID 12, which is how
            // GetInterlink finds them again later.
            info.Source.ID = info.ID;
            info.Destination.ID = info.ID;
            
            // Build insert expression
            string insertExpr = CreateINSERTExpr("tblInterlinks", FillInterlinkToHashTable(info), true);

            //List of Download info objects
            var downloadRaise = new List<DownloadInfo>();
            try
            {
                // Child rows are inserted only when the parent INSERT affected a row; otherwise
                // the method returns 0 and no child rows are written.
                if (CreateCommand(insertExpr, connection).ExecuteNonQuery() > 0)
                {
                    // The cast must match eSourceType. An info whose Source is a different class
                    // than its type says throws InvalidCastException after the parent row is
                    // already written.
                    switch (info.eSourceType)
                    {
                        case eInterlinkSource.AcPanel:
                            AcPanelSourceDB.Instance.InsertAcPanelSource((AcPanelSourceInfo)info.Source);
                            break;
                        case eInterlinkSource.Vallafen:
                            VallafenSourceDB.Instance.InsertVallafenSource((VallafenSourceInfo)info.Source);
                            break;
                        case eInterlinkSource.HLX:
                            HlxSourceDB.Instance.InsertHlxSource((HlxSourceInfo)info.Source);
                        break;
                        case eInterlinkSource.HikVision:
                            HikVisionSourceDB.Instance.InsertHikVisionSource((HikVisionSourceInfo)info.Source);
                        break;
                    }

                    // The same rule holds for destinations: the Destination object's class must
                    // match eDestinationType or the cast throws.
                    switch (info.eDestinationType)
                    {
                        case eInterlinkDestination.AcPanel:
                            AcPanelDestinationDB.Instance.InsertAcPanelDestination((AcPanelDestinationInfo)info.Destination);
                            break;
                        case eInterlinkDestination.Vallafen:
                            VallafenDestinationDB.Instance.InsertVallafenDestination((VallafenDestinationInfo)info.Destination);
                            break;
                        case eInterlinkDestination.HLX:
                            HlxDestinationDB.Instance.InsertHlxDestination((HlxDestinationInfo)info.Destination);
                            break;
                        case eInterlinkDestination.HikVision:
                            HikVisionDestinationDB.Instance.InsertHikVisionDestination((HikVisionDestinationInfo)info.Destination);
                        break;
                    }

                    // Listeners are notified only after the parent and both children have been
                    // written.
                    RaiseEntityChanged(info, EntityAction.Insert, false);

                    return info.ID;
                }
                // Zero means the parent INSERT affected no rows. No child rows exist for this ID
                // in that case.
                return 0;
            }
            finally
            {
                // Runs on every exit: success, zero rows or an exception.
                FreeConnection(connection);
                // The name passed with the downloads identifies the calling operation.
                DownloadDB.Instance.RaiseDownloads(downloadRaise, "InsertInterlink");
            }
        }

        /// <summary>
        /// Updates a Interlink in the sql table.
        /// </summary>
        /// <param name="info">The information to be updated.</param>
        public void UpdateInterlink(InterlinkInfo info)
        {
            // The UPDATE is built from the incoming info, keyed by its ID, before the stored state
            // is read.
            var connection = CreateConnection("UpdateInterlink");
            var filter = FilterBuilder("IdInterlink", info.ID);
            var updateExpr = CreateUPDATEExpr("tblInterlinks", filter, FillInterlinkToHashTable(info));

            //List of Download info objects
            var downloadRaise = new List<DownloadInfo>();

            try
            {
                // The stored interlink is read before the UPDATE, because afterwards the row's old
                // source and destination types would already be overwritten. GetInterlinkById
                // opens and frees its own connection.
                var tmp = GetInterlinkById(info.ID);

                // The child rows are reconciled only when the parent UPDATE matched a row. An
                // unknown ID changes nothing and raises no change event.
                if (CreateCommand(updateExpr, connection).ExecuteNonQuery() > 0)
                {
                    switch (info.eSourceType)
                    {

                        case eInterlinkSource.AcPanel:
                            // Compared with object.Equals, so the outcome depends on how the
                            // source classes define equality. If the stored interlink 7 has an HLX
                            // source and info now brings an AcPanel source, a "different" result
                            // removes HLX row 7 and inserts a new AcPanel row 7.
                            if (!Equals(tmp.Source, info.Source))
                            {
                                // Deletes using tmp, the stored state, so the row is removed from
                                // the table of the old source type even when the type has changed.
                                DeleteLinkSource(tmp);
                                AcPanelSourceDB.Instance.InsertAcPanelSource((AcPanelSourceInfo)info.Source);
                            }
                            else
                            {
                                AcPanelSourceDB.Instance.UpdateAcPanelSource((AcPanelSourceInfo)info.Source);
                            }
                            break;
                        case eInterlinkSource.Vallafen:
                            if (!Equals(tmp.Source, info.Source))
                            {
                                DeleteLinkSource(tmp);
                                VallafenSourceDB.Instance.InsertVallafenSource((VallafenSourceInfo)info.Source);
                            }
                            else
                            {
                                VallafenSourceDB.Instance.UpdateVallafenSource((VallafenSourceInfo)info.Source);
                            }
                            break;
                        case eInterlinkSource.HLX:
                            if (!Equals(tmp.Source, info.Source))
                            {
                                DeleteLinkSource(tmp);
                                HlxSourceDB.Instance.InsertHlxSource((HlxSourceInfo)info.Source);
                            }
                            else
                            {
                                HlxSourceDB.Instance.UpdateHlxSource((HlxSourceInfo)info.Source);
                            }
                            break;
                        case eInterlinkSource.HikVision:
                            if (!Equals(tmp.Source, info.Source))
                            {
                                DeleteLinkSource(tmp);
                                HikVisionSourceDB.Instance.InsertHikVisionSource((HikVisionSourceInfo)info.Source);
                            }
                            else
                            {
                                HikVisionSourceDB.Instance.UpdateHikVisionSource((HikVisionSourceInfo)info.Source);
                            }
                            break;
                    }

                    // Destinations follow the same rule as sources: replace them when they differ
                    // from the stored state, update them in place otherwise.
                    switch (info.eDestinationType)
                    {
                        case eInterlinkDestination.AcPanel:
                            // DeleteLinkDestination(tmp) again targets the old destination type's
                            // table, and the insert then writes to the new type's table.
                            if (!Equals(tmp.Destination, info.Destination))
                            {
                                DeleteLinkDestination(tmp);
                                AcPanelDestinationDB.Instance.InsertAcPanelDestination((AcPanelDestinationInfo)info.Destination);
                            }
                            else
                            {
                                AcPanelDestinationDB.Instance.UpdateAcPanelDestination((AcPanelDestinationInfo)info.Destination);
                            }
                            break;
                        case eInterlinkDestination.Vallafen:
                            if (!Equals(tmp.Destination, info.Destination))
                            {
                                DeleteLinkDestination(tmp);
                                VallafenDestinationDB.Instance.InsertVallafenDestination((VallafenDestinationInfo)info.Destination);
                            }
                            else
                            {
                                VallafenDestinationDB.Instance.UpdateVallafenDestination((VallafenDestinationInfo)info.Destination);
                            }
                            break;
                        case eInterlinkDestination.HLX:
                            if (!Equals(tmp.Destination, info.Destination))
                            {
                                DeleteLinkDestination(tmp);
                                HlxDestinationDB.Instance.InsertHlxDestination((HlxDestinationInfo)info.Destination);
                            }
                            else
                            {
                                HlxDestinationDB.Instance.UpdateHlxDestination((HlxDestinationInfo)info.Destination);
                            }
                            break;
                        case eInterlinkDestination.HikVision:
                            if (!Equals(tmp.Destination, info.Destination))
                            {
                                DeleteLinkDestination(tmp);
                                HikVisionDestinationDB.Instance.InsertHikVisionDestination((HikVisionDestinationInfo)info.Destination);
                            }
                            else
                            {
                                HikVisionDestinationDB.Instance.UpdateHikVisionDestination((HikVisionDestinationInfo)info.Destination);
                            }
                        break;
                    }
                    // Raised only after the parent and both children have been written.
                    RaiseEntityChanged(info, EntityAction.Update, false);
            }
            }
            finally
            {
                // The connection is freed and downloads are raised on every exit path, including
                // when the parent UPDATE matched nothing.
                FreeConnection(connection);
                //actual Raise downloads
                DownloadDB.Instance.RaiseDownloads(downloadRaise, "UpdateInterlink");
            }
        }

        /// <summary>
        /// Deletes a Interlink in the sql table.
        /// </summary>
        /// <param name="id">The ID of the entity to delete.</param>
        public void DeleteInterlink(int id)
        {
            // The DELETE statement is ready before the stored interlink is read, but it runs only
            // after that read.
            var connection = CreateConnection("DeleteInterlink");
            var where = FilterBuilder("IdInterlink", id);
            var deleteExpr = CreateDELETEExpr("tblInterlinks", where);

            //List of Download info objects
            var downloadRaise = new List<DownloadInfo>();

            try
            {
                // Read before deletion because once the parent row is gone, the source and
                // destination types needed to find the child rows can no longer be loaded.
                var tmp = GetInterlinkById(id);
                // When no parent row is deleted, the child tables are left alone and no event is
                // raised.
                if (CreateCommand(deleteExpr, connection).ExecuteNonQuery() > 0)
                {
                    // Child rows are removed after the parent, using the types stored in tmp.
                    DeleteLinkSource(tmp);
                    DeleteLinkDestination(tmp);

                    // The event carries the state as it was before deletion, since info is not
                    // available here.
                    RaiseEntityChanged(tmp, EntityAction.Delete, false);
                }
            }
            finally
            {
                FreeConnection(connection);
                //actual Raise downloads
                DownloadDB.Instance.RaiseDownloads(downloadRaise, "DeleteInterlink");
            }
        }
        
        /// <summary>
        /// Removes the destination row with the interlink's ID from the table chosen by
        /// eDestinationType. A type not listed in the switch deletes nothing.
        /// </summary>
        private static void DeleteLinkDestination(InterlinkInfo info)
        {
            switch (info.eDestinationType)
            {
                case eInterlinkDestination.AcPanel:
                    AcPanelDestinationDB.Instance.DeleteAcPanelDestination(info.ID);
                    break;
                case eInterlinkDestination.Vallafen:
                    VallafenDestinationDB.Instance.DeleteVallafenDestination(info.ID);
                    break;
                case eInterlinkDestination.HLX:
                    HlxDestinationDB.Instance.DeleteHlxDestination(info.ID);
                    break;
                case eInterlinkDestination.HikVision:
                    HikVisionDestinationDB.Instance.DeleteHikVisionDestination(info.ID);
                break;
            }
        }

        /// <summary>
        /// Removes the source row with the interlink's ID from the table chosen by eSourceType. A
        /// type not listed in the switch deletes nothing.
        /// </summary>
        private static void DeleteLinkSource(InterlinkInfo info)
        {
            switch (info.eSourceType)
            {

                case eInterlinkSource.AcPanel:
                    AcPanelSourceDB.Instance.DeleteAcPanelSource(info.ID);
                        break;
                case eInterlinkSource.Vallafen:
                    VallafenSourceDB.Instance.DeleteVallafenSource(info.ID);
                        break;
                case eInterlinkSource.HLX:
                    HlxSourceDB.Instance.DeleteHlxSource(info.ID);
                        break;
                case eInterlinkSource.HikVision:
                    HikVisionSourceDB.Instance.DeleteHikVisionSource(info.ID);
                    break;
            }
        }
        #endregion
    }
}
