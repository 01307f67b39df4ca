/*
 * Carries the ApplyFont request: AppTag picks the target application (the tests pass "photoshop",
 * "illustrator", "aftereffects" and "indesign"), and FontNameInfo holds the font's three names.
 */
using System.Runtime.InteropServices;

namespace garraTec {
    /// <summary>
    /// The host's ApplyFont argument, read from JSON.
    /// </summary>
    [ComVisible(false)]
    public class ApplyFontItem {
        public string AppTag { get; set; }

        public FontNameInfo FontNameInfo { get; set; }
    }

    [ComVisible(false)]
    public class FontNameInfo {
        public string FontFamily { get; set; }

        public string FontSubfamily { get; set; }

        public string PostScriptName { get; set; }
    }
}
