/*
 * Bridges six .NET events, OnFilenameChanged, OnDirtyChanged, OnInitialized, OnWritingToFile,
 * OnAlertingLiveStream and OnEvent, to a single COM connection point. Each add method lazily runs
 * Init, advises a fresh IDocumentEvents_SinkHelper that carries that event's delegate, and records
 * the sink with its cookie. Each remove method unadvises the first sink whose delegate field for
 * that event equals the handler. All six events share one sink list and one connection point, so
 * the point is released only when the last sink of any event goes, and a later add of any event
 * reconnects. Every add and remove runs under the lock on this instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace DVRClientKitModule
{
    internal sealed partial class IDocumentEvents_EventProvider : IDocumentEvents_Event, IDisposable
    {
        /// <summary>
        /// Stored by the constructor and used only by Init.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Shared by all six events, with one entry per add call whatever the event. It is null
        /// before Init and after the final removal, and each remove treats null as nothing to
        /// remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add of any event; the remove that empties the list releases it and
        /// sets it back to null.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the connection point for the source interface whose IID is built from the bytes
        /// below, then starts a new empty sink list. A failed lookup surfaces as an exception, the
        /// lock is still released by the caller's finally, and the next add tries again.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ppCP = null;
            Guid riid = new Guid(new byte[]
            {
                252,
                74,
                75,
                113,
                188,
                3,
                15,
                71,
                131,
                162,
                224,
                232,
                244,
                73,
                115,
                131
            });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes handler to OnFilenameChanged in three steps: connect lazily, advise a new
        /// sink, record it. The lock stops two concurrent first adds from both running Init.
        /// </summary>
        public void add_OnFilenameChanged(IDocumentEvents_OnFilenameChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // True on the first add of any event, or on the first add after everything was
                // removed.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Only the OnFilenameChanged delegate field is assigned on this new sink.
                IDocumentEvents_SinkHelper iDocumentEvents_SinkHelper = new IDocumentEvents_SinkHelper();
                int dwCookie;
                // The cookie is written to the sink only after Advise returns; if Advise throws,
                // the sink is neither stored nor removable later.
                this.m_ConnectionPoint.Advise(iDocumentEvents_SinkHelper, out dwCookie);
                iDocumentEvents_SinkHelper.m_dwCookie = dwCookie;
                iDocumentEvents_SinkHelper.m_OnFilenameChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(iDocumentEvents_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one registration of handler from OnFilenameChanged. With no list, or with
        /// no matching sink, it returns without change; a handler added twice needs two calls.
        /// </summary>
        public void remove_OnFilenameChanged(IDocumentEvents_OnFilenameChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // Counts the sinks of all events, read before removal. Example: one
                    // OnFilenameChanged sink and one OnDirtyChanged sink give 2, so removing this
                    // handler keeps the connection point.
                    int count = this.m_aEventSinkHelpers.Count;
                    int num = 0;
                    if (num < count)
                    {
                        while (true)
                        {
                            IDocumentEvents_SinkHelper iDocumentEvents_SinkHelper = (IDocumentEvents_SinkHelper)this.m_aEventSinkHelpers[num];
                            // Delegate.Equals matches the same method on the same target, so a
                            // delegate for the same method on another instance does not match.
                            if (iDocumentEvents_SinkHelper.m_OnFilenameChangedDelegate != null && iDocumentEvents_SinkHelper.m_OnFilenameChangedDelegate.Equals(handler))
                            {
                                // The entry leaves the list before Unadvise, so if Unadvise
                                // throws, the sink is already gone from the list.
                                this.m_aEventSinkHelpers.RemoveAt(num);
                                this.m_ConnectionPoint.Unadvise(iDocumentEvents_SinkHelper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                // Reached only when this was the sole sink: release the point and
                                // clear both fields so the next add of any event calls Init.
                                if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            else
                            {
                                if (++num >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers handler for OnDirtyChanged. The order is connect, Advise, record, because
        /// Advise needs the point and the list exists only after Init.
        /// </summary>
        public void add_OnDirtyChanged(IDocumentEvents_OnDirtyChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // A new sink on each call: adding one handler three times gives three sinks, three
                // cookies and three entries in the shared list.
                IDocumentEvents_SinkHelper iDocumentEvents_SinkHelper = new IDocumentEvents_SinkHelper();
                int dwCookie;
                this.m_ConnectionPoint.Advise(iDocumentEvents_SinkHelper, out dwCookie);
                iDocumentEvents_SinkHelper.m_dwCookie = dwCookie;
                iDocumentEvents_SinkHelper.m_OnDirtyChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(iDocumentEvents_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes at most one OnDirtyChanged registration per call, scanning the shared list from
        /// the front.
        /// </summary>
        public void remove_OnDirtyChanged(IDocumentEvents_OnDirtyChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int num = 0;
                    // An empty but non-null list means no sink was stored since the last Init, so
                    // the loop is skipped.
                    if (num < count)
                    {
                        while (true)
                        {
                            IDocumentEvents_SinkHelper iDocumentEvents_SinkHelper = (IDocumentEvents_SinkHelper)this.m_aEventSinkHelpers[num];
                            if (iDocumentEvents_SinkHelper.m_OnDirtyChangedDelegate != null && iDocumentEvents_SinkHelper.m_OnDirtyChangedDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(num);
                                // count > 1 tests the size before RemoveAt. With count 3, two
                                // sinks remain and the point stays; with count 1, the list is now
                                // empty.
                                this.m_ConnectionPoint.Unadvise(iDocumentEvents_SinkHelper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            else
                            {
                                // Moves to the next sink; after the last index the loop ends
                                // without any change.
                                if (++num >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers handler for OnInitialized. All work runs under the instance lock, which
        /// finally releases even if Init or Advise throws.
        /// </summary>
        public void add_OnInitialized(IDocumentEvents_OnInitializedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IDocumentEvents_SinkHelper iDocumentEvents_SinkHelper = new IDocumentEvents_SinkHelper();
                int dwCookie;
                this.m_ConnectionPoint.Advise(iDocumentEvents_SinkHelper, out dwCookie);
                iDocumentEvents_SinkHelper.m_dwCookie = dwCookie;
                iDocumentEvents_SinkHelper.m_OnInitializedDelegate = handler;
                // Added last, so a sink whose Advise threw is never in the list.
                this.m_aEventSinkHelpers.Add(iDocumentEvents_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unadvises the first sink whose OnInitialized delegate equals handler, using the cookie
        /// saved when it was added.
        /// </summary>
        public void remove_OnInitialized(IDocumentEvents_OnInitializedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int num = 0;
                    if (num < count)
                    {
                        while (true)
                        {
                            IDocumentEvents_SinkHelper iDocumentEvents_SinkHelper = (IDocumentEvents_SinkHelper)this.m_aEventSinkHelpers[num];
                            // A sink whose field is null, such as one added with a null handler,
                            // is never matched and stays advised.
                            if (iDocumentEvents_SinkHelper.m_OnInitializedDelegate != null && iDocumentEvents_SinkHelper.m_OnInitializedDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(num);
                                this.m_ConnectionPoint.Unadvise(iDocumentEvents_SinkHelper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                // IsComObject guards ReleaseComObject, which accepts only COM
                                // objects. The field is cleared afterwards so the released point
                                // is not used again.
                                if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            else
                            {
                                if (++num >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers handler for OnWritingToFile. The connection point and list are shared with the
        /// other five events, so no reconnect happens when another event's handler is already
        /// attached.
        /// </summary>
        public void add_OnWritingToFile(IDocumentEvents_OnWritingToFileEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IDocumentEvents_SinkHelper iDocumentEvents_SinkHelper = new IDocumentEvents_SinkHelper();
                int dwCookie;
                // With two sinks already stored, this Advise yields a new cookie and the list
                // grows to 3.
                this.m_ConnectionPoint.Advise(iDocumentEvents_SinkHelper, out dwCookie);
                iDocumentEvents_SinkHelper.m_dwCookie = dwCookie;
                iDocumentEvents_SinkHelper.m_OnWritingToFileDelegate = handler;
                this.m_aEventSinkHelpers.Add(iDocumentEvents_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one OnWritingToFile registration; removing a handler that is no longer
        /// present does nothing.
        /// </summary>
        public void remove_OnWritingToFile(IDocumentEvents_OnWritingToFileEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // If this is the only sink, count is 1: the match is removed, the count > 1
                    // test fails and the provider disconnects.
                    int count = this.m_aEventSinkHelpers.Count;
                    int num = 0;
                    if (num < count)
                    {
                        while (true)
                        {
                            IDocumentEvents_SinkHelper iDocumentEvents_SinkHelper = (IDocumentEvents_SinkHelper)this.m_aEventSinkHelpers[num];
                            if (iDocumentEvents_SinkHelper.m_OnWritingToFileDelegate != null && iDocumentEvents_SinkHelper.m_OnWritingToFileDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(num);
                                // Unadvise tells the source to stop calling this sink, identified
                                // by the cookie Advise returned for it.
                                this.m_ConnectionPoint.Unadvise(iDocumentEvents_SinkHelper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            else
                            {
                                if (++num >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers handler for OnAlertingLiveStream. If a final removal cleared the fields, Init
        /// rebuilds the point and the list before Advise.
        /// </summary>
        public void add_OnAlertingLiveStream(IDocumentEvents_OnAlertingLiveStreamEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IDocumentEvents_SinkHelper iDocumentEvents_SinkHelper = new IDocumentEvents_SinkHelper();
                int dwCookie;
                this.m_ConnectionPoint.Advise(iDocumentEvents_SinkHelper, out dwCookie);
                iDocumentEvents_SinkHelper.m_dwCookie = dwCookie;
                iDocumentEvents_SinkHelper.m_OnAlertingLiveStreamDelegate = handler;
                this.m_aEventSinkHelpers.Add(iDocumentEvents_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches one OnAlertingLiveStream handler. The lock keeps a concurrent add from seeing
        /// the point and list half cleared.
        /// </summary>
        public void remove_OnAlertingLiveStream(IDocumentEvents_OnAlertingLiveStreamEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int num = 0;
                    if (num < count)
                    {
                        while (true)
                        {
                            IDocumentEvents_SinkHelper iDocumentEvents_SinkHelper = (IDocumentEvents_SinkHelper)this.m_aEventSinkHelpers[num];
                            // Only this event's delegate field is compared, and the match uses
                            // Delegate.Equals rather than reference identity.
                            if (iDocumentEvents_SinkHelper.m_OnAlertingLiveStreamDelegate != null && iDocumentEvents_SinkHelper.m_OnAlertingLiveStreamDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(num);
                                this.m_ConnectionPoint.Unadvise(iDocumentEvents_SinkHelper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            else
                            {
                                if (++num >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers handler for OnEvent with the same lazy connect and per-call sink as the other
        /// add methods.
        /// </summary>
        public void add_OnEvent(IDocumentEvents_OnEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IDocumentEvents_SinkHelper iDocumentEvents_SinkHelper = new IDocumentEvents_SinkHelper();
                int dwCookie;
                this.m_ConnectionPoint.Advise(iDocumentEvents_SinkHelper, out dwCookie);
                iDocumentEvents_SinkHelper.m_dwCookie = dwCookie;
                iDocumentEvents_SinkHelper.m_OnEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(iDocumentEvents_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first OnEvent registration matching handler, and disconnects when it was the
        /// last sink of any event.
        /// </summary>
        public void remove_OnEvent(IDocumentEvents_OnEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int num = 0;
                    if (num < count)
                    {
                        while (true)
                        {
                            IDocumentEvents_SinkHelper iDocumentEvents_SinkHelper = (IDocumentEvents_SinkHelper)this.m_aEventSinkHelpers[num];
                            if (iDocumentEvents_SinkHelper.m_OnEventDelegate != null && iDocumentEvents_SinkHelper.m_OnEventDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(num);
                                this.m_ConnectionPoint.Unadvise(iDocumentEvents_SinkHelper.m_dwCookie);
                                // Example: sinks for OnEvent and OnFilenameChanged give count 2.
                                // Removing the OnEvent one breaks here, and the OnFilenameChanged
                                // sink remains advised.
                                if (count > 1)
                                {
                                    break;
                                }
                                if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            else
                            {
                                if (++num >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Throws InvalidCastException unless container implements IConnectionPointContainer; no
        /// COM call is made until the first add.
        /// </summary>
        public IDocumentEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            // Runs this type's non-public instance Finalize via reflection, then suppresses
            // finalization so the collector does not run it again.
            typeof(IDocumentEvents_EventProvider).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
