/*
 * Saves a picture of one of this process's windows to a file. The handle is turned back into its
 * WinForms control, the control draws itself into a bitmap of its own width and height, and the
 * bitmap is written to a new file in the given image format.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace EXCEL转KML高级模式通用版本高尔夫
{
    /// <summary>
    /// 截取本进程中一个窗口的图像并保存为图片文件。
    /// </summary>
    public class ScreenCapture
    {
        public void CaptureWindowToFile(IntPtr handle, string filename, ImageFormat format)
        {
            Control window = Control.FromHandle(handle);
            using (Bitmap image = new Bitmap(window.Width, window.Height))
            {
                window.DrawToBitmap(image, new Rectangle(0, 0, window.Width, window.Height));
                using (FileStream stream = File.Create(filename))
                {
                    image.Save(stream, format);
                }
            }
        }
    }
}
