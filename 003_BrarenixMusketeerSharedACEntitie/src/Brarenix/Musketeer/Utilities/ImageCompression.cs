using System;
using System.Drawing;
using System.IO;

namespace Brarenix.Musketeer.Utilities
{
    /// <summary>
    /// Keeps pictures that operators load within size: a picture file larger than allowed is
    /// shrunk (its proportions kept) and the caller is told so, to let the operator decide.
    /// </summary>
    public interface ICompressingImages
    {
        /// <summary>A user or card picture: at most 640 x 480 and 200 KB.</summary>
        Image RestrictImageSize(string fileName, ref bool tooLarge);

        /// <summary>A map or background picture: at most 1920 x 1080 and 2 MB.</summary>
        Image RestrictImageSizeMaximum(string fileName, ref bool tooLarge);

        /// <summary>Records whether the operator kept the shrunk picture of the file.</summary>
        void UserDecision(bool accepted, string fileName);
    }

    public class ImageCompression : ICompressingImages
    {
        public bool? LastDecision { get; private set; }

        public string LastDecisionFile { get; private set; }

        public Image RestrictImageSize(string fileName, ref bool tooLarge)
        {
            return Restrict(fileName, 640, 480, 200 * 1024, ref tooLarge);
        }

        public Image RestrictImageSizeMaximum(string fileName, ref bool tooLarge)
        {
            return Restrict(fileName, 1920, 1080, 2 * 1024 * 1024, ref tooLarge);
        }

        public void UserDecision(bool accepted, string fileName)
        {
            LastDecision = accepted;
            LastDecisionFile = fileName;
        }

        /// <summary>
        /// The picture of the file: as it is when within both limits, else shrunk to fit the
        /// width and height (tooLarge set). Null when the file holds no picture.
        /// </summary>
        private static Image Restrict(string fileName, int maxWidth, int maxHeight, long maxBytes, ref bool tooLarge)
        {
            tooLarge = false;
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return null;
            Image original;
            try
            {
                using (var stream = new MemoryStream(File.ReadAllBytes(fileName)))
                {
                    original = new Bitmap(Image.FromStream(stream));
                }
            }
            catch (ArgumentException)
            {
                return null;
            }

            bool bigFile = new FileInfo(fileName).Length > maxBytes;
            bool bigPicture = original.Width > maxWidth || original.Height > maxHeight;
            if (!bigFile && !bigPicture)
                return original;

            tooLarge = true;
            double scale = Math.Min(1.0, Math.Min((double)maxWidth / original.Width, (double)maxHeight / original.Height));
            var size = new Size(Math.Max(1, (int)(original.Width * scale)), Math.Max(1, (int)(original.Height * scale)));
            var shrunk = new Bitmap(original, size);
            original.Dispose();
            return shrunk;
        }
    }
}
