/*
 * Integration tests of frmSync against a local FTP server process. They set the FTP and folder
 * settings, open the dialog, and check the listed and checked local and remote folders, the error
 * shown on a failed login, and which folders are saved on close. The listing runs after Shown, and
 * the tests take an enabled Refresh button as the sign that it has ended.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using _1337WallpaperChanger;
using _1337WallpaperChanger.Properties;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A real FTP server (Debian's python3-pyftpdlib) on this machine, with the folders
    /// walls/2024/a, walls/2024/b c and a file beside them.
    /// </summary>
    public sealed class FtpServer : IDisposable
    {
        readonly Process server;

        public FtpServer()
        {
            // A fresh temporary root per fixture, so runs never see each other's folders.
            string root = Path.Combine(Path.GetTempPath(), "wallpaper-ftp-" + Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(root, "walls/2024/a"));
            Directory.CreateDirectory(Path.Combine(root, "walls/2024/b c"));
            // A plain file beside the two folders, which the listing tests expect to be left out.
            File.WriteAllText(Path.Combine(root, "walls/2024/file.txt"), "not a folder");
            server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m pyftpdlib -i 127.0.0.1 -p 21 -u wall -P secret -w -d \"" + root + "\"") { UseShellExecute = false, RedirectStandardError = true });
            // Standard error is redirected and read asynchronously into an empty handler, so the
            // pipe is drained and never fills.
            server.ErrorDataReceived += (s, e) => { };
            server.BeginErrorReadLine();
            Assert.True(Ui.Pump(() =>
            {
                // The lambda reports true once a TCP connection to the port succeeds, and false
                // while it is refused.
                try { new TcpClient("127.0.0.1", 21).Close(); return true; }
                catch (SocketException) { return false; }
            }), "the FTP server did not start");
        }

        public void Dispose()
        {
            // WaitForExit makes sure the process is gone before another fixture could bind the
            // same port.
            server.Kill();
            server.WaitForExit();
        }
    }

    /// <summary>
    /// IClassFixture shares one server among all tests of this class.
    /// </summary>
    public class SyncTests : IClassFixture<FtpServer>
    {
        public SyncTests()
        {
            Settings.Default.FTPHost = "127.0.0.1";
            Settings.Default.FTPUsername = "wall";
            Settings.Default.FTPPassword = "secret";
            // The doubled slash stays as typed; the listing test still expects the 2024 subfolders
            // from it.
            Settings.Default.FTPRemotePath = "/walls//2024/";
            Settings.Default.WallpaperFolder = "";
            Settings.Default.IncludeRemoteDirectories.Clear();
            // "b c" is the one remote folder that starts out included, so it is expected to be
            // checked in the listing.
            Settings.Default.IncludeRemoteDirectories.Add("b c");
        }

        static frmSync Open()
        {
            // Shown starts the remote listing; the tests wait for it, so that no listing is left
            // running when a dialog closes.
            frmSync sync = new frmSync();
            bool shown = false;
            sync.Shown += (s, e) => shown = true;
            sync.Show();
            Ui.Pump(() => shown);
            return sync;
        }

        static bool Listed(frmSync sync)
        {
            return Ui.Find<Button>(sync, "btn_Refresh").Enabled;
        }

        static string[] Items(CheckedListBox list, bool onlyChecked = false)
        {
            // Sorted so that the assertions do not depend on listing order.
            return (onlyChecked ? list.CheckedItems.Cast<object>() : list.Items.Cast<object>()).Select(o => o.ToString()).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void ShowsTheFtpSettingsAndTakesWhatIsTyped()
        {
            frmSync sync = Open();
            Assert.Equal("127.0.0.1", Ui.Find<TextBox>(sync, "txt_Host").Text);
            Assert.Equal("secret", Ui.Find<TextBox>(sync, "txt_FTPPassword").Text);
            Ui.Find<TextBox>(sync, "txt_FTPUsername").Text = "someone";
            Ui.Find<TextBox>(sync, "txt_RemotePath").Text = "walls";
            // Typed text reaches Settings.Default without any save or close.
            Assert.Equal("someone", Settings.Default.FTPUsername);
            Assert.Equal("walls", Settings.Default.FTPRemotePath);
            Ui.Pump(() => Listed(sync));
            sync.Close();
        }

        [Fact]
        public void ListsTheRemoteSubFoldersOrShowsTheError()
        {
            frmSync sync = Open();
            CheckedListBox remote = Ui.Find<CheckedListBox>(sync, "chkl_remote");
            Assert.True(Ui.Pump(() => Listed(sync)));
            Assert.Equal(new[] { "a", "b c" }, Items(remote));
            Assert.Equal(new[] { "b c" }, Items(remote, true));
            sync.Close();

            Settings.Default.FTPPassword = "";
            sync = Open();
            // With an empty password, the Refresh button is enabled straight after Shown and
            // nothing is listed.
            Assert.True(Listed(sync));
            Assert.Empty(Ui.Find<CheckedListBox>(sync, "chkl_remote").Items);
            sync.Close();

            Settings.Default.FTPPassword = "wrong";
            sync = Open();
            Form message = null;
            // A wrong password shows a message box while Refresh stays disabled; the box is found
            // among the open forms by its type name.
            Assert.True(Ui.Pump(() => (message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null));
            // Mono's MessageBox keeps its text in this field.
            string text = (string)message.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(message);
            Assert.StartsWith("Error while accessing FTP: ", text);
            Assert.False(Listed(sync));
            // Invoke runs Close on the thread that owns the box's handle; once the box is gone,
            // the listing ends and Refresh is enabled again.
            message.Invoke(new MethodInvoker(message.Close));
            Assert.True(Ui.Pump(() => Listed(sync)));
            sync.Close();
        }
    
        [Fact]
        public void ListsTheLocalSubFoldersOfTheWallpaperFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "wallpaper-local-" + Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(folder, "x"));
            Directory.CreateDirectory(Path.Combine(folder, "y"));
            // A file in the folder, which is expected to be left out of the local list.
            File.WriteAllText(Path.Combine(folder, "z.jpg"), "");
            Settings.Default.WallpaperFolder = folder;
            Settings.Default.IncludeLocalDirectories.Clear();
            Settings.Default.IncludeLocalDirectories.Add("y");
            frmSync sync = Open();
            CheckedListBox local = Ui.Find<CheckedListBox>(sync, "chkl_local");
            Assert.Equal(new[] { "x", "y" }, Items(local));
            Assert.Equal(new[] { "y" }, Items(local, true));
            Ui.Pump(() => Listed(sync));
            sync.Close();

            // A folder that does not exist gives an empty local list.
            Settings.Default.WallpaperFolder = Path.Combine(folder, "missing");
            sync = Open();
            Assert.Empty(Ui.Find<CheckedListBox>(sync, "chkl_local").Items);
            Ui.Pump(() => Listed(sync));
            sync.Close();
        }

        [Fact]
        public void ClosingSavesTheCheckedFoldersAndKeepsTheRemoteOnesWhenNothingWasListed()
        {
            string folder = Path.Combine(Path.GetTempPath(), "wallpaper-local-" + Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(folder, "x"));
            Settings.Default.WallpaperFolder = folder;
            Settings.Default.IncludeLocalDirectories.Clear();
            frmSync sync = Open();
            CheckedListBox remote = Ui.Find<CheckedListBox>(sync, "chkl_remote");
            Assert.True(Ui.Pump(() => Listed(sync)));
            // "x" is the only local folder, at index 0; "a" is added to the already checked "b c".
            Ui.Find<CheckedListBox>(sync, "chkl_local").SetItemChecked(0, true);
            remote.SetItemChecked(remote.Items.IndexOf("a"), true);
            sync.Close();

            // Reload reads the saved values back, so the assertions see what closing wrote rather
            // than the in-memory collections.
            Settings.Default.Reload();
            Assert.Equal(new[] { "x" }, Settings.Default.IncludeLocalDirectories.Cast<string>());
            Assert.Equal(new[] { "a", "b c" }, Settings.Default.IncludeRemoteDirectories.Cast<string>().OrderBy(s => s));
            sync = Open();
            Assert.True(Ui.Pump(() => Listed(sync)));
            Assert.Equal(new[] { "a", "b c" }, Items(Ui.Find<CheckedListBox>(sync, "chkl_remote"), true));
            Assert.Equal(new[] { "x" }, Items(Ui.Find<CheckedListBox>(sync, "chkl_local"), true));
            sync.Close();

            // With no host, nothing is listed remotely, and closing keeps the stored remote
            // folders "a" and "b c" instead of replacing them with nothing.
            Settings.Default.FTPHost = "";
            Open().Close();
            Settings.Default.Reload();
            Assert.Equal(new[] { "a", "b c" }, Settings.Default.IncludeRemoteDirectories.Cast<string>().OrderBy(s => s));
        }
    }
}
