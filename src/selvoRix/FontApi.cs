using System.Runtime.InteropServices;

namespace selvoRix
{
    /// <summary>
    /// Win32 font table calls: a font file is added to or removed from the session's font table,
    /// and WM_FONTCHANGE tells the running applications to reload their font lists.
    /// </summary>
    [ComVisible(false)]
    public static class FontApi
    {
        public const int HWND_BROADCAST = 0xFFFF;

        public const int WM_FONTCHANGE = 0x001D;

        /// <summary>
        /// Returns the number of fonts added, 0 on failure.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        public static extern int AddFontResource(string lpFileName);

        /// <summary>
        /// Returns nonzero when the file was in the font table.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        public static extern int RemoveFontResource(string lpFileName);

        [DllImport("user32.dll")]
        public static extern int PostMessage(int hWnd, int msg, int wParam, int lParam);

        [DllImport("kernel32.dll")]
        public static extern int GetLastError();
    }
}
