/*
 * Applies a font by PostScript name in InDesign in one of two ways, each returning NoRunning,
 * FontError or None and passing any exception message out through content. The script path finds
 * the running InDesign executable and picks a ProgID from the year in its path. It writes a
 * VBScript that creates that COM object and calls DoScript on a JSX file, writes the JSX, runs
 * wscript and then deletes both files. The COM path creates the application by CLSID and runs
 * inline JavaScript directly.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using syneTia;

namespace solteNex
{
    [ComVisible(false)]
    public class InDesignManager
    {
        public static AdobeErrorType SetSelectionFontByPostNameByscript(string fontPostName, out string content)
        {
            content = "";
            var progId = "InDesign.Application";
            var exePath = ProcessManager.GetProcessExecutablePath("InDesign");

            if (string.IsNullOrWhiteSpace(exePath))
                return AdobeErrorType.NoRunning;

            // The checks run in the order 2020, 2019, 2018, so a path holding several years ends
            // with the last match; a path with none keeps the unversioned ProgID.
            if (exePath.Contains("2020"))
            {
                progId = "InDesign.Application.2020";
            }

            if (exePath.Contains("2019"))
            {
                progId = "InDesign.Application.CC.2019";
            }

            if (exePath.Contains("2018"))
            {
                progId = "InDesign.Application.CC.2018";
            }

            var vbsPath = ApplicationManager.ApplicationDataPath + "runScript.vbs";
            var jsxPath = ApplicationManager.ApplicationDataPath + "app.jsx";
            var sb = new StringBuilder();
            sb.AppendLine("Set myInDesign = CreateObject(\"" + progId + "\")");
            // The JSX path goes into a VBScript string literal unescaped, and the JSX file itself
            // is written only below, before wscript starts.
            sb.AppendLine("myTestJavaScript = \"" + jsxPath + "\"");
            sb.AppendLine("myInDesign.DoScript myTestJavaScript, 1246973031");

            TxtFileReaderWriter.SaveStringToFile(vbsPath, sb.ToString(), Encoding.Default, false);

            sb.Clear();

            sb.Append("if (app.documents.length != 0){");
            sb.Append("if (app.selection.length != 0){");
            // Backslashes and double quotes are escaped so the name stays inside the JavaScript
            // string, so a"b becomes a\"b; a null name becomes empty. Only the first text of the
            // first selected item is changed.
            sb.AppendFormat("app.selection[0].texts.item(0).appliedFont =\"{0}\"", (fontPostName ?? "").Replace("\\", "\\\\").Replace("\"", "\\\""));
            sb.Append("}");
            sb.Append("}");

            TxtFileReaderWriter.SaveStringToFile(jsxPath, sb.ToString(), Encoding.Default, false);

            try
            {
                var info = new System.Diagnostics.ProcessStartInfo()
                {
                    FileName = "wscript.exe",
                    Arguments = "\"" + vbsPath + "\""
                };

                // DoScript returns when InDesign has run the script, so the files are deleted once
                // wscript has exited. An error from the delete is reported as FontError.
                using (var process = System.Diagnostics.Process.Start(info))
                {
                    // The wait has no timeout, so this call blocks for as long as wscript and the
                    // DoScript call run.
                    process.WaitForExit();
                }
                System.IO.File.Delete(jsxPath);
                System.IO.File.Delete(vbsPath);
            }
            catch (Exception ex)
            {
                // Any failure in starting wscript or deleting the files lands here, and the files
                // may then be left behind.
                content = ex.Message;
                return AdobeErrorType.FontError;
            }

            return AdobeErrorType.None;
        }

        public static AdobeErrorType SetSelectionFontByPostName(string fontPostName, out string content)
        {
            content = "";
            try
            {
                // The class is looked up by a fixed CLSID and no running-process check is made, so
                // this path never returns NoRunning.
                var type = System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("296CAEB5-C99C-4B3E-9359-6E7D6EAE71FC"));
                var application = (InDesign.Application)Activator.CreateInstance(type);

                var sb = new StringBuilder();
                sb.Append("if(app.documents.length!=0){");
                // Unlike the script path, this targets the first paragraph of the first text frame
                // of the first document, not the selection.
                sb.Append("var myDocument=app.documents.item(0);");
                sb.Append("var myTextFrame=myDocument.textFrames.item(0);");
                sb.Append("var myParagraph=myTextFrame.paragraphs.item(0);");

                sb.AppendFormat("myParagraph.appliedFont= \"{0}\";", (fontPostName ?? "").Replace("\\", "\\\\").Replace("\"", "\\\""));
                sb.Append("}");
                var script = sb.ToString();

                application.DoScript(script, InDesign.idScriptLanguage.idJavascript, Type.Missing, InDesign.idUndoModes.idScriptRequest, "脚本");

                return AdobeErrorType.None;
            }
            catch (Exception ex)
            {
                // Failures in COM creation, the cast or DoScript all become FontError with the
                // exception text.
                content = ex.Message;
                return AdobeErrorType.FontError;
            }
        }
    }
}
