using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// A PostScript table; only its header is read.
    /// </summary>
    [ComVisible(false)]
    public class PostTable
    {
        public PostHeader PostHeader { get; set; }
    }
}
