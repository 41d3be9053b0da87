/*
 * Wraps remote service calls for output panels, LPR outputs and inputs, panel filters, panels,
 * reader access and readers as static helpers that each go through a request form. Each helper
 * builds a new frmServerRequest and stores a lambda that captures its arguments in dlgRequest. It
 * then hands the form to ShowOwnedDialog and casts frm.objResult to its return type before the
 * using block disposes the form. The lambdas call PoolingServiceHandling.Instance._service, so the
 * service call runs only when the form invokes dlgRequest, not when the lambda is assigned. No
 * state passes from one helper to another, because each call creates and disposes its own form.
 */
namespace Brarenix.Musketeer.Client
{
    #region Using Directives

    using System.Windows.Forms;

    using ServiceConsumptionObject;
    using Brarenix.Musketeer.Shared;
    using Brarenix.Musketeer.Shared.ACEntities;
    using Brarenix.Musketeer.Shared.ACCSInterface;

    #endregion
    public sealed partial class frmServerRequest : LocalizableForm
    {
        #region OutputPanel_GetOutputPanelByGroup
        /// <summary>
        /// Returns the InOutPanelInfo array for group id, read from objResult. Because the target
        /// is an array reference type, a null result casts to null instead of throwing.
        /// </summary>
        public static InOutPanelInfo[] OutputPanel_GetOutputPanelByGroup( int id )
        {
            // The using block disposes the form on every exit from the method, including when the
            // cast below throws. A fresh form per call keeps one request's objResult from being
            // seen by another.
            using (frmServerRequest frm = new frmServerRequest())
            {
                // Assigning the lambda only captures id. GetOutputPanelByGroup itself runs later,
                // when the form invokes dlgRequest.
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetOutputPanelByGroup(id);

                // objResult is read only after this call returns, so the method returns whatever
                // the form stored there during the dialog.
                ShowOwnedDialog(frm);

                // The return sits inside the using, so objResult is read before Dispose runs on
                // the form.
                return (InOutPanelInfo[])frm.objResult;
            }
        }
        #endregion //OutputPanel_GetOutputPanelByGroup

        #region OutputPanel_GetOutputPanelByGroupPanel
        /// <summary>
        /// Same flow as the group lookup above, except that the lambda captures both id and grp and
        /// passes them to GetOutputPanelByGroupPanel in that order.
        /// </summary>
        public static InOutPanelInfo[] OutputPanel_GetOutputPanelByGroupPanel( int id, int grp )
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetOutputPanelByGroupPanel(id, grp);

                ShowOwnedDialog(frm);

