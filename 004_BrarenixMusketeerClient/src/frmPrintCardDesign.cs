/*
 * Runs a step-by-step card printing dialog. The user first picks a layout template and printer on
 * a PreprintTemplates control, then, outside single-user mode, picks users, departments or cards
 * on a SelectUsersModule, and finally previews each resulting entry on a PrintCardModule.
 * NextBtn_Click and BackBtn_Click move between these steps by switching which control is visible
 * and which buttons are enabled. The built entry list lives in m_lstOfEntities and is handed to
 * the preview module. Printing creates a PrintDocument whose OnPrintPage handler draws the current
 * card, scaled from its preview panel to the printable area, and adds a second page with the
 * back-side photo when the module reports one; m_bBackSidePrint carries that page state between
 * PrintPage calls.
 */
using Brarenix.Musketeer.Shared.ACEntities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using ACEntities = Brarenix.Musketeer.Shared.ACEntities;
#pragma warning disable 1591, 1587
namespace Brarenix.Musketeer.Client
{
	/// <summary>
	/// The form has two modes chosen by the constructor. In user mode it previews one employee and
	/// skips the selection step. In the other mode it starts from one design and lets the user
	/// choose whom to print.
	/// </summary>
	public sealed class frmPrintCardDesign : LocalizableForm
    {
        #region Fields
        /// <summary>
        /// Read from the template control on each Next from the template step. It is scaled by 0.9
        /// for landscape designs whose value is above 3, so 4.0 becomes 3.6 while 3.0 is kept.
        /// </summary>
        private double m_enlargedCoeff;

        /// <summary>
        /// Classifies which entity types the user selected. GetKindOfList computes it, and
        /// PrepareListForPrint uses it to pick the builder that fills m_lstOfEntities.
        /// </summary>
        private enum KindOfList
        {
            NoList,
            CardsOnly,
            UsersOnly,
            DepartmentsOnly,
            All
        }
        /// <summary>
        /// Holds the last classification written by PrepareListForPrint.
        /// </summary>
        private KindOfList m_kindOfList = KindOfList.NoList;
        /// <summary>
        /// Exactly one of m_DesignId and m_UserId receives the constructor's first argument; the
        /// other is zero. OnShown branches on m_DesignId &gt; 0.
        /// </summary>
        private readonly int m_DesignId;
        private readonly int m_UserId;
        private readonly bool m_bSingleUserStatus;
        /// <summary>
        /// Starts as "the employee owns at least one card" in user mode. NextBtn_Click overwrites
        /// it with whether the chosen design has a background photo image field. When true, the
        /// builders turn selections into card entries instead of employee entries.
        /// </summary>
        private bool m_bUserWithCardStatus;
        /// <summary>
        /// False while the front side is due and true while the back-side photo page is due. Every
        /// print path resets it to false first.
        /// </summary>
        private bool m_bBackSidePrint = false;
        private ACEntities.CardClubDesignInfo infDesign;
        /// <summary>
        /// Every design, loaded in OnShown. GetCardClubDesignInfo resolves the combo selection
        /// against this array by ID.
        /// </summary>
        private ACEntities.CardClubDesignInfo[] m_cardClubDesignInfos;
        /// <summary>
        /// Loaded only in user mode; it is the single employee being printed.
        /// </summary>
        private ACEntities.EmployeeInfo infEmployee;
        /// <summary>
        /// Loaded only in design mode. It supplies the selection step and FillWholeUserList.
        /// </summary>
        private ACEntities.EmployeeInfo[] m_employeeInfos;
        /// <summary>
        /// The entries the preview module steps through: cards or employees, depending on card
        /// status. The many-users builders reassign this field while deduplicating it, so it is not
        /// readonly.
        /// </summary>
        private List<ACEntities.BaseEntityInfo> m_lstOfEntities;
        /// <summary>
        /// Employees that own cards. It is passed as the second list to FillUserAndCardInfo only
        /// when card status is true, and is otherwise passed as null.
        /// </summary>
        private readonly List<ACEntities.BaseEntityInfo> m_lstOfUsersEntities;
        private PreprintTemplates m_preprintTemplates;
        private SelectUsersModule m_selectUsersModule;
        private PrintCardModule m_printcardModule;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// fields, fieldsRealCount and cardPanel are refilled by PrepareCardFields from the preview
        /// module. cardPanel's size is the reference that DrawCard scales from.
        /// </summary>
        private Control[] fields;
        private int fieldsRealCount;
        private Panel cardPanel;
        private Button CancelBtn;
        private Button BackBtn;
        private Button NextBtn;
        private Button PrintBtn;
        private Button btnPrint;
        
        private Button PrintAllBtn;
        /// <summary>
        /// The progress label and bar are shown only while PrintAllBtn_Click runs, through
        /// ProgressVisible.
        /// </summary>
        public Label lblProgress;
        private ProgressBar prgProgress;
        #endregion

        #region Constructors and Destructor

        /// <summary>
		/// Constructor
		/// </summary>
        public frmPrintCardDesign(int DesignId, ClientConsts.eCardDesignPrintMode eCardDesignPrintMode)
		{
            //
            // Required for Windows Form Designer support
            //
			InitializeComponent();

            // In user mode the argument is an employee number. For example, 42 gives m_UserId 42
            // and m_DesignId 0; in the other mode 42 gives m_DesignId 42 and m_UserId 0.
            m_bSingleUserStatus = eCardDesignPrintMode == ClientConsts.eCardDesignPrintMode.User;
            m_DesignId = m_bSingleUserStatus ? 0 : DesignId;
            m_UserId = m_bSingleUserStatus ? DesignId : 0;
            m_lstOfEntities = new List<ACEntities.BaseEntityInfo>();
            m_lstOfUsersEntities = new List<ACEntities.BaseEntityInfo>();

            // Initialize the preprint templates usercontrol:
            if (m_preprintTemplates == null)
            {
                // In user mode this looks up the design by m_DesignId, which is 0 there.
                infDesign = frmServerRequest.CardClubDesigns_GetCardClubDesignById(m_DesignId);
                m_preprintTemplates = new PreprintTemplates(infDesign);
            }

            if (m_selectUsersModule == null)
            {
                m_selectUsersModule = new SelectUsersModule();
            }

            this.Controls.Add(m_preprintTemplates);
            m_preprintTemplates.Visible = true;
            // In user mode the selection module is created but not added to the form, so later
            // visibility changes on it are not seen on screen.
            if (!m_bSingleUserStatus)
            {
                this.Controls.Add(m_selectUsersModule);
                m_selectUsersModule.Visible = false;
            }
            Text = Strings.strPrintCards + " - " + Strings.strSelection;
		}
        #endregion

