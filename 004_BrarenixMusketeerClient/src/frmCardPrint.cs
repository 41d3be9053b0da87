/*
 * A Windows Forms dialog in which the user picks a card design and employees who hold cards, then
 * previews or prints one page per card. The constructor loads designs and employees through server
 * requests, fills the combo and the selection list, and hooks the PrintDocument events. Changing
 * the design or the employee selection updates infDesign and re-evaluates whether Print and
 * Preview are enabled. Both buttons flatten the selected employees' cards into _cards. OnPrintPage
 * then walks that array with iPtr, which OnBeginPrint resets, and draws each card through DrawCard
 * and DrawString, scaled from design units to the printable area.
 */
namespace Brarenix.Musketeer.Client
{
    #region Using Directives

    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    using Brarenix.Musketeer.Shared;
    using Brarenix.Musketeer.Shared.ACEntities;
    using Brarenix.Musketeer.Shared.RILShared;
    #endregion

    /// <summary>
    /// Dialog form holding the selected design, the loaded designs and employees, and the card
    /// array and cursor shared by the print handlers.
    /// </summary>
    public class frmCardPrint : LocalizableForm
    {
        #region Private Members

        /// <summary>
        /// printer document
        /// </summary>
        private readonly PrintDocument docPrint;
        /// <summary>
        /// Selected design
        /// </summary>
        private CardClubDesignInfo infDesign;
        /// <summary>
        /// all designs
        /// </summary>
        private readonly CardClubDesignInfo[] _designs;
        /// <summary>
        /// all users
        /// </summary>
        private readonly EmployeeInfo[] _employees;
        /// <summary>
        /// to print list of cards
        /// </summary>
        private CardInfo[] _cards;

        /// <summary>
        /// pointer to array of cards to print
        /// </summary>
        private int iPtr;

        #endregion

        #region ctor & dtor
        /// <summary>
        /// Initializes a new instance of the frmCardPrint class.
        /// </summary>
        public frmCardPrint()
        {
            // Must run first, because the lines below fill cmbCardDesign and lstUsers, which it
            // creates.
            InitializeComponent();

            // The design handler indexes _designs by the combo's SelectedIndex, so this array's
            // order has to match the order in which the combo is filled.
            _designs = frmServerRequest.CardClubDesigns_GetCardClubDesign();
            MainGuiHelper.CompositeStringsToCombo(cmbCardDesign, MainHelper.BindToEntity(_designs.Cast<BaseEntityInfo>().ToArray(), "tDesc", "ID"), null);


            // Only employees with at least one card are kept; OnPrintPage looks up each printed
            // card's owner in this array by card.IdEmpNum.
            _employees = (frmServerRequest.Employees_GetEmployees()).Where(emp => emp.UserCards != null && emp.UserCards.Count > 0).ToArray();
            lstUsers.FillAvailableList(_employees);
            // set printing document
            docPrint = new PrintDocument();
            // PrintPage draws one card per call, and BeginPrint rewinds the card cursor before
            // each print or preview run.
            docPrint.PrintPage += OnPrintPage;
            docPrint.BeginPrint += OnBeginPrint;
            // The margins are also cleared again on every page in OnPrintPage.
            docPrint.PrinterSettings.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets card design
        /// </summary>
        public CardClubDesignInfo CardDesign
        {
            get { return infDesign; }
            // Setting SelectedIndex raises SelectedIndexChanged when the index actually changes,
            // and that handler assigns infDesign; value must not be null because its ID is read.
            set { cmbCardDesign.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbCardDesign, value.ID); }
        }

        /// <summary>
        /// Gets or sets card design id
        /// </summary>
        public int CardDesignId
        {
            // Reads infDesign directly, so it requires a design to be selected first.
            get { return infDesign.ID; }
            set { cmbCardDesign.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbCardDesign, value); }
        }

