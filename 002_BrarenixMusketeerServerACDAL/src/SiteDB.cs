/*
 * Reads and writes site records in the table tblSite, mapping its columns IdSite and tDescSite to
 * SiteInfo objects. Each public method opens a named connection and builds its SQL through
 * base-class helpers. It releases the connection in a finally block, even when the command throws.
 * FillSiteWithDataReader turns rows into entities, and FillSiteToHashTable turns entities into
 * column/value hashtables. Insert, update and delete each call RaiseEntityChanged after running
 * their command; insert picks its ID first through GetFreeID, and delete reads the row beforehand
 * so the event carries the removed entity.
 */
namespace Brarenix.Musketeer.Server.ACDAL
{
    using Brarenix.Musketeer.Shared.ACCSInterface;
    using Brarenix.Musketeer.Shared.ACEntities;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Class that handles all DB operations (add,delete,update) related to Site
    /// </summary>
    public sealed class SiteDB : BaseDB<SiteDB>, ISite
    {
        #region Members
        /// <summary>
        /// Upper bound handed to GetID when searching for an unused IdSite.
        /// </summary>
        private const int MAX_Sites = 10000000;
        #endregion

        #region Private Functions

        /// <summary>
        /// Fill the Site with IDataReader information.
        /// </summary>
        static SiteInfo FillSiteWithDataReader(IDataReader dr)
        {
            // The column names must match tblSite, and the casts assume IdSite reads back as an
            // int and tDescSite as a string.
            SiteInfo site = new SiteInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdSite", 0),
                tDesc = (string)GetDataReaderItem(dr, "tDescSite", string.Empty)
            };

            // Runs for every row read, so both GetSites and GetSiteById return localized
            // descriptions.
            site.LocalizeDescription();
            return site;
        }

        /// <summary>
        /// Fill the Site information into a hash table.
        /// </summary>
        /// <param name="site"></param>
        private static Hashtable FillSiteToHashTable(BaseEntityInfo site)
        {
            Hashtable FillHashTable = new Hashtable();

            // The keys are column names used by both the INSERT and UPDATE builders, so on update
            // IdSite is also written back with the same value used in the filter.
            AddObj2Hash(FillHashTable, "IdSite", site.ID);
            AddObj2Hash(FillHashTable, "tDescSite", site.tDesc);

                return FillHashTable;
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// The lastInterface argument is ignored; the result is the same as the parameterless
        /// overload.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }
        //return free id that has not been used
        public int GetFreeID()
        {
            return GetID("tblSite", "IdSite", MAX_Sites, "");
        }
     
        /// <summary>
        /// Get all sites
        /// </summary>
        public SiteInfo[] GetSites()
        {
            SiteInfo site;
            List<SiteInfo> listSite = new List<SiteInfo>();
            IDataReader dr = null;
            IDbConnection conn = CreateConnection("GetSites");

            // No filter is given, so every row of tblSite is selected.
            String sqlCmd = CreateSELECTExpr("tblSite");
            IDbCommand cmd = CreateCommand(sqlCmd, conn);

            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    site = FillSiteWithDataReader(dr);
                    listSite.Add(site);
                }
            }
            finally
            {
                // dr stays null if ExecuteReader threw, hence the check; the reader is closed
                // before the connection is released.
                if (dr != null) dr.Close();
                FreeConnection(conn);
            }
            // An empty table yields an empty array rather than null.
            return listSite.ToArray();
        }

        /// <summary>
        /// Get all sites information by IdSite (by primary key)
        /// </summary>
        public SiteInfo GetSiteById(int IdSite)
        {
            // If no row matches, this default SiteInfo is returned instead of null, so callers
            // cannot use null to detect a missing id.
            SiteInfo site = new SiteInfo();
            IDbConnection conn = CreateConnection("GetSiteById");
                
            string sqlFilter = FilterBuilder("IdSite", IdSite);
            string sqlCmd = CreateSELECTExpr("tblSite", sqlFilter);
            IDbCommand cmd = CreateCommand(sqlCmd, conn);
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                // Only the first row is read; the filter is on the primary key, so at most one row
                // matches.
                if (dr.Read())
                {
                    site = FillSiteWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(conn);
            }
            return site;
        }

        /// <summary>
        /// Insert new Site to DB
        /// </summary>
        /// <param name="site"></param>
        public int InsertSite(SiteInfo site)
        {
            // Overwrites the caller's object, so any ID set beforehand is discarded and the
            // caller's instance carries the new ID afterwards.
            site.ID = GetFreeID();
            IDbConnection conn = CreateConnection("InsertSite");
            Hashtable ht = FillSiteToHashTable(site);
            String sqlCmd = CreateINSERTExpr("tblSite", ht);
            try
            {

                // The event fires only when a row was inserted; otherwise the method returns 0,
                // which callers must treat as failure.
                if (CreateCommand(sqlCmd, conn).ExecuteNonQuery() > 0)
                {
                    RaiseEntityChanged(site, EntityAction.Insert);
                    return site.ID;
                }
                return 0;
            }
            finally
            {
                FreeConnection(conn);
            }
        }


        /// <summary>
        /// Updates an exist site
        /// </summary>
        /// <param name="site"></param>
        public void UpdateSite(SiteInfo site)
        {
            IDbConnection conn = CreateConnection("UpdateSite");
            string sqlFilter = FilterBuilder("IdSite", site.ID);
            String sqlCmd = CreateUPDATEExpr("tblSite", sqlFilter, FillSiteToHashTable(site));

            try
            {

                // The event is raised whatever the affected-row count, even if no row had this id.
                CreateCommand(sqlCmd, conn).ExecuteNonQuery();
                RaiseEntityChanged(site, EntityAction.Update);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Deletes an exist site by id (by primary key)
        /// </summary>
        /// <param name="id">IdSite</param>
        public void DeleteSite(int id)
        {
            IDbConnection conn = CreateConnection("DeleteSite");
            string sqlFilter = FilterBuilder("IdSite", id);
            try
            {
                // Read before deleting so the Delete event carries the description; for an unknown
                // id the event gets a default SiteInfo. This call opens its own connection while
                // conn is still held.
                SiteInfo site = GetSiteById(id);
                String sqlCmd = CreateDELETEExpr("tblSite", sqlFilter);
                CreateCommand(sqlCmd, conn).ExecuteNonQuery();
                RaiseEntityChanged(site, EntityAction.Delete);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        #region construct
        public SiteDB()
        {

        }
        #endregion

        #endregion
    }
}
