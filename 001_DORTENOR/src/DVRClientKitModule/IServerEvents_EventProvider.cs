/*
 * Connects .NET delegates to the COM IServerEvents connection point for seven events. Each add
 * method creates a fresh IServerEvents_SinkHelper and advises it on a connection point that is
 * found lazily through the container. It stores the returned cookie and the single handler in that
 * sink, then appends the sink to one shared list. Each remove method scans that list for the first
 * sink whose delegate for the same event equals the handler and unadvises it. When that sink was
 * the only one left, it also releases the connection point and drops the list. All fourteen add
 * and remove methods lock on the provider instance, so they run one at a time with respect to each
 * other.
 */
namespace DVRClientKitModule {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;

    internal sealed partial class IServerEvents_EventProvider : IServerEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and kept for the provider's lifetime, so Init can look the
        /// connection point up again after a teardown.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink per added handler, of any event kind. It is null before the first add and
        /// after the last removal, and the remove methods treat null as nothing to remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Init sets this together with the list, and the teardown branch of each remove clears
        /// both; the add methods test it to decide whether Init must run.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        void Init()
        {
            IConnectionPoint tmp;
            Guid g;

            // The byte array supplies, in Guid byte order, the interface identifier passed to
            // FindConnectionPoint; the returned point calls its sinks through that interface.
            g = new Guid(new byte[] { 236, 170, 216, 168, 46, 33, 13, 69,
              154, 152, 87, 245, 154, 162, 115, 66 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            m_ConnectionPoint = tmp;
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_OnConnecting(IServerEvents_OnConnectingEventHandler handler)
        {
            lock (this)
            {
                // Runs Init on first use or after a full teardown, so a provider can go through
                // any number of add/remove cycles.
                if (m_ConnectionPoint == null)
                    Init();

                IServerEvents_SinkHelper sinkHelper = new IServerEvents_SinkHelper();
                int cookie;
                // The cookie identifies this one registration and is the only key Unadvise accepts
                // later, which is why it is stored on the sink.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);

                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnConnectingDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_OnConnecting(IServerEvents_OnConnectingEventHandler handler)
        {
            lock (this)
            {
                // A remove before any add, or after a full teardown, returns here; a handler that
                // was never added makes the loop below run to the end without effect.
                if (m_aEventSinkHelpers == null)
                    return;

                int index = 0;
                int count = m_aEventSinkHelpers.Count;

                // At most one sink is removed per call; equal handlers added several times stay
                // advised until they are removed the same number of times.
                while (index < count)
                {
                    IServerEvents_SinkHelper sinkHelper = (IServerEvents_SinkHelper)(m_aEventSinkHelpers[index]);
                    if (sinkHelper.m_OnConnectingDelegate != null && (sinkHelper.m_OnConnectingDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        // count includes sinks for every event of this provider. For example, with
                        // one OnConnecting and one OnConnected sink, removing the OnConnecting one
                        // sees count 2 and keeps the connection point for the other.
                        if (count > 1)
                            break;

                        // ReleaseComObject drops the runtime callable wrapper's reference on the
                        // connection point; the IsComObject test skips it when the object is a
                        // plain managed one.
                        if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                    index++;
                }
            }
        }

        public void add_OnConnected(IServerEvents_OnConnectedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                IServerEvents_SinkHelper sinkHelper = new IServerEvents_SinkHelper();
                int cookie;
                // If Advise throws, the exception leaves through the lock before the sink is
                // listed, so no half-registered entry stays in the list; the connection point
                // stays cached.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);

                sinkHelper.m_dwCookie = cookie;
                // Only the OnConnected slot is set here, and that slot is what remove_OnConnected
                // matches on.
                sinkHelper.m_OnConnectedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_OnConnected(IServerEvents_OnConnectedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                int index = 0;
                int count = m_aEventSinkHelpers.Count;

                while (index < count)
                {
                    IServerEvents_SinkHelper sinkHelper = (IServerEvents_SinkHelper)(m_aEventSinkHelpers[index]);
                    // The null test skips sinks created by the other add methods, whose
                    // OnConnected slot this class never sets.
                    if (sinkHelper.m_OnConnectedDelegate != null && (sinkHelper.m_OnConnectedDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if (count > 1)
                            break;

                        if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                    index++;
                }
            }
        }

        public void add_OnDisconnecting(IServerEvents_OnDisconnectingEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                IServerEvents_SinkHelper sinkHelper = new IServerEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);

                sinkHelper.m_dwCookie = cookie;
                // As with every add, adding the same handler twice creates two independent sinks
                // with separate cookies.
                sinkHelper.m_OnDisconnectingDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_OnDisconnecting(IServerEvents_OnDisconnectingEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                int index = 0;
                int count = m_aEventSinkHelpers.Count;

                while (index < count)
                {
                    IServerEvents_SinkHelper sinkHelper = (IServerEvents_SinkHelper)(m_aEventSinkHelpers[index]);
                    // Delegate Equals compares target and method, so a new delegate built from the
                    // same instance method still matches the one added.
                    if (sinkHelper.m_OnDisconnectingDelegate != null && (sinkHelper.m_OnDisconnectingDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // RemoveAt runs before Unadvise, so if Unadvise throws, the sink is
                        // already gone from the list and its cookie is lost to later removes.
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if (count > 1)
                            break;

                        if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                    index++;
                }
            }
        }

        public void add_OnDisconnected(IServerEvents_OnDisconnectedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                IServerEvents_SinkHelper sinkHelper = new IServerEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);

                sinkHelper.m_dwCookie = cookie;
                // A null handler is accepted and stored, but no remove can find it again because
                // the match requires a non-null slot.
                sinkHelper.m_OnDisconnectedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_OnDisconnected(IServerEvents_OnDisconnectedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                int index = 0;
                int count = m_aEventSinkHelpers.Count;

                while (index < count)
                {
                    IServerEvents_SinkHelper sinkHelper = (IServerEvents_SinkHelper)(m_aEventSinkHelpers[index]);
                    if (sinkHelper.m_OnDisconnectedDelegate != null && (sinkHelper.m_OnDisconnectedDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if (count > 1)
                            break;

                        if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                    index++;
                }
            }
        }

        public void add_OnTitleChanged(IServerEvents_OnTitleChangedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                IServerEvents_SinkHelper sinkHelper = new IServerEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);

                sinkHelper.m_dwCookie = cookie;
                // The handler is stored after Advise has returned, under the same lock, so no
                // remove can see this sink before its slot is filled.
                sinkHelper.m_OnTitleChangedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_OnTitleChanged(IServerEvents_OnTitleChangedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                int index = 0;
                int count = m_aEventSinkHelpers.Count;

                while (index < count)
                {
                    IServerEvents_SinkHelper sinkHelper = (IServerEvents_SinkHelper)(m_aEventSinkHelpers[index]);
                    if (sinkHelper.m_OnTitleChangedDelegate != null && (sinkHelper.m_OnTitleChangedDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if (count > 1)
                            break;

                        if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                        // After this point m_ConnectionPoint is null, so the next add of any event
                        // reruns Init and obtains the connection point from the container again.
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                    index++;
                }
            }
        }

        public void add_OnLiveStreamsAndGroupsFetched(IServerEvents_OnLiveStreamsAndGroupsFetchedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                IServerEvents_SinkHelper sinkHelper = new IServerEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);

                sinkHelper.m_dwCookie = cookie;
                // Each event kind keeps to its own slot, so the list may hold sinks for several
                // events mixed in the order they were added.
                sinkHelper.m_OnLiveStreamsAndGroupsFetchedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_OnLiveStreamsAndGroupsFetched(IServerEvents_OnLiveStreamsAndGroupsFetchedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                int index = 0;
                int count = m_aEventSinkHelpers.Count;

                while (index < count)
                {
                    IServerEvents_SinkHelper sinkHelper = (IServerEvents_SinkHelper)(m_aEventSinkHelpers[index]);
                    // Scanning runs in list order, so among equal handlers the one registered
                    // earliest is removed first.
                    if (sinkHelper.m_OnLiveStreamsAndGroupsFetchedDelegate != null && (sinkHelper.m_OnLiveStreamsAndGroupsFetchedDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if (count > 1)
                            break;

                        if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                    index++;
                }
            }
        }

        public void add_OnArchiveStreamsAndGroupsFetched(IServerEvents_OnArchiveStreamsAndGroupsFetchedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                IServerEvents_SinkHelper sinkHelper = new IServerEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);

                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnArchiveStreamsAndGroupsFetchedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_OnArchiveStreamsAndGroupsFetched(IServerEvents_OnArchiveStreamsAndGroupsFetchedEventHandler handler)
        {
            lock (this)
            {
                // Like the other removes, this leaves state unchanged when nothing has been added
                // since the last teardown.
                if (m_aEventSinkHelpers == null)
                    return;

                int index = 0;
                int count = m_aEventSinkHelpers.Count;

                while (index < count)
                {
                    IServerEvents_SinkHelper sinkHelper = (IServerEvents_SinkHelper)(m_aEventSinkHelpers[index]);
                    if (sinkHelper.m_OnArchiveStreamsAndGroupsFetchedDelegate != null && (sinkHelper.m_OnArchiveStreamsAndGroupsFetchedDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if (count > 1)
                            break;

                        // This branch is reached only when the removed sink was the last one in
                        // the list, whichever event it served.
                        if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// The constructor only keeps the container; the connection point lookup waits until the
        /// first add.
        /// </summary>
        public IServerEvents_EventProvider(Object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            // Calls the non-public Finalize through reflection and then suppresses finalization,
            // so the runtime does not run that cleanup again.
            typeof(IServerEvents_EventProvider).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