        /// <summary>
        /// Gets or sets user list (employees)
        /// </summary>
        public EmployeeInfo[] SelectedEmployees
        {
            get
            {
                // Returns the employees currently in the list's selected side, as EmployeeInfo
                // instances.
                return lstUsers.SelectedItems.Cast<EmployeeInfo>().ToArray();
            }
            set
            {
                // A null value leaves both lists untouched.
                if (value != null)
                {
                    // Restricts the available side to loaded employees whose ID also appears in
                    // value; employees not loaded in _employees are dropped here.
                    lstUsers.FillAvailableList((_employees.Where(emp => value.Any(i => i.ID == emp.ID)).ToArray()));
                    lstUsers.FillSelectedList(value);
                    // Called by hand so Print and Preview become enabled when the new selection is
                    // non-empty and a design is set.
                    lstUsers_OnSelectionChanged(this, new EventArgs());
                }
            }
        }
        #endregion

        #region Public Methods
        #endregion

        #region Private Methods

        /// <summary>
        /// Called when card design is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbCardDesign_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty combo or a cleared selection (index -1) leaves no design, which disables
            // both buttons below.
            if (cmbCardDesign.Items.Count > 0 && cmbCardDesign.SelectedIndex >= 0)
            {
                infDesign = _designs[cmbCardDesign.SelectedIndex];
            }
            else
            {
                infDesign = null;
            }
            // Re-checks the buttons, since their state depends on the design as well as on the
            // selection.
            lstUsers_OnSelectionChanged(this, new EventArgs());
        }

        /// <summary>
        /// called when employee selection is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstUsers_OnSelectionChanged(object sender, EventArgs e)
        {
            // Printing needs both a design and at least one selected employee.
            bool bValid = infDesign != null && lstUsers.SelectedItems.Count > 0;
            btnPreview.Enabled = bValid;
            btnPrint.Enabled = bValid;
        }

        /// <summary>
        /// print button is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Rebuilds the card list from the current selection, one entry per card; an employee
            // with two cards yields two pages.
            iPtr = 0;
            _cards = lstUsers.SelectedItems.Cast<EmployeeInfo>().SelectMany(emp => emp.UserCards).ToArray();
            // ToPage is the number of cards, so page N of the job is card N.
            docPrint.DefaultPageSettings.PrinterSettings.ToPage = _cards.Length;

            PrintDialog printDlg = new PrintDialog { Document = docPrint };
            // Page ranges, the current page, selections and print-to-file are turned off, so the
            // dialog always prints the whole card list.
            printDlg.AllowSomePages = false;
            printDlg.AllowCurrentPage = false;
            printDlg.AllowPrintToFile = false;
            printDlg.AllowSelection = false;
            if (printDlg.ShowDialog() == DialogResult.OK)
            {
                // Print raises BeginPrint, which resets iPtr, and then PrintPage once per card.
                docPrint.Print();
            }
        }

        /// <summary>
        /// preview button is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            // Same card list setup as btnPrint_Click; the preview renders through the same
            // PrintPage handler.
            iPtr = 0;
            _cards = lstUsers.SelectedItems.Cast<EmployeeInfo>().SelectMany(emp => emp.UserCards).ToArray();
            docPrint.DefaultPageSettings.PrinterSettings.ToPage = _cards.Length;

            PrintPreviewDialog previewDlg = new PrintPreviewDialog { Document = docPrint };
            previewDlg.PrintPreviewControl.AutoZoom = true;
            // Opens at 100% scale.
            previewDlg.PrintPreviewControl.Zoom = 1;
            previewDlg.WindowState = FormWindowState.Maximized;
            previewDlg.ShowDialog(this);
        }

        /// <summary>
        /// Called when print page event occurs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                e.PageSettings.Margins = new Margins(0, 0, 0, 0);

                // calculate area 
                RectangleF rect;
                Double dx, dy;
                // PrintableArea is in hundredths of an inch; rect always starts at 0,0 and uses
                // only its size.
                RectangleF prnRect = e.PageSettings.PrintableArea;
                if (infDesign.eOrientation == eCardDesignOrientation.Portrait)
                {
                    // we need to rotate all 
                    rect = new RectangleF(0, 0, prnRect.Height, prnRect.Width);
                    float rotX = rect.Width / 2;
                    float rotY = rect.Height / 2;
                    // With the default prepend order, a point is shifted by (-550,-425), rotated
                    // 90 degrees, then shifted by (425,550). The rect centre (550,425) therefore
                    // lands on the page centre (425,550), turned a quarter turn.
                    g.TranslateTransform(rotY, rotX);
                    g.RotateTransform(90);
                    g.TranslateTransform(-rotX, -rotY);
                    // Scale factors convert design units to page units. For example, rect.Width
                    // 1100 over dWidth 88 gives dx 12.5.
                    dy = rect.Height / infDesign.dHeight;
                    dx = rect.Width / infDesign.dWidth;
                }
                else
                {
                    rect = new RectangleF(0, 0, prnRect.Width, prnRect.Height);
                    // In landscape, dy uses the design's dWidth and dx uses its dHeight.
                    dy = rect.Height / infDesign.dWidth;
                    dx = rect.Width / infDesign.dHeight;
                }

                // When no card remains, the page is cancelled instead of drawn.
                if (iPtr >= _cards.Length)
                {
                    e.Cancel = true;
                    return;
                }

                // get card and employee
                CardInfo card = _cards[iPtr];
                // First throws if the card's owner is not in _employees. The catch below logs the
                // error, and because HasMorePages stays false, the job ends there.
                EmployeeInfo emp = _employees.First(x => x.ID == card.IdEmpNum);
                DrawCard(g, rect, dx, dy, card, emp);

                // increment card pointer
                iPtr++;
                // With 3 cards, iPtr goes 0 to 1 and 1 to 2 with more pages requested; 2 to 3 ends
                // the job.
                if (iPtr < _cards.Length)
                {
                    e.HasMorePages = true;
                }
            }
            catch (Exception exc)
            {
                // Any drawing error is logged and the current page ends without further pages.
                exc.ErrorLog(true);
            }
        }

        /// <summary>
        /// Called when begin print event occurs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBeginPrint(object sender, PrintEventArgs e)
        {
            // Each run of the document starts again at the first card, for example when a preview
            // is followed by printing.
            iPtr = 0;
        }

        /// <summary>
        /// Draw a card on page
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        /// <param name="card"></param>
        /// <param name="user"></param>
        private void DrawCard(Graphics g, RectangleF rect, Double dx, Double dy, CardInfo card, EmployeeInfo user)
        {
            // High-quality modes apply to all fills, images and text drawn below.
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            CardDesignFieldInfo[] fields = infDesign.cardDesignFieldInfos;
            ImageConverter conv = new ImageConverter();

            #region Draw Background

            Pen borderPen;
            // Every background type other than Image is treated as a colour fill.
            switch (infDesign.eBackgroud)
            {
                default:
                    {
                        // A colour equal to the system Control colour leaves the background
                        // unpainted.
                        if (infDesign.cColor != Color.FromKnownColor(KnownColor.Control))
                        {
                            var backBrush = new SolidBrush(infDesign.cColor);
                            g.FillRectangle(backBrush, rect);
                        }
                        break;
                    }
                case eCardDesignBackgroud.Image:
                    {
                        if (infDesign.imgBytes != null && infDesign.imgBytes.Length > 0)
                        {
                            // The stored bytes are decoded through ImageConverter and stretched
                            // over the whole card rectangle.
                            var img = (Image)conv.ConvertFrom(infDesign.imgBytes);
                            if (img != null)
                            {
                                g.DrawImage(img, rect);
                            }
                        }
                        break;
                    }
            }

            #endregion

            // One black pen is shared by all field borders.
            borderPen = new Pen(Color.Black);

            // Fields are drawn in array order, so later fields paint over earlier ones.
            foreach (CardDesignFieldInfo fld in fields)
            {
                #region Draw Fields

                // set field rect
                RectangleF recfld = new RectangleF(
                    (int)(fld.dLeft * dx),
                    (int)(fld.dTop * dy),
                    (int)(fld.dWidth * dx),
                    (int)(fld.dHeight * dy)
                );

                // set field colors
                SolidBrush forebrush = new SolidBrush(fld.cForegroundColor);

                // draw background
                if (fld.cBackgroundColor != Color.Transparent)
                {
                    Brush backbrush = new SolidBrush(fld.cBackgroundColor);
                    g.FillRectangle(backbrush, recfld);
                }

                // draw border
                if (fld.bBorder)
                {
                    g.DrawRectangle(borderPen, recfld.X, recfld.Y, recfld.Width, recfld.Height);
                }

                // determine type
                string strval = String.Empty;
                // Employee- and card-bound subtypes supply their own text. Any other subtype shows
                // the static text only for Field-type entries and otherwise draws no text.
                switch (fld.eSubType)
                {
                    case eCardDesignSubType.Department:
                        strval = user.UserDepartment.tDesc;
                        break;
                    case eCardDesignSubType.FirstName:
                        strval = user.tFirstName;
                        break;
                    case eCardDesignSubType.LastName:
                        strval = user.tLastName;
                        break;
                    case eCardDesignSubType.CardCode:
                        strval = card.TranslateCardCode();
                        break;
                    case eCardDesignSubType.CompanyNumber:
                        strval = user.EmpNumCompany.ToString(CultureInfo.InvariantCulture);
                        break;
                    case eCardDesignSubType.Position:
                        strval = user.tPosition;
                        break;
                    default:
                        if (fld.eType == eCardDesignType.Field)
                        {
                            strval = fld.tStaticfield;
                        }
                        break;
                }

                // draw image
                if ( fld.imgBytes != null && fld.imgBytes.Length > 0)
                {
                    var bytes = fld.imgBytes;
                    if (fld.eType == eCardDesignType.Picture)
                    {
                        // A Picture field uses the employee's own image, else one fetched from the
                        // server, else the field's stored image. This branch is entered only when
                        // the field itself has image bytes.
                        bytes = user.imgBytes ?? frmServerRequest.Employees_GetEmployeePictureByID(user.ID) ?? fld.imgBytes;
                    }
                    if (bytes != null && bytes.Length > 0)
                    {
                        var img = (Image) conv.ConvertFrom(bytes);
                        if (img != null)
                            g.DrawImage(img, recfld);
                    }
                }
                // draw string
                if (!String.IsNullOrEmpty(strval))
                {
                    // Text is drawn after the image, so it appears on top of it.
                    DrawString(g, fld, recfld, forebrush, strval, dy);
                }

                #endregion
            }
        }

        /// <summary>
        /// Draw string into field
        /// </summary>
        /// <param name="g"></param>
        /// <param name="fld"></param>
        /// <param name="recfld"></param>
        /// <param name="forebrush"></param>
        /// <param name="text"></param>
        /// <param name="dy"></param>
        private void DrawString(Graphics g, CardDesignFieldInfo fld, RectangleF recfld, SolidBrush forebrush, String text, Double dy)
        {
            // Bold, italic, strikeout and underline flags are OR-ed into one style.
            FontStyle fontStyle = FontStyle.Regular;
            if (fld.bFontBold)
            {
                fontStyle |= FontStyle.Bold;
            }
            if (fld.bFontItalic)
            {
                fontStyle |= FontStyle.Italic;
            }
            if (fld.bFontStrikeout)
            {
                fontStyle |= FontStyle.Strikeout;
            }
            if (fld.bFontUnderline)
            {
                fontStyle |= FontStyle.Underline;
            }

            // Font size is scaled by the vertical factor only. For example, dFontSize 8 with dy
            // 12.5 gives 100.
            var ft = new Font(fld.tFontName, (float)(fld.dFontSize * dy), fontStyle);
            // Measure string.
            SizeF stringSize = g.MeasureString(text, ft);
            // Centres the text vertically; text taller than the field gives a negative offset,
            // which moves it above the field's top.
            int deltaY = (int)((recfld.Height - stringSize.Height) / 2);
            int deltaX;
            // Unrecognised alignment values return without drawing anything.
            switch (fld.eAlignment)
            {
                case eCardDesignAlignment.Left:
                    deltaX = 0;
                    break;
                case eCardDesignAlignment.Right:
                    // Example: field width 200 and text width 120 give deltaX 80 for Right and 40
                    // for Center.
                    deltaX = (int)(recfld.Width - stringSize.Width);
                    break;
                case eCardDesignAlignment.Center:
                    deltaX = (int)((recfld.Width - stringSize.Width) / 2);
                    break;
                default:
                    return;
            }
            PointF pt = new PointF(recfld.X + deltaX, recfld.Y + deltaY);
            // The layout rectangle is shrunk by the offsets so its right and bottom edges stay at
            // the field's edges.
            RectangleF newrec = new RectangleF(pt, new SizeF(recfld.Width - deltaX, recfld.Height - deltaY));
            g.DrawString(text, ft, forebrush, newrec);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// disposing
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose rather than from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer Generated Code

        /// <summary>
        /// Label for cmb CardDesignDesign.
        /// </summary>
        private Label lblCardDesign;

        /// <summary>
        /// Card design combo.
        /// </summary>
        private ComboBox cmbCardDesign;

        /// <summary>
        /// group of users.
        /// </summary>
        private GroupBox grpUsers;

        /// <summary>
        /// list of users.
        /// </summary>
        private SelectionList lstUsers;

        /// <summary>
        /// Print button.
        /// </summary>
        private Button btnPrint;

        /// <summary>
        /// Preview button.
        /// </summary>
        private Button btnPreview;

        /// <summary>
        /// Close button.
        /// </summary>
        private Button btnClose;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes all of the form's controls
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCardDesign = new System.Windows.Forms.Label();
            this.cmbCardDesign = new System.Windows.Forms.ComboBox();
            this.grpUsers = new System.Windows.Forms.GroupBox();
            this.lstUsers = new SelectionList();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpUsers.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCardDesign
            // 
            this.lblCardDesign.AutoSize = true;
            this.lblCardDesign.Location = new System.Drawing.Point(12, 13);
            this.lblCardDesign.Name = "lblCardDesign";
            this.lblCardDesign.Size = new System.Drawing.Size(63, 13);
            this.lblCardDesign.TabIndex = 0;
            this.lblCardDesign.Text = "Card design";
            // 
            // cmbCardDesign
            // 
            this.cmbCardDesign.FormattingEnabled = true;
            this.cmbCardDesign.Location = new System.Drawing.Point(148, 9);
            this.cmbCardDesign.Name = "cmbCardDesign";
            this.cmbCardDesign.Size = new System.Drawing.Size(291, 21);
            this.cmbCardDesign.TabIndex = 1;
            this.cmbCardDesign.SelectedIndexChanged += new System.EventHandler(this.cmbCardDesign_SelectedIndexChanged);
            // 
            // grpUsers
            // 
            this.grpUsers.Controls.Add(this.lstUsers);
            this.grpUsers.Location = new System.Drawing.Point(12, 39);
            this.grpUsers.Name = "grpUsers";
            this.grpUsers.Size = new System.Drawing.Size(427, 309);
            this.grpUsers.TabIndex = 2;
            this.grpUsers.TabStop = false;
            this.grpUsers.Text = "Employees";
            // 
            // lstUsers
            // 
            this.lstUsers.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lstUsers.AvailableLabelText = " Available employees:";
            this.lstUsers.DisplayMember = "tDesc";
            this.lstUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstUsers.Location = new System.Drawing.Point(3, 16);
            this.lstUsers.MaxSelected = int.MaxValue;
            this.lstUsers.Name = "lstUsers";
            this.lstUsers.SelectedLabelText = " Selected employees:";
            this.lstUsers.Size = new System.Drawing.Size(421, 290);
            this.lstUsers.TabIndex = 0;
            this.lstUsers.OnSelectionChanged += new System.EventHandler(this.lstUsers_OnSelectionChanged);
            // 
            // btnPrint
            // 
            this.btnPrint.Enabled = false;
            this.btnPrint.Location = new System.Drawing.Point(202, 354);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "&Print...";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Enabled = false;
            this.btnPreview.Location = new System.Drawing.Point(283, 354);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 4;
            this.btnPreview.Text = "P&review...";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(364, 354);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // frmCardPrint
            // 
            this.AcceptButton = this.btnPrint;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(451, 382);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.grpUsers);
            this.Controls.Add(this.cmbCardDesign);
            this.Controls.Add(this.lblCardDesign);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCardPrint";
            this.ShowInTaskbar = false;
            this.Text = "Card Print";
            this.grpUsers.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
