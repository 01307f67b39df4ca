/*
 * Applies a font to the selection in a running WPS Writer document over COM and returns the
 * selected text. The flow matches the presentation manager, except that a Writer selection exposes
 * Font and Text directly instead of through a TextRange.
 */
using System;
using System.Runtime.InteropServices;
using Word;

namespace norriNiaWpsOfficeLibrary {
    [ComVisible(false)]
    public static class WpsWordManager {
        /// <summary>
        /// Acts on the WPS Writer instance registered as active; NoRunning when none is found.
        /// </summary>
        public static WpsOfficeErrorType SetSelectionFont(string fontName, out string content) {
            content = "";
            _Application app = GetCurrentProcess();
            if (app == null) {
                return WpsOfficeErrorType.NoRunning;
            }
            try {
                app.ActiveWindow.Selection.Font.Name = fontName;
                app.ActiveWindow.Selection.Font.NameFarEast = fontName;
                content = app.ActiveWindow.Selection.Text;
                return WpsOfficeErrorType.None;
            } catch (Exception e) {
                Console.WriteLine(e.Message);
                return WpsOfficeErrorType.Exception;
            }
        }

        private static _Application GetCurrentProcess() {
            _Application app = null;
            try {
                // GetActiveObject throws when nothing is registered under this ProgID; the catch
                // leaves app null, which the caller reports as NoRunning.
                app = (_Application)Marshal.GetActiveObject("KWps.Application");
            } catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            return app;
        }
    }
}
