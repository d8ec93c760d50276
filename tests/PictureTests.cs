/*
 * Checks conversions of pictures to Base64 text and byte arrays and back, resizing with and
 * without the aspect ratio, drawing onto a background, pixel-by-pixel image comparison, and
 * reading font styles. Null or undecodable input is expected to give null.
 */
using System.Drawing;
using System.Drawing.Imaging;
using BaseFunctions.Picture;
using BaseFunctions.RTFText;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class PictureTests
    {
        /// <summary>
        /// Builds a bitmap of the given size filled with one color.
        /// </summary>
        static Bitmap Picture(int width, int height, Color color)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(color);
            }
            return bitmap;
        }

        [Fact]
        public void PictureToTextAndBytes()
        {
            Bitmap picture = Picture(8, 4, Color.Red);
            string text = PictureManaging.ConvertPictureToString(picture);
            Assert.StartsWith("iVBORw0KGgo", text);
            // Decoding the text must restore the size and the color of the bottom-right pixel.
            Bitmap back = (Bitmap)PictureManaging.ConvertStringToPicture(text);
            Assert.Equal(picture.Size, back.Size);
            Assert.Equal(Color.Red.ToArgb(), back.GetPixel(7, 3).ToArgb());
            // The Bmp format gives a different Base64 prefix from the default, so the format
            // argument reaches the encoder.
            Assert.StartsWith("Qk", PictureManaging.ConvertPictureToString(picture, ImageFormat.Bmp));
            // The byte array starts with the PNG signature.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, System.Linq.Enumerable.Take(PictureManaging.ConvertPictureToByteArray(picture), 4));

            Assert.Null(PictureManaging.ConvertPictureToString(null));
            Assert.Null(PictureManaging.ConvertPictureToByteArray(null));
            Assert.Null(PictureManaging.ConvertStringToPicture(""));
            Assert.Null(PictureManaging.ConvertStringToPicture("no picture"));
        }

        [Fact]
        public void ImageResizeKeepsTheRatioOrNot()
        {
            Bitmap picture = Picture(100, 50, Color.Red);
            // Keeping the ratio, 100x50 scaled to fit 50x50 by a factor of 0.5 gives 50x25.
            // Without it the picture is stretched to 50x50.
            Assert.Equal(new Size(50, 25), PictureManaging.ImageResize(picture, new Size(50, 50), true).Size);
            Assert.Equal(new Size(50, 50), PictureManaging.ImageResize(picture, new Size(50, 50), false).Size);
            // When the size already matches, the same Bitmap instance comes back.
            Assert.Same(picture, PictureManaging.ImageResize(picture, new Size(100, 50), false));
            Assert.Null(PictureManaging.ImageResize(null, new Size(50, 50), true));

            // At the kept ratio, 100x50 fits 60x60 as 60x30. The white band above it covers
            // (30,5), and the red picture covers the center.
            Bitmap framed = (Bitmap)PictureManaging.ResizeImageBySettingBackground(picture, new Size(60, 60), Brushes.White, false);
            Assert.Equal(new Size(60, 60), framed.Size);
            Assert.Equal(Color.White.ToArgb(), framed.GetPixel(30, 5).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), framed.GetPixel(30, 30).ToArgb());

            Bitmap small = (Bitmap)PictureManaging.ResizeImageBySettingBackground(Picture(10, 10, Color.Red), new Size(40, 40), Brushes.White, false);
            Assert.Equal(Color.White.ToArgb(), small.GetPixel(5, 5).ToArgb());
            Bitmap grown = (Bitmap)PictureManaging.ResizeImageBySettingBackground(Picture(10, 10, Color.Red), new Size(40, 40), Brushes.White, true);
            Assert.Equal(Color.Red.ToArgb(), grown.GetPixel(5, 5).ToArgb());
        }

        [Fact]
        public void CompareImagesComparesSizeAndPixels()
        {
            Bitmap picture = Picture(8, 8, Color.Red), other = Picture(8, 8, Color.Red);
            // Same size and same pixels are equal. One changed pixel or a different height makes
            // them unequal, as does comparing with null, while two nulls are equal.
            Assert.True(PictureManaging.CompareImages(picture, other));
            other.SetPixel(3, 3, Color.Blue);
            Assert.False(PictureManaging.CompareImages(picture, other));
            Assert.False(PictureManaging.CompareImages(picture, Picture(8, 9, Color.Red)));
            Assert.True(PictureManaging.CompareImages(null, null));
            Assert.False(PictureManaging.CompareImages(picture, null));
        }

        [Fact]
        public void GetFontStyleReadsBoldItalicUnderline()
        {
            using (Font font = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold | FontStyle.Underline))
            {
                // Bold and underline are both returned, and a null font gives Regular.
                Assert.Equal(FontStyle.Bold | FontStyle.Underline, CLRTFInfo.GetFontStyle(font));
            }
            using (Font font = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Italic))
            {
                Assert.Equal(FontStyle.Italic, CLRTFInfo.GetFontStyle(font));
            }
            Assert.Equal(FontStyle.Regular, CLRTFInfo.GetFontStyle(null));
        }
    }
}
