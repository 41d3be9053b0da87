using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brarenix.Musketeer.AxtraxWatchdog;
using Xunit;

namespace Brarenix.Tests.Watchdog
{
    /// <summary>
    /// The monitor's dialogs refuse what they cannot use with a warning and stay as they are.
    /// </summary>
    // Mono's WinForms is not safe to use from two threads at once: the monitor's windows are
    // made in one collection, one test after the other.
    [Collection("Remoting")]
    public class ValidationTests
    {
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Calls a form's private click handler; each warning box it shows is closed at once and
        /// counted.
        /// </summary>
        private static int Click(Control owner, string handler)
        {
            int warnings = 0;
            using (var closer = new Timer { Interval = 50 })
            {
                closer.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
                    {
                        warnings++;
                        open.Close();
                    }
                };
                closer.Start();
                owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(owner, new object[] { null, EventArgs.Empty });
            }
            return warnings;
        }

        [Theory]
        [InlineData("")]
        [InlineData("2db")]
        [InlineData("MAIN")]
        public void CopyNameThatIsEmptyInvalidOrTheCurrentOneIsRefused(string newName)
        {
            using (var form = new CopyDBForm("Main"))
            {
                Find<TextBox>(form, "txtNewName").Text = newName;

                Assert.Equal(1, Click(form, "btnOK_Click"));
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void CopyNameThatIsValidIsTrimmedAndAccepted()
        {
            using (var form = new CopyDBForm("Main"))
            {
                Find<TextBox>(form, "txtNewName").Text = "  _Main_2 ";

                Assert.Equal(0, Click(form, "btnOK_Click"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("_Main_2", form.NewName);
            }
        }

        [Fact]
        public void EmailTestWithoutUserAndPasswordIsRefusedAndTestCanBePressedAgain()
        {
            using (var panel = new UserOptionsPanel())
            {
                Find<TextBox>(panel, "txtSMTPBoxHost").Text = "127.0.0.1";

                Assert.Equal(1, Click(panel, "btnTest_Click"));
                Assert.True(Find<Button>(panel, "btnTest").Enabled);
            }
        }
    }
}
