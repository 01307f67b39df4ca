using System;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// One glyph's location: offset from the start of the glyf table, and length in bytes.
    /// </summary>
    [ComVisible(false)]
    public class LocaTableItem
    {
        public Int32 offset { get; set; }
        public Int32 length { get; set; }
    }
}
