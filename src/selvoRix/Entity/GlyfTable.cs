using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// The glyph data table, one item per glyph, in loca order.
    /// </summary>
    [ComVisible(false)]
    public class GlyfTable : List<GlyfTableItem>
    {
    }
}
