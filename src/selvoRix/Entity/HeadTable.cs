using System;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// The font header fields that are read. indexToLocFormat selects short or long loca
    /// offsets.
    /// </summary>
    [ComVisible(false)]
    public class HeadTable
    {
        public UInt16 flags { get; set; }
        public UInt16 unitsPerEm { get; set; }
        public Int16 xMin { get; set; }
        public Int16 yMin { get; set; }
        public Int16 xMax { get; set; }
        public Int16 yMax { get; set; }
        public UInt16 macStyle { get; set; }
        public UInt16 lowestRecPPEM { get; set; }
        public Int16 fontDirectionHint { get; set; }
        public Int16 indexToLocFormat { get; set; }
    }
}
