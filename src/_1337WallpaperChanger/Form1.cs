/*
 * Builds one picture button per connected monitor when the form loads. Choosing a picture for a
 * button hands the file and the monitor's index to Wallpaper, sets the wallpaper and shows the
 * picture on the button. The span checkbox rebuilds the wallpaper once every slot is filled. The
 * folder text and span checkbox are bound to Settings.Default, which is saved when the form
 * closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using _1337WallpaperChanger.Properties;

namespace _1337WallpaperChanger
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            Wallpaper.UpdateMonitorBounds();
            // One button per monitor, in the order of Screen.AllScreens, which Wallpaper indexes by.
            Screen[] screens = Screen.AllScreens;
            for (int i = 0; i < screens.Length; i++)
            {
                // A per-iteration copy: the lambda would otherwise capture the shared loop
                // variable, and every button would see its final value, screens.Length.
                int index = i;
                BetterTextPositionButton1 button = new BetterTextPositionButton1();
                // Buttons are 160 pixels wide with a 6-pixel gap; the third monitor's button
                // starts at 12 + 2*166 = 344.
                button.Location = new Point(12 + i * 166, 64);
                button.Size = new Size(160, 120);
                button.Text = "Monitor " + (i + 1) + (screens[i].Primary ? " (primary)" : "");
                button.Click += (s, ev) => btn_Monitor_Click(button, index);
                Controls.Add(button);
            }
        }

        private void btn_Monitor_Click(BetterTextPositionButton1 button, int index)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = Settings.Default.WallpaperFolder;
                dialog.Filter = "Pictures|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff|All files|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SetMonitorPicture(button, index, dialog.FileName);
            }
        }

        /// <summary>
        /// Puts the picture on the monitor with the given index, sets the wallpaper and shows the
        /// picture on the monitor's button.
        /// </summary>
        internal void SetMonitorPicture(BetterTextPositionButton1 button, int index, string file)
        {
            // The wallpaper is updated before the button, so if Wallpaper throws, the button keeps
            // its old picture and caption.
            Wallpaper.UpdateDesktopImage(file, index);
            Wallpaper.SetWallpaper();
            button.BackgroundImage = Image.FromFile(file);
            button.BackgroundImageLayout = ImageLayout.Zoom;
            button.Text = Path.GetFileName(file);
            button.TextAlign = ContentAlignment.BottomCenter;
        }

        private void chk_MultiMonitor_CheckedChanged(object sender, EventArgs e)
        {
            // The desktop is rebuilt for the new mode only once every monitor slot has a picture.
            if (Wallpaper.CurrentFiles.Count > 0 && Wallpaper.CurrentFiles.All(file => file != ""))
            {
                Wallpaper.UpdateDesktopImage();
                Wallpaper.SetWallpaper();
            }
        }

        private void btn_Browse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = txt_WallpaperFolder.Text;
                // On cancel the text stays; an accepted path updates WallpaperFolder at once
                // through the OnPropertyChanged binding.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txt_WallpaperFolder.Text = dialog.SelectedPath;
            }
        }

        private void btn_Sync_Click(object sender, EventArgs e)
        {
            using (frmSync sync = new frmSync())
            {
                sync.ShowDialog(this);
            }
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Save persists the bound folder and span values and raises SettingsSaving, which the
            // Settings partial class handles.
            Settings.Default.Save();
        }
    }
}