        #region Event Handlers
        protected override void OnShown(EventArgs e)
        {
            try
            {
                // The base call runs first so Shown subscribers fire before the server requests
                // below.
                base.OnShown(e);

                m_cardClubDesignInfos = frmServerRequest.CardClubDesigns_GetCardClubDesign();

                List<CompositeString> buffer;
                // Design mode lists every design in the combo and preselects the one the form was
                // opened for. It also loads the employees that the selection step needs.
                if (m_DesignId > 0)
                {
                    // Composite strings carry each design's ID as their index.
                    // GetCardClubDesignInfo later compares that index with CardClubDesignInfo.ID.
                    buffer = MainHelper.BindToEntity(m_cardClubDesignInfos.Cast<ACEntities.BaseEntityInfo>().ToArray(), "tDesc", "ID");
                    MainGuiHelper.CompositeStringsToCombo(m_preprintTemplates.ComboLayoutTemplatesSelect, buffer, null);
                    m_employeeInfos = frmServerRequest.Employees_GetEmployees();

                    // determine single card ClubDesign
                    infDesign = frmServerRequest.CardClubDesigns_GetCardClubDesignById(m_DesignId);
                    m_preprintTemplates.ComboLayoutTemplatesSelect.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(m_preprintTemplates.ComboLayoutTemplatesSelect, m_DesignId);
                }
                else
                {
                    // User mode lists only the designs that fit this employee.
                    var lstDesigns = new List<ACEntities.CardClubDesignInfo>();
                    infEmployee = frmServerRequest.Employees_GetEmployeeByNumber(m_UserId, false);
                    m_bUserWithCardStatus = infEmployee.UserCards.Count > 0;

                    foreach (var cardClubDesignInfo in m_cardClubDesignInfos)
                    {
                        bool cardInTemplate = cardClubDesignInfo.cardDesignFieldInfos.Any(field => field.eType == eCardDesignType.Ctf_Image && field.eSubType == eCardDesignSubType.Cst_Photo_BGPhoto1);
                        // If the employee owns cards, every design is kept. If not, the condition
                        // reduces to "the design has no background photo field". For example, a
                        // cardless employee and a design with that field give true != false, so
                        // that design is skipped.
                        if (m_bUserWithCardStatus || cardInTemplate == m_bUserWithCardStatus)
                            lstDesigns.Add(cardClubDesignInfo);
                    }
                    var designInfos = lstDesigns.Cast<ACEntities.BaseEntityInfo>().ToArray();
                    buffer = MainHelper.BindToEntity(designInfos, "tDesc", "ID");
                    MainGuiHelper.CompositeStringsToCombo(m_preprintTemplates.ComboLayoutTemplatesSelect, buffer, null);
                }

             


            }
            catch (Exception exception)
            {
                // On any exception the error is logged and the form stays open with whatever the
                // combo already holds.
                Brarenix.Musketeer.Shared.RILShared.RILCommonDebug.ErrorLog(exception, true);
            }
        }

        private void CancelBtn_Click(object sender, EventArgs e)
		{
			Close();
		}

        /// <summary>
        /// Steps back one screen. From preview, user mode returns to templates, while design mode
        /// returns to user selection with the lists kept. From user selection, it returns to
        /// templates and empties both lists.
        /// </summary>
        private void BackBtn_Click(object sender, EventArgs e)
		{
            if (m_printcardModule != null && m_printcardModule.Visible)
		    {
		        m_printcardModule.Visible = false;
                if (m_bSingleUserStatus)
                {
                    m_selectUsersModule.Visible = false;
                    m_preprintTemplates.Visible = true;
                    if (m_preprintTemplates == null)
                    {
                        if(infDesign == null)
                        {
                            infDesign = frmServerRequest.CardClubDesigns_GetCardClubDesignById(m_DesignId);
                        }
                        m_preprintTemplates = new PreprintTemplates(infDesign);
                    }
                    BackBtn.Enabled = false;

                    // Emptying both lists means the next pass through the selection step starts
                    // from the list that PopulateUsersList builds again.
                    m_selectUsersModule.lstAvailable.Items.Clear();
                    m_selectUsersModule.lstSelected.Items.Clear();
                    Text = Strings.strPrintCards + " - " + Strings.strSelection;
                }
                else
                {
                    m_preprintTemplates.Visible = false;
                    m_selectUsersModule.Visible = true;
                    if (m_selectUsersModule == null)
                        m_selectUsersModule = new SelectUsersModule();
                    Text = Strings.strPrintCards + " - " + Strings.strUsersList;
                }
                
		    }
            else if (m_selectUsersModule.Visible)
		    {
                m_selectUsersModule.Visible = false;
                m_preprintTemplates.Visible = true;
                if (m_selectUsersModule == null)
                    m_selectUsersModule = new SelectUsersModule();
                BackBtn.Enabled = false;

                m_selectUsersModule.lstAvailable.Items.Clear();
                m_selectUsersModule.lstSelected.Items.Clear();
                Text = Strings.strPrintCards + " - " + Strings.strSelection;
            }
            // After any Back, only Next is enabled for moving on, so printing needs the preview
            // step to be built again.
            NextBtn.Enabled = true;
            PrintBtn.Enabled = false;
            PrintAllBtn.Enabled = false;
            btnPrint.Enabled = false;
		}

