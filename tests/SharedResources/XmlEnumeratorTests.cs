/*
 * Checks XmlEnumerator, which maps between an enumeration's names, display texts and numbers. The
 * entries are read either from an embedded enumeration picked by name or from an XML stream.
 * Lookups work in each direction; a miss gives null text or the number 0, and an unknown
 * enumeration name gives no entries.
 */
using System.IO;
using System.Linq;
using System.Text;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources;
using Xunit;

namespace Brarenix.Tests.SharedResources
{
    public class XmlEnumeratorTests
    {
        [Fact]
        public void EmbeddedEnumerationMapsNamesTextsAndNumbers()
        {
            XmlEnumerator status = new XmlEnumerator("xmleNetworkStatus");

            Assert.Equal("Panels Failed", status.ValueByEnum((int)eNetworkStatus.PanelsFailed));
            Assert.Equal((int)eNetworkStatus.TotalFail, status.EnumByValue("Total Fail"));
            Assert.Equal("OK", status.NameByEnum((int)eNetworkStatus.OK));
            // CompositeValues holds one entry per text, each pairing the text with its number as
            // Index.
            Assert.Equal(status.Values.Count(), status.CompositeValues.Count);
            Assert.Equal((int)eNetworkStatus.Disconnected, status.CompositeValues.Single(c => c.StringValue == "Disconnected").Index);
        }

        [Fact]
        public void MissesGiveNullTextAndZeroNumber()
        {
            XmlEnumerator status = new XmlEnumerator("xmleNetworkStatus");
            Assert.Null(status.ValueByEnum(99));
            // A missing name gives 0, so the result alone cannot tell a miss from an entry
            // numbered 0.
            Assert.Equal(0, status.EnumByName("NoSuchName"));

            Assert.Empty(new XmlEnumerator("xmleNoSuchEnumeration").Values);
        }

        [Fact]
        public void SerialSpeedTextsAreBaudRatesKeyedBySpeedCode()
        {
            // The TCP/IP setup reads the chosen speed back with int.Parse of the shown text.
            XmlEnumerator speeds = new XmlEnumerator("xmleGuisLineSpeed");

            Assert.Equal("9600", speeds.ValueByEnum((int)eSerialSpeed.Speed9600));
            // Assert.All fails if any text is not a whole number, which is the case where that
            // int.Parse would throw.
            Assert.All(speeds.Values, text => int.Parse(text));
        }

        [Fact]
        public void ToStringUsesTheEnumerationNamedAfterTheType()
        {
            // The enumeration is picked from the value's type; a plain int has none and comes back
            // as its number.
            Assert.Equal("Modem Connecting", XmlEnumerator.ToString(eNetworkStatus.ModemConnecting));
            Assert.Equal("7", XmlEnumerator.ToString(7));
        }

        [Fact]
        public void StreamEntriesAreReadFromFirstAttributesInOrder()
        {
            const string xml = "<enumerators><enumerator name='xmleTestOnlyColours'>"
                             + "<item><n v='Red' x='ignored'/><t v='Rouge'/><e v='4'/></item>"
                             + "<item><n v='Blue'/><t v='Bleu'/><e v='x'/></item>"
                             + "<item><n v='Green'/><t v='Vert'/><e v='6'/></item>"
                             + "</enumerator></enumerators>";
            // Only the first attribute of each n, t and e element is read, so x='ignored' plays no
            // part, and the second item's e value 'x' is not a number.
            XmlEnumerator colours = new XmlEnumerator(new MemoryStream(Encoding.UTF8.GetBytes(xml)), "xmleTestOnlyColours");

            // The unparsable number stops the read; what came before it is kept.
            Assert.Equal(new[] { "Red" }, colours.Names);
            Assert.Equal("Rouge", colours.ValueByName("Red"));
            Assert.Equal(4, colours.EnumByValue("Rouge"));
        }
    }
}
