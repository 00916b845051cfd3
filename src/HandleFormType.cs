using System;

/// <summary>
/// What <see cref="PortableSettingsProvider"/> keeps of a form.
/// </summary>
[Flags]
public enum HandleFormType
{
    None = 0,
    Size = 1,
    Position = 2,
    Windowstate = 4,
    ListView = 8,
    SplitContainer = 16
}
