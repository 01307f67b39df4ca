using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// A simple glyph's outline. flags, xCoordinates and yCoordinates hold one entry
    /// per point, numberOfPoints in all.
    /// </summary>
    [ComVisible(false)]
    public class GlyfTableItemBody
    {
        public List<UInt16> endPtsOfContours { get; set; }
        public UInt16 numberOfPoints { get; set; }
        public UInt16 instructionLength { get; set; }
        public Byte[] instructions { get; set; }
        public Byte[] flags { get; set; }
        public Int16[] xCoordinates { get; set; }
        public Int16[] yCoordinates { get; set; }
    }
}
