/*
 * A WinForms control that previews a card design filled with one employee's or one card's data at
 * a time and hands the laid-out card to a caller for printing. The design-taking constructor must
 * run first, then FillUserAndCardInfo loads the list and shows entry 0. After that, the four
 * tool-strip handlers move m_intCurUserIndex. Every display runs the same chain: CleanCard hides
 * the card's fields, GetCurrentUserInfo resolves the employee and fetches their photo,
 * TemplateFieldsFilling writes that employee's values into the shared design field infos, and
 * EntityToControlsCard asks the base class to lay them out. FillCardFieldsForPrint then returns
 * the live card panel plus copies of its visible fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.CommonHelpers;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// This class is derived from PreprintControlControl
    /// add implements specific functionality for printing
    /// </summary>
    public sealed class PrintCardModule : PreprintControlControl
    {
        /// <summary>
        /// Written by BaseMouseDown through ref in OnControlMouseDown and read by BaseMouseMove in
        /// OnControlMouseMove, so a drag always measures from the latest press.
        /// </summary>
        private Point m_MouseDownLocation;
        /// <summary>
        /// The list being browsed, holding either employees or cards. The type of the current entry
        /// decides how GetCurrentUserInfo and UsersIDsArray treat it.
        /// </summary>
        private BaseEntityInfo[] m_UsersOrCardsInfo;
        /// <summary>
        /// Employees searched when the browsed list holds cards. It is only replaced when a
        /// non-null list is passed, so an earlier list stays in use otherwise.
        /// </summary>
        private BaseEntityInfo[] m_UsersOnlyInfo;
        private BaseEntityInfo m_CurEntityInfo;
        /// <summary>
        /// The employee whose data fills the card. For a card entry it comes from m_UsersOnlyInfo;
        /// if no employee ID matches, it keeps the previous value.
        /// </summary>
        private BaseEntityInfo m_CurUserInfo;
        /// <summary>
        /// Position in m_UsersOrCardsInfo, kept between 0 and Length - 1 by the navigation
        /// handlers.
        /// </summary>
        private int m_intCurUserIndex;
        /// <summary>
        /// One flag per template index, set once InitCard has first sized the panel for that
        /// template. Only the design-taking constructor allocates it.
        /// </summary>
        private readonly bool[] m_InitCardStatus;
        /// <summary>
        /// The design on display. InitCard rewrites its dimensions and TemplateFieldsFilling
        /// rewrites its field texts and images for each card shown.
        /// </summary>
        private CardClubDesignInfo m_cardClubDesignInfo;
        /// <summary>
        /// Orientation recorded on a template's first display and exposed through
        /// cardDesignOrientation.
        /// </summary>
        private eCardDesignOrientation m_eOrientation;

         /// <summary>
        /// Card is designed in ClubDesign module so no format 
        /// card other than name and size
        /// </summary>
        public PrintCardModule()
        {
            // Builds the controls only; m_InitCardStatus and m_cardClubDesignInfo stay null, so
            // FillUserAndCardInfo needs an instance built with the other constructor.
            InitializeComponent();
        }

        /// <summary>
        /// This ctor shows card template sent from Design module
        /// </summary>
        /// <param name="aDesignInfo">design info</param>
        /// <param name="aTemplateCount">total count</param>
        public PrintCardModule(CardClubDesignInfo aDesignInfo, int aTemplateCount)
            : base(aDesignInfo)
        {
            InitializeComponent();
            m_cardClubDesignInfo = aDesignInfo;

            var personExists = CheckPersonExists();
            UseCameraBtn.Enabled = personExists;

            // aTemplateCount sets which template indexes are valid later: with 3, only 0, 1 and 2
            // can be passed to FillUserAndCardInfo.
            m_InitCardStatus = new bool[aTemplateCount];
            for (int i = 0; i < aTemplateCount; i++)
            {
                m_InitCardStatus[i] = false;
            }

           // The back-side photo option is offered only when some design field is named exactly
           // like the PersonPictureBox control.
           chkBackSidePhoto.Enabled = m_cardClubDesignInfo.cardDesignFieldInfos.Where(fld => fld.tFieldName == "PersonPictureBox").ToArray().Length > 0;
        }

        /// <summary>
        /// Fill translator who parse users and cards array to Print module
        /// </summary>
        /// <param name="aInfo">users or cards</param>
        /// <param name="aUserOnlyInfo">users if cards filling requested and null otherwise</param>
        /// <param name="aDesignInfo">design info</param>
        /// <param name="aTemplateIndex">template index in designs list</param>
        public void FillUserAndCardInfo(BaseEntityInfo[] aInfo, BaseEntityInfo[] aUserOnlyInfo, CardClubDesignInfo aDesignInfo, int aTemplateIndex)
        {
            basePrintStatus = true;
            SetToolStripBtnsStatus(true);
            m_UsersOrCardsInfo = aInfo;
            if (aUserOnlyInfo != null)
            {
                m_UsersOnlyInfo = aUserOnlyInfo;
            }
            // Restarts at the first entry. An empty aInfo throws here, because index 0 does not
            // exist.
            m_intCurUserIndex = 0;
            m_CurEntityInfo = m_UsersOrCardsInfo[m_intCurUserIndex];

            // InitCard may swap and write back the design's width and height, so the design is
            // stored only after it returns.
            InitCard(ref aDesignInfo, aTemplateIndex);
            m_cardClubDesignInfo = aDesignInfo;

            // Recomputed because each call may bring a different template.
            chkBackSidePhoto.Enabled = m_cardClubDesignInfo.cardDesignFieldInfos.Where(fld => fld.tFieldName == "PersonPictureBox").ToArray().Length > 0;

            CleanCard();
            // ShowCardForPrinting calls GetCurrentUserInfo again inside both of its steps, and
            // each call requests the photo from the server.
            GetCurrentUserInfo();
            ShowCardForPrinting();

            // With a single entry there is nowhere to move, so all navigation buttons are
            // disabled. With several, First and Prev stay enabled at index 0 until SetFirst is
            // called.
            if (m_UsersOrCardsInfo.Length == 1)
            {
                SetToolStripBtnsStatus(false);
            }
           
            // this is for toolTips reading
            foreach (Control currControl in CardPanelBox.Controls)
            {
                currControl.Focus();
            }
        }

        /// <summary>
        /// This function needs to be called in the 1st time 
        /// of displaying card from card club design module (not for reprint!)
        /// </summary>
        /// <param name="aCardClubDesignInfo">cardClubDesignInfo</param>
        /// <param name="aTemplateIndex">aTemplateIndex</param>
        private void InitCard(ref CardClubDesignInfo aCardClubDesignInfo, int aTemplateIndex)
        {
            // On a template's first display, the panel size comes from the design's orientation
            // and is written back. Later displays reuse the stored size without swapping again.
            if (!m_InitCardStatus[aTemplateIndex])
            {
                m_eOrientation = aCardClubDesignInfo.eOrientation;
                // Vertical swaps the sides. A 340 × 215 design becomes a panel 215 wide and 340
                // high, and the design then stores dWidth 215 and dHeight 340.
                bool isLandscape = (aCardClubDesignInfo.eOrientation == eCardDesignOrientation.Vertical);
                CardPanelBox.Width = (int)(isLandscape ? aCardClubDesignInfo.dHeight : aCardClubDesignInfo.dWidth);
                CardPanelBox.Height = (int)(isLandscape ? aCardClubDesignInfo.dWidth : aCardClubDesignInfo.dHeight);
                SetCardRect(CardPanelBox.Location, CardPanelBox.Size);
                // Writing the panel size back makes the swap happen once. When the same template
                // returns, the else branch reads 215 × 340 directly.
                aCardClubDesignInfo.dWidth = CardPanelBox.Width;
                aCardClubDesignInfo.dHeight = CardPanelBox.Height;

                m_InitCardStatus[aTemplateIndex] = true;
            }
            else
            {
                // The int casts drop any fractional part of the stored size.
                CardPanelBox.Width = (int) aCardClubDesignInfo.dWidth;
                CardPanelBox.Height = (int) aCardClubDesignInfo.dHeight;
                // The base class receives the panel's new bounds each time its size is set.
                SetCardRect(CardPanelBox.Location, CardPanelBox.Size);
            }
        }

        /// <summary>
        /// Get all fields on card
        /// </summary>
        /// <param name="fields">array of all active fields from card</param>
        /// <param name="fieldsRealCount">number of fields</param>
        private void GetAllActiveFields(out Control[] fields, out int fieldsRealCount)
        {
            // Returns copies of the card's visible field controls packed at the front of an array
            // sized by the design's field count. Unused slots stay null, and more visible controls
            // than design fields would overrun the array.
            Rectangle rec = new Rectangle();
            Rectangle cardRec = baseCardRect;
            int fieldsCount = m_cardClubDesignInfo.cardDesignFieldInfos.Length;
            fieldsRealCount = 0;
            fields = new Control[fieldsCount];

            for (int j = 0; j < fieldsCount; j++)
            {
                fields[j] = null;
            }

            // take control from card
            foreach (Control item in CardPanelBox.Controls)
            {
                rec.Location = item.Location;
                rec.Size = item.Size;

                // Skips the control whose bounds equal the card rectangle, any nested Panel, and
                // zero-width or zero-height controls.
                if (cardRec.Equals(rec) || item is Panel || item.Size.Height == 0 || item.Size.Width == 0)
                {
                    continue;
                }

                // Only controls left visible by the latest display are copied. CleanCard hides
                // every one of them before each card is drawn.
                if (item.Visible)
                {
                    Control control;
                    if (item is TextBox)
                    {
                        // Checks the transparent subclass inside the TextBox branch so that the
                        // copy keeps the same text box type as the original.
                        control = item is BaseControlModule.TransparentTextBox ? new BaseControlModule.TransparentTextBox() : new TextBox();
                    }
                    else if (item is Label)
                    {
                        control = new Label();
                    }
                    else if (item is PictureBox)
                    {
                        control = new PictureBox();
                    }
                    else
                    {
                        // The Control(parent, text) constructor makes the copy a child of item,
                        // with item's name as its text.
                        control = new Control(item, item.Name);
                    }

                    GetCardFieldsFromParent(item, ref control);
                    // Post-increment fills slots from 0, so fieldsRealCount ends equal to the
                    // number of copies made. For example, 5 visible fields give slots 0 to 4 and a
                    // count of 5.
                    fields[fieldsRealCount++] = control;
                }
            }
        }

        /// <summary>
        /// returns fields for print
        /// </summary>
        /// <param name="cardPanel">field panel</param>
        /// <param name="fields">fields</param>
        /// <param name="fieldsRealCount">fields count</param>
        public void FillCardFieldsForPrint(out Panel cardPanel, out Control[] fields, out int fieldsRealCount)
        {
            // The caller gets the actual panel, not a copy, so changes it makes to the panel show
            // in this control.
            cardPanel = CardPanelBox;
            GetAllActiveFields(out fields, out fieldsRealCount);
        }

        #region ToolStrip Buttons Events Processing

        /// <summary>
        /// Set status of printing page ToolStrip buttons
        /// </summary>
        /// <param name="abStatus">status True - Enabled, False - Disabled</param>
        private void SetToolStripBtnsStatus(bool abStatus)
        {
            // Sets all four buttons alike. The navigation handlers then adjust the First/Prev and
            // Next/Last pairs separately.
            toolStripFirstBtn.Enabled = abStatus;
            toolStripPrevBtn.Enabled = abStatus;
            toolStripNextBtn.Enabled = abStatus;
            toolStripLastBtn.Enabled = abStatus;
        }
        #endregion ToolStrip Buttons Events Processing

        /// <summary>
        /// Fills the controls card.
        /// </summary>
        private void EntityToControlsCard()
        {
            // Print mode is set and the barcode flag reset before the base class lays out the
            // fields for this card.
            basePrintStatus = true;
            baseBarCodeInUse = false;

            GetCurrentUserInfo();
            // The base class reads the design field infos that TemplateFieldsFilling has just
            // filled, so that method must run first.
            GetFieldsCardFieldsInfo(m_cardClubDesignInfo, m_CurUserInfo, this);

            // The panel is resized from the stored design after the base call, so the card keeps
            // the size InitCard settled on.
            CardPanelBox.Width = (int)m_cardClubDesignInfo.dWidth;
            CardPanelBox.Height = (int)m_cardClubDesignInfo.dHeight;
            CardPanelBox.BackColor = m_cardClubDesignInfo.cColor;
            // The background image is cleared when the design has no image bytes, so a previous
            // background never carries over.
            CardPanelBox.BackgroundImage = m_cardClubDesignInfo.imgBytes != null && m_cardClubDesignInfo.imgBytes.Length > 0
                                               ? MainHelper.DecodeImage(m_cardClubDesignInfo.imgBytes)
                                               : null;
        }



        /// <summary>
        /// Check is person exists in design ino
        /// </summary>
        /// <returns></returns>
        private bool CheckPersonExists()
        {
           
            // True when any design field is a TEXTFIELD with subtype PICTURE. This is the same
            // pair TemplateFieldsFilling uses to place the photo.
            return m_cardClubDesignInfo.cardDesignFieldInfos.Any(fieldInfo => fieldInfo.eType == eCardDesignType.TEXTFIELD &&
                                                             fieldInfo.eSubType == eCardDesignSubType.PICTURE);
        }

        /// <summary>
        /// Fill template fields
        /// </summary>
        private void TemplateFieldsFilling()
        {
            // Writes the current employee's or card's values into the design's TEXTFIELD entries.
            // Those objects are shared with m_cardClubDesignInfo, so the next layout shows them.
            GetCurrentUserInfo();

            // fill user.
            foreach (CardDesignFieldInfo item in m_cardClubDesignInfo.cardDesignFieldInfos.Where(fieldInfo => fieldInfo.eType == eCardDesignType.TEXTFIELD))
            {
                switch (item.eSubType)
                {
                    case eCardDesignSubType.BARCODE:
                        // The barcode text comes from the current entry cast to CardInfo, so a
                        // design with a barcode field needs a list of cards.
                        item.tDesc = ((CardInfo)m_CurEntityInfo).TranslateCardCode();
                        break;
                    case eCardDesignSubType.USER_NUMBER:
                        // With the invariant culture the number text does not depend on the user's
                        // locale; for example, 1234 becomes "1234".
                        item.tDesc = ((EmployeeInfo)m_CurUserInfo).EmpNumCompany.ToString(CultureInfo.InvariantCulture);
                        break;
                    case eCardDesignSubType.DEPARTMENT:
                        item.tDesc = ((EmployeeInfo)m_CurUserInfo).UserDepartment.tDesc;
                        break;
                    case eCardDesignSubType.FIRST_NAME:
                        item.tDesc = ((EmployeeInfo)m_CurUserInfo).tFirstName;
                        break;
                    case eCardDesignSubType.LAST_NAME:
                        item.tDesc = ((EmployeeInfo)m_CurUserInfo).tLastName;
                        break;
                    case eCardDesignSubType.TITLE:
                        item.tDesc = ((EmployeeInfo)m_CurUserInfo).tPosition;
                        break;
                    case eCardDesignSubType.PICTURE:
                        // An employee with no image bytes leaves the field's imgBytes as they
                        // were, which may be the picture from an earlier card.
                        if (m_CurUserInfo is EmployeeInfo)
                        {
                            if (((EmployeeInfo) m_CurUserInfo).imgBytes != null)
                            {
                                item.imgBytes = ((EmployeeInfo) (m_CurUserInfo)).imgBytes; 
                            }
                        }
                        else if (m_CurUserInfo is CardInfo)
                        {
                            // Fetches the picture by ID from the server. An empty result leaves
                            // the field's image unchanged.
                            byte[] empImage = frmServerRequest.Employees_GetEmployeePictureByID(m_CurUserInfo.ID);
                            if (empImage.Length > 0)
                            {
                                item.imgBytes=empImage;
                            }
                        }

                        break;
                    // OTHER fields keep the text set in the design.
                    case eCardDesignSubType.OTHER:
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the camera form and shows the captured photo on the card.
        /// Save photo if requested.
        /// Also the current photo will be updated with the new one.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void UseCameraBtn_Click(object sender, EventArgs e)
        {
            // Any exception, including one from the server save, is logged and the click ends
            // without rethrowing.
            try
            {
                PictureBox cameraPictureBox = new PictureBox();
                frmSelectCamera frmPictureForCard = new frmSelectCamera(true);
                if (frmPictureForCard.ShowDialog() == DialogResult.OK)
                {
                    cameraPictureBox.Image = frmPictureForCard.SelectedImage;
                    // The captured image replaces the photo on the card at once, whether or not it
                    // is saved.
                    PersonPictureBox.Image = cameraPictureBox.Image;
                    PersonPictureBox.Tag = "";  
                    byte[] imgBytes = MainHelper.EncodeImage(cameraPictureBox.Image);
                    if (frmPictureForCard.SavePhoto)
                    {
                        // Saves under the resolved employee's ID, including when a card list is
                        // being browsed.
                        frmServerRequest.Employees_UpdateEmployeePictureById(m_CurUserInfo.ID, MainHelper.EncodeImage(cameraPictureBox.Image));
                    }

                    // CurentPhoto feeds PhotoInCurentCard and the back-side photo check. The next
                    // GetCurrentUserInfo replaces it with the server's copy, so a photo that was
                    // not saved is lost on navigation.
                    CurentPhoto = cameraPictureBox.Image;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Click event handling
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">sender info</param>
        public void toolStripFirstBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // The finally block restores the cursor and repaints even if displaying the card
                // throws; the exception itself still propagates.
                this.Cursor = Cursors.WaitCursor;
                CleanCard();
                m_intCurUserIndex = 0;
                m_CurEntityInfo = m_UsersOrCardsInfo[m_intCurUserIndex];
                GetCurrentUserInfo();
                ShowCardForPrinting();
                toolStripFirstBtn.Enabled = false;
                toolStripPrevBtn.Enabled = false;
                // Next and Last are enabled only when there is a later entry to reach, which means
                // at least two entries.
                if (m_UsersOrCardsInfo.Length > 1)
                {
                    toolStripNextBtn.Enabled = true;
                    toolStripLastBtn.Enabled = true;
                }
                else
                {
                    toolStripNextBtn.Enabled = false;
                    toolStripLastBtn.Enabled = false;
                }
            }
            finally
            {
                this.Refresh();
                this.Cursor = Cursors.Default;
            }
        }


         /// <summary>
        /// Click event handling
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">sender info</param>
        private void toolStripPrevBtn_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // At index 0 nothing is redrawn; the handler only makes sure First and Prev are
                // disabled.
                if (m_intCurUserIndex > 0)
                {
                    CleanCard();
                    m_intCurUserIndex--;
                    m_CurEntityInfo = m_UsersOrCardsInfo[m_intCurUserIndex];
                    GetCurrentUserInfo();
                    ShowCardForPrinting();
                    if (m_intCurUserIndex == 0)
                    {
                        toolStripFirstBtn.Enabled = false;
                        toolStripPrevBtn.Enabled = false;
                    }
                }
                else
                {
                    toolStripFirstBtn.Enabled = false;
                    toolStripPrevBtn.Enabled = false;
                }

                // After stepping back, a later entry always exists when the list has more than one
                // item, so Next and Last are enabled.
                if (m_UsersOrCardsInfo.Length > 1)
                {
                    toolStripNextBtn.Enabled = true;
                    toolStripLastBtn.Enabled = true;
                }
                else
                {
                    toolStripNextBtn.Enabled = false;
                    toolStripLastBtn.Enabled = false;
                }
            }
            finally
            {
                this.Refresh();
                this.Cursor = Cursors.Default;
            }
        }

         /// <summary>
        /// Click event handling
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">sender info</param>
        public void toolStripNextBtn_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Example with 3 entries: from index 1 the handler moves to 2, which equals Length
                // - 1, so Next and Last are disabled.
                if (m_intCurUserIndex < m_UsersOrCardsInfo.Length - 1)
                {
                    CleanCard();
                    m_intCurUserIndex++;
                    m_CurEntityInfo = m_UsersOrCardsInfo[m_intCurUserIndex];
                    GetCurrentUserInfo();
                    ShowCardForPrinting();

                    if (m_intCurUserIndex == m_UsersOrCardsInfo.Length - 1)
                    {
                        toolStripNextBtn.Enabled = false;
                        toolStripLastBtn.Enabled = false;
                    }
                }
                else
                {
                    toolStripNextBtn.Enabled = false;
                    toolStripLastBtn.Enabled = false;
                }

                // After stepping forward, an earlier entry exists whenever the list has more than
                // one item.
                if (m_UsersOrCardsInfo.Length > 1)
                {
                    toolStripFirstBtn.Enabled = true;
                    toolStripPrevBtn.Enabled = true;
                }
                else
                {
                    toolStripFirstBtn.Enabled = false;
                    toolStripPrevBtn.Enabled = false;
                }
            }
            finally
            {
                this.Refresh();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Click event handling
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">sender info</param>
        private void toolStripLastBtn_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                CleanCard();
                // The last index is Length - 1; an empty list gives -1 and the next line throws.
                m_intCurUserIndex = m_UsersOrCardsInfo.Length - 1;
                m_CurEntityInfo = m_UsersOrCardsInfo[m_intCurUserIndex];
                GetCurrentUserInfo();

                ShowCardForPrinting();
                toolStripNextBtn.Enabled = false;
                toolStripLastBtn.Enabled = false;

                if (m_UsersOrCardsInfo.Length > 1)
                {
                    toolStripFirstBtn.Enabled = true;
                    toolStripPrevBtn.Enabled = true;
                }
                else
                {
                    toolStripFirstBtn.Enabled = false;
                    toolStripPrevBtn.Enabled = false;
                }
            }
            finally
            {
                this.Refresh();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Show the current user info.
        /// </summary>
        private void GetCurrentUserInfo()
        {
            // An employee entry is its own owner. A card entry is matched against m_UsersOnlyInfo
            // by its IdEmpNum, which needs that list to be set.
            if (m_CurEntityInfo is EmployeeInfo)
            {
                m_CurUserInfo = m_CurEntityInfo;
            }
            else if (m_CurEntityInfo is CardInfo)
            {
                foreach (
                    var em in
                        m_UsersOnlyInfo.Where(em => em.ID == ((CardInfo)m_CurEntityInfo).IdEmpNum))
                {
                    m_CurUserInfo = em;
                    break;
                }
            }
            // Reloads the photo from the server on every call, so CurentPhoto always reflects the
            // stored picture for the resolved ID.
            CurentPhoto = MainHelper.DecodeImage(frmServerRequest.Employees_GetEmployeePictureByID(m_CurUserInfo.ID));
        }

        /// <summary>
        /// Clean all fields in CardPanelBox
        /// </summary>
        private void CleanCard()
        {
            // Hides every field on the card and clears the base class's control group, so fields
            // from the previous card do not remain.
            Rectangle rec = new Rectangle();
            Rectangle cardRec = baseCardRect;
            Control cardControl = null;

            // The search uses baseCardRect's location with the design's size. With a 215 × 340
            // design, it matches the child at that location whose size is exactly 215 × 340.
            cardRec.Height = (int)m_cardClubDesignInfo.dHeight;
            cardRec.Width = (int)m_cardClubDesignInfo.dWidth;

            Control parent = this;
            // Runs only when this control's Name equals basePrintCardModuleName.
            // InitializeComponent sets the Name to "PrintCardModule".
            if (parent.Name == basePrintCardModuleName)
            {
               
                foreach (Control item in parent.Controls)
                {
                    rec.Location = item.Location;
                    rec.Size = item.Size;

                    if (cardRec.Equals(rec))
                    {
                        cardControl = item;
                        break;
                    }
                }

                // The card panel must be found among the direct children. If no bounds match,
                // cardControl stays null and this loop throws.
                foreach (Control item in cardControl.Controls)
                {
                    item.Visible = false;
                }

                // Nulls entries 0 to baseGroupCount - 1 and resets the count, so the next layout
                // starts with an empty group.
                if (baseGroupCount > 0)
                {
                    for (int j = 0; j < baseGroupCount; j++)
                    {
                        baseControlsGroup[j] = null;
                    }

                    baseGroupCount = 0;
                }
            }
        }

        /// <summary>
        /// Card shows for printing
        /// </summary>
        private void ShowCardForPrinting()
        {
            // Field data must be written before the layout step reads it, which fixes the order of
            // these two calls.
            TemplateFieldsFilling();
            EntityToControlsCard();

            // Clears the back-side photo option when this card has no photo. The CheckedChanged
            // handler applies the same rule.
            if (chkBackSidePhoto.Checked && CurentPhoto == null)
            {
                chkBackSidePhoto.Checked = false;
            }
        }
        #region Log module processing

        /// <summary>
        /// Mouse down on fields processing for sizing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">mouse event info</param>
        private void OnControlMouseDown(object sender, MouseEventArgs e)
        {
            // The press location is passed by ref so the base class can record it for later moves.
            BaseMouseDown(ref sender, ref e, ref m_MouseDownLocation);
        }

        /// <summary>
        /// Mouse enter on fields processing for sizing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event info</param>
        private void OnControlMouseEnter(object sender, EventArgs e)
        {
            BaseMouseEnter(sender);
        }

        /// <summary>
        /// Mouse leave on fields processing for sizing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event info</param>
        private void OnControlMouseLeave(object sender, EventArgs e)
        {
            BaseMouseLeave(ref sender);
        }

        /// <summary>
        /// Mouse move on fields processing for sizing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">mouse event info</param>
        private void OnControlMouseMove(object sender, MouseEventArgs e)
        {
            // The location is passed by value, so moving the mouse never changes the recorded
            // press point.
            BaseMouseMove(ref sender, ref e, m_MouseDownLocation);
        }

        /// <summary>
        /// Mouse up on fields processing for sizing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event info</param>
        private void OnControlMouseUp(object sender, MouseEventArgs e)
        {
            BaseMouseUp(ref sender, ref e);
        }

        /// <summary>
        /// Mouse key stroke for moving fields
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event info</param>
        private void OnControlKeyDown(object sender, KeyEventArgs e)
        {
            BaseKeyDown(sender, e);
        }

        /// <summary>
        /// Event if any key released 
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event info</param>
        private void OnControlKeyUp(object sender, KeyEventArgs e)
        {
            BaseKeyUp(e);
        }

        /// <summary>
        /// When cursor hover some field
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event</param>
        private void OnControlMouseHover(object sender, EventArgs e)
        {
            Control item = sender as Control;
            if (item == null)
            {
                return;
            }

            // Only the text boxes are wired to this handler. The picture boxes and the barcode
            // label use the designer tooltips instead.
            ToolTip toolTip = new ToolTip();
            string fieldName = item.Name;
            string tip = null;
            PrepareToolTipForFields(fieldName, ref tip);
            // Puts the tip below the field, centred horizontally. A 120 × 20 field shows it at
            // (60, 20) relative to the field, for 500 ms.
            int xPos = item.Width / 2;
            int yPos = item.Height;

            toolTip.Show(tip, item, xPos, yPos, 500);
        }

        #endregion Log module processing

        /// <summary>
        /// Card control property
        /// </summary>
        public Control baseCardControl
        {
            get { return CardPanelBox; }
            // The setter casts to Panel, so assigning any other control type throws
            // InvalidCastException.
            set { CardPanelBox = (Panel)value; }
        }

        /// <summary>
        /// Card orientation property
        /// </summary>
        public eCardDesignOrientation cardDesignOrientation
        {
            // Set only on a template's first display in InitCard.
            get { return m_eOrientation; }
        }

        /// <summary>
        /// Get users or cards quantity
        /// </summary>
        public int UsersOrCardsQuantity
        {
            // Reads the loaded list, so it throws before FillUserAndCardInfo has run.
            get { return m_UsersOrCardsInfo.Length; }
        }

        /// <summary>
        /// Indicate if end of users or cards array
        /// </summary>
        public bool UsersOrCardsArrayEnd
        {
            // True at the last index. A one-entry list is at its end as soon as it loads, which
            // lets a caller stop a print-all loop.
            get { return m_intCurUserIndex == m_UsersOrCardsInfo.Length - 1; }
        }

        /// <summary>
        /// Get users or cards current index
        /// </summary>
        public int UsersOrCardsCurrentIndex
        {
            get { return m_intCurUserIndex; }
        }

        /// <summary>
        /// Gets a value indicating whether [back side photo].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [back side photo]; otherwise, <c>false</c>.
        /// </value>
        public bool BackSidePhoto
        {
            get { return chkBackSidePhoto.Checked; }
        }

        /// <summary>
        /// Gets the users array.
        /// </summary>
        public int[] UsersIDsArray
        {
            get 
            {
                // The current entry's type is taken to describe the whole list; a card list casts
                // every element to CardInfo.
                if (m_CurEntityInfo is CardInfo)
                {
                    // Owner IDs are deduplicated. Cards owned by 7, 7 and 9 give [7, 9], while an
                    // employee list returns every ID as is.
                    return (from us in m_UsersOrCardsInfo select ((CardInfo)us).IdEmpNum).Distinct().ToArray();
                }
                if (m_CurEntityInfo is EmployeeInfo)
                {
                    return (from us in m_UsersOrCardsInfo select us.ID).ToArray();
                }
                return new int[0];
            }
        }

        /// <summary>
        /// True only when the card's person picture is shown and a photo has been loaded for the
        /// current employee.
        /// </summary>
        public bool PhotoInCurentCard
        {
            get
            {
                return (PersonPictureBox.Visible && CurentPhoto != null);
            }
        }

        /// <summary>
        /// Gets the current photo.
        /// </summary>
        /// <value>
        /// The current photo.
        /// </value>
        public Image CurentPhoto { get; private set; }
        
        /// <summary>
        /// Move card to first
        /// </summary>
        public void SetFirst()
        {
            // Only disables First and Prev; the index and the displayed card stay the same.
            toolStripFirstBtn.Enabled = false;
            toolStripPrevBtn.Enabled = false;
        }

        private void chkBackSidePhoto_CheckedChanged(object sender, EventArgs e)
        {
            // Setting Checked to false raises this handler again. The condition is then false, so
            // it stops after one extra call.
            if (chkBackSidePhoto.Checked && CurentPhoto == null)
            {
                chkBackSidePhoto.Checked = false;
            }
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.Button UseCameraBtn;
        private System.Windows.Forms.Panel ToolBarPanel;
        private System.Windows.Forms.ToolStrip ButtonsToolStrip;
        private System.Windows.Forms.ToolStripButton toolStripFirstBtn;
        private System.Windows.Forms.ToolStripButton toolStripPrevBtn;
        private System.Windows.Forms.ToolStripButton toolStripNextBtn;
        private System.Windows.Forms.ToolStripButton toolStripLastBtn;
        private System.Windows.Forms.ToolTip toolTipBarcode;
        private System.Windows.Forms.ToolTip toolTipPerson;
        /// <summary>
        /// The card surface: every card field is its child. InitCard and EntityToControlsCard size
        /// it from the design.
        /// </summary>
        private System.Windows.Forms.Panel CardPanelBox;
        private BaseControlModule.TransparentTextBox CardNumberTextBox;
        private BaseControlModule.TransparentTextBox TitleTextBox;
        private BaseControlModule.TransparentTextBox DepartmentTextBox;
        private BaseControlModule.TransparentTextBox FirstNameTextBox;
        private BaseControlModule.TransparentTextBox LastNameTextBox;
        private BaseControlModule.TransparentTextBox UserNumberTextBox;
        private BaseControlModule.TransparentTextBox StaticFieldTextBox1;
        private BaseControlModule.TransparentTextBox StaticFieldTextBox2;
        private BaseControlModule.TransparentTextBox StaticFieldTextBox3;
        private BaseControlModule.TransparentTextBox StaticFieldTextBox4;
        private BaseControlModule.TransparentTextBox StaticFieldTextBox5;
        private BaseControlModule.TransparentTextBox StaticFieldTextBox6;
        private BaseControlModule.TransparentTextBox StaticFieldTextBox7;
        private BaseControlModule.TransparentTextBox StaticFieldTextBox8;
        private BaseControlModule.TransparentTextBox StaticFieldTextBox9;
        private BaseControlModule.TransparentTextBox StaticFieldTextBox10;
        private BaseControlModule.TransparentTextBox StaticFieldTextBox11;
        private BaseControlModule.TransparentTextBox StaticFieldTextBox12;
        private BaseControlModule.TransparentTextBox StaticFieldTextBox13;
        private BaseControlModule.TransparentTextBox StaticFieldTextBox14;
        private BaseControlModule.TransparentTextBox StaticFieldTextBox15;
        private BaseControlModule.TransparentTextBox StaticFieldTextBox16;
        private System.Windows.Forms.Label BarcodeTextBox;
        private System.Windows.Forms.PictureBox CompanyPictureBox16;
        /// <summary>
        /// The person photo on the card. The camera handler writes to it, and its visibility feeds
        /// PhotoInCurentCard.
        /// </summary>
        private System.Windows.Forms.PictureBox PersonPictureBox;
        private System.Windows.Forms.PictureBox CompanyPictureBox2;
        private System.Windows.Forms.PictureBox CompanyPictureBox3;
        private System.Windows.Forms.PictureBox CompanyPictureBox4;
        private System.Windows.Forms.PictureBox CompanyPictureBox5;
        private System.Windows.Forms.PictureBox CompanyPictureBox6;
        private System.Windows.Forms.PictureBox CompanyPictureBox7;
        private System.Windows.Forms.PictureBox CompanyPictureBox8;
        private System.Windows.Forms.PictureBox CompanyPictureBox9;
        private System.Windows.Forms.PictureBox CompanyPictureBox10;
        private System.Windows.Forms.PictureBox CompanyPictureBox11;
        private System.Windows.Forms.PictureBox CompanyPictureBox12;
        private System.Windows.Forms.PictureBox CompanyPictureBox13;
        private System.Windows.Forms.PictureBox CompanyPictureBox14;
        private System.Windows.Forms.PictureBox CompanyPictureBox15;
        private System.Windows.Forms.PictureBox CompanyPictureBox1;
        private System.Windows.Forms.ToolTip toolTipPicture;
        private System.Windows.Forms.CheckBox chkBackSidePhoto;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltips created with it in InitializeComponent, so they are
            // disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The base Dispose also disposes the child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintCardModule));
            this.UseCameraBtn = new System.Windows.Forms.Button();
            this.ToolBarPanel = new System.Windows.Forms.Panel();
            this.ButtonsToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripFirstBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripPrevBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripNextBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripLastBtn = new System.Windows.Forms.ToolStripButton();
            this.CardNumberTextBox = new BaseControlModule.TransparentTextBox();
            this.UserNumberTextBox = new BaseControlModule.TransparentTextBox();
            this.LastNameTextBox = new BaseControlModule.TransparentTextBox();
            this.PersonPictureBox = new System.Windows.Forms.PictureBox();
            this.TitleTextBox = new BaseControlModule.TransparentTextBox();
            this.FirstNameTextBox = new BaseControlModule.TransparentTextBox();
            this.DepartmentTextBox = new BaseControlModule.TransparentTextBox();
            this.BarcodeTextBox = new System.Windows.Forms.Label();
            this.toolTipBarcode = new System.Windows.Forms.ToolTip(this.components);
            this.CompanyPictureBox1 = new System.Windows.Forms.PictureBox();
            this.CompanyPictureBox2 = new System.Windows.Forms.PictureBox();
            this.CompanyPictureBox3 = new System.Windows.Forms.PictureBox();
            this.CompanyPictureBox4 = new System.Windows.Forms.PictureBox();
            this.CompanyPictureBox5 = new System.Windows.Forms.PictureBox();
            this.CompanyPictureBox6 = new System.Windows.Forms.PictureBox();
            this.CompanyPictureBox7 = new System.Windows.Forms.PictureBox();
            this.CompanyPictureBox8 = new System.Windows.Forms.PictureBox();
            this.CompanyPictureBox9 = new System.Windows.Forms.PictureBox();
            this.CompanyPictureBox10 = new System.Windows.Forms.PictureBox();
            this.CompanyPictureBox11 = new System.Windows.Forms.PictureBox();
            this.CompanyPictureBox12 = new System.Windows.Forms.PictureBox();
            this.CompanyPictureBox13 = new System.Windows.Forms.PictureBox();
            this.CompanyPictureBox14 = new System.Windows.Forms.PictureBox();
            this.CompanyPictureBox15 = new System.Windows.Forms.PictureBox();
            this.CompanyPictureBox16 = new System.Windows.Forms.PictureBox();
            this.toolTipPerson = new System.Windows.Forms.ToolTip(this.components);
            this.CardPanelBox = new System.Windows.Forms.Panel();
            this.StaticFieldTextBox1 = new BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox2 = new BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox3 = new BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox4 = new BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox5 = new BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox6 = new BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox7 = new BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox8 = new BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox9 = new BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox10 = new BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox11 = new BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox12 = new BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox13 = new BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox14 = new BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox15 = new BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox16 = new BaseControlModule.TransparentTextBox();
            this.toolTipPicture = new System.Windows.Forms.ToolTip(this.components);
            this.chkBackSidePhoto = new System.Windows.Forms.CheckBox();
            this.ToolBarPanel.SuspendLayout();
            this.ButtonsToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PersonPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox16)).BeginInit();
            this.CardPanelBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // UseCameraBtn
            // 
            resources.ApplyResources(this.UseCameraBtn, "UseCameraBtn");
            this.UseCameraBtn.Name = "UseCameraBtn";
            this.UseCameraBtn.UseVisualStyleBackColor = true;
            this.UseCameraBtn.Click += new System.EventHandler(this.UseCameraBtn_Click);
            // 
            // ToolBarPanel
            // 
            this.ToolBarPanel.Controls.Add(this.ButtonsToolStrip);
            resources.ApplyResources(this.ToolBarPanel, "ToolBarPanel");
            this.ToolBarPanel.Name = "ToolBarPanel";
            // 
            // ButtonsToolStrip
            // 
            this.ButtonsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripFirstBtn,
            this.toolStripPrevBtn,
            this.toolStripNextBtn,
            this.toolStripLastBtn});
            resources.ApplyResources(this.ButtonsToolStrip, "ButtonsToolStrip");
            this.ButtonsToolStrip.Name = "ButtonsToolStrip";
            // 
            // toolStripFirstBtn
            // 
            this.toolStripFirstBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripFirstBtn, "toolStripFirstBtn");
            this.toolStripFirstBtn.Name = "toolStripFirstBtn";
            this.toolStripFirstBtn.Click += new System.EventHandler(this.toolStripFirstBtn_Click);
            // 
            // toolStripPrevBtn
            // 
            this.toolStripPrevBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripPrevBtn, "toolStripPrevBtn");
            this.toolStripPrevBtn.Name = "toolStripPrevBtn";
            this.toolStripPrevBtn.Click += new System.EventHandler(this.toolStripPrevBtn_Click);
            // 
            // toolStripNextBtn
            // 
            this.toolStripNextBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripNextBtn, "toolStripNextBtn");
            this.toolStripNextBtn.Name = "toolStripNextBtn";
            this.toolStripNextBtn.Click += new System.EventHandler(this.toolStripNextBtn_Click);
            // 
            // toolStripLastBtn
            // 
            this.toolStripLastBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripLastBtn, "toolStripLastBtn");
            this.toolStripLastBtn.Name = "toolStripLastBtn";
            this.toolStripLastBtn.Click += new System.EventHandler(this.toolStripLastBtn_Click);
            // 
            // CardNumberTextBox
            // 
            this.CardNumberTextBox.BackAlpha = ((byte)(10));
            this.CardNumberTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.CardNumberTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.CardNumberTextBox, "CardNumberTextBox");
            this.CardNumberTextBox.Name = "CardNumberTextBox";
            this.CardNumberTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.CardNumberTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.CardNumberTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CardNumberTextBox.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CardNumberTextBox.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CardNumberTextBox.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.CardNumberTextBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CardNumberTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // UserNumberTextBox
            // 
            this.UserNumberTextBox.BackAlpha = ((byte)(10));
            this.UserNumberTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.UserNumberTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.UserNumberTextBox, "UserNumberTextBox");
            this.UserNumberTextBox.Name = "UserNumberTextBox";
            this.UserNumberTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.UserNumberTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.UserNumberTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.UserNumberTextBox.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.UserNumberTextBox.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.UserNumberTextBox.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.UserNumberTextBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.UserNumberTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // LastNameTextBox
            // 
            this.LastNameTextBox.BackAlpha = ((byte)(10));
            this.LastNameTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.LastNameTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.LastNameTextBox, "LastNameTextBox");
            this.LastNameTextBox.Name = "LastNameTextBox";
            this.LastNameTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.LastNameTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.LastNameTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.LastNameTextBox.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.LastNameTextBox.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.LastNameTextBox.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.LastNameTextBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.LastNameTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // PersonPictureBox
            // 
            this.PersonPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PersonPictureBox.Image = global::Brarenix.Musketeer.Client.Properties.Resources.imgPerson;
            resources.ApplyResources(this.PersonPictureBox, "PersonPictureBox");
            this.PersonPictureBox.Name = "PersonPictureBox";
            this.PersonPictureBox.TabStop = false;
            this.toolTipPerson.SetToolTip(this.PersonPictureBox, resources.GetString("PersonPictureBox.ToolTip"));
            this.PersonPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.PersonPictureBox.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.PersonPictureBox.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.PersonPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.PersonPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // TitleTextBox
            // 
            this.TitleTextBox.BackAlpha = ((byte)(10));
            this.TitleTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.TitleTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.TitleTextBox, "TitleTextBox");
            this.TitleTextBox.Name = "TitleTextBox";
            this.TitleTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.TitleTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.TitleTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.TitleTextBox.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.TitleTextBox.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.TitleTextBox.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.TitleTextBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.TitleTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // FirstNameTextBox
            // 
            this.FirstNameTextBox.BackAlpha = ((byte)(10));
            this.FirstNameTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.FirstNameTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.FirstNameTextBox, "FirstNameTextBox");
            this.FirstNameTextBox.Name = "FirstNameTextBox";
            this.FirstNameTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.FirstNameTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.FirstNameTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.FirstNameTextBox.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.FirstNameTextBox.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.FirstNameTextBox.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.FirstNameTextBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.FirstNameTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // DepartmentTextBox
            // 
            this.DepartmentTextBox.BackAlpha = ((byte)(10));
            this.DepartmentTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.DepartmentTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.DepartmentTextBox, "DepartmentTextBox");
            this.DepartmentTextBox.Name = "DepartmentTextBox";
            this.DepartmentTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.DepartmentTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.DepartmentTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.DepartmentTextBox.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.DepartmentTextBox.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.DepartmentTextBox.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.DepartmentTextBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.DepartmentTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // BarcodeTextBox
            // 
            this.BarcodeTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.BarcodeTextBox, "BarcodeTextBox");
            this.BarcodeTextBox.Name = "BarcodeTextBox";
            this.toolTipBarcode.SetToolTip(this.BarcodeTextBox, resources.GetString("BarcodeTextBox.ToolTip"));
            this.BarcodeTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.BarcodeTextBox.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.BarcodeTextBox.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.BarcodeTextBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.BarcodeTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // toolTipBarcode
            // 
            this.toolTipBarcode.AutoPopDelay = 5000;
            this.toolTipBarcode.InitialDelay = 100;
            this.toolTipBarcode.ReshowDelay = 100;
            // 
            // CompanyPictureBox1
            // 
            this.CompanyPictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CompanyPictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox1.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox1, "CompanyPictureBox1");
            this.CompanyPictureBox1.Name = "CompanyPictureBox1";
            this.CompanyPictureBox1.TabStop = false;
            this.toolTipPicture.SetToolTip(this.CompanyPictureBox1, resources.GetString("CompanyPictureBox1.ToolTip"));
            this.toolTipBarcode.SetToolTip(this.CompanyPictureBox1, resources.GetString("CompanyPictureBox1.ToolTip1"));
            this.CompanyPictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox1.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox1.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox2
            // 
            this.CompanyPictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CompanyPictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox2.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox2, "CompanyPictureBox2");
            this.CompanyPictureBox2.Name = "CompanyPictureBox2";
            this.CompanyPictureBox2.TabStop = false;
            this.toolTipPicture.SetToolTip(this.CompanyPictureBox2, resources.GetString("CompanyPictureBox2.ToolTip"));
            this.toolTipBarcode.SetToolTip(this.CompanyPictureBox2, resources.GetString("CompanyPictureBox2.ToolTip1"));
            this.CompanyPictureBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox2.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox2.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox3
            // 
            this.CompanyPictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CompanyPictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox3.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox3, "CompanyPictureBox3");
            this.CompanyPictureBox3.Name = "CompanyPictureBox3";
            this.CompanyPictureBox3.TabStop = false;
            this.toolTipPicture.SetToolTip(this.CompanyPictureBox3, resources.GetString("CompanyPictureBox3.ToolTip"));
            this.toolTipBarcode.SetToolTip(this.CompanyPictureBox3, resources.GetString("CompanyPictureBox3.ToolTip1"));
            this.CompanyPictureBox3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox3.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox3.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox4
            // 
            this.CompanyPictureBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CompanyPictureBox4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox4.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox4, "CompanyPictureBox4");
            this.CompanyPictureBox4.Name = "CompanyPictureBox4";
            this.CompanyPictureBox4.TabStop = false;
            this.toolTipPicture.SetToolTip(this.CompanyPictureBox4, resources.GetString("CompanyPictureBox4.ToolTip"));
            this.toolTipBarcode.SetToolTip(this.CompanyPictureBox4, resources.GetString("CompanyPictureBox4.ToolTip1"));
            this.CompanyPictureBox4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox4.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox4.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox5
            // 
            this.CompanyPictureBox5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CompanyPictureBox5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox5.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox5, "CompanyPictureBox5");
            this.CompanyPictureBox5.Name = "CompanyPictureBox5";
            this.CompanyPictureBox5.TabStop = false;
            this.toolTipPicture.SetToolTip(this.CompanyPictureBox5, resources.GetString("CompanyPictureBox5.ToolTip"));
            this.toolTipBarcode.SetToolTip(this.CompanyPictureBox5, resources.GetString("CompanyPictureBox5.ToolTip1"));
            this.CompanyPictureBox5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox5.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox5.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox6
            // 
            this.CompanyPictureBox6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CompanyPictureBox6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox6.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox6, "CompanyPictureBox6");
            this.CompanyPictureBox6.Name = "CompanyPictureBox6";
            this.CompanyPictureBox6.TabStop = false;
            this.toolTipPicture.SetToolTip(this.CompanyPictureBox6, resources.GetString("CompanyPictureBox6.ToolTip"));
            this.toolTipBarcode.SetToolTip(this.CompanyPictureBox6, resources.GetString("CompanyPictureBox6.ToolTip1"));
            this.CompanyPictureBox6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox6.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox6.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox6.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox7
            // 
            this.CompanyPictureBox7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CompanyPictureBox7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox7.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox7, "CompanyPictureBox7");
            this.CompanyPictureBox7.Name = "CompanyPictureBox7";
            this.CompanyPictureBox7.TabStop = false;
            this.toolTipPicture.SetToolTip(this.CompanyPictureBox7, resources.GetString("CompanyPictureBox7.ToolTip"));
            this.toolTipBarcode.SetToolTip(this.CompanyPictureBox7, resources.GetString("CompanyPictureBox7.ToolTip1"));
            this.CompanyPictureBox7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox7.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox7.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox7.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox8
            // 
            this.CompanyPictureBox8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CompanyPictureBox8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox8.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox8, "CompanyPictureBox8");
            this.CompanyPictureBox8.Name = "CompanyPictureBox8";
            this.CompanyPictureBox8.TabStop = false;
            this.toolTipPicture.SetToolTip(this.CompanyPictureBox8, resources.GetString("CompanyPictureBox8.ToolTip"));
            this.toolTipBarcode.SetToolTip(this.CompanyPictureBox8, resources.GetString("CompanyPictureBox8.ToolTip1"));
            this.CompanyPictureBox8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox8.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox8.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox8.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox9
            // 
            this.CompanyPictureBox9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CompanyPictureBox9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox9.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox9, "CompanyPictureBox9");
            this.CompanyPictureBox9.Name = "CompanyPictureBox9";
            this.CompanyPictureBox9.TabStop = false;
            this.toolTipPicture.SetToolTip(this.CompanyPictureBox9, resources.GetString("CompanyPictureBox9.ToolTip"));
            this.toolTipBarcode.SetToolTip(this.CompanyPictureBox9, resources.GetString("CompanyPictureBox9.ToolTip1"));
            this.CompanyPictureBox9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox9.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox9.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox9.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox10
            // 
            this.CompanyPictureBox10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CompanyPictureBox10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox10.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox10, "CompanyPictureBox10");
            this.CompanyPictureBox10.Name = "CompanyPictureBox10";
            this.CompanyPictureBox10.TabStop = false;
            this.toolTipPicture.SetToolTip(this.CompanyPictureBox10, resources.GetString("CompanyPictureBox10.ToolTip"));
            this.toolTipBarcode.SetToolTip(this.CompanyPictureBox10, resources.GetString("CompanyPictureBox10.ToolTip1"));
            this.CompanyPictureBox10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox10.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox10.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox10.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox10.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox11
            // 
            this.CompanyPictureBox11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CompanyPictureBox11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox11.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox11, "CompanyPictureBox11");
            this.CompanyPictureBox11.Name = "CompanyPictureBox11";
            this.CompanyPictureBox11.TabStop = false;
            this.toolTipPicture.SetToolTip(this.CompanyPictureBox11, resources.GetString("CompanyPictureBox11.ToolTip"));
            this.toolTipBarcode.SetToolTip(this.CompanyPictureBox11, resources.GetString("CompanyPictureBox11.ToolTip1"));
            this.CompanyPictureBox11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox11.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox11.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox11.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox12
            // 
            this.CompanyPictureBox12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CompanyPictureBox12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox12.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox12, "CompanyPictureBox12");
            this.CompanyPictureBox12.Name = "CompanyPictureBox12";
            this.CompanyPictureBox12.TabStop = false;
            this.toolTipPicture.SetToolTip(this.CompanyPictureBox12, resources.GetString("CompanyPictureBox12.ToolTip"));
            this.toolTipBarcode.SetToolTip(this.CompanyPictureBox12, resources.GetString("CompanyPictureBox12.ToolTip1"));
            this.CompanyPictureBox12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox12.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox12.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox12.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox13
            // 
            this.CompanyPictureBox13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CompanyPictureBox13.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox13.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox13, "CompanyPictureBox13");
            this.CompanyPictureBox13.Name = "CompanyPictureBox13";
            this.CompanyPictureBox13.TabStop = false;
            this.toolTipPicture.SetToolTip(this.CompanyPictureBox13, resources.GetString("CompanyPictureBox13.ToolTip"));
            this.toolTipBarcode.SetToolTip(this.CompanyPictureBox13, resources.GetString("CompanyPictureBox13.ToolTip1"));
            this.CompanyPictureBox13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox13.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox13.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox13.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox13.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox14
            // 
            this.CompanyPictureBox14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CompanyPictureBox14.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox14.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox14, "CompanyPictureBox14");
            this.CompanyPictureBox14.Name = "CompanyPictureBox14";
            this.CompanyPictureBox14.TabStop = false;
            this.toolTipPicture.SetToolTip(this.CompanyPictureBox14, resources.GetString("CompanyPictureBox14.ToolTip"));
            this.toolTipBarcode.SetToolTip(this.CompanyPictureBox14, resources.GetString("CompanyPictureBox14.ToolTip1"));
            this.CompanyPictureBox14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox14.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox14.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox14.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox14.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox15
            // 
            this.CompanyPictureBox15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CompanyPictureBox15.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox15.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox15, "CompanyPictureBox15");
            this.CompanyPictureBox15.Name = "CompanyPictureBox15";
            this.CompanyPictureBox15.TabStop = false;
            this.toolTipPicture.SetToolTip(this.CompanyPictureBox15, resources.GetString("CompanyPictureBox15.ToolTip"));
            this.toolTipBarcode.SetToolTip(this.CompanyPictureBox15, resources.GetString("CompanyPictureBox15.ToolTip1"));
            this.CompanyPictureBox15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox15.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox15.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox15.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox15.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox16
            // 
            this.CompanyPictureBox16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CompanyPictureBox16.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox16.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox16, "CompanyPictureBox16");
            this.CompanyPictureBox16.Name = "CompanyPictureBox16";
            this.CompanyPictureBox16.TabStop = false;
            this.toolTipPicture.SetToolTip(this.CompanyPictureBox16, resources.GetString("CompanyPictureBox16.ToolTip"));
            this.toolTipBarcode.SetToolTip(this.CompanyPictureBox16, resources.GetString("CompanyPictureBox16.ToolTip1"));
            this.CompanyPictureBox16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox16.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox16.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox16.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox16.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CardPanelBox
            // 
            resources.ApplyResources(this.CardPanelBox, "CardPanelBox");
            this.CardPanelBox.Controls.Add(this.CompanyPictureBox1);
            this.CardPanelBox.Controls.Add(this.CompanyPictureBox2);
            this.CardPanelBox.Controls.Add(this.CompanyPictureBox3);
            this.CardPanelBox.Controls.Add(this.CompanyPictureBox4);
            this.CardPanelBox.Controls.Add(this.CompanyPictureBox5);
            this.CardPanelBox.Controls.Add(this.CompanyPictureBox6);
            this.CardPanelBox.Controls.Add(this.CompanyPictureBox7);
            this.CardPanelBox.Controls.Add(this.CompanyPictureBox8);
            this.CardPanelBox.Controls.Add(this.CompanyPictureBox9);
            this.CardPanelBox.Controls.Add(this.CompanyPictureBox10);
            this.CardPanelBox.Controls.Add(this.CompanyPictureBox11);
            this.CardPanelBox.Controls.Add(this.CompanyPictureBox12);
            this.CardPanelBox.Controls.Add(this.CompanyPictureBox13);
            this.CardPanelBox.Controls.Add(this.CompanyPictureBox14);
            this.CardPanelBox.Controls.Add(this.CompanyPictureBox15);
            this.CardPanelBox.Controls.Add(this.StaticFieldTextBox1);
            this.CardPanelBox.Controls.Add(this.StaticFieldTextBox2);
            this.CardPanelBox.Controls.Add(this.StaticFieldTextBox3);
            this.CardPanelBox.Controls.Add(this.StaticFieldTextBox4);
            this.CardPanelBox.Controls.Add(this.StaticFieldTextBox5);
            this.CardPanelBox.Controls.Add(this.StaticFieldTextBox6);
            this.CardPanelBox.Controls.Add(this.StaticFieldTextBox7);
            this.CardPanelBox.Controls.Add(this.StaticFieldTextBox8);
            this.CardPanelBox.Controls.Add(this.StaticFieldTextBox9);
            this.CardPanelBox.Controls.Add(this.StaticFieldTextBox10);
            this.CardPanelBox.Controls.Add(this.StaticFieldTextBox11);
            this.CardPanelBox.Controls.Add(this.StaticFieldTextBox12);
            this.CardPanelBox.Controls.Add(this.StaticFieldTextBox13);
            this.CardPanelBox.Controls.Add(this.StaticFieldTextBox14);
            this.CardPanelBox.Controls.Add(this.StaticFieldTextBox15);
            this.CardPanelBox.Controls.Add(this.BarcodeTextBox);
            this.CardPanelBox.Controls.Add(this.CompanyPictureBox16);
            this.CardPanelBox.Controls.Add(this.StaticFieldTextBox16);
            this.CardPanelBox.Controls.Add(this.PersonPictureBox);
            this.CardPanelBox.Controls.Add(this.CardNumberTextBox);
            this.CardPanelBox.Controls.Add(this.TitleTextBox);
            this.CardPanelBox.Controls.Add(this.DepartmentTextBox);
            this.CardPanelBox.Controls.Add(this.FirstNameTextBox);
            this.CardPanelBox.Controls.Add(this.LastNameTextBox);
            this.CardPanelBox.Controls.Add(this.UserNumberTextBox);
            this.CardPanelBox.Name = "CardPanelBox";
            this.CardPanelBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            // 
            // StaticFieldTextBox1
            // 
            this.StaticFieldTextBox1.BackAlpha = ((byte)(10));
            this.StaticFieldTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.StaticFieldTextBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox1, "StaticFieldTextBox1");
            this.StaticFieldTextBox1.Name = "StaticFieldTextBox1";
            this.StaticFieldTextBox1.ReadOnly = true;
            this.StaticFieldTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox1.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox1.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox1.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.StaticFieldTextBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox2
            // 
            this.StaticFieldTextBox2.BackAlpha = ((byte)(10));
            this.StaticFieldTextBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.StaticFieldTextBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox2, "StaticFieldTextBox2");
            this.StaticFieldTextBox2.Name = "StaticFieldTextBox2";
            this.StaticFieldTextBox2.ReadOnly = true;
            this.StaticFieldTextBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox2.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox2.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox2.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.StaticFieldTextBox2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox3
            // 
            this.StaticFieldTextBox3.BackAlpha = ((byte)(10));
            this.StaticFieldTextBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.StaticFieldTextBox3.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox3, "StaticFieldTextBox3");
            this.StaticFieldTextBox3.Name = "StaticFieldTextBox3";
            this.StaticFieldTextBox3.ReadOnly = true;
            this.StaticFieldTextBox3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox3.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox3.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox3.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.StaticFieldTextBox3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox4
            // 
            this.StaticFieldTextBox4.BackAlpha = ((byte)(10));
            this.StaticFieldTextBox4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.StaticFieldTextBox4.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox4, "StaticFieldTextBox4");
            this.StaticFieldTextBox4.Name = "StaticFieldTextBox4";
            this.StaticFieldTextBox4.ReadOnly = true;
            this.StaticFieldTextBox4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox4.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox4.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox4.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.StaticFieldTextBox4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox5
            // 
            this.StaticFieldTextBox5.BackAlpha = ((byte)(10));
            this.StaticFieldTextBox5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.StaticFieldTextBox5.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox5, "StaticFieldTextBox5");
            this.StaticFieldTextBox5.Name = "StaticFieldTextBox5";
            this.StaticFieldTextBox5.ReadOnly = true;
            this.StaticFieldTextBox5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox5.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox5.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox5.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox5.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.StaticFieldTextBox5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox6
            // 
            this.StaticFieldTextBox6.BackAlpha = ((byte)(10));
            this.StaticFieldTextBox6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.StaticFieldTextBox6.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox6, "StaticFieldTextBox6");
            this.StaticFieldTextBox6.Name = "StaticFieldTextBox6";
            this.StaticFieldTextBox6.ReadOnly = true;
            this.StaticFieldTextBox6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox6.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox6.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox6.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox6.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.StaticFieldTextBox6.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox7
            // 
            this.StaticFieldTextBox7.BackAlpha = ((byte)(10));
            this.StaticFieldTextBox7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.StaticFieldTextBox7.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox7, "StaticFieldTextBox7");
            this.StaticFieldTextBox7.Name = "StaticFieldTextBox7";
            this.StaticFieldTextBox7.ReadOnly = true;
            this.StaticFieldTextBox7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox7.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox7.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox7.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox7.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.StaticFieldTextBox7.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox8
            // 
            this.StaticFieldTextBox8.BackAlpha = ((byte)(10));
            this.StaticFieldTextBox8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.StaticFieldTextBox8.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox8, "StaticFieldTextBox8");
            this.StaticFieldTextBox8.Name = "StaticFieldTextBox8";
            this.StaticFieldTextBox8.ReadOnly = true;
            this.StaticFieldTextBox8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox8.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox8.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox8.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox8.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.StaticFieldTextBox8.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox9
            // 
            this.StaticFieldTextBox9.BackAlpha = ((byte)(10));
            this.StaticFieldTextBox9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.StaticFieldTextBox9.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox9, "StaticFieldTextBox9");
            this.StaticFieldTextBox9.Name = "StaticFieldTextBox9";
            this.StaticFieldTextBox9.ReadOnly = true;
            this.StaticFieldTextBox9.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox9.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox9.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox9.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox9.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.StaticFieldTextBox9.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox10
            // 
            this.StaticFieldTextBox10.BackAlpha = ((byte)(10));
            this.StaticFieldTextBox10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.StaticFieldTextBox10.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox10, "StaticFieldTextBox10");
            this.StaticFieldTextBox10.Name = "StaticFieldTextBox10";
            this.StaticFieldTextBox10.ReadOnly = true;
            this.StaticFieldTextBox10.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox10.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox10.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox10.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox10.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.StaticFieldTextBox10.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox10.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox11
            // 
            this.StaticFieldTextBox11.BackAlpha = ((byte)(10));
            this.StaticFieldTextBox11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.StaticFieldTextBox11.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox11, "StaticFieldTextBox11");
            this.StaticFieldTextBox11.Name = "StaticFieldTextBox11";
            this.StaticFieldTextBox11.ReadOnly = true;
            this.StaticFieldTextBox11.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox11.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox11.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox11.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.StaticFieldTextBox11.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox12
            // 
            this.StaticFieldTextBox12.BackAlpha = ((byte)(10));
            this.StaticFieldTextBox12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.StaticFieldTextBox12.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox12, "StaticFieldTextBox12");
            this.StaticFieldTextBox12.Name = "StaticFieldTextBox12";
            this.StaticFieldTextBox12.ReadOnly = true;
            this.StaticFieldTextBox12.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox12.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox12.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox12.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.StaticFieldTextBox12.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox13
            // 
            this.StaticFieldTextBox13.BackAlpha = ((byte)(10));
            this.StaticFieldTextBox13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.StaticFieldTextBox13.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox13, "StaticFieldTextBox13");
            this.StaticFieldTextBox13.Name = "StaticFieldTextBox13";
            this.StaticFieldTextBox13.ReadOnly = true;
            this.StaticFieldTextBox13.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox13.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox13.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox13.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox13.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.StaticFieldTextBox13.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox13.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox14
            // 
            this.StaticFieldTextBox14.BackAlpha = ((byte)(10));
            this.StaticFieldTextBox14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            resources.ApplyResources(this.StaticFieldTextBox14, "StaticFieldTextBox14");
            this.StaticFieldTextBox14.Name = "StaticFieldTextBox14";
            this.StaticFieldTextBox14.ReadOnly = true;
            this.StaticFieldTextBox14.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox14.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox14.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox14.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox14.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.StaticFieldTextBox14.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox14.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox15
            // 
            this.StaticFieldTextBox15.BackAlpha = ((byte)(10));
            this.StaticFieldTextBox15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.StaticFieldTextBox15.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox15, "StaticFieldTextBox15");
            this.StaticFieldTextBox15.Name = "StaticFieldTextBox15";
            this.StaticFieldTextBox15.ReadOnly = true;
            this.StaticFieldTextBox15.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox15.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox15.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox15.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox15.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.StaticFieldTextBox15.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox15.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox16
            // 
            this.StaticFieldTextBox16.BackAlpha = ((byte)(10));
            this.StaticFieldTextBox16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.StaticFieldTextBox16.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox16, "StaticFieldTextBox16");
            this.StaticFieldTextBox16.Name = "StaticFieldTextBox16";
            this.StaticFieldTextBox16.ReadOnly = true;
            this.StaticFieldTextBox16.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox16.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox16.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox16.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox16.MouseHover += new System.EventHandler(this.OnControlMouseHover);
            this.StaticFieldTextBox16.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox16.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // chkBackSidePhoto
            // 
            resources.ApplyResources(this.chkBackSidePhoto, "chkBackSidePhoto");
            this.chkBackSidePhoto.Name = "chkBackSidePhoto";
            this.chkBackSidePhoto.UseVisualStyleBackColor = true;
            this.chkBackSidePhoto.CheckedChanged += new System.EventHandler(this.chkBackSidePhoto_CheckedChanged);
            // 
            // PrintCardModule
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.chkBackSidePhoto);
            this.Controls.Add(this.CardPanelBox);
            this.Controls.Add(this.ToolBarPanel);
            this.Controls.Add(this.UseCameraBtn);
            this.Name = "PrintCardModule";
            this.ToolBarPanel.ResumeLayout(false);
            this.ToolBarPanel.PerformLayout();
            this.ButtonsToolStrip.ResumeLayout(false);
            this.ButtonsToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PersonPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyPictureBox16)).EndInit();
            this.CardPanelBox.ResumeLayout(false);
            this.CardPanelBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows Form Designer generated code
    }
}
