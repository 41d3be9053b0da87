/*
 * Data grid that draws an image over its background, either centred at natural size when
 * ImageInCorner is true or stretched to the grid bounds. It starts with a resource image, turns on
 * double buffering through the reflection extension, and repaints on resize so the centred
 * position follows the new size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.RILShared;

using Components = Brarenix.Musketeer.Client.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Data Grid View With Image in center
    /// </summary>
    public sealed class DGVWithImage : DataGridView, IDisposable
    {
        private Image image;
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="dispose"></param>
        public new void Dispose(bool dispose)
        {
            if (IsDisposed) return;
            // Base disposal and disposal of the held image both run inside the SafeInvoke
            // delegate.
            this.SafeInvoke(() =>
            {
                base.Dispose(dispose);
                if (image != null)
                {
                    image.Dispose();
                }
            });
        }

        protected override void PaintBackground(Graphics graphics, Rectangle clipBounds, Rectangle gridBounds)
        {
            try
            {
                base.PaintBackground(graphics, clipBounds, gridBounds);
                if (image != null)
                {
                    // The centre offset halves the free space: width 400 and image 100 gives x =
                    // 150. A larger image gives a negative offset, so it overhangs both edges
                    // equally.
                    graphics.DrawImage(image, ImageInCorner ? new Rectangle(new Point((Width - image.Width) >> 1, (Height - image.Height) >> 1), image.Size) : gridBounds);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        protected override void OnResize(EventArgs e)
        {

            base.OnResize(e);
            // Skips refreshing before the control has been created.
            if (Created)
            {
                Refresh();
            }
        }

        public DGVWithImage()
        {
            AllowUserToOrderColumns = true;
            image = Components.Images.grdbackground;
            this.AsDoubleBuffered(true);
        }
        public Image BackImage
        {
            get
            {
                return image;
            }
            // The new image does not trigger a repaint and shows on the next paint.
            set
            {
                image = value;
            }
        }
        public bool ImageInCorner { get; set; }

        protected override void OnHandleCreated(EventArgs e)
        {
            var dgvHeader = TopLeftHeaderCell;
            base.OnHandleCreated(e);
        }
    }
}
