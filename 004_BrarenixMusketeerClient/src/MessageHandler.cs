/*
 * Routes server events by name to in-process subscribers. A single instance, created when Instance
 * is first used, subscribes its Dispatch to the callback service, and each incoming name is
 * matched by reflection to one of the events declared here. Screens and wrappers subscribe to
 * these events and receive the callback's EventArgs unchanged. A new event only needs to be
 * declared here with the exact, case-sensitive name passed to Dispatch.
 */
using System;
using System.Reflection;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.RILShared;
using ServiceConsumptionObject;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Hands the server's events to the client: the server raises each event by name on the
    /// callback side (CallBackServiceHandling.EventReceived), and the event of that name here
    /// raises it to the wrappers and screens that listen to it, on the callback's thread.
    /// </summary>
    public sealed class MessageHandler
    {
        /// <summary>
        /// Built during the type's static initialization, so the callback subscription in the
        /// constructor exists from the first time MessageHandler is touched.
        /// </summary>
        public static readonly MessageHandler Instance = new MessageHandler();

        /// <summary>
        /// Each event is matched by its member name, and its handlers get the given EventArgs as
        /// is. An event with a typed argument, such as DeviceEventArgs here, only works when the
        /// dispatched e is of that type; otherwise each handler call fails and is logged.
        /// </summary>
        public event EventHandler<DeviceEventArgs> AccessEventReceived;
        public event EventHandler AlarmsEventReceived;
        public event EventHandler AlarmsEventUpdated;
        public event EventHandler AntipassEventUpdated;
        public event EventHandler DBEventReceived;
        public event EventHandler DeviceEventReceived;
        public event EventHandler DoorStatusEventReceived;
        public event EventHandler EntitiesChanged;
        public event EventHandler FirmwareProgrammAC825ExtensionsReceived;
        public event EventHandler HaspStatusChanged;
        public event EventHandler HlxAcknowledgeReceived;
        public event EventHandler HlxAutomationConfigurationReceived;
        public event EventHandler HlxAutomationKeyOptionReceived;
        public event EventHandler HlxCameraLinkReceived;
        public event EventHandler HlxCommunicationNumbersAndCodesReceived;
        public event EventHandler HlxEnrollingReceived;
        public event EventHandler HlxEraseEndedReceived;
        public event EventHandler HlxEventsReceived;
        public event EventHandler HlxGPRSSettingsReceived;
        public event EventHandler HlxGlobalCommunicationSettingsReceived;
        public event EventHandler HlxInstallerCodeReceived;
        public event EventHandler HlxLinkedMessageFinished;
        public event EventHandler HlxMessagesConfigurationReceived;
        public event EventHandler HlxPanelInformationReceived;
        public event EventHandler HlxRSSIReceived;
        public event EventHandler HlxSearchStatusChanged;
        public event EventHandler<HLXDeviceEventArgs> HlxSecurityConfigurationReceived;
        public event EventHandler<HLXDeviceEventArgs> HlxStatusChanged;
        public event EventHandler<HLXDeviceEventArgs> HlxSystemStatusReceived;
        public event EventHandler<HlxTimeoutEventArgs> HlxTimeOutNow;
        public event EventHandler<HlxWrongNumberEventArgs> HlxWrongBlockReceived;
        public event EventHandler<HLXDeviceEventArgs> HlxWrongDateReceived;
        public event EventHandler<HLXDeviceEventArgs> HlxWrongTypeDetected;
        public event EventHandler<HLXDeviceEventArgs> HlxZoneInformationReceived;
        public event EventHandler InputStatusEventReceived;
        public event EventHandler<DeviceEventArgs> ManualOperationEventReceived;
        public event EventHandler<ModemCommandStatusEventArgs> ModemCommandStatus;
        public event EventHandler<MotionStatusReceivedEventArgs> MotionStatusReceived;
        public event EventHandler NetworkStatusEventReceived;
        public event EventHandler OutputStatusEventReceived;
        public event EventHandler PanelStatusEventReceived;
        public event EventHandler PoolingEventReceived;
        public event EventHandler ReaderStatusEventReceived;
        public event EventHandler RecordStatusReceived;
        public event EventHandler SnapshotReceived;
        public event EventHandler<SystemEventArgs> SystemEventReceived;
        public event EventHandler TerminalSnapshot;

        private MessageHandler()
        {
            // Hooked once, in the private constructor of the single instance, so each callback
            // event reaches Dispatch once.
            CallBackServiceHandling.Instance.EventReceived += Dispatch;
        }

        /// <summary>
        /// Raises the event named eventName with e; a name with no event here, or with no
        /// listener, is ignored. A listener's failure is logged and ends no other event.
        /// </summary>
        public void Dispatch(string eventName, EventArgs e)
        {
            try
            {
                // An event declared like these is backed by a private instance field of the same
                // name that holds its delegate, so looking up eventName finds it. A null name
                // becomes empty and finds nothing.
                FieldInfo field = typeof(MessageHandler).GetField(eventName ?? String.Empty, BindingFlags.Instance | BindingFlags.NonPublic);
                Delegate handlers = field == null ? null : field.GetValue(this) as Delegate;
                if (handlers == null)
                    return;
                // Handlers run one after another in subscription order, over a snapshot of the
                // list taken here.
                foreach (Delegate handler in handlers.GetInvocationList())
                {
                    try
                    {
                        handler.DynamicInvoke(this, e);
                    }
                    catch (Exception ex)
                    {
                        // DynamicInvoke wraps a handler's own exception in a
                        // TargetInvocationException, so the inner exception is the one logged.
                        RILCommonDebug.ErrorLog(ex.InnerException ?? ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached for failures outside the handlers, such as in the reflection lookup.
                RILCommonDebug.ErrorLog(ex);
            }
        }
    }
}
