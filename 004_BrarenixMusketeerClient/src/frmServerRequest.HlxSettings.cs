/*
 * Wraps each panel settings read or write, panel command and link call on the pooled service in a
 * modal frmServerRequest round trip, with one static method per service call. Every method follows
 * the same steps: create a form in a using block, store a lambda that makes the service call in
 * dlgRequest, pass the form to ShowOwnedDialog, and, for reads, cast form.objResult to the
 * expected type before the form is disposed. Write and command lambdas return null because they
 * have nothing to hand back. All calls go through the shared
 * PoolingServiceHandling.Instance._service object, and the methods keep no fields of their own.
 */
using System;
using System.Windows.Forms;

using ServiceConsumptionObject;
using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    public sealed partial class frmServerRequest : LocalizableForm
    {
        #region HlxAutoArming

        /// <summary>
        /// Sends the whole array in one service call. The lambda captures the infos reference, so
        /// it uses the array contents as they are when the delegate runs.
        /// </summary>
        public static void HlxAutoArming_UpdateHlxAutoArmingInfos(HlxAutoArmingInfo[] infos)
        {
            // A new form for each request keeps dlgRequest and objResult from one call out of the
            // next. The using block disposes the form once ShowOwnedDialog returns.
            using (frmServerRequest form = new frmServerRequest())
            {
                // The service method returns nothing, so the lambda ends with return null to fit
                // the value-returning delegate. Callers of this method get no result.
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateHlxAutoArmingInfos(infos);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        #endregion

        #region HlxAutomationSettings

        public static HlxAutomationSettingsInfo HlxAutomationSettings_GetHlxAutomationSettingsInfo(int id)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                // The id is captured by the lambda and passed straight to the service; whatever
                // the call returns becomes the delegate's result.
                form.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHlxAutomationSettingsInfo(id);

                // The result is read only after ShowOwnedDialog returns, so this step relies on
                // that call having run dlgRequest and left its return value in objResult.
                ShowOwnedDialog(form);

                // This is a reference-type cast: a null objResult comes back as null, while an
                // object of any other type throws InvalidCastException.
                return (HlxAutomationSettingsInfo)form.objResult;
            }
        }

        /// <summary>
        /// The info object is forwarded as given, so changes the caller made to it are what the
        /// service receives.
        /// </summary>
        public static void HlxAutomationSettings_UpdateHlxAutomationSettingsInfo(HlxAutomationSettingsInfo info)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateHlxAutomationSettingsInfo(info);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        #endregion

        #region HlxCentralStation

        /// <summary>
        /// Uses the same read steps as the automation settings getter; a null objResult gives a
        /// null HlxCentralStationInfo.
        /// </summary>
        public static HlxCentralStationInfo HlxCentralStation_GetHlxCentralStationInfo(int id)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHlxCentralStationInfo(id);

                ShowOwnedDialog(form);

                return (HlxCentralStationInfo)form.objResult;
            }
        }

        /// <summary>
        /// The lambda calls UpdateHlxCentralStationInfo, so the HlxCentralStationInfo passed in is
        /// what gets written.
        /// </summary>
        public static void HlxCentralStation_UpdateHlxAutomationSettingsInfo(HlxCentralStationInfo info)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateHlxCentralStationInfo(info);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        #endregion

        #region HlxCommunication

        /// <summary>
        /// Returns the abstract communication type. The cast accepts any subtype the service
        /// returns, and callers that need a concrete subtype must cast again.
        /// </summary>
        public static AbstractHlxCommunicationInfo HlxCommunication_GetHlxCommunicationInfo(int id)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHlxCommunicationInfo(id);

                ShowOwnedDialog(form);

                return (AbstractHlxCommunicationInfo)form.objResult;
            }
        }

        /// <summary>
        /// Takes the abstract type, so an instance of any subtype can be passed, and it is
        /// forwarded unchanged to UpdateHlxCommunicationInfo.
        /// </summary>
        public static void HlxCommunication_UpdateHlxCommunicationInfo(AbstractHlxCommunicationInfo info)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateHlxCommunicationInfo(info);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        #endregion

        #region HlxDelays

        /// <summary>
        /// Same read steps: the id goes to GetHlxDelaysInfo and the result is cast to
        /// HlxDelaysInfo, with null passing through.
        /// </summary>
        public static HlxDelaysInfo HlxDelays_GetHlxDelaysInfo(int id)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHlxDelaysInfo(id);

                ShowOwnedDialog(form);

                return (HlxDelaysInfo)form.objResult;
            }
        }

        /// <summary>
        /// Write counterpart of the delays read; nothing comes back to the caller.
        /// </summary>
        public static void HlxDelays_UpdateHlxDelaysInfo(HlxDelaysInfo info)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateHlxDelaysInfo(info);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        #endregion

        #region HlxEnrollment

        /// <summary>
        /// Reads enrollment settings by id; the cast throws InvalidCastException if the service
        /// returns some other type.
        /// </summary>
        public static HlxEnrollmentInfo HlxEnrollment_GetHlxEnrollmentInfo(int id)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHlxEnrollmentInfo(id);

                ShowOwnedDialog(form);

                return (HlxEnrollmentInfo)form.objResult;
            }
        }

        public static void HlxEnrollment_UpdateHlxEnrollmentInfo(HlxEnrollmentInfo info)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateHlxEnrollmentInfo(info);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        #endregion

        #region HlxExtendedOption

        /// <summary>
        /// Reads extended options by id, using the same form and cast steps as the reads above.
        /// </summary>
        public static HlxExtendedOptionInfo HlxExtendedOption_GetHlxExtendedOptionInfo(int id)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHlxExtendedOptionInfo(id);

                ShowOwnedDialog(form);

                return (HlxExtendedOptionInfo)form.objResult;
            }
        }

        public static void HlxExtendedOption_UpdateHlxExtendedOptionInfo(HlxExtendedOptionInfo info)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateHlxExtendedOptionInfo(info);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        #endregion

        #region HlxGeneralSecurity

        /// <summary>
        /// Reads general security settings by id. This is separate from the panel-type-dependent
        /// HlxSecurity reads below.
        /// </summary>
        public static HlxGeneralSecurityInfo HlxGeneralSecurity_GetHlxGeneralSecurityInfo(int id)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHlxGeneralSecurityInfo(id);

                ShowOwnedDialog(form);

                return (HlxGeneralSecurityInfo)form.objResult;
            }
        }

        public static void HlxGeneralSecurity_UpdateHlxGeneralSecurityInfo(HlxGeneralSecurityInfo info)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateHlxGeneralSecurityInfo(info);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }
        #endregion

        #region HlxSecurity

        /// <summary>
        /// Picks the concrete security class from the panel type. For example, pt = HLX_20 reads
        /// into HlxSecurity20Info, and any other eHLXPanelType value falls through to
        /// HlxSecurity40Info.
        /// </summary>
        public static AbstractHlxSecurityInfo HlxSecurity_GetHlxSecurityInfo(int id, eHLXPanelType pt)
        {
            switch (pt)
            {
                case eHLXPanelType.HLX_20: return HlxSecurity_GetHlxSecurityInfo<HlxSecurity20Info>(id);
                default: return HlxSecurity_GetHlxSecurityInfo<HlxSecurity40Info>(id);
            }
        }

        /// <summary>
        /// The new() constraint lets the method build an empty SecurityType instance. That instance
        /// is passed to GetHlxSecurityInfo with the id, so the service call gets an object of the
        /// requested concrete type.
        /// </summary>
        public static SecurityType HlxSecurity_GetHlxSecurityInfo<SecurityType>(int id)
            where SecurityType : AbstractHlxSecurityInfo, new()
        {
            // Held as the abstract base type because that is what the service call takes; its
            // runtime type is still SecurityType.
            AbstractHlxSecurityInfo hlxSecurityInfo = new SecurityType();

            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHlxSecurityInfo(hlxSecurityInfo, id);
                                
                ShowOwnedDialog(form);

                // Casting to SecurityType throws InvalidCastException if the service returns
                // another concrete type, for example a HlxSecurity40Info when HlxSecurity20Info
                // was requested; null passes through.
                return (SecurityType)form.objResult;
            }
        }

        /// <summary>
        /// Takes the abstract info, so one write method serves any AbstractHlxSecurityInfo subtype,
        /// including the 20 and 40 classes read above.
        /// </summary>
        public static void HlxSecurity_UpdateHlxSecurityInfo(AbstractHlxSecurityInfo info)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateHlxSecurityInfoGen(info);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        #endregion

        #region HlxGprs

        /// <summary>
        /// Reads GPRS settings by id, with the same null and cast behaviour as the other
        /// single-object reads.
        /// </summary>
        public static HlxGprsInfo HlxGprs_GetHlxGprsInfo(int id)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHlxGprsInfo(id);

                ShowOwnedDialog(form);

                return (HlxGprsInfo)form.objResult;
            }
        }

        public static void HlxGprs_UpdateHlxGprsInfo(HlxGprsInfo info)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateHlxGprsInfo(info);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        #endregion

        #region HlxMessage

        /// <summary>
        /// Reads message settings by id and casts the result to HlxMessageInfo.
        /// </summary>
        public static HlxMessageInfo HlxMessage_GetHlxMessageInfo(int id)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHlxMessageInfo(id);

                ShowOwnedDialog(form);

                return (HlxMessageInfo)form.objResult;
            }
        }

        public static void HlxMessage_UpdateHlxMessageInfo(HlxMessageInfo info)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateHlxMessageInfo(info);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        #endregion

        #region HlxMiscellaneous

        /// <summary>
        /// Reads miscellaneous settings by id through GetHlxMiscellaneousInfo.
        /// </summary>
        public static HlxMiscellaneousInfo HlxMiscellaneous_GetHlxMiscellaneousInf(int id)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHlxMiscellaneousInfo(id);

                ShowOwnedDialog(form);

                return (HlxMiscellaneousInfo)form.objResult;
            }
        }

        public static void HlxMiscellaneous_UpdateHlxMiscellaneousInfo(HlxMiscellaneousInfo info)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateHlxMiscellaneousInfo(info);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        #endregion

        #region HlxPrivateReporting

        /// <summary>
        /// Takes an eHlxReportingType as well as the id and forwards both. The matching write also
        /// takes a reporting type, so a read-modify-write passes one to each call.
        /// </summary>
        public static HlxPrivateReportingInfo HlxPrivateReporting_GetHlxPrivateReportingInfo(int id, eHlxReportingType type)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHlxPrivateReportingInfo(id, type);

                ShowOwnedDialog(form);

                return (HlxPrivateReportingInfo)form.objResult;
            }
        }

        /// <summary>
        /// The info and the reporting type go to the service together in one call.
        /// </summary>
        public static void HlxPrivateReporting_UpdateHlxPrivateReportingInfo(HlxPrivateReportingInfo info, eHlxReportingType type)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateHlxPrivateReportingInfo(info, type);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        #endregion

        #region HlxProtocol

        /// <summary>
        /// Protocol commands only trigger service calls and return nothing. hlxid and the actions
        /// array are forwarded as given, and the array reference is captured by the lambda.
        /// </summary>
        public static void HlxProtocol_SendRequest(int hlxid, eHlxActions[] actions)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.SendRequest(hlxid, actions);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        /// <summary>
        /// Takes the panel info object itself rather than an id, and sends it together with the
        /// actions to perform.
        /// </summary>
        public static void HlxProtocol_SendUpdate(AbstractHlxPanelInfo hlx, eHlxActions[] actions)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.SendUpdate(hlx, actions);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        /// <summary>
        /// Starts a baud rate search for the given panel id; no result is returned here.
        /// </summary>
        public static void HlxProtocol_StartSearchBaudrate(int hlxid)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.StartSearchBaudrate(hlxid);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        /// <summary>
        /// Starts event reception for the given panel id, again with no return value.
        /// </summary>
        public static void HlxProtocol_StartReceiveEvents(int hlxid)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.StartReceiveEvents(hlxid);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        /// <summary>
        /// framelen is a byte, so the frame length passed on is limited to 0 through 255. The
        /// firmware file string is forwarded without any check in this method.
        /// </summary>
        public static void HlxProtocol_StartFirmwareUpgrade(int hlxid, string firmwareFile, byte framelen)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.StartFirmwareUpgrade(hlxid, firmwareFile, framelen);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        /// <summary>
        /// The TimeSpan is forwarded unchanged with the panel id.
        /// </summary>
        public static void HlxProtocol_SendSystemStatus(int hlxid, TimeSpan ts)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.SendSystemStatus(hlxid, ts);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        /// <summary>
        /// Asks for system status by panel id. Nothing is returned through objResult, so this
        /// method gives its caller no status value.
        /// </summary>
        public static void HlxProtocol_RequestSystemStatus(int hlxid)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.RequestSystemStatus(hlxid);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        /// <summary>
        /// Forwards the activation type, zone and part number with the panel id in a single call.
        /// </summary>
        public static void HlxProtocol_SendRemotePCActivation(int hlxid, eRemoteActivationType type, int zone, int partnumber)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.SendRemotePCActivation(hlxid, type, zone, partnumber);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        #endregion

        #region HlxSirens

        /// <summary>
        /// Reads siren settings by id, with the same cast rules as the other reads.
        /// </summary>
        public static HlxSirensInfo HlxSirens_GetHlxSirensInfo(int id)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHlxSirensInfo(id);

                ShowOwnedDialog(form);

                return (HlxSirensInfo)form.objResult;
            }
        }

        public static void HlxSirens_UpdateHlxSirensInfo(HlxSirensInfo info)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateHlxSirensInfo(info);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        #endregion

        #region HlxZone

        /// <summary>
        /// Reads one zone by id as the base HlxZoneInfo type. The array method below returns
        /// subtypes.
        /// </summary>
        public static HlxZoneInfo HlxZone_GetHlxZoneInfo(int id)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHlxZoneInfo(id);

                ShowOwnedDialog(form);

                return (HlxZoneInfo)form.objResult;
            }
        }

        /// <summary>
        /// Reads the zones for a panel into an array of the caller's zone subtype. size is
        /// forwarded to the service unchanged.
        /// </summary>
        public static TEntity[] HlxZone_GetHlxZoneInfosByPanelId<TEntity>(int id, int size) where TEntity : HlxZoneInfo
        {
            // Activator.CreateInstance<TEntity>() needs a public parameterless constructor. There
            // is no new() constraint, so a TEntity without one fails at run time with
            // MissingMethodException rather than at compile time.
            HlxZoneInfo hlxInfo = Activator.CreateInstance<TEntity>();

            using (frmServerRequest form = new frmServerRequest())
            {
                // The empty TEntity instance gives the service call an object of the requested
                // subtype, along with the panel id and size.
                form.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHlxZoneInfosByPanelId(hlxInfo, id, size);
                
                ShowOwnedDialog(form);
                
                // A null objResult makes infos.Length throw NullReferenceException. An empty array
                // gives an empty result.
                HlxZoneInfo[] infos = (HlxZoneInfo[])form.objResult;
                // The elements are copied one by one because an array created as HlxZoneInfo[]
                // can't be cast to TEntity[] as a whole, even when every element is a TEntity.
                TEntity[] result = new TEntity[infos.Length];

                // Each element cast throws InvalidCastException for a zone that is not a TEntity,
                // and null elements stay null. For example, three TEntity zones give a
                // three-element TEntity array in the same order.
                for (int i = 0; i < infos.Length; i++)
                    result[i] = (TEntity)infos[i];

                return result;
            }
        }

        /// <summary>
        /// Passes the zone info and num to the service in one call.
        /// </summary>
        public static void HlxZone_UpdateHlxZoneInfo(HlxZoneInfo info, int num)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateHlxZoneInfo(info, num);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        /// <summary>
        /// Sends all zones in one call, so the whole batch goes through a single request form.
        /// </summary>
        public static void HlxZone_UpdateHlxZoneInfos(HlxZoneInfo[] infos)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateHlxZoneInfos(infos);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        #endregion

        #region HLXACLink

        /// <summary>
        /// Returns the links for a panel. The array cast gives null if objResult is null, so
        /// callers need a null check before iterating.
        /// </summary>
        public static HLXACLinkInfo[] HLXACLink_GetHLXACLinkInfoByHlxPanel(int panelid)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHLXACLinkInfoByHlxPanel(panelid);

                ShowOwnedDialog(form);

                return (HLXACLinkInfo[])form.objResult;
            }
        }

        /// <summary>
        /// Returns the service's result, cast to HLXACLinkInfo, rather than the argument that was
        /// passed in.
        /// </summary>
        public static HLXACLinkInfo HLXACLink_InsertHLXACLinkInfo(HLXACLinkInfo info)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () => PoolingServiceHandling.Instance._service.InsertHLXACLinkInfo(info);

                ShowOwnedDialog(form);

                return (HLXACLinkInfo)form.objResult;
            }
        }

        public static void HLXACLink_UpdateHLXACLinkInfo(HLXACLinkInfo info)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateHLXACLinkInfo(info);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        /// <summary>
        /// Deletes by id alone; no result comes back to show whether a record was removed.
        /// </summary>
        public static void HLXACLink_DeleteHLXACLinkInfo(int id)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.DeleteHLXACLinkInfo(id);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        /// <summary>
        /// Asks the service for an unused id for the HLXACLink interface.
        /// </summary>
        public static int HLXACLink_GetFreeID()
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                // GetFreeID is shared across interfaces; LastInterfaces.HLXACLink is the value
                // passed to it here.
                form.dlgRequest = () => { return PoolingServiceHandling.Instance._service.GetFreeID(LastInterfaces.HLXACLink); };

                ShowOwnedDialog(form);

                // Unboxing needs objResult to hold a boxed int. A null value throws
                // NullReferenceException, and a boxed value of another type throws
                // InvalidCastException.
                return (int)form.objResult;
            }
        }

        #endregion

        #region HLXACLinkVideoPopup

        /// <summary>
        /// Reads the video popup settings for a link id, with null passing through the cast.
        /// </summary>
        public static HLXACLinkVideoPopupInfo HLXACLinkVideoPopup_GetHLXACLinkVideoPopupInfoLinkId(int linkid)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHLXACLinkVideoPopupInfoLinkId(linkid);

                ShowOwnedDialog(form);

                return (HLXACLinkVideoPopupInfo)form.objResult;
            }
        }

        /// <summary>
        /// Like the link-id read, but also passes a pc string to the service.
        /// </summary>
        public static HLXACLinkVideoPopupInfo HLXACLinkVideoPopup_GetHLXACLinkVideoPopupInfoLinkIdPC(int linkid, string pc)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () => PoolingServiceHandling.Instance._service.GetHLXACLinkVideoPopupInfoLinkIdPC(linkid, pc);

                ShowOwnedDialog(form);

                return (HLXACLinkVideoPopupInfo)form.objResult;
            }
        }

        /// <summary>
        /// Returns the object the service sends back after insertion, not the info argument.
        /// </summary>
        public static HLXACLinkVideoPopupInfo HLXACLinkVideoPopup_InsertHLXACLinkVideoPopupInfo(HLXACLinkVideoPopupInfo info)
        {
            
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () => PoolingServiceHandling.Instance._service.InsertHLXACLinkVideoPopupInfo(info);

                ShowOwnedDialog(form);

                 return (HLXACLinkVideoPopupInfo)form.objResult;
            }
        }

        /// <summary>
        /// Write for a video popup entry; it returns nothing, so the caller keeps its own info
        /// object.
        /// </summary>
        public static void HLXACLinkVideoPopup_UpdateHLXACLinkVideoPopupInfo(HLXACLinkVideoPopupInfo info)
        {
            using (frmServerRequest form = new frmServerRequest())
            {
                form.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateHLXACLinkVideoPopupInfo(info);
                    return null;
                };

                ShowOwnedDialog(form);
            }
        }

        #endregion
    }
}
