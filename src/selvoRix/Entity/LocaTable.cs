using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// The glyph location table, one item per glyph.
    /// </summary>
    [ComVisible(false)]
    public class LocaTable : List<LocaTableItem>
    {
    }
}
