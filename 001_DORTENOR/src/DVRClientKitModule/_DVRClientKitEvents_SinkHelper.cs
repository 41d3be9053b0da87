/*
 * Receives the _DVRClientKitEvents callbacks through COM and forwards each one to a matching .NET
 * delegate. The class is COM-visible with no class interface, so a COM caller sees it only as
 * _DVRClientKitEvents. Each of its 22 methods checks its own delegate field and, when it is set,
 * calls it synchronously on the thread the callback arrives on, passing every argument unchanged.
 * A callback whose delegate is unset does nothing. The constructor starts with every delegate null
 * and the cookie at zero, so whoever creates a sink fills in only the delegates it wants.
 */
namespace DVRClientKitModule {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// No generated class interface and hidden from type library browsers; ComVisible lets a COM
    /// event source call the sink through the interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(true)]
    public sealed class _DVRClientKitEvents_SinkHelper : DVRClientKitModule._DVRClientKitEvents
    {
        /// <summary>
        /// Public and never read inside this class; it holds a registration cookie for whoever
        /// advises the sink, and stays 0 until set.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Each delegate field is public and independent; one sink may carry any subset, and a
        /// field left null silences only its own callback.
        /// </summary>
        public _DVRClientKitEvents_OnServerConnectingEventHandler m_OnServerConnectingDelegate;
        public _DVRClientKitEvents_OnServerConnectedEventHandler m_OnServerConnectedDelegate;
        public _DVRClientKitEvents_OnServerDisconnectingEventHandler m_OnServerDisconnectingDelegate;
        public _DVRClientKitEvents_OnServerDisconnectedEventHandler m_OnServerDisconnectedDelegate;
        public _DVRClientKitEvents_OnSampleEventHandler m_OnSampleDelegate;
        public _DVRClientKitEvents_OnMotionEventHandler m_OnMotionDelegate;
        public _DVRClientKitEvents_OnNotificationEventHandler m_OnNotificationDelegate;
        public _DVRClientKitEvents_OnStoredStreamSampleEventHandler m_OnStoredStreamSampleDelegate;
        public _DVRClientKitEvents_OnMotionStartedEventHandler m_OnMotionStartedDelegate;
        public _DVRClientKitEvents_OnMotionStoppedEventHandler m_OnMotionStoppedDelegate;
        public _DVRClientKitEvents_OnRecorderActivatedEventHandler m_OnRecorderActivatedDelegate;
        public _DVRClientKitEvents_OnRecorderDeactivatedEventHandler m_OnRecorderDeactivatedDelegate;
        public _DVRClientKitEvents_OnStoredStreamBufferingEventHandler m_OnStoredStreamBufferingDelegate;
        public _DVRClientKitEvents_OnStoredStreamFinishedEventHandler m_OnStoredStreamFinishedDelegate;
        public _DVRClientKitEvents_OnStoredStreamErrorEventHandler m_OnStoredStreamErrorDelegate;
        public _DVRClientKitEvents_OnStoredStreamSample2EventHandler m_OnStoredStreamSample2Delegate;
        public _DVRClientKitEvents_OnMotion2EventHandler m_OnMotion2Delegate;
        public _DVRClientKitEvents_OnExportProgressEventHandler m_OnExportProgressDelegate;
        public _DVRClientKitEvents_OnExportCompletedEventHandler m_OnExportCompletedDelegate;
        public _DVRClientKitEvents_OnAudioSampleEventHandler m_OnAudioSampleDelegate;
        public _DVRClientKitEvents_OnExternalEventsRequestedEventHandler m_OnExternalEventsRequestedDelegate;
        public _DVRClientKitEvents_OnExternalArchiveOpenedEventHandler m_OnExternalArchiveOpenedDelegate;

        /// <summary>
        /// The delegate runs synchronously; an exception it throws leaves this method and reaches
        /// the COM caller as a failure result.
        /// </summary>
        public void OnServerConnecting(ICkServer server) {
            if (m_OnServerConnectingDelegate != null) {
                m_OnServerConnectingDelegate(server);
                return;
            }
        }
        
