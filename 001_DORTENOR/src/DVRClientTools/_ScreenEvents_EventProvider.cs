/*
 * Routes a COM screen control's events to .NET delegates through one shared connection point. The
 * provider is given an object that must implement IConnectionPointContainer, and the first add_
 * call of any event finds the connection point. Every add_ call creates a _ScreenEvents_SinkHelper
 * with only that event's delegate field set, calls Advise on it, and stores it with its cookie in
 * a shared list. Each remove_ method scans that list for a helper whose field for its own event
 * equals the given delegate, unadvises it, and releases the connection point if that was the last
 * helper. Dispose unadvises all remaining helpers, and every public method locks on the provider
 * instance.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System;
using System.Collections;

namespace DVRClientTools {
/// <summary>
/// Implements _ScreenEvents_Event with an add_ and remove_ pair for each of fourteen events; all
/// pairs share one connection point and one helper list.
/// </summary>
internal sealed class _ScreenEvents_EventProvider : _ScreenEvents_Event, IDisposable
	{
		/// <summary>
		/// Kept from the constructor so Init can be repeated after a release.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Helpers of every event type in add order; null until the first add and again after the
		/// last removal or Dispose.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Also serves as the initialized flag that every add_ method tests.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Runs only under the caller's lock, and replaces both the connection point and the list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmp;
			// Event interface ID passed to FindConnectionPoint, built with Guid's byte-array
			// constructor.
			var riid = new Guid(new byte[] { 0x39, 0x25, 0x52, 0x56, 0xd1, 0x3c, 0x8c, 0x43, 0x96, 0xa6, 0x66, 0xbc, 0xf2, 0x5d, 0x2b, 0x25 });
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out tmp);
			this.m_ConnectionPoint = tmp;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Each call advises a new sink even when cb is already subscribed, so adding the same
		/// handler twice registers two sinks and two cookies.
		/// </summary>
		public void add_Click(_ScreenEvents_ClickEventHandler cb)
		{
			// The lock is held across Init, Advise and Add, so a concurrent remove never sees a
			// list without its connection point.
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
					this.Init();
				var helper = new DVRClientTools._ScreenEvents_SinkHelper();
				int cookie = 0;
				// If Advise throws, the helper stays out of the list, and the finally block still
				// releases the lock.
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				// Only this field is set, which lets remove_Click tell Click helpers apart from
				// the others in the shared list.
				helper.m_ClickDelegate = cb;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removes the first helper whose Click delegate equals cb. Example with list [Click A,
		/// KeyUp B] and cb = A: count is 2, num 0 matches, A is removed and unadvised, and since
		/// count &gt; 1 the connection point stays for B.
		/// </summary>
		public void remove_Click(_ScreenEvents_ClickEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					// Count is taken before removal; a value of 1 means the matched helper is the
					// last one of any event type.
					int count = this.m_aEventSinkHelpers.Count;
					int num = 0;
					if (0 < count)
						while (true)
						{
							var helper = (_ScreenEvents_SinkHelper)this.m_aEventSinkHelpers[num];
							// Helpers for other events have a null Click field and are skipped.
							if (helper.m_ClickDelegate != null && helper.m_ClickDelegate.Equals(cb))
							{
								this.m_aEventSinkHelpers.RemoveAt(num);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count > 1)
									break;
								// The last helper is gone, so the connection point is released and
								// both fields are cleared; a later add_ for any event runs Init
								// again.
								if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							num += 1;
							// cb was never added, or was already removed, so the loop ends with
							// nothing changed.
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

		/// <summary>
		/// Same steps as add_Click; a handler on both Click and DblClick holds two separate helpers
		/// and two cookies.
		/// </summary>
		public void add_DblClick(_ScreenEvents_DblClickEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
					this.Init();
				var helper = new DVRClientTools._ScreenEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_DblClickDelegate = cb;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Example with list [Click A, DblClick B, KeyDown C] and cb = B: num 0 skips A because its
		/// DblClick field is null, and num 1 matches. B is removed and unadvised, and count 3 keeps
		/// the connection point.
		/// </summary>
		public void remove_DblClick(_ScreenEvents_DblClickEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int num = 0;
					if (0 < count)
						while (true)
						{
							var helper = (_ScreenEvents_SinkHelper)this.m_aEventSinkHelpers[num];
							if (helper.m_DblClickDelegate != null && helper.m_DblClickDelegate.Equals(cb))
							{
								this.m_aEventSinkHelpers.RemoveAt(num);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count > 1)
									break;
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

		/// <summary>
		/// Same steps as add_Click, storing the handler in the KeyDown field.
		/// </summary>
		public void add_KeyDown(_ScreenEvents_KeyDownEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
					this.Init();
				var helper = new DVRClientTools._ScreenEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_KeyDownDelegate = cb;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// If the same KeyDown handler was added twice, one call removes only the first of its two
		/// helpers; the second stays advised until another removal.
		/// </summary>
		public void remove_KeyDown(_ScreenEvents_KeyDownEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int num = 0;
					if (0 < count)
						while (true)
						{
							var helper = (_ScreenEvents_SinkHelper)this.m_aEventSinkHelpers[num];
							if (helper.m_KeyDownDelegate != null && helper.m_KeyDownDelegate.Equals(cb))
							{
								this.m_aEventSinkHelpers.RemoveAt(num);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count > 1)
									break;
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

		/// <summary>
		/// After an earlier last removal the connection point is null, so this call runs Init again
		/// and gets a new connection point and a new list.
		/// </summary>
		public void add_KeyPress(_ScreenEvents_KeyPressEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
					this.Init();
				var helper = new DVRClientTools._ScreenEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_KeyPressDelegate = cb;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// A count of 0 skips the scan, and a null list (after the last removal or Dispose) skips
		/// the whole body.
		/// </summary>
		public void remove_KeyPress(_ScreenEvents_KeyPressEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int num = 0;
					if (0 < count)
						while (true)
						{
							var helper = (_ScreenEvents_SinkHelper)this.m_aEventSinkHelpers[num];
							if (helper.m_KeyPressDelegate != null && helper.m_KeyPressDelegate.Equals(cb))
							{
								this.m_aEventSinkHelpers.RemoveAt(num);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count > 1)
									break;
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

		/// <summary>
		/// Same steps as add_Click, storing the handler in the KeyUp field.
		/// </summary>
		public void add_KeyUp(_ScreenEvents_KeyUpEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
					this.Init();
				var helper = new DVRClientTools._ScreenEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_KeyUpDelegate = cb;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Example with list [KeyUp A] and cb = A: count is 1 and num 0 matches, leaving the list
		/// empty. Because count is not above 1, the connection point is released and both fields
		/// are set to null.
		/// </summary>
		public void remove_KeyUp(_ScreenEvents_KeyUpEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int num = 0;
					if (0 < count)
						while (true)
						{
							var helper = (_ScreenEvents_SinkHelper)this.m_aEventSinkHelpers[num];
							if (helper.m_KeyUpDelegate != null && helper.m_KeyUpDelegate.Equals(cb))
							{
								this.m_aEventSinkHelpers.RemoveAt(num);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count > 1)
									break;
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

		/// <summary>
		/// Same steps as add_Click, storing the handler in the MouseDown field.
		/// </summary>
		public void add_MouseDown(_ScreenEvents_MouseDownEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
					this.Init();
				var helper = new DVRClientTools._ScreenEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_MouseDownDelegate = cb;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// The first equal delegate wins; delegate equality compares type, target and method, so a
		/// separately built delegate for the same method and target also matches.
		/// </summary>
		public void remove_MouseDown(_ScreenEvents_MouseDownEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int num = 0;
					if (0 < count)
						while (true)
						{
							var helper = (_ScreenEvents_SinkHelper)this.m_aEventSinkHelpers[num];
							if (helper.m_MouseDownDelegate != null && helper.m_MouseDownDelegate.Equals(cb))
							{
								this.m_aEventSinkHelpers.RemoveAt(num);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count > 1)
									break;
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

		/// <summary>
		/// MouseMove subscriptions take the same lock as every other event, so add and remove calls
		/// for different events run one at a time.
		/// </summary>
		public void add_MouseMove(_ScreenEvents_MouseMoveEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
					this.Init();
				var helper = new DVRClientTools._ScreenEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_MouseMoveDelegate = cb;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same removal rules as remove_Click, matched on the MouseMove field.
		/// </summary>
		public void remove_MouseMove(_ScreenEvents_MouseMoveEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int num = 0;
					if (0 < count)
						while (true)
						{
							var helper = (_ScreenEvents_SinkHelper)this.m_aEventSinkHelpers[num];
							if (helper.m_MouseMoveDelegate != null && helper.m_MouseMoveDelegate.Equals(cb))
							{
								this.m_aEventSinkHelpers.RemoveAt(num);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count > 1)
									break;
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

		/// <summary>
		/// Same steps as add_Click, storing the handler in the MouseUp field.
		/// </summary>
		public void add_MouseUp(_ScreenEvents_MouseUpEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
					this.Init();
				var helper = new DVRClientTools._ScreenEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_MouseUpDelegate = cb;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Matches on the MouseUp field only.
		/// </summary>
		public void remove_MouseUp(_ScreenEvents_MouseUpEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int num = 0;
					if (0 < count)
						while (true)
						{
							var helper = (_ScreenEvents_SinkHelper)this.m_aEventSinkHelpers[num];
							if (helper.m_MouseUpDelegate != null && helper.m_MouseUpDelegate.Equals(cb))
							{
								this.m_aEventSinkHelpers.RemoveAt(num);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count > 1)
									break;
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

		/// <summary>
		/// Same steps as add_Click, storing the handler in the ChangingMediaType field.
		/// </summary>
		public void add_ChangingMediaType(_ScreenEvents_ChangingMediaTypeEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
					this.Init();
				var helper = new DVRClientTools._ScreenEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_ChangingMediaTypeDelegate = cb;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Matches on the ChangingMediaType field only; the connection point is released only if
		/// this was the last helper of any event.
		/// </summary>
		public void remove_ChangingMediaType(_ScreenEvents_ChangingMediaTypeEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int num = 0;
					if (0 < count)
						while (true)
						{
							var helper = (_ScreenEvents_SinkHelper)this.m_aEventSinkHelpers[num];
							if (helper.m_ChangingMediaTypeDelegate != null && helper.m_ChangingMediaTypeDelegate.Equals(cb))
							{
								this.m_aEventSinkHelpers.RemoveAt(num);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count > 1)
									break;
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

		/// <summary>
		/// Same steps as add_Click, storing the handler in the MediaTypeChangeCompleted field.
		/// </summary>
		public void add_MediaTypeChangeCompleted(_ScreenEvents_MediaTypeChangeCompletedEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
					this.Init();
				var helper = new DVRClientTools._ScreenEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_MediaTypeChangeCompletedDelegate = cb;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Matches on the MediaTypeChangeCompleted field only.
		/// </summary>
		public void remove_MediaTypeChangeCompleted(_ScreenEvents_MediaTypeChangeCompletedEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int num = 0;
					if (0 < count)
						while (true)
						{
							var helper = (_ScreenEvents_SinkHelper)this.m_aEventSinkHelpers[num];
							if (helper.m_MediaTypeChangeCompletedDelegate != null && helper.m_MediaTypeChangeCompletedDelegate.Equals(cb))
							{
								this.m_aEventSinkHelpers.RemoveAt(num);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count > 1)
									break;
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

		/// <summary>
		/// Same steps as add_Click, storing the handler in the Error field.
		/// </summary>
		public void add_Error(_ScreenEvents_ErrorEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
					this.Init();
				var helper = new DVRClientTools._ScreenEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_ErrorDelegate = cb;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Matches on the Error field only.
		/// </summary>
		public void remove_Error(_ScreenEvents_ErrorEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int num = 0;
					if (0 < count)
						while (true)
						{
							var helper = (_ScreenEvents_SinkHelper)this.m_aEventSinkHelpers[num];
							if (helper.m_ErrorDelegate != null && helper.m_ErrorDelegate.Equals(cb))
							{
								this.m_aEventSinkHelpers.RemoveAt(num);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count > 1)
									break;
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

		/// <summary>
		/// Same steps as add_Click, storing the handler in the GotFocus2 field.
		/// </summary>
		public void add_GotFocus2(_ScreenEvents_GotFocus2EventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
					this.Init();
				var helper = new DVRClientTools._ScreenEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_GotFocus2Delegate = cb;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Matches on the GotFocus2 field only.
		/// </summary>
		public void remove_GotFocus2(_ScreenEvents_GotFocus2EventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int num = 0;
					if (0 < count)
						while (true)
						{
							var helper = (_ScreenEvents_SinkHelper)this.m_aEventSinkHelpers[num];
							if (helper.m_GotFocus2Delegate != null && helper.m_GotFocus2Delegate.Equals(cb))
							{
								this.m_aEventSinkHelpers.RemoveAt(num);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count > 1)
									break;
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

		/// <summary>
		/// Same steps as add_Click, storing the handler in the LostFocus2 field.
		/// </summary>
		public void add_LostFocus2(_ScreenEvents_LostFocus2EventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
					this.Init();
				var helper = new DVRClientTools._ScreenEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_LostFocus2Delegate = cb;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Matches on the LostFocus2 field only.
		/// </summary>
		public void remove_LostFocus2(_ScreenEvents_LostFocus2EventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int num = 0;
					if (0 < count)
						while (true)
						{
							var helper = (_ScreenEvents_SinkHelper)this.m_aEventSinkHelpers[num];
							if (helper.m_LostFocus2Delegate != null && helper.m_LostFocus2Delegate.Equals(cb))
							{
								this.m_aEventSinkHelpers.RemoveAt(num);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count > 1)
									break;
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

		/// <summary>
		/// Same steps as add_Click, storing the handler in the MouseWheel field.
		/// </summary>
		public void add_MouseWheel(_ScreenEvents_MouseWheelEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
					this.Init();
				var helper = new DVRClientTools._ScreenEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_MouseWheelDelegate = cb;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Matches on the MouseWheel field. As in every remove_ method, a null cb changes nothing,
		/// because a stored non-null delegate never equals null.
		/// </summary>
		public void remove_MouseWheel(_ScreenEvents_MouseWheelEventHandler cb)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int num = 0;
					if (0 < count)
						while (true)
						{
							var helper = (_ScreenEvents_SinkHelper)this.m_aEventSinkHelpers[num];
							if (helper.m_MouseWheelDelegate != null && helper.m_MouseWheelDelegate.Equals(cb))
							{
								this.m_aEventSinkHelpers.RemoveAt(num);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count > 1)
									break;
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

		/// <summary>
		/// The cast throws InvalidCastException if container is not an IConnectionPointContainer;
		/// no COM call is made until the first add_.
		/// </summary>
		public _ScreenEvents_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}

		/// <summary>
		/// Unadvises every sink still held and releases the connection point, then suppresses
		/// finalization.
		/// </summary>
		public void Dispose()
		{
			Monitor.Enter(this);
			try
			{
				// This guard makes a second Dispose, or a Dispose with no subscribers, do nothing.
				if (this.m_ConnectionPoint != null)
				{
					// Helpers of every event type are unadvised with their own cookies before the
					// shared connection point is released.
					foreach (_ScreenEvents_SinkHelper helper in this.m_aEventSinkHelpers)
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
			// Called outside the lock, after the provider has dropped its COM references.
			GC.SuppressFinalize(this);
		}
	}
}
