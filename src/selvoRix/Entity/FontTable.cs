using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// The tables read from one font file. A table that was not requested, or is not in
    /// the file, stays null.
    /// </summary>
    [ComVisible(false)]
    public class FontTable
    {
        public CmapTable CmapTable { get; set; }
        public GlyfTable GlyfTable { get; set; }
        public HeadTable HeadTable { get; set; }
        public HheaTable HheaTable { get; set; }
        public LocaTable LocaTable { get; set; }
        public MaxpTable MaxpTable { get; set; }
        public NameTable NameTable { get; set; }
        public Os2Table Os2Table { get; set; }
        public PostTable PostTable { get; set; }
    }
}
