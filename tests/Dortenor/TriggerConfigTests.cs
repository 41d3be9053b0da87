/*
 * Exercises the trigger setup: TriggerConfig cloning and saving into AppSettings, the Trigger
 * Plates form writing typed grid rows through DBAdapter, and CHttpd reassembling a request whose
 * body arrives after its header. The grid tests share StoredAfterTypingAndOk. It stores two
 * plates, opens the form modally, lets each test type into the grid once the form is shown, clicks
 * OK and reads the table back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DORTENOR.DVRLPR;
using EmbeddedHttpd;
using Xunit;

namespace Brarenix.Tests.Dortenor
{
	public class TriggerConfigTests
	{
		[Fact]
		public void AClonesRulesAreItsOwnSoEditingThemLeavesTheCurrentOnesAlone()
		{
			var folder = Dortenor.Folder;
			var conf = new TriggerConfig { TriggerActionRules = new List<TriggerActionRule> { new TriggerActionRule { Id = 1, Name = "Staff", PlateTag = "staff", ArgbColor = 0x00FF00 } } };

			// The clone must hold its own list and its own rule objects, so renaming the copied
			// rule and adding a second one leave the original's single rule named Staff.
			var copy = conf.Clone();
			copy.TriggerActionRules[0].Name = "Visitors";
			copy.TriggerActionRules.Add(new TriggerActionRule { Id = 2, Name = "Blocked" });

			Assert.Equal("Staff", conf.TriggerActionRules.Single().Name);
			Assert.Equal(2, copy.TriggerActionRules.Count);
		}

		[Fact]
		public void SavedTriggerSettingsBecomeCurrentAndAreInTheSettingsFile()
		{
			var folder = Dortenor.Folder;
			var conf = TriggerConfig.Current.Clone();
			conf.TriggerActionRules = new List<TriggerActionRule> { new TriggerActionRule { Id = 7, Name = "Staff", PlateTag = "staff", Sound = "SystemSounds.Beep" } };
			conf.DbConnectionString = "Provider=SQLOLEDB;Data Source=127.0.0.1";
			conf.SqlSelectCommand = "SELECT plate, tag FROM plates";
			conf.RefreshPeriodSeconds = 60;

			TriggerConfig.SetCurrentAndSave(conf);
			// Reloading before reading shows the values were stored in the settings and not only
			// kept in memory; the rules come back as an XML string that is deserialized below.
			AppSettings.Default.Reload();

			Assert.Same(conf, TriggerConfig.Current);
			var rules = MiscFuncs.DeserializeXml<List<TriggerActionRule>>(AppSettings.Default.TriggerActionRules);
			Assert.Equal("Staff", rules.Single().Name);
			Assert.Equal("SystemSounds.Beep", rules.Single().Sound);
			Assert.Equal(60, AppSettings.Default.TriggerRefreshPeriod);
			Assert.Equal("SELECT plate, tag FROM plates", AppSettings.Default.TriggerSelect);
		}

		// Two plates stored, then typed into the Trigger Plates grid and OK; gives the plates read back.
		private static List<DataRow> StoredAfterTypingAndOk(Action<DataGridView> typed)
		{
			// The assertions expect just these two plates plus whatever is typed, so the database
			// must start without trigger plates.
			var dba = HistoryTests.OnNewDatabase(() => LocalHelpers.Static<DBAdapter>.Value);
			var stored = dba.ReadTriggerTable();
			// Only the third column (plate text) and the fifth (tag) are filled; the other columns
			// stay null.
			stored.Rows.Add(null, null, "AB 123 CD", null, "staff");
			stored.Rows.Add(null, null, "KL 456 MN", null, "visitor");
			dba.UpdateTriggerTable(stored);
			using (var form = new TriggerPlatesForm())
			{
				var grid = (DataGridView)form.Controls["dataGridView"];
				// Typing waits for Shown so that the grid is on screen and accepts edits;
				// ShowDialog blocks until the OK click ends the dialog, so the table is read only
				// afterwards.
				form.Shown += (s, e) =>
				{
					typed(grid);
					((Button)form.Controls["buttonOK"]).PerformClick();
				};
				form.ShowDialog();
			}
			// read after the save on the database thread
			return dba.ReadTriggerTable().Rows.Cast<DataRow>().ToList();
		}

		[Fact]
		public void APlateAddedInTheTriggerPlatesGridBesideTwoPlatesIsSavedButItsEmptyNewRowIsNot()
		{
			var plates = StoredAfterTypingAndOk(grid =>
			{
				// typed into the grid's new row, then on to the next new row
				var added = grid.Rows[grid.NewRowIndex];
				grid.CurrentCell = added.Cells[0];
				grid.BeginEdit(true);
				grid.EditingControl.Text = "xs 75 qr";
				grid.CurrentCell = added.Cells[1];
				grid.BeginEdit(true);
				grid.EditingControl.Text = "staff";
				// Moving to the new row commits the typed row and opens a fresh empty new row,
				// which must not be saved.
				grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[0];
			});
			Assert.Equal(new[] { "AB 123 CD", "KL 456 MN", "xs 75 qr" }, plates.Select(p => (string)p["plate_num"]));
			var plate = plates.Last();
			// The normalized column is expected to match NormalizePlateNumber applied to the typed
			// text.
			Assert.Equal(MiscFuncs.NormalizePlateNumber("xs 75 qr"), plate["norm_plate_num"]);
			Assert.Equal("staff", plate["plate_tag"]);
		}

		[Fact]
		public void ATriggerPlatesRowWithATagButNoPlateIsLeftOutAndAnotherPlatesEditedTagIsSaved()
		{
			var plates = StoredAfterTypingAndOk(grid =>
			{
				// only a tag typed into the new row, then the first plate's tag edited
				grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[1];
				grid.BeginEdit(true);
				grid.EditingControl.Text = "staff";
				// Leaving the tag-only new row gives a row without a plate, which the save should
				// drop while keeping the first plate's edited tag.
				grid.CurrentCell = grid.Rows[0].Cells[1];
				grid.BeginEdit(true);
				grid.EditingControl.Text = "blocked";
			});
			Assert.Equal(new[] { "AB 123 CD", "KL 456 MN" }, plates.Select(p => (string)p["plate_num"]));
			Assert.Equal(new[] { "blocked", "visitor" }, plates.Select(p => (string)p["plate_tag"]));
		}

		[Fact]
		public void ATriggerPlatesCommitSentInTwoPartsReachesTheWebServersHandlerWhole()
		{
			var folder = Dortenor.Folder;
			// Binding port 0 makes the system pick a free port; it is read back and released for
			// CHttpd to take.
			var free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			var httpd = new CHttpd();
			httpd.OnRequestImpl += req => CHttpd.MakeReply(HttpCodes.Ok, req.Body);
			httpd.Initialize(port);
			try
			{
				using (var client = new TcpClient("127.0.0.1", port))
				{
					var stream = client.GetStream();
					var head = Encoding.ASCII.GetBytes("POST /trigger_plates?c=commit HTTP/1.1\r\nContent-Length: 6\r\n\r\n");
					stream.Write(head, 0, head.Length);
					// The pause sends the body separately from the header. The handler echoes
					// req.Body, so a reply ending in all six bytes shows the server waited for the
					// full Content-Length.
					Thread.Sleep(300);
					stream.Write(Encoding.ASCII.GetBytes("AB5123"), 0, 6);
					Assert.EndsWith("\r\n\r\nAB5123", new StreamReader(stream).ReadToEnd());
				}
			}
			finally { httpd.Stop(); }
		}
	}
}
