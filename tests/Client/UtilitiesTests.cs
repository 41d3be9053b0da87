using System.Drawing;
using Brarenix.Musketeer.Client;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// Utilities.RotateImage, which turns the status map's items: the bitmap grows to hold the
    /// turned picture, negative angles count from 360.
    /// </summary>
    public class UtilitiesTests
    {
        [Theory]
        [InlineData(0f, 100, 50)]
        [InlineData(30f, 112, 94)]
        [InlineData(-30f, 112, 94)]
        [InlineData(120f, 94, 112)]
        public void RotatedBitmapHoldsTheTurnedPicture(float angle, int width, int height)
        {
            using (var image = new Bitmap(100, 50))
            using (var rotated = image.RotateImage(angle))
            {
                Assert.Equal(new Size(width, height), rotated.Size);
            }
        }

        [Fact]
        public void NoPictureGivesNoBitmap()
        {
            Assert.Null(Utilities.RotateImage(null, 45f));
        }
    }
}
