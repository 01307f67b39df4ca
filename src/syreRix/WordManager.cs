/*
 * Drives an already running Word through COM: each public method attaches via GetCurrentProcess
 * and gives up early when no instance is found. It can add a blank document, set the selection's
 * font, collect the distinct fonts used in the active document through callbacks, list Word's
 * available fonts, and return the active window handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Reflection;
using Microsoft.Office.Interop.Word;
using System.Windows.Threading;

namespace syreRix {
    [ComVisible(false)]
    public static class WordManager {

        public delegate void GetUsedFontsSuccessHandler(List<string> fontNameList);
        public delegate void GetUsedFontsErrorHandler(OfficeErrorType errorType);

        public static void CreateWordDocument() {
            Application app = GetCurrentProcess();
            if (app == null) {
                return;
            }
            try {
                // Missing.Value fills each optional COM ref parameter, so Word uses its defaults
                // and creates a blank document from the Normal template.
                object template = Missing.Value;
                object newTemplate = Missing.Value;
                object documentType = Missing.Value;
                object visible = Missing.Value;
                app.Documents.Add(ref template, ref newTemplate, ref documentType, ref visible);
            } catch (Exception e) {
                // Failures are only logged, and a missing Word just returns, so callers get no
                // signal either way.
                Console.WriteLine(e.Message);
            }
        }

        public static OfficeErrorType SetSelectionFont(string fontName, out string content) {
            Console.WriteLine("尝试获取Word进程");
            content = "";
            Application app = GetCurrentProcess();
            if (app == null) {
                Console.WriteLine("无法获取运行中的Word");
                return OfficeErrorType.NoRunning;
            }
            try {
                Console.WriteLine("尝试更换Word字体：" + fontName);
                // Only Font.Name is set here, unlike the PowerPoint path, which also sets
                // NameFarEast.
                app.Selection.Font.Name = fontName;
                content = app.Selection.Text;
                return OfficeErrorType.None;

            } catch (Exception e) {
                Console.WriteLine(e.Message);
                return OfficeErrorType.Exception;
            }

        }

        /// <summary>
        /// Results come through callbacks; an exception while scanning is reported as Exception.
        /// </summary>
        public static void GetUsedFonts(GetUsedFontsErrorHandler errorHandler, GetUsedFontsSuccessHandler successHandler) {
            Application app = GetCurrentProcess();
            if (app == null) {
                // Callbacks are optional; a null handler means that outcome is silently dropped.
                if (errorHandler != null) {
                    errorHandler(OfficeErrorType.NoRunning);
                }
                return;
            }
            try {
                List<string> usedFonts = new List<string>();
                // Walks every character of the active document and keeps distinct names in
                // first-seen order; the Contains check is a linear scan, so cost grows with
                // characters times distinct fonts.
                foreach (var character in app.ActiveDocument.Characters) {
                    var name = ((Range)character).Font.Name;
                    if (!usedFonts.Contains(name)) {
                        usedFonts.Add(name);
                    }

                }
                if (successHandler != null) {
                    // The success callback runs only after the whole document has been scanned, so
                    // an exception midway yields no partial list.
                    successHandler(usedFonts);
                }
            } catch (Exception e) {
                Console.WriteLine(e);
                if (errorHandler != null) {
                    errorHandler(OfficeErrorType.Exception);
                }
            }
        }

        public static List<string> GetFontNames() {
            Application app = GetCurrentProcess();
            if (app == null) {
                return null;
            }
            try {
                // FontNames lists every font Word can use, not only those in the document;
                // GetUsedFonts covers the latter.
                return app.FontNames.Cast<string>().ToList<string>();
            } catch (Exception e) {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        public static int GetHwnd() {
            Application app = GetCurrentProcess();
            if (app == null) {
                return -1;
            }
            // Reads the handle from ActiveWindow with no try/catch, so COM errors propagate to the
            // caller.
            return app.ActiveWindow.Hwnd;
        }

        private static Application GetCurrentProcess() {
            Application app = null;

            try {
                // Same lookup as in PowerPointManager: no registered Word instance makes
                // GetActiveObject throw, and the caught error leaves app null.
                app = (Application)Marshal.GetActiveObject("Word.Application");
            } catch (Exception e) {
                Console.WriteLine(e.Message);
            }


            return app;
        }
    }
}
