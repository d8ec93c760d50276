using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Security.Cryptography;
namespace BaseFunctions.Picture
{
    /// <summary>
    /// Class for managing Pictures
    /// </summary>
    public class PictureManaging
    {
        /// <summary>
        /// Convert any picture to a string value
        /// </summary>
        /// <param name="Picture">Any Image</param>
        /// <returns></returns>
        public static String ConvertPictureToString(Image Picture)
        {
            try
            {
                if (Picture == null)
                {
                    return null;
                }

                MemoryStream memPicture = new MemoryStream();
                Picture.Save(memPicture, ImageFormat.Png);

                byte[] Pic = new Byte[memPicture.Length];

                memPicture.Position = 0;
                memPicture.Read(Pic, 0, (Int32)memPicture.Length);

                return System.Convert.ToBase64String(Pic);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Convert any picture to a string value using an image format
        /// </summary>
        /// <param name="picture">The picture</param>
        /// <param name="imageFormat">The used image format</param>
        /// <returns></returns>
        public static String ConvertPictureToString(Image picture, ImageFormat imageFormat)
        {
            try
            {
                if (picture == null)
                {
                    return null;
                }

                MemoryStream memPicture = new MemoryStream();
                picture.Save(memPicture, imageFormat);

                byte[] Pic = new Byte[memPicture.Length];

                memPicture.Position = 0;
                memPicture.Read(Pic, 0, (Int32)memPicture.Length);

                return System.Convert.ToBase64String(Pic);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Convert any picture to a string chain. The picture is returned as a string
        /// </summary>
        /// <param name="pictureString">The string with picture informations</param>
        /// <returns></returns>
        public static Image ConvertStringToPicture(String pictureString)
        {
            try
            {
                if (pictureString == "" || pictureString == null)
                {
                    return null;
                }

                byte[] imageBytes = Convert.FromBase64String(pictureString);
                MemoryStream memStream = new MemoryStream();

                memStream.Write(imageBytes, 0, imageBytes.Length);

                return Image.FromStream(memStream);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Resizes a picture
        /// </summary>
        /// <param name="image">The image</param>
        /// <param name="newSize">The new size</param>
        /// <param name="keepRatio">true = The ratio is preserved and the image will not be streched</param>
        /// <returns></returns>
        public static Image ImageResize(Image image, System.Drawing.Size newSize, bool keepRatio)
        {
            if (image == null)
            {
                return null;
            }

            if (keepRatio)
            {
                return ResizeImageKeepingRatio(image, newSize);
            }
            else
            {
                return ResizeImageNotKeepingRatio(image, newSize);
            }
        }

        /// <summary>
        /// Resizes an image and keeps the ratio of the picture
        /// </summary>
        /// <param name="imgToResize">The image</param>
        /// <param name="size">The new size</param>
        /// <returns></returns>
        private static Image ResizeImageKeepingRatio(Image imgToResize, Size size)
        {
            if (imgToResize == null)
            {
                return null;
            }

            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;
            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            nPercentW = ((float)size.Width / (float)sourceWidth);
            nPercentH = ((float)size.Height / (float)sourceHeight);
            if (nPercentH < nPercentW)
                nPercent = nPercentH;
            else
                nPercent = nPercentW;

            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            // Only resize if the size changes
            if (destWidth == sourceWidth && destHeight == sourceHeight)
            {
                return imgToResize;
            }
            else
            {
                Bitmap b = new Bitmap(destWidth, destHeight, PixelFormat.Format32bppRgb);
                Graphics g = Graphics.FromImage(b);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
                g.Dispose();

                return b;
            }
        }

        /// <summary>
        /// Resize an image and DOES NOT keep the ratio from the image
        /// </summary>
        /// <param name="imageToResize"></param>
        /// <param name="newSize"></param>
        /// <returns></returns>
        private static Image ResizeImageNotKeepingRatio(Image imageToResize, Size newSize)
        {
            if (imageToResize == null)
            {
                return null;
            }

            if (imageToResize.Width == newSize.Width && imageToResize.Height == newSize.Height)
                return imageToResize;

            Bitmap bmp = new Bitmap(newSize.Width, newSize.Height, PixelFormat.Format32bppRgb);
            Graphics g = Graphics.FromImage(bmp);

            g.SmoothingMode = SmoothingMode.HighQuality;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.DrawImage(imageToResize, 0, 0, bmp.Width, bmp.Height);

            MemoryStream memStreamTemp = new MemoryStream();
            bmp.Save(memStreamTemp, ImageFormat.Bmp);

            bmp.Dispose();
            g.Dispose();

            Image newImage = Image.FromStream(memStreamTemp);

            return newImage;
        }

        /// <summary>
        /// Resizes an image and the background is filled with a color. 
        /// </summary>
        /// <param name="image">The image</param>
        /// <param name="size">The new size</param>
        /// <param name="backColor">The background color</param>
        /// <param name="resizeToMaxSize">true = Resize the picture to max size</param>
        /// <returns></returns>
        public static System.Drawing.Image ResizeImageBySettingBackground(System.Drawing.Image image, System.Drawing.Size size,
            System.Drawing.Brush backColor, bool resizeToMaxSize)
        {
            if (image == null)
            {
                return null;
            }

            System.Drawing.Image original = image;
            if (resizeToMaxSize == false)
            {
                if (image.Size.Height > size.Height || image.Size.Width > size.Width)
                {
                    image = ImageResize(image, size, true);
                }
            }
            else
            {
                image = ImageResize(image, size, true);
            }

            Bitmap bmpNew;
            Graphics graNew;
            bmpNew = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppRgb);
            graNew = Graphics.FromImage(bmpNew);
            graNew.FillRectangle(backColor, new Rectangle(0, 0, bmpNew.Width, bmpNew.Height));

            int x, y;

            if (image.Size.Width == size.Width)
            {
                x = 0;
            }
            else
            {
                x = (size.Width - image.Size.Width) / 2;
            }

            if (image.Size.Height == size.Height)
            {
                y = 0;
            }
            else
            {
                y = (size.Height - image.Size.Height) / 2;
            }

            if (x < 0)
            {
                x = 0;
            }

            if (y < 0)
            {
                y = 0;
            }

            graNew.DrawImage(image, new Point(x, y));
            graNew.Dispose();
            if (image != original)
            {
                image.Dispose();
            }

            return bmpNew;
        }

        /// <summary>
        /// Convert any picture to a byte array
        /// </summary>
        /// <param name="picture">Any Image</param>
        /// <returns></returns>
        public static byte[] ConvertPictureToByteArray(Image picture)
        {
            try
            {
                if (picture == null)
                {
                    return null;
                }

                MemoryStream memPicture = new MemoryStream();
                picture.Save(memPicture, ImageFormat.Png);

                byte[] Pic = new Byte[memPicture.Length];

                memPicture.Position = 0;
                memPicture.Read(Pic, 0, (Int32)memPicture.Length);

                return Pic;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Compares two images with each other and return true just if the images are the same.
        /// </summary>
        /// <param name="bmp1">The first image</param>
        /// <param name="bmp2">The second image</param>
        /// <returns></returns>
        public static bool CompareImages(Image bmp1, Image bmp2)
        {
            if (bmp1 == null && bmp2 == null)
            {
                return true;
            }
            else if (bmp1 == null || bmp2 == null)
            {
                return false;
            }

            if (bmp1.Size != bmp2.Size)
                return false;
            ImageConverter converter = new ImageConverter();
            byte[] bytes1 = (byte[])converter.ConvertTo(bmp1, typeof(byte[]));
            byte[] bytes2 = (byte[])converter.ConvertTo(bmp2, typeof(byte[]));
            SHA256Managed sha = new SHA256Managed();
            byte[] hash1 = sha.ComputeHash(bytes1);
            byte[] hash2 = sha.ComputeHash(bytes2);
            for (int i = 0; i < hash1.Length && i < hash2.Length; i++)
            {
                if (hash1[i] != hash2[i])
                    return false;
            }

            return true;
        }
    }
}
