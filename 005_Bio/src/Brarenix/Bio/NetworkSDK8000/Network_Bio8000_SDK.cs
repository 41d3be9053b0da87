/*
 * Wraps a native terminal SDK in one process-wide object that turns its polled, asynchronous
 * replies into blocking request and response calls. Start gets the SDK handle and launches a
 * background loop. The loop polls CChex_Update into an unmanaged buffer and hands each message
 * type to a handler registered in EventHandlers. Request methods first create an EventTask, which
 * registers itself in MessagesBus under a key such as the method name plus a machine id, then send
 * the native command and wait with a timeout; the matching handler decodes the reply struct, and
 * PublishMessage sets that task's result and removes the key. Login and logout messages also
 * maintain ConnectedTerminals and a per-machine capacity cache, which device-status, sensor and
 * record events use to write reports through the logger.
 */
using Brarenix.Bio.Service;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Brarenix.Bio.Core;
using Brarenix.Bio.Data;
using Brarenix.Bio.SharedResources;

namespace Brarenix.Bio.NetworkSDK8000
{
    /// <summary>
    /// Reached only through Instance, because the constructor is private, so the static initializer
    /// is what initializes and starts the SDK the first time the type is used.
    /// </summary>
    public sealed class Network_Bio8000_SDK : IDisposable
    {
        /// <summary>
        /// Cached per machine id in TerminalsInfo at first login: the capacity from GetCapacity and
        /// the terminal name from the DB, both read later by HandleDevStatusEvent.
        /// </summary>
        private class CapacityInfo
        {
            public string TerminalName { get; set; }

            public int Capacity { get; set; }
        }

        /// <summary>
        /// One pending request. Creating it subscribes it in the singleton's MessagesBus under Name
        /// before the native command is sent, so a reply that arrives before Wait is called still
        /// sets the event and is not lost. Disposing removes the bus entry again whether or not a
        /// reply came.
        /// </summary>
        private class EventTask : IDisposable
        {
            /// <summary>
            /// Whatever the handler passed to PublishMessage: a bool, an int, a byte array, a
            /// TerminalInfo array or null. Each caller casts it to the type its own handler
            /// publishes.
            /// </summary>
            public object Data { get; private set; }
            public string Name { get; }
            /// <summary>
            /// Starts unset and stays set once TrySetResult runs, so a Wait that starts after the
            /// reply returns true at once.
            /// </summary>
            ManualResetEvent mre { get; } = new ManualResetEvent(false);
            private IBioLogger BioLogger = BioServiceLocator.Instance.Resolve<IBioLogger>();

            public EventTask(string name)
            {
                this.Name = name;
                // Subscribing replaces any task already stored under the same name, so the earlier
                // task can then only end by timing out.
                Instance.SubscribeToMesssage(this.Name, this);
            }

            /// <summary>
            /// Returns false on timeout; Data is only meaningful when this returns true.
            /// </summary>
            public bool Wait(int millisecondsTimeout) => this.mre.WaitOne(millisecondsTimeout);

            public bool TrySetResult(object data)
            {
                // Data is written before Set, so a waiter released by Set reads the new value.
                this.Data = data;
                return this.mre.Set();
            }

            public void Dispose()
            {
                try
                {
                    // Failures here are logged and not thrown, because Dispose runs at the end of
                    // every using block, including the early returns in the request methods.
                    this.mre.Dispose();
                    Instance.UnsubscribeToMesssage(Name);
                }
                catch (Exception ex)
                {
                    BioLogger.Error(ex);
                }
            }
        } // EventTask

        /// <summary>
        /// Cdecl signature of the native connect call; ConnectToTerminal calls through the
        /// connectDelegate property typed with it.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int ConnectDelegate(IntPtr CchexHandle, Byte[] Ip, int Port);

        /// <summary>
        /// Created by the static initializer, which runs the private constructor and so initializes
        /// and starts the SDK.
        /// </summary>
        public static Network_Bio8000_SDK Instance { get; } = new Network_Bio8000_SDK();

        private IBioLogger BioLogger { get; }
        /// <summary>
        /// Per-model capacities from the DB, refreshed on each Start; null when no DB service
        /// resolves.
        /// </summary>
        private TerminalCapacity[] Capacities { get; set; }
        /// <summary>
        /// Zero means not started or stopped. IsHandleValid tests it, the listener loop exits once
        /// it is zero, and most request methods refuse to run while it is zero.
        /// </summary>
        private IntPtr sdk_handle = IntPtr.Zero;
        /// <summary>
        /// Non-null while a listener loop runs; StartListener checks it so that a second loop is
        /// not started.
        /// </summary>
        private CancellationTokenSource cts { get; set; } = null;

        /// <summary>
        /// Milliseconds the listener waits before polling again after a poll that returned no
        /// message.
        /// </summary>
        int Interval { get; } = 100;
        /// <summary>
        /// Machine ids currently logged in: added by login events, removed by logout events.
        /// </summary>
        HashSet<uint> ConnectedTerminals { get; set; } = new HashSet<uint>();
        /// <summary>
        /// Filled once per machine id on its first login and never removed, so DB changes to
        /// capacity or name are not picked up by this cache while the process runs.
        /// </summary>
        Dictionary<uint, CapacityInfo> TerminalsInfo { get; set; } = new Dictionary<uint, CapacityInfo>();

        /// <summary>
        /// Bound to the native client-connect function; ConnectToTerminal calls it with the handle,
        /// the IP bytes and the port.
        /// </summary>
        ConnectDelegate connectDelegate { get; set; } = Bio8000SDK.CCHex_ClientConnect;

        /// <summary>
        /// Pending requests by key, with at most one waiter per key; every access goes through
        /// lockMessagesBus.
        /// </summary>
        Dictionary<string, EventTask> MessagesBus { get; } = new Dictionary<string, EventTask>();
        readonly object lockMessagesBus = new object();
        /// <summary>
        /// Static, so concurrent ConnectToTerminal calls run one at a time.
        /// </summary>
        private static readonly object connectLock = new object();

        /// <summary>
        /// Maps each native message type to its decoder; types missing from the map are logged and
        /// skipped by the listener.
        /// </summary>
        Dictionary<Bio8000SDK.MsgType, Action<IntPtr, int>> EventHandlers { get; } = new Dictionary<Bio8000SDK.MsgType, Action<IntPtr, int>>();

        /// <summary>
        /// Handlers are registered before Start, so the listener never polls against an empty
        /// handler map.
        /// </summary>
        private Network_Bio8000_SDK()
        {
            this.BioLogger = BioServiceLocator.Instance.Resolve<IBioLogger>();
            this.RegisterAllEventHandlers();

            // Runs once per process, since only the singleton's constructor calls it; Start and
            // Stop may run many times afterwards.
            Bio8000SDK.CChex_Init();
            this.Start();
        }
        private bool IsHandleValid() => sdk_handle != IntPtr.Zero;
        public void Start()
        {
            // Restart case: the running SDK is stopped first, with a short pause before the new
            // start.
            if (IsHandleValid())
            {
                this.Stop();
                Thread.Sleep(100);
            }

            this.FillCapacities();
            BioLogger.Debug("Starting the sdk ...");
            sdk_handle = Bio8000SDK.CChex_Start();
            // If the native start fails, the handle stays zero, no listener runs, and request
            // methods that check the handle keep returning their failure value.
            if (!this.IsHandleValid())
            {
                return;
            }

            Bio8000SDK.CChex_SetSdkConfig(sdk_handle, 1, 1, 0);
            this.StartListener();
        }

        private void FillCapacities()
        {
            // Null-conditional: if no DB service resolves, Capacities becomes null and GetCapacity
            // then yields 0.
            Capacities = BioServiceLocator.Instance.Resolve<IBioDBService>()?.GetTerminalsCapacity();
        }

        public void Stop()
        {
            BioLogger.Debug("Stopping the sdk ...");
            this.StopListener();
            if (this.IsHandleValid())
            {
                // The field is zeroed before CChex_Stop, so IsHandleValid turns false at once and
                // the listener loop and new requests stop using the handle while it is torn down.
                var handle = sdk_handle;
                sdk_handle = IntPtr.Zero;
                Bio8000SDK.CChex_Stop(handle);
            }
        }

