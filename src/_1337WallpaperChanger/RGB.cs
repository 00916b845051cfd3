namespace _1337WallpaperChanger
{
    /// <summary>
    /// One color as its red, green and blue bytes.
    /// </summary>
    public struct RGB
    {
        public readonly byte R;
        public readonly byte G;
        public readonly byte B;

        public RGB(byte r, byte g, byte b)
        {
            R = r;
            G = g;
            B = b;
        }
    }
}
