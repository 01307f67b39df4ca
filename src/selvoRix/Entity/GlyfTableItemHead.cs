using System;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// A glyph header: the contour count and the glyph's bounding box.
    /// </summary>
    [ComVisible(false)]
    public class GlyfTableItemHead
    {
        public Int16 numberOfContours { get; set; }
        public Int16 xMin { get; set; }
        public Int16 yMin { get; set; }
        public Int16 xMax { get; set; }
        public Int16 yMax { get; set; }
    }
}
