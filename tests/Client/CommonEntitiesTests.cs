/*
 * Runs a full write, read, update and delete cycle for a DahuaServerInfo through the generic
 * entity requests of the server fixture's IACCSService.
 */
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.Server;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// The reads and writes of any entity type that the client's Common_ requests make (the
    /// Dahua screens, the access wrapper), through the server's published endpoint.
    /// </summary>
    [Collection("Server")]
    public class CommonEntitiesTests
    {
        private readonly IACCSService service;

        public CommonEntitiesTests(ServerFixture fixture)
        {
            service = fixture.Service;
        }

        [Fact]
        public void ADahuaServer_IsWrittenReadUpdatedAndDeleted()
        {
            // Counted first, so the insert can be checked as exactly one more entity whatever
            // earlier tests left in the store.
            int servers = service.GetEntityCount<DahuaServerInfo>();
            // The ID comes from GetFreeID, so the insert uses an ID not yet taken.
            DahuaServerInfo server = service.InsertReturnEntity(new DahuaServerInfo
            {
                ID = service.GetFreeID<DahuaServerInfo>(), tDesc = "Gate recorder", Address = "127.0.0.1", Port = 37777
            });

            Assert.Equal(servers + 1, service.GetEntityCount<DahuaServerInfo>());
            Assert.Equal("127.0.0.1", service.GetEntityById<DahuaServerInfo>(server.ID).Address);

            server.Address = "127.0.0.2";
            // The change is read back by ID, and the full list must still hold the server.
            service.UpdateEntity(server);
            Assert.Equal("127.0.0.2", service.GetEntityById<DahuaServerInfo>(server.ID).Address);
            Assert.Contains(service.GetEntitys<DahuaServerInfo>(), s => s.ID == server.ID);

            service.DeleteEntity<DahuaServerInfo>(server.ID);
            // After the delete, a lookup by the same ID returns null.
            Assert.Null(service.GetEntityById<DahuaServerInfo>(server.ID));
        }
    }
}
