/*
 * Drives Illustrator in two ways. One is its COM automation object, found with GetCurrentProcess
 * and used directly to create and open documents, export PDFs and restyle selected text. The other
 * is a generated ExtendScript file run through the program's executable, whose result comes back
 * in a log file. Each COM entry point first asks GetCurrentProcess for the running instance and
 * returns quietly, or with NoRunning, when none is registered. Fonts found by name are cached in a
 * static dictionary shared by all calls. COM failures inside the try blocks are written to the
 * console rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Illustrator;
using syneTia;
using Type = System.Type;

namespace solteNex
{
    [ComVisible(false)]
    public static class IllustratorManager
    {
        /// <summary>
        /// Cache of fonts found by GetTextFontByPostName. Each is keyed by its Name, which that
        /// lookup requires to equal the requested name, so a later ContainsKey hit on the same name
        /// skips the scan. Nothing in this class removes entries, so fonts stay cached for the life
        /// of the process.
        /// </summary>
        static readonly Dictionary<string, TextFont> TextFontDict = new Dictionary<string, TextFont>();

        /// <summary>
        /// True when GetCurrentProcess returns an application object; any exception counts as not
        /// running.
        /// </summary>
        public static bool IsRunning()
        {
            try
            {
                return GetCurrentProcess() != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void OpenApplication()
        {
            // Creates an instance of the COM class registered under this CLSID and casts it to
            // Application. The object is neither kept nor returned, and nothing is caught, so a
            // failed creation or cast throws to the caller.
            var application = (Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("0FA36670-F0BC-48C0-AD25-6CF62CAD3A31")));
        }

        public static void CreateDocument()
        {
            // Like the other COM entry points, this does nothing when no instance is active;
            // GetCurrentProcess never starts one.
            var application = GetCurrentProcess();
            if (application == null)
                return;

            try
            {
                // Missing.Value fills each optional COM parameter so the application uses its own
                // defaults for the new document.
                var missing = System.Reflection.Missing.Value;
                application.Documents.Add(missing, missing, missing, missing, missing, missing, missing);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public static void OpenDocument(string fileName)
        {
            var application = GetCurrentProcess();
            if (application == null)
                return;

            try
            {
                var missing = System.Reflection.Missing.Value;
                // The two optional arguments stay Missing, and the opened document is not kept.
                application.Open(fileName, missing, missing);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public static void OpenAndSaveAsPdf(string fileName)
        {
            var application = GetCurrentProcess();
            if (application == null)
                return;

            try
            {
                var missing = System.Reflection.Missing.Value;
                var doc = application.Open(fileName, missing, missing);
                try
                {
                    // The options object is created from its CLSID. A failure here or in SaveAs is
                    // logged by the inner catch, so the document is still closed below.
                    var options = (PDFSaveOptions)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("695B5492-AC6A-479A-A2B1-E8AE9DDE5B40")));
                    options.Compatibility = AiPDFCompatibility.aiAcrobat6;
                    // The PDF name is appended to the full source name, so report.ai is saved as
                    // report.ai.pdf beside it.
                    doc.SaveAs(fileName + ".pdf", options);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }

                // Type is System.Type through the using alias, so Type.Missing leaves Close's
                // optional argument at its default. If Open threw, control went straight to the
                // outer catch and nothing is closed.
                doc.Close(Type.Missing);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Applies the font to every selected text range in the active document's text frames and
        /// returns their text joined with no separator. Returns NoRunning without an instance, and
        /// FontError when no font's Name equals fontPostName. Returns Exception when COM fails
        /// part-way; ranges already changed keep the new font, and content holds only their text.
        /// </summary>
        public static AdobeErrorType SetSelectionFont(string fontPostName, out string content)
        {
            content = "";
            var application = GetCurrentProcess();
            if (application == null)
                return AdobeErrorType.NoRunning;

            try
            {
                var textFont = TextFontDict.ContainsKey(fontPostName) ? TextFontDict[fontPostName] : null;

                if (textFont == null)
                {
                    // On a cache miss all fonts are scanned. Only a found font is cached, so a
                    // name with no match is scanned again on every call.
                    textFont = GetTextFontByPostName(application, fontPostName);

                    if (textFont != null)
                        TextFontDict.Add(textFont.Name, textFont);
                }


                if (textFont == null)
                    return AdobeErrorType.FontError;

                // Frames are filtered by their Selected flag. Within a selected frame each range
                // in TextSelection gets the font and its Contents are appended, so ranges "Hello"
                // and "World" give "HelloWorld".
                foreach (TextFrame item in application.ActiveDocument.TextFrames)
                    if (item.Selected)
                        foreach (TextRange selection in (System.Collections.IEnumerable)item.TextSelection)
                        {
                            selection.CharacterAttributes.TextFont = textFont;
                            content += selection.Contents;
                        }

                // None is returned even when nothing is selected; content is then empty.
                return AdobeErrorType.None;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return AdobeErrorType.Exception;
            }
        }

        /// <summary>
        /// Asks ProcessManager for the Illustrator executable path and returns NoRunning when it is
        /// null, empty or whitespace; otherwise the overload below does the work.
        /// </summary>
        public static AdobeErrorType SetSelectionFontByScript(string fontPostName, out string content)
        {
            content = "";
            var exePath = ProcessManager.GetProcessExecutablePath("Illustrator");

            if (!string.IsNullOrWhiteSpace(exePath))
            {
                return SetSelectionFontByScript(fontPostName, exePath, out content);
            }

            return AdobeErrorType.NoRunning;
        }

        /// <summary>
        /// Writes an ExtendScript file into the application data folder and runs exePath on it
        /// through CmdExecuter.RunCmdScript with the quoted script path. It then waits for the
        /// script's log and reads the log into content. ApplicationDataPath is joined without a
        /// separator, so it must end with one. The Photoshop and XD managers use the same app.jsx
        /// and log names, so these script calls must not overlap. Returns None for every outcome;
        /// failures after the launch are only logged.
        /// </summary>
        public static AdobeErrorType SetSelectionFontByScript(string fontPostName, string exePath, out string content)
        {
            content = "";
            var jsxPath = ApplicationManager.ApplicationDataPath + "app.jsx";
            var logFile = jsxPath + ".log";
            var errorLog = jsxPath + ".error.log";
            var script = new StringBuilder();
            script.Append("function Main() {");
            // The script first sets the ShowExternalJSXWarning preference to false in the running
            // application.
            script.Append("app.preferences.setBooleanPreference(\"ShowExternalJSXWarning\", false);");
            // With no open document, Main writes neither log, so the C# side waits out the full 10
            // s.
            script.Append("if(app.documents.length != 0) {");
            script.Append("var doc = app.activeDocument;");
            script.Append("var s = \"\";");
            script.Append("var textframes = doc.textFrames;");
            // Unlike SetSelectionFont, the script does not test each frame's selected flag; it
            // relies on textSelection alone.
            script.Append("for(var i = 0; i  < textframes.length; i++) {");
            script.Append("var textranges = textframes[i].textSelection;");
            script.Append("for(var j = 0; j < textranges.length; j++) {");
            // Backslashes are escaped before double quotes so the backslashes added for quotes are
            // not doubled: the name a"b is written as a\"b. A null name becomes an empty string.
            script.AppendFormat("textranges[j].textFont = app.textFonts[\"{0}\"];", (fontPostName ?? "").Replace("\\", "\\\\").Replace("\"", "\\\""));
            script.Append("s += textranges[j].contents;");
            script.Append("}}");
            script.Append("saveTxt(s);");
            script.Append("}");
            script.Append("};");
            script.Append("function saveTxt(txt) {");
            // The log path is written with forward slashes, so it needs no backslash escaping
            // inside the JS string.
            script.AppendFormat("var saveFile = File(\"{0}\");", logFile.Replace('\\', '/'));
            // An old log is removed first so the file holds only this run's text.
            script.Append("if(saveFile.exists) saveFile.remove();");
            script.Append("saveFile.encoding = \"UTF8\";");
            script.Append("saveFile.open(\"e\", \"TEXT\", \"????\");");
            script.Append("saveFile.writeln(txt);");
            script.Append("saveFile.close();");
            script.Append("};");
            script.Append("function saveError(e) {");
            script.AppendFormat("var saveFile = File(\"{0}\");", errorLog.Replace('\\', '/'));
            script.Append("saveFile.open(\"w\", \"TEXT\");");
            script.Append("saveFile.write(e);");
            script.Append("saveFile.close();");
            script.Append("};");
            // Any error thrown in Main goes to the error log. Its appearance only ends the C#
            // wait; its text is not read back.
            script.Append("try {");
            script.Append("Main();");
            script.Append("} catch(e) {");
            script.Append("saveError(e);");
            script.Append("}");


            TxtFileReaderWriter.SaveStringToFile(jsxPath, script.ToString(), Encoding.UTF8, false);

            // The launcher's output is read to its end and printed before the wait below begins.
            using (var sr = CmdExecuter.RunCmdScript(exePath, "\"" + jsxPath + "\""))
            {
                Console.WriteLine(sr.ReadToEnd());
                sr.Close();

                try
                {
                    // The launcher may hand the script to the running instance and exit before it
                    // runs, so this waits up to 10 s for the log or the error log before the script
                    // is deleted and the log read. If neither comes, content stays empty.
                    for (var i = 0; i < 20 && !System.IO.File.Exists(logFile) && !System.IO.File.Exists(errorLog); i++)
                        Thread.Sleep(500);
                    // The script is deleted only after the wait, and the log only after it is
                    // read.
                    System.IO.File.Delete(jsxPath);
                    content = TxtFileReaderWriter.GetStringFromFile(logFile, false, Encoding.UTF8);
                    System.IO.File.Delete(logFile);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }

            return AdobeErrorType.None;
        }

        /// <summary>
        /// Returns -1 in every case; the GetCurrentProcess call only logs when no instance is
        /// active.
        /// </summary>
        public static int GetHwnd()
        {
            GetCurrentProcess();
            return -1;
        }

        #region private

        /// <summary>
        /// Looks up the running instance registered under the Illustrator.Application ProgID.
        /// GetActiveObject throws when none is registered; that is logged and null is returned,
        /// which callers treat as not running.
        /// </summary>
        private static Application GetCurrentProcess()
        {
            Application application = null;
            try
            {
                application = (Application)Marshal.GetActiveObject("Illustrator.Application");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return application;
        }

        /// <summary>
        /// Returns the first font whose Family equals familyName exactly, or null when none matches
        /// or enumeration fails.
        /// </summary>
        private static TextFont GetTextFontByFamily(Application application, string familyName)
        {
            try
            {
                return application.TextFonts.Cast<TextFont>().FirstOrDefault(textFont => { return textFont.Family == familyName; });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Scans every font in application.TextFonts, comparing Name case-sensitively to postName.
        /// Returns null when none matches or COM fails, which SetSelectionFont turns into
        /// FontError.
        /// </summary>
        private static TextFont GetTextFontByPostName(Application application, string postName)
        {
            try
            {
                return application.TextFonts.Cast<TextFont>().FirstOrDefault(textFont => textFont.Name == postName);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        #endregion
    }
}
