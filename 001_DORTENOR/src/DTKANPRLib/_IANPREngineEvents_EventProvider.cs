/*
 * Connects .NET handlers for FrameProcessingCompleted to a COM connection point, and disconnects
 * them. The constructor only stores the container; Init creates the connection point and the sink
 * list on the first add. Each add advises a new _IANPREngineEvents_SinkHelper and keeps it with
 * its cookie. Each remove unadvises one matching sink, and removing the last sink releases the
 * point so a later add reconnects. Add and remove both lock on the instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace DTKANPRLib
{
    internal sealed partial class _IANPREngineEvents_EventProvider : _IANPREngineEvents_Event, IDisposable
    {
        /// <summary>
        /// Set by the constructor and read only by Init.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink per successful add, in add order; null before Init and again after the last
        /// sink is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected: add runs Init when it sees null, and the final remove resets
        /// it to null.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the IID built below and starts an empty sink list;
        /// this must happen before any Advise. A failing lookup surfaces as an exception.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ppCP = null;
            Guid riid = new Guid(new byte[]
            {
                151,
                109,
                172,
                80,
                138,
                166,
                208,
                79,
                170,
                239,
                180,
                7,
                33,
                124,
                197,
                128
            });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_FrameProcessingCompleted(_IANPREngineEvents_FrameProcessingCompletedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // A new sink per call, so adding one delegate twice gives two sinks and two
                // callbacks per event.
                _IANPREngineEvents_SinkHelper _IANPREngineEvents_SinkHelper = new _IANPREngineEvents_SinkHelper();
                int dwCookie;
                // The returned cookie is kept for Unadvise; if Advise throws, the sink never
                // reaches the list.
                this.m_ConnectionPoint.Advise(_IANPREngineEvents_SinkHelper, out dwCookie);
                _IANPREngineEvents_SinkHelper.m_dwCookie = dwCookie;
                _IANPREngineEvents_SinkHelper.m_FrameProcessingCompletedDelegate = handler;
                this.m_aEventSinkHelpers.Add(_IANPREngineEvents_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_FrameProcessingCompleted(_IANPREngineEvents_FrameProcessingCompletedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // Read before RemoveAt, so count > 1 below means another sink stays connected.
                    int count = this.m_aEventSinkHelpers.Count;
                    int num = 0;
                    if (num < count)
                    {
                        while (true)
                        {
                            _IANPREngineEvents_SinkHelper _IANPREngineEvents_SinkHelper = (_IANPREngineEvents_SinkHelper)this.m_aEventSinkHelpers[num];
                            // Delegate.Equals compares method and target; only the first match is
                            // removed, and a sink holding a null delegate never matches.
                            if (_IANPREngineEvents_SinkHelper.m_FrameProcessingCompletedDelegate != null && _IANPREngineEvents_SinkHelper.m_FrameProcessingCompletedDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(num);
                                this.m_ConnectionPoint.Unadvise(_IANPREngineEvents_SinkHelper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                // Count was 1, so the list is now empty: release the point and
                                // clear both fields so the next add calls Init.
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
        /// Throws InvalidCastException unless container implements IConnectionPointContainer;
        /// nothing connects here.
        /// </summary>
        public _IANPREngineEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            // Invokes this type's non-public Finalize through reflection, then suppresses
            // finalization so it does not run again.
            typeof(_IANPREngineEvents_EventProvider).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
