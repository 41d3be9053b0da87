/*
 * Connects COM connection-point events to .NET delegates for two event interfaces.
 * _CkPtzComponentEvents_EventProvider is given an object that must implement
 * IConnectionPointContainer, and it looks up one connection point on the first subscription. Each
 * OnError handler that is added gets its own _CkPtzComponentEvents_SinkHelper, which is registered
 * with Advise and kept in a list with its cookie. When the COM source calls OnError on a helper,
 * the helper forwards the call to its stored delegate. Removing the last handler, or calling
 * Dispose, releases the connection point, so a later add starts over.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System;
using System.Collections;

namespace DVRClientKitModule
{
    /// <summary>
    /// COM-visible sink passed to IConnectionPoint.Advise; ClassInterfaceType.None exposes only the
    /// implemented _CkPtzComponentEvents interface to COM.
    /// </summary>
    [ComVisible(true)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _CkPtzComponentEvents_SinkHelper : _CkPtzComponentEvents
    {
        /// <summary>
        /// Set by the provider after Advise, and compared by remove_OnError to find which helper to
        /// unadvise.
        /// </summary>
        public _CkPtzComponentEvents_OnErrorEventHandler m_OnErrorDelegate;
        /// <summary>
        /// Cookie returned by Advise, which the provider later hands back to Unadvise.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// If no delegate is stored the event is dropped without error; otherwise hResult is passed
        /// through unchanged.
        /// </summary>
        public void OnError(int hResult)
        {
            if(this.m_OnErrorDelegate != null)
            {
                this.m_OnErrorDelegate(hResult);
                return;
            }
        }

        internal _CkPtzComponentEvents_SinkHelper() 
        {
            this.m_dwCookie = 0;
            this.m_OnErrorDelegate = null;
        }
    }

    /// <summary>
    /// Lock-protected registry of OnError subscriptions on one COM event source. The connection
    /// point and helper list are both set by Init, and both are null before the first add and after
    /// the last removal or Dispose.
    /// </summary>
    internal sealed class _CkPtzComponentEvents_EventProvider : _CkPtzComponentEvents_Event, IDisposable
    {
        /// <summary>
        /// Kept for the provider's lifetime so Init can run again after the connection point has
        /// been released.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not yet initialized or already released; add_OnError tests this field to
        /// decide whether Init must run.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        private void Init()
        {
            IConnectionPoint tmp;
            // Interface ID of the event interface whose connection point is requested, built with
            // Guid's byte-array constructor.
            var riid = new Guid(new byte[] { 0x7f, 0x76, 0xd2, 0x76, 0x52, 0x4d, 0x5e, 0x4c, 0x87, 0x1a, 0x52, 0x62, 0x2f, 0xb1, 0xdc, 0x33 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out tmp);
            this.m_ConnectionPoint = tmp;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_OnError(_CkPtzComponentEvents_OnErrorEventHandler cb)
        {
            // Add, remove and Dispose all lock on this instance, so two threads never change the
            // list and the connection point at once.
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                    this.Init();
                var helper = new DVRClientKitModule._CkPtzComponentEvents_SinkHelper();
                int cookie = 0;
                // If Advise throws, the helper is never recorded, and the finally block still
                // releases the lock.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The delegate is assigned after Advise, so an OnError raised in between reaches a
                // helper whose delegate is null and is ignored.
                helper.m_OnErrorDelegate = cb;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unregisters only the first helper whose delegate equals cb, so a delegate added twice
        /// needs two removals. Example with helpers [A, B] and cb = B: count is 2, num 0 misses,
        /// num 1 matches, B is unadvised, and the count &gt; 1 break keeps the connection point for
        /// A.
        /// </summary>
        public void remove_OnError(_CkPtzComponentEvents_OnErrorEventHandler cb)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // Count is read before removal; it is 1 exactly when the matched helper was
                    // the only one.
                    int count = this.m_aEventSinkHelpers.Count;
                    int num = 0;
                    if (0 < count)
                        while (true)
                        {
                            var helper = (_CkPtzComponentEvents_SinkHelper)this.m_aEventSinkHelpers[num];
                            if (helper.m_OnErrorDelegate != null && helper.m_OnErrorDelegate.Equals(cb))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(num);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1)
                                    break;
                                // The last subscriber is gone, so the COM reference is released
                                // and both fields are cleared; the next add_OnError then runs Init
                                // again.
                                if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            num += 1;
                            if (num >= count)
                                break;
                        }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public _CkPtzComponentEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException when container lacks IConnectionPointContainer,
            // so a wrong source fails at construction.
            this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            Monitor.Enter(this);
            try
            {
                // Null means nothing is advised, which also makes a repeated Dispose do nothing.
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_CkPtzComponentEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink for IServerEvents with the same COM attributes as the PTZ helper. Each of its seven
    /// callbacks forwards to its own delegate field when that field is set, and otherwise does
    /// nothing.
    /// </summary>
    [ComVisible(true), TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class IServerEvents_SinkHelper : IServerEvents
    {
        public int m_dwCookie;
        public IServerEvents_OnConnectingEventHandler m_OnConnectingDelegate;
        public IServerEvents_OnConnectedEventHandler m_OnConnectedDelegate;
        public IServerEvents_OnDisconnectingEventHandler m_OnDisconnectingDelegate;
        public IServerEvents_OnDisconnectedEventHandler m_OnDisconnectedDelegate;
        public IServerEvents_OnTitleChangedEventHandler m_OnTitleChangedDelegate;
        public IServerEvents_OnLiveStreamsAndGroupsFetchedEventHandler m_OnLiveStreamsAndGroupsFetchedDelegate;
        public IServerEvents_OnArchiveStreamsAndGroupsFetchedEventHandler m_OnArchiveStreamsAndGroupsFetchedDelegate;

        public void OnConnecting()
        {
            if(this.m_OnConnectingDelegate != null)
            {
                this.m_OnConnectingDelegate();
                return;
            }
        }

        public void OnConnected()
        {
            if(this.m_OnConnectedDelegate != null)
            {
                this.m_OnConnectedDelegate();
                return;
            }
        }

        /// <summary>
        /// nCloseCode is forwarded unchanged, and so is the argument of OnDisconnected below.
        /// </summary>
        public void OnDisconnecting(int nCloseCode)
        {
            if(this.m_OnDisconnectingDelegate != null)
            {
                this.m_OnDisconnectingDelegate(nCloseCode);
                return;
            }
        }

        public void OnDisconnected(int nCloseCode)
        {
            if(this.m_OnDisconnectedDelegate != null)
            {
                this.m_OnDisconnectedDelegate(nCloseCode);
                return;
            }
        }

        public void OnTitleChanged()
        {
            if(this.m_OnTitleChangedDelegate != null)
            {
                this.m_OnTitleChangedDelegate();
                return;
            }
        }

        /// <summary>
        /// dwError is forwarded unchanged; this helper attaches no meaning to it.
        /// </summary>
        public void OnLiveStreamsAndGroupsFetched(int dwError)
        {
            if(this.m_OnLiveStreamsAndGroupsFetchedDelegate != null)
            {
                this.m_OnLiveStreamsAndGroupsFetchedDelegate(dwError);
                return;
            }
        }

        public void OnArchiveStreamsAndGroupsFetched(int dwError)
        {
            if(this.m_OnArchiveStreamsAndGroupsFetchedDelegate != null)
            {
                this.m_OnArchiveStreamsAndGroupsFetchedDelegate(dwError);
                return;
            }
        }

        /// <summary>
        /// All seven delegates start null, so a helper whose fields are never assigned ignores
        /// every event.
        /// </summary>
        internal IServerEvents_SinkHelper() 
        {
            this.m_dwCookie = 0;
            this.m_OnConnectingDelegate = null;
            this.m_OnConnectedDelegate = null;
            this.m_OnDisconnectingDelegate = null;
            this.m_OnDisconnectedDelegate = null;
            this.m_OnTitleChangedDelegate = null;
            this.m_OnLiveStreamsAndGroupsFetchedDelegate = null;
            this.m_OnArchiveStreamsAndGroupsFetchedDelegate = null;
        }
    }
}
