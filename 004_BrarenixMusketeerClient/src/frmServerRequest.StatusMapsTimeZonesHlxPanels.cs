/*
 * Each method makes one remote service call from behind a modal request form. It builds a
 * frmServerRequest and stores a closure in dlgRequest. The closure takes the shared
 * PoolingServiceHandling.Instance._service, converts it to one service interface and calls a
 * single operation. The method then passes the form to ShowOwnedDialog. Methods that return
 * something read frm.objResult after ShowOwnedDialog returns and cast it to their declared type;
 * void operations return null from the closure and never read objResult. Every call gets a fresh
 * form, disposed by its using block, so the pooled service instance is the only state the methods
 * share.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;
using Brarenix.Musketeer.Client.Properties;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using ServiceConsumptionObject;
using LastInterfaces = Brarenix.Musketeer.Shared.ACCSInterface.LastInterfaces;

namespace Brarenix.Musketeer.Client
{
    public sealed partial class frmServerRequest : LocalizableForm
    {
        #region Metodos

        /// <summary>
        /// Void request: the closure returns null only because dlgRequest must produce a value, and
        /// objResult is never read afterwards. rfrm is captured by the closure, so the value passed
        /// in at call time is the one forwarded to UpdateReadersByReaderFormat.
        /// </summary>
        public static void Readers_UpdateReadersByReaderFormat(int rfrm)
        {
            // The form lives only for this call; the using block disposes it after ShowOwnedDialog
            // has returned, including when an exception propagates out.
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    // The as-conversion yields null when the pooled service does not implement
                    // IReaders; the following call would then throw NullReferenceException inside
                    // the closure, not at this line.
                    var _target = PoolingServiceHandling.Instance._service as IReaders;
                    _target.UpdateReadersByReaderFormat(rfrm);
                    return null;
                };
                // dlgRequest is assigned before this call and not touched afterwards, so the form
                // must already hold the request when it is shown.
                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// Fetches one reader by id. The cast of objResult to ReaderInfo is a reference cast: a
        /// null result comes back as null, while a non-null object of another type throws
        /// InvalidCastException.
        /// </summary>
        public static ReaderInfo Readers_GetReaderById(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IReaders;
                    return _target.GetReaderById(id);
                };
                ShowOwnedDialog(frm);
                // objResult is read inside the using block, so the form is not yet disposed when
                // the value is taken from it.
                return (ReaderInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Asks for run data tied to a PC name through GetRunWithPcName. The parameterless overload
        /// below calls GetRun instead, so the choice of overload decides which service operation
        /// runs.
        /// </summary>
        public static RunInfo Run_GetRun(string pcname)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    // No as-conversion here: _service is assigned straight to IRun, so its
                    // declared type already implements IRun. The variable is null only if the
                    // field itself is null.
                    IRun _target = PoolingServiceHandling.Instance._service;
                    return _target.GetRunWithPcName(pcname);
                };
                ShowOwnedDialog(frm);
                return (RunInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Same request shape as the overload above, but GetRun is called with no arguments and the
        /// result is cast to RunInfo.
        /// </summary>
        public static RunInfo Run_GetRun()
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    IRun _target = PoolingServiceHandling.Instance._service;
                    return _target.GetRun();
                };
                ShowOwnedDialog(frm);
                return (RunInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Both run and pcname are captured and passed unchanged to UpdateRun; nothing is read
        /// back.
        /// </summary>
        public static void Run_UpdateRun(RunInfo run, string pcname)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    IRun _target = PoolingServiceHandling.Instance._service;
                    _target.UpdateRun(run, pcname);
                    return null;
                };
                ShowOwnedDialog(frm);
            }
        }

        #region Status Map

        /// <summary>
        /// Returns the status-map items from GetStatusMapItemRecursive for StatusMapId.
        /// StatusMaps_GetStatusMapItemByStatusMapID below takes the same id but calls
        /// GetStatusMapItemByStatusMapID.
        /// </summary>
        public static StatusMapItemInfo[] StatusMaps_GetStatusMapItemRecursive(int StatusMapId)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IStatusMap;
                    return _target.GetStatusMapItemRecursive(StatusMapId);
                };
                ShowOwnedDialog(frm);
                // A null objResult passes through the array cast as null, so a caller that
                // iterates the result without checking it would throw.
                return (StatusMapItemInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Same argument and return type as the recursive variant above; only the service operation
        /// differs.
        /// </summary>
        public static StatusMapItemInfo[] StatusMaps_GetStatusMapItemByStatusMapID(int StatusMapId)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IStatusMap;
                    return _target.GetStatusMapItemByStatusMapID(StatusMapId);
                };
                ShowOwnedDialog(frm);
                return (StatusMapItemInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Returns a single StatusMapInfo from GetStatusMapsByID. StatusMaps_GetStatusMap(int)
        /// takes the same argument but calls GetStatusMap.
        /// </summary>
        public static StatusMapInfo StatusMaps_GetStatusMapsByID(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IStatusMap;
                    return _target.GetStatusMapsByID(id);
                };
                ShowOwnedDialog(frm);
                return (StatusMapInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Asks the service to delete the items of the map identified by StatusMapId; the closure
        /// returns null and no result is read.
        /// </summary>
        public static void StatusMaps_DeleteStatusMapItemsByStatusMapID(int StatusMapId)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IStatusMap;
                    _target.DeleteStatusMapItemsByStatusMapID(StatusMapId);
                    return null;
                };
                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// Sends the item array together with the target map id in one request. The method returns
        /// the array the service sends back, not the infos argument.
        /// </summary>
        public static StatusMapItemInfo[] StatusMaps_InsertStatusMapItems(StatusMapItemInfo[] infos, int mapID)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IStatusMap;
                    return _target.InsertStatusMapItems(infos, mapID);
                };
                ShowOwnedDialog(frm);
                return (StatusMapItemInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// The int result is unboxed from objResult: a null objResult makes the (int) cast throw
        /// NullReferenceException, and a boxed value of any other type throws InvalidCastException.
        /// </summary>
        public static int StatusMaps_InsertStatusMapItem(StatusMapItemInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IStatusMap;
                    return _target.InsertStatusMapItem(info);
                };
                ShowOwnedDialog(frm);
                return (int)frm.objResult;
            }
        }

        /// <summary>
        /// Forwards the whole StatusMapInfo to UpdateStatusMap; nothing comes back to the caller.
        /// </summary>
        public static void StatusMaps_UpdateStatusMap(StatusMapInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IStatusMap;
                    _target.UpdateStatusMap(info);
                    return null;
                };
                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// Inserts a map and returns the int the service produces. Unboxing follows the same rules
        /// as StatusMaps_InsertStatusMapItem, so a null result throws rather than giving 0.
        /// </summary>
        public static int StatusMaps_InsertStatusMap(StatusMapInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IStatusMap;
                    return _target.InsertStatusMap(info);
                };
                ShowOwnedDialog(frm);
                return (int)frm.objResult;
            }
        }

        /// <summary>
        /// Delete takes the full StatusMapInfo rather than an id, unlike the item delete above,
        /// which takes StatusMapId.
        /// </summary>
        public static void StatusMaps_DeleteStatusMap(StatusMapInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IStatusMap;
                    _target.DeleteStatusMap(info);
                    return null;
                };
                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// One-argument overload: calls GetStatusMapsByMapParentID with the parent id only.
        /// </summary>
        public static StatusMapInfo[] StatusMaps_GetStatusMapsByMapParentID(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IStatusMap;
                    return _target.GetStatusMapsByMapParentID(id);
                };
                ShowOwnedDialog(frm);
                return (StatusMapInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Two-argument overload: the extra operid routes the request to
        /// GetStatusMapsByMapParentIDByOperId. The compiler picks between the two overloads by
        /// argument count.
        /// </summary>
        public static StatusMapInfo[] StatusMaps_GetStatusMapsByMapParentID(int id, int operid)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IStatusMap;
                    return _target.GetStatusMapsByMapParentIDByOperId(id, operid);
                };
                ShowOwnedDialog(frm);
                return (StatusMapInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Gets a free id from IGeneralCComm rather than IStatusMap, selecting the kind by the
        /// LastInterfaces.IStatusMap member. TimeZone_GetFreeID and HlxPanel_GetFreeID use the same
        /// call with their own members.
        /// </summary>
        public static int StatusMaps_GetFreeID()
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IGeneralCComm;
                    // LastInterfaces resolves through the alias in the using directives to the
                    // Shared.ACCSInterface type, not to any other type of that name in the
                    // imported namespaces.
                    return _target.GetFreeID(LastInterfaces.IStatusMap);
                };
                ShowOwnedDialog(frm);
                return (int)frm.objResult;
            }
        }

        /// <summary>
        /// One-argument overload calling GetStatusMap. The overload taking operid calls
        /// GetStatusMapByOperId instead.
        /// </summary>
        public static StatusMapInfo StatusMaps_GetStatusMap(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IStatusMap;
                    return _target.GetStatusMap(id);
                };
                ShowOwnedDialog(frm);
                return (StatusMapInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Returns the image bytes exactly as received; nothing is decoded here. A null objResult
        /// gives a null array, so a caller building an image from it must check first.
        /// </summary>
        public static byte[] StatusMaps_GetStatusMapBackroundImage(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IStatusMap;
                    return _target.GetStatusMapBackroundImage(id);
                };
                ShowOwnedDialog(frm);
                return (byte[])frm.objResult;
            }
        }

        /// <summary>
        /// Overload with operid: same return type as StatusMaps_GetStatusMap(int), but the request
        /// goes to GetStatusMapByOperId with both values.
        /// </summary>
        public static StatusMapInfo StatusMaps_GetStatusMap(int id, int operid)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IStatusMap;
                    return _target.GetStatusMapByOperId(id, operid);
                };
                ShowOwnedDialog(frm);
                return (StatusMapInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Fetches the full list from GetStatusMaps with no filter argument and casts it to
        /// StatusMapInfo[].
        /// </summary>
        public static StatusMapInfo[] StatusMaps_GetStatusMaps()
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IStatusMap;
                    return _target.GetStatusMaps();
                };
                ShowOwnedDialog(frm);
                return (StatusMapInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// The service returns the map's statuses as a dictionary keyed by int, with values of type
        /// eInOutStatus.
        /// </summary>
        public static System.Collections.Generic.Dictionary<int, eInOutStatus> StatusMaps_GetStatusMapStatuses(int id)
        {
            // The cast at the end must name exactly Dictionary<int, eInOutStatus>. A dictionary
            // with other type arguments would throw InvalidCastException, while null passes
            // through as null.
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IStatusMap;
                    return _target.GetStatusMapStatuses(id);
                };
                ShowOwnedDialog(frm);
                return (System.Collections.Generic.Dictionary<int, eInOutStatus>)frm.objResult;
            }
        }

        #endregion

        #region UserField

        /// <summary>
        /// Deletes one user field by id; the closure returns null and objResult is ignored.
        /// </summary>
        public static void UserField_DeleteUserFieldByID(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IUserField;
                    _target.DeleteUserFieldByID(id);
                    return null;
                };
                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// Calls DeleteUserFields with no arguments, so no id or filter is passed from this side.
        /// </summary>
        public static void UserField_DeleteUserFields()
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IUserField;
                    _target.DeleteUserFields();
                    return null;
                };
                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// Returns the array from GetUserFields cast to UserFieldInfo[]; a null result stays null.
        /// </summary>
        public static UserFieldInfo[] UserField_GetUserFields()
        {
            using(frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IUserField;
                    return _target.GetUserFields();
                };
                ShowOwnedDialog(frm);
                return (UserFieldInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Returns the int from InsertUserField. As with the other int results, a null objResult
        /// makes the unboxing cast throw NullReferenceException.
        /// </summary>
        public static int UserField_InsertUserField(UserFieldInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IUserField;
                    return _target.InsertUserField(info);
                };
                ShowOwnedDialog(frm);
                return (int)frm.objResult;
            }
        }

        /// <summary>
        /// Sends one UserFieldInfo to UpdateUserField; nothing is read back.
        /// </summary>
        public static void UserField_UpdateUserField(UserFieldInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IUserField;
                    _target.UpdateUserField(info);
                    return null;
                };
                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// Sends the insert, update and delete arrays in a single request. Each array is forwarded
        /// as given, so a null array reaches MassUpdateUserFields as null; the method does not
        /// replace it with an empty one.
        /// </summary>
        public static void UserField_MassUpdateUserFields(UserFieldInfo[] toinsert, UserFieldInfo[] toupdate, UserFieldInfo[] todelete)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IUserField;
                    _target.MassUpdateUserFields(toinsert, toupdate, todelete);
                    return null;
                };
                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// Converts the service to IUserFieldList, not IUserField, so the pooled service must
        /// implement both interfaces for this region's calls to avoid a NullReferenceException.
        /// </summary>
        public static UserFieldListInfo[] UserFieldList_GetUserFieldListByField(int fld)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IUserFieldList;
                    return _target.GetUserFieldListByField(fld);
                };
                ShowOwnedDialog(frm);
                return (UserFieldListInfo[])frm.objResult;
            }
        }

        #endregion

        #region Time Keeper

        /// <summary>
        /// Forwards both flags unchanged and returns the bool from ImportToTimeKeeper. Unboxing a
        /// null objResult to bool throws NullReferenceException instead of yielding false.
        /// </summary>
        public static bool TimeKeeper_ImportToTimeKeeper(bool bEx, bool bNoData)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as ITimeKeeper;
                    return _target.ImportToTimeKeeper(bEx, bNoData);
                };
                ShowOwnedDialog(frm);
                return (bool)frm.objResult;
            }
        }

        #endregion

        #region TimeZone

        /// <summary>
        /// Returns every TimezoneInfo the service sends from GetTimezones, cast to an array; null
        /// stays null.
        /// </summary>
        public static TimezoneInfo[] TimeZone_GetTimezones()
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as ITimeZone;
                    return _target.GetTimezones();
                };
                ShowOwnedDialog(frm);
                return (TimezoneInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Looks up one time zone by id; the reference cast lets a null result reach the caller as
        /// null.
        /// </summary>
        public static TimezoneInfo TimeZone_GetTimezoneById(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as ITimeZone;
                    return _target.GetTimezoneById(id);
                };
                ShowOwnedDialog(frm);
                return (TimezoneInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Same free-id request as StatusMaps_GetFreeID, but with the LastInterfaces.ITimeZone
        /// member selecting the kind.
        /// </summary>
        public static int TimeZone_GetFreeID()
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IGeneralCComm;
                    return _target.GetFreeID(LastInterfaces.ITimeZone);
                };
                ShowOwnedDialog(frm);
                return (int)frm.objResult;
            }
        }

        /// <summary>
        /// Returns the bool from CheckTimeZone for id. A null objResult throws on unboxing rather
        /// than reading as false.
        /// </summary>
        public static bool TimeZone_CheckTimeZone(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as ITimeZone;
                    return _target.CheckTimeZone(id);
                };
                ShowOwnedDialog(frm);
                return (bool)frm.objResult;
            }
        }

        /// <summary>
        /// Inserts a time zone and returns the service's int result, unboxed from objResult.
        /// </summary>
        public static int TimeZone_InsertTimezone(TimezoneInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as ITimeZone;
                    return _target.InsertTimezone(info);
                };
                ShowOwnedDialog(frm);
                return (int)frm.objResult;
            }
        }

        /// <summary>
        /// Forwards the TimezoneInfo to UpdateTimezone; no value is returned.
        /// </summary>
        public static void TimeZone_UpdateTimezone(TimezoneInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as ITimeZone;
                    _target.UpdateTimezone(info);
                    return null;
                };
                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// Deletes by id only; the closure returns null and objResult is not read.
        /// </summary>
        public static void TimeZone_DeleteTimezone(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as ITimeZone;
                    _target.DeleteTimezone(id);
                    return null;
                };
                ShowOwnedDialog(frm);
            }
        }

        #endregion

        #region Vallafen Server

        /// <summary>
        /// Calls GetTraxServers on IVallaFenServer and casts the result to VallaFenServerInfo[].
        /// </summary>
        public static VallaFenServerInfo[] VallaFenServers_GetTraxServers()
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IVallaFenServer;
                    return _target.GetTraxServers();
                };
                ShowOwnedDialog(frm);
                return (VallaFenServerInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Inserts the server info and returns the int from InsertVallafenServer; a null result
        /// throws on unboxing.
        /// </summary>
        public static int VallaFenServers_InsertVallafenServer(VallaFenServerInfo vallaFenServerInfo)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IVallaFenServer;
                    return _target.InsertVallafenServer(vallaFenServerInfo);
                };
                ShowOwnedDialog(frm);
                return (int)frm.objResult;
            }
        }

        /// <summary>
        /// Sends the server info to UpdateVallafenServer; nothing is read back.
        /// </summary>
        public static void VallaFenServers_UpdateVallafenServer(VallaFenServerInfo vallaFenServerInfo)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IVallaFenServer;
                    _target.UpdateVallafenServer(vallaFenServerInfo);
                    return null;
                };
                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// Deletes the server whose id is passed in; the parameter name Id is forwarded as is.
        /// </summary>
        public static void VallaFenServers_DeleteVallafenServer(int Id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IVallaFenServer;
                    _target.DeleteVallafenServer(Id);
                    return null;
                };
                ShowOwnedDialog(frm);
            }
        }

        #endregion

        #region Networks Daylight

        /// <summary>
        /// Fetches one daylight record by id from GetNetworksDaylightById and casts it to
        /// NetworksDaylightInfo.
        /// </summary>
        public static NetworksDaylightInfo NetworksDaylight_GetNetworksDaylightkById(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as INetworksDaylight;
                    return _target.GetNetworksDaylightById(id);
                };
                ShowOwnedDialog(frm);
                return (NetworksDaylightInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Unlike the int-returning inserts in this class, this one returns the whole
        /// NetworksDaylightInfo the service sends back. A null result comes back as null.
        /// </summary>
        public static NetworksDaylightInfo NetworksDaylight_InsertNetworkDaylight(NetworksDaylightInfo net)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as INetworksDaylight;
                    return _target.InsertNetworksDaylight(net);
                };
                ShowOwnedDialog(frm);
                return (NetworksDaylightInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Forwards the record to UpdateNetworksDaylight; the closure returns null.
        /// </summary>
        public static void NetworksDaylight_UpdateNetworkDaylight(NetworksDaylightInfo net)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as INetworksDaylight;
                    _target.UpdateNetworksDaylight(net);
                    return null;
                };
                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// Deletes the daylight record with the given id; no result is read.
        /// </summary>
        public static void NetworksDaylight_DeleteNetworksDaylight(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as INetworksDaylight;
                    _target.DeleteNetworksDaylight(id);
                    return null;
                };
                ShowOwnedDialog(frm);
            }
        }

        #endregion

        #region HLX Panel

        /// <summary>
        /// Returns the bool from IsHLXAddressUnique for the given panel. Unboxing a null objResult
        /// throws NullReferenceException.
        /// </summary>
        public static bool HlxPanel_IsHLXAddressUnique(AbstractHlxPanelInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IHlxPanel;
                    return _target.IsHLXAddressUnique(info);
                };
                ShowOwnedDialog(frm);
                return (bool)frm.objResult;
            }
        }

        /// <summary>
        /// Deletes a panel by id through IHlxPanel; the closure returns null.
        /// </summary>
        public static void HlxPanel_DeleteHlxPanelInfo(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IHlxPanel;
                    _target.DeleteHlxPanelInfo(id);
                    return null;
                };
                ShowOwnedDialog(frm);
            }
        }

        /// <summary>
        /// The declared type is abstract, so any non-null result is an instance of a concrete
        /// subclass. The reference cast keeps that runtime type for the caller.
        /// </summary>
        public static AbstractHlxPanelInfo HlxPanel_InsertHlxPanelInfo(AbstractHlxPanelInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IHlxPanel;
                    return _target.InsertHlxPanelInfo(info);
                };
                ShowOwnedDialog(frm);
                return (AbstractHlxPanelInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Update returns a panel object too, the one the service sends back rather than the info
        /// argument.
        /// </summary>
        public static AbstractHlxPanelInfo HlxPanel_UpdateHlxPanelInfo(AbstractHlxPanelInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IHlxPanel;
                    return _target.UpdateHlxPanelInfo(info);
                };
                ShowOwnedDialog(frm);
                return (AbstractHlxPanelInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Fetches one panel by id; a null result passes through the reference cast as null.
        /// </summary>
        public static AbstractHlxPanelInfo HlxPanel_GetHlxPanelInfo(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IHlxPanel;
                    return _target.GetHlxPanelInfo(id);
                };
                ShowOwnedDialog(frm);
                return (AbstractHlxPanelInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Returns the panel array from GetHlxPanelInfos. Its elements are typed as the abstract
        /// base, so callers need type checks to reach subclass members.
        /// </summary>
        public static AbstractHlxPanelInfo[] HlxPanel_GetHlxPanelInfos()
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IHlxPanel;
                    return _target.GetHlxPanelInfos();
                };
                ShowOwnedDialog(frm);
                return (AbstractHlxPanelInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Returns the bool from GetIfHLXPanels; unboxing a null objResult throws rather than
        /// giving false.
        /// </summary>
        public static bool HlxPanel_GetIfHLXPanels()
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IHlxPanel;
                    return _target.GetIfHLXPanels();
                };
                ShowOwnedDialog(frm);
                return (bool)frm.objResult;
            }
        }

        /// <summary>
        /// Same free-id request as the status-map and time-zone versions, selecting the kind by
        /// LastInterfaces.IHlxPanel.
        /// </summary>
        public static int HlxPanel_GetFreeID()
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IGeneralCComm;
                    return _target.GetFreeID(LastInterfaces.IHlxPanel);
                };
                ShowOwnedDialog(frm);
                return (int)frm.objResult;
            }
        }

        #endregion

        #region Hlx Auto Arming

        /// <summary>
        /// Converts the service to IHlxAutoArming and returns the array from GetHlxAutoArmingInfos
        /// for id; a null result stays null after the cast.
        /// </summary>
        public static HlxAutoArmingInfo[] HlxAutoArming_GetHlxAutoArmingInfos(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    var _target = PoolingServiceHandling.Instance._service as IHlxAutoArming;
                    return _target.GetHlxAutoArmingInfos(id);
                };
                ShowOwnedDialog(frm);
                return (HlxAutoArmingInfo[])frm.objResult;
            }
        }

        #endregion

        #endregion
    }
}
