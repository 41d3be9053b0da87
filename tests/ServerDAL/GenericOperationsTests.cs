using System;
using System.Linq;
using System.Data.SqlClient;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.SqlServer;
using Xunit;

namespace Brarenix.Tests.ServerDAL
{
    /// <summary>
    /// BaseDB&lt;T&gt;'s generic operations over the SQL Server stand-in, as the guard-tour
    /// layers use them: each entity through the table and reader its layer registered.
    /// </summary>
    [Collection("SqlServer")]
    public class GenericOperationsTests
    {
        public GenericOperationsTests(SqlServerFixture db)
        {
            BaseDB.MyConnectionString = db.ConnectionString;
        }

        [Fact]
        public void AnEntityIsInsertedFoundUpdatedAndDeleted()
        {
            DTHolidayDB db = BaseDB<DTHolidayDB>.Instance;
            var holiday = new DTHolidayInfo { ID = 4711, tDesc = "Founders", dtDate = new DateTime(2024, 5, 1), bEvery = true };
            try
            {
                Assert.True(db.IsIdUnique(4711));
                Assert.Equal(4711, db.InsertReturnEntity(holiday).ID);
                Assert.False(db.IsIdUnique(4711));

                DTHolidayInfo read = db.GetEntityById<DTHolidayInfo>(4711);
                Assert.Equal("Founders", read.tDesc);
                Assert.Equal(new DateTime(2024, 5, 1), read.dtDate.Date);
                Assert.True(read.bEvery);

                read.tDesc = "Founders day";
                db.UpdateEntity(read);
                Assert.Equal(4711, Assert.Single(db.GetEntitysByFieldSorted<DTHolidayInfo>("tDescHoliday", "Founders day", "")).ID);
            }
            finally
            {
                db.DeleteEntity<DTHolidayInfo>(4711);
            }
            Assert.Null(db.GetEntityById<DTHolidayInfo>(4711));
        }

        [Fact]
        public void AnotherEntitysLayerIsFoundWithoutItHavingBeenMadeFirst()
        {
            // The track status reads the patrolling plans through DTPatrollingPlanDB's
            // registration; a lookup that fails gives NONE.
            Assert.Equal(DTEntityStatus.InNoMode, BaseDB<DTTrackDB>.Instance.GetTrackStatus(new DTTrackInfo { ID = 4712 }));
        }

        [Fact]
        public void APatrolOnATrackWithoutTags_LeavesTheNextPatrolItsPlan()
        {
            DTPatrolDB db = BaseDB<DTPatrolDB>.Instance;
            var bare = db.InsertReturnEntity(new DTTrackInfo { ID = 4721, tDesc = "Bare" });
            var walk = db.InsertReturnEntity(new DTTrackInfo { ID = 4722, tDesc = "Walk" });
            db.InsertReturnEntity(new DTTrackTagInfo { ID = 4722, DTTrackId = 4722, IdDTTag = 7 });
            var first = db.InsertPatrol(new DTPatrolInfo { ID = 4723, tDesc = "First", IdDTTrack = bare, IdDTPatrolRoutine = DTPatrolingRoutine.Daily, IsActive = true, dtPatrolDate = DateTime.Today });
            var second = db.InsertPatrol(new DTPatrolInfo { ID = 4724, tDesc = "Second", IdDTTrack = walk, IdDTPatrolRoutine = DTPatrolingRoutine.Daily, IsActive = true, dtPatrolDate = DateTime.Today });
            try
            {
                Assert.Equal(DTEntityStatus.InPlanMode, db.GetPatrolingPlanStatus(second));
            }
            finally
            {
                db.DeletePatrol(first);
                db.DeletePatrol(second);
                db.DeleteEntity<DTTrackTagInfo>(4722);
                db.DeleteEntity<DTTrackInfo>(4721);
                db.DeleteEntity<DTTrackInfo>(4722);
            }
        }

