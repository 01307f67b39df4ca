using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// The table directory, keyed by each table's four-character tag.
    /// </summary>
    [ComVisible(false)]
    public class TableDirectory : Dictionary<string, TableDirectoryItem>
    {
    }
}
