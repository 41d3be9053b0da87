/*
 * Stores time zones in tblTimezone, each with its list of periods from TZPeriodDB held in arrDays,
 * and queues their download to panels. Insert, update and delete write the time zone row, then
 * rewrite or remove its periods, raise an entity-changed event and call UpdatePanels. UpdatePanels
 * queues four AC_EctTzBlockDownload entries for each eligible enabled panel into a shared list.
 * DownloadDB raises that list in the finally block, so downloads collected before a failure still
 * go out. CheckTimeZone tells whether other tables still refer to a time zone, and
 * DownloadPanelTimezone queues every stored time zone above id 2 for a single panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class TimezonesDB : BaseDB<TimezonesDB>, ITimeZone
    {
        /// <summary>
        /// AC215 panels accept time zone ids only up to 31; UpdatePanels and DownloadPanelTimezone
        /// skip higher ids for them.
        /// </summary>
        private const int PANEL_AC215_MAX_TIMEZONE = 31;
        /// <summary>
        /// DownloadPanelTimezone sends only ids above this value, so ids 1 and 2 never reach a
        /// panel through it.
        /// </summary>
        private const int DEFUALT_TIME_ZONE_ID = 2;


        /// <summary>
        /// IdTimezone must come back as a boxed short for the cast to work. LocalizeDescription is
        /// called on the entity after both fields are set.
        /// </summary>
        private static TimezoneInfo FillTimezoneWithDataReader(IDataReader dr)
        {
            TimezoneInfo net = new TimezoneInfo();
            net.ID = (short)GetDataReaderItem(dr, "IdTimezone", (short)0, true);
            net.tDesc = (string) GetDataReaderItem(dr, "tDescTimezone", string.Empty, true);

            net.LocalizeDescription();

            return net;
        }

        /// <summary>
        /// Only ID and tDesc are mapped, so any BaseEntityInfo can be passed in.
        /// </summary>
        private static Hashtable FillTimezoneToHashTable(BaseEntityInfo net)
        {
            Hashtable htbl = new Hashtable();
            AddObj2Hash(htbl, "IdTimezone", net.ID);
            AddObj2Hash(htbl, "tDescTimezone", net.tDesc);
            return htbl;
        }

        /// <summary>
        /// Interface overload; lastInterface is ignored.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        /// <summary>
        /// Walks the ids in ascending order and returns the first gap starting from 1. For stored
        /// ids 1, 2, 3, 5, i reaches 3, then 5 does not equal 4, so 4 is returned. No rows give 1,
        /// and a table whose lowest id is 2 also gives 1. Exactly 256 contiguous ids give 257,
        /// while 257 or more give 0.
        /// </summary>
        public int GetFreeID()
        {
            IDbConnection DBCon = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            IDataReader dr = null;
            string expr = CreateSELECTExpr("tblTimezone", "*", String.Empty, "IdTimezone");

            try
            {
                IDbCommand DBCmd = CreateCommand(expr, DBCon);
                int i = 0;

                dr = DBCmd.ExecuteReader();
                while (dr.Read())
                {
                    // The indexer value must be a boxed short, or the cast throws.
                    if ((short)dr["IdTimezone"] != (i + 1))
                    {
                        break;
                    }
                    i++;
                }
                if (i > 256)
                {
                    return 0;
                }
                return i + 1;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(DBCon);
            }
        }

        /// <summary>
        /// Loads every time zone first, then fills each one's arrDays with a separate TZPeriodDB
        /// query, which makes its own CreateConnection call.
        /// </summary>
        public TimezoneInfo[] GetTimezones()
        {
            IDbConnection DBCon = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string expr = CreateSELECTExpr("tblTimezone");
            IDbCommand DBCmd = CreateCommand(expr, DBCon);
            List<TimezoneInfo> ls = new List<TimezoneInfo>();
            IDataReader dr = null;

            try
            {
                dr = DBCmd.ExecuteReader();
                while (dr.Read())
                {
                    ls.Add(FillTimezoneWithDataReader(dr));
                }

                foreach (TimezoneInfo info in ls)
                {
                    info.arrDays.AddRange(TZPeriodDB.Instance.GetTZPeriodByTZ(info.ID));
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(DBCon);
            }
            return ls.ToArray();
        }

        /// <summary>
        /// If no row matches, a blank TimezoneInfo is returned, and its periods are still queried
        /// using its default ID. DeleteTimezone uses this method to capture the entity before
        /// deleting it.
        /// </summary>
        public TimezoneInfo GetTimezoneById(int IdTimezone)
        {
            IDbConnection DBCon = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string flt = FilterBuilder("IdTimezone", IdTimezone, OperatorsEnum.Equal);
            string expr = CreateSELECTExpr("tblTimezone", flt);
            IDbCommand DBCmd = CreateCommand(expr, DBCon);
            IDataReader dr = null;
            TimezoneInfo info = new TimezoneInfo();

            try
            {
                dr = DBCmd.ExecuteReader();
                if (dr.Read())
                {
                    info = FillTimezoneWithDataReader(dr);
                }

                info.arrDays.AddRange(TZPeriodDB.Instance.GetTZPeriodByTZ(info.ID));
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(DBCon);
            }
            return info;
        }


        /// <summary>
        /// Returns true only if none of six counts finds a reference. The tables are
        /// tblAccessTimeReader, tblGlobalAntipGroup, tblLinksPanel and tblHLXACLink on IdTimezone,
        /// tblPanel on IdTimezoneAntipass, and tblReader on either column. It returns false at the
        /// first hit. Each (int) cast needs ExecuteScalar to return a boxed int, and a null result
        /// counts as zero.
        /// </summary>
        public bool CheckTimeZone(int id)
        {
            IDbConnection DBCon = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string flt = FilterBuilder("IdTimezone", id, OperatorsEnum.Equal);
            string flt2 = FilterBuilder("IdTimezoneAntipass", id, OperatorsEnum.Equal);

            try
            {
                string expr = CreateSELECTCOUNTExpr("tblAccessTimeReader", flt);
                IDbCommand DBCmd = CreateCommand(expr, DBCon);
                int cnt = (int)(DBCmd.ExecuteScalar() ?? 0);
                if (cnt > 0)
                {
                    return false;
                }

                expr = CreateSELECTCOUNTExpr("tblGlobalAntipGroup", flt);
                DBCmd = CreateCommand(expr, DBCon);
                cnt = (int)(DBCmd.ExecuteScalar() ?? 0);
                if(cnt>0)
                {
                    return false;
                }

                expr = CreateSELECTCOUNTExpr("tblLinksPanel", flt);
                DBCmd = CreateCommand(expr, DBCon);
                cnt = (int)(DBCmd.ExecuteScalar() ?? 0);
                if(cnt>0)
                {
                    return false;
                }

                expr = CreateSELECTCOUNTExpr("tblPanel", flt2);
                DBCmd = CreateCommand(expr, DBCon);
                cnt = (int)(DBCmd.ExecuteScalar() ?? 0);
                if (cnt > 0)
                {
                    return false;
                }

                expr = CreateSELECTCOUNTExpr("tblHLXACLink", flt);
                DBCmd = CreateCommand(expr, DBCon);
                cnt = (int)(DBCmd.ExecuteScalar() ?? 0);
                if (cnt > 0)
                {
                    return false;
                }

                // A reader that uses the time zone in either column keeps it from being deleted.
                expr = CreateSELECTCOUNTExpr("tblReader", FilterConcat(flt, flt2, RelationsEnum.Or, true));
                DBCmd = CreateCommand(expr, DBCon);
                cnt = (int)(DBCmd.ExecuteScalar() ?? 0);
                return (cnt <= 0);
            }
            finally
            {
                FreeConnection(DBCon);
            }
        }

        /// <summary>
        /// Overwrites any ID already on the argument. If GetFreeID returns 0 because 257 or more
        /// ids are taken, the insert still goes ahead with ID 0.
        /// </summary>
        public int InsertTimezone(TimezoneInfo Timezone)
        {
            Timezone.ID = GetFreeID();
            return InsertTimezoneWithID(Timezone);
        }

        /// <summary>
        /// Periods are written only if the time zone row was inserted, and each period's IdTimezone
        /// is first set to the time zone's ID. Returns that ID, or 0 when no row was affected.
        /// </summary>
        internal int InsertTimezoneWithID(TimezoneInfo Timezone)
        {
            IDbConnection DBCon = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string expr = CreateINSERTExpr("tblTimezone", FillTimezoneToHashTable(Timezone), true);
            List<DownloadInfo> lstDownload = new List<DownloadInfo>();

            try
            {
                IDbCommand DBCmd = CreateCommand(expr, DBCon);
                if (DBCmd.ExecuteNonQuery() > 0)
                {
                    foreach (TZPeriodInfo info in Timezone.arrDays)
                    {
                        info.IdTimezone = Timezone.ID;
                        TZPeriodDB.Instance.InsertTZPeriod(info);
                    }
                    RaiseEntityChanged(Timezone, EntityAction.Insert, false);
                    UpdatePanels(Timezone.ID, lstDownload);
                    return Timezone.ID;
                }
                return 0;
            }
            finally
            {
                FreeConnection(DBCon);
                // Runs even after an exception, so downloads queued before the failure are still
                // raised.
                DownloadDB.Instance.RaiseDownloads(lstDownload, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Replaces all periods: existing rows are deleted, then arrDays is inserted as given.
        /// Unlike insert, this method does not set IdTimezone on each period, so callers must fill
        /// it in.
        /// </summary>
        public void UpdateTimezone(TimezoneInfo Timezone)
        {
            IDbConnection DBCon = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string flt = FilterBuilder("IdTimezone", Timezone.ID, OperatorsEnum.Equal);
            string expr = CreateUPDATEExpr("tblTimezone", flt, FillTimezoneToHashTable(Timezone));
            List<DownloadInfo> lstDownload = new List<DownloadInfo>();
            try
            {
                IDbCommand DBCmd = CreateCommand(expr, DBCon);
                DBCmd.ExecuteNonQuery();
                TZPeriodDB.Instance.DeleteTZPeriod(Timezone.ID);
                foreach (TZPeriodInfo info in Timezone.arrDays)
                {
                    TZPeriodDB.Instance.InsertTZPeriod(info);
                }
                // send event
            
                RaiseEntityChanged(Timezone, EntityAction.Update, false);
                UpdatePanels(Timezone.ID, lstDownload);
                
            }
            finally
            {
                FreeConnection(DBCon);
                DownloadDB.Instance.RaiseDownloads(lstDownload, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Picks enabled panels whose MaxTimeZones is at least ID, skips AC215 panels when ID is
        /// above 31, and queues blocks 1 to 4 for each remaining panel. InsertDownload receives the
        /// whole filtered panel set, including AC215 panels that were skipped in the loop.
        /// </summary>
        private static void UpdatePanels(int ID, List<DownloadInfo> lstdwns)
        {
            List<DownloadInfo> upsertDownloads = new List<DownloadInfo>();
            IEnumerable<BasePanelInfo> panels =
                PanelsDB.Instance.GetPanelsEnabled(true).Where(
                    pan => ID <= pan.MaxTimeZones);
            foreach (BasePanelInfo panel in panels)
            {
                if ((panel.wACType == eACType.AC215) && (ID > PANEL_AC215_MAX_TIMEZONE))
                {
                    continue;
                }
                upsertDownloads.Add(new DownloadInfo(panel.IdNetwork, panel.ID, AC215Commands.AC_EctTzBlockDownload, ID, 1));
                upsertDownloads.Add(new DownloadInfo(panel.IdNetwork, panel.ID, AC215Commands.AC_EctTzBlockDownload, ID, 2));
                upsertDownloads.Add(new DownloadInfo(panel.IdNetwork, panel.ID, AC215Commands.AC_EctTzBlockDownload, ID, 3));
                upsertDownloads.Add(new DownloadInfo(panel.IdNetwork, panel.ID, AC215Commands.AC_EctTzBlockDownload, ID, 4));
            }
            DownloadDB.Instance.InsertDownload(upsertDownloads.ToArray(), lstdwns, panels);
            upsertDownloads.Clear();
        }

        internal void DownloadPanelTimezone(BasePanelInfo panelInfo, List<DownloadInfo> lstdwns)
        {
            TimezoneInfo[] timezones = GetTimezones();
            List<DownloadInfo> upsertDownloads = new List<DownloadInfo>();
            // Only ids from 3 up to the panel's MaxTimeZones are considered. InsertDownload is
            // called once for each such time zone, with an empty array when an AC215 panel skips
            // an id above 31.
            foreach (TimezoneInfo timezone in timezones.Where(tz=> tz.ID <= panelInfo.MaxTimeZones && tz.ID > DEFUALT_TIME_ZONE_ID))
            {
                if ((panelInfo.wACType != eACType.AC215) || (timezone.ID <= PANEL_AC215_MAX_TIMEZONE))
                {
                    upsertDownloads.Add(new DownloadInfo(panelInfo.IdNetwork, panelInfo.ID, AC215Commands.AC_EctTzBlockDownload, timezone.ID, 1));
                    upsertDownloads.Add(new DownloadInfo(panelInfo.IdNetwork, panelInfo.ID, AC215Commands.AC_EctTzBlockDownload, timezone.ID, 2));
                    upsertDownloads.Add(new DownloadInfo(panelInfo.IdNetwork, panelInfo.ID, AC215Commands.AC_EctTzBlockDownload, timezone.ID, 3));
                    upsertDownloads.Add(new DownloadInfo(panelInfo.IdNetwork, panelInfo.ID, AC215Commands.AC_EctTzBlockDownload, timezone.ID, 4));
                }
                DownloadDB.Instance.InsertDownload(upsertDownloads.ToArray(), lstdwns, new []{panelInfo});
                upsertDownloads.Clear();
            }
        }

        /// <summary>
        /// Reads the entity before deleting it so the delete event carries its data. Periods,
        /// reader-time-zone links and auto-open rows are removed only if the time zone row was
        /// actually deleted. This method does not call CheckTimeZone.
        /// </summary>
        public void DeleteTimezone(int TimezoneID)
        {
            IDbConnection DBCon = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string flt = FilterBuilder("IdTimezone", TimezoneID, OperatorsEnum.Equal);
            string expr = CreateDELETEExpr("tblTimezone", flt);
            List<DownloadInfo> lstDownload = new List<DownloadInfo>();
            try
            {
                TimezoneInfo del = GetTimezoneById(TimezoneID);

                IDbCommand DBCmd = CreateCommand(expr, DBCon);
                if (DBCmd.ExecuteNonQuery() > 0)
                {
                    TZPeriodDB.Instance.DeleteTZPeriod(TimezoneID);
                    AccReaderTZDB.Instance.DeleteAccReaderTZByTZ(TimezoneID);
                    AutoOpenDB.Instance.DeleteAutoOpenByTimezone(TimezoneID);
                    // Raise Event

                    RaiseEntityChanged(del, EntityAction.Delete, false);
                    UpdatePanels(TimezoneID, lstDownload);
                }
            }
            finally
            {
                FreeConnection(DBCon);
                DownloadDB.Instance.RaiseDownloads(lstDownload,
                                                   System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
    }
}
