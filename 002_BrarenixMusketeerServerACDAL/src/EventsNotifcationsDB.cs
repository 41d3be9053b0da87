/*
 * Keeps one event notification setting, made of an enabled flag, an e-mail list and notification
 * type flags, in tblEventsNotification. The table is used as a single-row store: reads take the
 * first row, and writes clear the table before inserting one row.
 */
using System.Data;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL {
    public class EventsNotifcationsDB : BaseDB<EventsNotifcationsDB>, IEventsNotification {
        static EventsNotificationInfo FillEventsNotificationWithDataReader(IDataReader dr) {
            return new EventsNotificationInfo() {
                Enabled = (bool)GetDataReaderItem(dr, "Enabled", false),
                Emails = (string)GetDataReaderItem(dr, "Emails", string.Empty),
                Notifications = (EventsNotificationType)GetDataReaderItem(dr, "Notifications", 0),
            };
        }

        public EventsNotificationInfo GetEventsNotifcation() {
            using (var conn = CreateConnection("GetEventsNotifcation")) {
                using (var cmd = CreateCommand("SELECT * FROM tblEventsNotification", conn)) {
                    using (var dr = cmd.ExecuteReader()) {
                        // With no row stored, a new EventsNotificationInfo holding its default
                        // values is returned instead of null.
                        return dr.Read() ? FillEventsNotificationWithDataReader(dr) : new EventsNotificationInfo();
                    }
                }
            }
        }

        public void InsertEventsNotifcation(EventsNotificationInfo notification) {
            // Clearing first keeps the table at one row; the delete runs on its own connection, so
            // if the insert then fails the table is left empty.
            DeleteEventsNotifcation();
            using (var conn = CreateConnection("InsertEventsNotifcation")) {
                using (var cmd = CreateCommand("INSERT INTO tblEventsNotification (Enabled,Emails,Notifications) VALUES (@Enabled,@Emails,@Notifications)", conn)) {
                    // The values are bound as command parameters rather than pasted into the SQL
                    // text.
                    cmd.Parameters.Add(CreateParameter("@Enabled", notification.Enabled));
                    cmd.Parameters.Add(CreateParameter("@Emails", notification.Emails));
                    cmd.Parameters.Add(CreateParameter("@Notifications", notification.Notifications));
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public void DeleteEventsNotifcation() {
            using (var conn = CreateConnection("DeleteEventsNotifcation")) {
                using (var cmd = CreateCommand("DELETE FROM tblEventsNotification", conn)) {
                    cmd.ExecuteNonQuery();
                }
            }
        }

    }
}
