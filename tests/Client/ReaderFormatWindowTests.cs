/*
 * Tests the reader formats window against the server fixture's service. The constructor points the
 * pooling service handle at that service and sets an operator with Config ReadWrite. Dispose
 * restores both, and because xUnit creates a new instance for each test, every test gets this
 * setup and undo. InRuleWindow drives the rule window with two WinForms timers. One timer fills
 * the window and presses OK. The other closes message boxes, counts them, and closes a window that
 * OK left open. The main test adds a format, checks how its rules are stored, then edits it and
 * checks again.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.Server;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// The reader formats window, against the server: Add opens the rule window for a new format,
    /// the rules typed there are saved, and Edit opens the format again with its rules.
    /// </summary>
    [Collection("Server")]
    public class ReaderFormatWindowTests : IDisposable
    {
        private readonly IACCSService service;
        /// <summary>
        /// Field initializers run before the constructor body, so these copies are taken before the
        /// constructor overwrites the operator and the service.
        /// </summary>
        private readonly OperatorInfo savedOperator = Program.curOperator;
        private readonly IACCSService savedService = PoolingServiceHandling.Instance._service;
        /// <summary>
        /// Counts the message boxes the closer timer dismisses. The main test expects none across
        /// both the Add and Edit steps.
        /// </summary>
        private int warnings;

        public ReaderFormatWindowTests(ServerFixture fixture)
        {
            service = fixture.Service;
            Program.curOperator = new OperatorInfo { Config = eOperatorAuthorized.ReadWrite };
            PoolingServiceHandling.Instance._service = service;
        }

        public void Dispose()
        {
            Program.curOperator = savedOperator;
            PoolingServiceHandling.Instance._service = savedService;
        }

        /// <summary>
        /// Clicks the toolbar button; once the rule window it opens is shown, the user's part runs
        /// in it and OK is pressed. Another timer closes and counts the messages, and closes a
        /// window that OK left open.
        /// </summary>
        private void InRuleWindow(ToolStripItem button, Action<frmReaderTypeRule> user)
        {
            // Set by the acting timer. The closer reads it only once done is true, by which point
            // it has been assigned.
            frmReaderTypeRule acted = null;
            bool done = false;
            // WinForms timers tick on the UI thread, so both keep firing while the rule window's
            // message loop runs inside the button click.
            using (Timer closer = new Timer { Interval = 50 })
            using (Timer timer = new Timer { Interval = 50 })
            {
                closer.Tick += (s, e) =>
                {
                    // Message boxes are found by their form type name. ToArray copies the list
                    // first, because closing a form changes OpenForms during the loop.
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
                    {
                        warnings++;
                        open.Close();
                    }
                    // A rule window still visible after OK, for example one kept open by its own
                    // checks, is closed here so the click can return.
                    if (done && acted.Visible)
                        acted.Close();
                };
                timer.Tick += (s, e) =>
                {
                    frmReaderTypeRule window = Application.OpenForms.OfType<frmReaderTypeRule>().FirstOrDefault(f => f.Visible);
                    // Waits for a visible rule window whose description is filled, with no
                    // frmServerRequest open. Until then the tick returns and the timer tries again
                    // on the next interval.
                    if (window == null || window.txtDescription.Text == "" || Application.OpenForms.OfType<frmServerRequest>().Any())
                        return;
                    // Stopping first keeps a later tick from acting on the same window while the
                    // user part and the OK click run.
                    timer.Stop();
                    acted = window;
                    user(window);
                    ((Button)window.Controls.Find("btnOK", true).Single()).PerformClick();
                    // Set only after OK, so the closer handles a window left open only once the
                    // test's input has been submitted.
                    done = true;
                };
                closer.Start();
                timer.Start();
                // Both timers are started before the click because the click may not return until
                // the rule window has closed.
                button.PerformClick();
            }
        }

        [Fact]
        public void AFormatAdded_IsSavedWithItsTypedRules_AndEditedWithThem()
        {
            using (var formats = new frmReaderType())
            {
                // A rule typed in small letters is stored in capitals.
                InRuleWindow(formats.toolBarReaderType.Items["btnAdd"], window =>
                {
                    window.txtDescription.Text = "Site 26";
                    // Each rule is 26 characters long and typed in lowercase.
                    window.grdRules.Rows[0].Cells["colRule"].Value = "000000000dddddddddddddddd0";
                    window.grdRules.Rows[1].Cells["colRule"].Value = "0ffffffff00000000000000000";
                });
                ReaderFormatInfo added = service.GetReaderFormats().Single(f => f.tDesc == "Site 26");
                // The format's byte count, 26, matches the length of its rules.
                Assert.Equal(26, added.wNumberOfBytes);
                // The stored rules come back in capitals, in row order.
                Assert.Equal(new[] { "000000000DDDDDDDDDDDDDDDD0", "0FFFFFFFF00000000000000000" },
                    service.GetReaderFormatRuleByReaderFormatId(added.ID).Select(r => r.tDesc));

                // Edit shows the stored rules; the facility rule is shortened.
                string[] shown = null;
                InRuleWindow(formats.toolBarReaderType.Items["btnEdit"], window =>
                {
                    // Captures the first two rows as the Edit window shows them, before the
                    // facility rule is changed.
                    shown = window.grdRules.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["colRule"].Value).Take(2).ToArray();
                    // The new facility rule has seven f's instead of eight and is still 26
                    // characters long.
                    window.grdRules.Rows[1].Cells["colRule"].Value = "0fffffff000000000000000000";
                });
                Assert.Equal(new[] { "000000000DDDDDDDDDDDDDDDD0", "0FFFFFFFF00000000000000000" }, shown);
                Assert.Equal(new[] { "000000000DDDDDDDDDDDDDDDD0", "0FFFFFFF000000000000000000" },
                    service.GetReaderFormatRuleByReaderFormatId(added.ID).Select(r => r.tDesc));
                Assert.Equal(0, warnings);
            }
        }

        [Fact]
        public void TheToolbarButtons_ShowTheirImages()
        {
            // An alpha of 255 at pixel (8, 8) means every toolbar item's image is opaque at that
            // point, so no item is left with a blank image.
            using (var formats = new frmReaderType())
                Assert.All(formats.toolBarReaderType.Items.Cast<ToolStripItem>(), b => Assert.Equal(255, ((Bitmap)b.Image).GetPixel(8, 8).A));
        }
    }
}
