using System;
using System.Drawing;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Map surface that holds the status map items over a background image
    /// </summary>
    public sealed partial class SmControl : UserControl
    {
        #region Events

        /// <summary>
        /// Raised after the background is cleared, or after a new image is loaded and the control
        /// resized to it.
        /// </summary>
        public event EventHandler BackgroundChanged;

        #endregion

        #region Constructors

        public SmControl()
        {
            InitializeComponent();
            // Double buffering reduces flicker while the background and the item controls repaint.
            this.DoubleBuffered = true;
        }

        public SmControl(Image defaultImage) : this()
        {
            this.BackgroundImage = defaultImage;
        }

        #endregion
    }
}
