/*
 * Bridges COM connection-point events from the DVR client objects to .NET delegates. Each
 * *_EventProvider wraps a source object's IConnectionPointContainer and looks up its connection
 * point only when the first handler is added. Every add creates a new sink helper, advises it to
 * that connection point, and keeps it in a list along with the returned cookie. The COM source
 * then calls the sink interface on each advised helper, and each helper forwards only the callback
 * whose delegate field was set, ignoring the rest. Removing a handler unadvises the first matching
 * helper, and removing the last helper releases the connection point, so the next add starts over;
 * every add and remove locks on the provider instance.
 */
using System;
using System.Collections;
using System.Management;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace DVRClientKitModule
{
	/// <summary>
	/// COM-visible sink for server-list events. One instance is advised per added handler, and
	/// exactly one of its three delegate fields is filled, so the source's calls to the other two
	/// methods land on a null field and return without effect.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IServersEvents_SinkHelper : IServersEvents
	{
		/// <summary>
		/// Filled only by add_OnAdded. The provider's remove_OnAdded matches against this field to
		/// find which helper to unadvise.
		/// </summary>
		public IServersEvents_OnAddedEventHandler m_OnAddedDelegate;

		public IServersEvents_OnRemovingEventHandler m_OnRemovingDelegate;

		public IServersEvents_OnSortedEventHandler m_OnSortedDelegate;

		/// <summary>
		/// Cookie returned by IConnectionPoint.Advise for this helper. Unadvise needs it to detach
		/// exactly this sink and no other.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Invoked by the COM source on every advised helper. The null check makes helpers
		/// registered for other events ignore this call.
		/// </summary>
		public void OnAdded(CServer server)
		{
			if (m_OnAddedDelegate == null)
			{
				return;
			}
			m_OnAddedDelegate(server);
		}

		public void OnRemoving(CServer server)
		{
			if (m_OnRemovingDelegate == null)
			{
				return;
			}
			m_OnRemovingDelegate(server);
		}

		public void OnSorted()
		{
			if (m_OnSortedDelegate == null)
			{
				return;
			}
			m_OnSortedDelegate();
		}

		/// <summary>
		/// Starts unregistered with cookie 0 and no delegates. The provider sets the cookie and one
		/// delegate right after Advise.
		/// </summary>
		internal IServersEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnAddedDelegate = null;
			m_OnRemovingDelegate = null;
			m_OnSortedDelegate = null;
		}
	}

	internal sealed partial class IServersEvents_EventProvider : IServersEvents_Event, IDisposable
	{
		/// <summary>
		/// Source object cast once in the constructor. Init asks it for the connection point every
		/// time the list has been emptied.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Holds every advised helper for all three events in one list. It is null before the first
		/// add and again after the last remove, and the remove methods treat null as "nothing
		/// registered".
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null means not connected. Each add method checks this field to decide whether Init must
		/// run first.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds the connection point for the sink interface and starts an empty helper list. Both
		/// fields are reset together here, and the last remove nulls both together, so they stay in
		/// step.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			// Interface identifier handed to FindConnectionPoint. The Guid(byte[]) constructor
			// requires exactly 16 bytes.
			Guid guid = new Guid(new byte[]
			{
				111,
				169,
				127,
				79,
				41,
				65,
				141,
				77,
				163,
				77,
				141,
				201,
				108,
				147,
				166,
				15
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			this.m_ConnectionPoint = connectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Registers a handler by creating a fresh helper and advising it. Adding the same delegate
		/// twice yields two helpers with two cookies, so the handler runs twice per event and needs
		/// two removes.
		/// </summary>
		public void add_OnAdded(IServersEvents_OnAddedEventHandler handler)
		{
			// Locks the provider instance so that Init, Advise and the list update are not
			// interleaved with another add or remove.
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				IServersEvents_SinkHelper iServersEvents_SinkHelper = new IServersEvents_SinkHelper();
				int cookie = 0;
				// From this call on the source can call the helper. The cookie it returns is
				// stored on the helper for the matching remove.
				this.m_ConnectionPoint.Advise(iServersEvents_SinkHelper, out cookie);
				iServersEvents_SinkHelper.m_dwCookie = cookie;
				iServersEvents_SinkHelper.m_OnAddedDelegate = handler;
				this.m_aEventSinkHelpers.Add(iServersEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removes the first helper whose OnAdded delegate equals the handler. For example, with
		/// helpers [A-added, B-sorted] the count is 2, so removing A unadvises only A and keeps the
		/// connection for B. A later remove_OnSorted(B) sees count 1, unadvises B, and releases the
		/// connection point.
		/// </summary>
		public void remove_OnAdded(IServersEvents_OnAddedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				// A null list means nothing was ever added, or everything was already removed, so
				// the call does nothing.
				if (this.m_aEventSinkHelpers != null)
				{
					// Count is read before RemoveAt, so the count <= 1 test below means "this was
					// the last helper of any event type".
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							IServersEvents_SinkHelper iServersEvents_SinkHelper = (IServersEvents_SinkHelper)this.m_aEventSinkHelpers[index];
							// Delegate equality compares target and method, so a new delegate
							// built from the same method and object matches the one that was
							// added.
							if (iServersEvents_SinkHelper.m_OnAddedDelegate != null && iServersEvents_SinkHelper.m_OnAddedDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(iServersEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									// Releases the runtime wrapper only when the connection point
									// really is a COM object. After this the field is cleared, so
									// the next add calls Init again.
									if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								// Stops after the first match, so each call undoes at most one
								// add.
								break;
							}
							index++;
							// No helper matched the handler, so the list and the connection are
							// left unchanged.
							if (index >= count)
							{
								break;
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
		/// Same registration as add_OnAdded but fills only the OnRemoving field. The source's
		/// OnAdded and OnSorted calls to this helper therefore do nothing.
		/// </summary>
		public void add_OnRemoving(IServersEvents_OnRemovingEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				IServersEvents_SinkHelper iServersEvents_SinkHelper = new IServersEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(iServersEvents_SinkHelper, out cookie);
				iServersEvents_SinkHelper.m_dwCookie = cookie;
				iServersEvents_SinkHelper.m_OnRemovingDelegate = handler;
				this.m_aEventSinkHelpers.Add(iServersEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Mirrors remove_OnAdded but matches on the OnRemoving field. Helpers for other events in
		/// the shared list are skipped even if they hold the same delegate object.
		/// </summary>
		public void remove_OnRemoving(IServersEvents_OnRemovingEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							IServersEvents_SinkHelper iServersEvents_SinkHelper = (IServersEvents_SinkHelper)this.m_aEventSinkHelpers[index];
							if (iServersEvents_SinkHelper.m_OnRemovingDelegate != null && iServersEvents_SinkHelper.m_OnRemovingDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(iServersEvents_SinkHelper.m_dwCookie);
								// The last-helper test counts helpers of all three events, so a
								// surviving OnAdded or OnSorted helper keeps the connection alive.
								if (count <= 1)
								{
									if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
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
		/// Registers a parameterless sort handler. A fresh helper and cookie are created per call,
		/// as with the other add methods.
		/// </summary>
		public void add_OnSorted(IServersEvents_OnSortedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				IServersEvents_SinkHelper iServersEvents_SinkHelper = new IServersEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(iServersEvents_SinkHelper, out cookie);
				iServersEvents_SinkHelper.m_dwCookie = cookie;
				iServersEvents_SinkHelper.m_OnSortedDelegate = handler;
				this.m_aEventSinkHelpers.Add(iServersEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removes one OnSorted registration. If it was the only helper left, the connection point
		/// and list are released.
		/// </summary>
		public void remove_OnSorted(IServersEvents_OnSortedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							IServersEvents_SinkHelper iServersEvents_SinkHelper = (IServersEvents_SinkHelper)this.m_aEventSinkHelpers[index];
							if (iServersEvents_SinkHelper.m_OnSortedDelegate != null && iServersEvents_SinkHelper.m_OnSortedDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(iServersEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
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
		/// Only casts the source, which throws InvalidCastException if it lacks
		/// IConnectionPointContainer. No connection is made until the first add.
		/// </summary>
		public IServersEvents_EventProvider(object source)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)source;
		}

		/// <summary>
		/// Invokes, via reflection, the non-public instance method named Finalize found for this
		/// type, then tells the garbage collector not to run the finalizer again for this object.
		/// </summary>
		public void Dispose()
		{
			typeof(IServersEvents_EventProvider).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Sink for layout events with four independent delegate fields. As with the server sink, each
	/// helper carries one handler and ignores the other three callbacks.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class ILayoutsEvents_SinkHelper : ILayoutsEvents
	{
		/// <summary>
		/// Set only by add_OnChanged and matched only by remove_OnChanged.
		/// </summary>
		public ILayoutsEvents_OnChangedEventHandler m_OnChangedDelegate;

		public ILayoutsEvents_OnSavingEventHandler m_OnSavingDelegate;

		public ILayoutsEvents_OnActivatingEventHandler m_OnActivatingDelegate;

		public ILayoutsEvents_OnElementChangedEventHandler m_OnElementChangedDelegate;

		public int m_dwCookie;

		public void OnChanged()
		{
			if (m_OnChangedDelegate == null)
			{
				return;
			}
			m_OnChangedDelegate();
		}

		/// <summary>
		/// Passes the CLayout received from the source straight to the handler without inspecting
		/// it.
		/// </summary>
		public void OnSaving(CLayout layout)
		{
			if (m_OnSavingDelegate == null)
			{
				return;
			}
			m_OnSavingDelegate(layout);
		}

		public void OnActivating(CLayout layout)
		{
			if (m_OnActivatingDelegate == null)
			{
				return;
			}
			m_OnActivatingDelegate(layout);
		}

		public void OnElementChanged(CLayout layout)
		{
			if (m_OnElementChangedDelegate == null)
			{
				return;
			}
			m_OnElementChangedDelegate(layout);
		}

		internal ILayoutsEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnChangedDelegate = null;
			m_OnSavingDelegate = null;
			m_OnActivatingDelegate = null;
			m_OnElementChangedDelegate = null;
		}
	}

	internal sealed partial class ILayoutsEvents_EventProvider : ILayoutsEvents_Event, IDisposable
	{
		/// <summary>
		/// Same role as in the server provider: kept from the constructor and queried again
		/// whenever Init runs.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Resolves this provider's own sink interface, so layout helpers are advised to a
		/// different connection point than server helpers.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			// Layout sink interface identifier; it must be 16 bytes for the Guid(byte[])
			// constructor.
			Guid guid = new Guid(new byte[]
			{
				14,
				248,
				104,
				86,
				87,
				207,
				10,
				68,
				179,
				54,
				66,
				150,
				200,
				2,
				131,
				193
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			this.m_ConnectionPoint = connectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Creates and advises one helper per call. The lock on the instance serialises this with
		/// every other add and remove on the same provider.
		/// </summary>
		public void add_OnChanged(ILayoutsEvents_OnChangedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				ILayoutsEvents_SinkHelper iLayoutsEvents_SinkHelper = new ILayoutsEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(iLayoutsEvents_SinkHelper, out cookie);
				iLayoutsEvents_SinkHelper.m_dwCookie = cookie;
				iLayoutsEvents_SinkHelper.m_OnChangedDelegate = handler;
				this.m_aEventSinkHelpers.Add(iLayoutsEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Linear search of the shared list for a helper whose OnChanged delegate equals the
		/// handler. Unknown handlers fall through the index &gt;= count exit with no change.
		/// </summary>
		public void remove_OnChanged(ILayoutsEvents_OnChangedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							ILayoutsEvents_SinkHelper iLayoutsEvents_SinkHelper = (ILayoutsEvents_SinkHelper)this.m_aEventSinkHelpers[index];
							if (iLayoutsEvents_SinkHelper.m_OnChangedDelegate != null && iLayoutsEvents_SinkHelper.m_OnChangedDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(iLayoutsEvents_SinkHelper.m_dwCookie);
								// True only when the removed helper was the last of the four
								// layout event kinds. Then the connection point is released and
								// both fields are nulled.
								if (count <= 1)
								{
									if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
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
		/// Registers an OnSaving handler. The handler later receives the CLayout argument that the
		/// source passes.
		/// </summary>
		public void add_OnSaving(ILayoutsEvents_OnSavingEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				ILayoutsEvents_SinkHelper iLayoutsEvents_SinkHelper = new ILayoutsEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(iLayoutsEvents_SinkHelper, out cookie);
				iLayoutsEvents_SinkHelper.m_dwCookie = cookie;
				iLayoutsEvents_SinkHelper.m_OnSavingDelegate = handler;
				this.m_aEventSinkHelpers.Add(iLayoutsEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Unadvises the first OnSaving helper whose delegate equals the handler and leaves any
		/// duplicates in place.
		/// </summary>
		public void remove_OnSaving(ILayoutsEvents_OnSavingEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							ILayoutsEvents_SinkHelper iLayoutsEvents_SinkHelper = (ILayoutsEvents_SinkHelper)this.m_aEventSinkHelpers[index];
							if (iLayoutsEvents_SinkHelper.m_OnSavingDelegate != null && iLayoutsEvents_SinkHelper.m_OnSavingDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(iLayoutsEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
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
		/// Registers an OnActivating handler. Init runs first if no connection point is held.
		/// </summary>
		public void add_OnActivating(ILayoutsEvents_OnActivatingEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				ILayoutsEvents_SinkHelper iLayoutsEvents_SinkHelper = new ILayoutsEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(iLayoutsEvents_SinkHelper, out cookie);
				iLayoutsEvents_SinkHelper.m_dwCookie = cookie;
				iLayoutsEvents_SinkHelper.m_OnActivatingDelegate = handler;
				this.m_aEventSinkHelpers.Add(iLayoutsEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Matches only OnActivating delegates, so the same delegate added under another event
		/// stays registered.
		/// </summary>
		public void remove_OnActivating(ILayoutsEvents_OnActivatingEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							ILayoutsEvents_SinkHelper iLayoutsEvents_SinkHelper = (ILayoutsEvents_SinkHelper)this.m_aEventSinkHelpers[index];
							if (iLayoutsEvents_SinkHelper.m_OnActivatingDelegate != null && iLayoutsEvents_SinkHelper.m_OnActivatingDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(iLayoutsEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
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
		/// Registers an OnElementChanged handler on the shared connection point.
		/// </summary>
		public void add_OnElementChanged(ILayoutsEvents_OnElementChangedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				ILayoutsEvents_SinkHelper iLayoutsEvents_SinkHelper = new ILayoutsEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(iLayoutsEvents_SinkHelper, out cookie);
				iLayoutsEvents_SinkHelper.m_dwCookie = cookie;
				iLayoutsEvents_SinkHelper.m_OnElementChangedDelegate = handler;
				this.m_aEventSinkHelpers.Add(iLayoutsEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removes one OnElementChanged registration, and drops the connection when the list held
		/// only that helper.
		/// </summary>
		public void remove_OnElementChanged(ILayoutsEvents_OnElementChangedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							ILayoutsEvents_SinkHelper iLayoutsEvents_SinkHelper = (ILayoutsEvents_SinkHelper)this.m_aEventSinkHelpers[index];
							if (iLayoutsEvents_SinkHelper.m_OnElementChangedDelegate != null && iLayoutsEvents_SinkHelper.m_OnElementChangedDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(iLayoutsEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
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
		/// Stores the source as a connection-point container. The cast throws InvalidCastException
		/// if the source does not implement it.
		/// </summary>
		public ILayoutsEvents_EventProvider(object source)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)source;
		}

		/// <summary>
		/// Same reflective Finalize call and finalizer suppression as the server provider.
		/// </summary>
		public void Dispose()
		{
			typeof(ILayoutsEvents_EventProvider).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Sink with a single Finished callback. Every helper advised here sets the one delegate field
	/// it has.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class ICkStoredStreamStitcherEvents_SinkHelper : ICkStoredStreamStitcherEvents
	{
		public ICkStoredStreamStitcherEvents_FinishedEventHandler m_FinishedDelegate;

		public int m_dwCookie;

		/// <summary>
		/// Forwards the stitcher and its integer result unchanged; the value is not interpreted
		/// here.
		/// </summary>
		public void Finished(CCkStoredStreamStitcher stitcher, int result)
		{
			if (m_FinishedDelegate == null)
			{
				return;
			}
			m_FinishedDelegate(stitcher, result);
		}

		internal ICkStoredStreamStitcherEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_FinishedDelegate = null;
		}
	}

	internal sealed partial class ICkStoredStreamStitcherEvents_EventProvider : ICkStoredStreamStitcherEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the stitcher sink's connection point and starts a fresh helper list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid guid = new Guid(new byte[]
			{
				58,
				190,
				11,
				38,
				218,
				231,
				251,
				68,
				163,
				171,
				227,
				50,
				130,
				86,
				48,
				220
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			this.m_ConnectionPoint = connectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Each call advises its own helper. Two handlers therefore mean two sinks, and the source
		/// calls Finished once on each.
		/// </summary>
		public void add_Finished(ICkStoredStreamStitcherEvents_FinishedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				ICkStoredStreamStitcherEvents_SinkHelper iCkStoredStreamStitcherEvents_SinkHelper = new ICkStoredStreamStitcherEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(iCkStoredStreamStitcherEvents_SinkHelper, out cookie);
				iCkStoredStreamStitcherEvents_SinkHelper.m_dwCookie = cookie;
				iCkStoredStreamStitcherEvents_SinkHelper.m_FinishedDelegate = handler;
				this.m_aEventSinkHelpers.Add(iCkStoredStreamStitcherEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removes and unadvises the first helper whose Finished delegate equals the handler.
		/// </summary>
		public void remove_Finished(ICkStoredStreamStitcherEvents_FinishedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							ICkStoredStreamStitcherEvents_SinkHelper iCkStoredStreamStitcherEvents_SinkHelper = (ICkStoredStreamStitcherEvents_SinkHelper)this.m_aEventSinkHelpers[index];
							if (iCkStoredStreamStitcherEvents_SinkHelper.m_FinishedDelegate != null && iCkStoredStreamStitcherEvents_SinkHelper.m_FinishedDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(iCkStoredStreamStitcherEvents_SinkHelper.m_dwCookie);
								// With one event kind, this holds exactly when the removed helper
								// was the only registered handler.
								if (count <= 1)
								{
									if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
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
		/// Defers connecting until add_Finished is called, since Init runs only from there.
		/// </summary>
		public ICkStoredStreamStitcherEvents_EventProvider(object source)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)source;
		}

		public void Dispose()
		{
			typeof(ICkStoredStreamStitcherEvents_EventProvider).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Sink for overlay painting with one callback taking three integers.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _ScreenOverlayEvents_SinkHelper : _ScreenOverlayEvents
	{
		public _ScreenOverlayEvents_OnPaintOverlayEventHandler m_OnPaintOverlayDelegate;

		public int m_dwCookie;

		/// <summary>
		/// Passes the three integers to the handler in the same order they arrive from the source.
		/// </summary>
		public void OnPaintOverlay(int arg1, int arg2, int arg3)
		{
			if (m_OnPaintOverlayDelegate == null)
			{
				return;
			}
			m_OnPaintOverlayDelegate(arg1, arg2, arg3);
		}

		internal _ScreenOverlayEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnPaintOverlayDelegate = null;
		}
	}

	internal sealed partial class _ScreenOverlayEvents_EventProvider : _ScreenOverlayEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Requests the overlay sink's connection point and resets the helper list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid guid = new Guid(new byte[]
			{
				87,
				117,
				9,
				162,
				34,
				247,
				178,
				69,
				148,
				203,
				11,
				75,
				42,
				172,
				176,
				80
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			this.m_ConnectionPoint = connectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Creates and advises a helper for one paint handler and records its cookie for later
		/// removal.
		/// </summary>
		public void add_OnPaintOverlay(_ScreenOverlayEvents_OnPaintOverlayEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ScreenOverlayEvents_SinkHelper screenOverlayEvents_SinkHelper = new _ScreenOverlayEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(screenOverlayEvents_SinkHelper, out cookie);
				screenOverlayEvents_SinkHelper.m_dwCookie = cookie;
				screenOverlayEvents_SinkHelper.m_OnPaintOverlayDelegate = handler;
				this.m_aEventSinkHelpers.Add(screenOverlayEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Finds the first helper whose paint delegate equals the handler and unadvises it by its
		/// cookie.
		/// </summary>
		public void remove_OnPaintOverlay(_ScreenOverlayEvents_OnPaintOverlayEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							_ScreenOverlayEvents_SinkHelper screenOverlayEvents_SinkHelper = (_ScreenOverlayEvents_SinkHelper)this.m_aEventSinkHelpers[index];
							if (screenOverlayEvents_SinkHelper.m_OnPaintOverlayDelegate != null && screenOverlayEvents_SinkHelper.m_OnPaintOverlayDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(screenOverlayEvents_SinkHelper.m_dwCookie);
								// The count was read before removal, so a value of 1 means the
								// list is now empty and the connection point is released.
								if (count <= 1)
								{
									if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
							if (index >= count)
							{
								break;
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
		/// Casts the source to a connection-point container. A non-container source fails here,
		/// before any handler is added.
		/// </summary>
		public _ScreenOverlayEvents_EventProvider(object source)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)source;
		}

		/// <summary>
		/// Reflectively invokes the method named Finalize for this type, then suppresses
		/// finalization.
		/// </summary>
		public void Dispose()
		{
			typeof(_ScreenOverlayEvents_EventProvider).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Document event sink with six delegate fields. Each helper fills one of them and silently
	/// drops the other five callbacks.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IDocumentEvents_SinkHelper : IDocumentEvents
	{
		/// <summary>
		/// Null unless this helper was created for a filename-change handler.
		/// </summary>
		public IDocumentEvents_OnFilenameChangedEventHandler m_OnFilenameChangedDelegate;

		public IDocumentEvents_OnDirtyChangedEventHandler m_OnDirtyChangedDelegate;

		public IDocumentEvents_OnInitializedEventHandler m_OnInitializedDelegate;

		public IDocumentEvents_OnWritingToFileEventHandler m_OnWritingToFileDelegate;

		public IDocumentEvents_OnAlertingLiveStreamEventHandler m_OnAlertingLiveStreamDelegate;

		public IDocumentEvents_OnEventEventHandler m_OnEventDelegate;

		/// <summary>
		/// Advise cookie for this helper, which Unadvise needs to detach it.
		/// </summary>
		public int m_dwCookie;

		public void OnFilenameChanged()
		{
			if (m_OnFilenameChangedDelegate == null)
			{
				return;
			}
			m_OnFilenameChangedDelegate();
		}

		public void OnDirtyChanged()
		{
			if (m_OnDirtyChangedDelegate == null)
			{
				return;
			}
			m_OnDirtyChangedDelegate();
		}

		public void OnInitialized()
		{
			if (m_OnInitializedDelegate == null)
			{
				return;
			}
			m_OnInitializedDelegate();
		}

		public void OnWritingToFile()
		{
			if (m_OnWritingToFileDelegate == null)
			{
				return;
			}
			m_OnWritingToFileDelegate();
		}

		/// <summary>
		/// Forwards the server and text together. A null handler field makes the call a no-op
		/// rather than an error.
		/// </summary>
		public void OnAlertingLiveStream(CServer server, string text)
		{
			if (m_OnAlertingLiveStreamDelegate == null)
			{
				return;
			}
			m_OnAlertingLiveStreamDelegate(server, text);
		}

		/// <summary>
		/// Passes the event text through unchanged; null handling is left to the handler.
		/// </summary>
		public void OnEvent(string text)
		{
			if (m_OnEventDelegate == null)
			{
				return;
			}
			m_OnEventDelegate(text);
		}

		/// <summary>
		/// All six delegates start null and the cookie starts at 0, so the helper does nothing
		/// until a provider assigns one handler.
		/// </summary>
		internal IDocumentEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnFilenameChangedDelegate = null;
			m_OnDirtyChangedDelegate = null;
			m_OnInitializedDelegate = null;
			m_OnWritingToFileDelegate = null;
			m_OnAlertingLiveStreamDelegate = null;
			m_OnEventDelegate = null;
		}
	}
}
