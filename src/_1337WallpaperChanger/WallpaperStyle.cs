namespace _1337WallpaperChanger
{
    /// <summary>
    /// How Windows lays the wallpaper on the desktop.
    /// </summary>
    public enum WallpaperStyle
    {
        Tiled,
        Centered,
        Stretched
    }
}
