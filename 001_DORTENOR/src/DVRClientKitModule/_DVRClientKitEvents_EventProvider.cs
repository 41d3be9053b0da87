/*
 * Connects .NET event handlers to a COM event source through a connection point. Each add_ method
 * creates a new sink helper, advises it on the connection point, and stores the caller's delegate
 * and cookie on that sink. Each remove_ method searches the sink list for the delegate, unadvises
 * that sink, and releases the connection point once no sinks are left. The connection point is
 * looked up from the container given to the constructor only when the first handler is added. All
 * add_ and remove_ methods lock this instance and share the same connection point and sink list,
 * so a later add after full removal goes through Init again.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;
using System.Collections;
using System.Reflection;

namespace DVRClientKitModule {
    internal sealed partial class _DVRClientKitEvents_EventProvider : _DVRClientKitEvents_Event, IDisposable {
        /// <summary>
        /// Set once by the constructor from the connected object. Init queries it every time the
        /// connection point has to be found again, including after the last sink has been removed.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add call, in the order the calls were made. It is
        /// null before the first add and again after the last sink is removed. Removal scans it
        /// from index 0, so when the same handler is registered twice, the earliest registration is
        /// removed first.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null doubles as the "not initialized" flag tested by every add_ method. It is set back
        /// to null together with the sink list when the last sink is removed.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        #region constructor
        /// <summary>
        /// Only casts the object; no COM call is made until the first handler is added. An object
        /// that does not implement IConnectionPointContainer makes the cast throw
        /// InvalidCastException here, before any subscription exists.
        /// </summary>
        public _DVRClientKitEvents_EventProvider(Object connectedObject) {
            m_ConnectionPointContainer = (IConnectionPointContainer)connectedObject;
        }
        #endregion

        #region IDisposable Members
        public void Dispose() {
            // Finds a non-public instance method named Finalize by reflection and invokes it on
            // this object, so whatever the finalizer does runs now, on the calling thread, rather
            // than later on the finalizer thread.
            typeof(_DVRClientKitEvents_EventProvider).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            // The finalizer logic has already been run by the line above, so suppressing
            // finalization keeps the garbage collector from running it a second time.
            System.GC.SuppressFinalize(this);
        }
        #endregion
        /// <summary>
        /// Called only from the add_ methods, while the lock is held and m_ConnectionPoint is null.
        /// It replaces the sink list with an empty one, so an add that finds no connection point
        /// also starts with no recorded sinks.
        /// </summary>
        private void Init() {
            IConnectionPoint aConnectionPoint = null;
            // Identifies the outgoing interface whose connection point is requested. The value is
            // fixed and is not computed at run time.
            Guid aGuid = new Guid("{B163996F-1160-4FEE-AA3A-54A925E221E9}");
            // m_ConnectionPoint is assigned only after this call returns. If the lookup throws,
            // the field stays null and the next add tries Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref aGuid, out aConnectionPoint);
            m_ConnectionPoint = aConnectionPoint;
            // Created after the connection point has been stored, so when Init completes both
            // shared fields are non-null.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes one handler by initializing lazily, creating a new sink, advising it and
        /// recording it. Every call creates a separate sink, even for a delegate that was added
        /// before, so a handler added twice is connected twice and needs two removals.
        /// </summary>
        public void add_OnServerConnecting(_DVRClientKitEvents_OnServerConnectingEventHandler handler) {
            // Every add_ and remove_ method locks this same instance, so the connection point, the
            // cookies and the sink list always change together.
            lock (this) {
                // This is the only path that creates the connection point; every add_ method
                // repeats the same check.
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                // Advise connects the sink and returns the cookie for this connection. If Advise
                // throws, nothing has been stored yet and the sink list is unchanged.
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                // The cookie stays on the sink because Unadvise in the matching remove_ method
                // needs it to disconnect this sink and no other.
                aSinkHelper.m_dwCookie = aCookie;
                // Only this delegate field is assigned on the new sink. The remove_ methods rely
                // on that, because each one checks only its own field to find the sink to
                // withdraw.
                aSinkHelper.m_OnServerConnectingDelegate = handler;
                // Added only after Advise succeeded, so every entry in the list carries a valid
                // cookie.
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Withdraws at most one sink per call. For example, with three sinks and a match at index
        /// 1, that sink is removed and unadvised, the loop stops, and two sinks remain connected.
        /// With one matching sink, the list and the connection point are both torn down.
        /// </summary>
        public void remove_OnServerConnecting(_DVRClientKitEvents_OnServerConnectingEventHandler handler) {
            lock (this) {
                // A null list means no handler has been added yet or the last one was removed. In
                // that case the call does nothing and does not throw.
                if (m_aEventSinkHelpers != null) {
                    // The count is read before any removal. At the teardown check below it
                    // therefore holds the number of sinks as they were before this call.
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The null test skips sinks that were created for other events, because
                        // those sinks leave this field unset. Delegate Equals compares both target
                        // and method, so a new delegate for the same method on the same object
                        // still matches.
                        if ((aSink.m_OnServerConnectingDelegate != null) && (aSink.m_OnServerConnectingDelegate.Equals(handler))) {
                            // The sink leaves the list before Unadvise is called, using the index
                            // found by the scan.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            // If there was more than one sink before this removal, others remain,
                            // so the shared connection point is kept open.
                            if (aCount > 1)
                                break;
                            // Reached only when the list held exactly one sink, which has just
                            // been removed. The release is applied only to a runtime-callable
                            // wrapper, because Marshal.ReleaseComObject accepts only COM objects.
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            // Both fields return to null, so the next add_ call goes through Init
                            // and builds a new list and connection point.
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers an OnServerConnected handler in the same way as the other add_ methods. It
        /// stores the delegate on m_OnServerConnectedDelegate, which is the field
        /// remove_OnServerConnected searches.
        /// </summary>
        public void add_OnServerConnected(_DVRClientKitEvents_OnServerConnectedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                // The cookie returned here is what later identifies this connection to Unadvise.
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                aSinkHelper.m_dwCookie = aCookie;
                aSinkHelper.m_OnServerConnectedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// A handler that was never added to OnServerConnected, or that was added only to another
        /// event, matches no sink. The loop then ends and nothing changes.
        /// </summary>
        public void remove_OnServerConnected(_DVRClientKitEvents_OnServerConnectedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnServerConnectedDelegate != null) && (aSink.m_OnServerConnectedDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            // Example: with two OnServerConnected sinks, the first removal sees
                            // aCount 2 and stops here. The second removal sees aCount 1 and
                            // continues into the teardown below.
                            if (aCount > 1)
                                break;
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each call advises a separate sink. Adding the same OnServerDisconnecting handler twice
        /// results in two cookies and two list entries.
        /// </summary>
        public void add_OnServerDisconnecting(_DVRClientKitEvents_OnServerDisconnectingEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                aSinkHelper.m_dwCookie = aCookie;
                // Setting only m_OnServerDisconnectingDelegate keeps this sink invisible to the
                // other remove_ methods, because each of them tests only its own field.
                aSinkHelper.m_OnServerDisconnectingDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Locks and scans in the same way as every remove_ method. Only the first sink whose
        /// m_OnServerDisconnectingDelegate equals the handler is withdrawn.
        /// </summary>
        public void remove_OnServerDisconnecting(_DVRClientKitEvents_OnServerDisconnectingEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnServerDisconnectingDelegate != null) && (aSink.m_OnServerDisconnectingDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            // The teardown decision depends on all sinks of every event, not only
                            // on this one. An OnServerDisconnecting removal keeps the connection
                            // point open while sinks for any other event remain.
                            if (aCount > 1)
                                break;
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initializes lazily if needed, then advises a new sink that carries the
        /// OnServerDisconnected handler.
        /// </summary>
        public void add_OnServerDisconnected(_DVRClientKitEvents_OnServerDisconnectedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                // The cookie is stored before the sink is added to the list, so later removals
                // always find a cookie on each entry.
                aSinkHelper.m_dwCookie = aCookie;
                aSinkHelper.m_OnServerDisconnectedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// No match leaves the list unchanged. A null list, meaning nothing is subscribed, makes
        /// the call a no-op.
        /// </summary>
        public void remove_OnServerDisconnected(_DVRClientKitEvents_OnServerDisconnectedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnServerDisconnectedDelegate != null) && (aSink.m_OnServerDisconnectedDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            if (aCount > 1)
                                break;
                            // Runs only when this was the last sink of any kind. The connection
                            // point is released and cleared so that Init can obtain it again
                            // later.
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers an OnSample handler through a new, separately advised sink.
        /// </summary>
        public void add_OnSample(_DVRClientKitEvents_OnSampleEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                // Advise is called while the lock is held, so no remove_ call can run between
                // connecting the sink and recording it.
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                aSinkHelper.m_dwCookie = aCookie;
                aSinkHelper.m_OnSampleDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Removes the earliest OnSample registration whose delegate equals the handler. Any later
        /// duplicates stay connected.
        /// </summary>
        public void remove_OnSample(_DVRClientKitEvents_OnSampleEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnSampleDelegate != null) && (aSink.m_OnSampleDelegate.Equals(handler))) {
                            // RemoveAt shifts later entries down. The loop stops right after this,
                            // so the shift never affects the scan.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            if (aCount > 1)
                                break;
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same add pattern as the other events; the delegate goes into m_OnMotionDelegate.
        /// </summary>
        public void add_OnMotion(_DVRClientKitEvents_OnMotionEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                aSinkHelper.m_dwCookie = aCookie;
                aSinkHelper.m_OnMotionDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Withdraws one OnMotion sink. Sinks for OnMotion2, OnMotionStarted and OnMotionStopped
        /// sit in different fields and are never matched here.
        /// </summary>
        public void remove_OnMotion(_DVRClientKitEvents_OnMotionEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnMotionDelegate != null) && (aSink.m_OnMotionDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            // aCount greater than 1 means other sinks survive this removal, so the
                            // connection point stays in use.
                            if (aCount > 1)
                                break;
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes an OnNotification handler. If the connection point was released by an earlier
        /// full removal, Init finds it again here.
        /// </summary>
        public void add_OnNotification(_DVRClientKitEvents_OnNotificationEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                aSinkHelper.m_dwCookie = aCookie;
                aSinkHelper.m_OnNotificationDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Locks, scans from index 0, and withdraws the first sink whose OnNotification delegate
        /// equals the handler.
        /// </summary>
        public void remove_OnNotification(_DVRClientKitEvents_OnNotificationEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnNotificationDelegate != null) && (aSink.m_OnNotificationDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            if (aCount > 1)
                                break;
                            // Reached with aCount equal to 1, which means the list has just become
                            // empty.
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnStoredStreamSample handler as its own advised sink with its own cookie.
        /// </summary>
        public void add_OnStoredStreamSample(_DVRClientKitEvents_OnStoredStreamSampleEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                aSinkHelper.m_dwCookie = aCookie;
                aSinkHelper.m_OnStoredStreamSampleDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Removal for OnStoredStreamSample. Sinks created for OnStoredStreamSample2 use a
        /// different field and are not matched.
        /// </summary>
        public void remove_OnStoredStreamSample(_DVRClientKitEvents_OnStoredStreamSampleEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnStoredStreamSampleDelegate != null) && (aSink.m_OnStoredStreamSampleDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise uses the cookie that the matching add stored on this sink.
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            if (aCount > 1)
                                break;
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers an OnMotionStarted handler. The lock is held across Init, Advise and the list
        /// insert.
        /// </summary>
        public void add_OnMotionStarted(_DVRClientKitEvents_OnMotionStartedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                aSinkHelper.m_dwCookie = aCookie;
                aSinkHelper.m_OnMotionStartedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Withdraws the first OnMotionStarted sink that holds an equal delegate. Nothing happens
        /// if the list is null or no sink matches.
        /// </summary>
        public void remove_OnMotionStarted(_DVRClientKitEvents_OnMotionStartedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnMotionStartedDelegate != null) && (aSink.m_OnMotionStartedDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            if (aCount > 1)
                                break;
                            // Clearing both fields after the release keeps them consistent: the
                            // connection point and the list are either both set or both null.
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnMotionStopped handler by advising a new sink and recording its cookie.
        /// </summary>
        public void add_OnMotionStopped(_DVRClientKitEvents_OnMotionStoppedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                aSinkHelper.m_dwCookie = aCookie;
                aSinkHelper.m_OnMotionStoppedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Same scan as the other remove_ methods, keyed on m_OnMotionStoppedDelegate.
        /// </summary>
        public void remove_OnMotionStopped(_DVRClientKitEvents_OnMotionStoppedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnMotionStoppedDelegate != null) && (aSink.m_OnMotionStoppedDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            // Example: if the list holds an OnMotionStopped sink and an OnSample
                            // sink, aCount is 2, so this removal stops here and the OnSample sink
                            // keeps receiving through the open connection point.
                            if (aCount > 1)
                                break;
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers an OnRecorderActivated handler on a new sink with its own cookie.
        /// </summary>
        public void add_OnRecorderActivated(_DVRClientKitEvents_OnRecorderActivatedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                aSinkHelper.m_dwCookie = aCookie;
                aSinkHelper.m_OnRecorderActivatedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Finds the OnRecorderActivated sink by delegate equality, then unadvises it and removes
        /// it from the list.
        /// </summary>
        public void remove_OnRecorderActivated(_DVRClientKitEvents_OnRecorderActivatedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnRecorderActivatedDelegate != null) && (aSink.m_OnRecorderActivatedDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            if (aCount > 1)
                                break;
                            // Only runs once no sinks of any event remain.
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers an OnRecorderDeactivated handler. Duplicate registrations each get their own
        /// sink and cookie.
        /// </summary>
        public void add_OnRecorderDeactivated(_DVRClientKitEvents_OnRecorderDeactivatedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                aSinkHelper.m_dwCookie = aCookie;
                aSinkHelper.m_OnRecorderDeactivatedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Withdraws one OnRecorderDeactivated registration per call, starting with the earliest in
        /// the list.
        /// </summary>
        public void remove_OnRecorderDeactivated(_DVRClientKitEvents_OnRecorderDeactivatedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnRecorderDeactivatedDelegate != null) && (aSink.m_OnRecorderDeactivatedDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            if (aCount > 1)
                                break;
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            // After this, m_aEventSinkHelpers is null, so a further remove_ call
                            // returns at the null check until something is added again.
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes an OnStoredStreamBuffering handler through a freshly advised sink.
        /// </summary>
        public void add_OnStoredStreamBuffering(_DVRClientKitEvents_OnStoredStreamBufferingEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                aSinkHelper.m_dwCookie = aCookie;
                aSinkHelper.m_OnStoredStreamBufferingDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Matching is on m_OnStoredStreamBufferingDelegate only. Other events' handlers, even
        /// equal delegates, are not touched.
        /// </summary>
        public void remove_OnStoredStreamBuffering(_DVRClientKitEvents_OnStoredStreamBufferingEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnStoredStreamBufferingDelegate != null) && (aSink.m_OnStoredStreamBufferingDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            // Whether to keep the connection point depends on the count before
                            // removal; see the traced case in remove_OnServerConnected.
                            if (aCount > 1)
                                break;
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnStoredStreamFinished handler, storing its cookie for the matching removal.
        /// </summary>
        public void add_OnStoredStreamFinished(_DVRClientKitEvents_OnStoredStreamFinishedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                aSinkHelper.m_dwCookie = aCookie;
                aSinkHelper.m_OnStoredStreamFinishedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Removes the earliest OnStoredStreamFinished sink whose delegate equals the handler, and
        /// unadvises it by its cookie.
        /// </summary>
        public void remove_OnStoredStreamFinished(_DVRClientKitEvents_OnStoredStreamFinishedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnStoredStreamFinishedDelegate != null) && (aSink.m_OnStoredStreamFinishedDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            if (aCount > 1)
                                break;
                            // Releases the wrapper only when IsComObject reports a COM object; a
                            // managed connection point object is simply dropped.
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers an OnStoredStreamError handler on its own sink.
        /// </summary>
        public void add_OnStoredStreamError(_DVRClientKitEvents_OnStoredStreamErrorEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                aSinkHelper.m_dwCookie = aCookie;
                aSinkHelper.m_OnStoredStreamErrorDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// The same single-match removal, keyed on m_OnStoredStreamErrorDelegate.
        /// </summary>
        public void remove_OnStoredStreamError(_DVRClientKitEvents_OnStoredStreamErrorEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnStoredStreamErrorDelegate != null) && (aSink.m_OnStoredStreamErrorDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            if (aCount > 1)
                                break;
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            // Resetting the list to null, rather than leaving it empty, is what
                            // lets the add_ path rebuild it through Init.
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnStoredStreamSample2 handler through a separately advised sink.
        /// </summary>
        public void add_OnStoredStreamSample2(_DVRClientKitEvents_OnStoredStreamSample2EventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                aSinkHelper.m_dwCookie = aCookie;
                aSinkHelper.m_OnStoredStreamSample2Delegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Withdraws one OnStoredStreamSample2 registration. OnStoredStreamSample handlers are kept
        /// in a different field and are not matched.
        /// </summary>
        public void remove_OnStoredStreamSample2(_DVRClientKitEvents_OnStoredStreamSample2EventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnStoredStreamSample2Delegate != null) && (aSink.m_OnStoredStreamSample2Delegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            // If other sinks remain, the loop ends here with the connection point
                            // still open.
                            if (aCount > 1)
                                break;
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers an OnMotion2 handler, separate from any OnMotion registration.
        /// </summary>
        public void add_OnMotion2(_DVRClientKitEvents_OnMotion2EventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                aSinkHelper.m_dwCookie = aCookie;
                aSinkHelper.m_OnMotion2Delegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Matches only on m_OnMotion2Delegate, so removing an OnMotion2 handler leaves OnMotion
        /// sinks untouched.
        /// </summary>
        public void remove_OnMotion2(_DVRClientKitEvents_OnMotion2EventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnMotion2Delegate != null) && (aSink.m_OnMotion2Delegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            if (aCount > 1)
                                break;
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            // The connection point and the list become null together and are
                            // recreated on the next add.
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnExportProgress handler by advising a new sink and recording it in the list.
        /// </summary>
        public void add_OnExportProgress(_DVRClientKitEvents_OnExportProgressEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                aSinkHelper.m_dwCookie = aCookie;
                aSinkHelper.m_OnExportProgressDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Single-match removal for OnExportProgress. Extra registrations of the same handler need
        /// one call each.
        /// </summary>
        public void remove_OnExportProgress(_DVRClientKitEvents_OnExportProgressEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnExportProgressDelegate != null) && (aSink.m_OnExportProgressDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            // The count taken before removal decides between keeping and releasing
                            // the connection point.
                            if (aCount > 1)
                                break;
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers an OnExportCompleted handler with its own cookie.
        /// </summary>
        public void add_OnExportCompleted(_DVRClientKitEvents_OnExportCompletedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                aSinkHelper.m_dwCookie = aCookie;
                aSinkHelper.m_OnExportCompletedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Unadvises and drops the first sink that carries an equal OnExportCompleted delegate.
        /// </summary>
        public void remove_OnExportCompleted(_DVRClientKitEvents_OnExportCompletedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnExportCompletedDelegate != null) && (aSink.m_OnExportCompletedDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            if (aCount > 1)
                                break;
                            // Teardown when the final sink of any event is gone.
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnAudioSample handler as a separate advised sink.
        /// </summary>
        public void add_OnAudioSample(_DVRClientKitEvents_OnAudioSampleEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                aSinkHelper.m_dwCookie = aCookie;
                aSinkHelper.m_OnAudioSampleDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Removes one OnAudioSample registration and does nothing if there is none.
        /// </summary>
        public void remove_OnAudioSample(_DVRClientKitEvents_OnAudioSampleEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnAudioSampleDelegate != null) && (aSink.m_OnAudioSampleDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            // Other sinks still depend on the connection point, so it stays open.
                            if (aCount > 1)
                                break;
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers an OnExternalEventsRequested handler through a newly advised sink.
        /// </summary>
        public void add_OnExternalEventsRequested(_DVRClientKitEvents_OnExternalEventsRequestedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                aSinkHelper.m_dwCookie = aCookie;
                aSinkHelper.m_OnExternalEventsRequestedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Finds the OnExternalEventsRequested sink by delegate equality and withdraws it.
        /// </summary>
        public void remove_OnExternalEventsRequested(_DVRClientKitEvents_OnExternalEventsRequestedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnExternalEventsRequestedDelegate != null) && (aSink.m_OnExternalEventsRequestedDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            if (aCount > 1)
                                break;
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            // Clears the shared state so that the next add_ call starts again from
                            // Init.
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OnExternalArchiveOpened handler, the last event this provider handles.
        /// </summary>
        public void add_OnExternalArchiveOpened(_DVRClientKitEvents_OnExternalArchiveOpenedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                _DVRClientKitEvents_SinkHelper aSinkHelper = new _DVRClientKitEvents_SinkHelper();
                Int32 aCookie;
                m_ConnectionPoint.Advise(aSinkHelper, out aCookie);
                aSinkHelper.m_dwCookie = aCookie;
                aSinkHelper.m_OnExternalArchiveOpenedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Removes the earliest OnExternalArchiveOpened registration matching the handler. A null
        /// list or no match leaves everything unchanged.
        /// </summary>
        public void remove_OnExternalArchiveOpened(_DVRClientKitEvents_OnExternalArchiveOpenedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    Int32 aCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount; i++) {
                        _DVRClientKitEvents_SinkHelper aSink = (_DVRClientKitEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSink.m_OnExternalArchiveOpenedDelegate != null) && (aSink.m_OnExternalArchiveOpenedDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            // Stops after this removal when other sinks remain. Only removing the
                            // final sink reaches the release below.
                            if (aCount > 1)
                                break;
                            // Releases the connection point wrapper once no sinks are left, so the
                            // source object no longer holds a connection from this provider.
                            if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
    }
}
