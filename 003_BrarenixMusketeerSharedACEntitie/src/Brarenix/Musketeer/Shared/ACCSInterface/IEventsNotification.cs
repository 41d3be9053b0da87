using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by EventsNotifcationsDB.
    /// </summary>
    public interface IEventsNotification
    {
        EventsNotificationInfo GetEventsNotifcation();
        void InsertEventsNotifcation(EventsNotificationInfo notification);
        void DeleteEventsNotifcation();
    }
}
