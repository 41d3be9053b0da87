/*
 * Declares event reads and writes reached through IACCSService. Reads take a time window, or a
 * user number, and an optional row limit. The writes update alarm or antipassback details, or
 * delete events.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by EventDB.
    /// </summary>
    public interface IEvent
    {
        /// <summary>
        /// Each read's limit defaults to EventPanelInfo.EVENTS_LIMIT. In C# a default parameter
        /// value is compiled into each caller, so changing the constant needs callers rebuilt.
        /// </summary>
        EventPanelInfo[] GetEventsAccess(DateTime dtFrom, DateTime dtTo, int limit = EventPanelInfo.EVENTS_LIMIT);
        EventPanelInfo[] GetEventsAccessByUserID(int idEmpNum, int limit = EventPanelInfo.EVENTS_LIMIT);
        EventPanelInfo[] GetEventsAlarms(DateTime dtFrom, DateTime dtTo, int limit = EventPanelInfo.EVENTS_LIMIT);
        EventPanelInfo[] GetEventsAll(DateTime dtFrom, DateTime dtTo, int limit = EventPanelInfo.EVENTS_LIMIT);
        EventPanelInfo[] GetEventsArchive(DateTime dtFrom, DateTime dtTo, int limit = EventPanelInfo.EVENTS_LIMIT);
        EventPanelInfo[] GetEventsCameras(DateTime dtFrom, DateTime dtTo, int limit = EventPanelInfo.EVENTS_LIMIT);
        void UpdateEventAlarm(EventPanelInfo eventPanel);
        void UpdateEventAntipass(EventPanelInfo eventPanel);
        /// <summary>
        /// Takes a bDeleteDate flag together with the cutoff dtTo.
        /// </summary>
        void DeleteEvent(bool bDeleteDate, DateTime dtTo);
    }
}
