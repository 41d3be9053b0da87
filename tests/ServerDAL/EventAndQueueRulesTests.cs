using System.Linq;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Server.ACDAL.Reporting;
using Brarenix.Musketeer.Shared.ACEntities;
using eLinkedMessages = Brarenix.Musketeer.Server.ACDAL.eLinkedMessages;
using Xunit;

namespace Brarenix.Tests.ServerDAL
{
    /// <summary>
    /// The event rules of the report helpers and the order of the panel download queue.
    /// </summary>
    public class EventAndQueueRulesTests
    {
        [Fact]
        public void OnlyTheHeldOpenDoorAlarmIsAnAlarm()
        {
            var events = new ReportingEventsHelper();

            // Only DoorHeldOpen counts as an alarm. Its warning and a forced door do not.
            Assert.True(events.IsAlarm((byte)eEventType.DoorHeldOpen));
            Assert.False(events.IsAlarm((byte)eEventType.DoorHeldOpenWarning));
            Assert.False(events.IsAlarm((byte)eEventType.DoorForcedOpen));
        }

        [Fact]
        public void EventCategoriesGiveTheirCodesAndSkipUnknownIds()
        {
            var events = new ReportingEventsHelper();

            // Category 2 gives the granted-access codes, all within 0x10 to 0x1F.
            int[] granted = events.GetEventsInCategory(new[] { 2 }).ToArray();
            Assert.Contains((int)eEventCategory.AccessGrantedCodeWithFacility, granted);
            Assert.All(granted, code => Assert.InRange(code, 0x10, 0x1F));

            // An unknown category id gives nothing rather than throwing. Next to a known id, it is
            // skipped.
            Assert.Empty(events.GetEventsInCategory(new[] { 99 }));
            Assert.Equal(granted, events.GetEventsInCategory(new[] { 99, 2 }));
        }

        [Fact]
        public void PanelCategoriesLeaveOutTheServersAndCamerasEvents()
        {
            var events = new ReportingEventsHelper();

            // Categories 1, 6 and 7 have no panel events at all.
            Assert.Empty(events.GetPanelEventsInCategory(new[] { 1, 6, 7 }));
            // For category 9, the panel list equals the full list.
            Assert.Equal(events.GetEventsInCategory(new[] { 9 }), events.GetPanelEventsInCategory(new[] { 9 }));
        }

        [Fact]
        public void SessionStepsGoFirstAndMassUserDownloadsLast()
        {
            var legacy = new MessagesPriorityACLegacy();
            var ac825 = new MessagesPriorityAC825Network();

            byte open = ac825.LinkedMessagePriority(eLinkedMessages.LnkMessageOpenSession);
            byte cardNumber = ac825.LinkedMessagePriority(eLinkedMessages.LnkMessageGetCrdNum);
            byte settings = ac825.LinkedMessagePriority(eLinkedMessages.LnkMessageGetPanelSettings);
            byte ordinary = ac825.PriotityByCommand(AC215Commands.CARD_DEFINITION_DOOR);
            byte massUsers = ac825.PriotityByCommand(AC215Commands.CmdMassUsrAsyncAdd825);

            // A lower number is sent earlier: open session, card number, settings, ordinary
            // commands, and mass user adds last.
            Assert.True(open < cardNumber && cardNumber < settings && settings < ordinary && ordinary < massUsers);
            // In the legacy order, the firmware parameters request takes the settings step's
            // priority. A mass user add gets no place of its own and falls in with ordinary
            // commands.
            Assert.Equal(settings, legacy.PriotityByCommand(AC215Commands.CmdRequestFirmwareParameters));
            Assert.Equal(ordinary, legacy.PriotityByCommand(AC215Commands.CmdMassUsrAsyncAdd825));
        }
    }
}
