/*
 * Tests the license plate enroll dialog against a server with one conversion table. Enroll takes
 * down the remoting fixture's published service, publishes a ConversionTableServer at the same
 * URI, shows the dialog, types a plate and presses OK while a timer closes and counts any message
 * boxes, then publishes the fixture's server again. The tests then read the code, text and table
 * ID the dialog kept.
 */
using System;
using System.Linq;
using System.Runtime.Remoting;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.Connection;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// A server with one conversion table: digits 0-9 and letters A-F as their hex values, four
    /// bits each, '-' a separator.
    /// </summary>
    public sealed class ConversionTableServer : MarshalByRefObject, ILPCredentials
    {
        /// <summary>
        /// Sets IsPadRight on the table handed out, which moves the plate's bits to the top of the
        /// code.
        /// </summary>
        public bool PadRight;

        public LPConversionTableInfo[] GetLPConversionTables()
        {
            LPConversionTableInfo table = new LPConversionTableInfo { ID = 7, tDesc = "Hex", NumberOfBits = 4, ValidSeparators = "-", IsPadRight = PadRight };
            // Each character's value is its index in the string, so 'A' is 10 and 'F' is 15.
            table.SetLPConversionTableRowItems("0123456789ABCDEF".Select((c, i) => new LPConversionTableRowItem { Character = c, ValueDecimal = (byte)i }));
            return new[] { table };
        }

        /// <summary>
        /// Only reading the tables is answered; the other ILPCredentials requests throw.
        /// </summary>
        public LPConversionTableInfo InsertLPConversionTable(LPConversionTableInfo conversionTableInfo) { throw new NotSupportedException(); }
        public bool UpdateLPConversionTable(LPConversionTableInfo conversionTableInfo) { throw new NotSupportedException(); }
        public bool DeleteLPConversionTableByID(int conversionTableInfoId) { throw new NotSupportedException(); }
        public int GetLPCredentialsCountByConversionTableID(int conversionTableID) { throw new NotSupportedException(); }

        /// <summary>
        /// A null lease keeps the marshaled object from expiring while the test uses it.
        /// </summary>
        public override object InitializeLifetimeService() { return null; }
    }

    [Collection("Remoting")]
    public class EnrollLicensePlateTests
    {
        private readonly RemotingServerFixture fixture;

        public EnrollLicensePlateTests(RemotingServerFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Counts the message boxes the timer in Enroll closes; xUnit makes a new test class
        /// instance per test, so the count starts at 0 in each test.
        /// </summary>
        private int warnings;

        private frmEnrollLicensePlate Enroll(ConversionTableServer server, string plate)
        {
            // The fixture's server is taken down first, so this object can be published under the
            // same ServiceUri the client connects to.
            fixture.Withdraw();
            RemotingServices.Marshal(server, ServiceConsumptionObject.AbsServiceHandling.ServiceUri, typeof(IACCSService));
            try
            {
                frmEnrollLicensePlate form = new frmEnrollLicensePlate();
                form.Show();
                Application.DoEvents();
                // Found by searching all child controls, because the text box may sit inside a
                // container.
                form.Controls.Find("txtLicensePlate", true).Single().Text = plate;
                // Mono's message boxes are forms: a timer closes and counts the warnings shown.
                using (Timer closer = new Timer { Interval = 50 })
                {
                    // Every 50 ms, any open form whose type name contains MessageBox is closed and
                    // counted, so a warning cannot block the click.
                    closer.Tick += (s, e) =>
                    {
                        foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
                        {
                            warnings++;
                            open.Close();
                        }
                    };
                    closer.Start();
                    ((Button)form.Controls.Find("btnOK", true).Single()).PerformClick();
                }
                // Returned without being disposed; the caller's using disposes it.
                return form;
            }
            finally
            {
                // Runs even if the dialog throws, so the fixture's own server is published again
                // for the next test.
                RemotingServices.Disconnect(server);
                fixture.Publish();
            }
        }

        [Fact]
        public void OK_BesideCancel_GivesThePlatesCode_CharactersInTableOrderAndSeparatorsLeftOut()
        {
            using (frmEnrollLicensePlate form = Enroll(new ConversionTableServer(), "12-ab"))
            {
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // Worked example: 1, 2, A and B give 4 bits each (0x1, 0x2, 0xA, 0xB), the '-' is
                // dropped, and lower-case 'ab' is read as A and B, giving 0x12AB.
                Assert.Equal(0x12ABUL, form.LicensePlateWiegandId);
                Assert.Equal("12-ab", form.LicensePlateText);
                Assert.Equal(7, form.ConversionTableId);
                Assert.Equal(0, warnings);
                Control cancel = form.Controls.Find("btnCancel", true).Single();
                Assert.Equal("Cancel", cancel.Text);
                // Cancel is a separate button whose bounds do not overlap OK.
                Assert.False(cancel.Bounds.IntersectsWith(form.Controls.Find("btnOK", true).Single().Bounds));
            }
            // With right padding, the same 16 bits move to the top of the 64-bit code: 64 - 16 =
            // 48, so the result is 0x12AB << 48.
            using (frmEnrollLicensePlate form = Enroll(new ConversionTableServer { PadRight = true }, "12-ab"))
                Assert.Equal(0x12ABUL << 48, form.LicensePlateWiegandId);
        }

        [Fact]
        public void OK_WithACharacterOutsideTheTable_KeepsTheDialogOpenWithNoCode()
        {
            using (frmEnrollLicensePlate form = Enroll(new ConversionTableServer(), "12-XY"))
            {
                // X and Y are not in the table, so exactly one warning is shown.
                Assert.Equal(1, warnings);
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                // No code or text is kept: the code stays 0 and the text stays null.
                Assert.Equal(0UL, form.LicensePlateWiegandId);
                Assert.Null(form.LicensePlateText);
            }
        }
    }
}
