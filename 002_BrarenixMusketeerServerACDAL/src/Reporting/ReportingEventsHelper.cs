/*
 * Answers event questions for reports. Two static tables map category ids to their event lists,
 * and both are built once when the type is first used. Descriptions and link-source conversion are
 * passed straight to EventPanelInfo. Dispose holds no resources.
 */
using System.Collections.Generic;
using System.Linq;

using Brarenix.Reporting.Data;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL.Reporting
{
	internal class EventCategory
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public IEnumerable<eEventCategory> Events { get; set; }
	}

	public static class EventCategoryExtentions
	{
		/// <summary>
		/// A null sequence yields no ids instead of throwing.
		/// </summary>
		public static IEnumerable<int> ToEventIds(this IEnumerable<eEventCategory> events)
		{
			if (events != null)
			{
				foreach (var e in events)
					yield return (int)e;
			}
		}
	}

	public partial class ReportingEventsHelper : IReportingEventsHelper
	{
		private static readonly Dictionary<int, EventCategory> EventsCategories = GetEventCategories();
		private static readonly Dictionary<int, EventCategory> PanelEventsCategories = PanelGetEventCategories();

		#region IReportingEventsHelper Implementation

		public bool IsAlarm(byte eventType)
		{
			// Only event type 99 is treated as an alarm.
			return eventType == 99;
		}

		public string EventDescription(byte eventType, byte eventSubType, byte eventSource)
		{
			return EventPanelInfo.SetEventDescription(eventType, eventSubType, eventSource);
		}

		public string AccessEventDescription(byte eventType)
		{
			return EventPanelInfo.GetAccessString(eventType);
		}

		public byte EventSourceToLinkSource(byte eventSource, byte eventSubType)
		{
			return EventPanelInfo.EventSourceToLinkSource(eventSource, eventSubType);
		}

		public IEnumerable<int> GetEventsInCategory(IEnumerable<int> eventCategories)
		{
			// Category ids missing from the table are ignored. A category id listed twice yields
			// its events twice, because no deduplication is done.
			return eventCategories.Where(e => EventsCategories.ContainsKey(e)).SelectMany(e => EventsCategories[e].Events.ToEventIds());
		}

		public IEnumerable<int> GetPanelEventsInCategory(IEnumerable<int> panelEventCategories)
		{
			// Same lookup as GetEventsInCategory, but against the separate panel category table.
			return panelEventCategories.Where(e => PanelEventsCategories.ContainsKey(e)).SelectMany(e => PanelEventsCategories[e].Events.ToEventIds());
		}
		#endregion

		#region IDisposable Implementation
		public void Dispose()
		{
		}
		#endregion
	}
}
