using System;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// The font file's offset table. NumTables gives the number of entries in the table
    /// directory that follows it.
    /// </summary>
    [ComVisible(false)]
    public class OffsetTable
    {
        public UInt16 numTables { get; set; }
        public UInt16 searchRange { get; set; }
        public UInt16 entrySelector { get; set; }
        public UInt16 rangeShift { get; set; }
    }
}
