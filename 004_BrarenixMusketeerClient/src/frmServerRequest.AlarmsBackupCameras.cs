/*
 * Static wrappers that each send one request to the pooled remote service through a fresh
 * frmServerRequest. They cover alarm remarks, backup and import tasks, camera options, camera
 * snapshots, camera records, and HikVision servers and cameras. Every wrapper follows the same
 * sequence: create the form in a using block, store a lambda in dlgRequest that calls the matching
 * method on PoolingServiceHandling.Instance._service, pass the form to ShowOwnedDialog, then cast
 * frm.objResult to the return type. The lambda and objResult are the only state a wrapper shares
 * with the form. Order matters: dlgRequest is set before ShowOwnedDialog, and objResult is read
 * only after that call returns.
 */
namespace Brarenix.Musketeer.Client
{
    using System;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Data.Sql;
    using Brarenix.Musketeer.Shared.ACEntities;
    using System.Windows.Forms;
    using System.Diagnostics.Eventing.Reader;
    using Brarenix.Musketeer.Shared.ACCSInterface;
    using ServiceConsumptionObject;
    public sealed partial class frmServerRequest : LocalizableForm
    {

        #region AlarmRemark
        /// <summary>
        /// Returns the remark for one event. Because AlarmRemarkInfo is a reference type, a null
        /// objResult comes back as null instead of throwing, so callers must be ready for null.
        /// </summary>
        public static AlarmRemarkInfo AlarmRemarks_GetAlarmRemark(int idEvent)
        {

            // A new form per call keeps one request's dlgRequest and objResult apart from
            // another's. The using block disposes the form even if ShowOwnedDialog or the cast
            // throws, and it does so only after the cast value has been taken for return.
            using (frmServerRequest frm = new frmServerRequest())
            {

                // The lambda captures idEvent and reads PoolingServiceHandling.Instance._service
                // when it is invoked, not when it is assigned. It therefore uses whichever service
                // instance is current at that moment.
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetAlarmRemark(idEvent);
                ShowOwnedDialog(frm);
                // If objResult holds an object of another type, this cast throws
                // InvalidCastException; null passes through unchanged.
                return (AlarmRemarkInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Sends message for idEvent exactly as given, including null or empty text. It hands back
        /// the AlarmRemarkInfo the service returns for the insert instead of building one locally.
        /// </summary>
        public static AlarmRemarkInfo AlarmRemarks_InsertAlarmRemark(int idEvent, string message)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                // Both idEvent and message are captured by the closure, so the values sent are the
                // ones this method received.
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.InsertAlarmRemark(idEvent, message);
                ShowOwnedDialog(frm);
                return (AlarmRemarkInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Keyed by IdRemark rather than the event id taken by the get and insert wrappers, so the
        /// caller needs a remark id obtained earlier.
        /// </summary>
        public static void AlarmRemarks_UpdateAlarmRemark(int IdRemark, string message)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                // Block lambda that returns null so a call with no server result still fits the
                // value-returning dlgRequest. objResult is never read afterwards, and the method
                // returns nothing.
                frm.dlgRequest = () =>
                    {
                        PoolingServiceHandling.Instance._service.UpdateAlarmRemark(IdRemark, message);
                        return null;
                    };                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// Like the update wrapper, this targets a single remark by IdRemark and reads no result.
        /// </summary>
        public static void AlarmRemarks_DeleteAlarmRemark(int IdRemark)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () =>
                    {
                        PoolingServiceHandling.Instance._service.DeleteAlarmRemark(IdRemark);
                        return null;
                    };
                ShowOwnedDialog(frm);
            }
        }
        #endregion
        #region Backup
        /// <summary>
        /// Passes the target path and file prefix to BackupNow unchanged. No result is read, so the
        /// wrapper returns once ShowOwnedDialog does.
        /// </summary>
        public static void Backup_BackupNow(string path, string filepref)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () =>
                    {
                        PoolingServiceHandling.Instance._service.BackupNow(path, filepref);
                        return null;
                    };                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// Takes no arguments, so the lambda captures nothing and only looks up the service
        /// instance when invoked.
        /// </summary>
        public static void Backup_ClearNow()
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () =>
                    {
                        PoolingServiceHandling.Instance._service.ClearNow();
                        return null;
                    };                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// until and path are captured as given. The DateTime is sent with whatever Kind the caller
        /// set, with no conversion in this wrapper.
        /// </summary>
        public static void Backup_ClearEventsNow(DateTime until, string path)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () =>
                    {
                        PoolingServiceHandling.Instance._service.ClearEventsNow(until, path);
                        return null;
                    };                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// Returns the array exactly as objResult holds it: null stays null, so callers that loop
        /// over it must check for null as well as for an empty array.
        /// </summary>
        public static BackupInfo[] Backup_GetBackups()
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetBackups();
                ShowOwnedDialog(frm);
                return (BackupInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Unboxing to int means a null objResult throws NullReferenceException, unlike the
        /// reference-type wrappers. A boxed value of another numeric type also fails: a boxed 5L
        /// throws InvalidCastException, while a boxed 5 returns 5.
        /// </summary>
        public static int Backup_GetDataBaseVersion()
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetDataBaseVersion();
                ShowOwnedDialog(frm);
                return (int)frm.objResult;
            }
        }

        /// <summary>
        /// Same unboxing rule as the version wrapper. A boxed true or false returns directly, but
        /// null throws instead of reading as false.
        /// </summary>
        public static bool Backup_GetConnectionCreated()
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetConnectionCreated();
                ShowOwnedDialog(frm);
                return (bool)frm.objResult;
            }
        }