        [Fact]
        public void APatrolOnATrackWithTheValidTimeFlag_LeavesTheNextPatrolItsPlan()
        {
            DTPatrolDB db = BaseDB<DTPatrolDB>.Instance;
            var timed = db.InsertReturnEntity(new DTTrackInfo { ID = 4741, tDesc = "Timed", bValidTime = true });
            var walk = db.InsertReturnEntity(new DTTrackInfo { ID = 4742, tDesc = "Walk" });
            db.InsertReturnEntity(new DTTrackTagInfo { ID = 4741, DTTrackId = 4741, IdDTTag = 7 });
            db.InsertReturnEntity(new DTTrackTagInfo { ID = 4742, DTTrackId = 4742, IdDTTag = 7 });
            // The first patrol's plan for today is stored before the timed patrol is checked
            // against the stored plans.
            var first = db.InsertPatrol(new DTPatrolInfo { ID = 4743, tDesc = "First", IdDTTrack = walk, IdDTPatrolRoutine = DTPatrolingRoutine.Daily, IsActive = true, dtPatrolDate = DateTime.Today });
            var timedPatrol = db.InsertPatrol(new DTPatrolInfo { ID = 4744, tDesc = "Timed", IdDTTrack = timed, IdDTPatrolRoutine = DTPatrolingRoutine.Daily, IsActive = true, dtPatrolDate = DateTime.Today });
            var last = db.InsertPatrol(new DTPatrolInfo { ID = 4745, tDesc = "Last", IdDTTrack = walk, IdDTPatrolRoutine = DTPatrolingRoutine.Daily, IsActive = true, dtPatrolDate = DateTime.Today });
            try
            {
                Assert.Equal(DTEntityStatus.InPlanMode, db.GetPatrolingPlanStatus(last));
            }
            finally
            {
                db.DeletePatrol(first);
                db.DeletePatrol(timedPatrol);
                db.DeletePatrol(last);
                db.DeleteEntity<DTTrackTagInfo>(4741);
                db.DeleteEntity<DTTrackTagInfo>(4742);
                db.DeleteEntity<DTTrackInfo>(4741);
                db.DeleteEntity<DTTrackInfo>(4742);
            }
        }

        [Fact]
        public void APatrolOnATrackWithTwoTags_IsPlannedAtEachTag()
        {
            DTPatrolDB db = BaseDB<DTPatrolDB>.Instance;
            var walk = db.InsertReturnEntity(new DTTrackInfo { ID = 4781, tDesc = "Walk" });
            db.InsertReturnEntity(new DTTrackTagInfo { ID = 4781, DTTrackId = 4781, IdDTTag = 7, IndexInTrack = 0 });
            db.InsertReturnEntity(new DTTrackTagInfo { ID = 4781, DTTrackId = 4781, IdDTTag = 8, IndexInTrack = 1, iInterval = 15 });
            var patrol = db.InsertPatrol(new DTPatrolInfo { ID = 4782, tDesc = "Walk", IdDTTrack = walk, IdDTPatrolRoutine = DTPatrolingRoutine.Daily, IsActive = true, dtPatrolDate = DateTime.Today });
            try
            {
                Assert.Equal(new[] { 7, 8 }, db.GetEntitiesByOtherEntityId<DTPatrollingPlanInfo, DTPatrolInfo>(patrol.ID).Where(p => p.dtTimeStamp.Date == DateTime.Today).Select(p => p.IdDTTag).OrderBy(t => t));
            }
            finally
            {
                db.DeletePatrol(patrol);
                db.DeleteEntity<DTTrackTagInfo>(4781);
                db.DeleteEntity<DTTrackInfo>(4781);
            }
        }

