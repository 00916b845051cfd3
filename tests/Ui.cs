using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

// The wallpaper, the settings and the windows are shared by the whole program: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    static class Ui
    {
        /// <summary>
        /// Handles the window messages until the condition holds; false after ten seconds.
        /// </summary>
        public static bool Pump(Func<bool> until)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until())
            {
                if (watch.ElapsedMilliseconds > 10000)
                    return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// A picture of one colour with a frame of three pixels in another, saved as PNG.
        /// </summary>
        public static string Picture(string name, int width, int height, Color inside, Color frame)
        {
            string file = Path.Combine(Path.GetTempPath(), "wallpaper-tests", name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (Bitmap bmp = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(frame);
                g.FillRectangle(new SolidBrush(inside), 3, 3, width - 6, height - 6);
                bmp.Save(file, ImageFormat.Png);
            }
            return file;
        }

        /// <summary>
        /// The wallpaper file that the program last saved, read into memory.
        /// </summary>
        public static Bitmap Wallpaper()
        {
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), "MultiWallImage.bmp");
            using (Bitmap bmp = new Bitmap(file))
                return new Bitmap(bmp);
        }
    }
}
