/*
 * Tests the shared resource classes. Every public static string property must yield text, and
 * lookups by key must ignore the UI culture. Keys built from enums or held by other classes must
 * resolve through Strings. A culture without its own texts must fall back to English while
 * formatting numbers its own way. Every object-argument Format method must accept its arguments
 * without throwing.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Xunit;

namespace Brarenix.Tests.SharedResources
{
    public class ResourceLookupTests
    {
        [Theory]
        [InlineData(typeof(Strings))]
        [InlineData(typeof(StringsNG))]
        [InlineData(typeof(EventStrings))]
        [InlineData(typeof(ErrorMessagesStrings))]
        [InlineData(typeof(ColumnHeaderStrings))]
        [InlineData(typeof(TAStrings))]
        public void EveryDesignerPropertyFindsItsText(Type resourceClass)
        {
            // Each property is read with a null target because it is static; the names of those
            // returning null or empty are gathered so a failure lists them all.
            string[] empty = resourceClass.GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(string))
                .Where(p => string.IsNullOrEmpty((string)p.GetValue(null)))
                .Select(p => p.Name)
                .ToArray();

            Assert.Empty(empty);
        }

        [Fact]
        public void EnglishNameLookupIgnoresTheUiCulture()
        {
            // The thread's UI culture is saved here and restored in finally, so the Hebrew setting
            // cannot leak into later tests running on this thread.
            CultureInfo saved = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // Under a Hebrew UI culture GetEngByName must still return "Edit", while GetByName
                // must match what the property itself returns under that culture.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("he-IL");

                Assert.Equal("Edit", Strings.GetEngByName("strEdit"));
                Assert.Equal(Strings.strEdit, Strings.GetByName("strEdit"));
                Assert.Equal(ErrorMessagesStrings.strNetwork_type_modem_not_supported,
                             ErrorMessagesStrings.GetEngByName("strNetwork_type_modem_not_supported"));
                Assert.Equal(StringsNG.strYes, StringsNGExt.GetEngByName("strYes"));
                // An unknown key gives null rather than an exception.
                Assert.Null(Strings.GetEngByName("strNoSuchKey"));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = saved;
            }
        }

        [Fact]
        public void NamesBuiltFromEnumsAndOtherClassesResolve()
        {
            // The watchdog shows "str" + the database action or import step; the server reads the
            // modem message through Strings although its property sits in ErrorMessagesStrings.
            Assert.Equal("Shrink DB", Strings.GetByName("strShrinkDB"));
            Assert.Equal("Import Networks", Strings.GetByName("strImportNetworks"));
            Assert.Equal(ErrorMessagesStrings.strNetwork_type_modem_not_supported,
                         Strings.GetEngByName("strNetwork_type_modem_not_supported"));
            // The camera and Vallafen server tests and the server window's address check show
            // these texts: neither keeps the "str" of its key.
            Assert.DoesNotMatch("(?i)^str", Strings.stris_not_connected);
            Assert.DoesNotMatch("(?i)^str", Strings.striIpEmpty);
        }

        [Fact]
        public void CultureSwitchFallsBackToEnglishAndFormatsWithIt()
        {
            CultureInfo saved = Strings.Culture;
            try
            {
                // German gives the English "Edit" but formats 1200.5 with a decimal comma, as
                // "1200,5".
                Strings.Culture = new CultureInfo("de-DE");
                Assert.Equal("Edit", Strings.strEdit);
                Assert.Equal("Set up baud rate 1200,5", Strings.strBaud_rate_findFormat(1200.5));

                // A null culture also yields the English text.
                Strings.Culture = null;
                Assert.Equal("Edit", Strings.strEdit);
            }
            finally
            {
                Strings.Culture = saved;
            }
        }

        [Fact]
        public void EveryFormatMethodFillsItsTextWithTheArgumentsItTakes()
        {
            // Only methods whose name ends in "Format" and whose parameters are all object are
            // chosen; each gets "x" for every parameter.
            string[] failing = typeof(Strings).GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Where(m => m.Name.EndsWith("Format") && m.GetParameters().All(p => p.ParameterType == typeof(object)))
                .Where(m =>
                {
                    // An exception thrown inside the invoked method arrives wrapped in
                    // TargetInvocationException and marks that method as failing.
                    try { m.Invoke(null, m.GetParameters().Select(p => (object)"x").ToArray()); return false; }
                    catch (TargetInvocationException) { return true; }
                })
                .Select(m => m.Name)
                .ToArray();

            Assert.Empty(failing);
        }
    }
}
