using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// A naming table, made up of its header and the list of its name records.
    /// </summary>
    [ComVisible(false)]
    public class NameTable
    {
        public NameHeader NameHeader { get; set; }

        public List<NameRecord> NameRecords { get; set; }
    }
}