        /// <summary>
        /// connectResult is forwarded as a raw int; this class does not interpret it.
        /// </summary>
        public void OnServerConnected(ICkServer server, int connectResult) {
            if (m_OnServerConnectedDelegate != null) {
                m_OnServerConnectedDelegate(server, connectResult);
                return;
            }
        }
        
        /// <summary>
        /// reason is passed on as an untouched int, as in OnServerDisconnected below.
        /// </summary>
        public void OnServerDisconnecting(ICkServer server, int reason) {
            if (m_OnServerDisconnectingDelegate != null) {
                m_OnServerDisconnectingDelegate(server, reason);
                return;
            }
        }
        
        public void OnServerDisconnected(ICkServer server, int reason) {
            if (m_OnServerDisconnectedDelegate != null) {
                m_OnServerDisconnectedDelegate(server, reason);
                return;
            }
        }

        /// <summary>
        /// The device and sample references are handed on as received; this class keeps neither
        /// after the call returns.
        /// </summary>
        public void OnSample(ICkMediaDevice device_, ICkSample sample) {
            if (m_OnSampleDelegate != null) {
                m_OnSampleDelegate(device_, sample);
                return;
            }
        }

        public void OnMotion(ICkMediaDevice device_) {
            if (m_OnMotionDelegate != null) {
                m_OnMotionDelegate(device_);
                return;
            }
        }

        /// <summary>
        /// param arrives as a plain object, and the handler must test and cast it; nothing is
        /// checked here.
        /// </summary>
        public void OnNotification(ICkMediaDevice device_, int notification, object param) {
            if (m_OnNotificationDelegate != null) {
                m_OnNotificationDelegate(device_, notification, param);
                return;
            }
        }

        /// <summary>
        /// recordTime is already a System.DateTime when it arrives, and no time-zone adjustment
        /// happens here.
        /// </summary>
        public void OnStoredStreamSample(ICkStoredStream stream, System.DateTime recordTime) {
            if (m_OnStoredStreamSampleDelegate != null) {
                m_OnStoredStreamSampleDelegate(stream, recordTime);
                return;
            }
        }

        public void OnMotionStarted(ICkMediaDevice device_) {
            if (m_OnMotionStartedDelegate != null) {
                m_OnMotionStartedDelegate(device_);
                return;
            }
        }

        public void OnMotionStopped(ICkMediaDevice device_) {
            if (m_OnMotionStoppedDelegate != null) {
                m_OnMotionStoppedDelegate(device_);
                return;
            }
        }

        /// <summary>
        /// The recorder type enum value is forwarded without any check that it is a defined member.
        /// </summary>
        public void OnRecorderActivated(ICkMediaDevice device_, DVRCLIENTKIT_RECORDERTYPE recorderType) {
            if (m_OnRecorderActivatedDelegate != null) {
                m_OnRecorderActivatedDelegate(device_, recorderType);
                return;
            }
        }

        public void OnRecorderDeactivated(ICkMediaDevice device_, DVRCLIENTKIT_RECORDERTYPE recorderType) {
            if (m_OnRecorderDeactivatedDelegate != null) {
                m_OnRecorderDeactivatedDelegate(device_, recorderType);
                return;
            }
        }

        /// <summary>
        /// progress and bufLen are unsigned and forwarded without range checks.
        /// </summary>
        public void OnStoredStreamBuffering(ICkStoredStream stream, uint progress, uint bufLen) {
            if (m_OnStoredStreamBufferingDelegate != null) {
                m_OnStoredStreamBufferingDelegate(stream, progress, bufLen);
                return;
            }
        }

        public void OnStoredStreamFinished(ICkStoredStream stream, DVRCLIENTKIT_STREAMPOSITION streamPosition) {
            if (m_OnStoredStreamFinishedDelegate != null) {
                m_OnStoredStreamFinishedDelegate(stream, streamPosition);
                return;
            }
        }

