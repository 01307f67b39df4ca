using System;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// The horizontal header fields that are read: the typographic line metrics.
    /// </summary>
    [ComVisible(false)]
    public class HheaTable
    {
        public Int16 ascender { get; set; }
        public Int16 descender { get; set; }
        public Int16 lineGap { get; set; }
    }
}
