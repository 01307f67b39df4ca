/*
 * Controls Photoshop through its COM automation object and through generated ExtendScript files
 * run by the Photoshop executable, reading results back from log files the scripts write. The COM
 * path, reached through GetCurrentProcess, creates and opens documents and sets the active text
 * layer's font. The script path makes the same font change. It also lists every font used by text
 * layers, delivering that list later through delegate callbacks from a BackgroundWorker.
 * GetPhotoshopExeFileNameList looks for installed executables on disk without touching a running
 * instance. COM failures inside the try blocks are written to the console.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using syneTia;
using Photoshop;

namespace solteNex
{
    [ComVisible(false)]
    public static class PhotoshopManager
    {
        /// <summary>
        /// Receives the failure kind from GetUsedFontsByScript: NoRunning when no executable path
        /// is found, or Exception when no log appears in time.
        /// </summary>
        public delegate void GetUsedFontsByScriptErrorHandler(AdobeErrorType errorType);

        /// <summary>
        /// Receives the distinct, non-empty font names read from the script's log.
        /// </summary>
        public delegate void GetUsedFontsByScriptSuccessHandler(List<string> fontNameList);

        public static bool IsRunning()
        {
            try
            {
                // True when GetCurrentProcess returns an application object; any exception counts
                // as not running.
                return GetCurrentProcess() != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void OpenApplication()
        {
            // Creates the COM class registered under this CLSID and casts it to Application
            // without keeping it; failures are not caught here.
            var application = (Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("D3F34469-3EEA-449D-BF3C-EFB805F4A96A")));
        }

        public static void CreateDocument()
        {
            var application = GetCurrentProcess();
            if (application == null)
                return;

            try
            {
                var missing = System.Reflection.Missing.Value;
                // Each of the nine optional parameters of Documents.Add is left as Missing so the
                // application uses its defaults.
                application.Documents.Add(missing, missing, missing, missing, missing, missing, missing, missing, missing);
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

        /// <summary>
        /// Sets the font of the active layer only, not of a text selection, and returns that
        /// layer's whole text. A non-text layer gives LayerError. An active layer that is not an
        /// ArtLayer fails the cast and, like any COM failure, returns Exception.
        /// </summary>
        public static AdobeErrorType SetSelectionFont(string fontPostName, out string content)
        {
            content = "";
            var application = GetCurrentProcess();
            if (application == null)
                return AdobeErrorType.NoRunning;

            try
            {
                var layer = (ArtLayer)application.ActiveDocument.ActiveLayer;
                if (layer.Kind != PsLayerKind.psTextLayer) return AdobeErrorType.LayerError;
                // The font is passed as a plain name string, with no lookup through
                // GetTextFontByPostName.
                layer.TextItem.Font = fontPostName;
                content = layer.TextItem.Contents;
                return AdobeErrorType.None;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return AdobeErrorType.Exception;
            }
        }

        /// <summary>
        /// Returns NoRunning when ProcessManager finds no Photoshop executable path; otherwise the
        /// overload below runs the script.
        /// </summary>
        public static AdobeErrorType SetSelectionFontByScript(string fontPostName, out string content)
        {
            content = "";
            var exePath = ProcessManager.GetProcessExecutablePath("Photoshop");

            if (!string.IsNullOrWhiteSpace(exePath))
            {
                return SetSelectionFontByScript(fontPostName, exePath, out content);
            }

            return AdobeErrorType.NoRunning;
        }

        /// <summary>
        /// Writes app.jsx, runs exePath on it and waits for a log, which is read into content.
        /// Returns None whatever happened. ApplicationDataPath must end with a separator, since
        /// app.jsx is appended directly. The file names are shared with the other managers, so
        /// script calls must not overlap.
        /// </summary>
        public static AdobeErrorType SetSelectionFontByScript(string fontPostName, string exePath, out string content)
        {
            content = "";
            var jsxPath = ApplicationManager.ApplicationDataPath + "app.jsx";
            var logFile = jsxPath + ".log";
            var errorLog = jsxPath + ".error.log";
            var script = new StringBuilder();
            script.Append("function Main() {");
            script.Append("if(app.documents.length != 0) {");
            script.Append("var doc = app.activeDocument;");
            script.Append("var s = \"\";");
            script.Append("var layer = doc.activeLayer;");
            // Only the active layer is changed. When it is not a text layer, s stays empty but
            // saveTxt still runs, so a log is written and the wait ends early.
            script.Append("if(layer.kind == LayerKind.TEXT) {");
            // Backslashes are escaped before double quotes so the quote escapes are not doubled; a
            // null name becomes empty.
            script.AppendFormat("layer.textItem.font = \"{0}\";", (fontPostName ?? "").Replace("\\", "\\\\").Replace("\"", "\\\""));
            script.Append("s += layer.textItem.contents;");
            script.Append("}");
            script.Append("saveTxt(s);");
            script.Append("}");
            script.Append("};");
            script.Append("function saveTxt(txt) {");
            // The log path is written with forward slashes, so it needs no escaping in the JS
            // string.
            script.AppendFormat("var saveFile = File(\"{0}\");", logFile.Replace('\\', '/'));
            // Removing an old log keeps only this run's text in the file.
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
            // Errors in Main go to the error log, which only ends the C# wait early.
            script.Append("try {");
            script.Append("Main();");
            script.Append("} catch(e) {");
            script.Append("saveError(e);");
            script.Append("}");


            TxtFileReaderWriter.SaveStringToFile(jsxPath, script.ToString(), Encoding.UTF8, false);

            using (var sr = CmdExecuter.RunCmdScript(exePath, "\"" + jsxPath + "\""))
            {
                Console.WriteLine(sr.ReadToEnd());
                sr.Close();

                try
                {
                    // Photoshop may be handed the script and run it after the launcher exits, so
                    // this waits up to 10 s for the log or the error log before it is read. If
                    // neither comes, content stays empty.
                    for (var i = 0; i < 20 && !System.IO.File.Exists(logFile) && !System.IO.File.Exists(errorLog); i++)
                        Thread.Sleep(500);
                    // The script file is removed after the wait, and the log after it is read.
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
        /// Collects the fonts of all text layers, walking layer groups recursively, and reports
        /// them asynchronously through successHandler. errorHandler is called when no Photoshop
        /// process is found, or with Exception when the script writes no log within 30 s.
        /// </summary>
        public static void GetUsedFontsByScript(GetUsedFontsByScriptErrorHandler errorHandler, GetUsedFontsByScriptSuccessHandler successHandler)
        {
            // Writing and launching the script happen on the caller's thread; only the wait for
            // the log runs on the worker.
            var exePath = ProcessManager.GetProcessExecutablePath("Photoshop");

            if (!string.IsNullOrWhiteSpace(exePath))
            {
                // Uses its own script and log names, separate from the app.jsx files of the
                // font-setting calls. ApplicationDataPath must still end with a separator.
                var jsxPath = ApplicationManager.ApplicationDataPath + "norrinia1.jsx";
                var logFileName = jsxPath + ".log";
                var script = new StringBuilder();
                // The script runs at top level with no try block. saveTxt and
                // getFontNamesFromLayerSet are function declarations, which JavaScript hoists, so
                // they can be called before the text that defines them.
                script.Append("if(app.documents.length != 0) {");
                script.Append("var doc = app.activeDocument;");
                script.Append("var fontNameString = \"\";");
                // Each text layer adds its font name and a comma, with repeats kept. A text layer
                // in F1 plus a group holding text in F1 and F2 gives F1,F1,F2,
                script.Append("for(var i = 0; i < doc.layers.length; i++) {");
                script.Append("var layer = doc.layers[i];");
                script.Append("var layerTypeName = layer.typename;");
                script.Append("switch(layerTypeName) {");
                script.Append("case \"LayerSet\":");
                script.Append("fontNameString += getFontNamesFromLayerSet(layer);");
                script.Append("break;");
                script.Append("case \"ArtLayer\":");
                script.Append("if(layer.kind == LayerKind.TEXT) {");
                script.Append("fontNameString += layer.textItem.font + \",\";");
                script.Append("}");
                script.Append("break;");
                script.Append("}");
                script.Append("}");
                script.Append("saveTxt(fontNameString);");
                script.Append("}");
                script.Append("function saveTxt(txt) {");
                script.AppendFormat("var saveFile = File(\"{0}\");", logFileName.Replace('\\', '/'));
                script.Append("if(saveFile.exists) saveFile.remove();");
                script.Append("saveFile.encoding = \"UTF8\";");
                script.Append("saveFile.open(\"e\", \"TEXT\", \"????\");");
                script.Append("saveFile.writeln(txt);");
                script.Append("saveFile.close();");
                script.Append("}");
                // Recurses into nested groups to any depth and returns the names found below
                // layerSet in the same comma format.
                script.Append("function getFontNamesFromLayerSet(layerSet) {");
                script.Append("var fontNameString = \"\";");
                script.Append("for(var i = 0; i < layerSet.layers.length; i++) {");
                script.Append("var layer = layerSet.layers[i];");
                script.Append("var layerTypeName = layer.typename;");
                script.Append("switch(layerTypeName) {");
                script.Append("case \"LayerSet\":");
                script.Append("fontNameString += getFontNamesFromLayerSet(layer);");
                script.Append("break;");
                script.Append("case \"ArtLayer\":");
                script.Append("if(layer.kind == LayerKind.TEXT) {");
                script.Append("fontNameString += layer.textItem.font + \",\";");
                script.Append("}");
                script.Append("break;");
                script.Append("}");
                script.Append("}");
                script.Append("return fontNameString;");
                script.Append("}");

                TxtFileReaderWriter.SaveStringToFile(jsxPath, script.ToString(), Encoding.UTF8, false);

                using (var sr = CmdExecuter.RunCmdScript(exePath, "\"" + jsxPath + "\""))
                {
                    Console.WriteLine(sr.ReadToEnd());
                    sr.Close();

                    try
                    {
                        // A fixed 500 ms pause comes before the script is deleted. Waiting for the
                        // log is left to the worker.
                        Thread.Sleep(500);
                        System.IO.File.Delete(jsxPath);

                        // The worker is created inside the using block, so the block ends once
                        // RunWorkerAsync returns while polling continues.
                        var bw = new BackgroundWorker();

                        // Polls every 1.5 s, for up to 30 s, until the log file appears. The script
                        // writes none when no document is open or it fails.
                        bw.DoWork += (w, e) =>
                        {
                            for (var i = 0; i < 20; i++)
                            {
                                if (System.IO.File.Exists(logFileName)) break;
                                Thread.Sleep(1500);
                            }
                        };

                        // RunWorkerCompleted runs on the thread that started the worker when that
                        // thread has a synchronization context, such as a UI thread. Otherwise it
                        // runs on a pool thread, so the handlers must work on either.
                        bw.RunWorkerCompleted += (w, e) =>
                        {
                            if (!System.IO.File.Exists(logFileName))
                            {
                                errorHandler?.Invoke(AdobeErrorType.Exception);
                                return;
                            }

                            // The file is written with writeln; the text is trimmed when read, so
                            // the trailing comma leaves one empty piece.
                            var fontNameList = TxtFileReaderWriter.GetStringFromFile(logFileName, false, Encoding.UTF8).Split(',').Distinct().
                                ToList();

                            // Distinct leaves at most one empty string, so this single Remove
                            // drops it. For F1,F1,F2, the split gives F1, F1, F2 and an empty
                            // piece, and the list ends as F1, F2.
                            fontNameList.Remove("");
                            successHandler?.Invoke(fontNameList);
                            // The log is deleted only after successHandler returns; if the handler
                            // throws, the file stays.
                            System.IO.File.Delete(logFileName);
                        };

                        bw.RunWorkerAsync();
                    }
                    catch (Exception ex)
                    {
                        // This catch covers only the pause, the delete and starting the worker;
                        // exceptions inside the worker's handlers do not reach it.
                        Console.WriteLine(ex.Message);
                    }
                }
            }
            else
                errorHandler?.Invoke(AdobeErrorType.NoRunning);
        }

        /// <summary>
        /// Always returns -1; the lookup only logs when no instance is active.
        /// </summary>
        public static int GetHwnd()
        {
            GetCurrentProcess();
            return -1;
        }

        /// <summary>
        /// Scans only the two fixed Program Files\Adobe folders for Photoshop.exe one level down. A
        /// missing Adobe folder is skipped.
        /// </summary>
        public static List<string> GetPhotoshopExeFileNameList()
        {
            var exeFileNames = new List<string>();
            // Matches under Program Files are listed before those under Program Files (x86). The
            // pattern takes any folder whose name contains Photoshop, without regard to case on
            // Windows file systems.
            var photoshopFolders = Directory.Exists(@"C:\Program Files\Adobe") ? Directory.GetDirectories(@"C:\Program Files\Adobe", "*Photoshop*") : new string[0];

            if (photoshopFolders.Length != 0)
            {
                foreach (var item in photoshopFolders)
                {
                    // Only a Photoshop.exe directly inside each matched folder is found. A folder
                    // without one adds nothing, and a folder the process cannot read throws to the
                    // caller.
                    var files = System.IO.Directory.GetFiles(item, "Photoshop.exe");
                    exeFileNames.AddRange(files);
                }
            }

            photoshopFolders = Directory.Exists(@"C:\Program Files (x86)\Adobe") ? Directory.GetDirectories(@"C:\Program Files (x86)\Adobe", "*Photoshop*") : new string[0];

            if (photoshopFolders.Length != 0)
            {
                foreach (var item in photoshopFolders)
                {
                    var files = System.IO.Directory.GetFiles(item, "Photoshop.exe");
                    exeFileNames.AddRange(files);
                }
            }

            return exeFileNames;
        }

        #region private

        private static Application GetCurrentProcess()
        {
            Application application = null;
            try
            {
                // Looks up the running instance by the Photoshop.Application ProgID. When none is
                // registered, the exception is logged and null is returned.
                application = (Application)Marshal.GetActiveObject("Photoshop.Application");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return application;
        }

        /// <summary>
        /// Returns the first font in application.Fonts whose Family matches exactly, or null when
        /// none does or COM fails.
        /// </summary>
        private static TextFont GetTextFontByFamily(Application application, string familyName)
        {
            try
            {
                return application.Fonts.Cast<TextFont>().FirstOrDefault(textFont => { return textFont.Family == familyName; });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Compares PostScriptName, whereas the Illustrator manager compares Name. Returns null
        /// when nothing matches or enumeration fails.
        /// </summary>
        private static TextFont GetTextFontByPostName(Application application, string postName)
        {
            try
            {
                return application.Fonts.Cast<TextFont>().FirstOrDefault(textFont => textFont.PostScriptName == postName);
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
