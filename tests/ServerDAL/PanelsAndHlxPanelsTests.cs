/*
 * Runs the network, panel, HLX panel, access-area, HikVision and import parts of the data layer
 * against the fixture's SQL Server. Each test makes its own rows through the DB singletons,
 * asserts what is read back, and deletes them in a finally block. The NewNetwork and NewPanel
 * helpers build an enabled TCPIP network and a panel at the network's next free hardware number.
 * Tests that watch events or make a scratch database undo that in their finally blocks as well.
 * Other tests in the collection then start from the same state.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Tests.SqlServer;
using Xunit;

namespace Brarenix.Tests.ServerDAL
{
    /// <summary>
    /// The panels of a network and the HLX panels as the networks, panels and HLX grids add and
    /// read them through the data layer (a new HLX panel with its auto-arming days), an access
    /// area's readers, and the rows a new database starts with.
    /// </summary>
    [Collection("SqlServer")]
    public class PanelsAndHlxPanelsTests
    {
        public PanelsAndHlxPanelsTests(SqlServerFixture db)
        {
            BaseDB.MyConnectionString = db.ConnectionString;
        }

        /// <summary>
        /// Builds an enabled TCPIP network with the given description. The returned info supplies
        /// the ID and the description that NewPanel uses.
        /// </summary>
        private static BaseNetworkInfo NewNetwork(string name)
        {
            return BaseDB<NetworksDB>.Instance.InsertNetwork(new NetworkInfo { tDesc = name, bEnabled = true, wType = eNetworkType.TCPIP });
        }

        private static BasePanelInfo NewPanel(BaseNetworkInfo network)
        {
            PanelsDB db = BaseDB<PanelsDB>.Instance;
            // The hardware number comes from GetFreeHardware for this network. It is also added to
            // the description, so two panels on one network get distinct names, such as "North"
            // plus each number.
            int hardware = db.GetFreeHardware(network.ID);
            // The three trailing arguments of InsertPanel are passed as null. Only the panel's own
            // fields are given here.
            return db.InsertPanel(new PanelInfo { IdNetwork = network.ID, IdHardware = hardware, tDesc = network.tDesc + " " + hardware, bEnabled = true }, null, null, null);
        }

        [Fact]
        public void ANewPanel_IsStoredWithItsDoorReadersInputsAndOutputs()
        {
            BaseNetworkInfo network = NewNetwork("Stored panel");
            BasePanelInfo panel = NewPanel(network);
            try
            {
                Assert.NotNull(panel);
                // The test expects a plain panel insert to create its doors, exactly two readers,
                // inputs and outputs, with none of them passed in.
                Assert.NotEmpty(BaseDB<DoorsDB>.Instance.GetDoorsByPanel(panel.ID));
                Assert.Equal(2, BaseDB<ReaderDB>.Instance.GetReadersByPanel(panel.ID).Length);
                Assert.NotEmpty(BaseDB<InputDB>.Instance.GetInputsByPanel(panel.ID));
                Assert.NotEmpty(BaseDB<OutputDB>.Instance.GetOutputsByPanel(panel.ID));
            }
            finally
            {
                // The panel is deleted before the network it belongs to.
                BaseDB<PanelsDB>.Instance.DeletePanel(panel);
                BaseDB<NetworksDB>.Instance.DeleteNetwork(network);
            }
        }

        [Fact]
        public void ANewAc825Network_AnnouncesItsNewPanel()
        {
            var announced = new List<BaseEntityInfo>();
            // Only Insert notifications are collected. Their entities are appended, so a single
            // event that carries several entities adds all of them.
            EventHandler<EntitiesChangedEventArgs> listen = (s, e) => { if (e.Action == EntityAction.Insert) announced.AddRange(e.entArr); };
            // The handler is attached before the network is inserted, so a panel notification
            // raised while the network and its panels are written is caught.
            BaseDB<PanelsDB>.Instance.EntityChanged += listen;
            BaseNetworkInfo network = null;
            try
            {
                // The network and its one Ac825 panel go in with a single call. The test then
                // reads the panel's ID from network.Panels[0], which it expects the insert to set.
                network = BaseDB<NetworksDB>.Instance.InsertNetwork(new Ac825NetworkInfo { tDesc = "Gate", bEnabled = true, wType = eNetworkType.TCPIP, Panels = new BasePanelInfo[] { new Ac825PanelInfo() } });
                // Assert.Single needs exactly one announced entity with that panel's ID. A second
                // announcement of the same panel also fails the test.
                Assert.Single(announced, p => p.ID == network.Panels[0].ID);
            }
            finally
            {
                // The handler is detached in finally so it does not stay on the PanelsDB instance
                // that other tests use.
                BaseDB<PanelsDB>.Instance.EntityChanged -= listen;
                // network stays null when InsertNetwork throws, and then there is nothing to
                // delete.
                if (network != null)
                    BaseDB<NetworksDB>.Instance.DeleteNetwork(network);
            }
        }

        [Fact]
        public void AnExtensionsChangedBoard_DisablesOnlyThatExtension()
        {
            PanelsDB db = BaseDB<PanelsDB>.Instance;
            BaseNetworkInfo network = BaseDB<NetworksDB>.Instance.InsertNetwork(new Ac825NetworkInfo { tDesc = "Hall", bEnabled = true, wType = eNetworkType.TCPIP, Panels = new BasePanelInfo[] { new Ac825PanelInfo() } });
            try
            {
                int main = network.Panels[0].ID;
                // An extension board goes on the same network at the next free hardware number,
                // next to the main Ac825 panel.
                BasePanelInfo extension = db.InsertPanel(new PanelExt825Info { IdNetwork = network.ID, IdHardware = db.GetFreeHardware(network.ID), tDesc = "Hall doors", bEnabled = true }, null, null, null);
                // A REBOOT download is queued for the main panel in advance. The last assertion
                // counts these downloads after the update.
                BaseDB<DownloadDB>.Instance.InsertDownload(new DownloadInfo(network.ID, main, AC215Commands.REBOOT, main, 0, 0));
                // The edit comes in with another board type than the one stored.
                var changed = new PanelExt825Info { ID = extension.ID, IdNetwork = network.ID, IdHardware = extension.IdHardware, tDesc = "Hall doors", bEnabled = true, wACType = eACType.Ext825_R805 };

                // Here the update gets a board type, Ext825_R805, that differs from the one the
                // extension was stored with.
                db.UpdatePanel(changed, null, null, null);

                // The expected result is that only the changed extension is disabled, the main
                // panel stays enabled, and the main panel still has exactly one REBOOT download.
                Assert.False(db.GetPanelsById(extension.ID).bEnabled);
                Assert.True(db.GetPanelsById(main).bEnabled);
                Assert.Single(BaseDB<DownloadDB>.Instance.GetDownloadsByCommand(main, AC215Commands.REBOOT));
            }
            finally
            {
                BaseDB<NetworksDB>.Instance.DeleteNetwork(network);
            }
        }

        [Fact]
        public void AnAccessAreasReader_IsReadBackWithItsPanel()
        {
            BaseNetworkInfo network = NewNetwork("Area readers");
            BasePanelInfo panel = NewPanel(network);
            // InsertAccessArea returns the new area's ID, and that ID is used both for linking and
            // for cleanup.
            int area = BaseDB<AccAreaDB>.Instance.InsertAccessArea(new AccAreaInfo { tDesc = "Lobby", IdLevel = 1 });
            try
            {
                // Any reader of the panel will do here. The first one returned is taken.
                int reader = BaseDB<ReaderDB>.Instance.GetReadersByPanel(panel.ID)[0].ID;
                // The area ID goes both in the row and as the second argument. Only IdAccessArea
                // and IdReader are set on the row.
                BaseDB<AccAreaReaderDB>.Instance.InsertAreaReaders(new[] { new AccAreaReaderInfo { IdAccessArea = area, IdReader = reader } }, area);
                AccAreaReaderInfo read = BaseDB<AccAreaReaderDB>.Instance.GetAreaReaderByIdAccessArea(area).Single();
                Assert.Equal(reader, read.IdReader);
                // IdPanel was never set on the inserted row, so reading back the panel's ID shows
                // the read joins the reader to its panel.
                Assert.Equal(panel.ID, read.IdPanel);
            }
            finally
            {
                // The area is removed first, then the panel, then the network, so that each parent
                // is deleted after what refers to it.
                BaseDB<AccAreaDB>.Instance.DeleteAccessArea(area);
                BaseDB<PanelsDB>.Instance.DeletePanel(panel);
                BaseDB<NetworksDB>.Instance.DeleteNetwork(network);
            }
        }

        [Fact]
        public void ANetworksPanels_AreItsOwnInHardwareOrder()
        {
            PanelsDB db = BaseDB<PanelsDB>.Instance;
            BaseNetworkInfo north = NewNetwork("North"), south = NewNetwork("South");
            // Two panels go on North and one on South. This checks both that panels are kept apart
            // by network and the order within one network.
            BasePanelInfo[] panels = { NewPanel(north), NewPanel(north), NewPanel(south) };
            try
            {
                // The IDs must come back in the order the panels were created, which here is also
                // the order of their hardware numbers.
                Assert.Equal(new[] { panels[0].ID, panels[1].ID }, db.GetPanelsByNet(north.ID).Select(p => p.ID));
                Assert.Equal(new[] { panels[2].ID }, db.GetPanelsByNet(south.ID).Select(p => p.ID));
                // GetPanelsNumByNet must agree with the two panels listed for North.
                Assert.Equal(2, db.GetPanelsNumByNet(north.ID));
            }
            finally
            {
                foreach (BasePanelInfo panel in panels)
                    db.DeletePanel(panel);
                BaseDB<NetworksDB>.Instance.DeleteNetwork(north);
                BaseDB<NetworksDB>.Instance.DeleteNetwork(south);
            }
        }

        [Fact]
        public void ANewHlxPanel_IsListedWithItsAddress_AndItsTwoPgms()
        {
            HlxPanelDB db = BaseDB<HlxPanelDB>.Instance;
            var hlx = new HLX40PanelInfo { tDesc = "Warehouse", wType = eHlxNetworkType.TCPIP, iPort = 5001 };
            // wIp is a list that starts empty in this test and is filled with the four address
            // bytes 10.0.0.7.
            hlx.wIp.AddRange(new byte[] { 10, 0, 0, 7 });
            int id = db.InsertHlxPanelInfo(hlx).ID;
            try
            {
                // GetHlxPanelInfos lists every HLX panel, so the test picks out its own panel by
                // ID.
                AbstractHlxPanelInfo listed = db.GetHlxPanelInfos().Single(p => p.ID == id);
                // The listing must keep the concrete HLX40 type, not only the abstract base.
                Assert.IsType<HLX40PanelInfo>(listed);
                Assert.Equal("Warehouse", listed.tDesc);
                Assert.Equal(new byte[] { 10, 0, 0, 7 }, listed.wIp);
                // The automation settings were never inserted by the test, so two PGM entries show
                // that adding the panel creates them.
                Assert.Equal(2, BaseDB<HlxAutomationSettingsDB>.Instance.GetHlxAutomationSettingsInfo(id).PGM.Count);
            }
            finally
            {
                db.DeleteHlxPanelInfo(id);
            }
        }

        [Fact]
        public void AnHlx20PanelsTwoEntryDelays_AreStoredAndReadBack()
        {
            HlxPanelDB db = BaseDB<HlxPanelDB>.Instance;
            int id = db.InsertHlxPanelInfo(new HLX20PanelInfo { tDesc = "Shop", wType = eHlxNetworkType.Serial, iPort = 7 }).ID;
            try
            {
                // The delays row is addressed by the panel's ID. An HLX20 panel takes two entry
                // delays, 20 and 45.
                var delays = new HlxDelays20Info { ID = id, wExitDelay = 50 };
                delays.arrEntryDelay = new List<byte> { 20, 45 };
                BaseDB<HlxDelaysDB>.Instance.UpdateHlxDelaysInfo(delays);
                // The cast shows that the read gives back the HLX20 form of the delays for this
                // panel. The list is compared element by element with the byte array.
                Assert.Equal(new byte[] { 20, 45 }, ((HlxDelays20Info)BaseDB<HlxDelaysDB>.Instance.GetHlxDelaysInfo(id)).arrEntryDelay);
            }
            finally
            {
                db.DeleteHlxPanelInfo(id);
            }
        }

        [Fact]
        public void ANewHlxPanel_HasItsSevenAutoArmingDays_ThatAnUpdateChanges()
        {
            HlxPanelDB db = BaseDB<HlxPanelDB>.Instance;
            HlxAutoArmingDB days = BaseDB<HlxAutoArmingDB>.Instance;
            int id = db.InsertHlxPanelInfo(new HLX40PanelInfo { tDesc = "Office", wType = eHlxNetworkType.Serial, iPort = 6 }).ID;
            try
            {
                // The seven days already exist right after the panel is inserted. Index 1 is the
                // day the test later calls Monday.
                HlxAutoArmingInfo[] week = days.GetHlxAutoArmingInfos(id);
                week[1].eArmMode = eArmMode.Away;
                week[1].iArmDuration = 30;
                // The whole week is written back, and only day 1 has changed.
                days.UpdateHlxAutoArmingInfos(week);
                // The week is read again so the assertions check stored values, not the array that
                // was just edited.
                HlxAutoArmingInfo monday = days.GetHlxAutoArmingInfos(id)[1];
                Assert.Equal(eArmMode.Away, monday.eArmMode);
                Assert.Equal(30, monday.iArmDuration);
            }
            finally
            {
                db.DeleteHlxPanelInfo(id);
            }
        }

        [Fact]
        public void ANewDatabase_HasTheColoursRow_AndTheTimeZonesNeverAndAlways()
        {
            Assert.NotNull(BaseDB<ColorDB>.Instance.GetColor());
            // Filtering to IDs up to 2 ignores any other time zones. Assert.Equal also requires 1
            // and 2 in that order.
            Assert.Equal(new[] { 1, 2 }, BaseDB<TimezonesDB>.Instance.GetTimezones().Select(t => t.ID).Where(id => id <= 2));
        }

        [Fact]
        public void AnHlx20Panel_IsLoadedWithItsAutoArmingDays()
        {
            HlxPanelDB db = BaseDB<HlxPanelDB>.Instance;
            int id = db.InsertHlxPanelInfo(new HLX20PanelInfo { tDesc = "Kiosk", wType = eHlxNetworkType.Serial, iPort = 8 }).ID;
            try
            {
                HlxAutoArmingInfo[] week = BaseDB<HlxAutoArmingDB>.Instance.GetHlxAutoArmingInfos(id);
                week[1].eArmMode = eArmMode.Away;
                BaseDB<HlxAutoArmingDB>.Instance.UpdateHlxAutoArmingInfos(week);
                // The change is made through HlxAutoArmingDB but read through the loaded HLX20
                // panel's securityInfo. This shows that loading a panel brings in its days.
                Assert.Equal(eArmMode.Away, ((HLX20PanelInfo)db.GetHlxPanelInfo(id)).securityInfo.autoArming[1].eArmMode);
            }
            finally
            {
                db.DeleteHlxPanelInfo(id);
            }
        }

        [Fact]
        public void APanelsExitRequestInputs_AreFoundByTheirFunction()
        {
            BaseNetworkInfo network = NewNetwork("Exit requests");
            BasePanelInfo panel = NewPanel(network);
            try
            {
                // The filter takes an array of functions. Here it holds only REX, and it is
                // limited to this panel.
                InOutInfo[] rex = BaseDB<InputDB>.Instance.GetInputsByType(new[] { eInOutType.REX }, panel.ID);
                Assert.NotEmpty(rex);
                // Every returned input must have REX as its function, not only some of them.
                Assert.All(rex, i => Assert.Equal(eInOutType.REX, i.eTypeFunction));
            }
            finally
            {
                BaseDB<PanelsDB>.Instance.DeletePanel(panel);
                BaseDB<NetworksDB>.Instance.DeleteNetwork(network);
            }
        }

        [Fact]
        public void AHikVisionServerKeepsItsOwnAddress_ThatAnotherCannotTake()
        {
            HikVisionServerDB db = BaseDB<HikVisionServerDB>.Instance;
            // The returned info carries the new ID that the check and the cleanup use.
            HikVisionServerInfo yard = db.InsertHikVisionServer(new HikVisionServerInfo { tDesc = "Yard", tIPAddress = "10.0.3.1", iTCPPort = 8000 });
            try
            {
                // A stored server compared with its own address counts as unique, so its own row
                // does not count against it.
                Assert.True(db.IsHikvisionAddressUnique(yard));
                // A new server with no ID but the same IP and port is reported as not unique.
                Assert.False(db.IsHikvisionAddressUnique(new HikVisionServerInfo { tDesc = "Gate", tIPAddress = "10.0.3.1", iTCPPort = 8000 }));
            }
            finally
            {
                db.DeleteHikVisionServer(yard.ID);
            }
        }

        /// <summary>
        /// Runs one non-query in another database by replacing the "Database=AxTraxNG" text in the
        /// shared connection string. If that text is absent, the string is unchanged.
        /// </summary>
        private static void Sql(string database, string text)
        {
            using (var con = new SqlConnection(BaseDB.MyConnectionString.Replace("Database=AxTraxNG", "Database=" + database)))
            {
                con.Open();
                new SqlCommand(text, con).ExecuteNonQuery();
            }
        }

        [Fact]
        public void AnOldDatabasesModemNetwork_KeepsItsPanelAndPcInitStrings()
        {
            // The import reads the older database Veritrax5 on the same server.
            Sql("master", "CREATE DATABASE Veritrax5");
            // The try starts only after CREATE DATABASE has succeeded, so the finally block drops
            // only a database this test made.
            try
            {
                // The scratch table has one row, with different PC and panel init strings, so a
                // swap between them would be caught.
                Sql("Veritrax5", "CREATE TABLE tblNetworks (IdNet smallint, tDesc nvarchar(255), wType tinyint, bEnabled bit, tInitStrPC nvarchar(255), tInitStrPanel nvarchar(255))");
                Sql("Veritrax5", "INSERT INTO tblNetworks VALUES (2, 'Dial', 3, 1, 'ATPC', 'ATPANEL')");
                // OldDB reads the networks from Veritrax5. Single requires exactly the one row the
                // test inserted.
                NetworkInfo modem = BaseDB<OldDB>.Instance.GetNetworks().Single();
                Assert.Equal("ATPANEL", modem.tInitStrPanel);
                Assert.Equal("ATPC", modem.tInitStrPC);
            }
            finally
            {
                // The scratch database is dropped through master in every case.
                Sql("master", "DROP DATABASE Veritrax5");
            }
        }
    }
}
