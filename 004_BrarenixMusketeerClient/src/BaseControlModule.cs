/*
 * Lays card fields out on a card panel and reads them back. GetFieldsCardFieldsInfo moves each
 * named control onto the card with its stored bounds, font and colours, and
 * SetFieldsCardFieldsInfo turns the card's visible children back into field infos. Between the
 * two, the protected mouse and key handlers move fields by pixels, and BaseMouseUp decides by
 * overlap with baseCardRect whether a field stays on the card or goes back to its "...Location"
 * slot. State shared by all of them is the selection mark baseControl, which lives inside the
 * selected field, and the group array with its count. baseCardRect must match the card panel's
 * bounds before any card lookup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Base of the card designer's modules (design, template, preprint and print). A module holds
    /// the card panel (the child at baseCardRect) and the fields: text boxes and pictures, each
    /// with a "...Location" box marking its place outside the card. Fields are dragged onto the
    /// card with the mouse, Ctrl+click selects a group, arrow keys move the selection, the
    /// right-click menu (BaseMenuStrip) edits the selected field. A design's field infos place
    /// the fields on the card (GetFieldsCardFieldsInfo) and are read back from it
    /// (SetFieldsCardFieldsInfo).
    /// </summary>
    public class BaseControlModule : UserControl
    {
        /// <summary>
        /// Worked out by KindOf from the control's name and type, never stored on the control.
        /// </summary>
        public enum FieldKind { UsualTextBox, StaticTextBox, BarCode, PersonPicture, CompanyPicture, CardPicture }

        /// <summary>
        /// A card field's text box whose background can be see-through: BackAlpha 255 is opaque,
        /// 0 shows the card behind it.
        /// </summary>
        public class TransparentTextBox : TextBox
        {
            /// <summary>
            /// Kept apart from the colour, so a colour set later still takes the chosen alpha.
            /// </summary>
            private byte backAlpha = 255;

            public byte BackAlpha
            {
                get { return backAlpha; }
                set
                {
                    backAlpha = value;
                    // Windows Forms rejects a back colour with alpha below 255 unless this style
                    // is on; the style is not turned off again.
                    if (value < 255)
                        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                    // Reapplies the current colour with the new alpha; BackAlpha 0 on a white box
                    // gives ARGB (0, 255, 255, 255).
                    base.BackColor = Color.FromArgb(value, base.BackColor);
                }
            }

            public override Color BackColor
            {
                get { return base.BackColor; }
                set
                {
                    if (backAlpha < 255)
                        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                    // Every colour set from outside has its alpha replaced by backAlpha, so an
                    // opaque colour needs BackAlpha set to 255 first.
                    base.BackColor = Color.FromArgb(backAlpha, value);
                }
            }
        }

        #region Members

        protected ContextMenuStrip BaseMenuStrip;
        protected ToolStripMenuItem baseMenuFontItem, baseMenuBackgroundItem, baseMenuTransparentItem, baseMenuPropertiesItem,
            baseMenuLeftAlignItem, baseMenuCenterAlignItem, baseMenuRightAlignItem, baseMenuEditItem, baseMenuDeleteItem;
        protected ToolStripSeparator baseMenuDividerStr;

        /// <summary>True while Ctrl is held: clicks add fields to baseControlsGroup.</summary>
        protected bool basePressStatus;
        /// <summary>True in the print module: fields show the record's values and do not move.</summary>
        protected bool basePrintStatus;
        protected bool baseBarCodeInUse;
        protected int baseGroupCount;
        /// <summary>
        /// Room for 64 grouped fields. Only the first baseGroupCount slots are in use, and
        /// BaseMouseDown adds no more once it is full.
        /// </summary>
        protected Control[] baseControlsGroup = new Control[64];
        /// <summary>The selection mark; it sits inside the selected field (baseControl.Parent).</summary>
        protected Control baseControl;
        /// <summary>
        /// The control whose Controls hold the fields and their Location slots; InitBase sets it to
        /// this.
        /// </summary>
        protected Control baseParent;
        protected Point baseOrigLocation;
        protected Size baseOrigSize;
        /// <summary>
        /// Must equal the card panel's Bounds exactly, in module coordinates, because
        /// GetCardControl finds the card only by this equality.
        /// </summary>
        protected Rectangle baseCardRect;
        protected Rectangle baseUserControlRect;
        protected string basePrintCardModuleName = "PrintCardModule";
        protected CardClubDesignInfo baseCardClubDesignInfo;

        /// <summary>
        /// Set by a left press on a movable field and cleared on mouse up; BaseMouseMove moves
        /// nothing while it is false.
        /// </summary>
        private bool dragging;

        #endregion

        public BaseControlModule()
        {
            InitBase();
        }

        public BaseControlModule(CardClubDesignInfo aCardClubDesignInfo)
        {
            baseCardClubDesignInfo = aCardClubDesignInfo;
            InitBase();
        }

        public BaseControlModule(CardClubDesignInfo aCardClubDesignInfo, UserControl aParent)
            : this(aCardClubDesignInfo)
        {
            // Assigned after the chained constructor has run, because InitBase sets baseParent to
            // this.
            baseParent = aParent;
        }

        private void InitBase()
        {
            baseParent = this;
            // A 6 by 6 mark; Select parks it in the bottom right corner of the selected field.
            baseControl = new Panel { Name = "baseSelectionMark", Size = new Size(6, 6), BackColor = Color.Blue, Visible = false };
            BaseMenuStrip = new ContextMenuStrip();
            baseMenuFontItem = MenuItem(Strings.strFont, FontItemClick);
            baseMenuBackgroundItem = MenuItem(Strings.strBackground, BackgroundItemClick);
            baseMenuTransparentItem = MenuItem(Strings.strTransparent, TransparentItemClick);
            baseMenuPropertiesItem = MenuItem(Strings.strProperties, PropertiesItemClick);
            baseMenuLeftAlignItem = MenuItem(Strings.strLeft_align_text, delegate { Align(HorizontalAlignment.Left); });
            baseMenuCenterAlignItem = MenuItem(Strings.strCenter_align_text, delegate { Align(HorizontalAlignment.Center); });
            baseMenuRightAlignItem = MenuItem(Strings.strRight_align_text, delegate { Align(HorizontalAlignment.Right); });
            baseMenuEditItem = MenuItem(Strings.strEdit, EditItemClick);
            baseMenuDeleteItem = MenuItem(Strings.strDelete, delegate(object s, EventArgs e) { DeleteItemClick(s, e); });
            baseMenuDividerStr = new ToolStripSeparator();
        }

        private static ToolStripMenuItem MenuItem(string text, EventHandler click)
        {
            var item = new ToolStripMenuItem(text);
            item.Click += click;
            return item;
        }

        #region Card and module bounds

        protected void SetCardRect(Point aLocation, Size aSize)
        {
            baseCardRect = new Rectangle(aLocation, aSize);
        }

        protected void SetUserControlRect(Point aLocation, Size aSize)
        {
            baseUserControlRect = new Rectangle(aLocation, aSize);
        }

        /// <summary>The card panel: the module's child whose bounds are baseCardRect.</summary>
        protected bool GetCardControl(ref Control aCard)
        {
            foreach (Control item in Controls)
            {
                // Exact bounds equality: if the card panel is moved or resized without
                // SetCardRect, it is no longer found, and every card method then returns without
                // doing anything.
                if (item.Bounds == baseCardRect)
                {
                    aCard = item;
                    return true;
                }
            }
            return false;
        }

        protected bool GetCardControlModule(ref Control aModule)
        {
            // Since this is never null, aModule is never null and the method always returns true.
            aModule = baseParent ?? this;
            return aModule != null;
        }

        #endregion

        #region Fields

        /// <summary>What a field is, by its name.</summary>
        protected static FieldKind KindOf(Control field)
        {
            // The prefixes are tested in order, so "BarcodeTextBox" is a BarCode, "StaticField3" a
            // StaticTextBox and "PersonPictureBox" a PersonPicture. A PictureBox or Panel with
            // none of the prefixes is a CardPicture, and anything else a UsualTextBox.
            string name = field.Name ?? string.Empty;
            if (name.StartsWith("StaticField"))
                return FieldKind.StaticTextBox;
            if (name.StartsWith("Barcode"))
                return FieldKind.BarCode;
            if (name.StartsWith("PersonPicture"))
                return FieldKind.PersonPicture;
            if (name.StartsWith("CompanyPicture"))
                return FieldKind.CompanyPicture;
            if (field is PictureBox || field is Panel)
                return FieldKind.CardPicture;
            return FieldKind.UsualTextBox;
        }

        /// <summary>
        /// Exact names only, so a numbered field such as "StaticField2" is not found here and is
        /// saved with NoSubType.
        /// </summary>
        private static readonly Dictionary<string, eCardDesignSubType> subTypes = new Dictionary<string, eCardDesignSubType>
        {
            { "CardNumberTextBox", eCardDesignSubType.CardNumber }, { "UserNumberTextBox", eCardDesignSubType.UserNumber },
            { "LastNameTextBox", eCardDesignSubType.LastName }, { "FirstNameTextBox", eCardDesignSubType.FirstName },
            { "DepartmentTextBox", eCardDesignSubType.Department }, { "TitleTextBox", eCardDesignSubType.Title },
            { "BarcodeTextBox", eCardDesignSubType.Barcode }, { "PersonPictureBox", eCardDesignSubType.PICTURE }
        };

        /// <summary>The field's own place outside the card: its "...Location" box (numbered static
        /// fields and company pictures share one).</summary>
        protected bool GetOriginalControlParams(Control aControl, ref Point aLocation, ref Size aSize)
        {
            if (aControl == null)
                return false;
            // Trailing digits are dropped, so "StaticField12" looks for "StaticFieldLocation"; the
            // search also goes through nested children.
            string name = aControl.Name.TrimEnd("0123456789".ToCharArray()) + "Location";
            Control[] found = (baseParent ?? this).Controls.Find(name, true);
            if (found.Length == 0)
                return false;
            aLocation = found[0].Location;
            // A text box keeps its own height and takes only the slot's width, while a picture
            // takes the slot's whole size.
            aSize = aControl is TextBox ? new Size(found[0].Width, aControl.Height) : found[0].Size;
            return true;
        }

        /// <summary>Puts a field back at its own place, outside the card.</summary>
        protected void ReturnControl2Place(Control aControl, Point aLocation, Size aSize)
        {
            Control module = baseParent ?? this;
            // A field on the card is first moved into the module's own Controls, so aLocation is
            // applied in module coordinates.
            if (aControl.Parent != module)
            {
                aControl.Parent.Controls.Remove(aControl);
                module.Controls.Add(aControl);
            }
            aControl.Location = aLocation;
            aControl.Size = aSize;
            aControl.BringToFront();
            // A field that goes back loses the selection; the mark is hidden but stays inside it.
            if (baseControl.Parent == aControl)
                HideSelection();
        }

        /// <summary>Every field on the card goes back to its own place.</summary>
        protected void ReturnAllControls2Place(Control aParent)
        {
            Control card = null;
            if (!GetCardControl(ref card))
                return;
            // ToArray takes a snapshot because ReturnControl2Place removes each field from
            // card.Controls during the loop. Fields without a Location slot stay on the card.
            foreach (Control field in card.Controls.Cast<Control>().Where(c => c != baseControl).ToArray())
            {
                Point location = Point.Empty;
                Size size = Size.Empty;
                if (GetOriginalControlParams(field, ref location, ref size))
                    ReturnControl2Place(field, location, size);
            }
            // The group is emptied as well, since its fields have left the card.
            ClearGroup();
        }

        /// <summary>
        /// Places the design's fields on the card: each field info names its control, its place
        /// on the card, font, colours and alignment. In print mode a field shows the record's
        /// value (the info's tDesc, or its picture), otherwise its own caption.
        /// </summary>
        protected void GetFieldsCardFieldsInfo(CardClubDesignInfo aDesign, BaseEntityInfo aUserInfo, Control aParent)
        {
            Control card = null;
            if (aDesign == null || aDesign.cardDesignFieldInfos == null || !GetCardControl(ref card))
                return;
            foreach (CardDesignFieldInfo info in aDesign.cardDesignFieldInfos)
            {
                // The control is looked up by the info's tFieldName under aParent, nested children
                // included; an info with no matching control is skipped.
                Control[] found = aParent.Controls.Find(info.tFieldName, true);
                if (found.Length == 0)
                    continue;
                Control field = found[0];
                if (field.Parent != card)
                {
                    field.Parent.Controls.Remove(field);
                    card.Controls.Add(field);
                }
                // The stored doubles are truncated to whole pixels, so 10.7 becomes 10.
                field.Bounds = new Rectangle((int)info.dLeft, (int)info.dTop, (int)info.dWidth, (int)info.dHeight);
                field.Visible = true;
                field.BringToFront();
                if (!string.IsNullOrEmpty(info.tFontName))
                {
                    FontStyle style = (info.bFontBold ? FontStyle.Bold : 0) | (info.bFontItalic ? FontStyle.Italic : 0)
                        | (info.bFontStrikeout ? FontStyle.Strikeout : 0) | (info.bFontUnderline ? FontStyle.Underline : 0);
                    // A size of zero or less falls back to 9 points. The style joins each flag
                    // that is set, so bold and underline give Bold | Underline.
                    field.Font = new Font(info.tFontName, info.dFontSize > 0 ? (float)info.dFontSize : 9f, style);
                }
                // Color.Empty means no colour was stored, and the control keeps its current
                // colour.
                if (info.cForegroundColor != Color.Empty)
                    field.ForeColor = info.cForegroundColor;
                if (info.cBackgroundColor != Color.Empty)
                    field.BackColor = info.cBackgroundColor;
                var box = field as TextBox;
                if (box != null)
                {
                    box.TextAlign = info.eAlignment == eCardDesignAlignment.Center ? HorizontalAlignment.Center
                        : info.eAlignment == eCardDesignAlignment.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
                    box.BorderStyle = info.bBorder ? BorderStyle.FixedSingle : BorderStyle.None;
                    // A static field always shows its stored text. Other text fields show the
                    // record's tDesc only in print mode and keep their caption otherwise.
                    if (KindOf(field) == FieldKind.StaticTextBox)
                        box.Text = info.tStaticfield;
                    else if (basePrintStatus)
                        box.Text = info.tDesc;
                    // Only a field whose name starts with "Barcode" gets the code, and only in
                    // print mode.
                    if (basePrintStatus && KindOf(field) == FieldKind.BarCode)
                        CreateBarCode(field, info.tDesc);
                }
                var picture = field as PictureBox;
                if (picture != null)
                {
                    picture.SizeMode = PictureBoxSizeMode.StretchImage;
                    picture.BorderStyle = info.bBorder ? BorderStyle.FixedSingle : BorderStyle.None;
                    // A missing or empty image array leaves the picture's current image.
                    if (info.imgBytes != null && info.imgBytes.Length > 0)
                        picture.Image = MainHelper.DecodeImage(info.imgBytes);
                }
            }
        }

        /// <summary>The fields on the card as the design's field infos.</summary>
        protected void SetFieldsCardFieldsInfo(out CardDesignFieldInfo[] aFields)
        {
            var fields = new List<CardDesignFieldInfo>();
            Control card = null;
            if (GetCardControl(ref card))
            {
                foreach (Control field in card.Controls)
                {
                    // The selection mark, hidden fields and fields of zero width or height are not
                    // saved.
                    if (field == baseControl || !field.Visible || field.Width == 0 || field.Height == 0)
                        continue;
                    FieldKind kind = KindOf(field);
                    // Static texts and company pictures are saved as StaticType; every other kind,
                    // the person and card pictures included, as DBType.
                    var info = new CardDesignFieldInfo
                    {
                        tFieldName = field.Name,
                        dLeft = field.Left, dTop = field.Top, dWidth = field.Width, dHeight = field.Height,
                        tFontName = field.Font.Name, dFontSize = field.Font.Size,
                        bFontBold = field.Font.Bold, bFontItalic = field.Font.Italic,
                        bFontStrikeout = field.Font.Strikeout, bFontUnderline = field.Font.Underline,
                        cForegroundColor = field.ForeColor, cBackgroundColor = field.BackColor,
                        eType = kind == FieldKind.StaticTextBox || kind == FieldKind.CompanyPicture ? eCardDesignType.StaticType : eCardDesignType.DBType
                    };
                    eCardDesignSubType subType;
                    info.eSubType = subTypes.TryGetValue(field.Name, out subType) ? subType : eCardDesignSubType.NoSubType;
                    var box = field as TextBox;
                    if (box != null)
                    {
                        info.bBorder = box.BorderStyle != BorderStyle.None;
                        info.eAlignment = box.TextAlign == HorizontalAlignment.Center ? eCardDesignAlignment.Center
                            : box.TextAlign == HorizontalAlignment.Right ? eCardDesignAlignment.Right : eCardDesignAlignment.Left;
                        if (kind == FieldKind.StaticTextBox)
                            info.tStaticfield = box.Text;
                    }
                    var picture = field as PictureBox;
                    if (picture != null)
                    {
                        info.bBorder = picture.BorderStyle != BorderStyle.None;
                        // Of all pictures, only a company picture has its image encoded into the
                        // info.
                        if (kind == FieldKind.CompanyPicture && picture.Image != null)
                            info.imgBytes = MainHelper.EncodeImage(picture.Image);
                    }
                    fields.Add(info);
                }
            }
            // The result is an empty array, not null, when no card is found.
            aFields = fields.ToArray();
        }

        /// <summary>Fields left lying over the card (inside aCardRect) go onto the card.</summary>
        protected void SetControlsToCard(Rectangle aCardRect)
        {
            Control card = null;
            if (!GetCardControl(ref card))
                return;
            // Moves only text boxes and pictures that lie wholly inside aCardRect, skipping the
            // card itself and the Location slots. The snapshot lets the loop change Controls.
            foreach (Control field in Controls.Cast<Control>().Where(c => c != card && !c.Name.EndsWith("Location")
                && aCardRect.Contains(c.Bounds) && (c is TextBox || c is PictureBox)).ToArray())
            {
                // Module coordinates become card coordinates: a field at (120, 80) over a card
                // rectangle at (100, 50) lands at (20, 30).
                Point onCard = new Point(field.Left - aCardRect.Left, field.Top - aCardRect.Top);
                Controls.Remove(field);
                card.Controls.Add(field);
                field.Location = onCard;
                field.BringToFront();
            }
        }

        /// <summary>A copy of a card field (what the print job draws).</summary>
        protected void GetCardFieldsFromParent(Control aItem, ref Control aControl)
        {
            // Font and a picture's Image are assigned, not cloned, so the copy shares them with
            // the source field.
            aControl.Name = aItem.Name;
            aControl.Bounds = aItem.Bounds;
            aControl.Text = aItem.Text;
            aControl.Font = aItem.Font;
            aControl.ForeColor = aItem.ForeColor;
            aControl.BackColor = aItem.BackColor;
            aControl.Tag = aItem.Tag;
            // Text box and picture settings are copied only when both controls are of the same
            // kind.
            if (aItem is TextBox && aControl is TextBox)
            {
                ((TextBox)aControl).TextAlign = ((TextBox)aItem).TextAlign;
                ((TextBox)aControl).BorderStyle = ((TextBox)aItem).BorderStyle;
            }
            if (aItem is PictureBox && aControl is PictureBox)
            {
                ((PictureBox)aControl).Image = ((PictureBox)aItem).Image;
                ((PictureBox)aControl).SizeMode = ((PictureBox)aItem).SizeMode;
                ((PictureBox)aControl).BorderStyle = ((PictureBox)aItem).BorderStyle;
            }
        }

        /// <summary>A field's tooltip: what the field shows.</summary>
        protected void PrepareToolTipForFields(string aFieldName, ref string aTip)
        {
            // A null name skips the search, and the tip then falls back to the name itself.
            Control[] found = aFieldName == null ? new Control[0] : Controls.Find(aFieldName, true);
            aTip = found.Length > 0 && !string.IsNullOrEmpty(found[0].Text) ? found[0].Text : aFieldName;
        }

        /// <summary>The barcode field shows the code (in a barcode font where one is installed).</summary>
        protected void CreateBarCode(Control aField, string aBarcode)
        {
            if (aField == null)
                return;
            aField.Text = aBarcode;
            aField.Tag = aBarcode;
            // Follows the last barcode set: true only when that code was not empty.
            baseBarCodeInUse = !string.IsNullOrEmpty(aBarcode);
        }

        #endregion

        #region Mouse and keys

        protected void BaseMouseDown(ref object sender, ref MouseEventArgs e, ref Point aMouseDownLocation)
        {
            Control field = sender as Control;
            // In print mode clicks do nothing at all: no selection, menu or drag.
            if (field == null || basePrintStatus)
                return;
            // The press point, in the field's own coordinates; BaseMouseMove measures each step of
            // the drag from it.
            aMouseDownLocation = e.Location;
            if (basePressStatus)
            {
                // With Ctrl held, a field joins the group only once and only while there is room;
                // a plain click empties the group.
                if (!baseControlsGroup.Take(baseGroupCount).Contains(field) && baseGroupCount < baseControlsGroup.Length)
                    baseControlsGroup[baseGroupCount++] = field;
            }
            else
            {
                ClearGroup();
            }
            Select(field);
            if (e.Button == MouseButtons.Right)
            {
                UpdatePopupMenu(KindOf(field));
                BaseMenuStrip.Show(field, e.Location);
            }
            else if (e.Button == MouseButtons.Left && KindOf(field) != FieldKind.CardPicture)
            {
                // A card picture (a PictureBox or Panel without a known prefix) is selected but
                // never starts a drag.
                dragging = true;
                baseOrigLocation = field.Location;
                baseOrigSize = field.Size;
            }
        }

        protected void BaseMouseEnter(object sender)
        {
            Control field = sender as Control;
            if (field != null && !basePrintStatus)
                field.Cursor = Cursors.Hand;
        }

        protected void BaseMouseLeave(ref object sender)
        {
            Control field = sender as Control;
            if (field != null)
                field.Cursor = Cursors.Default;
        }

        /// <summary>Drags the field (or the selected group) with the mouse.</summary>
        protected void BaseMouseMove(ref object sender, ref MouseEventArgs e, Point aMouseDownLocation)
        {
            Control field = sender as Control;
            if (field == null || !dragging || e.Button != MouseButtons.Left || basePrintStatus)
                return;
            // The offset is always measured from the press point because the field follows the
            // mouse. For example, pressed at (5, 5) with the mouse now at (8, 6), the field moves
            // by (3, 1), and the pointer is back near (5, 5) in the field.
            int dx = e.X - aMouseDownLocation.X, dy = e.Y - aMouseDownLocation.Y;
            // Every field of the group moves by the same step when the dragged field belongs to
            // it.
            foreach (Control item in Selected(field))
                item.Location = new Point(item.Left + dx, item.Top + dy);
        }

        /// <summary>
        /// A field dropped over the card goes onto it; one dropped beside the card goes back to
        /// its own place.
        /// </summary>
        protected void BaseMouseUp(ref object sender, ref MouseEventArgs e)
        {
            Control field = sender as Control;
            if (field == null || !dragging)
                return;
            // Cleared before the card lookup, so the drag ends even when no card is found.
            dragging = false;
            Control card = null;
            if (!GetCardControl(ref card))
                return;
            foreach (Control item in Selected(field))
            {
                // A field already on the card has card-relative bounds, so the card's offset is
                // added to compare with baseCardRect; a field at (10, 10) on a card at (100, 50)
                // is tested at (110, 60).
                Rectangle onModule = item.Parent == card
                    ? new Rectangle(item.Left + card.Left, item.Top + card.Top, item.Width, item.Height) : item.Bounds;
                // Any overlap, even one pixel, puts the field on the card. Otherwise the field
                // goes back to its slot, and one without a Location slot stays where it was
                // dropped.
                if (baseCardRect.IntersectsWith(onModule))
                {
                    if (item.Parent != card)
                    {
                        item.Parent.Controls.Remove(item);
                        card.Controls.Add(item);
                        item.Location = new Point(onModule.Left - card.Left, onModule.Top - card.Top);
                    }
                    item.BringToFront();
                }
                else
                {
                    Point location = Point.Empty;
                    Size size = Size.Empty;
                    if (GetOriginalControlParams(item, ref location, ref size))
                        ReturnControl2Place(item, location, size);
                }
            }
        }

        /// <summary>Ctrl starts a group selection; arrows move the selection a pixel.</summary>
        protected void BaseKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl is noted before any other check, so group mode also starts in print mode or
            // without a sender field.
            if (e.Control)
                basePressStatus = true;
            Control field = sender as Control;
            if (field == null || basePrintStatus)
                return;
            // Only the four arrow keys move the selection: Left gives dx -1, Down gives dy 1, and
            // any other key leaves the event unhandled.
            int dx = e.KeyCode == Keys.Left ? -1 : e.KeyCode == Keys.Right ? 1 : 0;
            int dy = e.KeyCode == Keys.Up ? -1 : e.KeyCode == Keys.Down ? 1 : 0;
            if (dx == 0 && dy == 0)
                return;
            foreach (Control item in Selected(field))
                item.Location = new Point(item.Left + dx, item.Top + dy);
            e.Handled = true;
        }

        protected void BaseKeyUp(KeyEventArgs e)
        {
            // Releasing some other key while Ctrl is still down keeps group mode.
            if (!e.Control)
                basePressStatus = false;
        }

        private IEnumerable<Control> Selected(Control field)
        {
            // The group moves together only when the given field is in it; otherwise that field
            // moves alone.
            return baseGroupCount > 0 && baseControlsGroup.Take(baseGroupCount).Contains(field)
                ? baseControlsGroup.Take(baseGroupCount).ToArray() : new[] { field };
        }

        private void Select(Control field)
        {
            if (baseControl.Parent != field)
            {
                if (baseControl.Parent != null)
                    baseControl.Parent.Controls.Remove(baseControl);
                field.Controls.Add(baseControl);
            }
            // The bottom right corner of the client area, clamped at 0 for fields smaller than the
            // mark.
            baseControl.Location = new Point(Math.Max(0, field.ClientSize.Width - baseControl.Width), Math.Max(0, field.ClientSize.Height - baseControl.Height));
            baseControl.Visible = true;
            baseControl.BringToFront();
        }

        private void HideSelection()
        {
            baseControl.Visible = false;
        }

        private void ClearGroup()
        {
            // Clears the used slots so the array holds no references to former members.
            for (int i = 0; i < baseGroupCount; i++)
                baseControlsGroup[i] = null;
            baseGroupCount = 0;
        }

        #endregion

        #region Menu

        /// <summary>The selected fields: the group, or the field holding the selection mark.</summary>
        private IEnumerable<Control> MenuTargets()
        {
            // The group counts only while Ctrl is held; otherwise the menu acts on the one field
            // that holds the mark.
            if (basePressStatus && baseGroupCount > 0)
                return baseControlsGroup.Take(baseGroupCount).ToArray();
            // With no selection the list is empty, and every menu action then does nothing.
            return baseControl.Parent != null ? new[] { baseControl.Parent } : new Control[0];
        }

        private void FontItemClick(object sender, EventArgs e)
        {
            Control first = MenuTargets().FirstOrDefault();
            if (first == null)
                return;
            // The first target's font and colour seed the dialog, and the choice goes to every
            // target.
            using (var dialog = new FontDialog { Font = first.Font, Color = first.ForeColor, ShowColor = true })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                foreach (Control item in MenuTargets())
                {
                    item.Font = dialog.Font;
                    item.ForeColor = dialog.Color;
                }
            }
        }

        private void BackgroundItemClick(object sender, EventArgs e)
        {
            Control first = MenuTargets().FirstOrDefault();
            if (first == null)
                return;
            using (var dialog = new ColorDialog { Color = first.BackColor })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                foreach (Control item in MenuTargets())
                {
                    // Setting the alpha back to 255 first keeps TransparentTextBox from turning
                    // the chosen colour transparent again.
                    if (item is TransparentTextBox)
                        ((TransparentTextBox)item).BackAlpha = 255;
                    item.BackColor = dialog.Color;
                }
            }
        }

        /// <summary>The field lets the card show through (its background takes the card's).</summary>
        private void TransparentItemClick(object sender, EventArgs e)
        {
            foreach (Control item in MenuTargets())
            {
                // Other fields copy their parent's colour instead of becoming see-through.
                if (item is TransparentTextBox)
                    ((TransparentTextBox)item).BackAlpha = 0;
                else if (item.Parent != null)
                    item.BackColor = item.Parent.BackColor;
            }
        }

        /// <summary>Border on or off.</summary>
        private void PropertiesItemClick(object sender, EventArgs e)
        {
            foreach (Control item in MenuTargets())
            {
                if (item is TextBox)
                    ((TextBox)item).BorderStyle = ((TextBox)item).BorderStyle == BorderStyle.None ? BorderStyle.FixedSingle : BorderStyle.None;
                else if (item is PictureBox)
                    ((PictureBox)item).BorderStyle = ((PictureBox)item).BorderStyle == BorderStyle.None ? BorderStyle.FixedSingle : BorderStyle.None;
            }
        }

        private void Align(HorizontalAlignment alignment)
        {
            // Text boxes among the targets are aligned; pictures are passed over.
            foreach (TextBox item in MenuTargets().OfType<TextBox>())
                item.TextAlign = alignment;
        }

        /// <summary>A static text gets typed in; a picture (or the card) gets an image file.</summary>
        private void EditItemClick(object sender, EventArgs e)
        {
            Control field = MenuTargets().FirstOrDefault();
            if (field == null)
                return;
            // A text box becomes editable and takes the focus; nothing here makes it read-only
            // again.
            if (field is TextBox)
            {
                ((TextBox)field).ReadOnly = false;
                field.Focus();
                return;
            }
            using (var dialog = new OpenFileDialog { Filter = "Images|*.bmp;*.jpg;*.jpeg;*.png;*.gif" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                Image image = Image.FromFile(dialog.FileName);
                // A target that is not a PictureBox, such as a card Panel, gets the image as its
                // background.
                if (field is PictureBox)
                    ((PictureBox)field).Image = image;
                else
                    field.BackgroundImage = image;
            }
        }

        protected virtual void DeleteItemClick(object sender, EventArgs e)
        {
            foreach (Control item in MenuTargets().ToArray())
            {
                Point location = Point.Empty;
                Size size = Size.Empty;
                // Delete removes no control: the field only goes back to its Location slot, and
                // one without a slot stays where it is.
                if (GetOriginalControlParams(item, ref location, ref size))
                    ReturnControl2Place(item, location, size);
            }
        }

        /// <summary>Fills BaseMenuStrip with the items that fit the field's kind.</summary>
        protected virtual void UpdatePopupMenu(FieldKind afield)
        {
            BaseMenuStrip.Items.Clear();
            // Text fields get the font, colour and alignment items; static texts, company pictures
            // and card pictures also get Edit; every kind gets Properties and Delete. A barcode or
            // person picture therefore gets only those last two.
            if (afield == FieldKind.UsualTextBox || afield == FieldKind.StaticTextBox)
                BaseMenuStrip.Items.AddRange(new ToolStripItem[] { baseMenuFontItem, baseMenuBackgroundItem, baseMenuTransparentItem,
                    baseMenuLeftAlignItem, baseMenuCenterAlignItem, baseMenuRightAlignItem });
            if (afield == FieldKind.StaticTextBox || afield == FieldKind.CompanyPicture || afield == FieldKind.CardPicture)
                BaseMenuStrip.Items.Add(baseMenuEditItem);
            BaseMenuStrip.Items.Add(baseMenuPropertiesItem);
            BaseMenuStrip.Items.Add(baseMenuDeleteItem);
        }

        #endregion
    }
}
