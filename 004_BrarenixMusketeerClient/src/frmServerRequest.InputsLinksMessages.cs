/*
 * Wraps calls to a remote service in static helpers, each of which runs one request through a
 * frmServerRequest instance. Every helper builds the form with dlgRequest set to a lambda that
 * calls a method on ServiceConsumption.Instance._service, passes the form to ShowOwnedDialog, and
 * then, for calls that return data, casts frm.objResult to the expected type. Calls with no return
 * value wrap the service call in a lambda that returns null, so they fit the same delegate shape.
 * The form exists only inside a using block, so it is disposed when the helper returns or throws,
 * and any result is read before that happens. The helpers are grouped by what they act on:
 * holidays, inputs, input groups, input panels, alarm links, links, messages and protocol
 * commands.
 */
#region

using System;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

using ServiceConsumption = ServiceConsumptionObject.PoolingServiceHandling;

#endregion

namespace Brarenix.Musketeer.Client
{
#pragma warning disable 1591

    public sealed partial class frmServerRequest : LocalizableForm
    {
        #region Holiday

        /// <summary>
        /// The lambda captures id, so its value is read when the delegate runs, not when the form
        /// is created. Returning null lets a service call with no result fit a delegate that must
        /// return a value, and nothing reads objResult afterwards.
        /// </summary>
        public static void Holiday_DeleteHoliday(int id)
        {
            // The object initializer assigns dlgRequest before ShowOwnedDialog receives the form.
            // The using statement has no braces, so it covers only the single ShowOwnedDialog call
            // and disposes the form right after it.
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () =>
                                                                                            {
                                                                                                ServiceConsumption.Instance._service.DeleteHoliday(id);
                                                                                                return null;
                                                                                            } })
                ShowOwnedDialog(frm);
        }

        /// <summary>
        /// Reads objResult only after ShowOwnedDialog returns, so the result must already be stored
        /// by then. A cast to a reference type like this one lets a null result through unchanged
        /// instead of throwing, but a result of any other type throws InvalidCastException.
        /// </summary>
        public static HolidayInfo[] Holiday_GetHolidays()
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetHolidays() })
            {
                ShowOwnedDialog(frm);
                // The return expression is evaluated inside the using block, so the cast completes
                // before Dispose runs on the form.
                return (HolidayInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Sends the whole array in one request rather than one call per holiday. Casting to bool
        /// unboxes the result, so a null objResult throws NullReferenceException instead of
        /// yielding false. A missing result therefore surfaces as an exception, not as a false
        /// answer.
        /// </summary>
        public static bool Holiday_InsertHolidayObj(AxTraxHoliday[] infos)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.InsertHolidayObj(infos) })
            {
                ShowOwnedDialog(frm);
                return (bool)frm.objResult;
            }
        }

        #endregion

        #region Input

        /// <summary>
        /// Uses the service's shared HasAlarms call, where the LastInterfaces.Input argument
        /// selects which kind of entity the id refers to. The long id is forwarded unchanged.
        /// </summary>
        public static bool Input_HasAlarms(long id)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.HasAlarms(id, LastInterfaces.Input) })
            {
                ShowOwnedDialog(frm);
                return (bool)frm.objResult;
            }
        }

        /// <summary>
        /// Returns the service's array for one panel id. A null result comes back as null rather
        /// than as an empty array, so callers that iterate over it must check for null first.
        /// </summary>
        public static InOutInfo[] Input_GetInputsByPanel(int id)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetInputsByPanel(id) })
            {
                ShowOwnedDialog(frm);
                return (InOutInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// The int[] cast needs the stored object to really be an int array, because array casts do
        /// not convert element types. A null result is passed through unchanged.
        /// </summary>
        public static int[] Input_GetInput425MonitorByPanel(int id)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetInput425MonitorByPanel(id) })
            {
                ShowOwnedDialog(frm);
                return (int[])frm.objResult;
            }
        }

        /// <summary>
        /// No result is read back, so this helper returns nothing, even if the service call
        /// produces a value.
        /// </summary>
        public static void Input_UpdateInput(InOutInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () =>
                                                                                            {
                                                                                                ServiceConsumption.Instance._service.UpdateInput(info);
                                                                                                return null;
                                                                                            } })
                ShowOwnedDialog(frm);
        }

        /// <summary>
        /// Forwards the input id and the panel number in that order. The string cast lets a null
        /// description through.
        /// </summary>
        public static string Input_GetInputDescById(int id, int pnl)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetInputDescById(id, pnl) })
            {
                ShowOwnedDialog(frm);
                return (string)frm.objResult;
            }
        }

        /// <summary>
        /// A single-object lookup. The cast returns null if the service stored null, so callers
        /// must handle that case.
        /// </summary>
        public static InOutInfo Input_GetInputById(int id)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetInputById(id) })
            {
                ShowOwnedDialog(frm);
                return (InOutInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Fetches every input with no filter argument, unlike the by-panel variant above.
        /// </summary>
        public static InOutInfo[] Input_GetInputs()
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetInputs() })
            {
                ShowOwnedDialog(frm);
                return (InOutInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Looks up by door id rather than input id. The reply is cast the same way as
        /// Input_GetInputById.
        /// </summary>
        public static InOutInfo Input_GetInputByDoorId(int doorid)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetInputByDoorId(doorid) })
            {
                ShowOwnedDialog(frm);
                return (InOutInfo)frm.objResult;
            }
        }

        #endregion

        #region Input Group

        /// <summary>
        /// Requests an unused identifier by passing LastInterfaces.InputGroup to the shared
        /// GetFreeID call, and Links_GetFreeID uses the same call with another enum value. The
        /// service's int comes back boxed in objResult and is unboxed here, so a null result
        /// throws.
        /// </summary>
        public static int InputGroup_GetFreeID()
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetFreeID(LastInterfaces.InputGroup) })
            {
                ShowOwnedDialog(frm);
                return (int)frm.objResult;
            }
        }

        /// <summary>
        /// Forwards to GetInputGroupsByID, the same service method that
        /// InputGroup_GetInputGroupsByID below calls. Both helpers therefore send identical
        /// requests for the same id.
        /// </summary>
        public static GroupInfo InputGroup_GetInputGroupsById(int id)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetInputGroupsByID(id) })
            {
                ShowOwnedDialog(frm);
                return (GroupInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Sends the modified group object and returns without reading a result.
        /// </summary>
        public static void InputGroup_UpdateInputGroup(GroupInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () =>
                                                                                            {
                                                                                                ServiceConsumption.Instance._service.UpdateInputGroup(info);
                                                                                                return null;
                                                                                            } })
                ShowOwnedDialog(frm);
        }

        /// <summary>
        /// Returns the groups for one panel id. As with the other array helpers, a null result is
        /// returned as null.
        /// </summary>
        public static GroupInfo[] InputGroup_GetInputGroupsByPanel(int id)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetInputGroupsByPanel(id) })
            {
                ShowOwnedDialog(frm);
                return (GroupInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Returns the int the service produces for the insert. The unboxing cast needs that value
        /// to be a boxed int exactly.
        /// </summary>
        public static int InputGroup_InsertInputGroup(GroupInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.InsertInputGroup(info) })
            {
                ShowOwnedDialog(frm);
                return (int)frm.objResult;
            }
        }

        /// <summary>
        /// Sends the same request as InputGroup_GetInputGroupsById above; only the casing of the
        /// helper's name differs.
        /// </summary>
        public static GroupInfo InputGroup_GetInputGroupsByID(int id)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetInputGroupsByID(id) })
            {
                ShowOwnedDialog(frm);
                return (GroupInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Deletes by id. The lambda returns null, so objResult holds no meaningful value
        /// afterwards.
        /// </summary>
        public static void InputGroup_DeleteInputGroup(int id)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () =>
                                                                                            {
                                                                                                ServiceConsumption.Instance._service.DeleteInputGroup(id);
                                                                                                return null;
                                                                                            } })
                ShowOwnedDialog(frm);
        }

        /// <summary>
        /// Fetches all input groups with no filter and casts the reply to an array, passing null
        /// through.
        /// </summary>
        public static GroupInfo[] InputGroup_GetInputGroups()
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetInputGroups() })
            {
                ShowOwnedDialog(frm);
                return (GroupInfo[])frm.objResult;
            }
        }

        #endregion

        #region Input Panel

        /// <summary>
        /// Forwards a single id to GetInputPanelByGroup. Compare the next helper, which passes a
        /// second value as well.
        /// </summary>
        public static InOutPanelInfo[] InputPanel_GetInputPanelByGroup(int id)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetInputPanelByGroup(id) })
            {
                ShowOwnedDialog(frm);
                return (InOutPanelInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// The arguments reach the service as (id, grp) in this order. Because both are ints,
        /// swapping them at a call site still compiles but queries a different pair.
        /// </summary>
        public static InOutPanelInfo[] InputPanel_GetInputPanelByGroupPanel(int id, int grp)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetInputPanelByGroupPanel(id, grp) })
            {
                ShowOwnedDialog(frm);
                return (InOutPanelInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Inserts one panel entry and reads no result back.
        /// </summary>
        public static void InputPanel_InsertInputPanel(InOutPanelInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () =>
                                                                                            {
                                                                                                ServiceConsumption.Instance._service.InsertInputPanel(info);
                                                                                                return null;
                                                                                            } })
                ShowOwnedDialog(frm);
        }

        /// <summary>
        /// Sends the insert array and the delete array in one service call, so the service receives
        /// the whole change set in a single request rather than in two separate ones.
        /// </summary>
        public static void InputPanel_ChangeInputPanels(InOutPanelInfo[] insert, InOutPanelInfo[] delete)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () =>
                                                                                            {
                                                                                                ServiceConsumption.Instance._service.
                                                                                                    ChangeInputPanels(insert, delete);
                                                                                                return null;
                                                                                            } })
                ShowOwnedDialog(frm);
        }

        #endregion

        #region Link Alarm PC

        /// <summary>
        /// Looks up by a link id and a name string together. The string is forwarded exactly as
        /// given, including null.
        /// </summary>
        public static LinkAlarmPCInfo LinkAlarmPC_GetLinksAlarmPCByLinkIdAndPC(int id, string name)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetLinksAlarmPCByLinkIdAndPC(id, name) })
            {
                ShowOwnedDialog(frm);
                return (LinkAlarmPCInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Returns the int produced by the insert, unboxed from objResult. A null or non-int result
        /// throws at the cast.
        /// </summary>
        public static int LinkAlarmPC_InsertLinkAlarmPC(LinkAlarmPCInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.InsertLinkAlarmPC(info) })
            {
                ShowOwnedDialog(frm);
                return (int)frm.objResult;
            }
        }

        /// <summary>
        /// Sends the whole updated object and reads no result back.
        /// </summary>
        public static void LinkAlarmPC_UpdateLinkAlarmPC(LinkAlarmPCInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () =>
                                                                                            {
                                                                                                ServiceConsumption.Instance._service.UpdateLinkAlarmPC(info);
                                                                                                return null;
                                                                                            } })
                ShowOwnedDialog(frm);
        }

        /// <summary>
        /// Deletes by a numeric key. Unlike Links_DeleteLinksPanel, it sends a number rather than
        /// the full info object.
        /// </summary>
        public static void LinkAlarmPC_DeleteLinkAlarmPC(int num)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () =>
                                                                                            {
                                                                                                ServiceConsumption.Instance._service.DeleteLinkAlarmPC(num);
                                                                                                return null;
                                                                                            } })
                ShowOwnedDialog(frm);
        }

        #endregion

        #region Links

        /// <summary>
        /// Passes the whole event object to the service and casts the reply to a single
        /// LinksPanelInfo, which may be null.
        /// </summary>
        public static LinksPanelInfo Links_GetLinkPanelByAlarmEvent(EventPanelInfo alarm)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetLinkPanelByAlarmEvent(alarm) })
            {
                ShowOwnedDialog(frm);
                return (LinksPanelInfo)frm.objResult;
            }
        }

        /// <summary>
        /// Forwards the panel id, the byte source and the enum value unchanged and in the same
        /// order. The string cast lets a null name through.
        /// </summary>
        public static string Links_GetLinkSourceName(int idPanel, byte wSource, eLinkSorce eLinkType)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetLinkSourceName(idPanel, wSource, eLinkType) })
            {
                ShowOwnedDialog(frm);
                return (string) frm.objResult;
            }
        }

        /// <summary>
        /// The unboxing cast to byte succeeds only when the boxed value is exactly a byte. A boxed
        /// int holding the same number would throw InvalidCastException.
        /// </summary>
        public static byte Links_GetPriority(int ID, int PanelNum, byte wSource, eACType actype)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetPriority(ID, PanelNum, wSource, actype) })
            {
                ShowOwnedDialog(frm);
                return (byte) frm.objResult;
            }
        }

        /// <summary>
        /// Takes no arguments, so the filtering is decided by the service alone. Returns the array,
        /// or null, as stored.
        /// </summary>
        public static LinksPanelInfo[] Links_GetLinksManualOutputOpened()
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetLinksManualOutputOpened() })
            {
                ShowOwnedDialog(frm);
                return (LinksPanelInfo[]) frm.objResult;
            }
        }

        /// <summary>
        /// The arguments are in the order (pnl, src), where src is a byte. Compare
        /// Links_IsAlarmAlreadyDefine, which takes its source first.
        /// </summary>
        public static LinksPanelInfo[] Links_GetLinksPanelBySource(int pnl, byte src)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetLinksPanelBySource(pnl, src) })
            {
                ShowOwnedDialog(frm);
                return (LinksPanelInfo[]) frm.objResult;
            }
        }

        /// <summary>
        /// Single lookup by link id. The reference cast returns null if the service stored null.
        /// </summary>
        public static LinksPanelInfo Links_GetLinksPanelById(int linkId)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetLinksPanelById(linkId) })
            {
                ShowOwnedDialog(frm);
                return (LinksPanelInfo) frm.objResult;
            }
        }

        /// <summary>
        /// Uses the shared GetFreeID call with LastInterfaces.Links, the same route
        /// InputGroup_GetFreeID takes with its own enum value.
        /// </summary>
        public static int Links_GetFreeID()
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetFreeID(LastInterfaces.Links) })
            {
                ShowOwnedDialog(frm);
                return (int) frm.objResult;
            }
        }

        /// <summary>
        /// The three ints are forwarded in the order (src, evnt, pnl). Since they share a type, a
        /// call site with the order mixed up still compiles. The bool unboxing throws on a null
        /// result.
        /// </summary>
        public static bool Links_IsAlarmAlreadyDefine(int src, int evnt, int pnl)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.IsAlarmAlreadyDefine(src, evnt, pnl) })
            {
                ShowOwnedDialog(frm);
                return (bool) frm.objResult;
            }
        }

        /// <summary>
        /// Passes the link id first, then src, evnt and pnl in the same order as
        /// Links_IsAlarmAlreadyDefine.
        /// </summary>
        public static bool Links_IsAlarmDefineInCurrentLink(int link, int src, int evnt, int pnl)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.IsAlarmDefineInCurrentLink(link, src, evnt, pnl) })
            {
                ShowOwnedDialog(frm);
                return (bool)frm.objResult;
            }
        }

        /// <summary>
        /// Returns the int produced by the insert. The unboxing cast needs a boxed int and throws
        /// on null.
        /// </summary>
        public static int Links_InsertLinksPanel(LinksPanelInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.InsertLinksPanel(info) })
            {
                ShowOwnedDialog(frm);
                return (int) frm.objResult;
            }
        }

        /// <summary>
        /// Sends the whole updated link object and reads no result back.
        /// </summary>
        public static void Links_UpdateLinksPanel(LinksPanelInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () =>
                                                                                            {
                                                                                                ServiceConsumption.Instance._service.UpdateLinksPanel(info);
                                                                                                return null;
                                                                                            } })
                ShowOwnedDialog(frm);
        }

        /// <summary>
        /// Sends the link id and the boolean flag together in one call, rather than fetching and
        /// updating the whole link object.
        /// </summary>
        public static void Links_UpdateLinkGlobalOutputManualClosed(int id, bool bGlobalOutputManualClosed)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () =>
                                                                                            {
                                                                                                ServiceConsumption.Instance._service.UpdateLinkGlobalOutputManualClosed(id, bGlobalOutputManualClosed);
                                                                                                return null;
                                                                                            } })
                ShowOwnedDialog(frm);
        }

        /// <summary>
        /// Deletes by passing the full info object rather than an id.
        /// </summary>
        public static void Links_DeleteLinksPanel(LinksPanelInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () =>
                                                                                            {
                                                                                                ServiceConsumption.Instance._service.DeleteLinksPanel(info);
                                                                                                return null;
                                                                                            } })
                ShowOwnedDialog(frm);
        }

        /// <summary>
        /// Returns all link entries for one panel number. A null result is passed through as null.
        /// </summary>
        public static LinksPanelInfo[] Links_GetLinksPanelByPanel(int pnl)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetLinksPanelByPanel(pnl) })
            {
                ShowOwnedDialog(frm);
                return (LinksPanelInfo[])frm.objResult;
            }
        }

        #endregion

        #region Messages

        /// <summary>
        /// Inserts a ready-built message object. The lambda returns null because the service call
        /// produces no value here.
        /// </summary>
        public static void Message_InsertMessage(MessageInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () =>
                                                                                            {
                                                                                                ServiceConsumption.Instance._service.InsertMessage(info);
                                                                                                return null;
                                                                                            } })
                ShowOwnedDialog(frm);
        }

        /// <summary>
        /// Forwards all twelve arguments in their declared order. Most of them are strings, so
        /// swapping two at a call site compiles but sends text to the wrong field. Each text value
        /// has a matching parameter with an Eng suffix next to it.
        /// </summary>
        public static void Message_InsertMessageForm(string tAction, string tActionEng, string tEntity, string tEntityEng,
                               string tDesc, string tDescEng, int IdPanel, string tOperator, int IdOperator,
                               string tLocation, string tDetails, string tDetailsEng)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () =>
                                                                                            {
                                                                                                ServiceConsumption.Instance._service.InsertMessageForm(tAction,tActionEng,tEntity,tEntityEng,tDesc,tDescEng,IdPanel,tOperator,IdOperator,tLocation,tDetails,tDetailsEng);
                                                                                                return null;
                                                                                            } })
                ShowOwnedDialog(frm);
        }

        /// <summary>
        /// Both dates are forwarded as given. This helper does not check that dfrom comes before
        /// dto.
        /// </summary>
        public static MessageInfo[] Message_GetSystemEventsByDate(DateTime dfrom, DateTime dto)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetSystemEventsByDate(dfrom, dto) })
            {
                ShowOwnedDialog(frm);
                return (MessageInfo[])frm.objResult;
            }
        }

        /// <summary>
        /// Forwards the flag and the cutoff date together. How they combine is decided by the
        /// service, not here.
        /// </summary>
        public static void Message_DeleteMessage(bool bDeleteDate, DateTime dtTo)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () =>
                                                                                            {
                                                                                                ServiceConsumption.Instance._service.DeleteMessage(bDeleteDate, dtTo);
                                                                                                return null;
                                                                                            } })
                ShowOwnedDialog(frm);
        }

        #endregion

        #region Protocol

        /// <summary>
        /// Returns a jagged array in which each element is itself a BaseEntityInfo array. The cast
        /// needs objResult to be exactly that shape or null.
        /// </summary>
        public static BaseEntityInfo[][] mProtocol_GetArrays(int key, bool vis)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetArrays(key, vis) })
            {
                ShowOwnedDialog(frm);
                return (BaseEntityInfo[][])frm.objResult;
            }
        }

        /// <summary>
        /// Sends the whole panel array in one request, with no result read back.
        /// </summary>
        public static void mProtocol_SendRequestTimeDate(BasePanelInfo[] pnls)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () =>
                                                                                            {
                                                                                                ServiceConsumption.Instance._service.SendRequestTimeDate(pnls);
                                                                                                return null;
                                                                                            } })
                ShowOwnedDialog(frm);
        }

        /// <summary>
        /// This overload, without a date, calls SendUpdateTimeDate. The overload below, which takes
        /// a DateTime, calls a different service method.
        /// </summary>
        public static void mProtocol_SendUpdateTimeDate(BasePanelInfo[] pnls)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () =>
                                                                                            {
                                                                                                ServiceConsumption.Instance._service.SendUpdateTimeDate(pnls);
                                                                                                return null;
                                                                                            } })
                ShowOwnedDialog(frm);
        }

        /// <summary>
        /// This is an overload on the client side, but it goes to SendUpdateTimeDateWithTime on the
        /// service, because the two service methods have different names.
        /// </summary>
        public static void mProtocol_SendUpdateTimeDate(BasePanelInfo[] pnls, DateTime dt)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () =>
                                                                                            {
                                                                                                ServiceConsumption.Instance._service.SendUpdateTimeDateWithTime(pnls, dt);
                                                                                                return null;
                                                                                            } })
                ShowOwnedDialog(frm);
        }

        /// <summary>
        /// Sends every manual operation in the array in one request instead of one call per entry.
        /// </summary>
        public static void mProtocol_SendMassManualOperation(ManualOperaionInfo[] infos)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () =>
                                                                                            {
                                                                                                ServiceConsumption.Instance._service.SendMassManualOperation(infos);
                                                                                                return null;
                                                                                            } })
                ShowOwnedDialog(frm);
        }

        /// <summary>
        /// Forwards the camera object, the boolean status and a computer name string together in
        /// one call.
        /// </summary>
        public static void mProtocol_SendRecordStatus(CameraVallaFenInfo cam, bool stat, string compname)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () =>
                                                                                            {
                                                                                                ServiceConsumption.Instance._service.SendRecordStatus(cam, stat, compname);
                                                                                                return null;
                                                                                            } })
                ShowOwnedDialog(frm);
        }

        /// <summary>
        /// Returns the service's boolean reply. Unboxing a null result throws instead of reporting
        /// false.
        /// </summary>
        public static bool mProtocol_GetIsHikVisionRecording(HikVisionCameraInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetIsHikVisionRecording(info) })
            {
                ShowOwnedDialog(frm);
                return (bool) frm.objResult;
            }
        }

        /// <summary>
        /// The TimeSpan is forwarded with every command, whatever cmd is. This helper does not
        /// check whether a given command uses it.
        /// </summary>
        public static void mProtocol_DoHikVisionCommand(HikVisionCameraInfo info, eHikVisionCommand cmd, TimeSpan recordDuration)
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () =>
                                                                                            {
                                                                                                ServiceConsumption.Instance._service.DoHikVisionCommand(info, cmd, recordDuration);
                                                                                                return null;
                                                                                            } })
                ShowOwnedDialog(frm);
        }

        /// <summary>
        /// Version is a reference type, so a null result is returned as null rather than throwing
        /// at the cast.
        /// </summary>
        public static Version mProtocol_GetServerVersion()
        {
            using (frmServerRequest frm = new frmServerRequest { dlgRequest = () => ServiceConsumption.Instance._service.GetServerVersion() })
            {
                ShowOwnedDialog(frm);
                return (Version)frm.objResult;
            }
        }

        #endregion
    }
#pragma warning restore 1591
}
