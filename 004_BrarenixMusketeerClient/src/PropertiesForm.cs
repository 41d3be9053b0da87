/*
 * Dialog that edits the position, size and border of one TextBox or PictureBox on a card, shown in
 * inches or centimetres instead of pixels. The constructor converts the card's maximum size to the
 * chosen unit. Load reads the control's pixel bounds, relative to the card location, into the four
 * m_custom fields and the text boxes. Each TextChanged handler parses and clamps its box into the
 * matching field, and OK converts the fields back to pixels and writes them onto the control.
 * Holding Shift or Ctrl in a box disables the other three boxes until the key is released.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Brarenix.Musketeer.Client
{
    public class PropertiesForm : LocalizableForm
	{
        #region Private constants
        
        /// <summary>
        /// Pixels per inch used by both conversions; the actual screen DPI is not consulted.
        /// </summary>
        private const double inch2Pixels = 96.0;
        private const double inches2Cm = 2.54;
        private const string m_defName = "Photo";
        /// <summary>
        /// A PictureBox whose Name contains this text, and which has no Text, gets a title built
        /// from its name in Load.
        /// </summary>
        private const string m_LogoName = "CompanyPictureBox";
        private const string m_strBlank = " ";
        #endregion

        #region Private consts
        
        /// <summary>
        /// The control being edited; its bounds and border change only in OKBtn_Click.
        /// </summary>
        private readonly Control m_Cntrl;
        /// <summary>
        /// Card size in display units, converted once in the constructor: m_MaxHeight bounds top
        /// and height, m_MaxWidth bounds left and width.
        /// </summary>
        private readonly double m_MaxWidth;
        private readonly double m_MaxHeight;
        private readonly bool m_bInchStatus;
        /// <summary>
        /// Card origin in the parent's pixel coordinates; Load subtracts it and OK adds it back, so
        /// the dialog shows positions relative to the card.
        /// </summary>
        private Point m_CardLocation;
        
        #endregion
	    
        #region Private vars

        /// <summary>
        /// Last accepted values in display units; a TextChanged handler falls back to its field
        /// when parsing fails, and OK converts them back to pixels.
        /// </summary>
        private double m_customTop = 0.0;
        private double m_customLeft = 0.0;
        private double m_customWidth = 0.0;
        private double m_customHeight = 0.0;
        private string m_fieldName;
        /// <summary>
        /// True while all four boxes may be enabled; cleared while Shift or Ctrl is held in one of
        /// them.
        /// </summary>
        private bool m_bTextChangeStatus;
        /// <summary>
        /// Mirrors BorderCheckBox and is exposed through propertiesBorderStatus; only TextBox and
        /// PictureBox borders are read or written.
        /// </summary>
        public bool m_bBorderStatus = false;

        #endregion

        #region Controls

        private CheckBox BorderCheckBox;
        private GroupBox PositionGroupBox;
        private Label TopLbl;
        private Label TopMaxLbl;
        private TextBox TopTextBox;
        private TextBox LeftTextBox;
        private Label LeftLbl;
        private Label LeftMaxLbl;
        private GroupBox SizeGroupBox;
        private Label HeightMaxLbl;
        private TextBox HeightTextBox;
        private Label HeightLbl;
        private TextBox WidthTextBox;
        private Label WidthLbl;
        private Label WidthMaxLbl;
        private Button OKBtn;
        private Button CancelBtn;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructors

        /// <summary>
        /// The maxima are cast to int before conversion, so a fractional pixel is dropped: 383.7
        /// becomes 383, or 3.990 in. Passing abKeyPressStatus true starts with every box disabled
        /// except a focused one. InitializeComponent runs last, so the handlers it wires find these
        /// fields set.
        /// </summary>
        public PropertiesForm(Control aParent, double aMaxWidth, double aMaxHeight, bool aInchStatus, Point aCardLocation, bool abKeyPressStatus)
        {
            this.m_MaxWidth = Pixels2Unit((int)aMaxWidth, aInchStatus);
            this.m_MaxHeight = Pixels2Unit((int)aMaxHeight, aInchStatus);
            this.m_bInchStatus = aInchStatus;
            this.m_fieldName = aParent.Text;
            this.m_Cntrl = aParent;
            this.m_CardLocation = aCardLocation;
            this.m_bTextChangeStatus = (!abKeyPressStatus);
            // Stays false unless OK is clicked, so closing from the title bar also reads as
            // cancel.
            this.propertiesOkStatus = false;
            this.InitializeComponent();
        }

        #endregion

        #region Event Handlers

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            this.propertiesOkStatus = false;
            this.Close();
        }

        private void PropertiesForm_Load(object sender, EventArgs e)
        {
            // A control with empty Text still gets a title. For a logo PictureBox every "Box" in
            // its name becomes a space, so CompanyPictureBox gives "CompanyPicture ". Any other
            // PictureBox gets "Photo", and other controls keep an empty title.
            if(string.IsNullOrEmpty(m_fieldName))
            {
                if(m_Cntrl is PictureBox)
                {
                    if(m_Cntrl.Name.Contains(m_LogoName))
                    {
                        string strPBoxName = m_Cntrl.Name;
                        strPBoxName = strPBoxName.Replace("Box", m_strBlank);
                        m_fieldName = strPBoxName;
                    }
                    else
                    {
                        m_fieldName  = m_defName;
                    }
                }
            }
            
            this.Text = m_fieldName;
            
            // Controls other than TextBox and PictureBox leave the border flag false.
            if(m_Cntrl is TextBox)
            {
                m_bBorderStatus = (((TextBox)m_Cntrl).BorderStyle != BorderStyle.None);
            }
            else if(m_Cntrl is PictureBox)
            {
                m_bBorderStatus = (((PictureBox)m_Cntrl).BorderStyle != BorderStyle.None);
            }

            BorderCheckBox.Checked = m_bBorderStatus;

            // Top and left must come before height and width. Assigning Text fires the TextChanged
            // handlers, and the height and width handlers clamp against the current top and left.
            // Example: Top 240 with card Y 48 gives 192 px, which is 2.000 in.
            this.m_customTop = Pixels2Unit(m_Cntrl.Top - m_CardLocation.Y, this.m_bInchStatus);
            this.TopTextBox.Text = FormatDouble(this.m_customTop);

            this.m_customLeft = Pixels2Unit(m_Cntrl.Left - m_CardLocation.X, this.m_bInchStatus);
            this.LeftTextBox.Text = FormatDouble(this.m_customLeft);

            this.m_customHeight = Pixels2Unit(this.m_Cntrl.Height, this.m_bInchStatus);
            this.HeightTextBox.Text = FormatDouble(this.m_customHeight);

            this.m_customWidth = Pixels2Unit(this.m_Cntrl.Width, this.m_bInchStatus);
            this.WidthTextBox.Text = FormatDouble(this.m_customWidth);

            // Top is capped by the card height and left by the card width, matching the handlers
            // below.
            this.TopMaxLbl.Text = "(Max " + FormatDouble(this.m_MaxHeight) + ")";
            this.LeftMaxLbl.Text = "(Max " + FormatDouble(this.m_MaxWidth) + ")";
            this.HeightMaxLbl.Text = "(Max " + FormatDouble(this.m_MaxHeight) + ")";
            this.WidthMaxLbl.Text = "(Max " + FormatDouble(this.m_MaxWidth) + ")";

            TextControlsStatus(m_bTextChangeStatus);
            this.Refresh();
        }       
        #endregion

        #region Private Methods

        /// <summary>
        /// Values below 10 get one integer digit (2.5 gives "2.500"), larger ones at least two
        /// ("12.300"). The handlers below use "00.000" directly, so a value they rewrite shows a
        /// leading zero ("02.500").
        /// </summary>
        private static string FormatDouble(double num)
		{
			return (num < 10.0 ? num.ToString("0.000") : num.ToString("00.000"));
		}
				
		/// <summary>
		/// Inches are pixels divided by 96, and centimetres are that times 2.54: 192 px gives 2.000
		/// in or 5.080 cm.
		/// </summary>
		private static double Pixels2Unit(int aPixelValue, bool aInchStatus)
		{
			//if Inches (else Centimeters)
			var unitValue = (aInchStatus ? aPixelValue/inch2Pixels : aPixelValue/inch2Pixels*inches2Cm);
			return unitValue;
		}
		
		/// <summary>
		/// Inverse of Pixels2Unit: 5.080 cm times 96 divided by 2.54 gives 192 px.
		/// </summary>
		private static int Unit2Pixels(double aUnitValue, bool aInchStatus)
		{
			//if Inches (else Centimeters)
			var pixelValue = (aInchStatus ? aUnitValue*inch2Pixels : aUnitValue*inch2Pixels/inches2Cm);
			// Rounds to the nearest pixel: 1.999 in is 191.904 px and becomes 192.
			return (int)Math.Round(pixelValue);
		}

        /// <summary>
        /// Runs on every keystroke and on each assignment to Text. A number above m_MaxHeight or
        /// below zero is replaced by m_MaxHeight. Text that does not parse, such as an empty box or
        /// a lone minus sign, is replaced by the last accepted value. Rewriting Text re-enters this
        /// handler with the new text. Parsing and FormatDouble both use the current culture.
        /// </summary>
        private void TopTextBox_TextChanged(object sender, EventArgs e)
        {
            double checkup;
            bool outcome = Double.TryParse(TopTextBox.Text, out checkup);

            if (outcome)
            {
                if (checkup > m_MaxHeight || checkup < 0)
                {
                    checkup = m_MaxHeight;
                    TopTextBox.Text = checkup.ToString("00.000");
                }
            }
            else
            {
                checkup = m_customTop;
                TopTextBox.Text = checkup.ToString("00.000");
            }
            m_customTop = checkup;
        }

        /// <summary>
        /// Same rules as the top box, bounded by m_MaxWidth.
        /// </summary>
        private void LeftTextBox_TextChanged(object sender, EventArgs e)
        {
            double checkup;
            bool outcome = Double.TryParse(LeftTextBox.Text, out checkup);        
         
            if (outcome)
            {
                if (checkup > m_MaxWidth || checkup < 0)
                {
                    checkup = m_MaxWidth;
                    LeftTextBox.Text = checkup.ToString("00.000");
                }
            }
            else
            {
                checkup = m_customLeft;
                LeftTextBox.Text = checkup.ToString("00.000");
            }
            m_customLeft = checkup;
        }

        /// <summary>
        /// Bounded by the space left below the current top: with a 4.000 in card and top 1.500, any
        /// height above 2.500 becomes 2.500. The bound is taken when this box's text changes, not
        /// when top changes later.
        /// </summary>
        private void HeightTextBox_TextChanged(object sender, EventArgs e)
        {
            double checkup;
            bool outcome = Double.TryParse(HeightTextBox.Text, out checkup);

            if (outcome)
            {
                if (checkup > (m_MaxHeight - m_customTop) || checkup < 0)
                {
                    checkup = (m_MaxHeight - m_customTop);
                    HeightTextBox.Text = checkup.ToString("00.000");
                }
            }
            else
            {
                checkup = m_customHeight;
                HeightTextBox.Text = checkup.ToString("00.000");
            }
            m_customHeight = checkup;
        }

        /// <summary>
        /// Same as height, with m_MaxWidth minus m_customLeft as the bound.
        /// </summary>
        private void WidthTextBox_TextChanged(object sender, EventArgs e)
        {
            double checkup;
            bool outcome = Double.TryParse(WidthTextBox.Text, out checkup);

            if (outcome)
            {
                if (checkup > (m_MaxWidth - m_customLeft) || checkup < 0)
                {
                    checkup = (m_MaxWidth - m_customLeft);
                    WidthTextBox.Text = checkup.ToString("00.000");
                }
            }
            else
            {
                checkup = m_customWidth;
                WidthTextBox.Text = checkup.ToString("00.000");
            }

            m_customWidth = checkup;
        }

        /// <summary>
        /// Converts the accepted values back to pixels and adds the card offset to the position
        /// only: left 1.000 in with card X 20 gives Left 116. The border flag maps to FixedSingle
        /// or None, so a Fixed3D border becomes FixedSingle.
        /// </summary>
        private void OKBtn_Click(object sender, EventArgs e)
        {
            m_Cntrl.Left = Unit2Pixels(m_customLeft, m_bInchStatus) + m_CardLocation.X;
            m_Cntrl.Top = Unit2Pixels(m_customTop, m_bInchStatus) + m_CardLocation.Y;
            m_Cntrl.Width = Unit2Pixels(m_customWidth, m_bInchStatus);
            m_Cntrl.Height = Unit2Pixels(m_customHeight, m_bInchStatus);
            
            if(m_Cntrl is TextBox)
            {
                ((TextBox)m_Cntrl).BorderStyle = ((m_bBorderStatus == true) ? BorderStyle.FixedSingle : BorderStyle.None);
            }
            else if(m_Cntrl is PictureBox)
            {
                ((PictureBox)m_Cntrl).BorderStyle = ((m_bBorderStatus == true) ? BorderStyle.FixedSingle : BorderStyle.None);
            }
            
            m_Cntrl.Refresh();
            // Lets the caller tell OK from cancel after Close.
            this.propertiesOkStatus = true;
            this.Close();
        }

        /// <summary>
        /// A box stays enabled if aStatus is true or it has focus, so while a modifier is held only
        /// the box being typed in stays usable.
        /// </summary>
        private void TextControlsStatus(bool aStatus)
        {
            TopTextBox.Enabled = aStatus || TopTextBox.Focused;
            LeftTextBox.Enabled = aStatus || LeftTextBox.Focused;
            HeightTextBox.Enabled = aStatus || HeightTextBox.Focused;
            WidthTextBox.Enabled = aStatus || WidthTextBox.Focused;
        }        
        #endregion

        #region Public props
        
        /// <summary>
        /// Changes with the check box even if the dialog is then cancelled.
        /// </summary>
        public bool propertiesBorderStatus
        {
            get { return m_bBorderStatus; }
        }

        public bool propertiesOkStatus { get; set; }
        
        #endregion
        
        #region Border change and text boxes state on KeyDown and KeyUp

        private void BorderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            m_bBorderStatus = BorderCheckBox.Checked;
        }
        
        /// <summary>
        /// Holding Shift, Ctrl or Alt disables the boxes other than the focused one; releasing the
        /// key enables them again. Every other key is ignored.
        /// </summary>
        private void TopTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            if (key != Keys.ShiftKey && key != Keys.ControlKey && key != Keys.Alt)
                return;
            
            // The flag is shared by the key handlers of all four boxes.
            m_bTextChangeStatus = false;
            TextControlsStatus(m_bTextChangeStatus);
        }

        private void TopTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            if(key != Keys.ShiftKey && key != Keys.ControlKey && key != Keys.Alt)
                return;
            
            // Re-enables all four boxes, whichever one had focus.
            m_bTextChangeStatus = true;
            TextControlsStatus(m_bTextChangeStatus);
        }

        private void LeftTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            if (key != Keys.ShiftKey && key != Keys.ControlKey && key != Keys.Alt)
                return;
            
            m_bTextChangeStatus = false;
            TextControlsStatus(m_bTextChangeStatus);
        }

        private void LeftTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            if(key != Keys.ShiftKey && key != Keys.ControlKey && key != Keys.Alt)
                return;

            m_bTextChangeStatus = true;
            TextControlsStatus(m_bTextChangeStatus);
        }

        private void HeightTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            if (key != Keys.ShiftKey && key != Keys.ControlKey && key != Keys.Alt)
                return;

            m_bTextChangeStatus = false;
            TextControlsStatus(m_bTextChangeStatus);
        }
        
        private void HeightTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            if(key != Keys.ShiftKey && key != Keys.ControlKey && key != Keys.Alt)
            	return;

            m_bTextChangeStatus = true;
            TextControlsStatus(m_bTextChangeStatus);
        }

        private void WidthTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            if (key != Keys.ShiftKey && key != Keys.ControlKey && key != Keys.Alt)
            	return;
            
            m_bTextChangeStatus = false;
            TextControlsStatus(m_bTextChangeStatus);
        }
        
        private void WidthTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            if(key != Keys.ShiftKey && key != Keys.ControlKey && key != Keys.Alt)
            	return;
            
            m_bTextChangeStatus = true;
            TextControlsStatus(m_bTextChangeStatus);
        }
        #endregion

        #region Designer

        /// <summary>
        /// Releases the components container; the base call disposes the form and its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies localized layout and text from the form's resources, and
        /// wires every handler above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesForm));
            this.BorderCheckBox = new CheckBox();
            this.PositionGroupBox = new GroupBox();
            this.LeftMaxLbl = new Label();
            this.LeftTextBox = new TextBox();
            this.LeftLbl = new Label();
            this.TopMaxLbl = new Label();
            this.TopTextBox = new TextBox();
            this.TopLbl = new Label();
            this.SizeGroupBox = new GroupBox();
            this.WidthMaxLbl = new Label();
            this.WidthTextBox = new TextBox();
            this.WidthLbl = new Label();
            this.HeightMaxLbl = new Label();
            this.HeightTextBox = new TextBox();
            this.HeightLbl = new Label();
            this.OKBtn = new Button();
            this.CancelBtn = new Button();
            this.PositionGroupBox.SuspendLayout();
            this.SizeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // BorderCheckBox
            // 
            resources.ApplyResources(this.BorderCheckBox, "BorderCheckBox");
            this.BorderCheckBox.Name = "BorderCheckBox";
            this.BorderCheckBox.UseVisualStyleBackColor = true;
            this.BorderCheckBox.CheckedChanged += new EventHandler(this.BorderCheckBox_CheckedChanged);
            // 
            // PositionGroupBox
            // 
            this.PositionGroupBox.Controls.Add(this.LeftMaxLbl);
            this.PositionGroupBox.Controls.Add(this.LeftTextBox);
            this.PositionGroupBox.Controls.Add(this.LeftLbl);
            this.PositionGroupBox.Controls.Add(this.TopMaxLbl);
            this.PositionGroupBox.Controls.Add(this.TopTextBox);
            this.PositionGroupBox.Controls.Add(this.TopLbl);
            resources.ApplyResources(this.PositionGroupBox, "PositionGroupBox");
            this.PositionGroupBox.Name = "PositionGroupBox";
            this.PositionGroupBox.TabStop = false;
            // 
            // LeftMaxLbl
            // 
            resources.ApplyResources(this.LeftMaxLbl, "LeftMaxLbl");
            this.LeftMaxLbl.Name = "LeftMaxLbl";
            // 
            // LeftTextBox
            // 
            resources.ApplyResources(this.LeftTextBox, "LeftTextBox");
            this.LeftTextBox.Name = "LeftTextBox";
            this.LeftTextBox.TextChanged += new EventHandler(this.LeftTextBox_TextChanged);
            this.LeftTextBox.KeyDown += new KeyEventHandler(this.LeftTextBox_KeyDown);
            this.LeftTextBox.KeyUp += new KeyEventHandler(this.LeftTextBox_KeyUp);
            // 
            // LeftLbl
            // 
            resources.ApplyResources(this.LeftLbl, "LeftLbl");
            this.LeftLbl.Name = "LeftLbl";
            // 
            // TopMaxLbl
            // 
            resources.ApplyResources(this.TopMaxLbl, "TopMaxLbl");
            this.TopMaxLbl.Name = "TopMaxLbl";
            // 
            // TopTextBox
            // 
            resources.ApplyResources(this.TopTextBox, "TopTextBox");
            this.TopTextBox.Name = "TopTextBox";
            this.TopTextBox.TextChanged += new EventHandler(this.TopTextBox_TextChanged);
            this.TopTextBox.KeyDown += new KeyEventHandler(this.TopTextBox_KeyDown);
            this.TopTextBox.KeyUp += new KeyEventHandler(this.TopTextBox_KeyUp);
            // 
            // TopLbl
            // 
            resources.ApplyResources(this.TopLbl, "TopLbl");
            this.TopLbl.Name = "TopLbl";
            // 
            // SizeGroupBox
            // 
            this.SizeGroupBox.Controls.Add(this.WidthMaxLbl);
            this.SizeGroupBox.Controls.Add(this.WidthTextBox);
            this.SizeGroupBox.Controls.Add(this.WidthLbl);
            this.SizeGroupBox.Controls.Add(this.HeightMaxLbl);
            this.SizeGroupBox.Controls.Add(this.HeightTextBox);
            this.SizeGroupBox.Controls.Add(this.HeightLbl);
            resources.ApplyResources(this.SizeGroupBox, "SizeGroupBox");
            this.SizeGroupBox.Name = "SizeGroupBox";
            this.SizeGroupBox.TabStop = false;
            // 
            // WidthMaxLbl
            // 
            resources.ApplyResources(this.WidthMaxLbl, "WidthMaxLbl");
            this.WidthMaxLbl.Name = "WidthMaxLbl";
            // 
            // WidthTextBox
            // 
            resources.ApplyResources(this.WidthTextBox, "WidthTextBox");
            this.WidthTextBox.Name = "WidthTextBox";
            this.WidthTextBox.TextChanged += new EventHandler(this.WidthTextBox_TextChanged);
            this.WidthTextBox.KeyDown += new KeyEventHandler(this.WidthTextBox_KeyDown);
            this.WidthTextBox.KeyUp += new KeyEventHandler(this.WidthTextBox_KeyUp);
            // 
            // WidthLbl
            // 
            resources.ApplyResources(this.WidthLbl, "WidthLbl");
            this.WidthLbl.Name = "WidthLbl";
            // 
            // HeightMaxLbl
            // 
            resources.ApplyResources(this.HeightMaxLbl, "HeightMaxLbl");
            this.HeightMaxLbl.Name = "HeightMaxLbl";
            // 
            // HeightTextBox
            // 
            resources.ApplyResources(this.HeightTextBox, "HeightTextBox");
            this.HeightTextBox.Name = "HeightTextBox";
            this.HeightTextBox.TextChanged += new EventHandler(this.HeightTextBox_TextChanged);
            this.HeightTextBox.KeyDown += new KeyEventHandler(this.HeightTextBox_KeyDown);
            this.HeightTextBox.KeyUp += new KeyEventHandler(this.HeightTextBox_KeyUp);
            // 
            // HeightLbl
            // 
            resources.ApplyResources(this.HeightLbl, "HeightLbl");
            this.HeightLbl.Name = "HeightLbl";
            // 
            // OKBtn
            // 
            resources.ApplyResources(this.OKBtn, "OKBtn");
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new EventHandler(this.CancelBtn_Click);
            // 
            // PropertiesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.SizeGroupBox);
            this.Controls.Add(this.PositionGroupBox);
            this.Controls.Add(this.BorderCheckBox);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "PropertiesForm";
            this.Load += new EventHandler(this.PropertiesForm_Load);
            this.PositionGroupBox.ResumeLayout(false);
            this.PositionGroupBox.PerformLayout();
            this.SizeGroupBox.ResumeLayout(false);
            this.SizeGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
	}
}
