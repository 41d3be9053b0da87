using System;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Server
{
    /// <summary>
    /// The server program over the SQL Server stand-in, driven through its published endpoint.
    /// </summary>
    [Collection("Server")]
    public class ServerEndpointTests
    {
        private readonly IACCSService service;

        public ServerEndpointTests(ServerFixture fixture)
        {
            service = fixture.Service;
        }

        [Fact]
        public void ClientStart_VersionTimeDatabaseAndLicence()
        {
            Assert.Equal(typeof(AbsServiceHandling).Assembly.GetName().Version, service.GetServerVersion());
            // Server and test share the machine clock; a minute allows for slow starts.
            Assert.True(Math.Abs((service.GetServerTime() - DateTime.Now).TotalMinutes) < 1);
            Assert.True(service.GetConnectionCreated());
            Assert.NotNull(service.GetRun());

            IntellilockInfo licence = service.GetLicenseInfo();
            Assert.False(licence.bDahua || licence.bHikvision);
            // Arbitrary bytes are refused as a licence with false, not an exception.
            Assert.False(service.SendLisenceFile(new byte[] { 1, 2, 3 }, "licence.lic"));
            Assert.True(service.CanAddReaders(eACType.AC825, false) < 0);
        }

        [Fact]
        public void Department_InsertedThroughTheEndpoint_IsReadBack()
        {
            // Tests in the "Server" collection run one at a time, so no other insert takes this id
            // first.
            int free = service.GetFreeID(LastInterfaces.Department);

            int id = service.InsertDepartment(new DepartmentInfo { tDesc = "Dispatch" });

            Assert.Equal(free, id);
            Assert.Equal("Dispatch", service.GetDepartmentById(id).tDesc);
            Assert.Contains(service.GetDepartment(false), d => d.ID == id);
        }

        [Fact]
        public void StatusMap_AddedThroughTheEndpoint_TakesTheStatusMapsFreeId()
        {
            int free = service.GetFreeID(LastInterfaces.IStatusMap);

            // Status maps draw on their own free-id sequence.
            int id = service.InsertStatusMap(new StatusMapInfo { tDesc = "Lobby map" });

            Assert.Equal(free, id);
        }

        [Fact]
        public void ClientEmployees_CarryTheDatesTheirCardsAreValidBetween()
        {
            int dep = service.InsertDepartment(new DepartmentInfo { tDesc = "Night shift" });
            int id = service.InsertEmployee(new EmployeeInfo
            {
                tFirstName = "Dana", tLastName = "Levi", UserDepartment = new DepartmentInfo { ID = dep }, bValidDate = true,
                dtStartDate = new DateTime(2026, 1, 1), dtStopDate = new DateTime(2026, 6, 30)
            });

            Employee employee = service.GetClientEmployeeByDep(dep).Single();
            Assert.Equal(id, employee.ID);
            Assert.True(employee.bValidDate);
            // Only the date part is compared.
            Assert.Equal(new DateTime(2026, 6, 30), employee.dtStopDate.Date);
            Assert.Contains(service.GetClientEmployees(), e => e.ID == id);
        }

        [Fact]
        public void SubscribedClient_HearsOfAChangedEntity()
        {
            var callback = new Callback();
            // Subscribing before the insert ensures the notice is not missed. Unsubscribing in
            // finally stops later events reaching this callback.
            service.Subscribe("server-tests", SubsciberListEnum.Visual, callback);
            try
            {
                int id = service.InsertDepartment(new DepartmentInfo { tDesc = "Packing" });

                // The notice comes on another thread, so the test waits up to ten seconds.
                Assert.True(callback.Received.WaitOne(10000));
                Assert.Equal("EntitiesChanged", callback.Name);
                var e = (EntitiesChangedEventArgs)callback.Args;
                Assert.Equal(EntityAction.Insert, e.Action);
                Assert.Equal(EntityType.Department, e.Type);
                Assert.Equal(id, e.entArr.Single().ID);
            }
            finally
            {
                service.Unsubscribe("server-tests");
            }
        }

        [Fact]
        public void Logon_OfTheSeededMaster_LogsTheCallingConsumerIn_UntilItDisconnects()
        {
            // The Master operator that the schema seeds for the first logon.
            int id = 1;
            // The logon is tied to the consumer named in the logical call context. The slot is
            // freed afterwards so it does not carry into other tests.
            CallContext.LogicalSetData(AbsServiceHandling.ConsumerKey, "server-tests-logon");
            try
            {
                // A wrong password returns null and logs no one in.
                Assert.Null(service.CheckPassword("lark", id));
                Assert.False(service.isLogin("server-tests-logon"));

                Assert.Equal(id, service.CheckPassword("master", id).ID);
                Assert.True(service.isLogin("server-tests-logon"));

                service.DisConnectOperator("server-tests-logon");
                Assert.False(service.isLogin("server-tests-logon"));
            }
            finally
            {
                CallContext.FreeNamedDataSlot(AbsServiceHandling.ConsumerKey);
            }
        }

        [Fact]
        public void SubscribedClient_HearsOfTheLostDatabase()
        {
            // A server of its own, since its database is stopped.
            using (var own = new ServerFixture(2))
            {
                var callback = new Callback();
                own.Service.Subscribe("server-tests-db", SubsciberListEnum.Visual, callback);
                // This call opens the connection that stopping the database then breaks.
                own.Service.GetDepartment(false);
                own.StopDatabase();

                // The pooled connection fails first; the next one cannot be opened.
                Assert.ThrowsAny<Exception>(() => own.Service.GetDepartment(false));
                Assert.ThrowsAny<Exception>(() => own.Service.GetDepartment(false));

                Assert.True(callback.Received.WaitOne(10000));
                Assert.Equal("DBEventReceived", callback.Name);
                Assert.Equal(eDataBaseAction.LostConnection, ((DBEventArgs)callback.Args).DataBaseAction);
                // After the loss the server reports its connection as not created.
                Assert.False(own.Service.GetConnectionCreated());
            }
        }

        /// <summary>
        /// MarshalByRefObject makes the server call back into this instance. A null lease from
        /// InitializeLifetimeService keeps remoting from dropping it mid-test.
        /// </summary>
        private sealed class Callback : MarshalByRefObject, IACCSCallback
        {
            /// <summary>
            /// Resets after each wait, so every WaitOne needs a fresh notice.
            /// </summary>
            public readonly AutoResetEvent Received = new AutoResetEvent(false);
            public string Name;
            public EventArgs Args;

            public void Raise(string eventName, EventArgs e)
            {
                Name = eventName;
                Args = e;
                Received.Set();
            }

            public override object InitializeLifetimeService()
            {
                return null;
            }
        }
    }
}