        [Fact]
        public void APatrolWhoseScheduleIsChanged_KeepsItsPlanForToday()
        {
            DTPatrolDB db = BaseDB<DTPatrolDB>.Instance;
            var walk = db.InsertReturnEntity(new DTTrackInfo { ID = 4751, tDesc = "Walk" });
            db.InsertReturnEntity(new DTTrackTagInfo { ID = 4751, DTTrackId = 4751, IdDTTag = 7 });
            var patrol = db.InsertPatrol(new DTPatrolInfo { ID = 4752, tDesc = "Walk", IdDTTrack = walk, IdDTPatrolRoutine = DTPatrolingRoutine.Daily, IsActive = true, dtPatrolDate = DateTime.Today });
            try
            {
                patrol = db.GetEntityById<DTPatrolInfo>(patrol.ID);
                patrol.dtPatrolDate = DateTime.Today.AddDays(-1);
                Assert.True(db.UpdatePatrol(patrol));
                Assert.Contains(db.GetEntitiesByOtherEntityId<DTPatrollingPlanInfo, DTPatrolInfo>(patrol.ID), p => p.dtTimeStamp.Date == DateTime.Today);
            }
            finally
            {
                db.DeletePatrol(patrol);
                db.DeleteEntity<DTTrackTagInfo>(4751);
                db.DeleteEntity<DTTrackInfo>(4751);
            }
        }

        [Fact]
        public void MonthlyAndYearlyPatrolsStartedEarlier_ArePlannedOnTheirDay()
        {
            DTPatrolDB db = BaseDB<DTPatrolDB>.Instance;
            var walk = db.InsertReturnEntity(new DTTrackInfo { ID = 4761, tDesc = "Walk" });
            db.InsertReturnEntity(new DTTrackTagInfo { ID = 4761, DTTrackId = 4761, IdDTTag = 7 });
            // January and December both have 31 days, so today's day of the month is in either.
            DateTime started = new DateTime(DateTime.Today.Year - 1, DateTime.Today.Month == 1 ? 12 : 1, DateTime.Today.Day);
            var patrol = db.InsertPatrol(new DTPatrolInfo { ID = 4762, tDesc = "Walk", IdDTTrack = walk, IdDTPatrolRoutine = DTPatrolingRoutine.Monthly, IsActive = true, dtPatrolDate = started });
            // Four years back always spans one leap day.
            var yearly = db.InsertPatrol(new DTPatrolInfo { ID = 4763, tDesc = "Yearly", IdDTTrack = walk, IdDTPatrolRoutine = DTPatrolingRoutine.Yearly, IsActive = true, dtPatrolDate = DateTime.Today.AddYears(-4) });
            try
            {
                Assert.Equal(DTEntityStatus.InPlanMode, db.GetPatrolingPlanStatus(patrol));
                Assert.Equal(DTEntityStatus.InPlanMode, db.GetPatrolingPlanStatus(yearly));
            }
            finally
            {
                db.DeletePatrol(patrol);
                db.DeletePatrol(yearly);
                db.DeleteEntity<DTTrackTagInfo>(4761);
                db.DeleteEntity<DTTrackInfo>(4761);
            }
        }

        [Fact]
        public void APatrolWhosePlansWereAllCarriedOut_IsInReportMode()
        {
            DTPatrolDB db = BaseDB<DTPatrolDB>.Instance;
            db.InsertReturnEntity(new DTPatrollingPlanInfo { ID = 4771, IdDTTag = 7, IdDTTrack = new DTTrackInfo { ID = 4772 }, dtTimeStamp = DateTime.Today.AddHours(8), dtRealTimeStamp = DateTime.Today.AddHours(8).AddMinutes(2) });
            try
            {
                Assert.Equal(DTEntityStatus.InReportMode, db.GetPatrolingPlanStatus(new DTPatrolInfo { ID = 4771 }));
            }
            finally
            {
                db.DeleteEntity<DTPatrollingPlanInfo>(4771);
            }
        }

        [Fact]
        public void ADahuaRecorderWithoutItsChannelCount_IsReadWithSixteen()
        {
            using (var con = new SqlConnection(BaseDB.MyConnectionString))
            {
                con.Open();
                new SqlCommand("INSERT INTO tblDahuaServer (dahuaServerid, tIPAddress, eDVRChanels) VALUES (4731, '10.0.3.9', NULL)", con).ExecuteNonQuery();
            }
            DaServerDB db = BaseDB<DaServerDB>.Instance;
            try
            {
                Assert.Equal(eHikVisionDVRChanels.Sixteen, db.GetEntityById<DahuaServerInfo>(4731).TotalChannel);
            }
            finally
            {
                db.DeleteEntity<DahuaServerInfo>(4731);
            }
        }
    }
}
