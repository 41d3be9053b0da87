/*
 * Wraps calls on the shared PoolingServiceHandling.Instance._service proxy in static methods,
 * grouped into time and licensing, cameras and firmware, networks, operators, outputs and output
 * groups. Most methods follow the same steps. They build a fresh frmServerRequest and store the
 * service call in its dlgRequest field as an anonymous delegate. They then pass the form to
 * ShowOwnedDialog, read main.objResult and cast it to the service call's return type. Methods
 * whose service call returns nothing make the delegate return null and never read objResult, and
 * every form is disposed by its using block once the result has been read. Networks_SearchNetworks
 * and Networks_ApplyNetwork call the service directly with no form at all.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using Brarenix.Musketeer.Client.Properties;
using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;
using ServiceConsumptionObject;
#endregion

namespace Brarenix.Musketeer.Client
{
    public sealed partial class frmServerRequest : LocalizableForm
    {
        #region ProtocolToWCF

        /// <summary>
        /// Returns the server's clock as a DateTime. The delegate's return value is boxed into
        /// objResult, so the cast at the end unboxes it and throws a NullReferenceException if
        /// objResult is still null when ShowOwnedDialog returns.
        /// </summary>
        public static DateTime mProtocol_GetServerTime()
        {
            // A new form for each call means no dlgRequest or objResult left over from an earlier
            // request can reach this one.
            frmServerRequest frm = new frmServerRequest();
            // The anonymous method has no parameter list, so C# lets it convert to DelegateRequest
            // whatever parameters that delegate type declares. Creating it does not contact the
            // service; the call runs only when the form invokes dlgRequest.
            frm.dlgRequest = new DelegateRequest(
                    delegate { return PoolingServiceHandling.Instance._service.GetServerTime(); }
                );

            // The return statement sits inside the block, so the cast reads objResult before
            // Dispose runs on the form.
            using (frmServerRequest main = frm)
            {
                // The line after this one assumes ShowOwnedDialog has run the request and filled
                // objResult.
                ShowOwnedDialog(main);
                // An unboxing cast needs objResult to hold exactly a DateTime; any other boxed
                // type raises InvalidCastException here.
                return (DateTime)main.objResult;
            }
        }

        /// <summary>
        /// The hardware id comes back as a string, and a reference-type cast passes a null
        /// objResult through as null instead of throwing.
        /// </summary>
        public static string mProtocol_Get_Hardware_Id()
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { return PoolingServiceHandling.Instance._service.Get_Hardware_ID(); }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (string)main.objResult;
            }
        }
        /// <summary>
        /// Same request steps with a bool result, unboxed from objResult, so a null there throws
        /// rather than reading as false.
        /// </summary>
        public static bool mProtocol_Is_License_File_Exist()
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { return PoolingServiceHandling.Instance._service.Is_License_File_Exist(); }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (bool)main.objResult;
            }
        }
        /// <summary>
        /// The delegate captures the array reference and the file name, so any change made to
        /// liceseData before the form runs the request is what SendLisenceFile receives.
        /// </summary>
        public static bool mProtocol_SendLisenceFile(byte[] liceseData,string fileName)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { return PoolingServiceHandling.Instance._service.SendLisenceFile(liceseData,fileName); }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (bool)main.objResult;
            }
        }
        /// <summary>
        /// SendRequestUserStatus returns nothing, so the delegate returns null to satisfy
        /// DelegateRequest and objResult is never read; the caller gets no result from this method.
        /// </summary>
        public static void mProtocol_SendRequestUserStatus(BasePanelInfo[] pnls,int usr)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { PoolingServiceHandling.Instance._service.SendRequestUserStatus(pnls,usr); return null; }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
            }
        }
        /// <summary>
        /// The service's int answer is boxed into objResult and unboxed on return.
        /// </summary>
        public static int mProtocol_GetHourSpanFromUtc()
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { return PoolingServiceHandling.Instance._service.GetHourSpanFromUtc(); }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (int)main.objResult;
            }
        }
        /// <summary>
        /// bBoardOnly defaults to false. C# compiles that default into each call site, so callers
        /// that omit it always send false together with acType to CanAddReaders.
        /// </summary>
        public static int mProtocol_CanAddReaders(eACType acType,bool bBoardOnly = false )
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { return PoolingServiceHandling.Instance._service.CanAddReaders(acType,bBoardOnly); }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (int)main.objResult;
            }
        }
        /// <summary>
        /// Takes no arguments; the int from CanAddHikVisionCameras is unboxed from objResult.
        /// </summary>
        public static int mProtocol_CanAddHikVisionCameras()
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { return PoolingServiceHandling.Instance._service.CanAddHikVisionCameras(); }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (int)main.objResult;
            }
        }
        /// <summary>
        /// Same steps as the camera count above, but asks CanAddHikVisionServers.
        /// </summary>
        public static int mProtocol_CanAddHikVisionServers()
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { return PoolingServiceHandling.Instance._service.CanAddHikVisionServers(); }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (int)main.objResult;
            }
        }
        /// <summary>
        /// Int result from CanAddDahuaCameras, unboxed the same way, so a null objResult throws.
        /// </summary>
        public static int mProtocol_CanAddDahuaCameras()
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { return PoolingServiceHandling.Instance._service.CanAddDahuaCameras(); }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (int)main.objResult;
            }
        }
        /// <summary>
        /// Both id and port go to IsPortFree unchanged, and the bool answer is unboxed on return.
        /// </summary>
        public static bool mProtocol_NetworkTcpIpIsPortFree(int id, int port)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { return PoolingServiceHandling.Instance._service.IsPortFree(id, port); }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (bool)main.objResult;
            }
        }
        /// <summary>
        /// fwFile is forwarded as-is. The string array is cast by reference, so a null objResult
        /// reaches the caller as null rather than as an empty array.
        /// </summary>
        public static string[] mProtocol_GetFirmwareFiles(string fwFile)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { return PoolingServiceHandling.Instance._service.GetFirmwareFiles(fwFile); }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (string[])main.objResult;
            }
        }
        /// <summary>
        /// Int result from CanAddDahuaServers, read and unboxed the same way as the other counting
        /// methods.
        /// </summary>
        public static int mProtocol_CanAddDahuaServers()
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { return PoolingServiceHandling.Instance._service.CanAddDahuaServers(); }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (int)main.objResult;
            }
        }
        /// <summary>
        /// All four parameters are captured by the delegate. None is reassigned in this method, so
        /// SaveSnapshot sees exactly the values passed in. The void call returns null and objResult
        /// is ignored.
        /// </summary>
        public static void mProtocol_SaveSnapshot(byte[] arr, BaseEntityInfo cam, System.DateTime servtime,string computerName)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { PoolingServiceHandling.Instance._service.SaveSnapshot(arr, cam, servtime,computerName); return null; }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
            }
        }
        /// <summary>
        /// Void request: the delegate returns null after DoResetCounter and nothing is read back.
        /// </summary>
        public static void mProtocol_DoResetCounter(BaseEntityInfo info)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { PoolingServiceHandling.Instance._service.DoResetCounter(info); return null; }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
            }
        }
        /// <summary>
        /// panelId is captured and sent to GetACHLXLinksArrays; the array result is cast by
        /// reference, so null passes through.
        /// </summary>
        public static ACHLXLinkInfo[] mProtocol_GetACHLXLinksArrays(int panelId)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { return PoolingServiceHandling.Instance._service.GetACHLXLinksArrays(panelId); }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (ACHLXLinkInfo[])main.objResult;
            }
        }
        /// <summary>
        /// The parameter named eCameraType shares its name with its type. Inside the delegate the
        /// simple name resolves to the parameter, so GetCameraByTypeAndID receives the caller's
        /// value.
        /// </summary>
        public static BaseEntityInfo mProtocol_GetCameraByTypeAndID(eCameraType eCameraType, int cameraId)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { return PoolingServiceHandling.Instance._service.GetCameraByTypeAndID(eCameraType,cameraId); }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (BaseEntityInfo)main.objResult;
            }
        }
        /// <summary>
        /// String result from GetServerIP; the reference cast leaves a null objResult as null.
        /// </summary>
        public static string mProtocol_GetServerIP()
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { return PoolingServiceHandling.Instance._service.GetServerIP(); }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (string)main.objResult;
            }
        }
        #endregion

        #region NetworksToWCF

        /// <summary>
        /// Void request that pairs with Networks_StartFindPanel; both take a NetworkInfo rather
        /// than a BaseNetworkInfo.
        /// </summary>
        public static void  Networks_StopFindPanel(NetworkInfo Network)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { PoolingServiceHandling.Instance._service.StopFindPanel(Network); return null; }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
               
            }
        }

        /// <summary>
        /// etype is the only filter sent; the array result is cast by reference.
        /// </summary>
        public static BaseNetworkInfo[] Networks_GetNetworksByTypeEnabled(eNetworkType etype)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { return PoolingServiceHandling.Instance._service.GetNetworksByTypeEnabled(etype); }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (BaseNetworkInfo[])main.objResult;
            }
        }

        /// <summary>
        /// Void modem request. The delegate returns null and the form's objResult is not read.
        /// </summary>
        public static void Networks_ModemConnecting(NetworkInfo net)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { PoolingServiceHandling.Instance._service.ModemConnecting(net); return null; }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);

            }
        }

        /// <summary>
        /// Same void steps as Networks_ModemConnecting, calling ModemDisconnecting with the same
        /// kind of argument.
        /// </summary>
        public static void Networks_ModemDisconnecting(NetworkInfo net)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                     delegate { PoolingServiceHandling.Instance._service.ModemDisconnecting(net); return null; }
                 );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);

            }
        }

        /// <summary>
        /// Same void steps again, calling ModemInitialization.
        /// </summary>
        public static void Networks_ModemInitialization(NetworkInfo net)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { PoolingServiceHandling.Instance._service.ModemInitialization(net); return null; }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);

            }
        }

        /// <summary>
        /// GetFreeID takes a LastInterfaces selector. Here it is Networks_, while
        /// Operators_GetFreeID and OutputGroup_GetFreeID pass Operators_ and OutputsGroups_ to the
        /// same service method.
        /// </summary>
        public static int Networks_GetFreeID()
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                   delegate {  return PoolingServiceHandling.Instance._service.GetFreeID(LastInterfaces.Networks_) ; }
               );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (int)main.objResult;

            }
        }

        /// <summary>
        /// Returns whatever BaseNetworkInfo the server sends back from UpdateNetwork, not the
        /// argument object.
        /// </summary>
        public static BaseNetworkInfo Networks_UpdateNetwork(BaseNetworkInfo net)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                   delegate { return PoolingServiceHandling.Instance._service.UpdateNetwork(net); }
               );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (BaseNetworkInfo)main.objResult;
            }
        }

        /// <summary>
        /// Calls IsNetworkAddressUnique with the whole network object and unboxes the bool answer.
        /// </summary>
        public static bool Networks_IsAddressUnique(BaseNetworkInfo net)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                   delegate { return PoolingServiceHandling.Instance._service.IsNetworkAddressUnique(net); }
               );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (bool)main.objResult;
            }
        }

        /// <summary>
        /// Returns the BaseNetworkInfo from InsertNetwork. This differs from
        /// Operators_InsertOperator and OutputGroup_InsertOutputGroup, which return an int.
        /// </summary>
        public static BaseNetworkInfo Networks_InsertNetwork(BaseNetworkInfo net)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                   delegate { return PoolingServiceHandling.Instance._service.InsertNetwork(net); }
               );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (BaseNetworkInfo)main.objResult;
            }
        }

        /// <summary>
        /// Void request that sends the whole network object to DeleteNetwork.
        /// </summary>
        public static void Networks_DeleteNetwork(BaseNetworkInfo net)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { PoolingServiceHandling.Instance._service.DeleteNetwork(net); return null; }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
            }
        }

        /// <summary>
        /// Takes no arguments; GetFreeNetworkSecond's int is unboxed from objResult.
        /// </summary>
        public static int Networks_GetFreeNetworkSecond()
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                 delegate { return PoolingServiceHandling.Instance._service.GetFreeNetworkSecond(); }
             );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (int)main.objResult;
            }
        }

        /// <summary>
        /// Looks a network up by id. The reference cast returns null unchanged if the server sends
        /// null.
        /// </summary>
        public static BaseNetworkInfo Networks_GetNetworkById(int id)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                 delegate { return PoolingServiceHandling.Instance._service.GetNetworkById(id); }
             );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (BaseNetworkInfo)main.objResult;
            }
        }

        /// <summary>
        /// Void request that pairs with Networks_StopFindPanel and sends the same NetworkInfo type.
        /// </summary>
        public static void Networks_StartFindPanel(NetworkInfo Network)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                    delegate { PoolingServiceHandling.Instance._service.StartFindPanel(Network); return null; }
                );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);

            }
        }

        /// <summary>
        /// Takes no filter. The array comes from GetNetworks and is cast without a copy.
        /// </summary>
        public static BaseNetworkInfo[] Networks_GetNetworks()
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { return PoolingServiceHandling.Instance._service.GetNetworks(); }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (BaseNetworkInfo[])main.objResult;
            }
        }

        /// <summary>
        /// Same steps as Networks_GetNetworks except that GetFullNetworks is called.
        /// </summary>
        public static BaseNetworkInfo[] Networks_GetFullNetworks()
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { return PoolingServiceHandling.Instance._service.GetFullNetworks(); }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (BaseNetworkInfo[])main.objResult;
            }
        }

        /// <summary>
        /// eAcType defaults to eAcNetType.AcNone. That default is compiled into the call sites, so
        /// callers that omit it send AcNone with wtype.
        /// </summary>
        public static BaseNetworkInfo[] Networks_GetNetworksByType(eNetworkType wtype, eAcNetType eAcType = eAcNetType.AcNone)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { return PoolingServiceHandling.Instance._service.GetNetworksByType(wtype, eAcType); }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (BaseNetworkInfo[])main.objResult;
            }
        }

        /// <summary>
        /// As performing the same requests from the client is unwanted behavior, for a client
        /// we call this function only for making the execution faster in multi NIC completers.
        /// </summary>
        public static BaseNonDBNetworkInfo[] Networks_SearchNetworks(eAcNetType type)
        {
             // No form is created here: the call runs on the caller's thread and any exception
             // from the proxy reaches the caller directly. No cast is written because the proxy
             // method's return converts to this return type implicitly.
             return PoolingServiceHandling.Instance._service.SearchNetworks(type);
            
        }

        public static bool Networks_ApplyNetwork(BaseNonDBNetworkInfo nInfo)
        {

            // Also skips the form. The bool from SetWiznetNetwork is returned directly, and
            // exceptions are not caught here.
            return PoolingServiceHandling.Instance._service.SetWiznetNetwork(nInfo);

        }
        #endregion

        #region OperatorsToWCF
        
        /// <summary>
        /// Fetches one operator by id; a null objResult comes back as null through the reference
        /// cast.
        /// </summary>
        public static OperatorInfo Operators_GetOperatorById(int id)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { return PoolingServiceHandling.Instance._service.GetOperatorById(id); }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (OperatorInfo)main.objResult;
            }
        }

        /// <summary>
        /// Uses the Operators_ selector on the shared GetFreeID service method and unboxes the int.
        /// </summary>
        public static int Operators_GetFreeID()
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { return PoolingServiceHandling.Instance._service.GetFreeID(LastInterfaces.Operators_); }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (int)main.objResult;
            }
        }

        /// <summary>
        /// info and the pas flag are forwarded unchanged to UpdateOperator. The call is void, so
        /// the delegate returns null.
        /// </summary>
        public static void Operators_UpdateOperator(OperatorInfo info, bool pas)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { PoolingServiceHandling.Instance._service.UpdateOperator(info, pas); return null; }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);


            }
        }

        /// <summary>
        /// InsertOperator's int is unboxed from objResult, so a null there throws rather than
        /// yielding zero.
        /// </summary>
        public static int Operators_InsertOperator(OperatorInfo info)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { return PoolingServiceHandling.Instance._service.InsertOperator(info); }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (int)main.objResult;
            }
        }

        /// <summary>
        /// Deletes by id alone. Networks_DeleteNetwork and OutputGroup_DeleteOutputGroup pass the
        /// whole object instead.
        /// </summary>
        public static void Operators_DeleteOperator(int id)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { PoolingServiceHandling.Instance._service.DeleteOperator(id); return null; }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
            }
        }

        /// <summary>
        /// pass and id go to CheckPassword exactly as given, and the returned OperatorInfo is
        /// passed back through a reference cast.
        /// </summary>
        public static OperatorInfo Operators_CheckPassword(string pass, int id)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { return PoolingServiceHandling.Instance._service.CheckPassword(pass, id); }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (OperatorInfo)main.objResult;
            }
        }

        /// <summary>
        /// Takes no arguments and returns the OperatorInfo array from GetOperators uncopied.
        /// </summary>
        public static OperatorInfo[] Operators_GetOperators()
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { return PoolingServiceHandling.Instance._service.GetOperators(); }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (OperatorInfo[])main.objResult;
            }
        }
        #endregion

        #region OutputsToWCF

        /// <summary>
        /// This is the only wrapper here taking a long id. It pairs the id with the
        /// LastInterfaces.Outputs_ selector in HasAlarms and unboxes the bool.
        /// </summary>
        public static bool Output_HasAlarms(long id)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { return PoolingServiceHandling.Instance._service.HasAlarms(id, LastInterfaces.Outputs_); }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (bool)main.objResult;
            }
        }

        /// <summary>
        /// Panel id in, InOutInfo array out, cast by reference.
        /// </summary>
        public static InOutInfo[] Output_GetOutputsByPanel(int id)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { return PoolingServiceHandling.Instance._service.GetOutputsByPanel(id); }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (InOutInfo[])main.objResult;
            }
        }

        /// <summary>
        /// Sends both the output id and the panel id to GetOutputDescById; the string result passes
        /// null through.
        /// </summary>
        public static string Output_GetOutputDescById(int id,int pnl)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { return PoolingServiceHandling.Instance._service.GetOutputDescById(id,pnl); }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (string)main.objResult;
            }
        }

        /// <summary>
        /// Void update. The delegate returns null after UpdateOutput and nothing is read back.
        /// </summary>
        public static void Output_UpdateOutput(InOutInfo info)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { PoolingServiceHandling.Instance._service.UpdateOutput(info); return null; }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
            }
        }

        /// <summary>
        /// Single output by id, with a reference cast on the result.
        /// </summary>
        public static InOutInfo Output_GetOutputById(int id)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { return PoolingServiceHandling.Instance._service.GetOutputById(id); }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (InOutInfo)main.objResult;
            }
        }

        /// <summary>
        /// Takes no filter and returns every output the service sends, as one array.
        /// </summary>
        public static InOutInfo[] Output_GetOutputs()
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { return PoolingServiceHandling.Instance._service.GetOutputs(); }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (InOutInfo[])main.objResult;
            }
        }

        /// <summary>
        /// The wtype array is captured by reference, so GetOutputsByType sees its contents at the
        /// moment the form runs the request, along with pnl.
        /// </summary>
        public static InOutInfo[] Output_GetOutputsByType(eInOutType[] wtype, int pnl)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { return PoolingServiceHandling.Instance._service.GetOutputsByType(wtype,pnl); }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (InOutInfo[])main.objResult;
            }
        }
        #endregion

        #region OutputGroupsToWCF

        /// <summary>
        /// Takes no arguments and returns the GroupInfo array from GetOutputGroup.
        /// </summary>
        public static GroupInfo[] OutputGroup_GetOutputGroup()
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { return PoolingServiceHandling.Instance._service.GetOutputGroup(); }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (GroupInfo[])main.objResult;
            }
        }

        /// <summary>
        /// Uses the OutputsGroups_ selector on the shared GetFreeID service method; the int is
        /// unboxed.
        /// </summary>
        public static int OutputGroup_GetFreeID()
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { return PoolingServiceHandling.Instance._service.GetFreeID(LastInterfaces.OutputsGroups_); }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (int)main.objResult;
            }
        }

        /// <summary>
        /// Calls the same GetOutputGroupsByID service method as OutputGroup_GetOutputGroupsByID, so
        /// both return the same result for a given id.
        /// </summary>
        public static GroupInfo OutputGroup_GetOutputGroupsById(int id)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { return PoolingServiceHandling.Instance._service.GetOutputGroupsByID(id); }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (GroupInfo)main.objResult;
            }
        }

        /// <summary>
        /// Panel id in, GroupInfo array out, cast by reference.
        /// </summary>
        public static GroupInfo[] OutputGroup_GetOutputGroupsByPanel(int id)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { return PoolingServiceHandling.Instance._service.GetOutputGroupsByPanel(id); }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (GroupInfo[])main.objResult;
            }
        }

        /// <summary>
        /// Void update. The delegate returns null after UpdateOutputGroup and objResult is ignored.
        /// </summary>
        public static void OutputGroup_UpdateOutputGroup(GroupInfo info)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { PoolingServiceHandling.Instance._service.UpdateOutputGroup(info); return null; }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
            }
        }

        /// <summary>
        /// InsertOutputGroup's int result is unboxed from objResult.
        /// </summary>
        public static int OutputGroup_InsertOutputGroup(GroupInfo info)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { return PoolingServiceHandling.Instance._service.InsertOutputGroup(info); }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (int)main.objResult;
            }
        }

        /// <summary>
        /// Same request as OutputGroup_GetOutputGroupsById, with a GroupInfo reference cast on the
        /// result.
        /// </summary>
        public static GroupInfo OutputGroup_GetOutputGroupsByID(int id)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { return PoolingServiceHandling.Instance._service.GetOutputGroupsByID(id); }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
                return (GroupInfo)main.objResult;
            }
        }

        /// <summary>
        /// Void delete that sends the whole GroupInfo rather than just its id.
        /// </summary>
        public static void OutputGroup_DeleteOutputGroup(GroupInfo info)
        {
            frmServerRequest frm = new frmServerRequest();
            frm.dlgRequest = new DelegateRequest(
                  delegate { PoolingServiceHandling.Instance._service.DeleteOutputGroup(info); return null; }
              );

            using (frmServerRequest main = frm)
            {
                ShowOwnedDialog(main);
            }
        }
        #endregion
    }
}
