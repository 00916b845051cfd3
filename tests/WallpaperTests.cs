/*
 * Drives the wallpaper code end to end through the per-user registry and the bitmap it saves under
 * My Pictures. Each test picks the mode in Settings, refreshes the monitor bounds, assigns
 * pictures by monitor index, calls SetWallpaper and then reads back the saved bitmap and the
 * Control Panel values. The two helpers read the style and tile flags from the Desktop key, and
 * the background colour from the Colors key as space-separated red, green and blue.
 */
using System.Drawing;
using Microsoft.Win32;
using _1337WallpaperChanger;
using _1337WallpaperChanger.Properties;
using Xunit;

namespace Tests
{
    public class WallpaperTests
    {
        static string Desktop(string name)
        {
            return (string)Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop").GetValue(name);
        }

        static string Background()
        {
            return (string)Registry.CurrentUser.OpenSubKey(@"Control Panel\Colors").GetValue("Background");
        }

        [Fact]
        public void OneMonitorShrinksALargePictureKeepsASmallOneAndSetsItsEdgeColour()
        {
            Settings.Default.MultiMonitor = false;
            Wallpaper.UpdateMonitorBounds();
            Wallpaper.UpdateDesktopImage(Ui.Picture("large.png", 2560, 1024, Color.Red, Color.Red), 0);
            Wallpaper.SetWallpaper();
            using (Bitmap wall = Ui.Wallpaper())
                Assert.Equal(new Size(1280, 512), wall.Size);
            // The edge colour of the all-red picture becomes the desktop background.
            Assert.Equal("255 0 0", Background());
            Assert.Equal("1", Desktop("WallpaperStyle"));
            Assert.Equal("0", Desktop("TileWallpaper"));

            Wallpaper.UpdateDesktopImage(Ui.Picture("small.png", 300, 200, Color.White, Color.Blue), 0);
            Wallpaper.SetWallpaper();
            using (Bitmap wall = Ui.Wallpaper())
            {
                // The picture is smaller than the 1280x512 limit seen above, so it is kept at its
                // own size.
                Assert.Equal(new Size(300, 200), wall.Size);
                Assert.Equal(Color.White.ToArgb(), wall.GetPixel(150, 100).ToArgb());
            }
            // Blue comes from the three-pixel frame, not from the white inside.
            Assert.Equal("0 0 255", Background());
        }

        /// <summary>
        /// Spanning: a red picture framed in blue on the first monitor, a green one on the second.
        /// </summary>
        static void SpanTwoPictures()
        {
            Settings.Default.MultiMonitor = true;
            Wallpaper.UpdateMonitorBounds();
            Wallpaper.UpdateDesktopImage(Ui.Picture("first.png", 200, 100, Color.Red, Color.Blue), 0);
            Wallpaper.UpdateDesktopImage(Ui.Picture("second.png", 100, 100, Color.Lime, Color.Lime), 1);
        }

        [Fact]
        public void AllMonitorsCentresEachPictureOnItsMonitorOverItsEdgeColour()
        {
            SpanTwoPictures();
            Wallpaper.SetWallpaper();
            using (Bitmap wall = Ui.Wallpaper())
            {
                Assert.Equal(new Size(2080, 1024), wall.Size);
                // Centred: the red inside of the 200x100 picture starts at 540+3, 462+3.
                Assert.Equal(Color.Red.ToArgb(), wall.GetPixel(543, 465).ToArgb());
                // One pixel left of the red inside, and one pixel above it, lies the blue frame.
                Assert.Equal(Color.Blue.ToArgb(), wall.GetPixel(542, 465).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), wall.GetPixel(543, 464).ToArgb());
                // Far from the picture, the monitor is filled with the picture's frame colour.
                Assert.Equal(Color.Blue.ToArgb(), wall.GetPixel(10, 10).ToArgb());
                // 540 + 200 + 540 puts the first monitor's right edge at 1280, so x 1285 is on the
                // second monitor.
                Assert.Equal(Color.Lime.ToArgb(), wall.GetPixel(1285, 5).ToArgb());
            }
            // Spanning turns tiling on, unlike the single-monitor case.
            Assert.Equal("1", Desktop("TileWallpaper"));
        }

        [Fact]
        public void UpdateDesktopImageRebuildsTheDesktopFromTheCurrentFilesInEitherMode()
        {
            SpanTwoPictures();

            Settings.Default.MultiMonitor = false;
            // In single mode only the picture for monitor 0 is used, kept at 200x100 over its blue
            // frame.
            Wallpaper.UpdateDesktopImage();
            Wallpaper.SetWallpaper();
            using (Bitmap wall = Ui.Wallpaper())
                Assert.Equal(new Size(200, 100), wall.Size);
            Assert.Equal("0 0 255", Background());

            // A picture chosen for a third monitor that is no longer there is left out.
            Wallpaper.UpdateDesktopImage(Ui.Picture("third.png", 100, 100, Color.Red, Color.Red), 2);
            Settings.Default.MultiMonitor = true;
            Wallpaper.UpdateDesktopImage();
            Wallpaper.SetWallpaper();
            using (Bitmap wall = Ui.Wallpaper())
                Assert.Equal(Color.Lime.ToArgb(), wall.GetPixel(1680, 300).ToArgb());
        }
    }
}
