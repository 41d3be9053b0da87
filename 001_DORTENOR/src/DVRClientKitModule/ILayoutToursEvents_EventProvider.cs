/*
 * Bridges the COM ILayoutToursEvents connection point to .NET delegates. A sink helper implements
 * the event interface and forwards each callback to the delegate it holds. The event provider
 * wraps the source object's connection point container. For each added handler it creates one
 * sink, advises it on the connection point and keeps it in a list together with its cookie.
 * Removing a handler unadvises the matching sink, and when no sinks are left the connection point
 * is released, so the next add looks it up again. All adds and removes lock on the provider
 * instance.
 */
namespace DVRClientKitModule {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;

    /// <summary>
    /// COM-visible with no generated class interface and hidden from type library browsers, so the
    /// connection point reaches the sink only through the ILayoutToursEvents interface it
    /// implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(true)]
    public sealed class ILayoutToursEvents_SinkHelper : DVRClientKitModule.ILayoutToursEvents
    {
        /// <summary>
        /// Advise cookie for this sink, written by the provider after registration and handed back
        /// to Unadvise on removal; it is zero until then.
        /// </summary>
        public int m_dwCookie;
        public ILayoutToursEvents_OnChangedEventHandler m_OnChangedDelegate;
        public ILayoutToursEvents_OnActivatingEventHandler m_OnActivatingDelegate;

        /// <summary>
        /// The provider fills only one delegate per sink, so a sink created for OnActivating drops
        /// OnChanged calls at this null check.
        /// </summary>
        public void OnChanged() {
            if (m_OnChangedDelegate != null) {
                m_OnChangedDelegate();
                return;
            }
        }
        
        public void OnActivating(CLayoutTour layoutTour) {
            if (m_OnActivatingDelegate != null) {
                m_OnActivatingDelegate(layoutTour);
                return;
            }
        }
        
        /// <summary>
        /// Internal, so only this assembly creates sinks; with both delegates null, a fresh sink
        /// ignores every callback until one is assigned.
        /// </summary>
        internal ILayoutToursEvents_SinkHelper() {
            m_dwCookie = 0;
            m_OnChangedDelegate = null;
            m_OnActivatingDelegate = null;
        }
    }

    internal sealed partial class ILayoutToursEvents_EventProvider : ILayoutToursEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Needs the container set by the constructor, and runs only while no connection point is
        /// held; it also starts a fresh, empty sink list.
        /// </summary>
        void Init()
        {
            IConnectionPoint tmp;
            Guid g;

            g = new Guid(new byte[] { 73, 202, 143, 69, 126, 84, 41, 78,
              156, 10, 107, 116, 227, 0, 243, 131 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            m_ConnectionPoint = tmp;
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_OnChanged(ILayoutToursEvents_OnChangedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                ILayoutToursEvents_SinkHelper sinkHelper = new ILayoutToursEvents_SinkHelper();
                int cookie;
                // Advise runs before the delegate is stored, so a callback arriving in between
                // reaches a null delegate and is dropped.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);

                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnChangedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_OnChanged(ILayoutToursEvents_OnChangedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                int index = 0;
                int count = m_aEventSinkHelpers.Count;

                while (index < count)
                {
                    ILayoutToursEvents_SinkHelper sinkHelper = (ILayoutToursEvents_SinkHelper)(m_aEventSinkHelpers[index]);
                    // Delegate equality matches the same method on the same target, so the first
                    // sink holding that handler is the one removed; a handler added twice needs
                    // two removals.
                    if (sinkHelper.m_OnChangedDelegate != null && (sinkHelper.m_OnChangedDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        // count was read before RemoveAt and covers sinks of both events. Example:
                        // with A and B added, removing A sees count 2 and stops, leaving B
                        // advised; removing B then sees count 1 and falls through to release the
                        // connection point.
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

        public void add_OnActivating(ILayoutToursEvents_OnActivatingEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                ILayoutToursEvents_SinkHelper sinkHelper = new ILayoutToursEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);

                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnActivatingDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_OnActivating(ILayoutToursEvents_OnActivatingEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                int index = 0;
                int count = m_aEventSinkHelpers.Count;

                while (index < count)
                {
                    ILayoutToursEvents_SinkHelper sinkHelper = (ILayoutToursEvents_SinkHelper)(m_aEventSinkHelpers[index]);
                    if (sinkHelper.m_OnActivatingDelegate != null && (sinkHelper.m_OnActivatingDelegate.Equals(handler) == true))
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

        /// <summary>
        /// The cast throws InvalidCastException if the object does not support
        /// IConnectionPointContainer; nothing is advised until the first add.
        /// </summary>
        public ILayoutToursEvents_EventProvider(Object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            // Runs the instance's non-public Finalize through reflection, then suppresses
            // finalization so the runtime does not run it a second time.
            typeof(ILayoutToursEvents_EventProvider).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
