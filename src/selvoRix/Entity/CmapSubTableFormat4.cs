using System;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// The body of a format 4 cmap subtable. Each per-segment array holds segCountX2 / 2
    /// entries.
    /// </summary>
    [ComVisible(false)]
    public class CmapSubTableFormat4
    {
        public UInt16 segCountX2 { get; set; }
        public UInt16 searchRange { get; set; }
        public UInt16 entrySelector { get; set; }
        public UInt16 rangeShift { get; set; }

        public UInt16[] endCount { get; set; }
        public UInt16 reservedPad { get; set; }
        public UInt16[] startCount { get; set; }
        public Int16[] idDelta { get; set; }
        public UInt16[] idRangeOffset { get; set; }
        public UInt16[] glyphIdArray { get; set; }
    }
}
