using System;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// The maximum profile field that is read: the number of glyphs in the font.
    /// </summary>
    [ComVisible(false)]
    public class MaxpTable
    {
        public UInt16 numGlyphs { get; set; }
    }
}
