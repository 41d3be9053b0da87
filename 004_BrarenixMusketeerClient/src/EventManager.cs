/*
 * Keeps the active event wrappers keyed by their runtime type name, with all access under one
 * lock. Adding activates and localizes a wrapper, removing deactivates and drops it, and
 * RemoveAllWrappers also disposes each one.
 */
using System;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
	/// <summary>
	/// This class implements the singelton design pattern
	/// The class handle all the events.
	/// </summary>
	public class EventManager
	{
		#region Fields

		public static readonly EventManager Instance = new EventManager();
		private readonly Dictionary<string, EventWrapper> wrappersList;
		private readonly object objLockWrappers = new object();

		#endregion

		#region Constructors

		private EventManager()
		{
			wrappersList = new Dictionary<string, EventWrapper>();
		}

		#endregion

		#region Public Methods

		public void LocalizeWrappers()
		{
			lock (objLockWrappers)
			{
				foreach (EventWrapper eWrapper in wrappersList.Values)
				{
					eWrapper.Localize();
				}
			}
		}

		public void AddWrapper(EventWrapper eventWrapper)
		{
			try
			{
				// Keying by type name allows one wrapper per class; adding a second instance of
				// the same class keeps the stored one and reactivates and relocalizes it instead.
				String strWrapperName = eventWrapper.GetType().Name;
				lock (objLockWrappers)
				{
					if (!wrappersList.ContainsKey(strWrapperName))
					{
						wrappersList.Add(strWrapperName, eventWrapper);
					}
					wrappersList[strWrapperName].Active = true;
					wrappersList[strWrapperName].Localize();
				}
			}
			catch (System.Exception er)
			{
				RILCommonDebug.ErrorLog(er);
			}
		}

		public void RemoveWrapper<T>()
			where T : EventWrapper
		{
			RemoveWrapper(typeof (T).Name);
		}

		/// <summary>
		/// Unknown names are ignored. The removed wrapper is not disposed, so any subscription made
		/// by its constructor stays; wrappers that check Active then ignore events.
		/// </summary>
		public void RemoveWrapper(string wrapperName)
		{
			try
			{
				lock (objLockWrappers)
				{
					if (wrappersList.ContainsKey(wrapperName))
					{
						wrappersList[wrapperName].Active = false;
						wrappersList.Remove(wrapperName);
					}
				}
			}
			catch (System.Exception er)
			{
				RILCommonDebug.ErrorLog(er);
			}
		}

		/// <summary>
		/// Disposing unsubscribes the wrappers that override Dispose; clearing the list afterwards
		/// leaves no entries to deactivate later.
		/// </summary>
		public void RemoveAllWrappers()
		{
			try
			{
				lock (objLockWrappers)
				{
					RILCommonDebug.DBG("RemoveAllWrappers");
					foreach (EventWrapper eWrapper in wrappersList.Values)
					{
						eWrapper.Active = false;
						eWrapper.Dispose();
					}
					wrappersList.Clear();
					GC.Collect();
				}
			}
			catch (System.Exception er)
			{
				RILCommonDebug.ErrorLog(er);
			}
		}

		#endregion
	}
}
