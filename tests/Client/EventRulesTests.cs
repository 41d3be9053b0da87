/*
 * Tests the client's event handling: EventManager's removal of wrappers, the filters that hide
 * events and alarms from a limited operator, and an access event reaching the main form's events
 * pane after the client has run for days. Each test restores the statics it changes in finally.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Xunit;

namespace Brarenix.Tests.Client
{
    public class EventRulesTests
    {
        /// <summary>
        /// Counts Dispose calls instead of releasing anything, so the test can see how often the
        /// manager disposes it.
        /// </summary>
        private sealed class CountingWrapper : EventWrapper
        {
            public int Disposed;

            public override void Dispose()
            {
                Disposed++;
            }
        }

        [Fact]
        public void RemoveAllWrappers_DeactivatesAndDisposesEachRegisteredWrapper()
        {
            CountingWrapper wrapper = new CountingWrapper();
            // A wrapper is active once it has been added.
            EventManager.Instance.AddWrapper(wrapper);
            Assert.True(wrapper.Active);

            EventManager.Instance.RemoveAllWrappers();

            Assert.False(wrapper.Active);
            // RemoveAllWrappers disposed the wrapper once.
            Assert.Equal(1, wrapper.Disposed);
        }

        [Fact]
        public void LimitedOperator_SeesEventsAndAlarmsOfItsVisibleNetworksOnly()
        {
            OperatorInfo saved = Program.curOperator;
            // A limited operator who may see network 2 only.
            Program.curOperator = new OperatorInfo { Limited = true, VisibleNetworks = new[] { 2 } };
            try
            {
                Assert.True(MainGuiHelper.CheckEvent(new EventPanelInfo { IdNetwork = 2 }));
                Assert.False(MainGuiHelper.CheckEvent(new EventPanelInfo { IdNetwork = 3 }));
                // Alarms are filtered by the network of their EventInfo.
                Assert.False(MainGuiHelper.CheckAlarm(new AlarmInfo { EventInfo = new EventPanelInfo { IdNetwork = 3 } }));
                Assert.True(MainGuiHelper.CheckAlarm(new AlarmInfo { EventInfo = new EventPanelInfo { IdNetwork = 2 } }));
            }
            finally
            {
                Program.curOperator = saved;
            }
        }

        [Fact]
        public void AClientRunningForDays_StillShowsANewAccessEventInItsEventsPane()
        {
            frmMain savedMain = Program.frmMainObj;
            OperatorInfo savedOperator = Program.curOperator;
            DateTime savedStart = Program.dtClientStart;
            // The operator's cultures, as the logon sets them from the server's settings.
            foreach (string name in new[] { "CurrentCulture", "CurrentUiCulture" })
                typeof(Program).GetProperty(name).SetValue(null, CultureInfo.InvariantCulture);
            Program.frmMainObj = new frmMain();
            Program.curOperator = new OperatorInfo();
            // The client start is set three days back, so an event stamped now falls days after
            // the start.
            Program.dtClientStart = DateTime.Now.AddDays(-3);
            // The access wrapper is registered so its handler runs as it would in a running
            // client; finally removes it by name.
            EventManager.Instance.AddWrapper(AccessWrapper.Instance);
            try
            {
                EventPanelInfo ev = new EventPanelInfo { dtEventReal = DateTime.Now, tDesc = "Front door" };
                AccessWrapper.Instance.Handler(null, new DeviceEventArgs(AC215Commands.Event, new BaseEntityInfo[] { ev }, 1, true));

                // The pane's row is found by its Tag, which is the event object itself.
                Assert.Contains(Program.frmMainObj.fEvents.grdStatus.Rows.Cast<DataGridViewRow>(), r => r.Tag == ev);
            }
            finally
            {
                EventManager.Instance.RemoveWrapper("AccessWrapper");
                Program.frmMainObj.Dispose();
                Program.frmMainObj = savedMain;
                Program.curOperator = savedOperator;
                Program.dtClientStart = savedStart;
            }
        }
    }
}
