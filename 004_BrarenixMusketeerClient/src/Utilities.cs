/*
 * Extends Image with RotateImage, which computes the bounding box of the image turned by an angle,
 * allocates a bitmap of that size and draws the source into it as a rotated parallelogram. Any
 * failure, including a null image, is logged and yields null.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    public static class Utilities
    {
        /// <summary>
        /// Rotates an image by a specified angle.
        /// </summary>
        /// <param name="image">Image to rotate</param>
        /// <param name="angle">Angle in degrees</param>
        /// <returns>Rotates image</returns>
        public static Bitmap RotateImage(this Image image, float angle)
        {
            try
            {
                if (image == null)
                    throw new ArgumentNullException("image");

				// Calculate the image boundaries
				double w = image.Width;
				double h = image.Height;
				double r = angle * Math.PI / 180;

				// Normalize the angle
				double t = r;
				// Only negative angles are brought into range by adding full turns, so -30 degrees
				// becomes about 5.76 radians (330 degrees).
				while(t < 0)
				{
					t += Math.PI * 2;
				}
				
				double W, H, Hh, Wh, X, Y;
				// The first and third quadrants share one corner layout and the second and fourth
				// the other, which swaps whether each sine and cosine scales the width or the
				// height. At 0 degrees this gives X=w, Y=0, H=h and W=0.
				if(t>=0 && t<Math.PI/2 || t>=Math.PI && t<Math.PI/2*3)
				{
					X = Math.Abs(Math.Cos(t))*w;
					Y = Math.Abs(Math.Sin(t))*w;
					H = Math.Abs(Math.Cos(t))*h;
					W = Math.Abs(Math.Sin(t))*h;
				}
				else
				{
					X = Math.Abs(Math.Sin(t))*h;
					Y = Math.Abs(Math.Cos(t))*h;
					H = Math.Abs(Math.Sin(t))*w;
					W = Math.Abs(Math.Cos(t))*w;
				}

				// Hh becomes the bitmap width and Wh its height, so at 0 degrees they are simply w
				// and h.
				Hh = W + X;
				Wh = H + Y;

				// Create a new bitmap
                Bitmap rotatedImage = new Bitmap((int)Math.Ceiling(Hh), (int)Math.Ceiling(Wh));

				using (Graphics g = Graphics.FromImage(rotatedImage))
				{
                    Point[] p;
                    // DrawImage takes the destinations of the source's upper-left, upper-right and
                    // lower-left corners. At 0 degrees these are (0,0), (w,0) and (0,h), which
                    // gives an unrotated copy.
                    if (t >= 0 && t < Math.PI / 2)
                        p = new Point[] { new Point((int)W, 0), new Point(rotatedImage.Width, (int)Y), new Point(0, (int)H) };
                    else if (t >= Math.PI / 2 && t < Math.PI)
                        p = new Point[] { new Point(rotatedImage.Width, (int)Y), new Point((int)X, rotatedImage.Height), new Point((int)W, 0) };
                    else if (t >= Math.PI && t < Math.PI / 2 * 3)
                        p = new Point[] { new Point((int)X, rotatedImage.Height), new Point(0, (int)H), new Point(rotatedImage.Width, (int)Y) };
                    else
                        p = new Point[] { new Point(0, (int)H), new Point((int)W, 0), new Point((int)X, rotatedImage.Height) };

					g.DrawImage(image, p);
				}

				return rotatedImage;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                return null;
            }
        }
    }
}
