/*
 * Checks rules of the access-control entity classes one at a time. These cover localized
 * department names, status events, deep cloning, difference lists, path-based SetValue, and
 * numeric and BCD validation. They also cover reader format bit rules, enrollment parsing, card
 * and message text, and default inputs and panel filters. Each test builds its entities in place
 * and asserts on their outputs. The one test that sets the static CardInfo.HexValue resets it in
 * finally, so other tests see the default.
 */
using System;
using System.Linq;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Xunit;

namespace Brarenix.Tests.Entities
{
    public class EntityRulesTests
    {
        [Fact]
        public void DepartmentsOneAndTenThousandTakeTheirLocalizedNames()
        {
            // GENERAL_ID and VISITORS_ID must swap their stored text for localized strings, while
            // any other ID, here 5, keeps what was stored.
            var general = new DepartmentInfo { ID = DepartmentInfo.GENERAL_ID, tDesc = "stored" };
            var visitors = new DepartmentInfo { ID = DepartmentInfo.VISITORS_ID, tDesc = "stored" };
            var other = new DepartmentInfo { ID = 5, tDesc = "stored" };

            general.LocalizeDescription();
            visitors.LocalizeDescription();
            other.LocalizeDescription();

            Assert.Equal(Strings.strGeneral, general.tDesc);
            Assert.Equal(Strings.strVisitors, visitors.tDesc);
            Assert.Equal("stored", other.tDesc);
        }

        [Fact]
        public void StatusEventFiresOncePerChangeWithThePreviousStatusAndNotOnTheClone()
        {
            var reader = new ReaderInfo();
            reader.wStatus = 3;
            var seen = new System.Collections.Generic.List<byte>();
            EventHandler<EntityStatusChangedEventArgs> handler = (s, e) => seen.Add(e.PrevStatus);
            reader.StatusChanged += handler;
            // The same handler is subscribed twice and the same status is set twice, yet only one
            // entry is expected, holding the previous status 3. The clone's change to 7 must not
            // reach the handler either.
            reader.StatusChanged += handler;

            reader.wStatus = 5;
            reader.wStatus = 5;
            var clone = (ReaderInfo)reader.Clone();
            clone.wStatus = 7;

            Assert.Equal(new byte[] { 3 }, seen);
        }

        [Fact]
        public void ReaderCloneCopiesItsSiteCodes()
        {
            var reader = new ReaderInfo();
            reader.SiteCodes.Add(new SiteCodeInfo { tDesc = "a" });

            var clone = (ReaderInfo)reader.Clone();
            // Editing the clone's site code must not reach the original, so Clone must copy the
            // SiteCodes entries and not just the list.
            clone.SiteCodes[0].tDesc = "b";

            Assert.Equal("a", reader.SiteCodes[0].tDesc);
        }

        [Fact]
        public void DifferencesFollowTheComparisonRules()
        {
            var a = new HlxAutoArmingInfo { dtArmTime = new DateTime(2012, 1, 1, 8, 30, 15) };
            var b = new HlxAutoArmingInfo { dtArmTime = new DateTime(2012, 1, 1, 8, 30, 59) };
            // Arm times 15 and 59 seconds into the same minute count as equal, so seconds are
            // ignored. Moving into the next minute reports dtArmTime.
            Assert.Empty(a.GetDifferences(b));
            b.dtArmTime = new DateTime(2012, 1, 1, 8, 31, 0);
            Assert.Equal(new[] { "dtArmTime" }, a.GetDifferences(b));

            // Comparing with an entity of another type yields one empty string rather than a
            // property name.
            Assert.Equal(new[] { string.Empty }, a.GetDifferences(new ReaderInfo()));

            var r1 = new ReaderInfo { Door = new DoorInfo { tDesc = "x" } };
            var r2 = new ReaderInfo { Door = new DoorInfo { tDesc = "y" } };
            // Only slot 1 differs, since slot 0 is left as constructed in both readers. Array
            // differences are named by index, and nested ones by dotted path such as Door.tDesc.
            r2.ReaderFormats[1] = new ReaderFormatInfo();
            var diff = r1.GetDifferences(r2);
            Assert.Contains("Door.tDesc", diff);
            Assert.Contains("ReaderFormats[1]", diff);
            Assert.DoesNotContain("ReaderFormats[0]", diff);
        }

        [Fact]
        public void SetValueWalksPropertiesAndFormatSlots()
        {
            var reader = new ReaderInfo();
            reader.ReaderFormats[0] = new ReaderFormatInfo();

            Assert.True(reader.SetValue("ReaderFormats[0].bDefault", true));
            Assert.True(reader.ReaderFormats[0].bDefault);
            // Slot 2 was never set, so the path cannot be walked and SetValue returns false, as it
            // does for an unknown name.
            Assert.False(reader.SetValue("ReaderFormats[2].bDefault", true));
            Assert.False(reader.SetValue("NoSuchField", 1));
        }

        [Theory]
        [InlineData(null, typeof(FormatException))]
        [InlineData("xyz", typeof(FormatException))]
        [InlineData("1A", typeof(FormatException))]
        [InlineData("11", typeof(ArgumentException))]
        public void NumericValidationRejects(string value, Type expected)
        {
            // With range 0 to 10, null, letters and 1A fail parsing with FormatException, while 11
            // parses but lies out of range and gives ArgumentException.
            Assert.Throws(expected, () => BaseEntityInfo.ValidationNumericValue(value, 0, 10));
        }

        [Fact]
        public void BcdBytesDecodeAndInvalidNibblesThrow()
        {
            // Each nibble is one decimal digit: 0x42 gives 4*10+2 = 42. A nibble of A in either
            // place is not a digit and throws.
            Assert.Equal(42, BaseEntityInfo.FromBcd(0x42));
            Assert.Throws<InvalidCastException>(() => BaseEntityInfo.FromBcd(0x4A));
            Assert.Throws<InvalidCastException>(() => BaseEntityInfo.FromBcd(0xA0));
        }

