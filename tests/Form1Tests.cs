/*
 * UI tests that show a real Form1 and check its monitor buttons, the persisted folder and span
 * settings, the wallpaper size it produces, the sync dialog, and where the monitor button draws
 * its caption. They expect two monitors. They share Settings.Default with the other test classes,
 * so each test sets the values it relies on.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using _1337WallpaperChanger;
using _1337WallpaperChanger.Properties;
using Xunit;

namespace Tests
{
    public class Form1Tests
    {
        static Form1 Open()
        {
            Form1 form = new Form1();
            form.Show();
            // Processes pending messages so that Load has run and the monitor buttons exist before
            // the form is returned.
            Application.DoEvents();
            return form;
        }

        static BetterTextPositionButton1[] MonitorButtons(Form1 form)
        {
            return form.Controls.OfType<BetterTextPositionButton1>().ToArray();
        }

        [Fact]
        public void OpensWithAButtonPerMonitorAndGetsFolderAndSpanBackAfterARestart()
        {
            Form1 form = Open();
            Assert.Equal(2, MonitorButtons(form).Length);
            Ui.Find<TextBox>(form, "txt_WallpaperFolder").Text = "/tmp/walls";
            // Unchecking first makes the following check a real change, whatever value was stored
            // before.
            Ui.Find<CheckBox>(form, "chk_MultiMonitor").Checked = false;
            Ui.Find<CheckBox>(form, "chk_MultiMonitor").Checked = true;
            form.Close();

            // Closing saved the settings through FormClosed; Reload discards in-memory values, so
            // the reopened form shows what came back from disk.
            Settings.Default.Reload();
            form = Open();
            Assert.Equal("/tmp/walls", Ui.Find<TextBox>(form, "txt_WallpaperFolder").Text);
            Assert.True(Ui.Find<CheckBox>(form, "chk_MultiMonitor").Checked);
            form.Close();
        }

        [Fact]
        public void APictureOnEachMonitorSetsTheWallpaperAndTheSpanBoxRebuildsIt()
        {
            Form1 form = Open();
            CheckBox span = Ui.Find<CheckBox>(form, "chk_MultiMonitor");
            span.Checked = true;
            BetterTextPositionButton1[] buttons = MonitorButtons(form);
            // Filling both slots lets the span checkbox handler rebuild the wallpaper later.
            form.SetMonitorPicture(buttons[0], 0, Ui.Picture("first.png", 200, 100, Color.Red, Color.Blue));
            form.SetMonitorPicture(buttons[1], 1, Ui.Picture("second.png", 100, 100, Color.Lime, Color.Lime));
            using (Bitmap wall = Ui.Wallpaper())
                Assert.Equal(new Size(2080, 1024), wall.Size);
            Assert.Equal("second.png", buttons[1].Text);
            Assert.NotNull(buttons[1].BackgroundImage);

            // With spanning off, the wallpaper is expected at the first picture's own 200 by 100,
            // and switching it back gives the spanned size again.
            span.Checked = false;
            using (Bitmap wall = Ui.Wallpaper())
                Assert.Equal(new Size(200, 100), wall.Size);
            span.Checked = true;
            using (Bitmap wall = Ui.Wallpaper())
                Assert.Equal(new Size(2080, 1024), wall.Size);
            form.Close();
        }

        [Fact]
        public void SyncButtonOpensTheSyncDialog()
        {
            // Settings.Default is shared with SyncTests, whose constructor sets a host; it is
            // cleared so that this dialog does not get that host.
            Settings.Default.FTPHost = "";
            Form1 form = Open();
            bool opened = false;
            // ShowDialog keeps PerformClick from returning until the dialog closes, so the timer
            // is started first. Its ticks run inside the modal loop, close the dialog and let
            // PerformClick return.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form sync = Application.OpenForms.OfType<frmSync>().FirstOrDefault();
                if (sync != null)
                {
                    opened = true;
                    timer.Stop();
                    sync.Close();
                }
            };
            timer.Start();
            Ui.Find<Button>(form, "btn_Sync").PerformClick();
            Assert.True(opened);
            form.Close();
        }

        /// <summary>
        /// The bounds of the red pixels of the button drawn with a red caption on white.
        /// </summary>
        static Rectangle Caption(BetterTextPositionButton1 button)
        {
            using (Bitmap bmp = new Bitmap(button.Width, button.Height))
            {
                button.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                // Left and top start at the far edges and right and bottom at 0, so Min and Max
                // narrow onto the red pixels; with none found, Left ends up greater than Right.
                int left = bmp.Width, top = bmp.Height, right = 0, bottom = 0;
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        if (c.R > 150 && c.G < 100 && c.B < 100)
                        {
                            left = System.Math.Min(left, x); right = System.Math.Max(right, x);
                            top = System.Math.Min(top, y); bottom = System.Math.Max(bottom, y);
                        }
                    }
                // Right and Bottom are the last red column and row, not one past them.
                return Rectangle.FromLTRB(left, top, right, bottom);
            }
        }

        [Fact]
        public void MonitorButtonDrawsItsCaptionWhereAlignmentPaddingOrAbsolutePositionPutIt()
        {
            BetterTextPositionButton1 button = new BetterTextPositionButton1
            {
                Size = new Size(200, 100), Text = "HHHH", ForeColor = Color.Red, BackColor = Color.White,
                Padding = new Padding(20, 15, 30, 25), TextAlign = ContentAlignment.TopLeft
            };
            Rectangle caption = Caption(button);
            // Padding 20,15,30,25 on 200 by 100 puts the content area at x 20 to 170 and y 15 to
            // 75; the ranges allow for the glyphs' side bearings.
            Assert.InRange(caption.Left, 20, 26);
            Assert.InRange(caption.Top, 15, 22);

            button.TextAlign = ContentAlignment.BottomRight;
            caption = Caption(button);
            Assert.InRange(caption.Right, 160, 170);
            Assert.InRange(caption.Bottom, 65, 75);

            // The absolute position must win over both the BottomRight alignment and the padding.
            button.UseAbsoluteTextPosition = true;
            button.AbsoluteTextPosition = new Point(100, 40);
            caption = Caption(button);
            Assert.InRange(caption.Left, 100, 106);
            Assert.InRange(caption.Top, 40, 47);
        }
    }
}
