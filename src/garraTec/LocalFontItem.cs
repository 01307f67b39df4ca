using System.Runtime.InteropServices;

namespace garraTec {
    /// <summary>
    /// One font file found by GetLocalFonts.
    /// </summary>
    [ComVisible(false)]
    public class LocalFontItem {
        public string PostScriptName { get; set; }

        public string FontFamilyName { get; set; }

        public string Style { get; set; }

        public string Url { get; set; }
    }
}
