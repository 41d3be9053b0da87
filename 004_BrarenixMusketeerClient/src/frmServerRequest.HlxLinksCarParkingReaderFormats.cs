/*
 * Gives client code one call per server operation for HLX events, door and reader
 * remote-activation links, user-group car parking, extra actions, reader formats and their rules,
 * reader rule data and user card/card-group links. Every helper builds a fresh frmServerRequest,
 * stores an anonymous delegate in its dlgRequest field that calls the matching method on
 * PoolingServiceHandling.Instance._service, and passes the form to ShowOwnedDialog. Query and
 * insert helpers then read frm.objResult and cast it to the expected type, so they rely on the
 * delegate's return value having been left there. The only state shared between helpers is the
 * PoolingServiceHandling.Instance singleton; each form lives only for one call.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

using ServiceConsumptionObject;

using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

using Brarenix.Musketeer.Shared;

namespace Brarenix.Musketeer.Client
{
    public sealed partial class frmServerRequest : LocalizableForm
    {
        //************************************************************************************************

        public static void HLXACLinkVideoPopup_DeleteHLXACLinkVideoPopupInfoLinkId(int id)
        {
            // A new form per call, disposed by the using block, keeps dlgRequest and objResult
            // private to this request, so repeated or nested helper calls cannot see each other's
            // delegate or result.
            using (frmServerRequest frm = new frmServerRequest())
            {
                // The anonymous method is only stored here, not run; it captures id, so whenever
                // dlgRequest is invoked it sends the value given to this helper. Because other
                // helpers return values through the same field, the delegate type needs a return
                // value, which is why this delete ends with return null.
                frm.dlgRequest = delegate()
                {
                    // PoolingServiceHandling.Instance._service is evaluated when the delegate
                    // runs, not when it is created, so the call goes to whatever service object
                    // the singleton holds at that moment.
                    PoolingServiceHandling.Instance._service
                        .DeleteHLXACLinkVideoPopupInfoLinkId(id);
                    return null;
                };

                // No result is read back after the dialog, so the caller learns nothing from this
                // helper's return value; it only knows that ShowOwnedDialog has returned.
                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static void HLXACLinkVideoPopup_DeleteHLXACLinkVideoPopupInfoLinkIdPC(int id, string pc)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                // Same shape as the delete by link id, with pc captured beside id; neither is
                // checked here, so a null or empty pc reaches the service call unchanged.
                frm.dlgRequest = delegate()
                {
                    PoolingServiceHandling.Instance._service
                        .DeleteHLXACLinkVideoPopupInfoLinkIdPC(id, pc);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static HlxEventInfo[] HlxEvent_GetHlxEvents()
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                // Nothing is captured because the query takes no arguments; the delegate just
                // hands back the array the service returns.
                frm.dlgRequest = delegate()
                {
                    return PoolingServiceHandling.Instance._service
                        .GetHlxEvents();
                };

                // The cast below depends on ShowOwnedDialog having left the delegate's return
                // value in objResult, so the dialog step must come first; moving the read above it
                // would see an unfilled field.
                ShowOwnedDialog(frm);

                // Casting to an array type passes null through, so an unset objResult reaches the
                // caller as null rather than as an exception, while an object of another type
                // throws InvalidCastException. The return expression is evaluated before the using
                // block disposes the form.
                return (HlxEventInfo[])frm.objResult;
            }
        }

        //************************************************************************************************

        public static HlxEventInfo[] HlxEvent_GetHlxEventsByDate(DateTime dtFrom, DateTime dtTo)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // dtFrom and dtTo are captured and forwarded as given; this helper neither
                    // checks that dtFrom comes before dtTo nor converts their DateTimeKind.
                    return PoolingServiceHandling.Instance._service
                        .GetHlxEventsByDate(dtFrom, dtTo);
                };

                ShowOwnedDialog(frm);

                return (HlxEventInfo[])frm.objResult;
            }
        }

        //************************************************************************************************
        public static HlxEventInfo[] HlxEvent_GetHlxEventsByPanel(int pnlid)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // pnlid goes to the service unfiltered, so zero or negative panel ids are not
                    // rejected on the client side.
                    return PoolingServiceHandling.Instance._service
                        .GetHlxEventsByPanel(pnlid);
                };

                ShowOwnedDialog(frm);

                return (HlxEventInfo[])frm.objResult;
            }
        }
        //************************************************************************************************

        public HLXDoorRemoteActivationInfo[] HLXDoorRemoteActivation_GetHLXDoorRemoteActivationInfoByHLX(int id)
        {
            // Unlike the static helpers around it, this one has no static modifier, so it can only
            // be called through a frmServerRequest instance; the body does not use that instance
            // and works through the new form it creates.
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    return PoolingServiceHandling.Instance._service
                        .GetHLXDoorRemoteActivationInfoByHLX(id);
                };

                ShowOwnedDialog(frm);

                // Same array-cast rules as the event queries: null stays null, a wrong type throws
                // InvalidCastException.
                return (HLXDoorRemoteActivationInfo[])frm.objResult;
            }
        }

        //************************************************************************************************

        public static HLXDoorRemoteActivationInfo[] HLXDoorRemoteActivation_GetHLXDoorRemoteActivationInfoLinkByDoor(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Looks up links by door id instead of by HLX id; the two queries differ only
                    // in which service method the delegate calls and in the static modifier.
                    return PoolingServiceHandling.Instance._service
                        .GetHLXDoorRemoteActivationInfoLinkByDoor(id);
                };

                ShowOwnedDialog(frm);

                return (HLXDoorRemoteActivationInfo[])frm.objResult;
            }
        }

        //************************************************************************************************

        public static HLXDoorRemoteActivationInfo HLXDoorRemoteActivation_InsertHLXDoorRemoteActivationInfo(HLXDoorRemoteActivationInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // This insert hands back an HLXDoorRemoteActivationInfo object from the
                    // service, not an int like the car-parking, reader-format and card-group
                    // inserts further down.
                    return PoolingServiceHandling.Instance._service
                        .InsertHLXDoorRemoteActivationInfo(info);
                };

                ShowOwnedDialog(frm);

                // A null objResult becomes a null return here, so callers must check before using
                // the inserted record.
                return (HLXDoorRemoteActivationInfo)frm.objResult;
            }
        }

        //************************************************************************************************

        public static void HLXDoorRemoteActivation_InsertHLXDoorRemoteActivationInfos(HLXDoorRemoteActivationInfo[] infos)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // The whole infos array goes to the service in one call; a null or empty array
                    // is not checked here.
                    PoolingServiceHandling.Instance._service
                        .InsertHLXDoorRemoteActivationInfos(infos);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static void HLXDoorRemoteActivation_UpdateHLXDoorRemoteActivationInfo(HLXDoorRemoteActivationInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // The info object is passed to the service as the caller supplied it, and
                    // nothing comes back, so any server-side change is not reflected in the return
                    // value.
                    PoolingServiceHandling.Instance._service
                        .UpdateHLXDoorRemoteActivationInfo(info);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static void HLXDoorRemoteActivation_DeleteHLXDoorRemoteActivationInfoDoorId(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // The three deletes that follow differ only in the service method they reach:
                    // by door id, by HLX id and by record id; each captures one int and returns
                    // nothing.
                    PoolingServiceHandling.Instance._service
                        .DeleteHLXDoorRemoteActivationInfoDoorId(id);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static void HLXDoorRemoteActivation_DeleteHLXDoorRemoteActivationInfoHLXId(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Deleting by HLX id goes through DeleteHLXDoorRemoteActivationInfoHLXId; the
                    // caller picks the key by picking the helper, since all three take the same
                    // int parameter.
                    PoolingServiceHandling.Instance._service
                        .DeleteHLXDoorRemoteActivationInfoHLXId(id);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static void HLXDoorRemoteActivation_DeleteHLXDoorRemoteActivationInfoById(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Deleting by record id goes through DeleteHLXDoorRemoteActivationInfoById; no
                    // existence check is made before the request.
                    PoolingServiceHandling.Instance._service
                        .DeleteHLXDoorRemoteActivationInfoById(id);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public HLXReaderRemoteActivationInfo[] HLXReaderRemoteActivation_GetHLXReaderRemoteActivationInfoByHLX(int id)
        {
            // Also lacks static, like the door query by HLX id, so it too needs a frmServerRequest
            // instance to be called.
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    return PoolingServiceHandling.Instance._service
                        .GetHLXReaderRemoteActivationInfoByHLX(id);
                };

                ShowOwnedDialog(frm);

                return (HLXReaderRemoteActivationInfo[])frm.objResult;
            }
        }

        //************************************************************************************************

        public static HLXReaderRemoteActivationInfo[] HLXReaderRemoteActivation_GetHLXReaderRemoteActivationInfoLinkByReader(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // The reader helpers from here mirror the door helpers above one for one, with
                    // reader ids and HLXReaderRemoteActivationInfo in place of door ids and
                    // HLXDoorRemoteActivationInfo.
                    return PoolingServiceHandling.Instance._service
                        .GetHLXReaderRemoteActivationInfoLinkByReader(id);
                };

                ShowOwnedDialog(frm);

                return (HLXReaderRemoteActivationInfo[])frm.objResult;
            }
        }

        //************************************************************************************************

        public static HLXReaderRemoteActivationInfo HLXReaderRemoteActivation_InsertHLXReaderRemoteActivationInfo(HLXReaderRemoteActivationInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // As with the door insert, the service's returned object, not an id, is what
                    // the caller receives.
                    return PoolingServiceHandling.Instance._service
                        .InsertHLXReaderRemoteActivationInfo(info);
                };

                ShowOwnedDialog(frm);

                // Casting to the single info type yields null for a null objResult and throws
                // InvalidCastException for any other type.
                return (HLXReaderRemoteActivationInfo)frm.objResult;
            }
        }

        //************************************************************************************************

        public static void HLXReaderRemoteActivation_InsertHLXReaderRemoteActivationInfos(HLXReaderRemoteActivationInfo[] infos)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // The array is forwarded as one batch; its length and contents are not
                    // inspected here.
                    PoolingServiceHandling.Instance._service
                        .InsertHLXReaderRemoteActivationInfos(infos);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static void HLXReaderRemoteActivation_UpdateHLXReaderRemoteActivationInfo(HLXReaderRemoteActivationInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    PoolingServiceHandling.Instance._service
                        .UpdateHLXReaderRemoteActivationInfo(info);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static void HLXReaderRemoteActivation_DeleteHLXReaderRemoteActivationInfoReaderId(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Reader deletes follow the same three keys as the door deletes: reader id,
                    // HLX id and record id.
                    PoolingServiceHandling.Instance._service
                        .DeleteHLXReaderRemoteActivationInfoReaderId(id);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static void HLXReaderRemoteActivation_DeleteHLXReaderRemoteActivationInfoHLXId(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    PoolingServiceHandling.Instance._service
                        .DeleteHLXReaderRemoteActivationInfoHLXId(id);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static void HLXReaderRemoteActivation_DeleteHLXReaderRemoteActivationInfoById(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    PoolingServiceHandling.Instance._service
                        .DeleteHLXReaderRemoteActivationInfoById(id);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static UserGroupCarParkingInfo[] UserGroupCarParking_GetUserGroupCarParking()
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Fetches every user-group car-parking record; the result array is cast back
                    // without filtering or sorting.
                    return PoolingServiceHandling.Instance._service
                        .GetUserGroupCarParking();
                };

                ShowOwnedDialog(frm);

                return (UserGroupCarParkingInfo[])frm.objResult;
            }
        }

        //************************************************************************************************

        public static UserGroupCarParkingInfo UserGroupCarParking_GetUserGroupCarParkingById(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // id is captured and forwarded; a lookup that yields no record reaches the
                    // caller as whatever the service returns, null included, after the cast.
                    return PoolingServiceHandling.Instance._service
                        .GetUserGroupCarParkingById(id);
                };

                ShowOwnedDialog(frm);

                return (UserGroupCarParkingInfo)frm.objResult;
            }
        }

        //************************************************************************************************

        public static int UserGroupCarParking_GetUserGroupCarParkingNum()
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Returns a count-style value through the same object field, so it arrives
                    // boxed and must be unboxed below.
                    return PoolingServiceHandling.Instance._service
                        .GetUserGroupCarParkingNum();
                };

                ShowOwnedDialog(frm);

                // (int)frm.objResult unboxes: a boxed 12 gives 12, but null throws
                // NullReferenceException and a boxed long or short throws InvalidCastException,
                // because unboxing needs the exact type int.
                return (int)frm.objResult;
            }
        }

        //************************************************************************************************

        public static UserGroupCarParkingInfo[] UserGroupCarParking_GetUserGroupCarParkingByAccAreaId(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Filters car-parking records by access-area id; the id is forwarded
                    // unchecked.
                    return PoolingServiceHandling.Instance._service
                        .GetUserGroupCarParkingByAccAreaId(id);
                };

                ShowOwnedDialog(frm);

                return (UserGroupCarParkingInfo[])frm.objResult;
            }
        }

        //************************************************************************************************

        public static int UserGroupCarParking_GetFreeID()
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // GetFreeID is one shared service method; passing
                    // LastInterfaces.IUserGroupCarParking selects the kind of record it answers
                    // for, and the card-group helper near the end passes IUserCardAndCardGroup
                    // instead.
                    return PoolingServiceHandling.Instance._service
                        .GetFreeID(LastInterfaces.IUserGroupCarParking);
                };

                ShowOwnedDialog(frm);

                // The same unboxing rules apply: anything but a boxed int in objResult makes this
                // line throw.
                return (int)frm.objResult;
            }
        }

        //************************************************************************************************

        public static void UserGroupCarParking_UpdateUserGroupCarParking(UserGroupCarParkingInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Sends the whole info object; this helper reads nothing back from the update.
                    PoolingServiceHandling.Instance._service
                        .UpdateUserGroupCarParking(info);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static void UserGroupCarParking_UpdateUserGroupCarParkingCounter(UserGroupCarParkingInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // The counter update and the max-counter update below each take the full
                    // UserGroupCarParkingInfo; this helper passes the whole object and lets the
                    // chosen service method decide what to use.
                    PoolingServiceHandling.Instance._service
                        .UpdateUserGroupCarParkingCounter(info);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static void UserGroupCarParking_UpdateUserGroupCarParkingMaxCounter(UserGroupCarParkingInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Differs from the counter update above only in calling
                    // UpdateUserGroupCarParkingMaxCounter.
                    PoolingServiceHandling.Instance._service
                        .UpdateUserGroupCarParkingMaxCounter(info);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static int UserGroupCarParking_InsertUserGroupCarParking(UserGroupCarParkingInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // The service's int answer comes back boxed through objResult; it is returned
                    // as-is without being checked against any range.
                    return PoolingServiceHandling.Instance._service
                        .InsertUserGroupCarParking(info);
                };

                ShowOwnedDialog(frm);

                return (int)frm.objResult;
            }
        }

        //************************************************************************************************

        public static void UserGroupCarParking_DeleteUserGroupCarParkingByAccArea(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Removes car-parking records by access-area id, while the next helper removes
                    // one by its own id; both return nothing.
                    PoolingServiceHandling.Instance._service
                        .DeleteUserGroupCarParkingByAccArea(id);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static void UserGroupCarParking_DeleteUserGroupCarParkingById(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    PoolingServiceHandling.Instance._service
                        .DeleteUserGroupCarParkingById(id);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static ExtraActionInfo[] ExtraAction_GetExtraActions()
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Reads every extra action and returns the array unchanged, null included.
                    return PoolingServiceHandling.Instance._service
                        .GetExtraActions();
                };

                ShowOwnedDialog(frm);

                return (ExtraActionInfo[])frm.objResult;
            }
        }

        //************************************************************************************************

        public static void ExtraAction_UpdateExtraAction(ExtraActionInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // The updated info is sent as given; the trailing blank line inside the
                    // delegate has no effect on what it returns.
                    PoolingServiceHandling.Instance._service
                        .UpdateExtraAction(info);
                    return null;

                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static ExtraActionInfo ExtraAction_GetExtraAction(eExtraAction ee)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // ee is an eExtraAction value captured and forwarded; C# enums accept any
                    // value of their underlying type, so values outside the named members are not
                    // rejected here.
                    return PoolingServiceHandling.Instance._service
                        .GetExtraAction(ee);
                };

                ShowOwnedDialog(frm);

                return (ExtraActionInfo)frm.objResult;
            }
        }

        //************************************************************************************************

        public static ReaderFormatInfo ReaderFormat_GetReaderFormatByID(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Single reader format by id; the result is cast to ReaderFormatInfo, so a
                    // wrong type from the service would throw InvalidCastException in this helper,
                    // not in the caller.
                    return PoolingServiceHandling.Instance._service
                        .GetReaderFormatByID(id);
                };

                ShowOwnedDialog(frm);

                return (ReaderFormatInfo)frm.objResult;
            }
        }

        //************************************************************************************************

        public static ReaderFormatInfo[] ReaderFormat_GetReaderFormats()
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Lists all reader formats; the array is returned exactly as the service
                    // produced it.
                    return PoolingServiceHandling.Instance._service
                        .GetReaderFormats();
                };

                ShowOwnedDialog(frm);

                return (ReaderFormatInfo[])frm.objResult;
            }
        }

        //************************************************************************************************

        public static int ReaderFormat_InsertReaderFormat(ReaderFormatInfo rf)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Insert helpers for reader formats return the service's int, unboxed below
                    // with the usual exact-type rule.
                    return PoolingServiceHandling.Instance._service
                        .InsertReaderFormat(rf);
                };

                ShowOwnedDialog(frm);

                return (int)frm.objResult;
            }
        }

        //************************************************************************************************

        public static void ReaderFormat_UpdateReaderFormat(ReaderFormatInfo rf)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // rf is forwarded whole, and no result is read back after the dialog.
                    PoolingServiceHandling.Instance._service
                        .UpdateReaderFormat(rf);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static void ReaderFormat_DeleteReaderFormat(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Only the format id is sent; rules tied to the format are not touched by this
                    // helper.
                    PoolingServiceHandling.Instance._service
                        .DeleteReaderFormat(id);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static ReaderFormatRuleInfo ReaderFormatRule_GetReaderFormatRuleByID(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Single rule by id, following the same null-passes-through cast rule as the
                    // other single-object queries.
                    return PoolingServiceHandling.Instance._service
                        .GetReaderFormatRuleByID(id);
                };

                ShowOwnedDialog(frm);

                return (ReaderFormatRuleInfo)frm.objResult;
            }
        }

        //************************************************************************************************

        public static ReaderFormatRuleInfo[] ReaderFormatRule_GetReaderFormatRuleByReaderFormatId(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Filters rules by the id of their reader format, so the id here is a format
                    // id, not a rule id.
                    return PoolingServiceHandling.Instance._service
                        .GetReaderFormatRuleByReaderFormatId(id);
                };

                ShowOwnedDialog(frm);

                return (ReaderFormatRuleInfo[])frm.objResult;
            }
        }

        //************************************************************************************************

        public static void ReaderFormatRule_UpdateReaderFormatRule(ReaderFormatRuleInfo rf)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Rule updates send the whole ReaderFormatRuleInfo and expect nothing back.
                    PoolingServiceHandling.Instance._service
                        .UpdateReaderFormatRule(rf);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static int ReaderFormatRule_InsertReaderFormatRule(ReaderFormatRuleInfo rf)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // The returned int is unboxed below; a null answer would throw
                    // NullReferenceException at that cast.
                    return PoolingServiceHandling.Instance._service
                        .InsertReaderFormatRule(rf);
                };

                ShowOwnedDialog(frm);

                return (int)frm.objResult;
            }
        }

        //************************************************************************************************

        public static void ReaderFormatRule_DeleteReaderFormatRule(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Deletes one rule by rule id; the owning format is unaffected by this helper.
                    PoolingServiceHandling.Instance._service
                        .DeleteReaderFormatRule(id);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static void ReaderRuleData_InsertReaderRuleData(ReaderRuleDataInfo[] rd)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // The whole ReaderRuleDataInfo array is inserted in a single service call and
                    // nothing is read back, so the caller gets no per-item result.
                    PoolingServiceHandling.Instance._service
                        .InsertReaderRuleData(rd);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static int UserCardAndCardGroup_GetFreeID()
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Same shared GetFreeID call as the car-parking helper, now selecting
                    // LastInterfaces.IUserCardAndCardGroup.
                    return PoolingServiceHandling.Instance._service
                        .GetFreeID(LastInterfaces.IUserCardAndCardGroup);
                };

                ShowOwnedDialog(frm);

                return (int)frm.objResult;
            }
        }

        //************************************************************************************************

        public static void UserCardAndCardGroup_UpdateUserCardAndCardGroup(UserCardAndCardGroupInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Sends the full UserCardAndCardGroupInfo; this helper reads nothing back from
                    // the update.
                    PoolingServiceHandling.Instance._service
                        .UpdateUserCardAndCardGroup(info);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }

        //************************************************************************************************

        public static int UserCardAndCardGroup_InsertUserCardAndCardGroup(UserCardAndCardGroupInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // As with the other int inserts, the boxed answer is unboxed after the dialog
                    // and must be exactly an int.
                    return PoolingServiceHandling.Instance._service
                        .InsertUserCardAndCardGroup(info);
                };

                ShowOwnedDialog(frm);

                return (int)frm.objResult;
            }
        }

        //************************************************************************************************

        public static void UserCardAndCardGroup_DeleteUserCardAndCardGroup(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = delegate()
                {
                    // Deletes one card/card-group link by the given id with no client-side check
                    // that it exists.
                    PoolingServiceHandling.Instance._service
                        .DeleteUserCardAndCardGroup(id);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }
    }
}