        /// <summary>
        /// A string cast, so a null objResult returns null and callers must tell that apart from an
        /// empty string themselves.
        /// </summary>
        public static string Backup_GetServerDirectory()
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetServerDirectory();
                ShowOwnedDialog(frm);
                return (string)frm.objResult;
            }
        }

        /// <summary>
        /// Same shape as the directory wrapper, returning the string from GetServerPCName or null.
        /// </summary>
        public static string Backup_GetServerPCName()
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetServerPCName();
                ShowOwnedDialog(frm);
                return (string)frm.objResult;
            }
        }

        /// <summary>
        /// Returns the service's SqlRightsInfo as is; a null result passes through as null.
        /// </summary>
        public static SqlRightsInfo Backup_GetSqlRights()
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetSqlRights();
                ShowOwnedDialog(frm);
                return (SqlRightsInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Forwards path and both flags unchanged. The wrapper itself gives configonly and
        /// nomessage no meaning and reads no result.
        /// </summary>
        public static void Backup_ImportNow(string path, bool configonly, bool nomessage)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () =>
                    {
                        PoolingServiceHandling.Instance._service.ImportNow(path, configonly, nomessage);
                        return null;
                    };
                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// Forwards path and photofolder to ImportEarlierDBAS525 and returns nothing. It differs
        /// from the next wrapper only in the service method called.
        /// </summary>
        public static void Backup_ImportEarlierDBAS525(string path, string photofolder)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () =>
                    {
                        PoolingServiceHandling.Instance._service.ImportEarlierDBAS525(path, photofolder);
                        return null;
                    };
                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// Same shape as the AS525 import, calling ImportEarlierDBAxTraxNG with the same two
        /// strings.
        /// </summary>
        public static void Backup_ImportEarlierDBAxTraxNG(string path, string photofolder)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () =>
                    {
                        PoolingServiceHandling.Instance._service.ImportEarlierDBAxTraxNG(path, photofolder);
                        return null;
                    };
                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// Sends the caller's BackupInfo reference to UpdateBackup. Nothing comes back, so the
        /// caller's object is the only local record of what was sent.
        /// </summary>
        public static void Backup_UpdateBackup(BackupInfo info)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () =>
                    {
                        PoolingServiceHandling.Instance._service.UpdateBackup(info);
                        return null;
                    };
                ShowOwnedDialog(frm);
            }
        }
        #endregion
        #region CameraOptions
        /// <summary>
        /// Returns the int the service gives for the insert. As with the other int wrappers, a null
        /// result throws on unboxing instead of giving 0.
        /// </summary>
        public static int CameraOptions_InsertCameraOptions(CameraOptionsInfo cameraOptions)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.InsertCameraOptions(cameraOptions);
                ShowOwnedDialog(frm);
                return (int)frm.objResult;
            }
        }

        /// <summary>
        /// The parameter eCameraType shares its name with its enum type, which C# allows. Inside
        /// the lambda the simple name binds to the parameter, so the caller's value is what gets
        /// sent along with id and tPC.
        /// </summary>
        public static CameraOptionsInfo CameraOptions_GetCameraOptionsByCameraAndPC(int id, String tPC, eCameraType eCameraType)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetCameraOptionsByCameraAndPC(id, tPC, eCameraType);
                ShowOwnedDialog(frm);
                return (CameraOptionsInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Sends the whole CameraOptionsInfo to UpdateCameraOptions and returns nothing.
        /// </summary>
        public static void CameraOptions_UpdateCameraOptions(CameraOptionsInfo cameraOptions)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () =>
                    {
                        PoolingServiceHandling.Instance._service.UpdateCameraOptions(cameraOptions);
                        return null;
                    };
                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// Deletes by id and reads no result, so the caller gets no confirmation value back.
        /// </summary>
        public static void CameraOptions_DeleteCameraOptions(int id)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () =>
                    {
                        PoolingServiceHandling.Instance._service.DeleteCameraOptions(id);
                        return null;
                    }; ShowOwnedDialog(frm);
            }
        }
        #endregion
        #region CameraSnapshots
        /// <summary>
        /// Returns every snapshot for an event as an array. The next wrapper asks the service for a
        /// single CameraSnapshotsInfo instead, and both pass null through unchanged.
        /// </summary>
        public static CameraSnapshotsInfo[] CameraSnapshots_GetCameraSnapshotsByEventId(int idevnt)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetCameraSnapshotsByEventId(idevnt);
                ShowOwnedDialog(frm);
                return (CameraSnapshotsInfo[])frm.objResult;
            }
        }

        public static CameraSnapshotsInfo CameraSnapshots_GetFirstCameraSnapshotByEventId(int idevnt)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetFirstCameraSnapshotByEventId(idevnt);
                ShowOwnedDialog(frm);
                return (CameraSnapshotsInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Despite the plural in its name, this returns a single CameraSnapshotsInfo for the pair
        /// of idevnt and pcname, cast straight from objResult.
        /// </summary>
        public static CameraSnapshotsInfo CameraSnapshots_GetCameraSnapshotsByEventIdAndPcName(int idevnt, String pcname)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetCameraSnapshotsByEventIdAndPcName(idevnt, pcname);
                ShowOwnedDialog(frm);
                return (CameraSnapshotsInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Looks up one snapshot by its own id rather than by event; a null result returns null.
        /// </summary>
        public static CameraSnapshotsInfo CameraSnapshots_GetCameraSnapshotsById(int id)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetCameraSnapshotsById(id);
                ShowOwnedDialog(frm);
                return (CameraSnapshotsInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Filters by camera number and camera type and returns an array or null as objResult holds
        /// it.
        /// </summary>
        public static CameraSnapshotsInfo[] CameraSnapshots_GetCameraSnapshotsByCamera(int cam, eCameraType eCameraType)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetCameraSnapshotsByCamera(cam, eCameraType);
                ShowOwnedDialog(frm);
                return (CameraSnapshotsInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// dfrom and dto are sent unchanged in the order given, together with cam and eCameraType.
        /// The range is not reordered or adjusted before the call.
        /// </summary>
        public static CameraSnapshotsInfo[] CameraSnapshots_GetCameraSnapshotsByCameraAndDate(int cam, DateTime dfrom, DateTime dto, eCameraType eCameraType)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetCameraSnapshotsByCameraAndDate(cam, dfrom, dto, eCameraType);
                ShowOwnedDialog(frm);
                return (CameraSnapshotsInfo[])frm.objResult;
            }
        }
        #endregion
        #region CameraVallaFen
        /// <summary>
        /// The region is labelled CameraVallaFen while these wrappers use the CameraViTraxs_
        /// prefix; each still returns CameraVallaFenInfo values from the service.
        /// </summary>
        public static CameraVallaFenInfo[] CameraViTraxs_GetCameraViTraxs()
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetCameraViTraxs();
                ShowOwnedDialog(frm);
                return (CameraVallaFenInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Passes id to GetFreeLPRCamerasForAccessGroup and returns the array, or null, as
        /// objResult holds it.
        /// </summary>
        public static CameraVallaFenInfo[] CameraViTraxs_GetFreeLPRCamerasForAccessGroup(int id)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetFreeLPRCamerasForAccessGroup(id);
                ShowOwnedDialog(frm);
                return (CameraVallaFenInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Takes no filter; the next wrapper asks the service for a count instead of the array.
        /// </summary>
        public static CameraVallaFenInfo[] CameraViTraxs_GetCamerasLPR()
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetCamerasLPR();
                ShowOwnedDialog(frm);
                return (CameraVallaFenInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// int unboxing, so a null result throws here rather than reading as zero.
        /// </summary>
        public static int CameraViTraxs_GetCamerasLPRCount()
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetCamerasLPRCount();
                ShowOwnedDialog(frm);
                return (int)frm.objResult;
            }
        }

        /// <summary>
        /// Unboxed to bool, so the service result must be a boxed bool; null throws.
        /// </summary>
        public static bool CameraViTraxs_IfFreeCamerasExist()
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.IfFreeCamerasExist();
                ShowOwnedDialog(frm);
                return (bool)frm.objResult;
            }
        }

        /// <summary>
        /// Same bool pattern as IfFreeCamerasExist, calling HasCamerasVallafen.
        /// </summary>
        public static bool CameraViTraxs_HasCamerasVallafen()
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.HasCamerasVallafen();
                ShowOwnedDialog(frm);
                return (bool)frm.objResult;
            }
        }

        /// <summary>
        /// Filters by operID and returns an array or null.
        /// </summary>
        public static CameraVallaFenInfo[] CameraViTraxs_GetCameraViTraxsByOperator(int operID)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetCameraViTraxsByOperator(operID);
                ShowOwnedDialog(frm);
                return (CameraVallaFenInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// The lookups by network, panel, server and reader below all return arrays, while the id
        /// and network-plus-channel lookups further on return one object.
        /// </summary>
        public static CameraVallaFenInfo[] CameraViTraxs_GetCameraVallaFenByNetworkId(int NetID)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetCameraVallaFenByNetworkId(NetID);
                ShowOwnedDialog(frm);
                return (CameraVallaFenInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Sends PanelID unchanged and returns the array or null from objResult.
        /// </summary>
        public static CameraVallaFenInfo[] CameraViTraxs_GetCameraVallaFenByPanelId(int PanelID)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetCameraVallaFenByPanelId(PanelID);
                ShowOwnedDialog(frm);
                return (CameraVallaFenInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Sends IdServer unchanged and returns the array or null from objResult.
        /// </summary>
        public static CameraVallaFenInfo[] CameraViTraxs_GetCameraVallaFenByVallafenServerId(int IdServer)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetCameraVallaFenByVallafenServerId(IdServer);
                ShowOwnedDialog(frm);
                return (CameraVallaFenInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Sends IdReader unchanged and returns the array or null from objResult.
        /// </summary>
        public static CameraVallaFenInfo[] CameraViTraxs_GetCameraVallaFenByReaderId(int IdReader)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetCameraVallaFenByReaderId(IdReader);
                ShowOwnedDialog(frm);
                return (CameraVallaFenInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Single-object lookup by IdCamera; null passes through unchanged.
        /// </summary>
        public static CameraVallaFenInfo CameraViTraxs_GetCameraVallaFenById(int IdCamera)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetCameraVallaFenById(IdCamera);
                ShowOwnedDialog(frm);
                return (CameraVallaFenInfo)frm.objResult;
            }
        }

        /// <summary>
        /// bChanel is a bool, so for one network this lookup can ask for only two channel values.
        /// </summary>
        public static CameraVallaFenInfo CameraViTraxs_GetCameraVallaFenByNetworkIdAndChanel(int IdNetwork, bool bChanel)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetCameraVallaFenByNetworkIdAndChanel(IdNetwork, bChanel);
                ShowOwnedDialog(frm);
                return (CameraVallaFenInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Returns the CameraVallaFenInfo from objResult, not the cam argument. A caller that
        /// ignores the return value keeps only its own input object.
        /// </summary>
        public static CameraVallaFenInfo CameraViTraxs_InsertCameraVallaFen(CameraVallaFenInfo cam)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.InsertCameraVallaFen(cam);
                ShowOwnedDialog(frm);
                return (CameraVallaFenInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Sends the caller's object to UpdateCameraVallaFen and reads no result.
        /// </summary>
        public static void CameraViTraxs_UpdateCameraVallaFen(CameraVallaFenInfo cam)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () =>
                    {
                        PoolingServiceHandling.Instance._service.UpdateCameraVallaFen(cam);
                        return null;
                    };
                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// Deletes by id; the lambda returns null and the method returns nothing.
        /// </summary>
        public static void CameraViTraxs_DeleteCameraVallaFen(int id)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () =>
                    {
                        PoolingServiceHandling.Instance._service.DeleteCameraVallaFen(id);
                        return null;
                    }; ShowOwnedDialog(frm);
            }
        }
        #endregion
        #region HikVisionServer
        /// <summary>
        /// Returns all HikVision server records as an array, or null if objResult is null.
        /// </summary>
        public static HikVisionServerInfo[] HikVisionServers_GetHikVisionServers()
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHikVisionServers();
                ShowOwnedDialog(frm);
                return (HikVisionServerInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Single lookup by Id; a null result comes back as null.
        /// </summary>
        public static HikVisionServerInfo HikVisionServers_GetHikVisionServerById(int Id)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHikVisionServerById(Id);
                ShowOwnedDialog(frm);
                return (HikVisionServerInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Calls the service's GetFreeID with LastInterfaces.HikVisionServer as its only argument,
        /// then unboxes to int, so a null result throws.
        /// </summary>
        public static int HikVisionServers_GetFreeID()
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetFreeID(LastInterfaces.HikVisionServer);
                ShowOwnedDialog(frm);
                return (int)frm.objResult;
            }
        }

        /// <summary>
        /// Sends the whole HikVisionServerInfo to IsHikvisionAddressUnique, not just an address,
        /// and unboxes the answer to bool.
        /// </summary>
        public static bool HikVisionServers_IsAddressUnique(HikVisionServerInfo cam)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.IsHikvisionAddressUnique(cam);
                ShowOwnedDialog(frm);
                return (bool)frm.objResult;
            }
        }

        /// <summary>
        /// Returns the HikVisionServerInfo the service gives back after the insert, not the cam
        /// argument.
        /// </summary>
        public static HikVisionServerInfo HikVisionServer_InsertHikVisionServer(HikVisionServerInfo cam)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.InsertHikVisionServer(cam);
                ShowOwnedDialog(frm);
                return (HikVisionServerInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Sends cam to UpdateHikVisionServer and reads no result.
        /// </summary>
        public static void HikVisionServer_UpdateHikVisionServer(HikVisionServerInfo cam)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () =>
                    {
                        PoolingServiceHandling.Instance._service.UpdateHikVisionServer(cam);
                        return null;
                    };
                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// Deletes by id; nothing is returned to the caller.
        /// </summary>
        public static void HikVisionServer_DeleteHikVisionServer(int id)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () =>
                    {
                        PoolingServiceHandling.Instance._service.DeleteHikVisionServer(id);
                        return null;
                    }; ShowOwnedDialog(frm);
            }
        }
        #endregion
        #region HikVisionCamera
        /// <summary>
        /// Returns all HikVision camera records as an array or null.
        /// </summary>
        public static HikVisionCameraInfo[] HikVisionCameras_GetHikVisionCameras()
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHikVisionCameras();
                ShowOwnedDialog(frm);
                return (HikVisionCameraInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Single camera lookup by Id; a null result comes back as null.
        /// </summary>
        public static HikVisionCameraInfo HikVisionCameras_GetHikVisionCameraById(int Id)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHikVisionCameraById(Id);
                ShowOwnedDialog(frm);
                return (HikVisionCameraInfo)frm.objResult;
            }
        }

        /// <summary>
        /// The parameter is named Id but is passed to GetHikVisionCameraByIdHikVisionServer, and
        /// the wrapper returns an array of cameras rather than one.
        /// </summary>
        public static HikVisionCameraInfo[] HikVisionCameras_GetHikVisionCameraByIdHikVisionServer(int Id)
        {

            using (frmServerRequest frm = new frmServerRequest())
            {

                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHikVisionCameraByIdHikVisionServer(Id);
                ShowOwnedDialog(frm);
                return (HikVisionCameraInfo[])frm.objResult;
            }
        }
        #endregion
    }
}
