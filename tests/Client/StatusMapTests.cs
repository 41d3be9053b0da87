/*
 * Tests the status map forms and control in the client, partly against the server fixture's
 * service. Helpers build door items with a serialized font and a map window in run mode. The tests
 * cover alarms and door status on map items, the outputs grid's Add to status map button while a
 * map is in design mode, duplicate items, and the background picture of a saved map. They also
 * cover the maps grid's first selected row and fetching a map as a limited operator. Each test
 * that changes Program.curOperator, Program.frmMainObj, the pooling service or frmMain.childForms
 * restores them in finally.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Tests.Server;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// Shares the ServerFixture with the other tests in the "Server" collection, which run one
    /// after another.
    /// </summary>
    [Collection("Server")]
    public class StatusMapTests
    {
        private readonly IACCSService service;

        public StatusMapTests(ServerFixture fixture)
        {
            service = fixture.Service;
        }

        /// <summary>
        /// BinaryFormatter turns an 8-point sans-serif Font into the byte form that
        /// StatusMapItemInfo.tFont holds. Each call returns a fresh array.
        /// </summary>
        private static byte[] FontBytes()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, new Font(FontFamily.GenericSansSerif, 8f));
                return ms.ToArray();
            }
        }

        /// <summary>
        /// The alarm argument sets whether the door's item is to show alarms. Status is On,
        /// antipassback is None and the icon is 32 pixels.
        /// </summary>
        private static StatusMapItemInfo DoorItem(int doorId, ShowOnMapStatus alarm)
        {
            return new StatusMapItemInfo
            {
                eType = eEntityType.etDOOR, EntityID = doorId, tDesc = "door " + doorId, tFont = FontBytes(),
                Alarm = alarm, Status = ShowOnMapStatus.On, Antipassback = ShowOnMapStatus.None, IconSize = 32
            };
        }

        /// <summary>
        /// With true as the last argument the map's MapDesignMode is false, as the first test
        /// asserts. The design-mode test passes false instead.
        /// </summary>
        private static frmStatusMap RunModeMap()
        {
            return new frmStatusMap(new BaseEntityInfo[] { new StatusMapInfo { ID = 1, tDesc = "map" } }, null, 0, true, true);
        }

        [Fact]
        public void Map_ShowsADoorAlarmOnTheItemsSetToShowIt_UntilTheAlarmIsHandled()
        {
            OperatorInfo saved = Program.curOperator;
            Program.curOperator = new OperatorInfo { Events = eOperatorAuthorized.Enable };
            try
            {
                using (frmStatusMap map = RunModeMap())
                {
                    map.smControl.AddSmItem(DoorItem(5, ShowOnMapStatus.On));
                    map.smControl.AddSmItem(DoorItem(6, ShowOnMapStatus.On));
                    map.smControl.AddSmItem(DoorItem(7, ShowOnMapStatus.Off));
                    // Sorting by EntityID makes doors[0], doors[1] and doors[2] the items for
                    // doors 5, 6 and 7.
                    SmItemDoor[] doors = map.smControl.Controls.OfType<SmItemDoor>().OrderBy(d => d.EntityID).ToArray();
                    Assert.Equal(3, doors.Length);
                    Assert.False(map.MapDesignMode);

                    // Event 100 belongs to door 5. The next line confirms the entity treats it as
                    // a door event.
                    AlarmInfo alarm = new AlarmInfo { EventInfo = new EventPanelInfo { ID = 100, IdDoor = 5, iEventSource = 17 } };
                    Assert.True(alarm.EventInfo.IsDoorEvent());
                    // The map takes the alarm, and only door 5's item shows it. Door 6 also shows
                    // alarms but is not the event's door.
                    Assert.True(map.ReceiveAlarm(alarm));
                    Assert.True(doors[0].Alarm);
                    Assert.False(doors[1].Alarm);

                    // Door 7 was added with Alarm Off, so the map refuses its alarm and the item
                    // stays without one.
                    AlarmInfo notShown = new AlarmInfo { EventInfo = new EventPanelInfo { ID = 101, IdDoor = 7, iEventSource = 17 } };
                    Assert.False(map.ReceiveAlarm(notShown));
                    Assert.False(doors[2].Alarm);

                    // A status change for door 5 alone: door 5 becomes Open while door 6 stays
                    // Closed.
                    map.ChangeDoorStatus(new DeviceEventArgs(default(AC215Commands), new BaseEntityInfo[] { new DoorInfo { ID = 5, wStatus = (byte)eInOutStatus.Open } }, 0, true));
                    Assert.Equal(eInOutStatus.Open, doors[0].Status);
                    Assert.Equal(eInOutStatus.Closed, doors[1].Status);

                    // An update for the same alarm clears it from door 5's item.
                    map.ReceiveAlarmUpdate(alarm);
                    Assert.False(doors[0].Alarm);
                }
            }
            finally
            {
                Program.curOperator = saved;
            }
        }

        [Fact]
        public void AnOutputsGrid_OffersAddToStatusMap_WhileAMapIsOpenInDesignMode()
        {
            OperatorInfo saved = Program.curOperator;
            Program.curOperator = new OperatorInfo { Events = eOperatorAuthorized.Enable };
            try
            {
                // False as the last argument opens this map in design mode.
                using (frmStatusMap map = new frmStatusMap(new BaseEntityInfo[] { new StatusMapInfo { ID = 1, tDesc = "map" } }, null, 0, true, false))
                using (frmOutputsGrid grid = new frmOutputsGrid(new BaseEntityInfo[] { new InOutInfo { ID = 4, IdInOut = 1, tDesc = "Gate", eInfType = eInfoType.Output } }, new PanelInfo { ID = 1, tDesc = "Panel" }, 0))
                {
                    // What the open map's Load does.
                    frmMain.childForms["frmStatusMap"] = new List<frmBase> { map };
                    grid.Show();
                    grid.RefreshGrid();

                    Assert.True(map.MapDesignMode);
                    // The outputs grid enables AddToStatusMap because a design-mode map is
                    // registered among the child forms.
                    Assert.True(grid.toolBarMain.Items["AddToStatusMap"].Enabled);
                }
            }
            finally
            {
                // The registration is removed so later tests do not find this disposed map.
                frmMain.childForms.Remove("frmStatusMap");
                Program.curOperator = saved;
            }
        }

        [Fact]
        public void Map_TakesAnEntityOnce()
        {
            SmControl control = new SmControl();
            StatusMapInfo sub = new StatusMapInfo { ID = 3, tDesc = "sub map" };
            control.AddSmItem(sub);
            // Adding the same sub map twice still leaves a single item for ID 3.
            control.AddSmItem(sub);
            control.AddSmItem(new StatusMapInfo { ID = 4, tDesc = "other" });
            Assert.Equal(new[] { 3, 4 }, control.Controls.OfType<SmItemStatusMap>().Select(i => i.EntityID).OrderBy(i => i).ToArray());
            // The first listed status-map item's Alarm is Off, though the added StatusMapInfo set
            // no alarm.
            Assert.Equal(ShowOnMapStatus.Off, control.Controls.OfType<SmItemStatusMap>().First().Info.Alarm);
        }

        [Fact]
        public void ASavedMap_OpenedFromTheMapsTheTreeReads_ShowsItsPicture()
        {
            OperatorInfo saved = Program.curOperator;
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            Program.curOperator = new OperatorInfo { Events = eOperatorAuthorized.Enable };
            PoolingServiceHandling.Instance._service = service;
            try
            {
                byte[] picture;
                using (MemoryStream ms = new MemoryStream())
                {
                    // A blank 120 by 80 PNG serves as the map's picture.
                    new Bitmap(120, 80).Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    picture = ms.ToArray();
                }
                int id = ((IStatusMap)service).InsertStatusMap(new StatusMapInfo { tDesc = "Lobby", imgBytes = picture });
                // The map is read back through the top-level list (parent ID 0) rather than from
                // the object that was inserted.
                StatusMapInfo listed = ((IStatusMap)service).GetStatusMapsByMapParentID(0).Single(m => m.ID == id);

                using (frmStatusMap map = new frmStatusMap(new BaseEntityInfo[] { listed }, null, 0, true, true))
                {
                    map.Show();
                    Assert.NotNull(map.smControl.BackgroundImage);
                    // The background image keeps the stored picture's size.
                    Assert.Equal(new Size(120, 80), map.smControl.BackgroundImage.Size);
                }
            }
            finally
            {
                Program.curOperator = saved;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }

        [Fact]
        public void TheMapsGrid_ShowsItsFirstMapSelected_SoItCanBeOpenedWithEdit()
        {
            OperatorInfo saved = Program.curOperator;
            frmMain savedMain = Program.frmMainObj;
            Program.curOperator = new OperatorInfo { Events = eOperatorAuthorized.Enable };
            try
            {
                using (frmMain main = new frmMain())
                using (frmStatusMapsGrid grid = new frmStatusMapsGrid(new BaseEntityInfo[] { new StatusMapInfo { ID = 1, tDesc = "Lobby" }, new StatusMapInfo { ID = 2, tDesc = "Yard" } }))
                {
                    Program.frmMainObj = main;
                    grid.Show();
                    grid.RefreshGrid();
                    // After the refresh the first row is selected, and that selection is what
                    // enables EditRow.
                    Assert.True(grid.grdBase.Rows[0].Selected);
                    Assert.True(grid.toolBarMain.Items["EditRow"].Enabled);
                }
            }
            finally
            {
                Program.curOperator = saved;
                Program.frmMainObj = savedMain;
            }
        }

        [Fact]
        public void ALimitedOperator_GetsAMapTheyMaySee_ByItsId()
        {
            IACCSService savedService = PoolingServiceHandling.Instance._service;
            PoolingServiceHandling.Instance._service = service;
            try
            {
                int map = ((IStatusMap)service).InsertStatusMap(new StatusMapInfo { tDesc = "Gate map" });
                // The operator is limited but lists the new map among its visible maps.
                int oper = service.InsertOperator(new OperatorInfo { tDesc = "map viewer", Password = "pw1", Limited = true, VisibleMaps = new[] { map } });

                // Fetching by map ID with that operator's ID returns the map's description.
                Assert.Equal("Gate map", frmServerRequest.StatusMaps_GetStatusMap(map, oper).tDesc);
            }
            finally
            {
                PoolingServiceHandling.Instance._service = savedService;
            }
        }
    }
}
