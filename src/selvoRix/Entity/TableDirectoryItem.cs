using System;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// One table directory entry. offset and length are 32-bit, offset counted from the
    /// start of the file.
    /// </summary>
    [ComVisible(false)]
    public class TableDirectoryItem
    {
        public string tag { get; set; }
        public UInt32 checkSum { get; set; }
        public UInt32 offset { get; set; }
        public UInt32 length { get; set; }
    }
}