        /// <summary>
        /// errorCode is forwarded as a raw int, with no mapping to an exception.
        /// </summary>
        public void OnStoredStreamError(ICkStoredStream stream, int errorCode) {
            if (m_OnStoredStreamErrorDelegate != null) {
                m_OnStoredStreamErrorDelegate(stream, errorCode);
                return;
            }
        }

        public void OnStoredStreamSample2(ICkStoredStream stream, ICkSample sample) {
            if (m_OnStoredStreamSample2Delegate != null) {
                m_OnStoredStreamSample2Delegate(stream, sample);
                return;
            }
        }

        /// <summary>
        /// The motion regions arrive as a plain object, and unpacking them is left to the handler.
        /// </summary>
        public void OnMotion2(ICkMediaDevice device_, object saferrayMotionRegions) {
            if (m_OnMotion2Delegate != null) {
                m_OnMotion2Delegate(device_, saferrayMotionRegions);
                return;
            }
        }

        /// <summary>
        /// progress is a double passed through as is, with no clamping.
        /// </summary>
        public void OnExportProgress(ICkStoredStreamExport streamExport, double progress) {
            if (m_OnExportProgressDelegate != null) {
                m_OnExportProgressDelegate(streamExport, progress);
                return;
            }
        }

        /// <summary>
        /// The third argument is an object whose content the handler must inspect; this method
        /// forwards it untouched.
        /// </summary>
        public void OnExportCompleted(ICkStoredStreamExport streamExport, int status, object exportedFileOrLockForm) {
            if (m_OnExportCompletedDelegate != null) {
                m_OnExportCompletedDelegate(streamExport, status, exportedFileOrLockForm);
                return;
            }
        }

        public void OnAudioSample(ICkMediaDevice device_, ICkSample sample) {
            if (m_OnAudioSampleDelegate != null) {
                m_OnAudioSampleDelegate(device_, sample);
                return;
            }
        }

        /// <summary>
        /// All five arguments go to the handler unchanged; none is checked for null here.
        /// </summary>
        public void OnExternalEventsRequested(string uId, System.DateTime startTime, System.DateTime endTime, CCkExternalEventRequestFilters filters, CCkExternalEventRequest request) {
            if (m_OnExternalEventsRequestedDelegate != null) {
                m_OnExternalEventsRequestedDelegate(uId, startTime, endTime, filters, request);
                return;
            }
        }

        /// <summary>
        /// uId and the stream groups reference are passed on as they arrive, with no validation.
        /// </summary>
        public void OnExternalArchiveOpened(string uId, ICkArchiveStreamGroups streamGroups) {
            if (m_OnExternalArchiveOpenedDelegate != null) {
                m_OnExternalArchiveOpenedDelegate(uId, streamGroups);
                return;
            }
        }

        /// <summary>
        /// Internal, so only this assembly can create sinks; with every delegate null, a fresh sink
        /// ignores all callbacks until a field is assigned.
        /// </summary>
        internal _DVRClientKitEvents_SinkHelper() {
            m_dwCookie = 0;
            m_OnServerConnectingDelegate = null;
            m_OnServerConnectedDelegate = null;
            m_OnServerDisconnectingDelegate = null;
            m_OnServerDisconnectedDelegate = null;
            m_OnSampleDelegate = null;
            m_OnMotionDelegate = null;
            m_OnNotificationDelegate = null;
            m_OnStoredStreamSampleDelegate = null;
            m_OnMotionStartedDelegate = null;
            m_OnMotionStoppedDelegate = null;
            m_OnRecorderActivatedDelegate = null;
            m_OnRecorderDeactivatedDelegate = null;
            m_OnStoredStreamBufferingDelegate = null;
            m_OnStoredStreamFinishedDelegate = null;
            m_OnStoredStreamErrorDelegate = null;
            m_OnStoredStreamSample2Delegate = null;
            m_OnMotion2Delegate = null;
            m_OnExportProgressDelegate = null;
            m_OnExportCompletedDelegate = null;
            m_OnAudioSampleDelegate = null;
            m_OnExternalEventsRequestedDelegate = null;
            m_OnExternalArchiveOpenedDelegate = null;
        }
    }
}