        private void NextBtn_Click(object sender, EventArgs e)
		{
		    // Captured before any branch. It is handed to a newly created PrintCardModule.
		    int nTemplateCount = m_preprintTemplates.ComboLayoutTemplatesSelect.Items.Count;

            if (m_preprintTemplates.Visible)
			{
			    // Returning here and at the two checks below also skips enabling Back at the end
			    // of the method.
			    if (m_preprintTemplates.ComboLayoutTemplatesSelect.Items.Count == 0)
			    {
                    MessageBox.Show(Strings.strMust_use_template_for_printing, Strings.strPrint, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			        NextBtn.Enabled = false;
			        return;
			    }
                if (m_preprintTemplates.InstalledPrintersCombo.Items.Count == 0)
			    {
                    MessageBox.Show(Strings.strMust_be_at_least_one_printer, Strings.strPrint, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			        NextBtn.Enabled = false;
			        return;
			    }

                // The design is read again from the combo at this point, so a changed selection is
                // honoured. If no design matches the selected ID, infDesign is null.
                m_enlargedCoeff = m_preprintTemplates.printerResolutionEnlargedCoeff;
                GetCardClubDesignInfo(out infDesign);
                if (infDesign.eOrientation == eCardDesignOrientation.eDesign_Orient_Landscape && m_enlargedCoeff > 3)
                {
                    m_enlargedCoeff = m_enlargedCoeff * 0.9;
                }
                
                if (m_bSingleUserStatus)
                {
                    m_preprintTemplates.Visible = false;
                    // Both lists are cleared so that repeated Next/Back cycles do not add the same
                    // employee or cards twice.
                    m_lstOfEntities.Clear();
                    m_lstOfUsersEntities.Clear();
                    // From here on, card status comes from the design, not from whether the
                    // employee owns cards.
                    m_bUserWithCardStatus = GetCardInTemplateStatus(infDesign);
                    PrepareUserForPrint(infEmployee, m_bUserWithCardStatus);
                   
                    // The module is created once, with the design current at that time. Later
                    // passes reuse it and pass the current design through FillUserAndCardInfo.
                    if (m_printcardModule == null)
                    {
                        m_printcardModule = new PrintCardModule(infDesign, nTemplateCount);
                        this.Controls.Add(m_printcardModule);
                    }

                    int nTemlateIndex = m_preprintTemplates.ComboLayoutTemplatesSelect.SelectedIndex;

                    // With card status, the preview gets the employee's cards as entries and the
                    // employee as the users list.
                    if (m_bUserWithCardStatus)
                    {
                        m_lstOfUsersEntities.Add(infEmployee);
                        m_printcardModule.FillUserAndCardInfo(m_lstOfEntities.ToArray(), m_lstOfUsersEntities.ToArray(), infDesign, nTemlateIndex);
                    }
                    else
                    {
                        m_printcardModule.FillUserAndCardInfo(m_lstOfEntities.ToArray(), null, infDesign, nTemlateIndex);
                    }
                    
                    m_selectUsersModule.Visible = false;
                    m_printcardModule.Visible = true;
                    PrintBtn.Enabled = true;
                    btnPrint.Enabled = true;
                    // Print All only makes sense with more than one entry; with exactly one, only
                    // the single-card buttons are enabled.
                    PrintAllBtn.Enabled = m_printcardModule.UsersOrCardsQuantity > 1;
                    NextBtn.Enabled = false;
                    Text = Strings.strPrintCards + " - " + Strings.strPreview;
                }
                else
                {
                    try
                    {
                        m_bUserWithCardStatus = GetCardInTemplateStatus(infDesign);
                        // PopulateUsersList reports through its result whether the design and the
                        // employees match; only then does the selection step open.
                        bool bHit = m_selectUsersModule.PopulateUsersList(infDesign, m_employeeInfos, m_bUserWithCardStatus);
                        if (bHit)
                        {
                            m_preprintTemplates.Visible = false;
                            m_selectUsersModule.Visible = true;
                            Text = Strings.strPrintCards + " - " + Strings.strUsersList;

                            if (m_printcardModule != null)
                                m_printcardModule.Visible = false;
                            PrintBtn.Enabled = false;
                            btnPrint.Enabled = false;

                            PrintAllBtn.Enabled = false;

                            // A new preview module is added hidden so that the selection step
                            // stays on top until Next is pressed again.
                            if (m_printcardModule == null)
                            {
                                m_printcardModule = new PrintCardModule(infDesign, nTemplateCount);
                                this.Controls.Add(m_printcardModule);
                                m_printcardModule.Visible = false;
                            }
                        }
                        else
                        {
                            MessageBox.Show(Strings.strMismatch_between_template_and_user_definitionCheck_that_your_Card_Number_is_defined, Strings.strMismatchError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            // With only one template there is nothing else to choose, so the form
                            // closes. Otherwise it stays on the template step and Next stays
                            // enabled.
                            if (m_preprintTemplates.ComboLayoutTemplatesSelect.Items.Count == 1)
                            {
                                Close();
                            }
                            else
                            {
                                BackBtn.Enabled = false;
                                PrintBtn.Enabled = false;
                                btnPrint.Enabled = false;
                                PrintAllBtn.Enabled = false;
                            }
                            // This return skips enabling Back, so the template step stays the
                            // first screen.
                            return;
                        }

                    }
                    catch (Exception exception)
                    {
                        Brarenix.Musketeer.Shared.RILShared.RILCommonDebug.ErrorLog(exception, true);
                    }
                }   
			}
            else if (m_selectUsersModule.Visible)
		    {
                // The preview is shown and the buttons are switched before the entry list is
                // built. An empty result below therefore only adds a message on top of the
                // preview.
                if (m_selectUsersModule.lstSelected.Items.Count > 0)
                {
                    m_selectUsersModule.Visible = false;
                    m_printcardModule.Visible = true;
                    Text = Strings.strPrintCards + " - " + Strings.strPreview;
                    NextBtn.Enabled = false;
                    PrintBtn.Enabled = true;
                    btnPrint.Enabled = true;
                    // The design is resolved again, and card status is refreshed from it, before
                    // the entries are built.
                    GetCardClubDesignInfo(out infDesign);
                    m_bUserWithCardStatus = GetCardInTemplateStatus(infDesign);
                    
                    if (m_printcardModule == null)
                    {
                        m_printcardModule = new PrintCardModule(infDesign, nTemplateCount);
                        this.Controls.Add(m_printcardModule);
                    }

                    // Every selected list item must be a BaseEntityInfo for this cast to succeed.
                    PrepareListForPrint(m_selectUsersModule.lstSelected.Items.Cast<ACEntities.BaseEntityInfo>().ToArray(), m_bUserWithCardStatus);
                    if (m_lstOfEntities.Count == 0)
                    {
                        MessageBox.Show(Strings.strTemplate_must_be_full_for_printing, Strings.strPrinting, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        int nTemlateIndex = m_preprintTemplates.ComboLayoutTemplatesSelect.SelectedIndex;
                        if (m_bUserWithCardStatus)
                        {
                            // Departments among all loaded employee entries are expanded through
                            // the server, so the users list also covers employees reached only
                            // through a department.
                            FillWholeUserList(m_employeeInfos.Cast<ACEntities.BaseEntityInfo>().ToArray());
                            m_printcardModule.FillUserAndCardInfo(m_lstOfEntities.ToArray(), m_lstOfUsersEntities.ToArray(), infDesign, nTemlateIndex); 
                        }
                        else
                        {
                            m_printcardModule.FillUserAndCardInfo(m_lstOfEntities.ToArray(), null, infDesign, nTemlateIndex);
                        }

                        // The module is moved back to the first entry so a preview built earlier
                        // does not keep its old position.
                        m_printcardModule.SetFirst();
                        PrintAllBtn.Enabled = m_printcardModule.UsersOrCardsQuantity > 1;
                    }
                }
                else
                {
                    MessageBox.Show(Strings.strSelect_at_least_one_user_for_printing, Strings.strSelect_users_dialog, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
        }
            // Reached on every path except the early returns above. Any screen past templates can
            // then step back.
            BackBtn.Enabled = true;
        }

        /// <summary>
        /// The outputs are cleared first, so a failure leaves nulls instead of the previous card.
        /// It is called once before the preview and again for every front page drawn.
        /// </summary>
        private bool PrepareCardFields()
        {
            try
            {
                fields = null;
                fieldsRealCount = 0;
                cardPanel = null;
                m_printcardModule.FillCardFieldsForPrint(out cardPanel, out fields, out fieldsRealCount);
                return true;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Strings.strPrint_failure, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Brarenix.Musketeer.Shared.RILShared.RILCommonDebug.ErrorLog(exception, true);
                return false;
            }
        }
        private void PrintBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (!PrepareCardFields())
                {
                    MessageBox.Show(this, Strings.strWrongConfiguration);
                    return;
                }

                // Resetting the flag makes the first PrintPage call draw the front side.
                m_bBackSidePrint = false;
                PrintDocument docPrint = new PrintDocument();

                // The check uses a new document's default printer. If duplex is unsupported and
                // those settings are valid, printing stops. If the settings are invalid, the
                // preview still opens.
                if (!PrintDoubles(docPrint, null))
                {
                    if (docPrint.PrinterSettings.IsValid)
                    {
                        MessageBox.Show(this, Strings.strThe_selected_printer_does_not_support_duplex_printing);
                        return;
                    }
                }
                
                // The handler stays attached; the document is local to this click and is used only
                // by the preview.
                docPrint.PrintPage += OnPrintPage;

                //Set margins to 0, because user selects margins in printer dialog
                docPrint.PrinterSettings.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);

                // The preview dialog renders pages by raising PrintPage, so OnPrintPage runs here
                // as well.
                PrintPreviewDialog dlgPreview = new PrintPreviewDialog { Document = docPrint };
                dlgPreview.PrintPreviewControl.AutoZoom = true;
                dlgPreview.PrintPreviewControl.Zoom = 1.0;
                dlgPreview.WindowState = FormWindowState.Maximized;
                dlgPreview.Text = dlgPreview.Text + " - " + docPrint.PrinterSettings.PrinterName;
                dlgPreview.ShowDialog(this);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Strings.strPrint_failure, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Alternates between two pages through m_bBackSidePrint. With a back-side photo, call one
        /// draws the front and asks for another page, then call two draws the photo and ends the
        /// job. Without one, a single front page is printed.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            //Set margins to 0, because user selects margins in printer dialog
            e.PageSettings.Margins = new Margins(0, 0, 0, 0);

            Graphics g = e.Graphics;
            if (!m_bBackSidePrint)
            {
                if (m_printcardModule.BackSidePhoto)
                {
                    m_bBackSidePrint = true;
                    // HasMorePages makes the framework raise PrintPage again for the same
                    // document, which reaches the else branch.
                    e.HasMorePages = true;
                }

                PrintFrontPage(e, g);
            }
            else
            {
                e.HasMorePages = false;
                m_bBackSidePrint = false;
                // The back side is the current photo stretched over the whole printable area,
                // without the card layout.
                g.DrawImage(m_printcardModule.CurentPhoto, 0, 0, e.PageSettings.PrintableArea.Width, e.PageSettings.PrintableArea.Height);
            }

        }
        private void PrintFrontPage(PrintPageEventArgs e, Graphics g)
        {
            try
            {
                // If the fields cannot be prepared, the page is left blank and the job continues.
                if (!PrepareCardFields())
                {
                    return;
                }
                
                RectangleF recCanvasPrint;

                RectangleF cardPrintableArea = e.PageSettings.PrintableArea;
                // Landscape designs are drawn straight onto the printable area. Other designs are
                // drawn on a canvas with width and height swapped and then rotated 90 degrees.
                if (infDesign.eOrientation == eCardDesignOrientation.eDesign_Orient_Landscape)
                {
                    recCanvasPrint = new RectangleF(0, 0, cardPrintableArea.Width, cardPrintableArea.Height);
                }
                else
                {
                    recCanvasPrint = new RectangleF(0, 0, cardPrintableArea.Height, cardPrintableArea.Width);
                    float halfWidth = recCanvasPrint.Width / 2;
                    float halfHeight = recCanvasPrint.Height / 2;

                    // Trace for a 200 by 300 area: the canvas is 300 by 200, with halves 150 and
                    // 100. Canvas point (0,0) lands at page (200,0), and (300,200) lands at
                    // (0,300), so the rotated canvas exactly fills the page.
                    g.TranslateTransform(halfHeight, halfWidth);
                    g.RotateTransform(90);
                    g.TranslateTransform(-halfWidth, -halfHeight);
                }

                // These ratios map preview pixels to print units. A 300-unit canvas over a
                // 150-pixel panel gives 2.0, so every field coordinate and font size is doubled.
                double cardColProportion = (double)recCanvasPrint.Width / cardPanel.Width;
                double cardRowProportion = (double)recCanvasPrint.Height / cardPanel.Height;
                DrawCard(g, recCanvasPrint, cardColProportion, cardRowProportion, cardPanel, fields);
            }
            catch (Exception exception)
            {
                Brarenix.Musketeer.Shared.RILShared.RILCommonDebug.ErrorLog(exception, true);
                MessageBox.Show(this, Strings.strPrint_failure + "-" + exception.Message);
            }
            
        }

        private void DrawCard(Graphics g, RectangleF rect, double dx, double dy, Panel cardpanel, Control[] flds)
        {
            // High-quality smoothing and interpolation apply to every image and shape drawn below.
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            // A background image wins over colour. A back colour equal to the system Control
            // colour counts as no background and is not painted.
            if (cardpanel.BackgroundImage != null && cardpanel.BackgroundImage.Width > 0)
            {
                g.DrawImage(cardpanel.BackgroundImage, rect);
            }
            else if (cardpanel.BackColor != Color.FromKnownColor(KnownColor.Control))
            {
                SolidBrush backgroundBrush = new SolidBrush(cardpanel.BackColor);
                g.FillRectangle(backgroundBrush, rect);
            }
            Pen drawingPen = new Pen(Color.Black);

            // Null entries in the fields array are skipped.
            foreach (var cardfield in flds.Where(ctrl => ctrl != null))
            {
                // Each coordinate is scaled by its own axis ratio and truncated to a whole unit.
                // For example, Left 10 with dx 2.5 gives 25.
                RectangleF recfld = new RectangleF((int)(cardfield.Left * dx), (int)(cardfield.Top * dy), (int)(cardfield.Width * dx), (int)(cardfield.Height * dy));
                SolidBrush forebrush = new SolidBrush(cardfield.ForeColor);

                // The background is filled unless the field is transparent or is a
                // TransparentTextBox with partial alpha. PictureBoxes are always filled, even when
                // transparent.
                if ((cardfield.BackColor != Color.Transparent && !(cardfield is BaseControlModule.TransparentTextBox && ((BaseControlModule.TransparentTextBox)cardfield).BackAlpha != 255)) || cardfield is PictureBox)
                {
                    Brush backbrush = new SolidBrush(cardfield.BackColor);
                    g.FillRectangle(backbrush, recfld);
                }
                // Borders are drawn with a one-unit black pen whatever the control's border style
                // is, as long as it is not None.
                if (HasBorder(cardfield))
                {
                    g.DrawRectangle(drawingPen, recfld.X, recfld.Y, recfld.Width, recfld.Height);
                }

                string txt = string.Empty;
                HorizontalAlignment align = HorizontalAlignment.Left;
                if (cardfield is TextBox)
                {
                    txt = cardfield.Text;
                    align = (cardfield as TextBox).TextAlign;
                }
                // Only the horizontal part of a Label's alignment is kept. DrawString always
                // centres text vertically, so Top and Bottom variants print the same.
                if (cardfield is Label)
                {
                    txt = cardfield.Text;

                    switch ((cardfield as Label).TextAlign)
                    {
                        case ContentAlignment.TopCenter:
                        case ContentAlignment.MiddleCenter:
                        case ContentAlignment.BottomCenter:
                            align = HorizontalAlignment.Center;
                            break;
                        case ContentAlignment.TopLeft:
                        case ContentAlignment.MiddleLeft:
                        case ContentAlignment.BottomLeft:
                            align = HorizontalAlignment.Left;
                            break;
                        case ContentAlignment.TopRight:
                        case ContentAlignment.MiddleRight:
                        case ContentAlignment.BottomRight:
                            align = HorizontalAlignment.Right;
                            break;
                    }
                    // A Label's image is stretched to the whole field rectangle before its text is
                    // drawn over it.
                    if ((cardfield as Label).Image != null)
                    {
                        g.DrawImage((cardfield as Label).Image, recfld);
                    }
                }
                else if (cardfield is PictureBox)
                {
                    // A PictureBox image is drawn only when its Tag equals the empty string; for
                    // any other Tag only its background fill appears.
                    if ((cardfield as PictureBox).Image != null && cardfield.Tag.Equals(""))
                    {
                        g.DrawImage((cardfield as PictureBox).Image, recfld);
                    }
                }
                if (!string.IsNullOrEmpty(txt))
                    DrawString(g, recfld, forebrush, cardfield.Font, align, txt, dy);
            }
        }

        /// <summary>
        /// Only TextBox, Label and PictureBox can report a border; every other control type gets
        /// none.
        /// </summary>
        private static bool HasBorder(Control ctrl)
        {
            if (ctrl is TextBox) return (ctrl as TextBox).BorderStyle != BorderStyle.None;
            if (ctrl is Label) return (ctrl as Label).BorderStyle != BorderStyle.None;
            if (ctrl is PictureBox) return (ctrl as PictureBox).BorderStyle != BorderStyle.None;
            return false;
        }

        private void DrawString(Graphics g, RectangleF recfld, SolidBrush forebrush, Font fnt, HorizontalAlignment align, string text, double dy)
        {
            // Font size follows the vertical ratio only, so a 10 pt font with dy 2 prints at 20 pt
            // however wide the field became.
            Font fld_font = new Font(fnt.FontFamily, (float)(fnt.Size * dy), fnt.Style);
            SizeF sizef = g.MeasureString(text, fld_font);
            // The text is centred vertically: a 40-unit field with 20-unit text gives an offset of
            // 10. Text taller than the field gives a negative offset and starts above the field.
            int txt_v_offset = (int)((recfld.Height - sizef.Height) / 2);
            int h_offset;
            switch (align)
            {
                case HorizontalAlignment.Left:
                    h_offset = 0;
                    break;
                case HorizontalAlignment.Right:
                    // Right alignment puts the text flush with the right edge: a width of 100 with
                    // 60-unit text gives 40, while centring gives 20.
                    h_offset = (int)(recfld.Width - sizef.Width);
                    break;
                case HorizontalAlignment.Center:
                    h_offset = (int)((recfld.Width - sizef.Width) / 2);
                    break;
                default:
                    return;
            }
            PointF ptf = new PointF(recfld.X + h_offset, recfld.Y + txt_v_offset);

            // The layout rectangle is shrunk by the offsets so wrapped text stays inside the
            // field's right and bottom edges.
            RectangleF recf = new RectangleF(ptf, new SizeF(recfld.Width - h_offset, recfld.Height - txt_v_offset));
            g.DrawString(text, fld_font, forebrush, recf);
        }

        /// <summary>
        /// The selected combo item's index is the design ID; the first design with that ID is
        /// returned. If nothing matches or an exception occurs, the result is null.
        /// </summary>
        private void GetCardClubDesignInfo(out ACEntities.CardClubDesignInfo aInfo)
        {
            aInfo = null;
            try
            {

                int templateid = ((CompositeString)m_preprintTemplates.ComboLayoutTemplatesSelect.SelectedItem).Index;
                foreach (var info in m_cardClubDesignInfos.Where(info => info.ID == templateid))
                {
                    aInfo = info;
                    break;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Strings.strPrint_failure, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The users list is rebuilt from scratch: employees with cards from every department,
        /// fetched per department from the server, then directly listed employees with cards.
        /// </summary>
        private void FillWholeUserList(ACEntities.BaseEntityInfo[] aEmployeeInfos)
        {
            m_lstOfUsersEntities.Clear();
            foreach (var emp in from em in aEmployeeInfos.OfType<ACEntities.DepartmentInfo>()
                                select frmServerRequest.Employees_GetEmployeesByDep(em.ID) into emps
                                from emp in emps.Where(emp => emp.UserCards.Count > 0) select emp)
            {
                m_lstOfUsersEntities.Add(emp);
            }

            m_lstOfUsersEntities.AddRange(aEmployeeInfos.OfType<ACEntities.EmployeeInfo>().Where(em => em.UserCards.Count > 0));
            // Deduplication here acts on the entry list, not on the users list, and keeps the
            // first entry for each ID.
            m_lstOfEntities = m_lstOfEntities.GroupBy(e => e.ID).Select(g => g.First()).ToList();
        }

        /// <summary>
        /// True when the design has a background-photo image field, the same test OnShown uses to
        /// filter designs for a cardless employee.
        /// </summary>
        private static bool GetCardInTemplateStatus(ACEntities.CardClubDesignInfo aCardClubDesignInfo)
        {
            return aCardClubDesignInfo.cardDesignFieldInfos.Any(cf => cf.eType == eCardDesignType.Ctf_Image && cf.eSubType == eCardDesignSubType.Cst_Photo_BGPhoto1);
        }

        /// <summary>
        /// Only employees are added; departments and cards in the input are ignored.
        /// </summary>
        private void ListForSingleUser(IEnumerable<ACEntities.BaseEntityInfo> aEmployeeInfos)
        {
            m_lstOfEntities.AddRange(aEmployeeInfos.OfType<ACEntities.EmployeeInfo>().Cast<ACEntities.BaseEntityInfo>());
        }

        /// <summary>
        /// Departments are expanded to their employees through one server request each. In All, the
        /// directly selected employees are appended afterwards.
        /// </summary>
        private void ListForManyUsers(IEnumerable<ACEntities.BaseEntityInfo> aEmployeeInfos, KindOfList aKindOfList)
        {
            switch (aKindOfList)
            {
                case KindOfList.UsersOnly:
                    m_lstOfEntities.AddRange(aEmployeeInfos.OfType<ACEntities.EmployeeInfo>().Cast<ACEntities.BaseEntityInfo>());
                    break;
                case KindOfList.DepartmentsOnly:
                    foreach (var dep in aEmployeeInfos.OfType<ACEntities.DepartmentInfo>())
                    {
                        ACEntities.EmployeeInfo[] emps;
                        emps = frmServerRequest.Employees_GetEmployeesByDep(dep.ID);
                        m_lstOfEntities.AddRange(emps);
                    }
                    break;
                case KindOfList.All:
                    foreach (var dep in aEmployeeInfos.OfType<ACEntities.DepartmentInfo>())
                    {
                        ACEntities.EmployeeInfo[] emps;
                        emps = frmServerRequest.Employees_GetEmployeesByDep(dep.ID);
                        m_lstOfEntities.AddRange(emps);
                    }
                    m_lstOfEntities.AddRange(aEmployeeInfos.OfType<ACEntities.EmployeeInfo>().Cast<ACEntities.BaseEntityInfo>());
                    break;
            }
            // A repeated ID keeps only its first occurrence. For example, employee 7 reached
            // through a department and also selected directly appears once.
            m_lstOfEntities = m_lstOfEntities.GroupBy(e => e.ID).Select(g => g.First()).ToList();
        }

        /// <summary>
        /// Builds card entries. Each card's tDesc is rewritten to a display label, and the card
        /// objects themselves are changed.
        /// </summary>
        private void ListForManyUsersWithCard(IEnumerable<ACEntities.BaseEntityInfo> aEmployeeInfos, KindOfList aKindOfList)
        {
            switch (aKindOfList)
            {
                case KindOfList.CardsOnly:
                case KindOfList.UsersOnly:
                    // Selected cards are labelled with their translated code alone. Selected
                    // employees expand to all their cards, labelled "employee (code)".
                    foreach (var info in aEmployeeInfos)
                    {
                        var cardInfo = info as ACEntities.CardInfo;
                        if (cardInfo != null)
                        {
                            cardInfo.tDesc = cardInfo.TranslateCardCode();
                            m_lstOfEntities.Add(cardInfo);
                            continue;
                        }
                        var employeeInfo = info as ACEntities.EmployeeInfo;
                        if (employeeInfo != null)
                        {
                            foreach (var card in employeeInfo.UserCards)
                            {
                                card.tDesc = employeeInfo.tDesc + " (" + card.TranslateCardCode() + ")";
                                m_lstOfEntities.Add(card);
                            }
                        }
                    }
                    break;
                case KindOfList.DepartmentsOnly:
                    // In this case every input item is treated as a department: its ID is sent to
                    // the department request and its description labels the cards.
                    foreach (var dep in aEmployeeInfos)
                    {
                        ACEntities.EmployeeInfo[] emps;
                        emps = frmServerRequest.Employees_GetEmployeesByDep(dep.ID);
                        foreach (var card in emps.SelectMany(emp => emp.UserCards))
                        {
                            card.tDesc = dep.tDesc + " (" + card.TranslateCardCode() + ")";
                            m_lstOfEntities.Add(card);
                        }
                    }
                    break;
                case KindOfList.All:
                    foreach (var dep in aEmployeeInfos.OfType<ACEntities.DepartmentInfo>())
                    {
                        ACEntities.EmployeeInfo[] emps;
                        emps = frmServerRequest.Employees_GetEmployeesByDep(dep.ID);
                        foreach (var card in emps.SelectMany(emp => emp.UserCards))
                        {
                            card.tDesc = dep.tDesc + " (" + card.TranslateCardCode() + ")";
                            m_lstOfEntities.Add(card);
                        }
                    }

                    foreach (var emp in aEmployeeInfos.OfType<ACEntities.EmployeeInfo>())
                    {
                        foreach (var card in emp.UserCards)
                        {
                            card.tDesc = emp.tDesc + " (" + card.TranslateCardCode() + ")";
                            m_lstOfEntities.Add(card);
                        }
                    }
                    break;
            }
            // Because the first entry wins, a card reached through a department keeps the
            // department label even if its owner was also selected directly.
            m_lstOfEntities = m_lstOfEntities.GroupBy(e => e.ID).Select(g => g.First()).ToList();
        }

        /// <summary>
        /// Same labelling as the CardsOnly case of ListForManyUsersWithCard, but without any server
        /// request or deduplication.
        /// </summary>
        private void ListForSingleUserWithCard(IEnumerable<ACEntities.BaseEntityInfo> aEmployeeInfos)
        {
            foreach (var info in aEmployeeInfos)
            {
                if (info is ACEntities.CardInfo)
                {
                    info.tDesc = ((ACEntities.CardInfo)info).TranslateCardCode();
                    m_lstOfEntities.Add(info);
                    continue;
                }
                if (info is ACEntities.EmployeeInfo)
                {
                    var cards = ((ACEntities.EmployeeInfo)info).UserCards;
                    foreach (var card in cards)
                    {
                        card.tDesc = info.tDesc + " (" + card.TranslateCardCode() + ")";
                        m_lstOfEntities.Add(card);
                    }
                }
            }
        }

        /// <summary>
        /// Folds the item types into one kind. [Department] gives DepartmentsOnly and [Card] gives
        /// CardsOnly. [Employee, Card] and [Card, Employee] both give UsersOnly. Any department
        /// mixed with an employee or card gives All and stops early. An empty input stays NoList.
        /// </summary>
        private static void GetKindOfList(IEnumerable<ACEntities.BaseEntityInfo> aEmployeeInfos, out KindOfList aKindOfList)
        {
            aKindOfList = KindOfList.NoList;
            foreach (var info in aEmployeeInfos)
            {
                if (info is ACEntities.DepartmentInfo)
                {
                    switch (aKindOfList)
                    {
                        case KindOfList.NoList:
                            aKindOfList = KindOfList.DepartmentsOnly;
                            break;
                        case KindOfList.UsersOnly:
                        case KindOfList.CardsOnly:
                            aKindOfList = KindOfList.All;
                            return;
                    }
                    // A department item skips the employee and card checks below.
                    continue;
                }
                if (info is ACEntities.EmployeeInfo)
                {
                    switch (aKindOfList)
                    {
                        case KindOfList.NoList:
                        case KindOfList.CardsOnly:
                            aKindOfList = KindOfList.UsersOnly;
                            break;
                        case KindOfList.DepartmentsOnly:
                            aKindOfList = KindOfList.All;
                            return;
                    }
                }
                if (info is ACEntities.CardInfo)
                {
                    switch (aKindOfList)
                    {
                        case KindOfList.NoList:
                            aKindOfList = KindOfList.CardsOnly;
                            break;
                        // A card after employees keeps UsersOnly, so the users builders, not the
                        // cards builder, handle such a mix.
                        case KindOfList.UsersOnly:
                            aKindOfList = KindOfList.UsersOnly;
                            break;
                        case KindOfList.DepartmentsOnly:
                            aKindOfList = KindOfList.All;
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Entries are appended, so callers clear m_lstOfEntities first. With card status, each
        /// card gets the label "employee (code)"; otherwise the employee itself is the entry.
        /// </summary>
        private void PrepareUserForPrint(ACEntities.EmployeeInfo aEmployeeInfo, bool aCardStatus)
        {
            if (aCardStatus)
            {
                foreach (var uc in aEmployeeInfo.UserCards)
                {
                    uc.tDesc = aEmployeeInfo.tDesc + " (" + uc.TranslateCardCode() + ")";
                    m_lstOfEntities.Add(uc);
                }
            }
            else
                m_lstOfEntities.Add(aEmployeeInfo);
        }

        private void PrepareListForPrint(IEnumerable<ACEntities.BaseEntityInfo> aEmployeeInfos, bool aCardStatus)
        {
            // The kind is stored in the field before the list is cleared. NoList matches no case
            // and leaves the list empty, which NextBtn_Click reports.
            GetKindOfList(aEmployeeInfos, out m_kindOfList);
            m_lstOfEntities.Clear();
            switch (m_kindOfList)
            {
                // CardsOnly always builds card entries, whatever aCardStatus says.
                case KindOfList.CardsOnly:
                    ListForSingleUserWithCard(aEmployeeInfos);
                    break;
                case KindOfList.UsersOnly:
                    if (aCardStatus)
                    {
                        ListForSingleUserWithCard(aEmployeeInfos);
                    }
                    else
                    {
                        ListForSingleUser(aEmployeeInfos);
                    }
                    break;
                case KindOfList.DepartmentsOnly:
                    if (aCardStatus)
                    {
                        ListForManyUsersWithCard(aEmployeeInfos, m_kindOfList);
                    }
                    else
                    {
                        ListForManyUsers(aEmployeeInfos, m_kindOfList);
                    }
                    break;
                case KindOfList.All:
                    if (aCardStatus)
                    {
                        ListForManyUsersWithCard(aEmployeeInfos, m_kindOfList);
                    }
                    else
                    {
                        ListForManyUsers(aEmployeeInfos, m_kindOfList);
                    }
                    break;
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Printing one card with a back side requires the current entry to have a photo;
            // otherwise only a message is shown.
            if (m_printcardModule.BackSidePhoto && !m_printcardModule.PhotoInCurentCard)
            {
                MessageBox.Show(this, Strings.strYou_need_to_add_photo_to_the_User);
                return;
            }
            PrintDialog dlg = PrintDialogDefinition();
            PrintDocument docPrint = new PrintDocument();
            PrintOneCard(false, dlg, docPrint);
        }

        private void PrintAllBtn_Click(object sender, EventArgs e)
        {
            bool operationCompleted = false;
            try
            {
                // With a back side, the server must confirm that every user in the module has a
                // photo. Returning here still runs the finally block, which adds the failed
                // message.
                if (m_printcardModule.BackSidePhoto && !frmServerRequest.Employees_UsersWithPhotoValidation(m_printcardModule.UsersIDsArray))
                {
                    MessageBox.Show(this, Strings.strYou_need_to_add_photos_to_several_Users);
                    return;
                }

                PrintDialog dlg = PrintDialogDefinition();
                ProgressVisible(true);
                PrintDocument docPrint = new PrintDocument();
                // The first card goes through the print dialog. The loop below reuses the settings
                // chosen there and prints without asking again.
                m_printcardModule.toolStripFirstBtn_Click(this, e);
                if (PrintOneCard(false, dlg, docPrint))
                {
                    // Designer values give Maximum 70, so with 17 entries oneStep is 68 / 17 = 4
                    // and index 5 shows 20. The two units held back leave room for the final jump
                    // to Maximum.
                    float oneStep = (float)(prgProgress.Maximum - 2) / m_printcardModule.UsersOrCardsQuantity;

                    while (!m_printcardModule.UsersOrCardsArrayEnd)
                    {
                        m_printcardModule.toolStripNextBtn_Click(this, e);
                        if (!PrintOneCard(true, dlg, docPrint))
                        {
                            return;
                        }
                        prgProgress.Value = (int)(m_printcardModule.UsersOrCardsCurrentIndex * oneStep);
                        // Each card after the first is followed by a ten-second pause on the
                        // calling thread before the next one.
                        System.Threading.Thread.Sleep(10000);
                    }
                    operationCompleted = true;
                }
            }
            catch (Exception exception)
            {
                Brarenix.Musketeer.Shared.RILShared.RILCommonDebug.ErrorLog(exception, true);
                MessageBox.Show(this, Strings.strPrintCards + " " + Strings.strFailed + "\n" + exception.Message);
            }
            finally
            {
                // Exactly one closing message is always shown. Cancelling the first dialog, a
                // failed card or an early return all count as failed.
                if (operationCompleted)
                {
                    prgProgress.Value = prgProgress.Maximum;
                    MessageBox.Show(this, Strings.strPrintCards + " " + Strings.strComplete);
                }
                else
                    MessageBox.Show(this, Strings.strPrintCards + " " + Strings.strFailed);
                ProgressVisible(false);
            }
        }

        private PrintDialog PrintDialogDefinition()
        {
            // The dialog offers only whole-document printing; page ranges, current page, selection
            // and print-to-file are turned off.
            PrintDialog dlg = new PrintDialog { AllowSomePages = false, AllowCurrentPage = false, AllowPrintToFile = false, AllowSelection = false };
            return dlg;
        }

        private bool PrintOneCard(bool bAll, PrintDialog dlg, PrintDocument docPrint)
        {
            try
            {
                m_bBackSidePrint = false;
                // The handler is attached on each call and removed in finally. Repeated calls on
                // the same document in Print All therefore draw each page once.
                docPrint.PrintPage += OnPrintPage;

                //Set margins to 0, because user selects margins in printer dialog
                docPrint.PrinterSettings.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);

                // Print All's later cards print at once with the settings the document kept from
                // the first call.
                if (bAll)
                    docPrint.Print();
                else
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // Assigning the dialog's settings replaces the earlier ones, so the zero
                        // margins must be set again right after.
                        docPrint.PrinterSettings = dlg.PrinterSettings;
                        docPrint.DefaultPageSettings = dlg.PrinterSettings.DefaultPageSettings;

                        //Set margins to 0, because user selects margins in printer dialog
                        docPrint.PrinterSettings.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);

                        // The duplex check runs on the chosen printer. Without a back-side photo
                        // it always passes, and the settings must then be valid before anything
                        // prints.
                        if (PrintDoubles(docPrint, null))
                        {
                            if (docPrint.PrinterSettings.IsValid)
                                docPrint.Print();
                            else
                            {
                                MessageBox.Show(this, Strings.strPrinter_properties_are_invalid);
                                return false;
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, Strings.strThe_selected_printer_does_not_support_duplex_printing);
                            return false;
                        }
                    }
                    else
                        return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                Brarenix.Musketeer.Shared.RILShared.RILCommonDebug.ErrorLog(exception, true);
                MessageBox.Show(this, Strings.strPrintCards + " " + Strings.strFailed + "\n" + exception.Message);
                return false;
            }
            finally
            {
                // Runs on every return path, including the exception path, so the document keeps
                // no handler between calls.
                docPrint.PrintPage -= OnPrintPage;
            }
        }

        /// <summary>
        /// When a back-side photo is printed, duplex is set to Vertical. A given document is
        /// handled before a given dialog, and CanDuplex is checked on either path. Without
        /// a back-side photo the result is always true, and an exception gives false.
        /// </summary>
        private bool PrintDoubles(PrintDocument docPrint, PrintDialog dlg)
        {

            try
            {
                if (m_printcardModule.BackSidePhoto)
                {
                    if (docPrint != null)
                    {
                        if (!docPrint.PrinterSettings.CanDuplex) return false;
                        docPrint.PrinterSettings.Duplex = Duplex.Vertical;
                        return true;
                    }
                    if (dlg != null)
                    {
                        if (!dlg.PrinterSettings.CanDuplex) return false;
                        dlg.PrinterSettings.Duplex = Duplex.Vertical;
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            catch (Exception exception)
            {
                Brarenix.Musketeer.Shared.RILShared.RILCommonDebug.ErrorLog(exception, true);
            }
            // Also reached when a back-side photo is expected but both arguments are null.
            return false;
        }

        private void ProgressVisible(bool vis)
        {
            this.Cursor = vis ? Cursors.WaitCursor : Cursors.Default;
            m_printcardModule.Cursor = vis ? Cursors.WaitCursor : Cursors.Default;
            lblProgress.Visible = vis;
            // The bar restarts at 1 each time it is shown.
            if (vis) prgProgress.Value = 1;
            prgProgress.Visible = vis;
        }
        #endregion Event Handlers

        #region Disposing Region
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the designer container is disposed here.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion Disposing Region

        #region Implementation
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPrintCardDesign));
            this.CancelBtn = new Button();
            this.BackBtn = new Button();
            this.NextBtn = new Button();
            this.PrintBtn = new Button();
            this.btnPrint = new Button();
            this.PrintAllBtn = new Button();
            this.lblProgress = new Label();
            this.prgProgress = new ProgressBar();
            this.SuspendLayout();
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new EventHandler(this.CancelBtn_Click);
            // 
            // BackBtn
            // 
            resources.ApplyResources(this.BackBtn, "BackBtn");
            this.BackBtn.Name = "BackBtn";
            this.BackBtn.UseVisualStyleBackColor = true;
            this.BackBtn.Click += new EventHandler(this.BackBtn_Click);
            // 
            // NextBtn
            // 
            resources.ApplyResources(this.NextBtn, "NextBtn");
            this.NextBtn.Name = "NextBtn";
            this.NextBtn.UseVisualStyleBackColor = true;
            this.NextBtn.Click += new EventHandler(this.NextBtn_Click);
            // 
            // PrintBtn
            // 
            resources.ApplyResources(this.PrintBtn, "PrintBtn");
            this.PrintBtn.Name = "PrintBtn";
            this.PrintBtn.UseVisualStyleBackColor = true;
            this.PrintBtn.Click += new EventHandler(this.PrintBtn_Click);
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);

            // 
            // PrintAllBtn
            // 
            resources.ApplyResources(this.PrintAllBtn, "PrintAllBtn");
            this.PrintAllBtn.Name = "PrintAllBtn";
            this.PrintAllBtn.UseVisualStyleBackColor = true;
            this.PrintAllBtn.Click += new EventHandler(this.PrintAllBtn_Click);
            // 
            // lblProgress
            // 
            this.lblProgress.BackColor = Color.Transparent;
            this.lblProgress.Cursor = Cursors.Default;
            resources.ApplyResources(this.lblProgress, "lblProgress");
            this.lblProgress.ForeColor = SystemColors.ControlText;
            this.lblProgress.Name = "lblProgress";
            // 
            // prgProgress
            // 
            resources.ApplyResources(this.prgProgress, "prgProgress");
            this.prgProgress.Maximum = 70;
            this.prgProgress.Name = "prgProgress";
            this.prgProgress.Value = 70;
            // 
            // frmPrintCardDesign
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.prgProgress);
            this.Controls.Add(this.PrintAllBtn);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.PrintBtn);
           
            
            this.Controls.Add(this.NextBtn);
            this.Controls.Add(this.BackBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmPrintCardDesign";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code
        #endregion Implementation

    }
}
#pragma warning restore 1591, 1587
