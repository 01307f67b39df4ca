/*
 * Drives an already running PowerPoint through COM: every public method first attaches via
 * GetCurrentProcess and returns a sentinel (NoRunning, null or -1) when no instance is registered.
 * SetSelectionFont changes the active window's text selection and reports its text back.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace syreRix {
    [ComVisible(false)]
    public static class PowerPointManager {
        public static OfficeErrorType SetSelectionFont(string fontName, out string content) {
            Console.WriteLine("尝试获取PowerPoint进程");
            content = "";
            Application app = GetCurrentProcess();
            if (app == null) {
                Console.WriteLine("无法获取运行中的PowerPoint");
                return OfficeErrorType.NoRunning;
            }
            try {
                Console.WriteLine("尝试更换PowerPoint字体：" + fontName);
                app.ActiveWindow.Selection.TextRange.Font.Name = fontName;
                // Setting NameFarEast as well as Name makes East Asian characters in the selection
                // change along with Latin ones.
                app.ActiveWindow.Selection.TextRange.Font.NameFarEast = fontName;

                // The selection text is read after the change and passed back to the caller as the
                // success content.
                content = app.ActiveWindow.Selection.TextRange.Text;
                return OfficeErrorType.None;

            } catch (Exception e) {
                Console.WriteLine(e.Message);
                return OfficeErrorType.Exception;
            }

        }
        public static List<string> GetFontNames() {
            Application app = GetCurrentProcess();
            if (app == null) {
                return null;
            }
            try {
                return app.ActivePresentation.Fonts.Cast<Font>().Select((activePresentationFont) => (activePresentationFont.Name)).ToList<string>();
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
            // Unlike the other methods this call has no try/catch, so COM errors reach the caller.
            return app.HWND;
        }

        private static Application GetCurrentProcess() {
            Application app = null;

            try {
                // GetActiveObject looks up the running instance by ProgID and throws when none is
                // registered; the catch turns that into a null return.
                app = (Application)Marshal.GetActiveObject("PowerPoint.Application");
            } catch (Exception e) {
                Console.WriteLine(e.Message);
            }


            return app;
        }
    }
}
