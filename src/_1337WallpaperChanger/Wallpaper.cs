/*
 * Builds a desktop wallpaper from pictures and applies it. Each picture is scaled down to fit its
 * monitor's working area, and the average colour of its border pixels, with common colours
 * weighted more, fills the space around it. With several monitors the pictures are drawn into one
 * bitmap spanning all screens and set as a tiled wallpaper; otherwise the scaled picture and its
 * colour are kept and set centred, with the colour as the desktop background. All of this lives in
 * static fields, so call order matters: UpdateMonitorBounds creates the spanning bitmap,
 * UpdateDesktopImage draws into it, and SetWallpaper saves and applies the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using Microsoft.Win32;
using _1337WallpaperChanger.Properties;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.IO;

namespace _1337WallpaperChanger
{
    public class Wallpaper
    {
        private const Int32 SPI_SETDESKWALLPAPER = 20;
        private const Int32 SPIF_UPDATEINIFILE = 0x01;
        private const Int32 SPIF_SENDWININICHANGE = 0x02;
        /// <summary>
        /// One slot per screen index holding the picture last shown there; an empty string marks a
        /// screen without a picture.
        /// </summary>
        private readonly static List<string> _CurrentFiles = new List<string>();
        private const int COLOR_DESKTOP = 1;
        /// <summary>
        /// desktopBitmap covers every monitor and is created by UpdateMonitorBounds;
        /// singleDesktopBitmap and singleDesktopColor are filled only in single-monitor mode.
        /// </summary>
        static Bitmap desktopBitmap, singleDesktopBitmap = null;
        static Color singleDesktopColor;

        public static ReadOnlyCollection<string> CurrentFiles
        {
            get
            {
                return _CurrentFiles.AsReadOnly();
            }
        }
        class BoundsUtilities
        {
            /// <summary>
            /// Worked example: starting from an empty rectangle, adding (0,0,1920,1080) gives width
            /// 1920 and height 1080; adding (-1280,0,1280,1024) then changes only X, giving
            /// (-1280,0,1920,1080).
            /// </summary>
            public static Rectangle AddBounds(Rectangle sourceBounds, Rectangle newBounds)
            {
                if (newBounds.Right > sourceBounds.Right)
                    sourceBounds.Width += newBounds.Right - sourceBounds.Width;
                 if (newBounds.Bottom > sourceBounds.Bottom)
                    sourceBounds.Height += newBounds.Bottom - sourceBounds.Height;
                 if (newBounds.Left < sourceBounds.Left)
                     sourceBounds.X = newBounds.X;
                 if (newBounds.Top   < sourceBounds.Top)
                     sourceBounds.Y = newBounds.Y;
                return sourceBounds;
            }
        }

        /// <summary>
        /// refPoint is the shift that moves the leftmost and topmost screen edges to zero.
        /// </summary>
        static Rectangle overallBounds;
        static Point refPoint;

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    static extern int SystemParametersInfo(
        int uAction,
        int uParam,
        string lpvParam,
        int fuWinIni);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern Boolean SetSysColors(int cElements, int[]
 lpaElements, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I4, SizeConst = 0)] int[] lpaRgbValues);

        /// <summary>
        /// Needs the bitmap for the current mode to have been drawn already by UpdateDesktopImage.
        /// </summary>
        public static void SetWallpaper()
        {
            if (Settings.Default.MultiMonitor)
                SetWallpaper(SaveWallpaper(desktopBitmap),  WallpaperStyle.Tiled);
            else
                SetWallpaper(SaveWallpaper(singleDesktopBitmap), WallpaperStyle.Centered);
        }
        /// <summary>
        /// Writes to the same file in the Pictures folder each time, so each call replaces the
        /// previous wallpaper file.
        /// </summary>
        private static string SaveWallpaper(Image bmp)
        {
            String myPics = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            string bmpFileName = Path.Combine(myPics, "MultiWallImage.bmp");
            bmp.Save(bmpFileName, ImageFormat.Bmp);
            return bmpFileName;
        }

        /// <summary>
        /// The registry values pick how Windows lays out the picture; Centered also sets the
        /// desktop colour taken from the single picture.
        /// </summary>
        private static void SetWallpaper(string filename, WallpaperStyle style)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop", true);
            switch(style)
            {
                case WallpaperStyle.Stretched:
                    key.SetValue(@"WallpaperStyle", 2.ToString());
                    key.SetValue(@"TileWallpaper", 0.ToString());
                    break;
                case WallpaperStyle.Centered:
                    key.SetValue(@"WallpaperStyle", 1.ToString());
                    key.SetValue(@"TileWallpaper", 0.ToString());
                    SetDesktopColor(singleDesktopColor);
                    break;
                case WallpaperStyle.Tiled:
                    key.SetValue(@"WallpaperStyle", 1.ToString());
                    key.SetValue(@"TileWallpaper", 1.ToString());
                    break;
            }

            // The flags store the change in the user profile and tell running windows about it.
            SystemParametersInfo(SPI_SETDESKWALLPAPER, 0, filename,  SPIF_UPDATEINIFILE | SPIF_SENDWININICHANGE);
            key.Close();
        }
        /// <summary>
        /// Continuing the AddBounds example, X = -1280 gives refPoint.X = 1280, and ZeroRectangle
        /// turns (-1280,0,1920,1080) into (0,0,3200,1080), so the bitmap is 3200 by 1080; the old
        /// bitmap is disposed first.
        /// </summary>
        public static void UpdateMonitorBounds()
        {
            Screen[] screens = Screen.AllScreens;

            overallBounds = new Rectangle();
            refPoint = new Point();
            foreach (var item in screens)
            {
                overallBounds = BoundsUtilities.AddBounds(overallBounds, item.Bounds);
            }
             if (overallBounds.X < 0)
                 refPoint.X = Math.Abs(overallBounds.X);
            if (overallBounds.Y < 0)
                refPoint.Y = Math.Abs(overallBounds.Y);
            
            Rectangle r = ZeroRectangle(overallBounds, refPoint);
            if (desktopBitmap != null)
                desktopBitmap.Dispose();
            desktopBitmap = new Bitmap(r.Width, r.Height);
        }
        public static Rectangle ZeroRectangle(Rectangle r, Point p)
        {
            return new Rectangle(r.X + p.X, r.Y + p.Y, r.Width + p.X, r.Height + p.Y);
        }
        /// <summary>
        /// In multi-monitor mode it draws into desktopBitmap, so UpdateMonitorBounds must have run
        /// first; index picks the entry of Screen.AllScreens.
        /// </summary>
        public static void  UpdateDesktopImage(string filename, int index)
        {
            if (Settings.Default.MultiMonitor)
            {
                Graphics g = Graphics.FromImage(desktopBitmap);
                AddImageToDesktop(g, filename, Screen.AllScreens[index].WorkingArea, Screen.AllScreens[index].Bounds);
                g.Dispose();
            }
            else
                AddImageToDesktop(null, filename, Screen.PrimaryScreen.WorkingArea, Screen.PrimaryScreen.Bounds);
            // Pads the list so the index exists: with an empty list and index 2, three empty slots
            // are added and then slot 2 is set.
            while (_CurrentFiles.Count <= index)
            {
                _CurrentFiles.Add("");
            }
            _CurrentFiles[index] = filename;
        }
        
        /// <summary>
        /// Counts how often each sampled colour occurs; cleared at the start of each picture.
        /// </summary>
        static readonly Dictionary<Int64, Int64> RGBDict = new Dictionary<Int64, Int64>();

        private static void AddtoDict(Int64 argb)
        {
            if (!RGBDict.ContainsKey(argb))
                RGBDict.Add(argb, 0);
            RGBDict[argb]++;
        }
        const Int64 alpha = 255;
        /// <summary>
        /// Packs the colour with a full alpha: red 10, green 20, blue 30 give 0xFF0A141E, and
        /// GetRGB reads 10, 20 and 30 back from it.
        /// </summary>
        private static Int64 MakeARGB(Int32 red, Int32 green, Int32 blue)
        {
            return ((red << 16) | (green << 8) | blue | (Int32)alpha << 24) & 0x00000000ffffffff;
        }
        private static RGB GetRGB(Int64 value)
        {
            return new RGB((byte)((value >> 16) & 0xff), (byte)((value >> 8) & 0xff), (byte)((value >> 0) & 0xff));
        }
        
        /// <summary>
        /// Loads and scales the picture, copies it into a 24-bit byte buffer, averages its border
        /// colour, then either draws it onto g_final or keeps it for the single-monitor wallpaper.
        /// </summary>
        private static void AddImageToDesktop(Graphics g_final, string sourceFile, Rectangle bounds, Rectangle completeBounds)
        {
            Bitmap source = (Bitmap)Bitmap.FromFile(sourceFile);
            int sourceWidth = source.Width;
            int sourceHeight = source.Height;
            // Scales by the smaller ratio so both sides fit: 3840x1600 into 1920x1080 gives ratios
            // 0.5 and 0.675, so 0.5 is used and the result is 1920x800; pictures that already fit
            // keep their size.
            if (sourceWidth > bounds.Width || sourceHeight > bounds.Height)
            {
                float wVar = (float)bounds.Width / sourceWidth;
                float hVar = (float)bounds.Height / sourceHeight;
                float value=(wVar > hVar) ? hVar : wVar;
                sourceWidth = (int)(sourceWidth * value);
                sourceHeight = (int)(sourceHeight * value);
            }
                // Rows are padded to a multiple of four bytes: a width of 1001 needs 3003 bytes,
                // padded to 3004.
                int pixelFormatSize = Image.GetPixelFormatSize(PixelFormat.Format24bppRgb) / 8;
                int newstride = sourceWidth * pixelFormatSize;
                while (newstride % 4 != 0)
                    newstride++;
                Byte[] newbytes = new Byte[newstride * sourceHeight];
                // The array is pinned because LockBits copies the pixels straight into its memory; it
                // may be freed only after newImage is unlocked.
                GCHandle pinnedArray = GCHandle.Alloc(newbytes, GCHandleType.Pinned);
                IntPtr newscan0 = Marshal.UnsafeAddrOfPinnedArrayElement(newbytes, 0);
                // Drawn into a bitmap of its own, as libgdiplus (Mono) cannot draw into a caller's
                // 24-bit buffer, then copied into newbytes.
                Bitmap newImage = new Bitmap(sourceWidth, sourceHeight, PixelFormat.Format24bppRgb);
                Graphics g = Graphics.FromImage(newImage);
                g.DrawImage(source, new Rectangle(0, 0, sourceWidth, sourceHeight));
                g.Dispose();
                BitmapData newData = new BitmapData { Width = sourceWidth, Height = sourceHeight, Stride = newstride, PixelFormat = PixelFormat.Format24bppRgb, Scan0 = newscan0 };
                // With UserInputBuffer the pixels are copied into newbytes in blue, green, red
                // order per pixel, which is why index + 2 is read as red.
                newImage.LockBits(new Rectangle(0, 0, sourceWidth, sourceHeight), ImageLockMode.ReadOnly | ImageLockMode.UserInputBuffer, PixelFormat.Format24bppRgb, newData);
                newImage.UnlockBits(newData);
                Int64 red = 0;
                Int64 green = 0;
                Int64 blue = 0;

            RGBDict.Clear();
            Int64 total = 0;
            int i;
            // Samples the first three rows, one pixel (three bytes) at a time; i counts pixels, so
            // the padding at the end of each row is left out.
            for ( i=0; i < sourceWidth * 3; i++)
            {
                // For width 100, i = 250 is row 2, column 50, at byte 2 * stride + 150.
                int pixel = newstride * (i / sourceWidth) + (i % sourceWidth) * 3;
                AddtoDict(MakeARGB(newbytes[pixel + 2], newbytes[pixel + 1], newbytes[pixel + 0]));
                total++;
            }
            // Samples the last row, one pixel (three bytes) at a time.
            for ( i = (newstride ) * (sourceHeight - 1); i < newbytes.Length-3; i+=3)
            {
                AddtoDict(MakeARGB(newbytes[i + 2], newbytes[i + 1], newbytes[i + 0]));
                total++;
            }
            // Pictures larger than 25 pixels in both directions also give the three left-most and
            // three right-most pixels of every row between the sampled top and bottom rows.
            int position = 0;
            int row =3;
            if (sourceHeight > 25 && sourceWidth > 25)
            {
                while (row < sourceHeight-3)
                {
                    position = 0;
                    while (position < 3)
                    {
                        AddtoDict(MakeARGB(newbytes[newstride * row + position * 3 + 2], newbytes[newstride * row + position * 3 + 1], newbytes[newstride * row + position * 3 + 0]));
                        total++;
                        position++;
                    }
                    position = sourceWidth - 3;
                    while (position < sourceWidth)
                    {
                        AddtoDict(MakeARGB(newbytes[newstride * row + position * 3 + 2], newbytes[newstride * row + position * 3 + 1], newbytes[newstride * row + position * 3 + 0]));
                        total++;
                        position++;
                    }
                    row++;
                }
            }
            // Each colour's plain count in total is replaced by count raised to 1.2, rounded down,
            // so frequent colours weigh more: a count of 100 becomes 251.
            foreach (Int64 item in RGBDict.Keys)
            {
                total -= RGBDict[item];
                Int64 weightedCount = (Int64)Math.Pow(RGBDict[item], 1.20d);
                total += weightedCount;
                RGB r = GetRGB(item);
                red += r.R * weightedCount;
                green += r.G * weightedCount;
                blue += r.B * weightedCount;
            }
            
            // The sums and total are Int64, so the division is done in whole numbers before the
            // result is stored as double.
            double red_ave = red / total;
            double green_ave = green / total;
            double blue_ave = blue / total;
            if (Settings.Default.MultiMonitor)
            {
                // Fills the whole monitor area with the average colour, so the space around the
                // centred picture is covered.
                SolidBrush b = new SolidBrush(Color.FromArgb((Int32)red_ave, (Int32)green_ave, (Int32)blue_ave));
                g_final.FillRectangle(b, completeBounds);
                b.Dispose();
                // A working area that lies outside the bitmap is moved to the opposite side, where
                // the tiled image repeats: with a bitmap 2160 high and bounds.Y = -1080, drawing
                // starts at row 1080.
                if (bounds.X < 0 || bounds.Y < 0 || bounds.X + bounds.Width > desktopBitmap.Width || bounds.Y + bounds.Height > desktopBitmap.Height)
                {
                    position = bounds.X;
                    row = bounds.Y;
                    if (bounds.Y < 0)
                    {
                        row = desktopBitmap.Height + bounds.Y;
                    }
                    else if (bounds.Y + bounds.Height > desktopBitmap.Height)
                    {
                        row = -(desktopBitmap.Height - bounds.Height + bounds.Y);
                    }

                    if (bounds.X < 0)
                    {
                        position = desktopBitmap.Width + bounds.X;
                    }
                    else if (bounds.X + bounds.Width > desktopBitmap.Width)
                    {
                        position = -(desktopBitmap.Width - bounds.Width - bounds.X);
                    }
                    SolidBrush b2 = new SolidBrush(Color.FromArgb((Int32)red_ave, (Int32)green_ave, (Int32)blue_ave));
                    g_final.FillRectangle(b2, new Rectangle(position, row, completeBounds.Width, completeBounds.Height));
                    b2.Dispose();
                    // Centres the picture within the working area, as the else branch does for
                    // areas inside the bitmap.
                    position += (bounds.Width / 2 - sourceWidth / 2);
                    row += (bounds.Height / 2 - sourceHeight / 2);
                    g_final.DrawImage(newImage, new Rectangle(position, row, sourceWidth, sourceHeight), new Rectangle(0, 0, newImage.Width, newImage.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    g_final.DrawImage(newImage, new Rectangle(bounds.X + (bounds.Width / 2 - sourceWidth / 2), bounds.Y + (bounds.Height / 2 - sourceHeight / 2), sourceWidth, sourceHeight), new Rectangle(0, 0, newImage.Width, newImage.Height), GraphicsUnit.Pixel);
                }
            }
            else
            {
                // The copy is taken before newImage is disposed; the previous one is released.
                if (singleDesktopBitmap != null)
                    singleDesktopBitmap.Dispose();
                singleDesktopBitmap = new Bitmap(newImage);
                singleDesktopColor = Color.FromArgb((Int32)red_ave, (Int32)green_ave, (Int32)blue_ave);
            }
            newImage.Dispose();
		    source.Dispose();
            pinnedArray.Free();
        }

        /// <summary>
        /// SetSysColors changes the colour for the running session; the registry value, written as
        /// "R G B" such as "10 20 30", keeps it for later sessions.
        /// </summary>
        private static void SetDesktopColor(Color col)
        {
            int[] elements = { COLOR_DESKTOP };

            int[] colors = { ColorTranslator.ToWin32(col) };

            SetSysColors(elements.Length, elements, colors);
            RegistryKey colorKey = Registry.CurrentUser.OpenSubKey(@"Control Panel\Colors", true);
            colorKey.SetValue("Background", String.Format("{0} {1} {2}", col.R, col.G, col.B));
            colorKey.Close();
        }
        /// <summary>
        /// Redraws every recorded picture, for instance after the monitor layout changed; the
        /// single-monitor branch needs at least one slot in the list.
        /// </summary>
        public static void UpdateDesktopImage()
        {
            if (Settings.Default.MultiMonitor)
            {
                Graphics g = Graphics.FromImage(desktopBitmap);
                // Slots without a picture, and those of monitors no longer present, are skipped.
                for (int i = 0; i < _CurrentFiles.Count && i < Screen.AllScreens.Length; i++)
                {
                    if (_CurrentFiles[i] != "")
                        AddImageToDesktop(g, _CurrentFiles[i], Screen.AllScreens[i].WorkingArea, Screen.AllScreens[i].Bounds);
                }
                g.Dispose();
            }
            else if (_CurrentFiles[0] != "")
                AddImageToDesktop(null, _CurrentFiles[0], Screen.PrimaryScreen.WorkingArea, Screen.PrimaryScreen.Bounds);

        }
    }
}
