/*
 * Bridges COM connection-point events to .NET delegates. _ScreenEvents_SinkHelper is a COM-visible
 * object that implements _ScreenEvents. Each of its callbacks checks one delegate field and, when
 * that field is set, forwards the arguments unchanged. IScreenEventsEx_EventProvider wraps an
 * IConnectionPointContainer: an add_ call finds the connection point if none is held, then creates
 * a new IScreenEventsEx_SinkHelper, advises it, and stores the returned cookie and the handler in
 * it and in a list. Each remove_ call unadvises the first helper holding an equal handler; when
 * that was the last helper, it releases the connection point so a later add_ starts over. All add_
 * and remove_ calls lock on the provider instance.
 */
namespace DVRClientTools
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// ClassInterfaceType.None exposes to COM only the _ScreenEvents interface this class
    /// implements, so the event source calls back through that interface alone; FHidden keeps the
    /// type out of type-library browsing.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(true)]
    public sealed class _ScreenEvents_SinkHelper : _ScreenEvents
    {
        /// <summary>
        /// One delegate slot per event. A slot left unassigned makes the matching callback a no-op,
        /// so a helper can carry just the handlers it needs.
        /// </summary>
        public _ScreenEvents_ClickEventHandler m_ClickDelegate;
        public _ScreenEvents_DblClickEventHandler m_DblClickDelegate;
        public _ScreenEvents_KeyDownEventHandler m_KeyDownDelegate;
        public _ScreenEvents_KeyPressEventHandler m_KeyPressDelegate;
        public _ScreenEvents_KeyUpEventHandler m_KeyUpDelegate;
        public _ScreenEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _ScreenEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _ScreenEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _ScreenEvents_ChangingMediaTypeEventHandler m_ChangingMediaTypeDelegate;
        public _ScreenEvents_MediaTypeChangeCompletedEventHandler m_MediaTypeChangeCompletedDelegate;
        public _ScreenEvents_ErrorEventHandler m_ErrorDelegate;
        public _ScreenEvents_GotFocus2EventHandler m_GotFocus2Delegate;
        public _ScreenEvents_LostFocus2EventHandler m_LostFocus2Delegate;
        public _ScreenEvents_MouseWheelEventHandler m_MouseWheelDelegate;
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this helper; Unadvise needs exactly this
        /// value, so it must stay with the helper that was advised.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Starts with cookie 0 and every delegate null, so no callback forwards anything until a
        /// delegate is assigned; internal, so instances come only from this assembly.
        /// </summary>
        internal _ScreenEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ClickDelegate = null;
            this.m_DblClickDelegate = null;
            this.m_KeyDownDelegate = null;
            this.m_KeyPressDelegate = null;
            this.m_KeyUpDelegate = null;
            this.m_MouseDownDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_MouseUpDelegate = null;
            this.m_ChangingMediaTypeDelegate = null;
            this.m_MediaTypeChangeCompletedDelegate = null;
            this.m_ErrorDelegate = null;
            this.m_GotFocus2Delegate = null;
            this.m_LostFocus2Delegate = null;
            this.m_MouseWheelDelegate = null;
        }

        /// <summary>
        /// Every callback below has the same shape: test the delegate field, then invoke it with
        /// the COM arguments as received. Exceptions thrown by the delegate are not caught here.
        /// </summary>
        public void Click()
        {
            if (this.m_ClickDelegate != null)
            {
                this.m_ClickDelegate();
            }
        }

        /// <summary>
        /// Takes no arguments; only the presence of the delegate decides whether anything runs.
        /// </summary>
        public void ChangingMediaType()
        {
            if (this.m_ChangingMediaTypeDelegate != null)
            {
                this.m_ChangingMediaTypeDelegate();
            }
        }

        public void DblClick()
        {
            if (this.m_DblClickDelegate != null)
            {
                this.m_DblClickDelegate();
            }
        }

        /// <summary>
        /// hr is forwarded as the raw int it arrives as; no HRESULT translation or exception
        /// mapping happens here.
        /// </summary>
        public void Error(int hr)
        {
            if (this.m_ErrorDelegate != null)
            {
                this.m_ErrorDelegate(hr);
            }
        }

        public void GotFocus2()
        {
            if (this.m_GotFocus2Delegate != null)
            {
                this.m_GotFocus2Delegate();
            }
        }

        /// <summary>
        /// nChar and nFlags reach the delegate exactly as received; KeyUp below forwards the same
        /// pair the same way.
        /// </summary>
        public void KeyDown(int nChar, short nFlags)
        {
            if (this.m_KeyDownDelegate != null)
            {
                this.m_KeyDownDelegate(nChar, nFlags);
            }
        }

        /// <summary>
        /// Only the character code is passed; unlike KeyDown and KeyUp there is no flags argument.
        /// </summary>
        public void KeyPress(int nChar)
        {
            if (this.m_KeyPressDelegate != null)
            {
                this.m_KeyPressDelegate(nChar);
            }
        }

        public void KeyUp(int nChar, short nFlags)
        {
            if (this.m_KeyUpDelegate != null)
            {
                this.m_KeyUpDelegate(nChar, nFlags);
            }
        }

        public void LostFocus2()
        {
            if (this.m_LostFocus2Delegate != null)
            {
                this.m_LostFocus2Delegate();
            }
        }

        /// <summary>
        /// Like Error, hands the int status straight to the delegate without interpreting it.
        /// </summary>
        public void MediaTypeChangeCompleted(int hr)
        {
            if (this.m_MediaTypeChangeCompletedDelegate != null)
            {
                this.m_MediaTypeChangeCompletedDelegate(hr);
            }
        }

        /// <summary>
        /// The mouse callbacks forward button, shift state and x/y unchanged; no coordinate
        /// conversion is done here.
        /// </summary>
        public void MouseDown(short nButton, short nShiftState, int x, int y)
        {
            if (this.m_MouseDownDelegate != null)
            {
                this.m_MouseDownDelegate(nButton, nShiftState, x, y);
            }
        }

        public void MouseMove(short nButton, short nShiftState, int x, int y)
        {
            if (this.m_MouseMoveDelegate != null)
            {
                this.m_MouseMoveDelegate(nButton, nShiftState, x, y);
            }
        }

        public void MouseUp(short nButton, short nShiftState, int x, int y)
        {
            if (this.m_MouseUpDelegate != null)
            {
                this.m_MouseUpDelegate(nButton, nShiftState, x, y);
            }
        }

        /// <summary>
        /// MouseWheel takes the same four arguments as the button callbacks and forwards them the
        /// same way.
        /// </summary>
        public void MouseWheel(short nButton, short nShiftState, int x, int y)
        {
            if (this.m_MouseWheelDelegate != null)
            {
                this.m_MouseWheelDelegate(nButton, nShiftState, x, y);
            }
        }
    }

    internal sealed partial class IScreenEventsEx_EventProvider : IScreenEventsEx_Event, IDisposable
    {
        /// <summary>
        /// Set from the constructor argument; Init uses it as the only source for finding the
        /// connection point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Advised helpers in registration order. It is null before the first add_ and again after
        /// the last helper is removed, and the remove_ methods return early on null.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until Init runs and again after the last helper is removed; the add_ methods test
        /// it to decide whether Init is needed.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the event interface whose GUID is built from a fixed
        /// 16-byte array, then creates a fresh helper list. It is called only under the lock while
        /// m_ConnectionPoint is null. If FindConnectionPoint throws, neither field is set and the
        /// exception reaches the add_ caller.
        /// </summary>
        private void Init()
        {
            IConnectionPoint point;
            Guid guid = new Guid(new byte[] { 
                0x43, 0x26, 180, 0x8b, 0xf9, 0x7a, 0xc4, 0x4b, 0xae, 0xa6, 0x42, 0x81, 0, 0xd0, 0x4c, 0xd1
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out point);
            this.m_ConnectionPoint = point;
            // A new list is created here, so nothing from an earlier connection carries over; this
            // pairs with the remove_ path, which nulls the list together with the connection
            // point.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes one handler. Each call makes its own helper and its own Advise connection, so
        /// adding the same handler twice makes it fire twice, and it takes two removes to drop
        /// both.
        /// </summary>
        public void add_OnBeforeConstructingGraph(IScreenEventsEx_OnBeforeConstructingGraphEventHandler handler)
        {
            // Locking on the instance serialises this with the other add_ and remove_ methods,
            // which all read and replace the same two fields.
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IScreenEventsEx_SinkHelper helper = new IScreenEventsEx_SinkHelper();
                int pdwCookie = 0;
                // If Advise throws, the helper is never added to the list and finally still
                // releases the lock.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // The delegate is assigned after Advise; an event arriving in between finds the
                // field null and is skipped by the helper's null check.
                helper.m_OnBeforeConstructingGraphDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_OnBeforeConstructingGraph, filling the OnConnectingGraphPins slot of a
        /// new helper.
        /// </summary>
        public void add_OnConnectingGraphPins(IScreenEventsEx_OnConnectingGraphPinsEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IScreenEventsEx_SinkHelper helper = new IScreenEventsEx_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_OnConnectingGraphPinsDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps again for the OnConstructingGraph slot; the helper gets its own cookie even
        /// though it shares the connection point.
        /// </summary>
        public void add_OnConstructingGraph(IScreenEventsEx_OnConstructingGraphEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IScreenEventsEx_SinkHelper helper = new IScreenEventsEx_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_OnConstructingGraphDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern for OnGraphConstructed.
        /// </summary>
        public void add_OnGraphConstructed(IScreenEventsEx_OnGraphConstructedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IScreenEventsEx_SinkHelper helper = new IScreenEventsEx_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_OnGraphConstructedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern for OnGraphPinsConnected.
        /// </summary>
        public void add_OnGraphPinsConnected(IScreenEventsEx_OnGraphPinsConnectedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IScreenEventsEx_SinkHelper helper = new IScreenEventsEx_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_OnGraphPinsConnectedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern for OnPainting; one helper and one Advise connection per call.
        /// </summary>
        public void add_OnPainting(IScreenEventsEx_OnPaintingEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IScreenEventsEx_SinkHelper helper = new IScreenEventsEx_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_OnPaintingDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern for OnSettingSample.
        /// </summary>
        public void add_OnSettingSample(IScreenEventsEx_OnSettingSampleEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IScreenEventsEx_SinkHelper helper = new IScreenEventsEx_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_OnSettingSampleDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only stores the container. The cast throws InvalidCastException if the object does not
        /// implement IConnectionPointContainer, and no connection is made until the first add_
        /// call.
        /// </summary>
        public IScreenEventsEx_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        /// <summary>
        /// Invokes, through reflection, the non-public instance Finalize that resolves for this
        /// type, then tells the garbage collector not to run finalization again.
        /// </summary>
        public void Dispose()
        {
            typeof(IScreenEventsEx_EventProvider).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unsubscribes the first helper whose OnBeforeConstructingGraph delegate equals the
        /// handler. An unknown handler, or a call before any add_, changes nothing.
        /// </summary>
        public void remove_OnBeforeConstructingGraph(IScreenEventsEx_OnBeforeConstructingGraphEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is read before any removal, and the loop breaks right after removing,
                    // so the shortened list is never indexed past its end.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IScreenEventsEx_SinkHelper helper = (IScreenEventsEx_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Delegate.Equals compares target and method, so a separately built
                        // delegate for the same method on the same object also matches.
                        if ((helper.m_OnBeforeConstructingGraphDelegate != null) && helper.m_OnBeforeConstructingGraphDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // The helper is taken out of the list before Unadvise runs; if
                            // Unadvise throws, the helper is already gone from the list.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: with two helpers, count is 2, so removing one breaks here
                            // and the connection stays for the other. Removing that last one then
                            // sees count 1 and falls through to the release below.
                            if (count > 1)
                            {
                                break;
                            }
                            // Releases the runtime's reference only when the connection point is a
                            // COM object, then nulls both fields so the next add_ runs Init again.
                            if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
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
        /// Same removal steps as remove_OnBeforeConstructingGraph, matched on the
        /// OnConnectingGraphPins slot.
        /// </summary>
        public void remove_OnConnectingGraphPins(IScreenEventsEx_OnConnectingGraphPinsEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IScreenEventsEx_SinkHelper helper = (IScreenEventsEx_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnConnectingGraphPinsDelegate != null) && helper.m_OnConnectingGraphPinsDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count covers helpers for every event, so the connection point stays
                            // open while any helper remains, whichever event it serves.
                            if (count > 1)
                            {
                                break;
                            }
                            if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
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
        /// Same removal steps, matched on the OnConstructingGraph slot; helpers holding other
        /// events are skipped by the null check.
        /// </summary>
        public void remove_OnConstructingGraph(IScreenEventsEx_OnConstructingGraphEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IScreenEventsEx_SinkHelper helper = (IScreenEventsEx_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnConstructingGraphDelegate != null) && helper.m_OnConstructingGraphDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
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
        /// Same removal steps for OnGraphConstructed.
        /// </summary>
        public void remove_OnGraphConstructed(IScreenEventsEx_OnGraphConstructedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IScreenEventsEx_SinkHelper helper = (IScreenEventsEx_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnGraphConstructedDelegate != null) && helper.m_OnGraphConstructedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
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
        /// Same removal steps for OnGraphPinsConnected.
        /// </summary>
        public void remove_OnGraphPinsConnected(IScreenEventsEx_OnGraphPinsConnectedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IScreenEventsEx_SinkHelper helper = (IScreenEventsEx_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnGraphPinsConnectedDelegate != null) && helper.m_OnGraphPinsConnectedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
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
        /// Same removal steps for OnPainting; only one matching helper is removed per call.
        /// </summary>
        public void remove_OnPainting(IScreenEventsEx_OnPaintingEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IScreenEventsEx_SinkHelper helper = (IScreenEventsEx_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnPaintingDelegate != null) && helper.m_OnPaintingDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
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
        /// Same removal steps for OnSettingSample.
        /// </summary>
        public void remove_OnSettingSample(IScreenEventsEx_OnSettingSampleEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IScreenEventsEx_SinkHelper helper = (IScreenEventsEx_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnSettingSampleDelegate != null) && helper.m_OnSettingSampleDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            // As in the other remove_ methods, this is reached only when the
                            // removed helper was the list's sole entry.
                            if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
