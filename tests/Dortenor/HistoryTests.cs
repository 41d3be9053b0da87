/*
 * Tests the plate history: DBAdapter's wildcard search, the recent-history pane and the
 * investigation window. OnNewDatabase gives each test a new SQLite file, created by CheckDatabase
 * before the adapter connects. The window tests configure LocalHelpers.Static<DBAdapter>.Value and
 * expect the forms to show the readings inserted through it. They show real windows and pump
 * messages with DoEvents; the arrow test also reads pixels back from the screen.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DORTENOR.DVRLPR;
using Xunit;
using static DTKANPRLib.ConfidenceLevelEnum;

namespace Brarenix.Tests.Dortenor
{
	public class HistoryTests
	{
		/// <summary>The adapter on a new SQLite database (made by the wizard's check).</summary>
		internal static DBAdapter OnNewDatabase(Func<DBAdapter> adapter)
		{
			// A GUID in the name keeps each database apart from the others in the shared folder.
			string conn = "data source=" + Path.Combine(Dortenor.Folder, "history-" + Guid.NewGuid().ToString("N") + ".db");
			var dba = adapter();
			// The check comes first because it creates the file and its tables.
			Assert.True(dba.CheckDatabase(DBProvider.SQLite, conn));
			dba.SetConnectionParameters(DBProvider.SQLite, conn, 0, 0);
			return dba;
		}

		[Fact]
		public void TheInvestigationsMaskFindsThePlatesThatItsWildcardsMatch()
		{
			using (var dba = OnNewDatabase(() => new DBAdapter()))
			{
				foreach (var plate in new[] { "AB5123", "XY9876", "K5L77" })
					dba.Insert(Dortenor.Reading(plate, CL_Good, DateTime.Now.AddMinutes(-5)));

				// Only the plate mask is given, with page 0 and size 100; results are sorted by
				// plate so the expected arrays have a fixed order.
				Func<string, string[]> search = mask => dba.ReadHistory(null, mask, null, null, null, null, null, 0, 100, "from_time asc")
					.Select(e => e.PlateNumber).OrderBy(p => p).ToArray();

				// * stands for any run of characters: AB5123 and K5L77 contain a 5, XY9876 has
				// none.
				Assert.Equal(new[] { "AB5123", "K5L77" }, search("*5*"));
				// ? stands for one character: AB, 5, 1, 23 matches; K5L77 fails at the start.
				Assert.Equal(new[] { "AB5123" }, search("AB?1*"));
			}
		}

		[Fact]
		public void TheRecentHistoryPaneStartsWithTheRecognitionsOfTheLastDay()
		{
			// The shared instance is not disposed, since the forms go on using it.
			var dba = OnNewDatabase(() => LocalHelpers.Static<DBAdapter>.Value);
			dba.Insert(Dortenor.Reading("AB5123", CL_Good, DateTime.Now.AddMinutes(-5)));
			// Two days old, so it falls outside the last day and the grid holds one row.
			dba.Insert(Dortenor.Reading("XY9876", CL_Good, DateTime.Now.AddDays(-2)));

			using (var pane = new RecentHistoryForm())
			{
				pane.Show();
				Application.DoEvents();

				Assert.Equal(1, ((DataGridView)pane.Controls.Find("dgvHistory", true).Single()).RowCount);
				Assert.Equal("AB5123", pane.Controls.Find("lastPlateNumberLabel", true).Single().Text);
			}
		}

		[Fact]
		public void AfterASearchTheInvestigationShowsTheFirstMatchNotThePreviousRead()
		{
			var dba = OnNewDatabase(() => LocalHelpers.Static<DBAdapter>.Value);
			dba.Insert(Dortenor.Reading("XS 75 QR", CL_Good, DateTime.Now.AddMinutes(-20)));
			dba.Insert(Dortenor.Reading("AB 123 CD", CL_Good, DateTime.Now.AddMinutes(-10)));

			using (var form = new InvestigationForm(null, false))
			{
				form.Show();
				Application.DoEvents();
				Func<string, Control> control = name => form.Controls.Find(name, true).Single();
				// The window opens on the newest read, from ten minutes ago.
				Assert.Equal("AB 123 CD", control("labelPlate").Text);

				control("tbNumberMask").Text = "*5*";
				((Button)control("button_Search")).PerformClick();
				Application.DoEvents();

				// Only XS 75 QR contains a 5, so the first match replaces the read shown before.
				Assert.Equal("XS 75 QR", control("labelPlate").Text);
			}
		}

		[Fact]
		public void AReadWithoutATrendIsDrawnWithoutThePreviousReadsArrow()
		{
			var dba = OnNewDatabase(() => LocalHelpers.Static<DBAdapter>.Value);
			var frame = new MemoryStream();
			using (var image = new Bitmap(640, 480))
			{
				// A plain gray frame has equal channels, so no frame pixel passes the lime test
				// below.
				using (var g = Graphics.FromImage(image)) g.Clear(Color.Gray);
				image.Save(frame, ImageFormat.Jpeg);
			}
			var still = Dortenor.Reading("XS 75 QR", CL_Good, DateTime.Now.AddMinutes(-20), 200, 50);
			var moving = Dortenor.Reading("AB 123 CD", CL_Good, DateTime.Now.AddMinutes(-10), 200, 50);
			// Only the later read gets a trend, so only it has an arrow to draw.
			moving.TrendX = -4;
			moving.TrendY = 2;
			still.Frame = moving.Frame = frame.ToArray();
			dba.Insert(still);
			dba.Insert(moving);

			using (var form = new InvestigationForm(null, false))
			{
				form.Show();
				Func<string, Control> control = name => form.Controls.Find(name, true).Single();
				// the arrow's lime pixels on the picture panel, as the screen shows them: AB 123 CD's,
				// then after the search none on XS 75 QR
				Func<int> arrow = () =>
				{
					Application.DoEvents();
					var panel = control("transparentPanel");
					using (var shot = new Bitmap(panel.Width, panel.Height))
					{
						using (var g = Graphics.FromImage(shot)) g.CopyFromScreen(panel.PointToScreen(Point.Empty), Point.Empty, panel.Size);
						// Counts pixels whose green exceeds both red and blue by more than 50.
						return Enumerable.Range(0, shot.Width * shot.Height).Select(i => shot.GetPixel(i % shot.Width, i / shot.Width))
							.Count(c => c.G > c.R + 50 && c.G > c.B + 50);
					}
				};
				Assert.NotEqual(0, arrow());

				control("tbNumberMask").Text = "*5*";
				((Button)control("button_Search")).PerformClick();

				// Zero after the search: the still read shows no arrow, and none is carried over
				// from AB 123 CD.
				Assert.Equal(0, arrow());
			}
		}
	}
}
