/*
 * Applies a font to the selection in a running WPS Presentation over COM and hands back the
 * selected text. SetSelectionFont gets the application from the running object table through
 * GetCurrentProcess and maps its absence to NoRunning. Any failure while reaching the active
 * window, selection or font is turned into Exception after its message is printed.
 */
using System;
using System.Runtime.InteropServices;
using PowerPoint;

namespace norriNiaWpsOfficeLibrary {
    [ComVisible(false)]
    public static class WpsPowerPointManager {
        /// <summary>
        /// Acts on the WPS Presentation instance registered as active; NoRunning when none is found.
        /// </summary>
        public static WpsOfficeErrorType SetSelectionFont(string fontName, out string content) {
            content = "";
            _Application app = GetCurrentProcess();
            if (app == null) {
                return WpsOfficeErrorType.NoRunning;
            }
            try {
                app.ActiveWindow.Selection.TextRange.Font.Name = fontName;
                // NameFarEast is set as well so East Asian characters take the font too.
                app.ActiveWindow.Selection.TextRange.Font.NameFarEast = fontName;
                content = app.ActiveWindow.Selection.TextRange.Text;
                return WpsOfficeErrorType.None;
            } catch (Exception e) {
                Console.WriteLine(e.Message);
                return WpsOfficeErrorType.Exception;
            }
        }

        private static _Application GetCurrentProcess() {
            _Application app = null;
            try {
                app = (_Application)Marshal.GetActiveObject("KWpp.Application");
            } catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            return app;
        }
    }
}
