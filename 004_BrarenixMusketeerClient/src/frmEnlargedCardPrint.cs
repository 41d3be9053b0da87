/*
 * Builds an enlarged on-screen copy of a card layout and prints it. The constructor scales each
 * field control's position, size and font by the enlargement coefficient and moves the controls
 * onto pnlForPrint. OnShown then sizes the window around that panel and places the print button to
 * its right. Clicking print copies the panel's on-screen pixels into a bitmap with GDI BitBlt,
 * saves it as a JPEG, prints, then closes the form. PrintPage reloads that JPEG and draws it,
 * scaled back down when the coefficient is 2 or more. The capture must run while the form is
 * visible, because BitBlt copies whatever the window currently shows.
 */
namespace Brarenix.Musketeer.Client
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using Brarenix.Musketeer.Shared.ACEntities;
    using Brarenix.Musketeer.Shared.RILShared;
    using Brarenix.Musketeer.Shared.SharedResources;

    public sealed class frmEnlargedCardPrint : LocalizableForm
    {
        #region Fields (8)

        /// <summary>
        /// Holds the latest capture; it is replaced on each print click and is what gets written to
        /// m_CardFileName.
        /// </summary>
        private Bitmap m_memoryImage;

        /// <summary>
        /// Multiplies every field's location, size and font. It also picks branches: below 2 versus
        /// 2 and up in capture and printing, and above 2 and above 3 for barcode shrinking.
        /// </summary>
        private readonly double m_enlargedCoeff;
        private readonly string m_personPictureName;
        /// <summary>
        /// The person picture's width is recomputed as height divided by this value, e.g. a scaled
        /// height of 200 with 1.25 gives width 160.
        /// </summary>
        private readonly double m_scaleCoeffForPerson;
        /// <summary>
        /// A relative path, so the file lands in the current working directory; capture writes it
        /// and PrintPage reads it back.
        /// </summary>
        private readonly string m_CardFileName;
        private readonly eCardDesignOrientation m_cardOrientation;
        /// <summary>
        /// True only for a horizontal design enlarged by less than 2.
        /// </summary>
        private readonly bool m_LowResolutionStatus;

        private System.Windows.Forms.Panel pnlForPrint;
        private System.Windows.Forms.Button btnPrint;
        private System.Drawing.Printing.PrintDocument docCardPrint;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion Fields

        #region Methods (6)

        // Public Constructors (1)

        public frmEnlargedCardPrint(
            Panel cardPanel, Control[] fields, int fieldsRealCount, 
            double enlargedCoeff, string personPictureName, double scaleCoeffForPerson, 
            eCardDesignOrientation cardDesignOrientation)
        {
            // Must run first, because pnlForPrint is created inside InitializeComponent.
            InitializeComponent();

            m_enlargedCoeff = enlargedCoeff;
            m_personPictureName = personPictureName;
            m_scaleCoeffForPerson = scaleCoeffForPerson;
            m_cardOrientation = cardDesignOrientation;

            // The panel keeps the card's location but takes its scaled size, e.g. 320x200 at 1.5
            // becomes 480x300 (casts truncate).
            pnlForPrint.Location = cardPanel.Location;
            pnlForPrint.Width = (int)(cardPanel.Width * enlargedCoeff);
            pnlForPrint.Height = (int)(cardPanel.Height * enlargedCoeff);
            // Overrides the Fixed3D border set by the designer.
            pnlForPrint.BorderStyle = BorderStyle.None;

            // Stretch makes the card's background image fill the enlarged panel.
            pnlForPrint.BackgroundImageLayout = ImageLayout.Stretch;
            pnlForPrint.BackgroundImage = cardPanel.BackgroundImage;
            pnlForPrint.BackColor = cardPanel.BackColor;

            m_CardFileName = "cardData.jpg";

            m_LowResolutionStatus = ((cardDesignOrientation == eCardDesignOrientation.Horizontal) && (enlargedCoeff < 2));

            CardClearBefore();

            // Only the first fieldsRealCount entries are used, so that count must not exceed the
            // array length.
            for (int i = 0; i < fieldsRealCount; i++)
            {
                // The caller's own controls are rescaled in place; adding them to pnlForPrint
                // below re-parents them away from their previous container.
                ScaleField(ref fields[i]);

                TextBox txt = fields[i] as TextBox;
                if (txt != null) txt.ReadOnly = true;

                PictureBox pic = fields[i] as PictureBox;
                if (pic != null && pic.Name == m_personPictureName)
                {
                    // Runs after scaling, so the width follows the already enlarged height.
                    pic.Width = (int)(pic.Height / m_scaleCoeffForPerson);
                }

                pnlForPrint.Controls.Add(fields[i]);
            }
        }

        #region Event Handlers

        protected override void OnShown(EventArgs e)
        {
            try
            {
                base.OnShown(e);

                // These differences are the window's non-client frame and caption thickness.
                int extraWidth = Bounds.Width - ClientSize.Width;
                int extraHeight = Bounds.Height - ClientSize.Height;

                // Leaves room for two button widths right of the panel; height gets 5% extra.
                Width = pnlForPrint.Width + extraWidth + btnPrint.Width * 2;
                Height = (int)((pnlForPrint.Height + extraHeight) * 1.05);

                // The button sits a quarter button width past the panel plus frame.
                btnPrint.Left = pnlForPrint.Width + extraWidth + (int)(btnPrint.Width * 0.25);
                btnPrint.Top = pnlForPrint.Top;
                btnPrint.Focus();
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc, true);
            }
        }


        private void PrintBtn_Click(object sender, EventArgs e)
        {
            // Order matters: the capture writes the file that PrintPage reads, and Close runs only
            // after Print returns.
            CaptureScreenBitBit(); 
            docCardPrint.Print();
            Close();
        }

        #endregion EventHandlers
        #region Methods

        private void CaptureScreenBitBit()
        {
            Graphics myGraphics = pnlForPrint.CreateGraphics();
            Size s = pnlForPrint.Size;
            int extraWidth = Bounds.Width - ClientSize.Width;
            int extraHeight = Bounds.Height - ClientSize.Height;

            // Below 2 the bitmap adds twice the frame margins, otherwise once; e.g. panel 480x300
            // with frame 16x39 gives 512x378.
            if (m_enlargedCoeff < 2)
                m_memoryImage = new Bitmap(s.Width + 2*extraWidth, s.Height + 2*extraHeight, myGraphics);
            else
                m_memoryImage = new Bitmap(s.Width + extraWidth, s.Height + extraHeight, myGraphics);

            // Raising the DPI by the coefficient makes GDI+ draw the image at its unenlarged
            // physical size, e.g. 96 dpi at 1.5 becomes 144.
            float dpiX = (float)(m_memoryImage.HorizontalResolution * m_enlargedCoeff);
            float dpiY = (float)(m_memoryImage.VerticalResolution * m_enlargedCoeff);
            m_memoryImage.SetResolution(dpiX, dpiY);

            Graphics bmpGrap = Graphics.FromImage(m_memoryImage);
            IntPtr dc1 = myGraphics.GetHdc();
            IntPtr dc2 = bmpGrap.GetHdc();

            const int xSrc = 0;
            const int ySrc = 0;
            int xDest = 0;
            int yDest = 0;
            // The copied area is the panel plus one frame margin in both branches, so below 2 the
            // bitmap is larger than the copy.
            int width = pnlForPrint.Width + extraWidth; 
            int height = pnlForPrint.Height + extraHeight;

                               // SRCCOPY = 0x00CC0020
            BitBlt(dc2, xDest, yDest, width, height, dc1, xSrc, ySrc, (int)CopyPixelOperation.SourceCopy);

            // Both device contexts are released before the bitmap is saved.
            myGraphics.ReleaseHdc(dc1);
            bmpGrap.ReleaseHdc(dc2);

            // Overwrites any earlier capture at the same path.
            m_memoryImage.Save(m_CardFileName, ImageFormat.Jpeg);
        }

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        public static extern long BitBlt(
            IntPtr hdcDest,
            int nXDest,
            int nYDest,
            int nWidth,
            int nHeight,
            IntPtr hdcSrc,
            int nXSrc,
            int nYSrc,
            int dwRop
        );

        private void CardPrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            try
            {
                // The using block releases the file once drawing ends, so the next capture can
                // overwrite it.
                using (Image NewCardPicture = Image.FromFile(m_CardFileName))
                {
                    // Below 2 the image is drawn at its own size, which depends on the DPI set
                    // during capture; otherwise it is fitted into a computed rectangle.
                    if (m_enlargedCoeff < 2)
                        e.Graphics.DrawImage(NewCardPicture, 0, 0);
                    else
                    {
                        int extraWidth = Bounds.Width - ClientSize.Width;
                        int extraHeight = Bounds.Height - ClientSize.Height;
                        // E.g. panel 960x600 at 3 gives 320x200; horizontal with frame 16x39 then
                        // gives 384x223 (39/2 = 19, plus 4).
                        int width = (int)(pnlForPrint.Width / m_enlargedCoeff);
                        int height = (int)(pnlForPrint.Height / m_enlargedCoeff);

                        if (m_cardOrientation == eCardDesignOrientation.Horizontal)
                        {
                            width += 4 * extraWidth;
                            height += extraHeight / 2 + 4;
                        }
                        else
                        {
                            width += 2 * extraWidth;
                            height += extraHeight + 2;
                        }

                        Rectangle CardPicRect = new Rectangle(0, 0, width, height);
                        e.Graphics.DrawImage(NewCardPicture, CardPicRect);
                    }
                }
            }
            catch (Exception ex)
            {
                // Print failures are shown to the user instead of being rethrown.
                MessageBox.Show(ex.Message, Resources.Strings.strPrint_failure, MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }
        }

        private void CardClearBefore()
        {
            if ((pnlForPrint != null) && (pnlForPrint.Controls.Count > 0))
            {
                pnlForPrint.Controls.Clear();
            }
        }

        /// <summary>
        /// Fonts are recreated at scaled size, e.g. 8pt at 1.5 becomes 12pt, keeping family, style
        /// and unit.
        /// </summary>
        private void ScaleField(ref Control ctrl)
        {
            ctrl.Location = new Point((int)(ctrl.Location.X * m_enlargedCoeff), (int)(ctrl.Location.Y * m_enlargedCoeff));
            ctrl.Size = new Size((int)(ctrl.Size.Width * m_enlargedCoeff), (int)(ctrl.Size.Height * m_enlargedCoeff));
            ctrl.Font = new Font(ctrl.Font.FontFamily, (float)(ctrl.Font.Size * m_enlargedCoeff), ctrl.Font.Style, ctrl.Font.Unit);

            // Exactly 2 does not qualify; (2,3] uses 0.875 and above 3 uses 0.75.
            if (m_enlargedCoeff > 2)
            {
                double coeff = 0.875;
                if (m_enlargedCoeff > 3)
                    coeff = 0.75;

                UpdateBarcodeImage(ref ctrl, coeff);
            }
        }

        /// <summary>
        /// Only labels carrying an image change. E.g. a 100x30 image at 2.5 × 0.875 = 2.1875 is
        /// resampled to 218x65.
        /// </summary>
        private void UpdateBarcodeImage(ref Control ctrl, double coeff)
        {
            Label lb = ctrl as Label;

            if ((lb != null) && (lb.Image != null))
            {
                Size sz = new Size((int) (lb.Image.Width * m_enlargedCoeff * coeff), (int) (lb.Image.Height * m_enlargedCoeff * coeff));
                Bitmap barcode = new Bitmap(lb.Image, sz);
                lb.Image = barcode;
            }
        }

        #endregion Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEnlargedCardPrint));
            this.pnlForPrint = new System.Windows.Forms.Panel();
            this.btnPrint = new System.Windows.Forms.Button();
            this.docCardPrint = new System.Drawing.Printing.PrintDocument();
            this.SuspendLayout();
            // 
            // pnlForPrint
            // 
            resources.ApplyResources(this.pnlForPrint, "pnlForPrint");
            this.pnlForPrint.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlForPrint.Name = "pnlForPrint";
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.PrintBtn_Click);
            // 
            // docCardPrint
            // 
            this.docCardPrint.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.CardPrintDocument_PrintPage);
            // 
            // frmEnlargedCardPrint
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.pnlForPrint);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MinimizeBox = false;
            this.Name = "frmEnlargedCardPrint";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code
        #endregion Methods
    }
}
