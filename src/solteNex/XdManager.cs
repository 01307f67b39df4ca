/*
 * Sends a font change to XD by writing a UXP JavaScript file, passing its path to the running XD
 * executable, and reading back a log after a short pause.
 */
using System.Text;
using syneTia;
using System.IO;
using System.Threading;
using System;

namespace solteNex
{
    /// <summary>
    /// All members are static. The generated script sets the given font name on the first
    /// selected item.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class XdManager
    {
        /// <summary>
        /// Returns NoRunning when ProcessManager finds no XD executable path, and None in every
        /// other case, whatever the script or the file reads do.
        /// </summary>
        public static AdobeErrorType SetSelectionFontByPostNameByscript(string fontPostName, out string content)
        {
            content = "";
            var exePath = ProcessManager.GetProcessExecutablePath("XD");

            if (string.IsNullOrWhiteSpace(exePath))
                return AdobeErrorType.NoRunning;

            // Shares the app.jsx and log names with the Illustrator and Photoshop managers.
            var jsxPath = ApplicationManager.ApplicationDataPath + "app.jsx";
            var logFile = jsxPath + ".log";
            var sb = new StringBuilder();
            sb.Append("const fs = require(\"uxp\").storage.localFileSystem;");
            sb.Append("async function readFontFamilyName(){");
            sb.Append("const settingsFolder = await fs.getDataFolder();");
            // Reads a font name kept in the plugin data folder; the font set below is fontPostName,
            // written into the script as a JS string.
            sb.Append("const settingsFile = await settingsFolder.getEntry(\"HYFontName.txt\");");
            sb.Append("const result = await settingsFile.read();");
            sb.Append("return result;}");
            sb.Append("async function pluginSetHelloFont(selection) {");
            // The name is escaped backslashes first, then double quotes, so it stays a single JS
            // string literal; a null name becomes empty.
            sb.AppendFormat("const fontNameText = \"{0}\";", (fontPostName ?? "").Replace("\\", "\\\\").Replace("\"", "\\\""));
            // With an empty selection, items[0] is undefined and the next assignment throws inside
            // the script.
            sb.Append("var original = selection.items[0];");
            sb.Append("original.fontFamily = fontNameText;");
            sb.Append("var allCopies = [original];");
            sb.Append("selection.items = allCopies;}");
            TxtFileReaderWriter.SaveStringToFile(jsxPath, sb.ToString(), Encoding.UTF8, false);

            using (var sr = CmdExecuter.RunCmdScript(exePath, "\"" + jsxPath + "\""))
            {
                Console.WriteLine(sr.ReadToEnd());
                sr.Close();

                try
                {
                    // A single fixed 500 ms pause, with no polling, separates the launch from
                    // deleting the script and reading app.jsx.log. If the read throws, content
                    // stays empty.
                    Thread.Sleep(500);
                    File.Delete(jsxPath);
                    content = TxtFileReaderWriter.GetStringFromFile(logFile, false, Encoding.UTF8);
                    File.Delete(logFile);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }

            return AdobeErrorType.None;
        }
    }
}
