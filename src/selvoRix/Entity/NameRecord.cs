using System;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// One name record. nameString holds the decoded text that stringOffset and
    /// stringLength point at.
    /// </summary>
    [ComVisible(false)]
    public class NameRecord
    {
        public UInt16 platformID { get; set; }
        public UInt16 encodingID { get; set; }
        public UInt16 languageID { get; set; }
        public UInt16 nameID { get; set; }
        public UInt16 stringLength { get; set; }
        public UInt16 stringOffset { get; set; }

        public string nameString { get; set; }
    }
}
