/*
 * Tests the static BaseHelper routines the grids use to turn a field's value into display text. A
 * boolean field reads its true and false texts from the tokens after it and advances the caller's
 * index past them. Combo lookup goes by each item's numeric index: text that is not a number
 * counts as 0, and the last item with a matching index wins.
 */
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// BaseHelper, which the grids use to show a field's value: boolean texts taken from the
    /// tokens after the field, and combo items found by their index.
    /// </summary>
    public class BaseHelperTests
    {
        [Theory]
        [InlineData(true, "Yes")]
        [InlineData(false, "No")]
        public void BooleanFieldTakesTheTextOfItsValueAndConsumesItsTokens(bool value, string expected)
        {
            // Index 1 points at the field name. The type is at 2 and the true and false texts are
            // at 3 and 4.
            var tokens = new[] { "x", "bMasterUser", "bool", "Yes", "No", "next" };
            int index = 1;

            string text = BaseHelper.ChangeBooleanValues(tokens, ref index, new EmployeeInfo { bMasterUser = value });

            Assert.Equal(expected, text);
            // The index ends on the false text, the last token the field consumed; "next" is left
            // for the caller.
            Assert.Equal(4, index);
        }

        [Fact]
        public void NextParamIsEmptyAfterTheLastToken()
        {
            var tokens = new[] { "a", "b" };

            Assert.Equal("b", BaseHelper.GetNextParam(0, tokens));
            // Index 1 is the last token, so there is no next one and the answer is an empty
            // string.
            Assert.Equal(string.Empty, BaseHelper.GetNextParam(1, tokens));
        }

        [Fact]
        public void ComboItemIsFoundByIndexTheLastOfEqualIndexesWinning()
        {
            using (var combo = new ComboBox())
            {
                var second = new CompositeString("second", 3);
                combo.Items.AddRange(new object[] { new CompositeString("first", 3), second, new CompositeString("other", 4) });

                // Two items share index 3; the later one is returned and selected in the combo.
                Assert.Same(second, BaseHelper.FillCompositeString("3", combo));
                Assert.Same(second, combo.SelectedItem);
                // An index with no item still returns an object, one whose StringValue is null.
                Assert.Null(BaseHelper.GetCompositeStringByIndex(combo, 9).StringValue);
            }
        }

        [Fact]
        public void TextThatIsNoNumberSelectsIndexZero()
        {
            using (var combo = new ComboBox())
            {
                var zero = new CompositeString("none", 0);
                combo.Items.AddRange(new object[] { zero, new CompositeString("one", 1) });

                // "abc" does not parse as a number, so it looks up index 0.
                Assert.Same(zero, BaseHelper.FillCompositeString("abc", combo));
            }
        }
    }
}
