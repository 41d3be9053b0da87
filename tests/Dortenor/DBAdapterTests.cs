/*
 * Tests DBAdapter on a new SQLite file in the test folder, with a fresh file name for each test.
 * One test checks that a stored recognition reads back with its fields; the other that inserting
 * still works after the oldest time and a frame have been read.
 */
using System;
using System.IO;
using System.Linq;
using DORTENOR.DVRLPR;
using Xunit;
using static DTKANPRLib.ConfidenceLevelEnum;

namespace Brarenix.Tests.Dortenor
{
	public class DBAdapterTests
	{
		[Fact]
		public void ARecognitionStoredInANewSQLiteDatabaseIsReadBackWithItsServerAndCamera()
		{
			// The GUID gives each test its own empty database file.
			string conn = "data source=" + Path.Combine(Dortenor.Folder, "history-" + Guid.NewGuid().ToString("N") + ".db");
			using (var dba = new DBAdapter())
			{
				// the wizard's check creates the file with its tables
				Assert.True(dba.CheckDatabase(DBProvider.SQLite, conn));
				dba.SetConnectionParameters(DBProvider.SQLite, conn, 0, 0);
				Assert.True(dba.IsDatabaseOk());
				var now = DateTime.Now.AddMinutes(-5);

				dba.Insert(Dortenor.Reading("AB1234", CL_Good, now));
				var entries = dba.ReadLastEntries();

				var entry = Assert.Single(entries);
				Assert.Equal("AB1234", entry.PlateNumber);
				// "DVR" and "Gate" are the server and camera that Dortenor.Reading fills in.
				Assert.Equal("DVR", entry.ServerName);
				Assert.Equal("Gate", entry.CameraName);
				Assert.Equal(CL_Good, entry.ConfidenceLevel);
				// A non-zero Id shows the database assigned the row a key.
				Assert.NotEqual(0, entry.Id);
				// the same database checked again is taken as it is
				Assert.True(dba.CheckDatabase(DBProvider.SQLite, conn));
			}
		}

		[Fact]
		public void ARecognitionIsStillStoredAfterTheOldestTimeAndAFrameWereRead()
		{
			using (var dba = HistoryTests.OnNewDatabase(() => new DBAdapter()))
			{
				var reading = Dortenor.Reading("XS 75 QR", CL_Good, DateTime.Now.AddMinutes(-20));
				reading.Frame = new byte[] { 1, 2, 3 };
				dba.Insert(reading);
				var entry = dba.ReadLastEntries().Single();

				// what the investigation window reads when it opens and shows a read
				dba.FindMinFromTime();
				// The frame bytes stored with the reading come back unchanged.
				Assert.Equal(new byte[] { 1, 2, 3 }, dba.ReadFrameAndReloadEntry(entry));

				dba.Insert(Dortenor.Reading("AB 123 CD", CL_Good, DateTime.Now.AddMinutes(-10)));
				// Two entries means the second insert, made after those reads, was stored.
				Assert.Equal(2, dba.ReadLastEntries().Count);
			}
		}
	}
}
