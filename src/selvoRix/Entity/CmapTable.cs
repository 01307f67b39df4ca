/*
 * Pairs one CmapHeader with a list of CmapSubTable entries.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    [ComVisible(false)]
    public class CmapTable
    {
        public CmapHeader CmapHeader { get; set; }

        public List<CmapSubTable> CmapSubTables { get; set; }
    }
}
