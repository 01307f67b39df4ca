using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// One glyph, made up of its header and its outline body.
    /// </summary>
    [ComVisible(false)]
    public class GlyfTableItem
    {
        public GlyfTableItemHead GlyfTableItemHead { get; set; }
        public GlyfTableItemBody GlyfTableItemBody { get; set; }
    }
}
