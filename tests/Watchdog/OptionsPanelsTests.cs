/*
 * Writes a settings file, lets an option panel load it into its controls and save it back, and
 * then checks the resulting lines. Lines the panel does not handle are kept, and known keys
 * missing from the file are written with their defaults. The Save button is enabled only by an
 * edit made after loading. Each test uses its own temp file, removed in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.AxtraxWatchdog;
using Xunit;

namespace Brarenix.Tests.Watchdog
{
    /// <summary>
    /// The option panels read the server's settings file into their controls and write them back.
    /// </summary>
    // Mono's WinForms is not safe to use from two threads at once: the monitor's windows are
    // made in one collection, one test after the other.
    [Collection("Remoting")]
    public class OptionsPanelsTests : IDisposable
    {
        /// <summary>
        /// The Guid keeps each test's file apart, because xUnit makes a new instance of the class
        /// for each test.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "wdini-" + Guid.NewGuid().ToString("N") + ".ini");

        public void Dispose()
        {
            if (File.Exists(file))
                File.Delete(file);
        }

        /// <summary>
        /// Loads and then saves with no edit in between, so the returned lines show what one read
        /// and write keep, add or change.
        /// </summary>
        private string[] LoadAndSave(IniFilePanel panel, params string[] lines)
        {
            File.WriteAllLines(file, lines);
            panel.FileName = file;
            panel.LoadSettings();
            panel.SaveSettings();
            return File.ReadAllLines(file);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void OptionsKeepTheirValuesAndMissingKeysTakeTheirDefaults()
        {
            using (var panel = new OptionsPanel())
            {
                // The comment line, database and Other must pass through the save unchanged.
                string[] lines = LoadAndSave(panel, "; server settings", "database=Main", "EnableFastDownload=0", "LogQueue=1", "Other=kept");

                Assert.Equal("; server settings", lines[0]);
                Assert.Contains("database=Main", lines);
                Assert.Contains("Other=kept", lines);
                Assert.Contains("EnableFastDownload=0", lines);
                Assert.Contains("LogQueue=1", lines);
                // Fast download and the event buffer start on, every other option off.
                Assert.Contains("EventBuffer=1", lines);
                Assert.Contains("DisableBootCheck=0", lines);
                Assert.Contains("AlwausRestoreDB=0", lines);
                // No line may be written twice, for example a key that is kept and then added
                // again as a default.
                Assert.Equal(lines.Length, lines.Distinct().Count());
            }
        }

        [Fact]
        public void ReadingMarksNothingChangedAndAnEditEnablesSave()
        {
            using (var panel = new OptionsPanel())
            {
                File.WriteAllLines(file, new[] { "LogAllMessages=1" });
                panel.FileName = file;
                panel.LoadSettings();
                var save = Find<Button>(panel, "btnSave");
                var logMessages = Find<CheckBox>(panel, "chkLogMessages");

                Assert.True(logMessages.Checked);
                // Loading sets the checkbox but must not count as an edit.
                Assert.False(save.Enabled);

                logMessages.Checked = false;
                Assert.True(save.Enabled);
                panel.SaveSettings();
                // Saving clears the changed state again.
                Assert.False(save.Enabled);
                Assert.Contains("LogAllMessages=0", File.ReadAllLines(file));
            }
        }

        [Fact]
        public void StaticIpIsKeptOnlyWhileItIsChecked()
        {
            using (var panel = new UserOptionsPanel())
            {
                Assert.Contains("StaticIP=10.0.0.5", LoadAndSave(panel, "StaticIP=10.0.0.5"));
                Assert.True(Find<CheckBox>(panel, "chkStaticIP").Checked);

                Find<CheckBox>(panel, "chkStaticIP").Checked = false;
                panel.SaveSettings();
                // Unchecking keeps the key but writes it with no address.
                Assert.Contains("StaticIP=", File.ReadAllLines(file));

                LoadAndSave(panel, "StaticIP=");
                // An empty StaticIP reads back as unchecked.
                Assert.False(Find<CheckBox>(panel, "chkStaticIP").Checked);
            }
        }
    }
}
