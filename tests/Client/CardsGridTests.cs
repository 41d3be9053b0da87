using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using ServiceConsumptionObject;
using Xunit;
using IMessage = System.Runtime.Remoting.Messaging.IMessage;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// A server that answers the client's employee list (IProtocol.GetClientEmployees) only.
    /// </summary>
    public sealed class EmployeesServer : RealProxy, IRemotingTypeInfo
    {
        private readonly Employee[] employees;

        public EmployeesServer(params Employee[] employees) : base(typeof(IACCSService))
        {
            this.employees = employees;
        }

        public string TypeName { get; set; }

        public bool CanCastTo(Type fromType, object o) { return true; }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            if (call.MethodName != "GetClientEmployees")
                return new ReturnMessage(new NotSupportedException(call.MethodName), call);
            return new ReturnMessage(employees, null, 0, null, call);
        }
    }

    [Collection("Remoting")]
    public class CardsGridTests
    {
        [Fact]
        public void AnActiveCardWhoseHolderStoppedYesterdayShowsExpired()
        {
            OperatorInfo savedOperator = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            PoolingServiceHandling.Instance._service = (IACCSService)new EmployeesServer(new Employee
            {
                ID = 5, bValidDate = true, dtStartDate = DateTime.Today.AddDays(-10), dtStopDate = DateTime.Today.AddDays(-1)
            }).GetTransparentProxy();
            try
            {
                Program.curOperator = new OperatorInfo { Users = eOperatorAuthorized.ReadWrite };
                CardInfo card = new CardInfo { ID = 1, IdEmpNum = 5, wStatus = (byte)eCardStatus.Active };
                using (frmCardsGrid grid = new frmCardsGrid(new BaseEntityInfo[] { card }))
                {
                    grid.EntitiesToRows();
                }

                Assert.Equal((byte)eCardStatus.Expired, card.wStatus);
            }
            finally
            {
                PoolingServiceHandling.Instance._service = savedService;
                Program.curOperator = savedOperator;
            }
        }
    }
}
