using System;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// The PostScript table header. formatType and italicAngle are 16.16 fixed-point
    /// values.
    /// </summary>
    [ComVisible(false)]
    public class PostHeader
    {
        public Fixed formatType { get; set; }
        public Fixed italicAngle { get; set; }
        public Int16 underlinePosition { get; set; }
        public Int16 underlineThickness { get; set; }
        public UInt32 isFixedPitch { get; set; }
    }
}
