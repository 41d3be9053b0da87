using System;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACEntities;
using Xunit;

namespace Brarenix.Tests.Client
{
    public class EventRulesTests
    {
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
            EventManager.Instance.AddWrapper(wrapper);
            Assert.True(wrapper.Active);

            EventManager.Instance.RemoveAllWrappers();

            Assert.False(wrapper.Active);
            Assert.Equal(1, wrapper.Disposed);
        }

        [Fact]
        public void LimitedOperator_SeesEventsAndAlarmsOfItsVisibleNetworksOnly()
        {
            OperatorInfo saved = Program.curOperator;
            Program.curOperator = new OperatorInfo { Limited = true, VisibleNetworks = new[] { 2 } };
            try
            {
                Assert.True(MainGuiHelper.CheckEvent(new EventPanelInfo { IdNetwork = 2 }));
                Assert.False(MainGuiHelper.CheckEvent(new EventPanelInfo { IdNetwork = 3 }));
                Assert.False(MainGuiHelper.CheckAlarm(new AlarmInfo { EventInfo = new EventPanelInfo { IdNetwork = 3 } }));
                Assert.True(MainGuiHelper.CheckAlarm(new AlarmInfo { EventInfo = new EventPanelInfo { IdNetwork = 2 } }));
            }
            finally
            {
                Program.curOperator = saved;
            }
        }
    }
}
