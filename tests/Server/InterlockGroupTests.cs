/*
 * Runs the client's frmServerRequest interlock calls against the fixture's service by swapping it
 * into PoolingServiceHandling and restoring it in finally. It builds a network, an enabled panel
 * and an empty interlock group. It then checks that an update stores both doors and a delete
 * removes the group, each adding exactly one queued download for the panel.
 */
using System.Linq;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Server
{
    /// <summary>
    /// The interlock groups grid's saves and deletes through the client's requests: each one
    /// queues the group's download to the network's AC825 panel.
    /// </summary>
    [Collection("Server")]
    public class InterlockGroupTests
    {
        private readonly IACCSService service;

        public InterlockGroupTests(ServerFixture fixture)
        {
            service = fixture.Service;
        }

        private int Downloads(BasePanelInfo panel)
        {
            return service.GetDownloadsStatus().Where(d => d.PanelId == panel.ID).Sum(d => d.Downloads);
        }

        [Fact]
        public void AnUpdatedGroup_KeepsAllItsDoors_AndADeletedOneIsGone_EachQueuingTheDownload()
        {
            // frmServerRequest is expected to reach the server through this shared instance. It
            // must point at the fixture before any call and be put back afterwards, or later tests
            // would use the wrong service.
            IACCSService saved = PoolingServiceHandling.Instance._service;
            PoolingServiceHandling.Instance._service = service;
            try
            {
                BaseNetworkInfo network = service.InsertNetwork(new NetworkInfo { tDesc = "Interlocks" });
                BasePanelInfo panel = service.InsertPanel(new Ac825PanelInfo { IdNetwork = network.ID, tDesc = "Lobby", bEnabled = true }, null, null, null);
                InterlockGroupInfo group = frmServerRequest.InterlockGroup_InsertInterlock(new InterlockGroupInfo
                {
                    ID = frmServerRequest.InterlockGroup_GetFreeID(), NetworkID = network.ID, tDesc = "Airlock", InterlockGroupDoors = new InterlockGroupDoorInfo[0]
                });
                // Downloads sums the queued download counts for the panel. This baseline already
                // includes whatever the inserts queued, so the checks below count only the later
                // changes.
                int queued = Downloads(panel);

                group.InterlockGroupDoors = new[] { 1, 2 }.Select(door => new InterlockGroupDoorInfo { InterlockGroupID = group.ID, DoorID = door }).ToArray();
                frmServerRequest.InterlockGroup_UpdateInterlock(group);

                Assert.Equal(queued + 1, Downloads(panel));
                Assert.Equal(new[] { 1, 2 }, service.GetInterlockGroupsByNetworkID(network.ID).Single().InterlockGroupDoors.Select(d => d.DoorID).OrderBy(d => d));

                frmServerRequest.InterlockGroup_DeleteInterlockGroup(group);

                Assert.Equal(queued + 2, Downloads(panel));
                Assert.Empty(service.GetInterlockGroupsByNetworkID(network.ID));
            }
            finally
            {
                PoolingServiceHandling.Instance._service = saved;
            }
        }
    }
}