                return (InOutPanelInfo[])frm.objResult;
            }
        }
        #endregion //OutputPanel_GetOutputPanelByGroupPanel

        #region OutputPanel_ChangeOutputPanels
        /// <summary>
        /// Passes insert and delete together in one ChangeOutputPanels call, insert first. Nothing
        /// is read back, so objResult is ignored.
        /// </summary>
        public static void OutputPanel_ChangeOutputPanels( InOutPanelInfo[] insert, InOutPanelInfo[] delete )
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.ChangeOutputPanels(insert, delete);

                    // Returning null only satisfies the value-returning shape that dlgRequest
                    // needs. The void service call has no result to pass on.
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }
        #endregion //OutputPanel_ChangeOutputPanels

        #region LPROutput_GetLPROutputByLPRCameraId
        /// <summary>
        /// Returns the LPROutputInfo records for camera id. The cast yields null if objResult is
        /// null and throws InvalidCastException if it holds any other type.
        /// </summary>
        public static LPROutputInfo[] LPROutput_GetLPROutputByLPRCameraId( int id )
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetLPROutputByLPRCameraId(id);

                ShowOwnedDialog(frm);

                return ( LPROutputInfo[] )frm.objResult;
            }
        }
        #endregion //LPROutput_GetLPROutputByLPRCameraId

        #region LPROutput_InsertLPROutput
        /// <summary>
        /// Forwards the whole lprout array in a single InsertLPROutput call and returns nothing.
        /// The fully qualified parameter type is the same LPROutputInfo that the ACEntities using
        /// directive imports.
        /// </summary>
        public static void LPROutput_InsertLPROutput(Brarenix.Musketeer.Shared.ACEntities.LPROutputInfo[] lprout)
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.InsertLPROutput(lprout);

                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }
        #endregion //LPROutput_InsertLPROutput

        #region LPROutput_DeleteLPROutputbyCameraId
        /// <summary>
        /// Deletes LPR outputs keyed by camera id. The panel-keyed variant below takes the same int
        /// but calls a different service method, so the two are not interchangeable.
        /// </summary>
        public static void LPROutput_DeleteLPROutputbyCameraId(int id)
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.DeleteLPROutputbyCameraId(id);

                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }
        #endregion //LPROutput_DeleteLPROutputbyCameraId

        #region LPROutput_DeleteLPROutputByPanelId
        /// <summary>
        /// Deletes LPR outputs keyed by panel id through DeleteLPROutputByPanelId. No result is
        /// returned.
        /// </summary>
        public static void LPROutput_DeleteLPROutputByPanelId(int id)
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.DeleteLPROutputByPanelId(id);

                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }
        #endregion //LPROutput_DeleteLPROutputByPanelId

        #region LPRInput_DeleteLPRInputbyCameraId
        /// <summary>
        /// LPR input counterpart of the camera-keyed output delete. It forwards id to
        /// DeleteLPRInputbyCameraId and returns nothing.
        /// </summary>
        public static void LPRInput_DeleteLPRInputbyCameraId(int id)
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.DeleteLPRInputbyCameraId(id);

                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }
        #endregion //LPRInput_DeleteLPRInputbyCameraId

        #region LPRInput_DeleteLPRInputByPanelId
        /// <summary>
        /// Panel-keyed LPR input delete. Here the wrapper name and the service method it calls,
        /// DeleteLPRInputbyByPanelId, are spelled differently, so a search by one name will not
        /// find the other.
        /// </summary>
        public static void LPRInput_DeleteLPRInputByPanelId(int id)
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.DeleteLPRInputbyByPanelId(id);

                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }
        #endregion //LPRInput_DeleteLPRInputByPanelId

        #region PanelFilter_GetFilterByIdPanel
        /// <summary>
        /// Returns the PanelFilterInfo array for panel id, or null if objResult is null.
        /// </summary>
        public static PanelFilterInfo[] PanelFilter_GetFilterByIdPanel( int id )
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetFilterByIdPanel(id);

                ShowOwnedDialog(frm);

                return (PanelFilterInfo[])frm.objResult;
            }
        }
        #endregion //PanelFilter_GetFilterByIdPanel

        #region PanelFilter_DeleteFilterByPanel
        /// <summary>
        /// Removes the filters of panel id with one DeleteFilterByPanel call. Nothing is read back
        /// from the form.
        /// </summary>
        public static void PanelFilter_DeleteFilterByPanel( int id )
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.DeleteFilterByPanel(id);

                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }
        #endregion //PanelFilter_DeleteFilterByPanel

        #region PanelFilter_InsertFilterArray
        /// <summary>
        /// Returns whatever InsertFilterArray hands back through objResult, cast to
        /// PanelFilterInfo[]. This wrapper passes arr and panelID to the service without checking
        /// or changing them.
        /// </summary>
        public static PanelFilterInfo[] PanelFilter_InsertFilterArray( PanelFilterInfo[] arr, int panelID )
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.InsertFilterArray(arr, panelID);

                ShowOwnedDialog(frm);

                return (PanelFilterInfo[])frm.objResult;
            }
        }
        #endregion //PanelFilter_InsertFilterArray

        #region Panels_HasAlarms
        /// <summary>
        /// Shares the HasAlarms service method with Readers_HasAlarms. LastInterfaces.Panels
        /// selects which kind of object the long id refers to.
        /// </summary>
        public static bool Panels_HasAlarms( long id )
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.HasAlarms(id, LastInterfaces.Panels);

                ShowOwnedDialog(frm);

                // Unboxing to bool throws NullReferenceException when objResult is null and
                // InvalidCastException when it holds any other boxed type. A missing result
                // therefore surfaces here as an exception, not as false.
                return (bool)frm.objResult;
            }
        }
        #endregion //Panels_HasAlarms

        #region Panels_GetPanelsByNet
        /// <summary>
        /// Returns the panels of net id through GetPanelsByNet. The full variant below takes the
        /// same id but calls GetFullPanelsByNet.
        /// </summary>
        public static BasePanelInfo[] Panels_GetPanelsByNet( int id )
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetPanelsByNet(id);

                ShowOwnedDialog(frm);

                return (BasePanelInfo[])frm.objResult;
            }
        }
        #endregion //Panels_GetPanelsByNet

        #region Panels_GetFullPanelsByNet
        /// <summary>
        /// Same net id lookup as Panels_GetPanelsByNet, routed to GetFullPanelsByNet. Both results
        /// are cast to the same BasePanelInfo[] type.
        /// </summary>
        public static BasePanelInfo[] Panels_GetFullPanelsByNet(int id)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetFullPanelsByNet(id);

                ShowOwnedDialog(frm);

                return (BasePanelInfo[])frm.objResult;
            }
        }
        #endregion //Panels_GetFullPanelsByNet

        #region Panels_GetPanelsNumByNet
        /// <summary>
        /// Unboxes the count as int, which needs an exact boxed int. For example, a boxed long 5
        /// would throw InvalidCastException instead of converting to 5.
        /// </summary>
        public static int Panels_GetPanelsNumByNet( int id )
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetPanelsNumByNet(id);

                ShowOwnedDialog(frm);

                return (int)frm.objResult;
            }
        }
        #endregion //Panels_GetPanelsNumByNet

        #region Panels_GetFreeID
        /// <summary>
        /// Takes no argument. The LastInterfaces.Panels selector tells the shared GetFreeID service
        /// method which kind of id to look up.
        /// </summary>
        public static int Panels_GetFreeID()
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetFreeID(LastInterfaces.Panels);

                ShowOwnedDialog(frm);

                // The same unboxing rule as the other int results applies: a null or non-int
                // objResult throws here.
                return (int)frm.objResult;
            }
        }
        #endregion //Panels_GetFreeID

        #region Panels_UpdatePanel
        /// <summary>
        /// Sends the panel info, the interlock and antip flag arrays and the filters in one
        /// UpdatePanel call. All four values are captured by the lambda at assignment time.
        /// </summary>
        public static void Panels_UpdatePanel( BasePanelInfo info, bool[] interlock, bool[] antip, PanelFilterInfo[] filters)
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdatePanel(info, interlock, antip, filters);
                
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }
        #endregion //Panels_UpdatePanel

        #region Panels_InsertPanel
        /// <summary>
        /// Takes the same four arguments as Panels_UpdatePanel but calls InsertPanel and returns
        /// the BasePanelInfo that the service hands back through objResult.
        /// </summary>
        public static BasePanelInfo Panels_InsertPanel( BasePanelInfo info, bool[] interlock, bool[] antip, PanelFilterInfo[] filters)
        {
            using (frmServerRequest frm = new frmServerRequest ())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.InsertPanel(info, interlock, antip, filters);

                ShowOwnedDialog(frm);

                return (BasePanelInfo)frm.objResult;
            }
        }
        #endregion //Panels_InsertPanel

        #region Panels_InsertBoardToPanel
        /// <summary>
        /// Passes a single BasePanelInfo to InsertBoardToPanel and returns the object that comes
        /// back, cast to BasePanelInfo.
        /// </summary>
        public static BasePanelInfo Panels_InsertBoardToPanel(BasePanelInfo info)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.InsertBoardToPanel(info);

                ShowOwnedDialog(frm);

                return (BasePanelInfo)frm.objResult;
            }
        }
        #endregion //Panels_InsertBoardToPanel

        #region Panels_DeletePanel
        /// <summary>
        /// Passes the whole info object to DeletePanel, not an id. The lambda returns null because
        /// there is no result.
        /// </summary>
        public static void Panels_DeletePanel( BasePanelInfo info )
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.DeletePanel(info);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }
        #endregion //Panels_DeletePanel

        #region Panels_GetFreeHardware
        /// <summary>
        /// Returns the int that GetFreeHardware produces for network net. A null objResult throws
        /// on unboxing.
        /// </summary>
        public static int Panels_GetFreeHardware( int net )
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetFreeHardware(net);

                ShowOwnedDialog(frm);

                return (int)frm.objResult;
            }
        }
        #endregion //Panels_GetFreeHardware

        #region Panels_GetFreeHardwareSecond
        /// <summary>
        /// Same shape as Panels_GetFreeHardware but routed to GetFreeHardwareSecond. Both take the
        /// same net argument.
        /// </summary>
        public static int Panels_GetFreeHardwareSecond(int net)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetFreeHardwareSecond(net);

                ShowOwnedDialog(frm);

                return (int)frm.objResult;
            }
        }
        #endregion //Panels_GetFreeHardwareSecond

        #region Panels_GetPanelsEnabledByNet
        /// <summary>
        /// Forwards both the net id and the enabled flag to GetPanelsEnabledByNet and casts the
        /// result to BasePanelInfo[].
        /// </summary>
        public static BasePanelInfo[] Panels_GetPanelsEnabledByNet( int id, bool enabled )
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetPanelsEnabledByNet(id, enabled);

                ShowOwnedDialog(frm);

                return (BasePanelInfo[])frm.objResult;
            }
        }
        #endregion //Panels_GetPanelsEnabledByNet

        #region Panels_GetPanels
        /// <summary>
        /// Argument-free query. Its result is cast to BasePanelInfo[], which yields null if
        /// objResult is null.
        /// </summary>
        public static BasePanelInfo[] Panels_GetPanels()
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetPanels();

                ShowOwnedDialog(frm);

                return (BasePanelInfo[])frm.objResult;
            }
        }
        #endregion //Panels_GetPanels

        #region Panels_TestPanel
        /// <summary>
        /// Runs TestPanel for the given info. Because the lambda returns null, callers get nothing
        /// back and must learn about failures some other way than a return value.
        /// </summary>
        public static void Panels_TestPanel( BasePanelInfo info )
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.TestPanel(info);

                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }
        #endregion //Panels_TestPanel

        #region Panels_ManualExtensionSearch
        /// <summary>
        /// Forwards info to ManualExtensionSearch with no result, following the same void pattern
        /// as Panels_TestPanel.
        /// </summary>
        public static void Panels_ManualExtensionSearch( BasePanelInfo info )
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.ManualExtensionSearch(info);

                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }
        #endregion //Panels_ManualExtensionSearch

        #region Panels_ManualOperaionPanel
        /// <summary>
        /// Sends the panel id and the ManualOperaionInfo to the service method of the same name and
        /// unboxes its bool result.
        /// </summary>
        public static bool Panels_ManualOperaionPanel( int pnlid, ManualOperaionInfo op )
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.ManualOperaionPanel(pnlid, op);

                ShowOwnedDialog(frm);

                return (bool)frm.objResult;
            }
        }
        #endregion //Panels_ManualOperaionPanel

        #region Panels_FirmwareUpdatePanel
        /// <summary>
        /// When callers leave out the optional arguments, extIds is sent as null and tfirm as the
        /// empty string literal. This wrapper forwards firm and both optional values without
        /// checking them.
        /// </summary>
        public static void Panels_FirmwareUpdatePanel( BasePanelInfo info, string firm, int[] extIds = null, string tfirm = "" )
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.FirmwareUpdatePanel(info, firm, extIds, tfirm);

                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }
        #endregion //Panels_FirmwareUpdatePanel

        #region Panels_StartFullUpload
        /// <summary>
        /// Triggers StartFullUpload for info. Nothing is returned, so objResult is not read.
        /// </summary>
        public static void Panels_StartFullUpload( BasePanelInfo info )
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.StartFullUpload(info);

                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }
        #endregion //Panels_StartFullUpload

        #region Panels_GetPanelsById
        /// <summary>
        /// Returns a single BasePanelInfo for id through GetPanelsById, despite the plural in the
        /// name. A null objResult casts to null.
        /// </summary>
        public static BasePanelInfo Panels_GetPanelsById( int id )
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetPanelsById(id);

                ShowOwnedDialog(frm);

                return (BasePanelInfo)frm.objResult;
            }
        }
        #endregion //Panels_GetPanelsById

        #region Panels_GetPanelByHardware
        /// <summary>
        /// Looks up one panel by network id and hardware id, passed to GetPanelByHardware in that
        /// order.
        /// </summary>
        public static BasePanelInfo Panels_GetPanelByHardware(int netid, int hardid)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetPanelByHardware(netid, hardid);

                ShowOwnedDialog(frm);

                return (BasePanelInfo)frm.objResult;
            }
        }
        #endregion //Panels_GetPanelByHardware

        #region Panels_GetFullPanel
        /// <summary>
        /// Returns one BasePanelInfo from GetFullPanel. It is the single-panel counterpart of
        /// Panels_GetFullPanelsByNet.
        /// </summary>
        public static BasePanelInfo Panels_GetFullPanel(int id)
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetFullPanel(id);

                ShowOwnedDialog(frm);

                return (BasePanelInfo)frm.objResult;
            }
        }
        #endregion //Panels_GetFullPanel

        #region Panels_GetPanelsWithUserCounter
        /// <summary>
        /// Argument-free query whose result is cast to BasePanelInfo[]. The access-filtered variant
        /// below narrows it by id.
        /// </summary>
        public static BasePanelInfo[] Panels_GetPanelsWithUserCounter()
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetPanelsWithUserCounter();

                ShowOwnedDialog(frm);

                return (BasePanelInfo[])frm.objResult;
            }
        }
        #endregion //Panels_GetPanelsWithUserCounter

        #region Panels_GetPanelsWithUserCounterByAccessID
        /// <summary>
        /// Same result type as Panels_GetPanelsWithUserCounter, with an int id forwarded to
        /// GetPanelsWithUserCounterByAccessID.
        /// </summary>
        public static BasePanelInfo[] Panels_GetPanelsWithUserCounterByAccessID( int id )
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetPanelsWithUserCounterByAccessID(id);

                ShowOwnedDialog(frm);

                return (BasePanelInfo[])frm.objResult;
            }
        }
        #endregion //Panels_GetPanelsWithUserCounterByAccessID

        #region Panels_GetIfPanelsWithUserCounter
        /// <summary>
        /// Returns a bool for id. Unboxing throws if objResult is null or holds a type other than
        /// bool.
        /// </summary>
        public static bool Panels_GetIfPanelsWithUserCounter( int id )
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetIfPanelsWithUserCounter(id);

                ShowOwnedDialog(frm);

                return (bool)frm.objResult;
            }
        }
        #endregion //Panels_GetIfPanelsWithUserCounter

        #region Panels_HasPanels
        /// <summary>
        /// Argument-free bool query. It is subject to the same unboxing rule as the other bool
        /// helpers.
        /// </summary>
        public static bool Panels_HasPanels()
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.HasPanels();

                ShowOwnedDialog(frm);

                return (bool)frm.objResult;
            }
        }
        #endregion //Panels_HasPanels

        #region ReaderAccess_GetReaderAccessByReaderAndPcName
        /// <summary>
        /// Returns one ReaderAccessInfo for a reader id and a PC name string, passed to the service
        /// in that order. A null result casts to null.
        /// </summary>
        public static ReaderAccessInfo ReaderAccess_GetReaderAccessByReaderAndPcName( int IdReadr, string tPC )
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetReaderAccessByReaderAndPcName(IdReadr, tPC);

                ShowOwnedDialog(frm);

                return (ReaderAccessInfo)frm.objResult;
            }
        }
        #endregion //ReaderAccess_GetReaderAccessByReaderAndPcName

        #region ReaderAccess_GetReaderAccessByPcName
        /// <summary>
        /// Returns every ReaderAccessInfo the service gives for tPC, as an array. The string is
        /// forwarded unchanged, null included.
        /// </summary>
        public static ReaderAccessInfo[] ReaderAccess_GetReaderAccessByPcName( string tPC )
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetReaderAccessByPcName(tPC);

                ShowOwnedDialog(frm);

                return (ReaderAccessInfo[])frm.objResult;
            }
        }
        #endregion //ReaderAccess_GetReaderAccessByPcName

        #region ReaderAccess_InsertReaderAccess
        /// <summary>
        /// Returns the int produced by InsertReaderAccess. As with the other int helpers, a null
        /// objResult throws on unboxing.
        /// </summary>
        public static int ReaderAccess_InsertReaderAccess( ReaderAccessInfo readerAccessInfo )
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.InsertReaderAccess(readerAccessInfo);

                ShowOwnedDialog(frm);

                return (int)frm.objResult;
            }
        }
        #endregion //ReaderAccess_InsertReaderAccess

        #region ReaderAccess_UpdateReaderAccess
        /// <summary>
        /// Sends the record to UpdateReaderAccess and returns nothing. Any changes the service
        /// makes are not read back into readerAccessInfo by this wrapper.
        /// </summary>
        public static void ReaderAccess_UpdateReaderAccess( ReaderAccessInfo readerAccessInfo )
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateReaderAccess(readerAccessInfo);

                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }
        #endregion //ReaderAccess_UpdateReaderAccess

        #region Readers_HasAlarms
        /// <summary>
        /// Readers counterpart of Panels_HasAlarms. It calls the same HasAlarms service method with
        /// LastInterfaces.Readers as the selector.
        /// </summary>
        public static bool Readers_HasAlarms( long id )
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.HasAlarms(id, LastInterfaces.Readers);

                ShowOwnedDialog(frm);

                return (bool)frm.objResult;
            }
        }
        #endregion //Readers_HasAlarms

        #region Readers_HasAntipass
        /// <summary>
        /// Calls HasAntipass with the long id and unboxes a bool.
        /// </summary>
        public static bool Readers_HasAntipass( long id )
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.HasAntipass(id);

                ShowOwnedDialog(frm);

                return (bool)frm.objResult;
            }
        }
        #endregion //Readers_HasAntipass

        #region Readers_HasAlarmsOrAntipass
        /// <summary>
        /// Unboxing to byte needs an exact boxed byte. For example, a boxed int 1 in objResult
        /// would throw InvalidCastException even though 1 fits in a byte.
        /// </summary>
        public static byte Readers_HasAlarmsOrAntipass( long id )
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.HasAlarmsOrAntipass(id);

                ShowOwnedDialog(frm);

                return (byte)frm.objResult;
            }
        }
        #endregion //Readers_HasAlarmsOrAntipass

        #region Readers_GetReadersFreeByAcc
        /// <summary>
        /// Returns the ReaderInfo array from GetReadersFreeByAcc for id. A null result casts to
        /// null.
        /// </summary>
        public static ReaderInfo[] Readers_GetReadersFreeByAcc( int id )
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetReadersFreeByAcc(id);

                ShowOwnedDialog(frm);

                return (ReaderInfo[])frm.objResult;
            }
        }
        #endregion //Readers_GetReadersFreeByAcc

        #region Readers_GetAllReadersAndAccessGroups
        /// <summary>
        /// Returns one AccessGroupReadersInfo object for access group IdAccGrp, not an array.
        /// </summary>
        public static AccessGroupReadersInfo Readers_GetAllReadersAndAccessGroups( int IdAccGrp )
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetAllReadersAndAccessGroups(IdAccGrp);

                ShowOwnedDialog(frm);

                return (AccessGroupReadersInfo)frm.objResult;
            }
        }
        #endregion //Readers_GetAllReadersAndAccessGroups

        #region Readers_GetReaders
        /// <summary>
        /// Argument-free reader query cast to ReaderInfo[]. Readers_GetReadersNum below queries the
        /// count separately through its own service call.
        /// </summary>
        public static ReaderInfo[] Readers_GetReaders()
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetReaders();

                ShowOwnedDialog(frm);

                return (ReaderInfo[])frm.objResult;
            }
        }
        #endregion //Readers_GetReaders

        #region Readers_GetReadersNum
        /// <summary>
        /// Unboxes the reader count as int. A null or differently typed result throws here.
        /// </summary>
        public static int Readers_GetReadersNum()
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetReadersNum();

                ShowOwnedDialog(frm);

                return (int)frm.objResult;
            }
        }
        #endregion //Readers_GetReadersNum

        #region Readers_UpdateDoorAntipassEnabled
        /// <summary>
        /// Changes one door's antipass flag: num and pnl identify it, and antip is the new value,
        /// passed in that order.
        /// </summary>
        public static void Readers_UpdateDoorAntipassEnabled( int num, int pnl, bool antip )
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateDoorAntipassEnabled(num, pnl, antip);

                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }
        #endregion //Readers_UpdateDoorAntipassEnabled

        #region Readers_UpdateDoorsAntipassEnabled
        /// <summary>
        /// Array form of the single-door update: pnl is sent with a whole antip flag array in one
        /// UpdateDoorsAntipassEnabled call.
        /// </summary>
        public static void Readers_UpdateDoorsAntipassEnabled( int pnl, bool[] antip )
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateDoorsAntipassEnabled(pnl, antip);
                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }
        #endregion //Readers_UpdateDoorsAntipassEnabled

        #region Readers_GetReadersByPanel
        /// <summary>
        /// Returns the readers of panel pnl as a ReaderInfo array, or null when objResult is null.
        /// </summary>
        public static ReaderInfo[] Readers_GetReadersByPanel( int pnl )
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetReadersByPanel(pnl);

                ShowOwnedDialog(frm);

                return (ReaderInfo[])frm.objResult;
            }
        }
        #endregion //Readers_GetReadersByPanel

        #region Readers_GetReadersByReaderFormat
        /// <summary>
        /// Filters readers by the int rfrm through GetReadersByReaderFormat.
        /// </summary>
        public static ReaderInfo[] Readers_GetReadersByReaderFormat( int rfrm )
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetReadersByReaderFormat(rfrm);

                ShowOwnedDialog(frm);

                return (ReaderInfo[])frm.objResult;
            }
        }
        #endregion //Readers_GetReadersByReaderFormat

        #region Readers_GetReaderBySlot
        /// <summary>
        /// The byte slot rdr comes first and the panel id pnl second, both here and in the
        /// GetReaderBySlot call. The result is cast to a single ReaderInfo.
        /// </summary>
        public static ReaderInfo Readers_GetReaderBySlot(byte rdr, int pnl)
        {
            using (frmServerRequest frm = new frmServerRequest())
            {
                frm.dlgRequest = () => PoolingServiceHandling.Instance._service.GetReaderBySlot(rdr, pnl);

                ShowOwnedDialog(frm);

                return (ReaderInfo)frm.objResult;
            }
        }
        #endregion //Readers_GetReaderBySlot

        #region Readers_UpdateReader
        /// <summary>
        /// Sends the whole ReaderInfo to UpdateReader. The lambda returns null, so callers receive
        /// no result.
        /// </summary>
        public static void Readers_UpdateReader( ReaderInfo info )
        {
            using( frmServerRequest frm = new frmServerRequest () )
            {
                frm.dlgRequest = () =>
                {
                    PoolingServiceHandling.Instance._service.UpdateReader(info);

                    return null;
                };

                ShowOwnedDialog(frm);
            }
        }
        #endregion //Readers_UpdateReader
    }
}
