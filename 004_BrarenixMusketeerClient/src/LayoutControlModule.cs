/*
 * A UserControl for editing a card design held in a CardClubDesignInfo: its description, measuring
 * unit, orientation and card size. The constructor builds the controls, sets which groups are
 * editable, then copies the entity into the controls. The radio-button and text-box handlers keep
 * m_curScale, m_curOrient, m_curType and the custom dimensions in step with the UI.
 * ControlsToEntityLayout writes that state back to the entity, storing the size in pixels at 96
 * per inch, so the entity changes only when a caller invokes it.
 */
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    public partial class LayoutControlModule : UserControl
    {
        /// <summary>
        /// The entity is read once at construction and written only by ControlsToEntityLayout.
        /// </summary>
        private readonly CardClubDesignInfo m_cardClubDesignInfo;
        const double inches2Cm = 2.54;
        /// <summary>
        /// Every conversion between pixels and a unit uses this fixed 96 pixels per inch.
        /// </summary>
        const double inch2Pixels = 96.0;
        const double isoCardWidth = 3.375;
        const double isoCardHeight = 2.175;
        const double idCardWidth = 3.37;
        const double idCardHeight = 2.125;
        /// <summary>
        /// The custom limits are in inches; in centimetre mode they become 10.16 cm and 7.62 cm
        /// (limit × 2.54).
        /// </summary>
        const double maxCustomWidthVal = 4;
        const double maxCustomHeightVal = 3;
        /// <summary>
        /// This replaces out-of-range custom input and counts as inches or centimetres, whichever
        /// unit is current.
        /// </summary>
        const double defCustomVal = 1;

        /// <summary>
        /// These hold sizes in the current unit; the ISO and ID values only feed the radio-button
        /// captions.
        /// </summary>
        double m_isoWidth = isoCardWidth;
        double m_isoHeight = isoCardHeight;
        double m_idWidth = idCardWidth;
        double m_idHeight = idCardHeight;
        double m_customWidth = maxCustomWidthVal;
        double m_customHeight = maxCustomHeightVal;

        /// <summary>
        /// These values are cast straight to eCardDesignSize, eCardDesignScale and
        /// eCardDesignOrientation, so member order sets the stored numbers.
        /// </summary>
        enum CardTypes { IDCard, ISOCard, CustomCard };
        enum ScaleUnit { inches, centimeters };
        enum Orientation { landscape, portrait };

        /// <summary>
        /// These defaults match the buttons the designer checks first: Inches, Landscape and ID
        /// card.
        /// </summary>
        ScaleUnit m_curScale = ScaleUnit.inches;
        Orientation m_curOrient = Orientation.landscape;
        CardTypes m_curType = CardTypes.IDCard;

        public LayoutControlModule()
        {
        }
        /// <summary>
        /// InitializeComponent must run before the other two calls, since both touch controls.
        /// Setting Checked in EntityToControlsLayout raises the CheckedChanged handlers, which
        /// change the same state fields.
        /// </summary>
        public LayoutControlModule(CardClubDesignInfo aCardClubDesignInfo, bool aNewCardStatus)
        {
            InitializeComponent();
            m_cardClubDesignInfo = aCardClubDesignInfo;
            ChangeCardSizeStatus(aNewCardStatus);
            EntityToControlsLayout();

        }

        /// <summary>
        /// m_curScale, m_curOrient and m_curType are cast to the entity enums by underlying value.
        /// The pixel size comes from m_curType and the custom dimensions only; m_curOrient does not
        /// affect it.
        /// </summary>
        public void ControlsToEntityLayout()
        {
            m_cardClubDesignInfo.tDesc = DescriptionTextBox.Text;
            m_cardClubDesignInfo.eScale = (eCardDesignScale)m_curScale;
            m_cardClubDesignInfo.eOrientation = (eCardDesignOrientation)m_curOrient;
            m_cardClubDesignInfo.eSize = (eCardDesignSize)m_curType;
            Size sz = new Size();
            GetCurrentPixelsSize(ref sz);
            m_cardClubDesignInfo.dWidth = sz.Width;
            m_cardClubDesignInfo.dHeight = sz.Height;
        }
        private void EntityToControlsLayout()
        {
            DescriptionTextBox.Text = m_cardClubDesignInfo.tDesc;

            m_curScale = (ScaleUnit)m_cardClubDesignInfo.eScale;
            switch (m_curScale)
            {
                case ScaleUnit.inches:
                    InchesRBtn.Checked = true;
                    break;
                case ScaleUnit.centimeters:
                    CentimetersRBtn.Checked = true;
                    break;
            }

            m_curOrient = (Orientation)m_cardClubDesignInfo.eOrientation;
            switch (m_curOrient)
            {
                case Orientation.landscape:
                    LandscapeRBtn.Checked = true;
                    break;
                case Orientation.portrait:
                    PortraitRBtn.Checked = true;
                    break;
            }
            m_curType = (CardTypes)m_cardClubDesignInfo.eSize;
            switch (m_curType)
            {
                case CardTypes.IDCard:
                    IDCardRBtn.Checked = true;
                    break;
                case CardTypes.ISOCard:
                    ISOCardRBtn.Checked = true;
                    break;
                case CardTypes.CustomCard:
                    CustomizedRBtn.Checked = true;
                    break;
            }

            // A stored size overrides the 4 × 3 default. For example, 384 × 288 px gives 4 × 3 in
            // inches, or 10.16 × 7.62 in centimetres.
            bool inchStaus = (m_curScale == ScaleUnit.inches);
            if (m_cardClubDesignInfo.dWidth > 0 && m_cardClubDesignInfo.dHeight > 0)
            {
                m_customWidth = GetSizeInUnitFromPixels(m_cardClubDesignInfo.dWidth, inchStaus);
                m_customHeight = GetSizeInUnitFromPixels(m_cardClubDesignInfo.dHeight, inchStaus);
            }
            // Assigning Text raises the TextChanged handlers, which parse the value again and
            // apply the range check.
            CustomWidthTextBox.Text = (m_customWidth).ToString("F2");
            CustomHeightTextBox.Text = (m_customHeight).ToString("0.000");
        }
        /// <summary>
        /// Passing false disables the orientation and size groups, leaving only the description and
        /// unit editable.
        /// </summary>
        private void ChangeCardSizeStatus(bool aChangeStatus)
        {
            OrientationGBox.Enabled = aChangeStatus;
            LandscapeRBtn.Enabled = aChangeStatus;
            PortraitRBtn.Enabled = aChangeStatus;
            SizeGroupBox.Enabled = aChangeStatus;
        }
        /// <summary>
        /// Size is a struct, so it is passed by ref for the caller's copy to receive the result. ID
        /// and ISO cards use fixed pixel sizes whatever the unit.
        /// </summary>
        private void GetCurrentPixelsSize(ref Size aSize)
        {
            bool inchStaus = (m_curScale == ScaleUnit.inches);

            switch (m_curType)
            {
                case CardTypes.IDCard:
                    aSize.Width = 323;
                    aSize.Height = 204;
                    break;
                case CardTypes.ISOCard:
                    aSize.Width = 324;
                    aSize.Height = 208;
                    break;
                case CardTypes.CustomCard:
                    // In inches the value is multiplied by 96 directly, e.g. 4 × 3 in gives 384 ×
                    // 288 px.
                    if (inchStaus)
                    {
                        // Rounds to the nearest pixel, e.g. 10 cm / 2.54 × 96 = 377.95 → 378 px.
                        aSize.Width = (int)Math.Round(m_customWidth * inch2Pixels);
                        aSize.Height = (int)Math.Round(m_customHeight * inch2Pixels);
                    }
                    else
                    {
                        aSize.Width = (int)Math.Round(m_customWidth / inches2Cm * inch2Pixels);
                        aSize.Height = (int)Math.Round(m_customHeight / inches2Cm * inch2Pixels);
                    }
                    break;
            }
        }
        /// <summary>
        /// This is the inverse of the custom branch of GetCurrentPixelsSize, e.g. 204 px is 2.125
        /// in, or 5.3975 cm when aInchStatus is false.
        /// </summary>
        private static double GetSizeInUnitFromPixels(double adSize, bool aInchStatus)
        {
            double dsz = aInchStatus ? adSize / inch2Pixels : adSize / inch2Pixels * inches2Cm;
            return dsz;
        }

        /// <summary>
        /// These handlers do not test Checked, so they also run for the button being cleared. The
        /// flag is true only when the unit really changes, so the custom dimensions are converted
        /// once.
        /// </summary>
        private void InchesRBtn_CheckedChanged(object sender, EventArgs e)
        {
            bool changeUnitStatus = (m_curScale == ScaleUnit.centimeters);
            m_curScale = ScaleUnit.inches;
            ControlValuesUpdate(m_curScale, changeUnitStatus);
        }

        private void CentimetersRBtn_CheckedChanged(object sender, EventArgs e)
        {
            bool changeUnitStatus = (m_curScale == ScaleUnit.inches);
            m_curScale = ScaleUnit.centimeters;
            ControlValuesUpdate(m_curScale, changeUnitStatus);
        }

        /// <summary>
        /// The ISO and ID sizes are rebuilt from the inch constants, not from their previous
        /// values, so repeated unit switches cause no drift. The custom dimensions are scaled by
        /// 2.54 only when aChangeUnitStatus is set.
        /// </summary>
        private void ControlValuesUpdate(ScaleUnit aUnit, bool aChangeUnitStatus)
        {
            if (aUnit == ScaleUnit.inches)
            {
                m_isoWidth = isoCardWidth;
                m_isoHeight = isoCardHeight;
                m_idWidth = idCardWidth;
                m_idHeight = idCardHeight;
                if (aChangeUnitStatus)
                {
                    m_customWidth = m_customWidth / inches2Cm;
                    m_customHeight = m_customHeight / inches2Cm;
                }
                ISOCardRBtn.Text = "ISO " + Strings.strCard + " (" + m_isoWidth.ToString("0.000") + "\" * " + m_isoHeight.ToString("0.000") + "\")";
                IDCardRBtn.Text = "ID " + Strings.strCard + " (" + m_idWidth.ToString("0.000") + "\" * " + m_idHeight.ToString("0.000") + "\")";
                WidthSuffix.Text = Strings.strInches + " (" + Strings.strMaximum + " " + maxCustomWidthVal.ToString("00.00") + ")";
                HeightSuffix.Text = Strings.strInches + " (" + Strings.strMaximum + " " + maxCustomHeightVal.ToString("00.00") + ")";
            }
            else
            {
                m_isoWidth = isoCardWidth*inches2Cm;
                m_isoHeight = isoCardHeight * inches2Cm;
                m_idWidth = idCardWidth * inches2Cm;
                m_idHeight = idCardHeight * inches2Cm;
                if (aChangeUnitStatus)
                {
                    m_customWidth = m_customWidth * inches2Cm;
                    m_customHeight = m_customHeight * inches2Cm;
                }
                ISOCardRBtn.Text = "ISO " + Strings.strCard + " (" + m_isoWidth.ToString("0.000") + Strings.strCentimeters +
                    " * " + m_isoHeight.ToString("0.000") + " " + Strings.strCentimeters + ")";
                IDCardRBtn.Text = "ID " + Strings.strCard + " (" + m_idWidth.ToString("0.000") + " " + Strings.strCentimeters +
                    " * " + m_idHeight.ToString("0.000") + " " + Strings.strCentimeters + " )";
                WidthSuffix.Text = Strings.strCentimeters + " (" + Strings.strMaximum + "  " + (maxCustomWidthVal * inches2Cm).ToString("00.00") + ")";
                HeightSuffix.Text = Strings.strCentimeters + " (" + Strings.strMaximum + "  " + (maxCustomHeightVal * inches2Cm).ToString("00.00") + ")";
            }
            // The "00.00" text feeds back through the TextChanged handlers and rounds the stored
            // value, e.g. 3.365 becomes "03.37" and then 3.37.
            CustomWidthTextBox.Text = m_customWidth.ToString("00.00");
            CustomHeightTextBox.Text = m_customHeight.ToString("00.00");
        }

        /// <summary>
        /// Custom cards are forced to landscape with orientation locked, and their size fields
        /// become editable. Checking LandscapeRBtn also raises its own handler.
        /// </summary>
        private void CustomizedRBtn_CheckedChanged(object sender, EventArgs e)
        {
            OrientationGBox.Enabled = false;
            CustomWidthTextBox.ReadOnly = false;
            CustomHeightTextBox.ReadOnly = false;
            LandscapeRBtn.Checked = true;
            m_curOrient = Orientation.landscape;
            m_curType = CardTypes.CustomCard;
        }

        /// <summary>
        /// Choosing a fixed card size unlocks orientation and makes the custom fields read-only
        /// again.
        /// </summary>
        private void IDCardRBtn_CheckedChanged(object sender, EventArgs e)
        {
            OrientationGBox.Enabled = true;
            CustomWidthTextBox.ReadOnly = true;
            CustomHeightTextBox.ReadOnly = true;
            m_curType = CardTypes.IDCard;
        }

        private void ISOCardRBtn_CheckedChanged(object sender, EventArgs e)
        {
            OrientationGBox.Enabled = true;
            CustomWidthTextBox.ReadOnly = true;
            CustomHeightTextBox.ReadOnly = true;
            m_curType = CardTypes.ISOCard;
        }

        /// <summary>
        /// Text that fails to parse with the current culture leaves m_customWidth unchanged. A
        /// value above the limit, or below zero, is replaced by 1 and written back; that write
        /// re-enters this handler with "01.00", which passes. Zero is accepted. In centimetres, for
        /// example, 11 exceeds 10.16 and becomes 1.
        /// </summary>
        private void CustomWidthTextBox_TextChanged(object sender, EventArgs e)
        {
            double newDim;
            if (!double.TryParse(CustomWidthTextBox.Text, out newDim))
                return;
            double maxTemp = (m_curScale == ScaleUnit.inches) ? maxCustomWidthVal : maxCustomWidthVal * inches2Cm;
            if (newDim > maxTemp || newDim < 0)
            {
                newDim = defCustomVal;
                CustomWidthTextBox.Text = newDim.ToString("00.00");
            }
            m_customWidth = newDim;
        }

        /// <summary>
        /// This follows the width handler, with a limit of 3 in or 7.62 cm.
        /// </summary>
        private void CustomHeightTextBox_TextChanged(object sender, EventArgs e)
        {
            double newDim;
            if (!double.TryParse(CustomHeightTextBox.Text, out newDim))
                return;
            double maxTemp = (m_curScale == ScaleUnit.inches) ? maxCustomHeightVal : maxCustomHeightVal * inches2Cm;
            if (newDim > maxTemp || newDim < 0)
            {
                newDim = defCustomVal;
                CustomHeightTextBox.Text = newDim.ToString("00.00");
            }
            m_customHeight = newDim;
        }

        /// <summary>
        /// Orientation is only recorded here and passed to the entity; it does not change the pixel
        /// size.
        /// </summary>
        private void LandscapeRBtn_CheckedChanged(object sender, EventArgs e)
        {
            m_curOrient = Orientation.landscape;
        }

        private void PortraitRBtn_CheckedChanged(object sender, EventArgs e)
        {
            m_curOrient = Orientation.portrait;
        }
    }
}
