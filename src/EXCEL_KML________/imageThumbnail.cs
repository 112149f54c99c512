using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace EXCEL转KML高级模式通用版本
{
    public static class imageThumbnail
    {
        /// <summary>
        /// 把图片src按比例缩小到w×h以内，存为JPEG文件dst；mode为0时用默认插值，否则用高质量插值。
        /// </summary>
        public static void KiResizeImage(string src, string dst, int w, int h, int mode)
        {
            using (Image image = Image.FromFile(src))
            {
                double scale = Math.Min(1.0, Math.Min((double)w / image.Width, (double)h / image.Height));
                using (Bitmap bitmap = new Bitmap(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale))))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.InterpolationMode = mode == 0 ? InterpolationMode.Default : InterpolationMode.HighQualityBicubic;
                        g.DrawImage(image, 0, 0, bitmap.Width, bitmap.Height);
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(dst)));
                    bitmap.Save(dst, ImageFormat.Jpeg);
                }
            }
        }
    }
}
