using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// The server's e-mail notification of events: whether it is on, its recipients, and the kinds
    /// of events it sends (flags).
    /// </summary>
    [Serializable]
    [DataContract]
    public class EventsNotificationInfo
    {
        [DataMember]
        public bool Enabled { get; set; }

        [DataMember]
        public string Emails { get; set; }

        [DataMember]
        public EventsNotificationType Notifications { get; set; }

        public bool IsNotificationEnabled(EventsNotificationType type)
        {
            return (Notifications & type) == type;
        }

        public void EnableNotification(EventsNotificationType type)
        {
            Notifications |= type;
        }
    }
}
