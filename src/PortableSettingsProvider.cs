/*
 * Saves and restores form state for forms registered with HandleForm. The form's Load event reads
 * the whole settings file into a dictionary and applies the values that the form's flags ask for.
 * FormClosing reads the file again, overwrites that form's keys and writes every key back. Keys
 * start with the form's Name, then the control's Name for ListView and SplitContainer values, so
 * forms that share a Name share entries. Values pass through the type's TypeConverter in the
 * invariant culture, so the file reads the same under any locale.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Keeps the state of the handled forms in one settings file in the program's own folder, so it
/// travels with the program. Each line of the file is "Form.Setting=value".
/// </summary>
public static class PortableSettingsProvider
{
    /// <summary>
    /// The file sits in the application base directory rather than in a user profile.
    /// </summary>
    static readonly string settingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FormSettings.txt");
    /// <summary>
    /// Keyed by form instance, so a new instance of the same form must be registered again; both
    /// event handlers read the flags stored here.
    /// </summary>
    static readonly Dictionary<Form, HandleFormType> forms = new Dictionary<Form, HandleFormType>();
    /// <summary>
    /// Shared by all forms and compared by reference; an ignored control's children are still
    /// searched.
    /// </summary>
    static readonly List<Control> ignoredControls = new List<Control>();

    /// <summary>
    /// Restores what type names when the form loads and stores it when the form closes. Called
    /// again for the same form, the latest type counts; the form's events are hooked only once.
    /// </summary>
    public static void HandleForm(Form form, HandleFormType type)
    {
        if (!forms.ContainsKey(form))
        {
            form.Load += Form_Load;
            form.FormClosing += Form_FormClosing;
        }
        forms[form] = type;
    }

    public static void IgnoreControl(Control ctrl)
    {
        // The check keeps one entry per control, so a single UnIgnoreControl call is enough to
        // clear it.
        if (!ignoredControls.Contains(ctrl))
            ignoredControls.Add(ctrl);
    }

    public static void UnIgnoreControl(Control ctrl)
    {
        ignoredControls.Remove(ctrl);
    }

    private static void Form_Load(object sender, EventArgs e)
    {
        Form form = (Form)sender;
        HandleFormType type = forms[form];
        Dictionary<string, string> values = Read();
        Size size;
        Point location;
        FormWindowState state;
        if ((type & HandleFormType.Size) != 0 && TryGet(values, form.Name + ".Size", out size))
            form.Size = size;
        if ((type & HandleFormType.Position) != 0 && TryGet(values, form.Name + ".Location", out location))
        {
            // Manual start position keeps Windows Forms from replacing the restored Location with
            // its default placement when the form is shown.
            form.StartPosition = FormStartPosition.Manual;
            form.Location = location;
        }
        if ((type & HandleFormType.Windowstate) != 0 && TryGet(values, form.Name + ".WindowState", out state))
            form.WindowState = state;
        // The loop only ever gets ListView or SplitContainer controls, so the cast in the else
        // branch holds.
        foreach (Control ctrl in HandledControls(form, type))
        {
            int value;
            if (ctrl is ListView)
            {
                // Columns are keyed by index, e.g. "SettingsForm.list.Column0=80"; a column that
                // has no stored key keeps its width.
                foreach (ColumnHeader column in ((ListView)ctrl).Columns)
                    if (TryGet(values, form.Name + "." + ctrl.Name + ".Column" + column.Index, out value))
                        column.Width = value;
            }
            else if (TryGet(values, form.Name + "." + ctrl.Name + ".SplitterDistance", out value))
                ((SplitContainer)ctrl).SplitterDistance = value;
        }
    }

    private static void Form_FormClosing(object sender, FormClosingEventArgs e)
    {
        Form form = (Form)sender;
        HandleFormType type = forms[form];
        // Reading first keeps the entries of other forms, since the whole file is rewritten below.
        Dictionary<string, string> values = Read();
        // A maximised or minimised form keeps the size and place it returns to.
        Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
        if ((type & HandleFormType.Size) != 0)
            Set(values, form.Name + ".Size", bounds.Size);
        if ((type & HandleFormType.Position) != 0)
            Set(values, form.Name + ".Location", bounds.Location);
        if ((type & HandleFormType.Windowstate) != 0)
            Set(values, form.Name + ".WindowState", form.WindowState);
        foreach (Control ctrl in HandledControls(form, type))
        {
            if (ctrl is ListView)
            {
                foreach (ColumnHeader column in ((ListView)ctrl).Columns)
                    Set(values, form.Name + "." + ctrl.Name + ".Column" + column.Index, column.Width);
            }
            else
                Set(values, form.Name + "." + ctrl.Name + ".SplitterDistance", ((SplitContainer)ctrl).SplitterDistance);
        }
        List<string> lines = new List<string>();
        foreach (KeyValuePair<string, string> pair in values)
            lines.Add(pair.Key + "=" + pair.Value);
        // Each pair is written as Key=Value, for example "SettingsForm.Size=420, 310" for a Size
        // passed through its converter.
        File.WriteAllLines(settingsFile, lines.ToArray());
    }

    /// <summary>
    /// The ListViews and SplitContainers on the form that type names and that are not ignored.
    /// </summary>
    private static IEnumerable<Control> HandledControls(Control parent, HandleFormType type)
    {
        // Depth first, each control before its children, so a ListView inside a SplitContainer
        // panel is found too.
        foreach (Control ctrl in parent.Controls)
        {
            if (!ignoredControls.Contains(ctrl) && ((ctrl is ListView && (type & HandleFormType.ListView) != 0)
                || (ctrl is SplitContainer && (type & HandleFormType.SplitContainer) != 0)))
                yield return ctrl;
            foreach (Control child in HandledControls(ctrl, type))
                yield return child;
        }
    }

    private static Dictionary<string, string> Read()
    {
        Dictionary<string, string> values = new Dictionary<string, string>();
        if (File.Exists(settingsFile))
            foreach (string line in File.ReadAllLines(settingsFile))
            {
                // Splitting at the first '=' lets a value contain '='; lines without one, or
                // starting with it, are skipped, and a later duplicate key wins.
                int i = line.IndexOf('=');
                if (i > 0)
                    values[line.Substring(0, i)] = line.Substring(i + 1);
            }
        return values;
    }

    private static bool TryGet<T>(Dictionary<string, string> values, string key, out T value)
    {
        string text;
        value = default(T);
        if (!values.TryGetValue(key, out text))
            return false;
        // Text the converter cannot parse raises the converter's exception rather than returning
        // false.
        value = (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
        return true;
    }

    private static void Set<T>(Dictionary<string, string> values, string key, T value)
    {
        values[key] = TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value);
    }
}
