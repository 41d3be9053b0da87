/*
 * Assembles an AlarmInfo for a panel event from three lookups: the link panel found for the event,
 * the PC handler links for that link, and the stored remark.
 */
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class AlarmDB : BaseDB<AlarmDB>, IAlarm, IACComm
    {
        public AlarmInfo GetAlarmsLinkHandler(EventPanelInfo alarmPanel, string tPC)
        {
            var alarm = new AlarmInfo();
            alarm.EventInfo = alarmPanel;
            alarm.EventInfo.LinksInfo = BaseDB<LinksPanelDB>.Instance.GetLinkPanelByAlarmEvent(alarmPanel);
            // A null or empty tPC loads every handler link for the link ID; otherwise the array
            // holds only the one link for that PC.
            alarm.HandlersArray = string.IsNullOrEmpty(tPC)
                                      ? BaseDB<LinkAlarmPCDB>.Instance.GetLinksAlarmPCByLinkId(alarm.EventInfo.LinksInfo.ID)
                                      : new[]
                                            {
                                                BaseDB<LinkAlarmPCDB>.Instance.
                                                    GetLinksAlarmPCByLinkIdAndPC(alarm.EventInfo.LinksInfo.ID, tPC)
                                            };
            // Only events with a positive ID get a remark lookup; others leave RemarkInfo unset.
            if (alarm.EventInfo.ID > 0)
                alarm.RemarkInfo = BaseDB<AlarmRemarkDB>.Instance.GetAlarmRemark(alarm.EventInfo.ID);
            return alarm;
        }
    }
}