        public void StartListener()
        {
            // A second call while a loop is running does nothing.
            if (cts != null) return;
            
            // Waiters subscribed before this point lose their bus entries and will time out.
            ClearEventMessages();
            BioLogger.Debug("Starting listener ...");
            cts = new CancellationTokenSource();
            // The task is not stored; RunListenerlWork catches and logs its own errors.
            Task.Run(() => this.RunListenerlWork(cts.Token), cts.Token).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Sets the waiting task's result, if there is one, and removes the key inside the same
        /// lock, so a request receives at most one reply. A reply with no subscriber is dropped.
        /// </summary>
        private void PublishMessage(string eventType, object data)
        {
            lock (this.lockMessagesBus)
            {
                if (this.MessagesBus.TryGetValue(eventType, out var sub))
                {
                    sub.TrySetResult(data);
                }
                this.MessagesBus.Remove(eventType);
            }
        }

        private void ClearEventMessages()
        {
            lock (this.lockMessagesBus)
                this.MessagesBus.Clear();
        }

        /// <summary>
        /// Indexer assignment overwrites an existing entry instead of throwing on a duplicate key.
        /// </summary>
        private void SubscribeToMesssage(string eventType, EventTask task)
        {
            lock (this.lockMessagesBus)
            {
                this.MessagesBus[eventType] = task;
            }
        }
        private void UnsubscribeToMesssage(string eventType)
        {
            lock (this.lockMessagesBus)
            {
                this.MessagesBus.Remove(eventType);
            }
        }

        /// <summary>
        /// Every handler has the same buffer and device index shape. Only
        /// HandleIsUserExistsByIdEvent uses the device index to build its key; the others take ids
        /// from the decoded struct.
        /// </summary>
        private void RegisterAllEventHandlers()
        {
            EventHandlers[Bio8000SDK.MsgType.CCHEX_RET_DEV_LOGIN_TYPE] = (IntPtr pBuff, int dev) => this.HandleConnectEvent(pBuff);
            EventHandlers[Bio8000SDK.MsgType.CCHEX_RET_DEV_LOGOUT_TYPE] = (IntPtr pBuff, int dev) => this.HandleDisconnectEvent(pBuff);
            EventHandlers[Bio8000SDK.MsgType.CCHEX_RET_ADD_FINGERPRINT_ONLINE_TYPE] = (IntPtr pBuff, int dev) => this.HandleEnrollFingerprintEvent(pBuff);
            EventHandlers[Bio8000SDK.MsgType.CCHEX_RET_GET_SPECIAL_STATUS_TYPE] = (IntPtr pBuff, int dev) => this.HandleSensorTriggerEvent(pBuff, dev);
            EventHandlers[Bio8000SDK.MsgType.CCHEX_RET_UDP_SEARCH_DEV_TYPE] = (IntPtr pBuff, int dev) => this.HandleUdpSearchEvent(pBuff);
            EventHandlers[Bio8000SDK.MsgType.CCHEX_RET_UDP_SET_DEV_CONFIG_TYPE] = (IntPtr pBuff, int dev) => this.HandleUDPConfigurationEvent(pBuff);
            EventHandlers[Bio8000SDK.MsgType.CCHEX_RET_ULEMPLOYEE2_INFO_TYPE] = (IntPtr pBuff, int dev) => this.HandleAddUserEvent(pBuff);
            EventHandlers[Bio8000SDK.MsgType.CCHEX_RET_ULFINGERPRT_TYPE] = (IntPtr pBuff, int dev) => this.HandleDownloadFingerprintEvent(pBuff);
            EventHandlers[Bio8000SDK.MsgType.CCHEX_RET_DEL_PERSON_INFO_TYPE] = (IntPtr pBuff, int dev) => this.HandleDeleteUserEvent(pBuff);
            EventHandlers[Bio8000SDK.MsgType.CCHEX_RET_SET_BASIC_CFG_TYPE] = (IntPtr pBuff, int dev) => this.HandleSetBasicConfigEvent(pBuff);
            EventHandlers[Bio8000SDK.MsgType.CCHEX_RET_SET_BASIC_CFG2_TYPE] = (IntPtr pBuff, int dev) => this.HandleSetBasicConfig2Event(pBuff);
            EventHandlers[Bio8000SDK.MsgType.CCHEX_RET_SETTIME_TYPE] = (IntPtr pBuff, int dev) => this.HandleSetTimeEvent(pBuff);
            EventHandlers[Bio8000SDK.MsgType.CCHEX_RET_INIT_SYSTEM_TYPE] = (IntPtr pBuff, int dev) => this.HandleInitSystemEvent(pBuff, dev);
            EventHandlers[Bio8000SDK.MsgType.CCHEX_RET_INIT_USER_AREA_TYPE] = (IntPtr pBuff, int dev) => this.HandleInitUserAreaEvent(pBuff);
            EventHandlers[Bio8000SDK.MsgType.CCHEX_RET_CLINECT_CONNECT_FAIL_TYPE] = (IntPtr pBuff, int dev) => this.HandleFailConnectEvent(pBuff);
            EventHandlers[Bio8000SDK.MsgType.CCHEX_RET_DEV_STATUS_TYPE] = (IntPtr pBuff, int dev) => this.HandleDevStatusEvent(pBuff);
            EventHandlers[Bio8000SDK.MsgType.CCHEX_RET_RECORD_INFO_TYPE] = (IntPtr pBuff, int dev) => this.HandleRecordInfoEvent(pBuff);
            EventHandlers[Bio8000SDK.MsgType.CCHEX_RET_DEL_RECORD_OR_FLAG_INFO_TYPE] = (IntPtr pBuff, int dev) => this.HandleRecordOrFlagEvent(pBuff);
            EventHandlers[Bio8000SDK.MsgType.CCHEX_RET_GET_ONE_EMPLOYEE_INFO_TYPE] = (IntPtr pBuff, int dev) => this.HandleIsUserExistsByIdEvent(pBuff, dev);
            EventHandlers[Bio8000SDK.MsgType.CCHEX_RET_REBOOT_TYPE] = (IntPtr pBuff, int dev) => this.HandleRebootEvent(pBuff, dev);
        }

        /// <summary>
        /// Polls the native SDK until the handle becomes zero or the token is cancelled. Each pass
        /// allocates a fresh unmanaged buffer of len bytes and asks CChex_Update for one message.
        /// On success it awaits the mapped handler before the buffer is freed, so handlers never
        /// read freed memory. Messages are processed one at a time, in the order they are polled.
        /// </summary>
        private async Task RunListenerlWork(CancellationToken token)
        {
            // One-element arrays that receive the message type and the device index from the
            // native call.
            int[] Type = new int[1];
            int[] dev_idx = new int[1];
            // Starting buffer size in bytes; it doubles on demand and is never reduced.
            int len = 16000;
            try
            {
                bool hadEventInLastIteration = false;
                while (true)
                {
                    if (!this.IsHandleValid())
                    {
                        break;
                    }

                    // After a poll that returned a message, the next poll runs with no delay, so a
                    // backlog drains quickly; idle polls are spaced by Interval. Cancelling the
                    // token makes this delay throw, which ends the loop.
                    if (!hadEventInLastIteration)
                    {
                        await Task.Delay(Interval, token);
                    }
                    hadEventInLastIteration = false;

                    // A new buffer on every pass, released in finally on every path, including
                    // continue.
                    var pBuff = Marshal.AllocHGlobal(len);
                    try
                    {
                        var eventResult = Bio8000SDK.CChex_Update(sdk_handle, dev_idx, Type, pBuff, len);
                        // Zero means no message is waiting; the continue still runs finally, which
                        // frees the buffer.
                        if (eventResult == 0)
                            continue;

                        // A negative result is treated as a buffer that is too small: the size
                        // doubles and the next pass retries, for example 16000, then 32000, then
                        // 64000.
                        if (eventResult < 0)
                        {
                            len *= 2;
                            continue;
                        }

                        hadEventInLastIteration = true;
                        var eventType = (Bio8000SDK.MsgType) Type[0];
                        BioLogger.Debug($"{DateTime.Now}: received event type {eventType} ({Type[0]}) on device id {dev_idx[0]} ...");
                        // Message types with no registered handler are only logged.
                        if (!EventHandlers.TryGetValue(eventType, out var eventHandler))
                            continue;

                        // Copied into a local so the handler lambda does not read the shared
                        // array, which the next poll overwrites.
                        var devId = dev_idx[0];
                        // Awaited so that the handler is done with pBuff before finally frees it.
                        await Task.Run(() => eventHandler(pBuff, devId)).ConfigureAwait(continueOnCapturedContext: false);        
                    }
                    catch (Exception ex)
                    {
                        // An error in one message is logged, and the loop goes on with the next
                        // poll.
                        BioLogger.Error(ex);
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(pBuff);
                    }
                }
            }
            catch (OperationCanceledException) { }
            catch (Exception ex)
            {
                BioLogger.Error(ex);
            }
        }

        public void StopListener()
        {
            try
            {
                // Nothing to stop when no listener was started.
                if (cts == null) return;           

                // Pending waiters are dropped and will time out.
                ClearEventMessages();
                BioLogger.Debug("Stopping listener ...");
                // Cancel only interrupts the delay between polls; a pass already inside
                // CChex_Update or a handler finishes first.
                this.cts?.Cancel();
                this.cts?.Dispose();
                this.cts = null;
            }
            catch (Exception ex)
            {
                BioLogger.Error(ex);
            }
        }

        /// <summary>
        /// Reports an unknown-fingerprint event for a logged-in terminal when the status byte is 1.
        /// Other statuses and machines that are not logged in are ignored. The DB lookup with
        /// wiegand id -1 is used only for the terminal name.
        /// </summary>
        private void HandleSensorTriggerEvent(IntPtr pBuff, int dev)
        {
            Bio8000SDK.CCHEX_RET_GET_SPECIAL_STATUS_STRU ret_Device_SpecialStatus = (Bio8000SDK.CCHEX_RET_GET_SPECIAL_STATUS_STRU)Marshal.PtrToStructure(pBuff, typeof(Bio8000SDK.CCHEX_RET_GET_SPECIAL_STATUS_STRU));
            uint hwId = ret_Device_SpecialStatus.MachineId;
            Byte status = ret_Device_SpecialStatus.status;
            if (!ConnectedTerminals.Contains(hwId))
                return;

            if (status == 1)
            {
                var captureResult = GetDataFromDB(hwId, -1);
                BioLogger.ReportDBMessage(BioResources.strUnknown, BioResources.GetEngByName("strUnknown"), BioResources.strFingerprint, BioResources.GetEngByName("strFingerprint"), string.Empty, string.Empty,string.Empty, string.Empty, 0, captureResult.TerminalName, " ");
            }
        }

        /// <summary>
        /// Completes the AddModifyUser call waiting on the same machine id; a Result of 0 is
        /// published as true, anything else as false.
        /// </summary>
        private void HandleAddUserEvent(IntPtr pBuff, int DevIdx = 0)
        {
            Bio8000SDK.CCHEX_RET_DEL_EMPLOYEE_INFO_STRU ret_add_employee_info = (Bio8000SDK.CCHEX_RET_DEL_EMPLOYEE_INFO_STRU)Marshal.PtrToStructure(pBuff, typeof(Bio8000SDK.CCHEX_RET_DEL_EMPLOYEE_INFO_STRU));
            // nameof keeps this key equal to the one AddModifyUser subscribes with, even if the
            // method is renamed.
            PublishMessage($"{nameof(AddModifyUser)}_{ret_add_employee_info.MachineId}", (ret_add_employee_info.Result == 0));
        }

        /// <summary>
        /// Reverses the byte order of machineId on little-endian hosts, so 0x01020304 becomes
        /// 0x04030201; on big-endian hosts the value comes back unchanged.
        /// </summary>
        private uint ModifyMachineID(uint machineId)
        {
            if (!BitConverter.IsLittleEndian)  return machineId;
            var bytes = BitConverter.GetBytes(machineId).Reverse().ToArray();
            return BitConverter.ToUInt32(bytes, 0);            
        }

        /// <summary>
        /// Completes DeleteUser for the same machine id; true when Result is 0.
        /// </summary>
        private void HandleDeleteUserEvent(IntPtr pBuff, int DevIdx = 0)
        {
            Bio8000SDK.CCHEX_RET_DEL_EMPLOYEE_INFO_STRU ret_del_employee_info = (Bio8000SDK.CCHEX_RET_DEL_EMPLOYEE_INFO_STRU)Marshal.PtrToStructure(pBuff, typeof(Bio8000SDK.CCHEX_RET_DEL_EMPLOYEE_INFO_STRU));
            PublishMessage($"{nameof(DeleteUser)}_{ret_del_employee_info.MachineId}", (ret_del_employee_info.Result == 0));
        }

        /// <summary>
        /// Completes DownloadFingerprint for the same machine id; true when Result is 0.
        /// </summary>
        private void HandleDownloadFingerprintEvent(IntPtr pBuff, int DevIdx = 0)
        {
            Bio8000SDK.CCHEX_RET_DLFINGERPRT_STRU ret_DlFingerprtInfo = (Bio8000SDK.CCHEX_RET_DLFINGERPRT_STRU)Marshal.PtrToStructure(pBuff, typeof(Bio8000SDK.CCHEX_RET_DLFINGERPRT_STRU));
            PublishMessage($"{nameof(DownloadFingerprint)}_{ret_DlFingerprtInfo.MachineId}", ret_DlFingerprtInfo.Result == 0);
        }

        /// <summary>
        /// Completes GetFPOnline. A nonzero Result publishes null, which GetFPOnline returns as a
        /// failure.
        /// </summary>
        private void HandleEnrollFingerprintEvent(IntPtr pBuff, int DevIdx = 0)
        {
            Bio8000SDK.CCHEX_RET_DLFINGERPRT_STRU ret_DlFingerprtInfo = (Bio8000SDK.CCHEX_RET_DLFINGERPRT_STRU)Marshal.PtrToStructure(pBuff, typeof(Bio8000SDK.CCHEX_RET_DLFINGERPRT_STRU));
            if (ret_DlFingerprtInfo.Result != 0)
            {
                PublishMessage($"{nameof(GetFPOnline)}_{ret_DlFingerprtInfo.MachineId}", null);
                return;
            }

            // Data is a fixed-size field, and only its first fp_len bytes are the template: fp_len
            // 498 yields a 498-byte array.
            var fp_bytes = ret_DlFingerprtInfo.Data.Take((int)ret_DlFingerprtInfo.fp_len).ToArray();
            PublishMessage($"{nameof(GetFPOnline)}_{ret_DlFingerprtInfo.MachineId}", fp_bytes);
        }

        /// <summary>
        /// Completes RebootDevice for the same machine id; true when Result is 0.
        /// </summary>
        private void HandleRebootEvent(IntPtr pBuff, int DevIdx = 0)
        {
            Bio8000SDK.CCHEX_RET_REBOOT_STRU ret_Device_Reboot = (Bio8000SDK.CCHEX_RET_REBOOT_STRU)Marshal.PtrToStructure(pBuff, typeof(Bio8000SDK.CCHEX_RET_REBOOT_STRU));
            PublishMessage($"{nameof(RebootDevice)}_{ret_Device_Reboot.MachineId}", ret_Device_Reboot.Result == 0);
        }

        /// <summary>
        /// Completes SetUDPSettings, keyed by the machine id that the reply carries.
        /// </summary>
        private void HandleUDPConfigurationEvent(IntPtr pBuff, int DevIdx = 0)
        {
            Bio8000SDK.CCHEX_RET_COMMON_STRU reply = (Bio8000SDK.CCHEX_RET_COMMON_STRU)Marshal.PtrToStructure(pBuff, typeof(Bio8000SDK.CCHEX_RET_COMMON_STRU));
            PublishMessage($"{nameof(SetUDPSettings)}_{reply.MachineId}", (reply.Result == 0));
        }

        /// <summary>
        /// Completes SetBasicConfiguration, keyed by the machine id in the reply; true when Result
        /// is 0.
        /// </summary>
        private void HandleSetBasicConfigEvent(IntPtr pBuff, int DevIdx = 0)
        {
            Bio8000SDK.CCHEX_RET_GET_BASIC_CFG_STRU reply = (Bio8000SDK.CCHEX_RET_GET_BASIC_CFG_STRU)Marshal.PtrToStructure(pBuff, typeof(Bio8000SDK.CCHEX_RET_GET_BASIC_CFG_STRU));
            PublishMessage($"{nameof(SetBasicConfiguration)}_{reply.MachineId}", (reply.Result == 0));
        }

        /// <summary>
        /// Completes SetBasicConfiguration2 in the same way, using the common reply struct.
        /// </summary>
        private void HandleSetBasicConfig2Event(IntPtr pBuff, int DevIdx = 0)
        {
            Bio8000SDK.CCHEX_RET_COMMON_STRU reply = (Bio8000SDK.CCHEX_RET_COMMON_STRU)Marshal.PtrToStructure(pBuff, typeof(Bio8000SDK.CCHEX_RET_COMMON_STRU));
            PublishMessage($"{nameof(SetBasicConfiguration2)}_{reply.MachineId}", (reply.Result == 0));
        }

        /// <summary>
        /// Completes SetTime; true when Result is 0.
        /// </summary>
        private void HandleSetTimeEvent(IntPtr pBuff, int DevIdx = 0)
        {
            Bio8000SDK.CCHEX_RET_COMMON_STRU reply = (Bio8000SDK.CCHEX_RET_COMMON_STRU)Marshal.PtrToStructure(pBuff, typeof(Bio8000SDK.CCHEX_RET_COMMON_STRU));
            PublishMessage($"{nameof(SetTime)}_{reply.MachineId}", (reply.Result == 0));
        }

        /// <summary>
        /// Completes InitSystem, keyed by the reply's machine id, not by DevIdx.
        /// </summary>
        private void HandleInitSystemEvent(IntPtr pBuff, int DevIdx = 0)
        {
            Bio8000SDK.CCHEX_RET_COMMON_STRU reply = (Bio8000SDK.CCHEX_RET_COMMON_STRU)Marshal.PtrToStructure(pBuff, typeof(Bio8000SDK.CCHEX_RET_COMMON_STRU));
            PublishMessage($"{nameof(InitSystem)}_{reply.MachineId}", (reply.Result == 0));
        }

        /// <summary>
        /// Completes InitUserArea; true when Result is 0.
        /// </summary>
        private void HandleInitUserAreaEvent(IntPtr pBuff, int DevIdx = 0)
        {
            Bio8000SDK.CCHEX_RET_COMMON_STRU reply = (Bio8000SDK.CCHEX_RET_COMMON_STRU)Marshal.PtrToStructure(pBuff, typeof(Bio8000SDK.CCHEX_RET_COMMON_STRU));
            PublishMessage($"{nameof(InitUserArea)}_{reply.MachineId}", (reply.Result == 0));
        }

        /// <summary>
        /// Entries are walked in two ways. The marshalled array gives each entry's Result and type,
        /// while devInfoPtr steps through the raw buffer to read the extended DNS/URL layout. The
        /// 4-byte offset skips the DevNum header. devInfoPtr advances by the size of the basic entry
        /// every time, including entries that are skipped.
        /// </summary>
        private void HandleUdpSearchEvent(IntPtr pBuff, int DevIdx = 0)
        {
            // Holds only the entries that pass the Result, hardware type and model checks below.
            var terminals = new List<TerminalInfo>();
            Bio8000SDK.CCHEX_UDP_SEARCH_ALL_STRU_EXT_INF ret_udp_inf;
            ret_udp_inf = (Bio8000SDK.CCHEX_UDP_SEARCH_ALL_STRU_EXT_INF)Marshal.PtrToStructure(pBuff, typeof(Bio8000SDK.CCHEX_UDP_SEARCH_ALL_STRU_EXT_INF));
            if (ret_udp_inf.DevNum > 0)
            {
                IntPtr devInfoPtr = pBuff + 4;
                for (int i = 0; i < ret_udp_inf.DevNum; i++)
                {
                    // The marshalled copy of entry i supplies the Result, hardware type and
                    // machine id for the checks.
                    Bio8000SDK.CCHEX_UDP_SEARCH_STRU_EXT_INF d_inf = ret_udp_inf.dev_net_info[i];
                    if (d_inf.Result == 0)
                    {
                        // Only entries whose DevHardwareType is 167 are parsed through the DNS
                        // layout at devInfoPtr.
                        if (d_inf.DevHardwareType == 167)
                        {
                            Bio8000SDK.CCHEX_UDP_SEARCH_WITH_DNS_STRU search_net_dns_inf = (Bio8000SDK.CCHEX_UDP_SEARCH_WITH_DNS_STRU)Marshal.PtrToStructure(devInfoPtr, typeof(Bio8000SDK.CCHEX_UDP_SEARCH_WITH_DNS_STRU));
                            string modelName = BytesToString(search_net_dns_inf.BasicSearch.DevType);
                            ModelType modelType = GetModelType(modelName);
                            // Devices whose model string GetModelType does not recognise are left
                            // out of the result.
                            if (modelType != ModelType.Unknown)
                            {
                                string sIpAddr = IpBytesToString(search_net_dns_inf.BasicSearch.DevNetInfo.IpAddr);
                                string sIpMask = IpBytesToString(search_net_dns_inf.BasicSearch.DevNetInfo.IpMask);
                                string sIpGw = IpBytesToString(search_net_dns_inf.BasicSearch.DevNetInfo.GwAddr);
                                // ToString gives dash-separated hex such as 00-1A-2B-3C-4D-5E. The
                                // dashes become dots here and colons in MACAddress, giving
                                // 00:1A:2B:3C:4D:5E.
                                string sMacAddr = BitConverter.ToString(search_net_dns_inf.BasicSearch.DevNetInfo.MacAddr).Replace("-", ".");
                                string sServAddr = IpBytesToString(search_net_dns_inf.BasicSearch.DevNetInfo.ServAddr);
                                // The port is two bytes, high byte first: 0x13 and 0x88 give
                                // 19*256+136 = 5000. SetUDPSettings packs it in the same order.
                                int nPort = search_net_dns_inf.BasicSearch.DevNetInfo.Port[0] * 256 + search_net_dns_inf.BasicSearch.DevNetInfo.Port[1];
                                // The machine id comes from the marshalled entry, not from the
                                // DNS-layout read.
                                uint  nDevMachineId = d_inf.MachineId;
                                string sVersion = BytesToString(search_net_dns_inf.BasicSearch.Version);
                                string nDns = IpBytesToString(search_net_dns_inf.Dns);
                                var terminal = new TerminalInfo()
                                {
                                    MACAddress = sMacAddr.Replace(".", ":"),
                                    Type = TerminalFamily.BIO8000,
                                    FirmwareVersion = sVersion,
                                    TerminalModel = modelType,
                                    MachineID = nDevMachineId,
                                    WiegandType = WiegandType.WiegandAndWiegandID,
                                    NetInfo = new BioNetworkInfo()
                                    {
                                        IPAddress = sIpAddr,
                                        SubnetAddress = sIpMask,
                                        GateWayAddress = sIpGw,
                                        Port = nPort,
                                        DNS = nDns,
                                        ServerIPAddress = sServAddr
                                    }
                                };
                                terminals.Add(terminal);
                            }
                        }
                    }

                    devInfoPtr += Marshal.SizeOf(d_inf);
                }
            }

            // Published even when the list is empty, so UDPSearch gets an empty array instead of
            // waiting out its timeout.
            PublishMessage(nameof(UDPSearch), terminals.ToArray());
        }

        /// <summary>
        /// Marks the machine as connected, caches its capacity and name the first time it is seen,
        /// then wakes ConnectToTerminal. The wake-up key is the device's Addr text, so it matches
        /// only when that text equals the ip:port string ConnectToTerminal built.
        /// </summary>
        private void HandleConnectEvent(IntPtr pBuff, int DevIdx = 0)
        {
            try
            {
                Bio8000SDK.CCHEX_RET_DEV_LOGIN_STRU ret_DevLogin = (Bio8000SDK.CCHEX_RET_DEV_LOGIN_STRU)Marshal.PtrToStructure(pBuff, typeof(Bio8000SDK.CCHEX_RET_DEV_LOGIN_STRU));
                var devAdreess = BytesToString(ret_DevLogin.Addr);
                // HashSet: a repeated login from the same machine leaves the set unchanged.
                ConnectedTerminals.Add(ret_DevLogin.MachineId);
                BioLogger.Debug($"Terminal {ret_DevLogin.MachineId} is connected!");
                // The cache is filled only on the first login; later logins keep the earlier
                // values.
                if (!TerminalsInfo.ContainsKey(ret_DevLogin.MachineId))
                {
                    var info = new CapacityInfo()
                    {
                        Capacity = GetCapacity(ret_DevLogin.MachineId),
                        TerminalName = GetDataFromDB(ret_DevLogin.MachineId, -1)?.TerminalName,
                    };

                    TerminalsInfo[ret_DevLogin.MachineId] = info;
                }
                
                // The published value is the SDK device index, which ConnectToTerminal casts to
                // int and returns to its caller.
                this.PublishMessage(devAdreess, ret_DevLogin.DevIdx);
            }
            catch (Exception ex)
            {
                BioLogger.Error(ex);
            }
        }

        /// <summary>
        /// Keyed by the device index from the reply, matching the key DisconnectFromTerminal
        /// subscribes with; the published value is always true.
        /// </summary>
        private void HandleDisconnectEvent(IntPtr pBuff, int DevIdx = 0)
        {
            Bio8000SDK.CCHEX_RET_DEV_LOGOUT_STRU reply = (Bio8000SDK.CCHEX_RET_DEV_LOGOUT_STRU)Marshal.PtrToStructure(pBuff, typeof(Bio8000SDK.CCHEX_RET_DEV_LOGOUT_STRU));
            ConnectedTerminals.Remove(reply.MachineId);
            BioLogger.Debug($"Terminal {reply.MachineId} is disconnected!");
            PublishMessage($"{nameof(DisconnectFromTerminal)}_{reply.DevIdx}", true);
        }

        private void HandleFailConnectEvent(IntPtr pBuff, int DevIdx = 0)
        {
        }

        /// <summary>
        /// Turns an attendance record into a report only when the DB knows a user for this machine
        /// and employee id. Records for unknown users are dropped without a report.
        /// </summary>
        private void HandleRecordInfoEvent(IntPtr pBuff, int DevIdx = 0)
        {
            Bio8000SDK.CCHEX_RET_RECORD_INFO_STRU recordInfo = (Bio8000SDK.CCHEX_RET_RECORD_INFO_STRU)Marshal.PtrToStructure(pBuff, typeof(Bio8000SDK.CCHEX_RET_RECORD_INFO_STRU));
            uint hwId = recordInfo.MachineId;
            // Converts the 5-byte big-endian employee id to an int; bytes 00 00 01 11 70 give
            // 70000.
            int wiegandId = ByteArrayToInt(recordInfo.EmployeeId);
            var captureResult = GetDataFromDB(hwId, wiegandId);
            if (captureResult == null || string.IsNullOrEmpty(captureResult.UserName))
                return;

            BioLogger.ReportDBMessage(BioResources.strKnown, BioResources.GetEngByName("strKnown"), BioResources.strFingerprint, BioResources.GetEngByName("strFingerprint"), string.Empty, string.Empty, 
                captureResult.UserName + ", "+ captureResult.FingerName,string.Empty, 0, captureResult.TerminalName, " ");
        }
      
        /// <summary>
        /// Resolves the DB service on every call. Callers pass -1 as wiegandId when they only need
        /// the TerminalName of the result.
        /// </summary>
        CaptureResult GetDataFromDB(uint machineId, int wiegandId)
        {
            var dbService = BioServiceLocator.Instance.Resolve<IBioDBService>();
            var captureResult = dbService.GetFingerprintCaptureResult(machineId, wiegandId);
            return captureResult;
        }

        /// <summary>
        /// Returns 0 when the terminal is not in the DB or its model has no capacity listed. A
        /// Capacity of 0 disables the limit check in HandleDevStatusEvent.
        /// </summary>
        private int GetCapacity(uint machineID)
        {
            IBioDBService bioDbService= BioServiceLocator.Instance.Resolve<IBioDBService>();
            // Loads every terminal from the DB and uses the first one with this machine id.
            var terminal = bioDbService.GetTerminals().FirstOrDefault(x => x.MachineID == machineID);
            int capacity = 0;
            if (terminal != null)
            {
               capacity = Capacities?.FirstOrDefault(x => x.ModelType == terminal.TerminalModel)?.Capacity ?? 0;
            }
            return capacity;
        }

        /// <summary>
        /// Writes a limit-exceeded report when a logged-in terminal's fingerprint count has reached
        /// its cached capacity. With capacity 3000, a FingerPrtNum of 3000 is reported and 2999 is
        /// not.
        /// </summary>
        private void HandleDevStatusEvent(IntPtr pBuff, int DevIdx = 0)
        {
            Bio8000SDK.CCHEX_RET_DEV_STATUS_STRU ret_Device_Status = (Bio8000SDK.CCHEX_RET_DEV_STATUS_STRU)Marshal.PtrToStructure(pBuff, typeof(Bio8000SDK.CCHEX_RET_DEV_STATUS_STRU));
            if (!ConnectedTerminals.Contains(ret_Device_Status.MachineId))
                return;

            // No cache entry means no login was seen for this machine.
            if (!TerminalsInfo.TryGetValue(ret_Device_Status.MachineId, out var info))
            {
                return;
            }

            int capacity = info.Capacity;
            uint fpCounter = ret_Device_Status.FingerPrtNum;
            // Capacity 0 is the unknown case from GetCapacity; it is logged instead of compared.
            if (capacity == 0)
            {
                BioLogger.Debug($"Failed to retrieve capacity from terminal {info?.TerminalName}, machine Id: {ret_Device_Status.MachineId}");
                return;
            }

            if (fpCounter >= capacity)
            {
                var terminalName = info.TerminalName;
                BioLogger.ReportDBMessage(BioResources.strLimitExceeded, BioResources.GetEngByName("strLimitExceeded"), 
                    BioResources.strFingerprint, BioResources.GetEngByName("strFingerprint"), string.Empty, string.Empty, $"{BioResources.strCurrent}: {fpCounter}, {BioResources.strCapacity}: {capacity}",
                    "", 0, terminalName ,"");
            }
        }

        private void HandleRecordOrFlagEvent(IntPtr pBuff, int DevIdx = 0)
        {
        }

        /// <summary>
        /// Keyed by the device index from the listener, because IsUserExistsById subscribes by
        /// DevIdx. Publishes TotalCnt, which the caller returns as the user count.
        /// </summary>
        private void HandleIsUserExistsByIdEvent(IntPtr pBuff, int DevIdx)
        {
            Bio8000SDK.CCHEX_RET_PERSON_INFO_STRU ret_PersonInfo = (Bio8000SDK.CCHEX_RET_PERSON_INFO_STRU)Marshal.PtrToStructure(pBuff, typeof(Bio8000SDK.CCHEX_RET_PERSON_INFO_STRU));
            PublishMessage($"{nameof(IsUserExistsById)}_{DevIdx}", ret_PersonInfo.TotalCnt);
            BioLogger.Debug($"{nameof(IsUserExistsById)}_{DevIdx}, #users:{ret_PersonInfo.TotalCnt}");
        }      

        /// <summary>
        /// Returns the SDK device index for ip:port, or -1 when the SDK is not running, the native
        /// call fails, or no matching login arrives within 5 s. The task is created before the
        /// native call, so an immediate login event is not missed.
        /// </summary>
        public int ConnectToTerminal(string IPAddress, int Port)
        {
            if (!IsHandleValid()) return -1;
            lock (connectLock)
            {
                using (var task = new EventTask($"{IPAddress}:{Port}"))
                {                   
                    try
                    {
                        var ip_bytes = Encoding.Default.GetBytes(IPAddress);
                        BioLogger.Debug($"Connecting to {IPAddress}:{Port} [{BitConverter.ToString(ip_bytes)}]... sdk_handle is not zero = {IsHandleValid()}");
                        // A negative result means the native call failed.
                        if (connectDelegate(sdk_handle, ip_bytes, Port) < 0)
                        {
                            BioLogger.Debug($"Connecting to {IPAddress}:{Port} failed...");
                            return -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception from the native call is only logged. The method still waits
                        // and returns -1 unless a login for this address arrives.
                        BioLogger.Error(ex);
                    }

                    if (!task.Wait(5000))
                    {
                        BioLogger.Debug($"Connecting to {IPAddress}:{Port} failed (timeout)...");
                        return -1;
                    }

                    BioLogger.Debug($"Connected to {IPAddress}:{Port} Device ID {task.Data} ...");
                    // Data is the boxed device index published by HandleConnectEvent.
                    return (int)task.Data;
                }  
            }
        }

        /// <summary>
        /// Returns true only when the logout reply arrives within 3 s. It returns false when the
        /// SDK is not running, the call fails, or the wait times out.
        /// </summary>
        public bool DisconnectFromTerminal(int DevIdx)
        {
            if (!IsHandleValid()) return false;

            using (var task = new EventTask($"{nameof(DisconnectFromTerminal)}_{DevIdx}"))
            {
                if (Bio8000SDK.CCHex_ClientDisconnect(sdk_handle, DevIdx) < 0)
                {
                    return false;
                }

                if (!task.Wait(3000))
                {
                    BioLogger.Debug($"DisconnectFromTerminal failed (timeout) Device ID {DevIdx}...");
                    return false;
                }

                return (bool)task.Data;
            }           
        }

        /// <summary>
        /// Broadcasts a device search and returns the terminals found. The result is an empty array
        /// when the SDK is not running, the send fails, or no reply comes within 10 s. The key
        /// carries no id, so two overlapping searches share one slot and the earlier one times out.
        /// </summary>
        public TerminalInfo[] UDPSearch()
        {
            if (!IsHandleValid()) return new TerminalInfo[] { };

            using (var task = new EventTask(nameof(UDPSearch)))
            {
                if (Bio8000SDK.CCHex_Udp_Search_Dev(sdk_handle) < 0)
                {
                    return new TerminalInfo[] { };
                }

                if (!task.Wait(10000))
                {
                    BioLogger.Debug("UDPSearch failed (timeout) ...");
                    return new TerminalInfo[] { };
                }

                return task.Data as TerminalInfo[];
            }           
        }

        /// <summary>
        /// Builds a network-config struct from dotted strings and sends it, then waits up to 10 s
        /// for the reply keyed by machineID. Each IPv4 string needs four parts in 0 to 255, or
        /// Convert.ToByte or the array index throws. The mac needs six dot-separated hex groups
        /// such as 00.1A.2B.3C.4D.5E, the dotted form HandleUdpSearchEvent builds before switching
        /// to colons.
        /// </summary>
        public bool SetUDPSettings(string ip, int port, string mask, string gw, string serviceIP, 
            string user, string password , string dns,
             string mac, uint machineID)
        {
            if (!IsHandleValid()) return false;
            var config = new Bio8000SDK.CCHEX_UDP_SET_DEV_CONFIG_STRU_EXT_INF();
            string[] strnum;
            strnum = ip.Split('.');
            config.DevNetInfo.IpAddr = new byte[4];
            config.DevNetInfo.IpAddr[0] = Convert.ToByte(strnum[0]);
            config.DevNetInfo.IpAddr[1] = Convert.ToByte(strnum[1]);
            config.DevNetInfo.IpAddr[2] = Convert.ToByte(strnum[2]);
            config.DevNetInfo.IpAddr[3] = Convert.ToByte(strnum[3]);
            strnum = mask.Split('.');
            config.DevNetInfo.IpMask = new byte[4];
            config.DevNetInfo.IpMask[0] = Convert.ToByte(strnum[0]);
            config.DevNetInfo.IpMask[1] = Convert.ToByte(strnum[1]);
            config.DevNetInfo.IpMask[2] = Convert.ToByte(strnum[2]);
            config.DevNetInfo.IpMask[3] = Convert.ToByte(strnum[3]);
            strnum = gw.Split('.');
            config.DevNetInfo.GwAddr = new byte[4];
            config.DevNetInfo.GwAddr[0] = Convert.ToByte(strnum[0]);
            config.DevNetInfo.GwAddr[1] = Convert.ToByte(strnum[1]);
            config.DevNetInfo.GwAddr[2] = Convert.ToByte(strnum[2]);
            config.DevNetInfo.GwAddr[3] = Convert.ToByte(strnum[3]);
            strnum = mac.Split('.');
            config.DevNetInfo.MacAddr = new byte[6];
            // Each MAC part is parsed as hex, so 1A gives 26.
            config.DevNetInfo.MacAddr[0] = Convert.ToByte(Convert.ToInt64(strnum[0], 16));
            config.DevNetInfo.MacAddr[1] = Convert.ToByte(Convert.ToInt64(strnum[1], 16));
            config.DevNetInfo.MacAddr[2] = Convert.ToByte(Convert.ToInt64(strnum[2], 16));
            config.DevNetInfo.MacAddr[3] = Convert.ToByte(Convert.ToInt64(strnum[3], 16));
            config.DevNetInfo.MacAddr[4] = Convert.ToByte(Convert.ToInt64(strnum[4], 16));
            config.DevNetInfo.MacAddr[5] = Convert.ToByte(Convert.ToInt64(strnum[5], 16));
            config.Dns = new byte[4];
            strnum = dns.Split('.');
            config.Dns[0] = Convert.ToByte(strnum[0]);
            config.Dns[1] = Convert.ToByte(strnum[1]);
            config.Dns[2] = Convert.ToByte(strnum[2]);
            config.Dns[3] = Convert.ToByte(strnum[3]);
            config.DevNetInfo.ServAddr = new byte[4];
            // A blank serviceIP leaves ServAddr as four zero bytes.
            if (serviceIP.Trim() != string.Empty)
            {
                strnum = serviceIP.Split('.');
                config.DevNetInfo.ServAddr[0] = Convert.ToByte(strnum[0]);
                config.DevNetInfo.ServAddr[1] = Convert.ToByte(strnum[1]);
                config.DevNetInfo.ServAddr[2] = Convert.ToByte(strnum[2]);
                config.DevNetInfo.ServAddr[3] = Convert.ToByte(strnum[3]);
            }
            config.DevNetInfo.Port = new byte[2];
            // The port is stored high byte first: 5000 gives 0x13, 0x88, the order
            // HandleUdpSearchEvent decodes.
            config.DevNetInfo.Port[0] = Convert.ToByte((port >> 8) & 0xff);
            config.DevNetInfo.Port[1] = Convert.ToByte(port & 0xff);
            config.DevNetInfo.NetMode = 0;
            config.Padding = new byte[3];
            config.Padding[0] = 0;
            config.Padding[1] = 0;
            config.Padding[2] = 0;
            config.Reserved = new byte[4];
            // The user name and password go into zero-filled 12-byte fields; Array.Copy throws
            // ArgumentException if the encoded text is longer than 12 bytes.
            config.DevUserName = new byte[12];
            Byte[] userNameByteArray = Encoding.Default.GetBytes(user);
            Array.Copy(userNameByteArray, config.DevUserName, userNameByteArray.Length);

            config.DevPassWord = new byte[12];
            Byte[] passwordByteArray = Encoding.Default.GetBytes(password);
            Array.Copy(passwordByteArray, config.DevPassWord, passwordByteArray.Length);
            uint pId = 167; //hwid
            config.DevHardwareType = (pId == 167) ? (byte)1 : (byte)0;
            // Url stays 100 zero bytes, because copying the empty string changes nothing.
            config.Url = new byte[100];
            Byte[] urlByteArray = Encoding.Default.GetBytes("");
            Array.Copy(urlByteArray, config.Url, urlByteArray.Length);
            // Subscribed only after all the parsing above, so a parse exception leaves no entry in
            // the bus.
            using (var task = new EventTask($"{nameof(SetUDPSettings)}_{machineID}"))
            {
                if (Bio8000SDK.CCHex_Udp_Set_Dev_Config(sdk_handle, ref config) < 0)
                {
                    return false;
                }

                if (!task.Wait(10000))
                {
                    BioLogger.Debug($"SetUDPSettings failed (timeout) IP {ip} Port {port}...");
                    return false;
                }

                return (bool)task.Data;
            }           
        }

        /// <summary>
        /// When the SDK is not running, this restarts it and still returns false, so the caller has
        /// to try again. Otherwise it waits up to 40 s for the reply keyed by MachineId.
        /// </summary>
        public bool RebootDevice(int DevIdx, uint MachineId)
        {
            if (!IsHandleValid())
            {
                this.RestartSDK();
                return false;
            }

            using (var task = new EventTask($"{nameof(RebootDevice)}_{MachineId}"))
            {
                if (Bio8000SDK.CChex_RebootDevice(sdk_handle, DevIdx) < 0)
                {
                    return false;
                }

                if (!task.Wait(40000))
                {
                    BioLogger.Debug($"RebootDevice failed (timeout) Device ID {DevIdx}...");
                    return false;
                }

                BioLogger.Debug($"RebootDevice completed Device ID {DevIdx}...");

                return (bool)task.Data;
            }         
        }

        /// <summary>
        /// Stop, then Start; Start calls Stop again only if the handle is still valid. Exceptions
        /// are logged and not rethrown.
        /// </summary>
        public void RestartSDK()
        {
            try
            {
                this.Stop();
                BioLogger.Debug("Rebooting SDK...");
                this.Start();
            }
            catch (Exception ex)
            {
                BioLogger.Error(ex);
            }
        }

        /// <summary>
        /// Waits up to 10 s. The reply is matched by machineId while the command goes to DevIdx, so
        /// both must refer to the same terminal.
        /// </summary>
        public bool InitSystem(int DevIdx, uint machineId)
        {
            if (!IsHandleValid()) return false;
            using (var task = new EventTask($"{nameof(InitSystem)}_{machineId}"))
            {
                if (Bio8000SDK.CChex_InitSystem(sdk_handle, DevIdx) < 0)
                {
                    return false;
                }
                if (!task.Wait(10000))
                {
                    BioLogger.Debug($"InitSystem failed (timeout) Device ID {DevIdx}...");
                    return false;
                }
                return (bool)task.Data;
            }           
        }

        /// <summary>
        /// Same pattern as InitSystem, with a 3 s wait for the reply keyed by MachineId.
        /// </summary>
        public bool InitUserArea(int DevIdx, uint MachineId)
        {
            if (!IsHandleValid()) 
                return false;

            using (var task = new EventTask($"{nameof(InitUserArea)}_{MachineId}"))
            {
                if (Bio8000SDK.CChex_InitUserArea(sdk_handle, DevIdx) < 0)
                {
                    return false;
                }

                if (!task.Wait(3000))
                {
                    BioLogger.Debug($"Reset failed (timeout) Device ID {DevIdx}...");
                    return false;
                }
                return (bool)task.Data;
            } 
        }

        /// <summary>
        /// cardId must be a non-negative decimal number, since StringToBytes throws otherwise; it
        /// is packed into 5 big-endian bytes as the employee id. Waits up to 3 s.
        /// </summary>
        public bool DeleteUser(int DevIdx, uint MachineId, string cardId)
        {
            if (!IsHandleValid()) return false;

            using (var task = new EventTask($"{nameof(DeleteUser)}_{MachineId}"))
            {
                var delPersonInfo = new Bio8000SDK.CCHEX_DEL_PERSON_INFO_STRU();
                delPersonInfo.EmployeeId = new Byte[5];
                StringToBytes(cardId, delPersonInfo.EmployeeId, 5);
                delPersonInfo.operation = 0xFF;
                if (Bio8000SDK.CChex_DeletePersonInfo(sdk_handle, DevIdx, ref delPersonInfo) < 0)
                {
                    return false;
                }

                if (!task.Wait(3000))
                {
                    BioLogger.Debug($"DeleteUser failed (timeout) Device ID {DevIdx}...");
                    return false;
                }

                return (bool)task.Data;
            }           
        }

        /// <summary>
        /// The DateTime's components are sent as they are, with no time-zone conversion; the method
        /// waits up to 3 s for the reply.
        /// </summary>
        public bool SetTime(int DevIdx, uint MachineId, DateTime dateTime)
        {
            if (!IsHandleValid())
            {
                BioLogger.Debug($"SetTime failed. Device ID {DevIdx}...");
                return false;
            }

            using (var task = new EventTask($"{nameof(SetTime)}_{MachineId}"))
            {
                if (Bio8000SDK.CChex_SetTime(sdk_handle, DevIdx, dateTime.Year,
                  dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second) < 0)
                {
                    return false;
                }
                if (!task.Wait(3000))
                {
                    BioLogger.Debug($"SetTime failed (timeout). Device ID {DevIdx}...");
                    return false;
                }
                return (bool)task.Data;
            }         
        }

        /// <summary>
        /// Sends the volume, date and time format, sleep delay and password, then waits up to 5 s.
        /// The password is sent as a number plus its length, so leading zeros survive: 0123 becomes
        /// password 123 with pwd_len 4.
        /// </summary>
        public bool SetBasicConfiguration(int DevIdx, uint MachineId, BasicConfigInfo1 info)
        {
            if (!IsHandleValid()) 
                return false;

            // A password must be digits only. The empty string passes the regex, so it is
            // rejected separately before Convert.ToUInt32 runs.
            if (!IsNumeric(info.Password) || info.Password.Length == 0) return false;

            using (var task = new EventTask($"{nameof(SetBasicConfiguration)}_{MachineId}"))
            {
                Byte pwd_len = (byte)info.Password.Length;
                // Convert.ToUInt32 throws OverflowException for values above 4294967295, such as
                // an 11-digit password.
                UInt32 password = Convert.ToUInt32(info.Password);
                uint delayForSleep = info.DelayForSleep;
                var basicConfig = new Bio8000SDK.CCHEX_SET_BASIC_CFG_INFO_STRU();
                // Every field starts at 0xFF. The fields not overwritten below (language,
                // machine_status, modify_language and reserved) are sent with that value.
                basicConfig.delay_for_sleep = 0xFF;
                basicConfig.volume = 0xFF;
                basicConfig.language = 0xFF;
                basicConfig.date_format = 0xFF;
                basicConfig.time_format = 0xFF;
                basicConfig.machine_status = 0xFF;
                basicConfig.modify_language = 0xFF;
                basicConfig.reserved = 0xFF;
                basicConfig.password = 0xFFFFFFFF;

                basicConfig.password = password;
                basicConfig.pwd_len = pwd_len;
                basicConfig.volume = info.Volume;
                basicConfig.date_format = (byte)info.DateFormat;
                basicConfig.time_format = (byte)info.TimeFormat;
                // The cast keeps only the low 8 bits, so 300 becomes 44.
                basicConfig.delay_for_sleep = (byte)delayForSleep;

                if (Bio8000SDK.CChex_SetBasicConfigInfo(sdk_handle, DevIdx, ref basicConfig) < 0)
                {
                    BioLogger.Debug($"SetBasicConfiguration failed). Device ID {DevIdx}...");
                    return false;
                }


                if (!task.Wait(5000))
                {
                    BioLogger.Debug($"SetBasicConfiguration failed (timeout). Device ID {DevIdx}...");
                    return false;
                }
                BioLogger.Debug($"SetBasicConfiguration completed. Device ID {DevIdx}...");
                return (bool)task.Data;
            }
        }

        /// <summary>
        /// DevIdx -1, the failure value of GetDeviceID and ConnectToTerminal, is refused before any
        /// call. The config fields are copied into the struct, and the method waits up to 3 s.
        /// </summary>
        public bool SetBasicConfiguration2(int DevIdx, uint MachineId, BasicConfigInfo2 info)
        {
            if (!IsHandleValid() || DevIdx == -1)
                return false;

            using (var task = new EventTask($"{nameof(SetBasicConfiguration2)}_{MachineId}"))
            {
                var basicConfig = new Bio8000SDK.CCHEX_GET_BASIC_CFG_INFO2_STRU_EXT_INF();
                basicConfig.compare_level = info.CompareLevel;
                basicConfig.wiegand_range = info.WiegandRange;
                basicConfig.wiegand_type = info.WiegandType;
                basicConfig.work_code = info.WorkCode;
                basicConfig.real_time_send = info.RealTimeSend;
                basicConfig.auto_update = info.AutoUpdate;
                basicConfig.bell_lock = info.BellLock;
                basicConfig.lock_delay = info.LockDelay;
                basicConfig.record_over_alarm = info.DoorSensorAlarm; ;
                basicConfig.re_attendance_delay = info.ReAttendanceDelay;
                basicConfig.door_sensor_alarm = info.DoorSensorAlarm;
                basicConfig.bell_delay = info.BellDelay;
                basicConfig.correct_time = info.CorrectTime;

                if (Bio8000SDK.CChex_SetBasicConfigInfo2(sdk_handle, DevIdx, ref basicConfig) < 0)
                {
                    BioLogger.Debug($"SetBasicConfiguration2 failed. Machine ID {MachineId}...");
                    return false;
                }

                if (!task.Wait(3000))
                {
                    BioLogger.Debug($"SetBasicConfiguration2 failed (timeout). Machine ID {MachineId}...");
                    return false;
                }

                return (bool)task.Data;
            }
        }

        /// <summary>
        /// Asks the SDK for the device index of a machine id. Returns -1 when the SDK is not
        /// running, otherwise whatever the native lookup returns.
        /// </summary>
        public int GetDeviceID(uint MachineId)
        {
            if (!IsHandleValid()) return -1;
            int devIdx = Bio8000SDK.CChex_Find_DevIdx_By_MachineId(sdk_handle, MachineId);
            return devIdx;
        }

        /// <summary>
        /// Returns TotalCnt from the reply, or -1 on a send failure or a 3 s timeout. The reply is
        /// keyed by DevIdx, so overlapping queries on one device share one slot. user must be a
        /// non-negative decimal number, which StringToBytes packs into 5 bytes.
        /// </summary>
        public int IsUserExistsById(string user, int DevIdx)
        {
            using (var task = new EventTask($"{nameof(IsUserExistsById)}_{DevIdx}"))
            {
                var employeeInfo = new Bio8000SDK.CCHEX_GET_ONE_EMPLOYEE_INFO_STRU();
                employeeInfo.EmployeeId = new Byte[5];
                StringToBytes(user, employeeInfo.EmployeeId, 5);

                BioLogger.Debug($"{nameof(IsUserExistsById)}_{DevIdx}, user:{user}");

                if (Bio8000SDK.CChex_GetOnePersonInfo(sdk_handle, DevIdx, ref employeeInfo) < 0)
                {
                    return -1;
                }
                if (!task.Wait(3000))
                {
                    BioLogger.Debug("IsUserExistsById failed (timeout). User ID " + user + "...");
                    return -1;
                }               
                
                return (int)task.Data;
            }           
        }

        /// <summary>
        /// Writes a user whose name and card id are both the decimal wiegandID, in group 1 with
        /// Fp_Status 0. Waits up to 10 s for the reply keyed by machineID.
        /// </summary>
        public bool AddModifyUser(int DevIdx, int wiegandID, uint machineID)
        {
            if (!IsHandleValid()) return false;
            using (var task = new EventTask($"{nameof(AddModifyUser)}_{machineID}"))
            {
                byte nGroupID = 1; //group ID is set to 1
                byte nDeptID = 0;
                byte nMode = 0;
                uint nFp_Status = 0;// 0 none, 1 fp1, 2 fp2, 3 fp1&fp2
                byte nSpecial = 0x40;
                // wiegandID must be zero or positive: StringToBytes parses this text with
                // Convert.ToUInt64, which throws on a minus sign.
                string user_name = wiegandID.ToString();
                string password = string.Empty;
                string cardId = wiegandID.ToString();

                var userInfo = default(Bio8000SDK.CCHEX_RET_PERSON_INFO_STRU);
                byte[] Emp_name = System.Text.Encoding.Default.GetBytes(user_name);
                userInfo.EmployeeId = new Byte[5];
                // The employee id is wiegandID in 5 big-endian bytes, so 70000 gives 00 00 01 11
                // 70.
                StringToBytes(wiegandID.ToString(), userInfo.EmployeeId, 5);
                userInfo.EmployeeName = new Byte[64];
                // The name bytes go into a zero-filled 64-byte field; Array.Copy throws if they
                // exceed 64 bytes.
                Array.Copy(Emp_name, userInfo.EmployeeName, Emp_name.Length);
                // An empty password sets the password field to 0xFFFFF and leaves password_len at
                // 0.
                if (password.CompareTo(string.Empty) == 0)
                {
                    userInfo.password = 0xFFFFF;
                }
                else
                {
                    userInfo.password_len = (byte)password.Length;
                    userInfo.password = Convert.ToInt32(password);
                }
                userInfo.card_id = (cardId.CompareTo("-1") == 0) ? 0xFFFFFFFF : Convert.ToUInt32(cardId);
                userInfo.DepartmentId = nDeptID;
                userInfo.GroupId = nGroupID;
                userInfo.Mode = nMode;
                userInfo.Fp_Status = nFp_Status;
                userInfo.Special = nSpecial;
                userInfo.Rserved1 = 0;
                userInfo.Rserved2 = 0;
                BioLogger.Debug($"AddModifyUser sdk_handle:{sdk_handle} DevIdx:{DevIdx} wiegandID:{wiegandID}.");
                if (Bio8000SDK.CChex_ModifyPersonInfo(sdk_handle, DevIdx, ref userInfo, 1) < 0)
                {
                    return false;
                }

                if (!task.Wait(10000))
                {
                    BioLogger.Debug($"AddModifyUser failed (timeout).Wiegand ID {wiegandID}, Machine ID {machineID}...");
                    return false;
                }

                return (bool)task.Data;
            }
        }

        /// <summary>
        /// Sends the first fingerprintLength bytes of the template as finger 1 of PersonID, then
        /// waits up to 10 s. Array.Copy throws if the template is shorter than fingerprintLength.
        /// </summary>
        public bool DownloadFingerprint(int DevIdx, int PersonID, uint machineID, byte[] fingerprintTemplate, int fingerprintLength)
        {
            if (!IsHandleValid())
                return false;

            byte FingerIdx = 1;
            using (var task = new EventTask($"{nameof(DownloadFingerprint)}_{machineID}"))
            {
                byte[] fpData = new Byte[fingerprintLength];
                System.Array.Copy(fingerprintTemplate, 0, fpData, 0, fingerprintLength);
                Byte[] user_name = new Byte[5];
                StringToBytes(PersonID.ToString(), user_name, 5);

                FingerIdx = 1;
                BioLogger.Debug($"DownloadFingerprint sdk_handle:{sdk_handle} DevIdx:{DevIdx} personID:{PersonID} FingerIdx:{FingerIdx}, template length: {fingerprintLength}");
                if (Bio8000SDK.CChex_UploadFingerPrint(sdk_handle, DevIdx, user_name, FingerIdx,
                    fpData, fingerprintLength) < 0)
                {
                    return false;
                }

                if (!task.Wait(10000))
                {
                    BioLogger.Debug($"DownloadFingerprint failed (timeout). User ID {PersonID}, Machine ID {machineID}...");
                    return false;
                }

                return (bool)task.Data;
            }
        }

        /// <summary>
        /// Starts an online enrollment on the terminal and returns the captured template. Returns
        /// null if the SDK is not running, the send fails, the reply reports failure, or no reply
        /// comes within 20 s.
        /// </summary>
        public byte[] GetFPOnline(int DevIdx, uint MachineId)
        {
            if (!IsHandleValid())
                return null;

            using (var task = new EventTask($"{nameof(GetFPOnline)}_{MachineId}"))
            {
                var GetFingerPrint = new Bio8000SDK.CCHEX_ADD_FINGERPRINT_ONLINE_STRU_EXT_INF();
                GetFingerPrint.EmployeeId = new Byte[5];
                // The enrollment always targets employee id 1, packed as 00 00 00 00 01.
                StringToBytes("1", GetFingerPrint.EmployeeId, 5);
                GetFingerPrint.BackupNum = 1; // 1 - First fingerprint enrollment;
                                              // 2 - Second fingerprint enrollment;
                if (Bio8000SDK.CCHex_AddFingerprintOnline(sdk_handle, DevIdx, ref GetFingerPrint) < 0)
                {
                    return null;
                }

                if (!task.Wait(20000))
                {
                    BioLogger.Debug($"GetFPOnline failed (timeout). Machine ID {MachineId}...");
                    return null;
                }

                return task.Data as byte[];
            }
        }

        /// <summary>
        /// Runs two steps in order: create the user, then upload its fingerprint; if the first step
        /// fails, no fingerprint is sent. A null template is refused before anything is sent.
        /// </summary>
        public bool DownloadUser(int DevIdx, int wiegandID, byte[] templateBytes, int templateLength, uint machineID)
        {
            if (templateBytes == null) 
                return false;
            if (!this.AddModifyUser(DevIdx, wiegandID, machineID))
            {
                BioLogger.Debug($"DownloadUser in DownloadUser failed. Wiegand ID {wiegandID}, Machine ID {machineID}...");
                return false;
            }

            return this.DownloadFingerprint(DevIdx, wiegandID, machineID, templateBytes, templateLength); 
        }

        /// <summary>
        /// Reflects only the login and logout events the listener has seen; no query is sent to the
        /// device.
        /// </summary>
        public bool IsTerminalAlive(uint MachineId)
        {
            bool isAlive = ConnectedTerminals.Contains(MachineId);
            return isAlive;
        }

        private bool IsNumeric(string value)
        {
            // Digits only; the empty string also matches.
            return Regex.IsMatch(value, @"^\d*$");
        }

        /// <summary>
        /// Exact match on the model string after NULs are removed. Anything else is Unknown, and
        /// HandleUdpSearchEvent drops those devices.
        /// </summary>
        ModelType GetModelType(string devType) => devType switch
        {
            "AY-B85x0" => ModelType.B855,
            "AY-B86x0" => ModelType.B860,
            _ => ModelType.Unknown,
        };

        /// <summary>
        /// Parses str as an unsigned decimal and writes its low len bytes, high byte first. For
        /// example, 258 with len 5 gives 00 00 00 01 02, and bits above 8*len are dropped.
        /// Convert.ToUInt64 throws on empty, non-numeric or negative text.
        /// </summary>
        private void StringToBytes(string str, Byte[] value, byte len)
        {
            int i;
            ulong number = Convert.ToUInt64(str);
            for (i = 0; i < len; i++)
            {
                // Byte i takes the 8 bits starting at bit 8*(len-i-1), so i = 0 holds the most
                // significant byte.
                value[i] = (Byte)((number & ((ulong)0xff << (8 * (len - i - 1)))) >> (8 * (len - i - 1)));
            }
        }

        /// <summary>
        /// Removes every NUL character, not just trailing ones, so NUL-padded fixed-size fields
        /// become plain strings.
        /// </summary>
        private String BytesToString(Byte[] StringData) => Encoding.Default.GetString(StringData).Replace("\0", string.Empty);
        /// <summary>
        /// Reads the first four bytes as a dotted IPv4 address: 192, 168, 1, 5 gives 192.168.1.5.
        /// </summary>
        private String IpBytesToString(Byte[] ipbyte) => $"{ipbyte[0]}.{ipbyte[1]}.{ipbyte[2]}.{ipbyte[3]}";
        
        /// <summary>
        /// Inverse of StringToBytes for 5 bytes. The bytes fill the low end of a big-endian 8-byte
        /// value, which is reversed on little-endian hosts so BitConverter reads it correctly. The
        /// cast to int keeps the low 32 bits, so ids above int.MaxValue wrap around.
        /// </summary>
        private int ByteArrayToInt(byte[] EmployeeId)
        {
            byte[] bytes = new byte[8];
            bytes[0] = 0;
            bytes[1] = 0;
            bytes[2] = 0;
            bytes[3] = EmployeeId[0];
            bytes[4] = EmployeeId[1];
            bytes[5] = EmployeeId[2];
            bytes[6] = EmployeeId[3];
            bytes[7] = EmployeeId[4];

            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }

            int convertedInt = (int)BitConverter.ToInt64(bytes, 0);
            return convertedInt;
        }

        /// <summary>
        /// Stops the listener and the native SDK; calling Start afterwards starts them again.
        /// </summary>
        public void Dispose() => this.Stop();
    }
}
