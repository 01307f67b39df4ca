using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using syneTia;

namespace solteNex
{
    /// <summary>
    /// Static helper that drives After Effects through generated ExtendScript run by the After
    /// Effects executable.
    /// </summary>
    [ComVisible(false)]
    public static class AfterfxManager
    {
        /// <summary>
        /// Script path: finds the executable of the running After Effects process and hands it the
        /// generated script. It returns NoRunning when no such process is found.
        /// </summary>
        public static AdobeErrorType SetSelectionFontByPostNameByscript(string fontPostName, out string content)
        {
            content = "";
            var exePath = ProcessManager.GetProcessExecutablePath("AfterFX");

            if (string.IsNullOrWhiteSpace(exePath))
                return AdobeErrorType.NoRunning;

            var jsxPath = ApplicationManager.ApplicationDataPath + "app.jsx";
            var logFile = jsxPath + ".log";
            var errorLog = jsxPath + ".error.log";
            var script = new StringBuilder();
            script.Append("function Main() {");
            script.Append("var comp = app.project.activeItem;");
            script.Append("if(comp instanceof CompItem) {");
            script.Append("var s = \"\";");
            script.Append("var layers = comp.selectedLayers;");
            script.Append("for(var i = 0; i < layers.length; i++) {");
            script.Append("if(layers[i] instanceof TextLayer) {");
            script.Append("var sourceText = layers[i].property(\"Source Text\");");
            script.Append("var textDocument = sourceText.value;");
            script.AppendFormat("textDocument.font = \"{0}\";", (fontPostName ?? "").Replace("\\", "\\\\").Replace("\"", "\\\""));
            script.Append("sourceText.setValue(textDocument);");
            script.Append("s += textDocument.text;");
            script.Append("}}");
            script.Append("saveTxt(s);");
            script.Append("}");
            script.Append("};");
            script.Append("function saveTxt(txt) {");
            script.AppendFormat("var saveFile = File(\"{0}\");", logFile.Replace('\\', '/'));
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
            script.Append("try {");
            script.Append("Main();");
            script.Append("} catch(e) {");
            script.Append("saveError(e);");
            script.Append("}");

            TxtFileReaderWriter.SaveStringToFile(jsxPath, script.ToString(), Encoding.UTF8, false);

            // After Effects runs a script file given after -r.
            using (var sr = CmdExecuter.RunCmdScript(exePath, "-r \"" + jsxPath + "\""))
            {
                Console.WriteLine(sr.ReadToEnd());
                sr.Close();

                try
                {
                    // After Effects may be handed the script and run it after the launcher exits,
                    // so this waits up to 10 s for the log or the error log.
                    for (var i = 0; i < 20 && !System.IO.File.Exists(logFile) && !System.IO.File.Exists(errorLog); i++)
                        Thread.Sleep(500);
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
    }
}
