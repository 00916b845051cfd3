/*
 * Lets the user choose which local wallpaper subfolders and which remote FTP folders are included,
 * and stores both choices in application settings. When the form is shown it starts a background
 * FTP listing of the remote folders and fills the local list from the top-level subfolders of the
 * wallpaper folder. When it closes, the checked items are written back to settings and saved. The
 * worker thread connects and reads the listing, then updates the list and the button through
 * Invoke.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using EnterpriseDT.Net.Ftp;

namespace _1337WallpaperChanger
{
    public partial class frmSync : Form
    {
        /// <summary>
        /// Replaced with a new client by the worker thread on each refresh.
        /// </summary>
        FTPClient client;

        public frmSync()
        {
            InitializeComponent();
        }

        private void frmSync_Shown(object sender, EventArgs e)
        {
            // The handler does not read its arguments, so nulls are passed.
            btn_Refresh_Click(null, null);
            if (!System.IO.Directory.Exists(Properties.Settings.Default.WallpaperFolder)) { return; }
            foreach (string dir in System.IO.Directory.GetDirectories(Properties.Settings.Default.WallpaperFolder, "*", System.IO.SearchOption.TopDirectoryOnly))
            {
                string folder = System.IO.Path.GetFileName(dir);
                // A folder starts checked when its bare name, not its full path, is in the saved
                // local list.
                chkl_local.Items.Add(folder, Properties.Settings.Default.IncludeLocalDirectories.Contains(folder));
            }
        }

        private void btn_Refresh_Click(object sender, EventArgs e)
        {
            // Without host, username and password nothing is fetched and the remote list keeps its
            // contents.
            if (txt_Host.Text == "" || txt_FTPUsername.Text == "" || txt_FTPPassword.Text == "") { return; }
            btn_Refresh.Enabled = false;
            chkl_remote.Items.Clear();
            // frmSync_FormClosing checks for this placeholder to tell that the listing has not
            // finished.
            chkl_remote.Items.Add("Loading...");

            // The fields are read here, on the thread that owns the text boxes.
            string host = txt_Host.Text, username = txt_FTPUsername.Text, password = txt_FTPPassword.Text;
            Thread t = new Thread(() =>
            {
                try
                {
                    client = new FTPClient(host);
                    client.Login(username, password);
                    // For example "/a//b/" gives "a" and "b", so the client moves into a, then
                    // into b.
                    string[] path = Properties.Settings.Default.FTPRemotePath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string p in path)
                    {
                        client.ChDir(p);
                    }
                    FTPFile[] files = client.DirDetails();
                    chkl_remote.Invoke(new ThreadStart(() =>
                    {
                        chkl_remote.Items.Clear();
                    }));
                    foreach (FTPFile file in files)
                    {
                        // Only directories are listed, without the "." and ".." entries.
                        if (file.Dir && file.Name != "." && file.Name != "..")
                        {
                            chkl_remote.Invoke(new ThreadStart(() =>
                            {
                                chkl_remote.Items.Add(file.Name, Properties.Settings.Default.IncludeRemoteDirectories.Contains(file.Name));
                            }));
                        }
                    }
                    client.Quit();
                }
                catch (Exception ex)
                {
                    // Shown from the worker thread; a failure before the list is cleared leaves
                    // the placeholder in place.
                    MessageBox.Show("Error while accessing FTP: " + ex.Message);
                }

                try
                {
                    // The empty catch swallows any error from Invoke, such as when the form is
                    // gone.
                    btn_Refresh.Invoke(new ThreadStart(() =>
                    {
                        btn_Refresh.Enabled = true;
                    }));
                }
                catch { }
            });

            // As a background thread it does not keep the process running once other threads end.
            t.IsBackground = true;
            t.Start();
        }




        private void frmSync_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Local choices are replaced in full on every close.
            Properties.Settings.Default.IncludeLocalDirectories.Clear();
            foreach (object chk in chkl_local.CheckedItems)
            {
                Properties.Settings.Default.IncludeLocalDirectories.Add(chk.ToString());
            }

            // If the listing never finished or returned nothing, the saved remote choices are kept.
            if (chkl_remote.Items.Count == 0 || chkl_remote.Items[0].ToString() == "Loading...")
            {
                Properties.Settings.Default.Save();
                return;
            }
            Properties.Settings.Default.IncludeRemoteDirectories.Clear();
            foreach (object chk in chkl_remote.CheckedItems)
            {
                Properties.Settings.Default.IncludeRemoteDirectories.Add(chk.ToString());
            }
            Properties.Settings.Default.Save();
        }


        
    }
}
