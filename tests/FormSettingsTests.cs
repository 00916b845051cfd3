/*
 * Checks that a FormSettings component gives a new instance of the same form back its size,
 * location, window state, ListView column widths and splitter distance. It also checks that
 * switched-off kinds and ignored controls are left out. Each test starts with FormSettings.txt
 * removed from the base directory, the file that PortableSettingsProvider writes, so values come
 * only from forms closed in that test.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class FormSettingsTests
    {
        class SettingsForm : Form
        {
            public readonly FormSettings Settings;
            public readonly ListView List = new ListView { Name = "list", View = View.Details };
            public readonly SplitContainer Split = new SplitContainer { Name = "split", Size = new Size(300, 200) };

            public SettingsForm(bool controls)
            {
                // Every instance gets the same Name, and the tests expect each new instance to get
                // back what the previous one left.
                Name = "SettingsForm";
                List.Columns.Add("one", 50);
                List.Columns.Add("two", 60);
                // The ListView is nested in the SplitContainer's first panel rather than placed on
                // the form directly.
                Split.Panel1.Controls.Add(List);
                Controls.Add(Split);
                Settings = new FormSettings(new Container()) { HostForm = this, HandleListViews = controls, HandleSplitContainers = controls };
            }
        }

        public FormSettingsTests()
        {
            // xUnit builds a new class instance per test, so this runs before each one.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FormSettings.txt"));
        }

        static SettingsForm Open(SettingsForm form)
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void AFormComesBackAsLargeWhereAndInTheStateItWasLeft()
        {
            SettingsForm form = Open(new SettingsForm(false));
            form.Location = new Point(150, 130);
            form.Size = new Size(420, 310);
            form.Close();

            form = Open(new SettingsForm(false));
            // The window manager may place the window first; it has to end up where it was.
            Assert.True(Ui.Pump(() => form.Location == new Point(150, 130)), form.Location.ToString());
            Assert.Equal(new Size(420, 310), form.Size);
            form.WindowState = FormWindowState.Minimized;
            Assert.True(Ui.Pump(() => form.WindowState == FormWindowState.Minimized));
            form.Close();

            // Minimised rather than maximised: Mono on 64 bits reads a maximised window back as Normal.
            form = Open(new SettingsForm(false));
            Assert.True(Ui.Pump(() => form.WindowState == FormWindowState.Minimized));
            form.Close();

            form = new SettingsForm(false);
            // With size and state switched off, the form keeps its default size and Normal state,
            // while the still-handled position comes back.
            form.Settings.HandleformSize = false;
            form.Settings.HandleFormWindowstate = false;
            Open(form);
            Assert.Equal(FormWindowState.Normal, form.WindowState);
            Assert.NotEqual(new Size(420, 310), form.Size);
            Assert.True(Ui.Pump(() => form.Location == new Point(150, 130)), form.Location.ToString());
            form.Close();
        }

        [Fact]
        public void ColumnWidthsAndSplitterDistanceComeBackUnlessTheControlIsIgnored()
        {
            SettingsForm form = Open(new SettingsForm(true));
            form.List.Columns[0].Width = 80;
            form.Split.SplitterDistance = 90;
            form.Close();

            form = Open(new SettingsForm(true));
            Assert.Equal(80, form.List.Columns[0].Width);
            Assert.Equal(90, form.Split.SplitterDistance);
            form.Close();

            form = new SettingsForm(true);
            form.Settings.SetHandleControlIgnore(form.List, true);
            Open(form);
            // The ignored list keeps the 50 it was built with, and its width of 120 is not stored
            // on close.
            Assert.Equal(50, form.List.Columns[0].Width);
            form.List.Columns[0].Width = 120;
            form.Close();

            form = new SettingsForm(true);
            form.Settings.SetHandleControlIgnore(form.List, true);
            form.Settings.SetHandleControlIgnore(form.List, false);
            Open(form);
            // Ignoring then un-ignoring leaves the list handled, so it gets the 80 stored by the
            // first instance; the 120 from the ignored one was never written.
            Assert.Equal(80, form.List.Columns[0].Width);
            form.Close();
        }
    }
}
