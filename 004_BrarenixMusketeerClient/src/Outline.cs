/*
 * Shows a single borderless, black, 40%-opaque form as a translucent rectangle on screen. The
 * static Show creates it on first use and reuses it after that. Hide, Resize and Move only act
 * once Show has created it, and do nothing before then. Each entry point logs and swallows any
 * exception.
 */
using System;
using Brarenix.Musketeer.Shared.RILShared;
using System.Drawing;

namespace Brarenix.Musketeer.Client
{
    sealed class Outline : LocalizableForm
    {
        /// <summary>
        /// The one shared instance, null until the first Show call and never reset, so every later
        /// call works on the same form.
        /// </summary>
        static Outline outline;

        private Outline()
        {
            try
            {
                SuspendLayout();
                ClientSize = new System.Drawing.Size(0, 0);
                // Manual placement makes Windows Forms use the Location assigned in Show instead
                // of choosing a position itself.
                StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                BackColor = System.Drawing.Color.Black;
                Opacity = 0.4;
                FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                ShowInTaskbar = false;
                ControlBox = false;
                ResumeLayout(false);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        public static void Show(Point location, Size size)
        {
            try
            {
                if (outline == null)
                {
                    outline = new Outline();
                    // On first creation the form is shown once before its location and size are
                    // applied, then shown again below.
                    outline.Show();
                }

                outline.Location = location;
                outline.Size = size;
                outline.Show();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        public static void Hide()
        {
            try
            {
                // The cast reaches Control.Hide on the instance, because the static Hide declared
                // here hides that inherited method of the same signature.
                if (outline != null)
                {
                    ((System.Windows.Forms.Control)outline).Hide();
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        public static void Resize(Size size)
        {
            try
            {
                if (outline != null)
                {
                    outline.Size = size;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        public static void Move(Point point)
        {
            try
            {
                if (outline != null)
                {
                    outline.Location = point;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
    }
}
