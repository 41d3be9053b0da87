/*
 * A WinForms layout surface for card designs. CardPanelBox stands for the card. Its size, back
 * color and background image come from a CardClubDesignInfo. The field controls (text boxes, a
 * barcode box, a person picture and sixteen company pictures) sit on the module beside it. The
 * constructor builds the controls and records the card and module rectangles in the base class.
 * InitCard then resizes the panel for orientation. EntityToControlsCard and ControlsToEntityCard
 * move field data and background between the entity and the controls through base-class helpers.
 * Every mouse and key event of the field controls is forwarded to the base Base* handlers, and
 * rulers are redrawn beside the panel on each panel paint.
 */
namespace Brarenix.Musketeer.Client
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;

    using System.Drawing;
    using System.Drawing.Printing;

    using Brarenix.Musketeer.Shared;
    using Brarenix.Musketeer.Shared.ACEntities;
    using Brarenix.Musketeer.Shared.RILShared;

    public sealed class CardControlModule : TemplateControlModule
    {
        #region Controls

        /// <summary>
        /// Point of the last mouse-down. BaseMouseDown sets it by ref and each later BaseMouseMove
        /// reads it; one field serves every field control.
        /// </summary>
        private Point m_MouseDownLocation;

        private TextBox CardDescriptionTextBox;

        private Label lblDatabaseFields;

        /// <summary>
        /// Each field comes as a pair. The ...Location box gets no event handlers, while its
        /// partner is read-only, hand-cursored and wired to all seven forwarding handlers.
        /// </summary>
        private TextBox CardNumberTextBoxLocation;
        private TransparentTextBox CardNumberTextBox;

        private TextBox UserNumberTextBoxLocation;
        private TransparentTextBox UserNumberTextBox;

        private TextBox LastNameTextBoxLocation;
        private TransparentTextBox LastNameTextBox;

        private TextBox FirstNameTextBoxLocation;
        private TransparentTextBox FirstNameTextBox;

        private TextBox DepartmentTextBoxLocation;
        private TransparentTextBox DepartmentTextBox;

        private TextBox TitleTextBoxLocation;
        private TransparentTextBox TitleTextBox;

        private TextBox BarcodeTextBoxLocation;
        private TextBox BarcodeTextBox;

        private TextBox PersonPictureBoxLocation;
        private PictureBox PersonPictureBox;

        private Label lblStaticFieldsBtn;
        private TextBox StaticFieldTextBoxLocation;
        private TransparentTextBox StaticFieldTextBox16;
        private TransparentTextBox StaticFieldTextBox15;
        private TransparentTextBox StaticFieldTextBox14;
        private TransparentTextBox StaticFieldTextBox13;
        private TransparentTextBox StaticFieldTextBox12;
        private TransparentTextBox StaticFieldTextBox11;
        private TransparentTextBox StaticFieldTextBox10;
        private TransparentTextBox StaticFieldTextBox9;
        private TransparentTextBox StaticFieldTextBox8;
        private TransparentTextBox StaticFieldTextBox7;
        private TransparentTextBox StaticFieldTextBox6;
        private TransparentTextBox StaticFieldTextBox5;
        private TransparentTextBox StaticFieldTextBox4;
        private TransparentTextBox StaticFieldTextBox3;
        private TransparentTextBox StaticFieldTextBox2;
        private TransparentTextBox StaticFieldTextBox1;

        private TextBox CompanyPictureBoxLocation;
        /// <summary>
        /// Read-only, borderless box whose text is set only by ActiveFieldMovingShow.
        /// </summary>
        private TextBox MovingInfoTextBox;
        private PictureBox CompanyPictureBox16;
        private PictureBox CompanyPictureBox15;
        private PictureBox CompanyPictureBox14;
        private PictureBox CompanyPictureBox13;
        private PictureBox CompanyPictureBox12;
        private PictureBox CompanyPictureBox11;
        private PictureBox CompanyPictureBox10;
        private PictureBox CompanyPictureBox9;
        private PictureBox CompanyPictureBox8;
        private PictureBox CompanyPictureBox7;
        private PictureBox CompanyPictureBox6;
        private PictureBox CompanyPictureBox5;
        private PictureBox CompanyPictureBox4;
        private PictureBox CompanyPictureBox3;
        private PictureBox CompanyPictureBox2;
        private PictureBox CompanyPictureBox1;

        /// <summary>
        /// Its Paint event redraws the rulers, and a mouse-down on it goes to OnControlMouseDown
        /// like the field controls.
        /// </summary>
        private Panel CardPanelBox;
        private readonly Brush m_Brush = Brushes.Black;
        /// <summary>
        /// Ruler unit handed to each new LinerDraw. It stays true until InitCard reads eScale, so
        /// rulers drawn before then use inches.
        /// </summary>
        private bool m_bInchStatus = true;

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Liner

        private LinerDraw m_lineDraw;

        private Graphics m_gr;
        private readonly Pen m_linePen;
        private readonly Font m_Font;

        /// <summary>
        /// Ruler offset from the panel edge. With the panel at Left 20, Top 30, the top ruler runs
        /// along y = 20 and the left ruler along x = 10.
        /// </summary>
        private const int m_shift = 10;
        private Point m_firstP;
        private Point m_lastP;

        #endregion

        private readonly CardClubDesignInfo m_cardClubDesignInfo;

        /// <summary>
        /// Filled by SetFieldsCardFieldsInfo in ControlsToEntityCard. If that call throws, whatever
        /// the field then holds is still stored in the entity.
        /// </summary>
        private CardDesignFieldInfo[] m_CardDesignFields;

        /// <summary>
        /// Runs no InitializeComponent, so every control, pen and font stays null; only the other
        /// constructor gives a working module.
        /// </summary>
        public CardControlModule()
        {
        }

        public CardControlModule(CardClubDesignInfo aCardClubDesignInfo) : base(aCardClubDesignInfo)
        {
            // Must run first: SetCardRect below reads CardPanelBox, which InitializeComponent
            // creates.
            InitializeComponent();

            this.m_cardClubDesignInfo = aCardClubDesignInfo;
            this.baseParent = this;
            
            // The card rect is the panel's bounds in module coordinates; the user-control rect is
            // this module's own location and size.
            SetCardRect(CardPanelBox.Location, CardPanelBox.Size);
            SetUserControlRect(this.Location, this.Size);
            basePrintStatus = false;

            // Pen and font are kept for the module's life and passed to every LinerDraw built in
            // CardDrawLiners.
            m_linePen = new Pen(Color.Black) { Width = 1 };
            m_Font = new Font("Microsoft Sans Serif", 9f);

            m_firstP = new Point();
            m_lastP = new Point(); 

        }

        #region Init Card 

        /// <summary>
        /// Swaps width and height for vertical cards and writes the panel size back into the
        /// caller's entity in unswapped form, so a repeated call gives the same panel. Example:
        /// 300x200 vertical gives a panel 200 wide, 300 tall, and dWidth stays 300. The int casts
        /// drop fractions, so 85.6 becomes 85.
        /// </summary>
        public void InitCard(ref CardClubDesignInfo aCardClubDesignInfo)
        {
            Size lSize = new Size(){Width = (int)aCardClubDesignInfo.dWidth, Height = (int)aCardClubDesignInfo.dHeight};
            bool lVertical = aCardClubDesignInfo.eOrientation == eCardDesignOrientation.Vertical;
            m_bInchStatus = aCardClubDesignInfo.eScale == eCardDesignScale.Inches;

            CardPanelBox.Width = lVertical ? lSize.Height : lSize.Width;
            CardPanelBox.Height = lVertical ? lSize.Width : lSize.Height;

            // Refreshed after the resize so base-class code works with the new panel size.
            SetCardRect(CardPanelBox.Location, CardPanelBox.Size);

            aCardClubDesignInfo.dWidth = lVertical ? CardPanelBox.Height : CardPanelBox.Width;
            aCardClubDesignInfo.dHeight = lVertical ? CardPanelBox.Width : CardPanelBox.Height;

            // Redrawn at once so the rulers match the new size and the unit just read from eScale.
            CardDrawLiners();
        }

        #endregion

        public void ActiveFieldMovingShow(string aInfo)
        {
            MovingInfoTextBox.Text = aInfo;
        }

        public void EntityToControlsCard()
        {
            // Each entry point clears basePrintStatus before using the base helpers.
            basePrintStatus = false;
            GetFieldsCardFieldsInfo(m_cardClubDesignInfo, null, this);

            CardPanelBox.BackColor = m_cardClubDesignInfo.cColor;
            if (m_cardClubDesignInfo.imgBytes != null)
            {
				// Only set when bytes exist. With null bytes, an image already on the panel stays.
				CardPanelBox.BackgroundImage = MainHelper.DecodeImage(m_cardClubDesignInfo.imgBytes);
            }

            // Positions use baseCardRect as last set by the constructor or InitCard.
            SetControlsToCard(baseCardRect);
        }

        public void ControlsToEntityCard()
        {
            basePrintStatus = false;
            // A failure here is only logged, so the color and image below are still saved.
            try
            {
                SetFieldsCardFieldsInfo(out m_CardDesignFields);
            }
            catch (Exception Ex)
            {
                RILCommonDebug.ErrorLog(Ex);
            }

            m_cardClubDesignInfo.cardDesignFieldInfos = m_CardDesignFields;

            m_cardClubDesignInfo.cColor = CardPanelBox.BackColor;
            if (CardPanelBox.BackgroundImage != null)
            {
                m_cardClubDesignInfo.imgBytes = MainHelper.EncodeImage(CardPanelBox.BackgroundImage);
                m_cardClubDesignInfo.eBackgroud = eCardDesignBackgroud.Image;
            }
            else
            {
                m_cardClubDesignInfo.imgBytes = null;
                // With no image, the kind is None when the color equals the system Control color,
                // otherwise Color. For example, a white panel gives Color.
                m_cardClubDesignInfo.eBackgroud = m_cardClubDesignInfo.cColor == Color.FromKnownColor(KnownColor.Control)
                                                      ? eCardDesignBackgroud.None
                                                      : eCardDesignBackgroud.Color;
            }

            Control lWCc = null;
            Control lVcC = null;
            // The card control's children are cleared only when both base lookups succeed and it
            // has at least one child.
            if (GetCardControl(ref lWCc) && GetCardControlModule(ref lVcC) &&
                lWCc.Controls.Count > 0)
            {
                lWCc.Controls.Clear();
            }
        }

        public void ReturnAllControls2Place()
        {
            // Hands this module to the base overload as the container to work on.
            ReturnAllControls2Place(this);
        }

        private void OnControlMouseDown(object sender, MouseEventArgs e)
        {
			// Stores the press point by ref in m_MouseDownLocation. OnControlMouseMove passes the
			// same field, which is how a drag knows its start.
			BaseMouseDown(ref sender, ref e, ref m_MouseDownLocation);
        }

        private void OnControlMouseEnter(object sender, EventArgs e)
        {
            BaseMouseEnter(sender);
        }

        private void OnControlMouseLeave(object sender, EventArgs e)
        {
			BaseMouseLeave(ref sender);
        }

        private void OnControlMouseMove(object sender, MouseEventArgs e)
        {
			BaseMouseMove(ref sender, ref e, m_MouseDownLocation);
        }

        private void OnControlMouseUp(object sender, MouseEventArgs e)
        {
			BaseMouseUp(ref sender, ref e);
        }

        private void OnControlKeyDown(object sender, KeyEventArgs e)
        {
            BaseKeyDown(sender, e);
        }

        private void OnControlKeyUp(object sender, KeyEventArgs e)
        {
            // Only the key arguments are passed on, not the sender.
            BaseKeyUp(e);
        }

        private void CardPanelBox_Paint(object sender, PaintEventArgs e)
        {
            // Each paint of the panel redraws both rulers on the module around it.
            CardDrawLiners();
        }

        private void CardDrawLiners()
        {
            // Made once the module is placed in its window (made before, its controls are not
            // shown). It draws on the module itself, so ruler coordinates are in the module's
            // client space, the same space as CardPanelBox.Left/Top.
            if (m_gr == null)
                m_gr = CreateGraphics();
            // A fresh LinerDraw on each call, so a scale change from InitCard takes effect on the
            // next draw.
            m_lineDraw = new LinerDraw(m_gr, m_linePen, m_Font, m_Brush, m_bInchStatus);
            // Top ruler: from the panel's left edge to its right edge, m_shift pixels above its
            // top.
            m_firstP.X = CardPanelBox.Left;
            m_firstP.Y = CardPanelBox.Top - m_shift;
            m_lastP.X = CardPanelBox.Left + CardPanelBox.Width;
            m_lastP.Y = CardPanelBox.Top - m_shift;
            m_lineDraw.LinerBuilding(m_gr, m_firstP, m_lastP);
            // Left ruler: from the panel's top to its bottom, m_shift pixels left of its left
            // edge; the points are reused from the top ruler.
            m_firstP.X = CardPanelBox.Left - m_shift;
            m_firstP.Y = CardPanelBox.Top;
            m_lastP.X = CardPanelBox.Left - m_shift;
            m_lastP.Y = CardPanelBox.Top + CardPanelBox.Height;
            m_lineDraw.LinerBuilding(m_gr, m_firstP, m_lastP);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CardControlModule));
            this.lblDatabaseFields = new System.Windows.Forms.Label();
            this.CardNumberTextBoxLocation = new System.Windows.Forms.TextBox();
            this.CardNumberTextBox = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.UserNumberTextBoxLocation = new System.Windows.Forms.TextBox();
            this.UserNumberTextBox = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.LastNameTextBoxLocation = new System.Windows.Forms.TextBox();
            this.LastNameTextBox = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.FirstNameTextBoxLocation = new System.Windows.Forms.TextBox();
            this.FirstNameTextBox = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.DepartmentTextBoxLocation = new System.Windows.Forms.TextBox();
            this.DepartmentTextBox = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.TitleTextBoxLocation = new System.Windows.Forms.TextBox();
            this.TitleTextBox = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.BarcodeTextBoxLocation = new System.Windows.Forms.TextBox();
            this.BarcodeTextBox = new System.Windows.Forms.TextBox();
            this.PersonPictureBoxLocation = new System.Windows.Forms.TextBox();
            this.lblStaticFieldsBtn = new System.Windows.Forms.Label();
            this.StaticFieldTextBoxLocation = new System.Windows.Forms.TextBox();
            this.StaticFieldTextBox16 = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox15 = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox14 = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox13 = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox12 = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox11 = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox10 = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox9 = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox8 = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox7 = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox6 = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox5 = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox4 = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox3 = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox2 = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.StaticFieldTextBox1 = new Brarenix.Musketeer.Client.BaseControlModule.TransparentTextBox();
            this.CompanyPictureBoxLocation = new System.Windows.Forms.TextBox();
            this.MovingInfoTextBox = new System.Windows.Forms.TextBox();
            this.CardDescriptionTextBox = new System.Windows.Forms.TextBox();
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
            this.PersonPictureBox = new System.Windows.Forms.PictureBox();
            this.CardPanelBox = new System.Windows.Forms.Panel();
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
            ((System.ComponentModel.ISupportInitialize)(this.PersonPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDatabaseFields
            // 
            resources.ApplyResources(this.lblDatabaseFields, "lblDatabaseFields");
            this.lblDatabaseFields.Name = "lblDatabaseFields";
            // 
            // CardNumberTextBoxLocation
            // 
            this.CardNumberTextBoxLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.CardNumberTextBoxLocation, "CardNumberTextBoxLocation");
            this.CardNumberTextBoxLocation.Name = "CardNumberTextBoxLocation";
            // 
            // CardNumberTextBox
            // 
            this.CardNumberTextBox.BackAlpha = ((byte)(255));
            this.CardNumberTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.CardNumberTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CardNumberTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.CardNumberTextBox, "CardNumberTextBox");
            this.CardNumberTextBox.Name = "CardNumberTextBox";
            this.CardNumberTextBox.ReadOnly = true;
            this.CardNumberTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.CardNumberTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.CardNumberTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CardNumberTextBox.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CardNumberTextBox.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CardNumberTextBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CardNumberTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // UserNumberTextBoxLocation
            // 
            this.UserNumberTextBoxLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.UserNumberTextBoxLocation, "UserNumberTextBoxLocation");
            this.UserNumberTextBoxLocation.Name = "UserNumberTextBoxLocation";
            // 
            // UserNumberTextBox
            // 
            this.UserNumberTextBox.BackAlpha = ((byte)(255));
            this.UserNumberTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.UserNumberTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.UserNumberTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.UserNumberTextBox, "UserNumberTextBox");
            this.UserNumberTextBox.Name = "UserNumberTextBox";
            this.UserNumberTextBox.ReadOnly = true;
            this.UserNumberTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.UserNumberTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.UserNumberTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.UserNumberTextBox.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.UserNumberTextBox.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.UserNumberTextBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.UserNumberTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // LastNameTextBoxLocation
            // 
            this.LastNameTextBoxLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.LastNameTextBoxLocation, "LastNameTextBoxLocation");
            this.LastNameTextBoxLocation.Name = "LastNameTextBoxLocation";
            // 
            // LastNameTextBox
            // 
            this.LastNameTextBox.BackAlpha = ((byte)(255));
            this.LastNameTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.LastNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LastNameTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.LastNameTextBox, "LastNameTextBox");
            this.LastNameTextBox.Name = "LastNameTextBox";
            this.LastNameTextBox.ReadOnly = true;
            this.LastNameTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.LastNameTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.LastNameTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.LastNameTextBox.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.LastNameTextBox.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.LastNameTextBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.LastNameTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // FirstNameTextBoxLocation
            // 
            this.FirstNameTextBoxLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.FirstNameTextBoxLocation, "FirstNameTextBoxLocation");
            this.FirstNameTextBoxLocation.Name = "FirstNameTextBoxLocation";
            // 
            // FirstNameTextBox
            // 
            this.FirstNameTextBox.BackAlpha = ((byte)(255));
            this.FirstNameTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.FirstNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FirstNameTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.FirstNameTextBox, "FirstNameTextBox");
            this.FirstNameTextBox.Name = "FirstNameTextBox";
            this.FirstNameTextBox.ReadOnly = true;
            this.FirstNameTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.FirstNameTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.FirstNameTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.FirstNameTextBox.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.FirstNameTextBox.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.FirstNameTextBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.FirstNameTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // DepartmentTextBoxLocation
            // 
            this.DepartmentTextBoxLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.DepartmentTextBoxLocation, "DepartmentTextBoxLocation");
            this.DepartmentTextBoxLocation.Name = "DepartmentTextBoxLocation";
            // 
            // DepartmentTextBox
            // 
            this.DepartmentTextBox.BackAlpha = ((byte)(255));
            this.DepartmentTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.DepartmentTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DepartmentTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.DepartmentTextBox, "DepartmentTextBox");
            this.DepartmentTextBox.Name = "DepartmentTextBox";
            this.DepartmentTextBox.ReadOnly = true;
            this.DepartmentTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.DepartmentTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.DepartmentTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.DepartmentTextBox.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.DepartmentTextBox.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.DepartmentTextBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.DepartmentTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // TitleTextBoxLocation
            // 
            this.TitleTextBoxLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.TitleTextBoxLocation, "TitleTextBoxLocation");
            this.TitleTextBoxLocation.Name = "TitleTextBoxLocation";
            // 
            // TitleTextBox
            // 
            this.TitleTextBox.BackAlpha = ((byte)(255));
            this.TitleTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.TitleTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TitleTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.TitleTextBox, "TitleTextBox");
            this.TitleTextBox.Name = "TitleTextBox";
            this.TitleTextBox.ReadOnly = true;
            this.TitleTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.TitleTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.TitleTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.TitleTextBox.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.TitleTextBox.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.TitleTextBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.TitleTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // BarcodeTextBoxLocation
            // 
            this.BarcodeTextBoxLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.BarcodeTextBoxLocation, "BarcodeTextBoxLocation");
            this.BarcodeTextBoxLocation.Name = "BarcodeTextBoxLocation";
            // 
            // BarcodeTextBox
            // 
            this.BarcodeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BarcodeTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.BarcodeTextBox, "BarcodeTextBox");
            this.BarcodeTextBox.Name = "BarcodeTextBox";
            this.BarcodeTextBox.ReadOnly = true;
            this.BarcodeTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.BarcodeTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.BarcodeTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.BarcodeTextBox.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.BarcodeTextBox.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.BarcodeTextBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.BarcodeTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // PersonPictureBoxLocation
            // 
            resources.ApplyResources(this.PersonPictureBoxLocation, "PersonPictureBoxLocation");
            this.PersonPictureBoxLocation.Name = "PersonPictureBoxLocation";
            // 
            // lblStaticFieldsBtn
            // 
            resources.ApplyResources(this.lblStaticFieldsBtn, "lblStaticFieldsBtn");
            this.lblStaticFieldsBtn.Name = "lblStaticFieldsBtn";
            // 
            // StaticFieldTextBoxLocation
            // 
            this.StaticFieldTextBoxLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.StaticFieldTextBoxLocation, "StaticFieldTextBoxLocation");
            this.StaticFieldTextBoxLocation.Name = "StaticFieldTextBoxLocation";
            // 
            // StaticFieldTextBox16
            // 
            this.StaticFieldTextBox16.BackAlpha = ((byte)(255));
            this.StaticFieldTextBox16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.StaticFieldTextBox16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StaticFieldTextBox16.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox16, "StaticFieldTextBox16");
            this.StaticFieldTextBox16.Name = "StaticFieldTextBox16";
            this.StaticFieldTextBox16.ReadOnly = true;
            this.StaticFieldTextBox16.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox16.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox16.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox16.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox16.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox16.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox15
            // 
            this.StaticFieldTextBox15.BackAlpha = ((byte)(255));
            this.StaticFieldTextBox15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.StaticFieldTextBox15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StaticFieldTextBox15.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox15, "StaticFieldTextBox15");
            this.StaticFieldTextBox15.Name = "StaticFieldTextBox15";
            this.StaticFieldTextBox15.ReadOnly = true;
            this.StaticFieldTextBox15.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox15.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox15.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox15.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox15.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox15.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox14
            // 
            this.StaticFieldTextBox14.BackAlpha = ((byte)(255));
            this.StaticFieldTextBox14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.StaticFieldTextBox14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StaticFieldTextBox14.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox14, "StaticFieldTextBox14");
            this.StaticFieldTextBox14.Name = "StaticFieldTextBox14";
            this.StaticFieldTextBox14.ReadOnly = true;
            this.StaticFieldTextBox14.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox14.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox14.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox14.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox14.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox14.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox13
            // 
            this.StaticFieldTextBox13.BackAlpha = ((byte)(255));
            this.StaticFieldTextBox13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.StaticFieldTextBox13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StaticFieldTextBox13.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox13, "StaticFieldTextBox13");
            this.StaticFieldTextBox13.Name = "StaticFieldTextBox13";
            this.StaticFieldTextBox13.ReadOnly = true;
            this.StaticFieldTextBox13.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox13.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox13.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox13.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox13.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox13.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox12
            // 
            this.StaticFieldTextBox12.BackAlpha = ((byte)(255));
            this.StaticFieldTextBox12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.StaticFieldTextBox12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StaticFieldTextBox12.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox12, "StaticFieldTextBox12");
            this.StaticFieldTextBox12.Name = "StaticFieldTextBox12";
            this.StaticFieldTextBox12.ReadOnly = true;
            this.StaticFieldTextBox12.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox12.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox12.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox12.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox11
            // 
            this.StaticFieldTextBox11.BackAlpha = ((byte)(255));
            this.StaticFieldTextBox11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.StaticFieldTextBox11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StaticFieldTextBox11.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox11, "StaticFieldTextBox11");
            this.StaticFieldTextBox11.Name = "StaticFieldTextBox11";
            this.StaticFieldTextBox11.ReadOnly = true;
            this.StaticFieldTextBox11.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox11.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox11.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox11.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox10
            // 
            this.StaticFieldTextBox10.BackAlpha = ((byte)(255));
            this.StaticFieldTextBox10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.StaticFieldTextBox10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StaticFieldTextBox10.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox10, "StaticFieldTextBox10");
            this.StaticFieldTextBox10.Name = "StaticFieldTextBox10";
            this.StaticFieldTextBox10.ReadOnly = true;
            this.StaticFieldTextBox10.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox10.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox10.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox10.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox10.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox10.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox9
            // 
            this.StaticFieldTextBox9.BackAlpha = ((byte)(255));
            this.StaticFieldTextBox9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.StaticFieldTextBox9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StaticFieldTextBox9.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox9, "StaticFieldTextBox9");
            this.StaticFieldTextBox9.Name = "StaticFieldTextBox9";
            this.StaticFieldTextBox9.ReadOnly = true;
            this.StaticFieldTextBox9.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox9.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox9.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox9.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox9.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox8
            // 
            this.StaticFieldTextBox8.BackAlpha = ((byte)(255));
            this.StaticFieldTextBox8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.StaticFieldTextBox8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StaticFieldTextBox8.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox8, "StaticFieldTextBox8");
            this.StaticFieldTextBox8.Name = "StaticFieldTextBox8";
            this.StaticFieldTextBox8.ReadOnly = true;
            this.StaticFieldTextBox8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox8.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox8.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox8.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox8.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox7
            // 
            this.StaticFieldTextBox7.BackAlpha = ((byte)(255));
            this.StaticFieldTextBox7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.StaticFieldTextBox7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StaticFieldTextBox7.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox7, "StaticFieldTextBox7");
            this.StaticFieldTextBox7.Name = "StaticFieldTextBox7";
            this.StaticFieldTextBox7.ReadOnly = true;
            this.StaticFieldTextBox7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox7.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox7.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox7.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox7.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox6
            // 
            this.StaticFieldTextBox6.BackAlpha = ((byte)(255));
            this.StaticFieldTextBox6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.StaticFieldTextBox6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StaticFieldTextBox6.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox6, "StaticFieldTextBox6");
            this.StaticFieldTextBox6.Name = "StaticFieldTextBox6";
            this.StaticFieldTextBox6.ReadOnly = true;
            this.StaticFieldTextBox6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox6.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox6.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox6.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox6.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox5
            // 
            this.StaticFieldTextBox5.BackAlpha = ((byte)(255));
            this.StaticFieldTextBox5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.StaticFieldTextBox5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StaticFieldTextBox5.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox5, "StaticFieldTextBox5");
            this.StaticFieldTextBox5.Name = "StaticFieldTextBox5";
            this.StaticFieldTextBox5.ReadOnly = true;
            this.StaticFieldTextBox5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox5.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox5.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox5.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox4
            // 
            this.StaticFieldTextBox4.BackAlpha = ((byte)(255));
            this.StaticFieldTextBox4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.StaticFieldTextBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StaticFieldTextBox4.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox4, "StaticFieldTextBox4");
            this.StaticFieldTextBox4.Name = "StaticFieldTextBox4";
            this.StaticFieldTextBox4.ReadOnly = true;
            this.StaticFieldTextBox4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox4.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox4.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox3
            // 
            this.StaticFieldTextBox3.BackAlpha = ((byte)(255));
            this.StaticFieldTextBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.StaticFieldTextBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StaticFieldTextBox3.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox3, "StaticFieldTextBox3");
            this.StaticFieldTextBox3.Name = "StaticFieldTextBox3";
            this.StaticFieldTextBox3.ReadOnly = true;
            this.StaticFieldTextBox3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox3.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox3.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox2
            // 
            this.StaticFieldTextBox2.BackAlpha = ((byte)(255));
            this.StaticFieldTextBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.StaticFieldTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StaticFieldTextBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox2, "StaticFieldTextBox2");
            this.StaticFieldTextBox2.Name = "StaticFieldTextBox2";
            this.StaticFieldTextBox2.ReadOnly = true;
            this.StaticFieldTextBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox2.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox2.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // StaticFieldTextBox1
            // 
            this.StaticFieldTextBox1.BackAlpha = ((byte)(255));
            this.StaticFieldTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.StaticFieldTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StaticFieldTextBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.StaticFieldTextBox1, "StaticFieldTextBox1");
            this.StaticFieldTextBox1.Name = "StaticFieldTextBox1";
            this.StaticFieldTextBox1.ReadOnly = true;
            this.StaticFieldTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.StaticFieldTextBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            this.StaticFieldTextBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.StaticFieldTextBox1.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.StaticFieldTextBox1.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.StaticFieldTextBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.StaticFieldTextBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBoxLocation
            // 
            this.CompanyPictureBoxLocation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CompanyPictureBoxLocation.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.CompanyPictureBoxLocation, "CompanyPictureBoxLocation");
            this.CompanyPictureBoxLocation.Name = "CompanyPictureBoxLocation";
            // 
            // MovingInfoTextBox
            // 
            this.MovingInfoTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.MovingInfoTextBox, "MovingInfoTextBox");
            this.MovingInfoTextBox.Name = "MovingInfoTextBox";
            this.MovingInfoTextBox.ReadOnly = true;
            // 
            // CardDescriptionTextBox
            // 
            this.CardDescriptionTextBox.AcceptsReturn = true;
            this.CardDescriptionTextBox.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.CardDescriptionTextBox, "CardDescriptionTextBox");
            this.CardDescriptionTextBox.Name = "CardDescriptionTextBox";
            this.CardDescriptionTextBox.ReadOnly = true;
            // 
            // CompanyPictureBox1
            // 
            this.CompanyPictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox1.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox1, "CompanyPictureBox1");
            this.CompanyPictureBox1.Name = "CompanyPictureBox1";
            this.CompanyPictureBox1.TabStop = false;
            this.CompanyPictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox1.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox1.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox2
            // 
            this.CompanyPictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox2.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox2, "CompanyPictureBox2");
            this.CompanyPictureBox2.Name = "CompanyPictureBox2";
            this.CompanyPictureBox2.TabStop = false;
            this.CompanyPictureBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox2.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox2.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox3
            // 
            this.CompanyPictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox3.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox3, "CompanyPictureBox3");
            this.CompanyPictureBox3.Name = "CompanyPictureBox3";
            this.CompanyPictureBox3.TabStop = false;
            this.CompanyPictureBox3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox3.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox3.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox4
            // 
            this.CompanyPictureBox4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox4.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox4, "CompanyPictureBox4");
            this.CompanyPictureBox4.Name = "CompanyPictureBox4";
            this.CompanyPictureBox4.TabStop = false;
            this.CompanyPictureBox4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox4.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox4.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox5
            // 
            this.CompanyPictureBox5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox5.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox5, "CompanyPictureBox5");
            this.CompanyPictureBox5.Name = "CompanyPictureBox5";
            this.CompanyPictureBox5.TabStop = false;
            this.CompanyPictureBox5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox5.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox5.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox6
            // 
            this.CompanyPictureBox6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox6.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox6, "CompanyPictureBox6");
            this.CompanyPictureBox6.Name = "CompanyPictureBox6";
            this.CompanyPictureBox6.TabStop = false;
            this.CompanyPictureBox6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox6.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox6.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox6.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox7
            // 
            this.CompanyPictureBox7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox7.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox7, "CompanyPictureBox7");
            this.CompanyPictureBox7.Name = "CompanyPictureBox7";
            this.CompanyPictureBox7.TabStop = false;
            this.CompanyPictureBox7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox7.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox7.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox7.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox8
            // 
            this.CompanyPictureBox8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox8.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox8, "CompanyPictureBox8");
            this.CompanyPictureBox8.Name = "CompanyPictureBox8";
            this.CompanyPictureBox8.TabStop = false;
            this.CompanyPictureBox8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox8.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox8.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox8.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox9
            // 
            this.CompanyPictureBox9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox9.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox9, "CompanyPictureBox9");
            this.CompanyPictureBox9.Name = "CompanyPictureBox9";
            this.CompanyPictureBox9.TabStop = false;
            this.CompanyPictureBox9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox9.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox9.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox9.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox10
            // 
            this.CompanyPictureBox10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox10.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox10, "CompanyPictureBox10");
            this.CompanyPictureBox10.Name = "CompanyPictureBox10";
            this.CompanyPictureBox10.TabStop = false;
            this.CompanyPictureBox10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox10.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox10.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox10.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox10.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox11
            // 
            this.CompanyPictureBox11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox11.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox11, "CompanyPictureBox11");
            this.CompanyPictureBox11.Name = "CompanyPictureBox11";
            this.CompanyPictureBox11.TabStop = false;
            this.CompanyPictureBox11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox11.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox11.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox11.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox12
            // 
            this.CompanyPictureBox12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox12.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox12, "CompanyPictureBox12");
            this.CompanyPictureBox12.Name = "CompanyPictureBox12";
            this.CompanyPictureBox12.TabStop = false;
            this.CompanyPictureBox12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox12.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox12.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox12.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox13
            // 
            this.CompanyPictureBox13.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox13.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox13, "CompanyPictureBox13");
            this.CompanyPictureBox13.Name = "CompanyPictureBox13";
            this.CompanyPictureBox13.TabStop = false;
            this.CompanyPictureBox13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox13.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox13.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox13.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox13.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox14
            // 
            this.CompanyPictureBox14.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox14.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox14, "CompanyPictureBox14");
            this.CompanyPictureBox14.Name = "CompanyPictureBox14";
            this.CompanyPictureBox14.TabStop = false;
            this.CompanyPictureBox14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox14.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox14.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox14.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox14.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox15
            // 
            this.CompanyPictureBox15.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox15.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox15, "CompanyPictureBox15");
            this.CompanyPictureBox15.Name = "CompanyPictureBox15";
            this.CompanyPictureBox15.TabStop = false;
            this.CompanyPictureBox15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox15.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox15.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox15.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox15.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CompanyPictureBox16
            // 
            this.CompanyPictureBox16.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompanyPictureBox16.Image = global::Brarenix.Musketeer.Client.Properties.Resources.desktop_loginl_48X48px;
            resources.ApplyResources(this.CompanyPictureBox16, "CompanyPictureBox16");
            this.CompanyPictureBox16.Name = "CompanyPictureBox16";
            this.CompanyPictureBox16.TabStop = false;
            this.CompanyPictureBox16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.CompanyPictureBox16.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.CompanyPictureBox16.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.CompanyPictureBox16.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.CompanyPictureBox16.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // PersonPictureBox
            // 
            this.PersonPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PersonPictureBox.Image = global::Brarenix.Musketeer.Client.Properties.Resources.imgPerson;
            resources.ApplyResources(this.PersonPictureBox, "PersonPictureBox");
            this.PersonPictureBox.Name = "PersonPictureBox";
            this.PersonPictureBox.TabStop = false;
            this.PersonPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            this.PersonPictureBox.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
            this.PersonPictureBox.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
            this.PersonPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseMove);
            this.PersonPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseUp);
            // 
            // CardPanelBox
            // 
            resources.ApplyResources(this.CardPanelBox, "CardPanelBox");
            this.CardPanelBox.Name = "CardPanelBox";
            this.CardPanelBox.Paint += new System.Windows.Forms.PaintEventHandler(this.CardPanelBox_Paint);
            this.CardPanelBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnControlMouseDown);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.CardPanelBox);
            this.Controls.Add(this.MovingInfoTextBox);
            this.Controls.Add(this.CompanyPictureBox1);
            this.Controls.Add(this.CompanyPictureBox2);
            this.Controls.Add(this.CompanyPictureBox3);
            this.Controls.Add(this.CompanyPictureBox4);
            this.Controls.Add(this.CompanyPictureBox5);
            this.Controls.Add(this.CompanyPictureBox6);
            this.Controls.Add(this.CompanyPictureBox7);
            this.Controls.Add(this.CompanyPictureBox8);
            this.Controls.Add(this.CompanyPictureBox9);
            this.Controls.Add(this.CompanyPictureBox10);
            this.Controls.Add(this.CompanyPictureBox11);
            this.Controls.Add(this.CompanyPictureBox12);
            this.Controls.Add(this.CompanyPictureBox13);
            this.Controls.Add(this.CompanyPictureBox14);
            this.Controls.Add(this.CompanyPictureBox15);
            this.Controls.Add(this.CompanyPictureBox16);
            this.Controls.Add(this.CompanyPictureBoxLocation);
            this.Controls.Add(this.StaticFieldTextBox1);
            this.Controls.Add(this.StaticFieldTextBox2);
            this.Controls.Add(this.StaticFieldTextBox3);
            this.Controls.Add(this.StaticFieldTextBox4);
            this.Controls.Add(this.StaticFieldTextBox5);
            this.Controls.Add(this.StaticFieldTextBox6);
            this.Controls.Add(this.StaticFieldTextBox7);
            this.Controls.Add(this.StaticFieldTextBox8);
            this.Controls.Add(this.StaticFieldTextBox9);
            this.Controls.Add(this.StaticFieldTextBox10);
            this.Controls.Add(this.StaticFieldTextBox11);
            this.Controls.Add(this.StaticFieldTextBox12);
            this.Controls.Add(this.StaticFieldTextBox13);
            this.Controls.Add(this.StaticFieldTextBox14);
            this.Controls.Add(this.StaticFieldTextBox15);
            this.Controls.Add(this.StaticFieldTextBox16);
            this.Controls.Add(this.StaticFieldTextBoxLocation);
            this.Controls.Add(this.lblStaticFieldsBtn);
            this.Controls.Add(this.PersonPictureBox);
            this.Controls.Add(this.PersonPictureBoxLocation);
            this.Controls.Add(this.BarcodeTextBox);
            this.Controls.Add(this.BarcodeTextBoxLocation);
            this.Controls.Add(this.TitleTextBox);
            this.Controls.Add(this.TitleTextBoxLocation);
            this.Controls.Add(this.DepartmentTextBox);
            this.Controls.Add(this.DepartmentTextBoxLocation);
            this.Controls.Add(this.FirstNameTextBox);
            this.Controls.Add(this.FirstNameTextBoxLocation);
            this.Controls.Add(this.LastNameTextBox);
            this.Controls.Add(this.LastNameTextBoxLocation);
            this.Controls.Add(this.UserNumberTextBox);
            this.Controls.Add(this.UserNumberTextBoxLocation);
            this.Controls.Add(this.CardNumberTextBox);
            this.Controls.Add(this.CardNumberTextBoxLocation);
            this.Controls.Add(this.lblDatabaseFields);
            this.Controls.Add(this.CardDescriptionTextBox);
            this.Name = "CardControlModule";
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
            ((System.ComponentModel.ISupportInitialize)(this.PersonPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
