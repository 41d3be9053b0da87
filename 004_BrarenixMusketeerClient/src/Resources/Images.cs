using System.Drawing;

namespace Brarenix.Musketeer.Client.Resources
{
    /// <summary>
    /// The client's pictures. The picture files are not part of the sources: each is a blank
    /// placeholder of its size.
    /// </summary>
    internal static partial class Images
    {
        /// <summary>The grids' background picture.</summary>
        internal static Bitmap grdbackground
        {
            get { return new Bitmap(1, 1); }
        }

        /// <summary>The root grid's logo, drawn in its corner.</summary>
        internal static Bitmap AxTraxNGLogoWithBorder
        {
            get { return new Bitmap(1, 1); }
        }
    }
}
