using System;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// The naming table header. storageOffset is counted from the start of the table.
    /// </summary>
    [ComVisible(false)]
    public class NameHeader
    {
        public UInt16 format { get; set; }
        public UInt16 numberOfRecords { get; set; }
        public UInt16 storageOffset { get; set; }
    }
}
