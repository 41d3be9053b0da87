using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by EventDB.
    /// </summary>
    public interface IEvent
    {
        EventPanelInfo[] GetEventsAccess(DateTime dtFrom, DateTime dtTo, int limit = 5000);
        EventPanelInfo[] GetEventsAccessByUserID(int idEmpNum, int limit = 5000);
        EventPanelInfo[] GetEventsAlarms(DateTime dtFrom, DateTime dtTo, int limit = 5000);
        EventPanelInfo[] GetEventsAll(DateTime dtFrom, DateTime dtTo, int limit = 5000);
        EventPanelInfo[] GetEventsArchive(DateTime dtFrom, DateTime dtTo, int limit = 5000);
        EventPanelInfo[] GetEventsCameras(DateTime dtFrom, DateTime dtTo, int limit = 5000);
        void UpdateEventAlarm(EventPanelInfo eventPanel);
        void UpdateEventAntipass(EventPanelInfo eventPanel);
        void DeleteEvent(bool bDeleteDate, DateTime dtTo);
    }
}
