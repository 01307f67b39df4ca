/*
 * Holds NumTables, the single unsigned 16-bit field of a CmapHeader.
 */
using System;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    [ComVisible(false)]
    public class CmapHeader
    {
        public UInt16 NumTables { get; set; }
    }
}
