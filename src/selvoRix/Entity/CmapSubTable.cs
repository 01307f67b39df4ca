/*
 * Holds a CmapSubTable's platform and encoding ids, its 32-bit offset, its format, length and
 * version fields, and a CmapSubTableFormat4 reference.
 */
using System;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    [ComVisible(false)]
    public class CmapSubTable
    {
        public UInt16 platformID { get; set; }
        public UInt16 encodingID { get; set; }
        public UInt32 offset { get; set; }

        public UInt16 format { get; set; }
        public UInt16 length { get; set; }
        public UInt16 version { get; set; }

        public CmapSubTableFormat4 Format4 { get; set; }
    }
}
