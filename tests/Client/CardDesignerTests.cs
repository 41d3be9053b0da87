/*
 * Drives the card designer through a small BaseControlModule: Load lays a design's field infos
 * onto the card panel, Save reads the placed fields back into field infos, and ReturnAll moves
 * them off the card to where they started. The test calls these three in that order on one module,
 * so each step works on the fields and card as the step before left them.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACEntities;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// A card design's fields go onto the card where the design says, come back from it as the
    /// same field infos, and go back to their own places.
    /// </summary>
    public class CardDesignerTests
    {
        /// <summary>A module laid out as the designer's: the card, a field and its place.</summary>
        private sealed class Module : BaseControlModule
        {
            /// <summary>
            /// The card panel: a design's field positions are relative to it, so a field with dLeft
            /// 30 ends at X 30 inside this panel, not at 230 on the module.
            /// </summary>
            public readonly Panel Card = new Panel { Name = "CardPanelBox", Bounds = new Rectangle(200, 20, 300, 190) };
            public readonly TransparentTextBox FirstName = new TransparentTextBox { Name = "FirstNameTextBox", Bounds = new Rectangle(10, 40, 100, 20) };
            public readonly TransparentTextBox StaticField = new TransparentTextBox { Name = "StaticFieldTextBox3", Bounds = new Rectangle(10, 80, 100, 20) };

            public Module()
            {
                Controls.Add(Card);
                // Each field has a text box named after it with Location appended, at the same
                // bounds the field starts with; after ReturnAll the asserts expect the fields back
                // at exactly these points, (10,40) and (10,80).
                Controls.Add(new TextBox { Name = "FirstNameTextBoxLocation", Bounds = new Rectangle(10, 40, 100, 20) });
                Controls.Add(new TextBox { Name = "StaticFieldTextBoxLocation", Bounds = new Rectangle(10, 80, 100, 20) });
                Controls.Add(FirstName);
                Controls.Add(StaticField);
                // Gives the base class the card's place and size, read from the panel once it has
                // been added.
                SetCardRect(Card.Location, Card.Size);
            }

            public void Load(CardClubDesignInfo design, bool printing)
            {
                // Set before the fields are loaded, so the load runs with the printing flag the
                // caller chose; the test passes true.
                basePrintStatus = printing;
                GetFieldsCardFieldsInfo(design, null, this);
            }

            public CardDesignFieldInfo[] Save()
            {
                CardDesignFieldInfo[] fields;
                // The base class fills the array through an out parameter, and this wrapper hands
                // it back as a return value for the asserts.
                SetFieldsCardFieldsInfo(out fields);
                return fields;
            }

            public void ReturnAll()
            {
                ReturnAllControls2Place(this);
            }
        }

        [Fact]
        public void ADesign_PlacesItsFieldsOnTheCard_SavesThemBack_AndTheyReturnToTheirPlaces()
        {
            // Two fields: a database field with a description, a subtype and centre alignment, and
            // a static field whose text comes from tStaticfield.
            var design = new CardClubDesignInfo
            {
                cardDesignFieldInfos = new[]
                {
                    new CardDesignFieldInfo { tFieldName = "FirstNameTextBox", dLeft = 30, dTop = 50, dWidth = 120, dHeight = 20, tDesc = "Dana",
                        eType = eCardDesignType.DBType, eSubType = eCardDesignSubType.FirstName, eAlignment = eCardDesignAlignment.Center },
                    new CardDesignFieldInfo { tFieldName = "StaticFieldTextBox3", dLeft = 5, dTop = 5, dWidth = 80, dHeight = 20,
                        eType = eCardDesignType.StaticType, tStaticfield = "Visitor" }
                }
            };
            using (var module = new Module())
            {
                module.Load(design, true);
                // Loading moved the field off the module and onto the card panel.
                Assert.Same(module.Card, module.FirstName.Parent);
                // (A one-line text box keeps the height its font gives it.)
                Assert.Equal(new Rectangle(30, 50, 120, module.FirstName.Height), module.FirstName.Bounds);
                Assert.Equal("Dana", module.FirstName.Text);
                // The design's Center alignment shows as the text box's
                // HorizontalAlignment.Center.
                Assert.Equal(HorizontalAlignment.Center, module.FirstName.TextAlign);
                Assert.Equal("Visitor", module.StaticField.Text);

                module.CreateControl();
                module.Card.CreateControl();
                CardDesignFieldInfo[] saved = module.Save();
                CardDesignFieldInfo first = saved.Single(f => f.tFieldName == "FirstNameTextBox");
                Assert.Equal(eCardDesignSubType.FirstName, first.eSubType);
                Assert.Equal(eCardDesignType.DBType, first.eType);
                // The saved place matches the loaded one, 30, 50 and 120, but the height is the
                // one the text box really has, not the 20 the design asked for.
                Assert.Equal(new[] { 30d, 50d, 120d, (double)module.FirstName.Height }, new[] { first.dLeft, first.dTop, first.dWidth, first.dHeight });
                // The static field is saved back as StaticType with its fixed text, not as a
                // database field.
                CardDesignFieldInfo fixedText = saved.Single(f => f.tFieldName == "StaticFieldTextBox3");
                Assert.Equal(eCardDesignType.StaticType, fixedText.eType);
                Assert.Equal("Visitor", fixedText.tStaticfield);

                // Both fields leave the card: their parent is the module again, and each sits at
                // its Location box's point.
                module.ReturnAll();
                Assert.Same(module, module.FirstName.Parent);
                Assert.Equal(new Point(10, 40), module.FirstName.Location);
                Assert.Same(module, module.StaticField.Parent);
                Assert.Equal(new Point(10, 80), module.StaticField.Location);
            }
        }
    }
}
