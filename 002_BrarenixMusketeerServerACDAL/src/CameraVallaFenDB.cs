/*
 * Maps camera rows between the database and CameraVallaFenInfo entities, and offers lookups by ID,
 * panel, server, network, reader, operator and LPR flag. Multi-row reads go through
 * GetCameraViTraxs(string) or its two operator-view twins. These build a SELECT from a filter
 * string and keep one entity per IdCamera. Single lookups go through GetCameraVallaFen, which
 * returns an empty entity instead of null. Writes turn an entity into a column/value Hashtable,
 * and the reader and writer share a -1/0 mapping for a missing panel. Insert derives panel camera
 * IDs from the panel number, deletes also remove camera options, and other tables are reached
 * through BaseDB<T>.Instance singletons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Data access for cameras in tblCameraVallaFen. Reads go through views that join server, panel
    /// and network data. Writes log a message and raise entity change events.
    /// </summary>
    public sealed class CameraVallaFenDB : BaseDB<CameraVallaFenDB>, ICameraVallaFen
    {
        /// <summary>
        /// Bound passed to GetID by GetFreeID. GetFreeIDForFreeCamera passes 10001 and int.MaxValue
        /// instead, so the two ID searches use ranges that lie on either side of this value.
        /// </summary>
        private const int MAX_ID_FOR_PANEL_CAMERA = 10000;

        #region ctor

        public CameraVallaFenDB()
        {
            // Registers this instance as the data access object for CameraVallaFenInfo with the
            // shared name registry.
            names = CameraVallafenNames.Instance;
            names.AddDal(typeof(CameraVallaFenInfo), this);
        }
        #endregion

        #region general

        /// <summary>
        /// Fills Vallafen Camera entity with information from DataReader.
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        static CameraVallaFenInfo FillVallaFenCameraWithDataReader(IDataReader dr)
        {
            // When GetDataReaderItem finds nothing, each column falls back to its given default,
            // so a missing flag reads as false and a missing SiteId as 1. A missing
            // dtRecordMotionTime becomes DEFAULT_DATE plus 20 seconds, not DEFAULT_DATE itself.
            // ServerDescription is filled from the view's tVallaFenIPAdress column. NetworkId,
            // PanelDescription, ServerDescription and SiteId are read here, but
            // FillVallaFenCameraToHashTable writes none of them back.
            CameraVallaFenInfo item = new CameraVallaFenInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdCamera", 0),
                bAudioEnabledCamera = (bool)GetDataReaderItem(dr, "bAudioEnabledCamera", false),
                bChanelB = (bool)GetDataReaderItem(dr, "bChanelB", false),
                bContinuous = (bool)GetDataReaderItem(dr, "bContinuous", false),
                bMotionDetector = (bool)GetDataReaderItem(dr, "bMotionDetector", false),
                bRecordMotion = (bool)GetDataReaderItem(dr, "bRecordMotion", false),
                dtRecordMotionTime = (DateTime)GetDataReaderItem(dr, "dtRecordMotionTime", BaseEntityInfo.DEFAULT_DATE.AddSeconds(20)),
                PanelId = (int)GetDataReaderItem(dr, "PanelId", 0),
                NetworkId = (int)GetDataReaderItem(dr, "IdNetwork", 0),
                tCameraIdent = (string)GetDataReaderItem(dr, "tCameraIdent", string.Empty),
                tDesc = (string)GetDataReaderItem(dr, "tDescription", string.Empty),
                dTimelapseRecordingFrameRate = (double)GetDataReaderItem(dr, "dTimelapseRecordingFrameRate", 0d),
                wAudioVolumeCamera = (byte)(short)GetDataReaderItem(dr, "wAudioVolumeCamera", (short)0),
                ServerVallafenId = (int)GetDataReaderItem(dr, "ServerVallafenId", 0),
                wStatus = (byte)GetDataReaderItem(dr, "wStatus", (byte)0),
                bTimelapse = (bool)GetDataReaderItem(dr, "bTimelapse", false),
                bMotionSnapshot = (bool)GetDataReaderItem(dr, "bMotionSnapshot", false),
                PanelDescription = (string)GetDataReaderItem(dr, "tDescPanel", string.Empty),
                ServerDescription = (string)GetDataReaderItem(dr, "tVallaFenIPAdress", string.Empty),
                bLPREnabled = (bool)GetDataReaderItem(dr, "bLPREnabled", false),
                dOpenGateDelay = GetDataReaderItemGeneric<double>(dr, "dOpenDelay", 0, true),
                SiteId = GetDataReaderItemGeneric(dr, "SiteId", 1, true)
            };
            // The table stores -1 for "no panel" while the entity uses 0.
            // FillVallaFenCameraToHashTable maps it back, so the two conversions must stay paired.
            if (item.PanelId == -1)
            {
                item.PanelId = 0;
            }
            return item;
        }       

        /// <summary>
        /// Fills Vallafen Camera entity to Hashtable.
        /// </summary>
        /// <param name="cam">The Vallafen Camera data object to take data from.</param>
        /// <returns></returns>
        static Hashtable FillVallaFenCameraToHashTable(CameraVallaFenInfo cam)
        {
            // Keys are column names of tblCameraVallaFen, used by both CreateINSERTExpr and
            // CreateUPDATEExpr. IdCamera is included, so an update also writes the ID it filters
            // on.
            Hashtable ht = new Hashtable();

            AddObj2Hash(ht, "IdCamera", cam.ID);
            AddObj2Hash(ht, "bAudioEnabledCamera", cam.bAudioEnabledCamera);
            AddObj2Hash(ht, "bChanelB", cam.bChanelB);
            AddObj2Hash(ht, "bContinuous", cam.bContinuous);
            AddObj2Hash(ht, "bMotionDetector", cam.bMotionDetector);
            AddObj2Hash(ht, "bRecordMotion", cam.bRecordMotion);
            AddObj2Hash(ht, "dtRecordMotionTime", cam.dtRecordMotionTime);
            // Writes -1 for cameras with no panel, matching the mapping in
            // FillVallaFenCameraWithDataReader. A panel id of 0 never reaches the table.
            AddObj2Hash(ht, "PanelId", cam.PanelId != 0 ? cam.PanelId : -1);
            AddObj2Hash(ht, "ServerVallafenId", cam.ServerVallafenId);
            AddObj2Hash(ht, "tCameraIdent", cam.tCameraIdent);
            AddObj2Hash(ht, "tDescription", cam.tDesc);
            AddObj2Hash(ht, "dTimelapseRecordingFrameRate", cam.dTimelapseRecordingFrameRate);
            AddObj2Hash(ht, "wAudioVolumeCamera", cam.wAudioVolumeCamera);
            AddObj2Hash(ht, "wStatus", cam.wStatus);
            AddObj2Hash(ht, "bTimelapse", cam.bTimelapse);
            AddObj2Hash(ht, "bMotionSnapshot", cam.bMotionSnapshot);
            AddObj2Hash(ht, "bLPREnabled", cam.bLPREnabled);
            // The entity's dOpenGateDelay is stored as dOpenDelay, the same name the reader reads,
            // so renaming one side breaks the round trip.
            AddObj2Hash(ht, "dOpenDelay", cam.dOpenGateDelay);
          
            return ht;
        }

        /// <summary>
        /// Returns all Vallafen Cameras.
        /// </summary>
        /// <returns></returns>
        public CameraVallaFenInfo[] GetCameraViTraxs()
        {
            // An empty filter makes GetCameraViTraxs(string) return every camera in the view.
            return GetCameraViTraxs(String.Empty);
        }

        /// <summary>
        /// Returns Vallafen Camera by flt.
        /// </summary>
        /// <param name="flt">Template of filter.</param>
        /// <returns></returns>
        CameraVallaFenInfo GetCameraVallaFen(string flt)
        {
            IDbConnection con = CreateConnection("GetCameraVallaFen");
            // TOP 1 limits the query to one row, so a filter matching several cameras yields only
            // one of them.
            string cmdText = CreateSELECTExpr("ViewVallaFenServerCameraPanelNetwork", "TOP 1 *", flt, "IdCamera");
            IDbCommand cmd = CreateCommand(cmdText, con);
            // When no row matches, callers get an empty entity whose ID is 0, never null.
            // InsertCameraVallaFen relies on that ID of 0 as its "not found" signal.
            CameraVallaFenInfo res = new CameraVallaFenInfo(); //если ничего не найдется, то вернется пустой объект
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    res = FillVallaFenCameraWithDataReader(dr);
                }
            }
            finally
            {
                // Runs in finally, so a failed query still closes the reader and hands the
                // connection back to FreeConnection, in that order.
                if (dr != null)
                    dr.Close();
                FreeConnection(con);
            }
            return res;
        }

        /// <summary>
        /// Returns array of Vallafen Cameras for free(not added) LPR Cameras in AccessGroup.
        /// </summary>
        /// <param name="idGRP">The identifier of AccessGroup</param>
        /// <returns></returns>
        public CameraVallaFenInfo[] GetFreeLPRCamerasForAccessGroup(int idGRP)
        {
            IDbConnection con = CreateConnection("GetFreeLPRCamerasForAccessGroup");
            // The LPR condition is applied in SQL. Excluding cameras already in the access group
            // happens in memory, in the loop below.
            string flt = FilterBuilder("bLPREnabled", 1, OperatorsEnum.Equal);

            List<CameraVallaFenInfo> res = new List<CameraVallaFenInfo>();
            IDataReader dr = null;

            string cmdText = CreateSELECTExpr("ViewVallaFenServerCameraPanelNetwork", flt);
            IDbCommand cmd = CreateCommand(cmdText, con);
            // Collects the distinct IdLPRCamera values already linked to the access group through
            // VehicleAccessGrpCameraTZDB.
            var LPRCameras = new List<Int32>(BaseDB<VehicleAccessGrpCameraTZDB>.Instance.GetCameraTZByAcc(idGRP).Select(cam => cam.IdLPRCamera).Distinct());
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    CameraVallaFenInfo item = FillVallaFenCameraWithDataReader(dr);
                    // A camera is kept only if the group does not use it yet. For example, if the
                    // group holds cameras 3 and 5 and the LPR cameras are 3, 5 and 8, only camera
                    // 8 is returned.
                    if (!LPRCameras.Contains(item.ID))
                        res.Add(item);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(con);
            }
            return res.ToArray();
        }

        /// <summary>
        /// Checks whether cameras without an assigned operator exist.
        /// </summary>
        /// <returns></returns>
        public bool IfFreeCamerasExist()
        {
            IDbConnection con = CreateConnection("IfFreeCamerasExist");
            // An OperatorID of -1 and an OperatorID of NULL both count as "no operator", so the
            // count covers both cases.
            string flt = FilterBuilder("OperatorID", -1, OperatorsEnum.Equal);
            flt = FilterConcat(flt, "OperatorID IS NULL", RelationsEnum.Or);
            string cmdText = CreateSELECTCOUNTExpr("ViewVallaFenServerCameraPanelNetworkByOperator", flt);
            IDbCommand cmd = CreateCommand(cmdText, con);
            try
            {
                // The COUNT result from ExecuteScalar is cast straight to int. Any value above
                // zero means at least one unassigned camera exists.
                return (int)cmd.ExecuteScalar() > 0;
            }
            finally
            {
                FreeConnection(con);
            }
        }

        public bool HasCamerasVallafen()
        {
            IDbConnection con = CreateConnection("HasCamerasVallafen");
            // An empty filter counts the whole table rather than the view, so this checks whether
            // any camera row is stored at all.
            string cmdText = CreateSELECTCOUNTExpr("tblCameraVallaFen", "");
            IDbCommand cmd = CreateCommand(cmdText, con);
            try
            {
                return (int)cmd.ExecuteScalar() > 0;
            }
            finally
            {
                FreeConnection(con);
            }
        }

        public int GetCamerasLPRCount()
        {
            IDbConnection con = CreateConnection("GetCamerasLPRCount");
            // Counts directly in tblCameraVallaFen with a literal SQL string, while GetCamerasLPR
            // applies the same condition to the view.
            IDbCommand cmd = CreateCommand("SELECT COUNT(*) FROM tblCameraVallaFen WHERE bLPREnabled = 1", con);
            try
            {
                return (int)cmd.ExecuteScalar();
            }
            finally
            {
                FreeConnection(con);
            }
        }

        /// <summary>
        /// Returns Vallafen Cameras by operator.
        /// </summary>
        /// <param name="operID">Template of filter.</param>
        /// <returns></returns>
        public CameraVallaFenInfo[] GetCameraViTraxsByOperator(int operID)
        {
            IDbConnection con = CreateConnection("GetCameraViTraxsByOperator");
            string flt = FilterBuilder("OperatorID", operID, OperatorsEnum.Equal);
            // Rows whose OperatorID is NULL are included, so cameras without an operator appear in
            // every operator's list.
            flt = FilterConcat(flt, "OperatorID IS NULL", RelationsEnum.Or);
            string cmdText = CreateSELECTExpr("ViewVallaFenServerCameraPanelNetworkByOperator", "", flt, "IdCamera");
            IDbCommand cmd = CreateCommand(cmdText, con);
            Dictionary<int, CameraVallaFenInfo> cams = new Dictionary<int, CameraVallaFenInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    int IdCamera = (int)dr["IdCamera"];
                    // If the operator view returns a camera on several rows, only the first row
                    // seen for each IdCamera becomes an entity.
                    if (!cams.ContainsKey(IdCamera)) cams.Add(IdCamera, FillVallaFenCameraWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(con);
            }
            return cams.Values.ToArray();
        }

        /// <summary>
        /// Returns Renewed Vallafen Cameras by operator.
        /// </summary>
        /// <param name="operID">Template of filter.</param>
        /// <returns></returns>
        public CameraVallaFenInfo[] GetCameraViTraxsByOperatorRenewed(int operID)
        {
            IDbConnection con = CreateConnection("GetCameraViTraxsByOperatorRenewed");
            string flt = FilterBuilder("OperatorID", operID, OperatorsEnum.Equal);
            flt = FilterConcat(flt, "OperatorID IS NULL", RelationsEnum.Or);
            // Uses the same filter and deduplication as GetCameraViTraxsByOperator; the two
            // methods differ only in the view they read.
            string cmdText = CreateSELECTExpr("ViewVallaFenServerCameraPanelNetworkByOperatorRenewed", "", flt, "IdCamera");
            IDbCommand cmd = CreateCommand(cmdText, con);
            Dictionary<int, CameraVallaFenInfo> cams = new Dictionary<int, CameraVallaFenInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    int IdCamera = (int)dr["IdCamera"];
                    if (!cams.ContainsKey(IdCamera)) cams.Add(IdCamera, FillVallaFenCameraWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(con);
            }
            return cams.Values.ToArray();
        }

        /// <summary>
        /// Returns Vallafen Cameras are using in the reader.
        /// </summary>
        /// <param name="IdReader">The reader number.</param>
        /// <returns></returns>
        public CameraVallaFenInfo[] GetCameraVallaFenByReaderId(int IdReader)
        {
            // The reader is first resolved to its network through NetworksDB. The result is every
            // camera on that network, not only cameras tied to the reader.
            int networkID = BaseDB<NetworksDB>.Instance.GetNetworkIDByReader(IdReader);
            return GetCameraVallaFenByNetworkId(networkID);
        }

        public CameraVallaFenInfo[] GetCamerasLPR()
        {
            // Passes a raw SQL condition instead of a FilterBuilder result, so the column name
            // must exist in the view.
            return GetCameraViTraxs("bLPREnabled = 1");
        }

        /// <summary>
        /// Returns Vallafen Cameras by flt.
        /// </summary>
        /// <param name="flt">>Template of filter.</param>
        /// <returns></returns>
        CameraVallaFenInfo[] GetCameraViTraxs(string flt)
        {
            IDbConnection con = CreateConnection("GetCameraViTraxs");
            // Callers pass either FilterBuilder output or raw SQL conditions, and an empty string
            // means all cameras.
            string cmdText = CreateSELECTExpr("ViewVallaFenServerCameraPanelNetwork", "", flt, "IdCamera");
            IDbCommand cmd = CreateCommand(cmdText, con);
            Dictionary<int, CameraVallaFenInfo> cams = new Dictionary<int, CameraVallaFenInfo>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    int IdCamera = (int)dr["IdCamera"];
                    // Deduplicates by IdCamera in case the view yields a camera more than once;
                    // the first row wins.
                    if (!cams.ContainsKey(IdCamera)) cams.Add(IdCamera, FillVallaFenCameraWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(con);
            }
            return cams.Values.ToArray();
        }

        /// <summary>
        /// Returns Vallafen Camera by Identifier.
        /// </summary>
        /// <param name="IdCamera">Camera number.</param>
        /// <returns></returns>
        public CameraVallaFenInfo GetCameraVallaFenById(int IdCamera)
        {
            // Returns the empty entity with ID 0 when no camera has this ID. InsertCameraVallaFen
            // uses that 0 to decide between insert and update, and DeleteCameraVallaFen uses the
            // result for its message and event.
            string flt = FilterBuilder("IdCamera", IdCamera, OperatorsEnum.Equal);
            return GetCameraVallaFen(flt);
        }

        /// <summary>
        /// Returns Vallafen Camera by Panel Identifier.
        /// </summary>
        /// <param name="PanelId">Panel number.</param>
        /// <returns></returns>
        public CameraVallaFenInfo[] GetCameraVallaFenByPanelId(int PanelId)
        {
            string flt = FilterBuilder("PanelId", PanelId, OperatorsEnum.Equal);
            return GetCameraViTraxs(flt);
        }

        /// <summary>
        /// Returns Vallafen Camera by Identifier of Vallafen Server.
        /// </summary>
        /// <param name="IdServer">The number of Vallafen Server.</param>
        /// <returns></returns>
        public CameraVallaFenInfo[] GetCameraVallaFenByVallafenServerId(int IdServer)
        {
            string flt = FilterBuilder("ServerVallafenId", IdServer, OperatorsEnum.Equal);
            return GetCameraViTraxs(flt);
        }

        /// <summary>
        /// Returns Vallafen Camera by Network Identifier.
        /// </summary>
        /// <param name="IdNetwork">Network identification number.</param>
        /// <returns></returns>
        public CameraVallaFenInfo[] GetCameraVallaFenByNetworkId(int IdNetwork)
        {
            // Also the final step of GetCameraVallaFenByReaderId.
            string flt = FilterBuilder("IdNetwork", IdNetwork, OperatorsEnum.Equal);
            return GetCameraViTraxs(flt);
        }

        /// <summary>
        /// Returns Vallafen Camera by Network Identifier and Chanel.
        /// </summary>
        /// <param name="IdNetwork">Network identification number.</param>
        /// <param name="bChanelB">Whether the camera is on channel B.</param>
        /// <returns></returns>
        public CameraVallaFenInfo GetCameraVallaFenByNetworkIdAndChanel(int IdNetwork, bool bChanelB)
        {
            string flt = FilterBuilder("bChanelB", bChanelB, OperatorsEnum.Equal);
            // The channel and network conditions are combined into one filter, and
            // GetCameraVallaFen returns one match or the empty entity.
            flt = FilterBuilderConcat(flt, "IdNetwork", IdNetwork, OperatorsEnum.Equal);
            return GetCameraVallaFen(flt);
        }

        public int GetFreeID(LastInterfaces lastInterface)
        {
            // The lastInterface argument is ignored, so the result is the same as GetFreeID().
            return GetFreeID();
        }

        /// <summary>
        /// Returns free Vallafen Camera`s Identifier.
        /// </summary>
        /// <returns></returns>
        public int GetFreeID()
        {
            return GetID("tblCameraVallaFen", "IdCamera", MAX_ID_FOR_PANEL_CAMERA);
        }

        /// <summary>
        /// Returns free Vallafen Camera`s Identifier for free Camera`s.
        /// </summary>
        /// <returns></returns>
        int GetFreeIDForFreeCamera()
        {
            // Called by InsertCameraVallaFen only for cameras without a panel. Its search starts
            // at 10001, above MAX_ID_FOR_PANEL_CAMERA.
            return GetID("tblCameraVallaFen", "IdCamera", int.MaxValue, 10001);
        }

        /// <summary>
        /// Inserts the Vallafen Camera.
        /// </summary>
        /// <param name="CameraVallaFen">The Vallafen Camera entity.</param>
        /// <returns></returns>
        public CameraVallaFenInfo InsertCameraVallaFen(CameraVallaFenInfo CameraVallaFen)
        {
            // With timelapse on and a rate of zero, 0.005 is written instead, so a timelapse
            // camera is never stored with a zero frame rate. UpdateCameraVallaFen repeats this rule.
            if (CameraVallaFen.dTimelapseRecordingFrameRate == 0 && CameraVallaFen.bTimelapse)
                CameraVallaFen.dTimelapseRecordingFrameRate = 0.005;
            // Stays 0 for cameras without a panel, which later selects the free-camera ID path.
            int IdCameraVallaFen = 0;
            IDbConnection con = CreateConnection("InsertCameraVallaFen");
            if (CameraVallaFen.PanelId > 0)//только для панели
            {
                // A panel camera's ID is PanelId doubled, plus 1 for channel B. For PanelId 7 this
                // gives 14 on channel A and 15 on channel B, so each panel owns two consecutive
                // IDs and the lowest bit gives the channel.
                IdCameraVallaFen = (CameraVallaFen.PanelId << 1) + (CameraVallaFen.bChanelB ? 1 : 0);
                // SiteId comes from the panel and overrides the caller's value.
                // FillVallaFenCameraToHashTable does not write SiteId, so this value travels only
                // on the returned entity and the raised event.
                CameraVallaFen.SiteId = BaseDB<PanelsDB>.Instance.GetSiteIdByPanel(CameraVallaFen.PanelId);
            }
            // Inserts when the camera has no panel, or when its derived ID is not yet stored
            // (GetCameraVallaFenById returns ID 0 on a miss). A panel camera that already exists
            // goes to the else branch and is updated.
            if (IdCameraVallaFen == 0 || GetCameraVallaFenById(IdCameraVallaFen).ID == 0)
            {
                // Only cameras without a panel get a fresh ID here, so any ID the caller set on
                // such an entity is replaced and each call inserts a new row.
                if (CameraVallaFen.PanelId <= 0)
                    IdCameraVallaFen = GetFreeIDForFreeCamera();
                CameraVallaFen.ID = IdCameraVallaFen;
                CameraVallaFen.tDesc = CameraVallaFen.tDesc.Length > 25 ? CameraVallaFen.tDesc.Substring(0, 24) : CameraVallaFen.tDesc;
                string cmdText = CreateINSERTExpr("tblCameraVallaFen", FillVallaFenCameraToHashTable(CameraVallaFen), true);
                try
                {
                    var cmd = CreateCommand(cmdText, con);
                    // When no row is affected, the method returns null and raises no event.
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        RaiseEntityChanged(CameraVallaFen, EntityAction.Insert);
                        return CameraVallaFen;
                    }
                    else
                        return null;
                }
                finally
                {
                    FreeConnection(con);
                }
            }
            else
            {
                // The connection is released before UpdateCameraVallaFen, which opens its own.
                FreeConnection(con);
                // The stored panel camera is overwritten with the entity's values and the entity
                // is returned. Update raises an Update event, not an Insert event.
                UpdateCameraVallaFen(CameraVallaFen);
                return CameraVallaFen;
            }
        }

        /// <summary>
        /// Updates the Vallafen Camera.
        /// </summary>
        /// <param name="CameraVallaFen">The Vallafen Camera entity.</param>
        public void UpdateCameraVallaFen(CameraVallaFenInfo CameraVallaFen)
        {
            if (CameraVallaFen.dTimelapseRecordingFrameRate == 0 && CameraVallaFen.bTimelapse)
                CameraVallaFen.dTimelapseRecordingFrameRate = 0.005;
            IDbConnection con = CreateConnection("UpdateCameraVallaFen");
            // The row is found by ID only. If none matches, ExecuteNonQuery returns 0 and neither
            // a message nor an event is produced.
            string flt = FilterBuilder("IdCamera", CameraVallaFen.ID, OperatorsEnum.Equal);
            string cmdText = CreateUPDATEExpr("tblCameraVallaFen", flt, FillVallaFenCameraToHashTable(CameraVallaFen));
            try
            {
                var cmd = CreateCommand(cmdText, con);
                if (cmd.ExecuteNonQuery() > 0)
                {
                    // Panel cameras are logged under the strCameraAC525 label and other cameras
                    // under strCamera. Both log the description as the name and the camera ID as
                    // the reference.
                    if (CameraVallaFen.PanelId > 0)//только для панели
                    {
                        BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strEdit, Strings.GetEngByName("strEdit"),
                                                                      Strings.strCameraAC525,
                                                                      Strings.GetEngByName("strCameraAC525"),
                                                                      CameraVallaFen.tDesc,
                                                                      CameraVallaFen.tDesc, CameraVallaFen.ID);
                    }
                    else
                        BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strEdit, Strings.GetEngByName("strEdit"),
                                                                      Strings.strCamera,
                                                                      Strings.GetEngByName("strCamera"),
                                                                      CameraVallaFen.tDesc,
                                                                      CameraVallaFen.tDesc, CameraVallaFen.ID);
                    RaiseEntityChanged(CameraVallaFen, EntityAction.Update);
                }
            }
            finally
            {
                FreeConnection(con);
            }
        }

        /// <summary>
        /// Deletes the Vallafen Camera.
        /// </summary>
        /// <param name="IdCamera">The number of Vallafen Camera</param>      
        public void DeleteCameraVallaFen(int IdCamera)
        {
            // Read before the delete so its description can go into the log message and the event.
            // For an unknown ID this is the empty entity from GetCameraVallaFen.
            CameraVallaFenInfo camera = GetCameraVallaFenById(IdCamera);
            IDbConnection con = CreateConnection("DeleteCameraVallaFen");
            string flt = FilterBuilder("IdCamera", IdCamera, OperatorsEnum.Equal);
            string cmdText = CreateDELETEExpr("tblCameraVallaFen", flt);
            try
            {
                IDbCommand cmd = CreateCommand(cmdText, con);
                // The affected-row count is not checked, so the options cleanup, the message and
                // the Delete event run even when no row was removed.
                cmd.ExecuteNonQuery();
                // Removes the camera's option rows, keyed by camera ID and the Vallafen camera
                // type, after the camera row itself is deleted.
                BaseDB<CameraOptionsDB>.Instance.DeleteCameraOptionsByCamera(IdCamera, eCameraType.Vallafen);
                BaseDB<MessagesDB>.Instance.InsertMessageForm(Strings.strDelete, Strings.GetEngByName("strDelete"),
                                                              Strings.strCamera,
                                                              Strings.GetEngByName("strCamera"), camera.tDesc,
                                                              camera.tDesc, IdCamera);
                RaiseEntityChanged(camera, EntityAction.Delete);
            }
            finally
            {
                FreeConnection(con);
            }
        }

        /// <summary>
        /// Deletes the Vallafen Camera by Panel`s Identifier.
        /// </summary>
        /// <param name="PanelNum">The number of Panel.</param>      
        public void DeleteCameraVallaFenByPanel(int PanelNum)
        {
            // The cameras are collected before the delete. Afterwards the panel lookup would find
            // nothing, and their IDs would be lost for the options cleanup and the event.
            CameraVallaFenInfo[] cameras = GetCameraVallaFenByPanelId(PanelNum);
            using (IDbConnection con = CreateConnection("DeleteCameraVallaFenByPanel"))
            {
                using (IDbCommand delCmd = con.CreateCommand())
                {
                    // Uses a @PanelId parameter instead of FilterBuilder. A single statement
                    // removes every camera on the panel.
                    delCmd.CommandText = "DELETE FROM tblCameraVallaFen WHERE PanelId=@PanelId;";
                    delCmd.Parameters.Add(CreateParameter("@PanelId", PanelNum));

                    delCmd.ExecuteNonQuery();
                }
            }
            // The options cleanup and the event run after the using block has disposed the
            // connection.
            if (cameras != null)
            {
                foreach (var camera in cameras)
                {
                    BaseDB<CameraOptionsDB>.Instance.DeleteCameraOptionsByCamera(camera.ID, eCameraType.Vallafen);
                }
                // The whole array is raised in one call, with false as the third argument, the
                // same as in DeleteCameraVallaFenByVallafenServer.
                RaiseEntityChanged(cameras, EntityAction.Delete, false);
            }
        }

        /// <summary>
        /// Deletes the Vallafen Camera by Vallafen Server`s Identifier.
        /// </summary>
        /// <param name="ServerVallafenId">The number of Vallafen Server</param>      
        public void DeleteCameraVallaFenByVallafenServer(int ServerVallafenId)
        {
            // Read before the delete, as in DeleteCameraVallaFenByPanel, so the IDs remain
            // available for the options cleanup and the event.
            var cameras = GetCameraVallaFenByVallafenServerId(ServerVallafenId);
            using (IDbConnection con = CreateConnection("DeleteCameraVallaFenByVallafenServer"))
            {
                using (IDbCommand delCmd = con.CreateCommand())
                {
                    // The event rows are deleted first because their subquery finds cameras by
                    // ServerVallafenId. Run after the camera delete, it would match nothing and
                    // those events would remain. Both statements share the one @ServerVallafenId
                    // parameter.
                    delCmd.CommandText = @"DELETE FROM tblEvents WHERE iEventType < 6 AND iEventSource BETWEEN 225 AND 227 AND CameraId IN (SELECT IdCamera FROM tblCameraVallaFen WHERE ServerVallafenId=@ServerVallafenId);
                                    DELETE FROM tblCameraVallaFen WHERE ServerVallafenId=@ServerVallafenId;";
                    delCmd.Parameters.Add(CreateParameter("@ServerVallafenId", ServerVallafenId));

                    delCmd.ExecuteNonQuery();
                }
            }
            if (cameras != null)
            {
                foreach (var camera in cameras)
                {
                    BaseDB<CameraOptionsDB>.Instance.DeleteCameraOptionsByCamera(camera.ID, eCameraType.Vallafen);
                }
                RaiseEntityChanged(cameras, EntityAction.Delete, false);
            }
        }

        #endregion
    }

}