        [Fact]
        public void Wiegand26RuleLocatesCardAndFacilityBits()
        {
            var format = new ReaderFormatInfo
            {
                Formats = new[] { new ReaderFormatRuleInfo { tDesc = "EFFFFFFFFDDDDDDDDDDDDDDDDO" } }
            };

            // In the 26-character rule string the rightmost character is bit 0 and holds O.
            // Sixteen D characters sit on bits 1 to 16, giving shift 1 and mask 0xFFFF << 1 =
            // 0x1FFFE. Eight F characters sit on bits 17 to 24, giving length 8 and shift 17.
            var data = new Rule(format, Rule.DATA_CHARS);
            var facility = new Rule(format, Rule.FACILITY_CHARS);
            // A format with no rules gives an empty mask.
            var none = new Rule(new ReaderFormatInfo(), Rule.DATA_CHARS);

            Assert.Equal(16, data.Length);
            Assert.Equal(1, data.Shift);
            Assert.Equal(0x1FFFEUL, data.UnshiftedMask);
            Assert.Equal(8, facility.Length);
            Assert.Equal(17, facility.Shift);
            Assert.Equal('D', data.CharType);
            Assert.Equal(0UL, none.UnshiftedMask);
        }

        [Fact]
        public void EnrollingUploadFillsEverySlotOfTheLastBlock()
        {
            var panel = new HLX20PanelInfo();
            // The 0xFF payload bytes must come out as iRFID -1 in all 20 slots of the four
            // enrollment lists, so the parse must fill the last block to its end.
            var data = new byte[1 + 100];
            data[0] = 2;
            for (int i = 1; i < data.Length; i++)
                data[i] = 0xFF;

            panel.ParseEnrollingUpload(data, 0);

            var slots = panel.enrollmentInfo.WireSirens.Concat(panel.enrollmentInfo.RemoteKeypad)
                .Concat(panel.enrollmentInfo.Repeaters).Concat(panel.enrollmentInfo.RemoteControls).ToList();
            Assert.Equal(20, slots.Count);
            Assert.All(slots, s => Assert.Equal(-1, s.iRFID));
        }

        [Fact]
        public void CardDescriptionShowsFacilityOnlyWhenTheFormatHasOne()
        {
            var card = new CardInfo { iCardCode = 255, iSiteCode = 10 };
            try
            {
                // With a facility, the text is the site code, then the card code, in decimal;
                // without one and with HexValue on, only the card code appears, 255 as FF.
                card.SetCardDesc(new ReaderFormatInfo { bFasility = true });
                Assert.Equal("10, 255", card.tDesc);
                CardInfo.HexValue = true;
                card.SetCardDesc(new ReaderFormatInfo { bFasility = false });
                Assert.Equal("FF", card.tDesc);
            }
            finally
            {
                CardInfo.HexValue = false;
            }
        }

        [Fact]
        public void OperatorMessageJoinsItsTextsAndFilesBioEntities()
        {
            // Only the face message gets INDEX_FACE in bIndex, while the card message keeps 0;
            // tEventEng joins the texts Edit, Face and door with spaces.
            var msg = new MessageInfo("Edit", "Edit", Strings.strFace, "Face", "door", "door", 3, "admin", 1, "pc");
            var other = new MessageInfo("Edit", "Edit", Strings.strCard, "Card", "c1", "c1", 0, "admin", 1, "pc");

            Assert.Equal("Edit Face door", msg.tEventEng);
            Assert.True(msg.bSucceed);
            Assert.Equal(MessageInfo.INDEX_FACE, msg.bIndex);
            Assert.Equal(0, other.bIndex);
        }

        [Fact]
        public void DuressCodeWithALeadingZeroReadsBackAsTyped()
        {
            // The leading zero must survive being set and read back through the property.
            var security = new HlxGeneralSecurityInfo { tDuressCode = "0123" };

            Assert.Equal("0123", security.tDuressCode);
        }

        [Fact]
        public void Ac425WithAnMdd04BoardGetsAllEightDefaultInputs()
        {
            // With this type and an MDD04 board, the defaults are inputs 1 to 8, each carrying
            // panel ID 9.
            var panel = new PanelInfo { ID = 9, tDesc = "P", wACType = eACType.AC425_MDD04, wIODOBoardExist = eACIODOBoardExist.MDD04 };

            var inputs = InOutInfo.GetInputsDefaults(panel).ToList();

            Assert.Equal(Enumerable.Range(1, 8), inputs.Select(i => i.IdInOut));
            Assert.All(inputs, i => Assert.Equal(9, i.IdPanel));
        }

        [Fact]
        public void DefaultPanelFiltersCoverDoorsAndRexInputs()
        {
            var panel = new PanelInfo
            {
                ID = 9,
                Doors = new[] { new DoorInfo { IdOutput = 2 } },
                Inputs = new[] { new InOutInfo { IdInOut = 4, eTypeFunction = eInOutType.REX }, new InOutInfo { IdInOut = 5 } }
            };

            // Door output 2 yields bit filters 32 and 36 on byte 2. REX input 4 yields the input
            // and armed-input events on byte 4. Input 5, which is not REX, yields none.
            var filters = PanelFilterInfo.PanelFilterInfoDefault(panel);

            Assert.Equal(new[] { "2:32", "2:36", "4:" + (byte)AC215Events.evInput, "4:" + (byte)AC215Events.evInputArmed },
                filters.Select(f => f.ByteFilter + ":" + f.BitFilter));
            Assert.All(filters, f => Assert.Equal(9, f.IdPanel));
        }
    }
}
