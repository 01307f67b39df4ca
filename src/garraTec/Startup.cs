/*
 * Exposes async entry points that each take one string and return an object: preparing sync
 * folders, registering and unregistering font files with Windows, applying a font to the selection
 * in a running Office, WPS, Adobe or CorelDraw app, listing installed font files, and seeding
 * Photoshop user config files. None of the methods awaits anything, so each runs synchronously and
 * hands back a completed task. Font loading and unloading go through FontApi and finish with a
 * WM_FONTCHANGE broadcast so running programs rescan their font lists. Most failures come back as
 * strings starting with "fail" rather than as thrown exceptions.
 */
using selvoRix;
using syreRix;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace garraTec {
    [ComVisible(false)]
    public class Startup {
        /// <summary>
        /// Starts a hidden cmd.exe with redirected streams and types a single md command into it;
        /// sender is not used.
        /// </summary>
        public async Task<object> GetPathByCmdAsync(string sender) {
            try {
                var cmd = new Process {
                    StartInfo = new ProcessStartInfo {
                        FileName = "cmd.exe",
                        UseShellExecute = false,
                        RedirectStandardInput = true, // 接受来自调用程序的输入信息
                        RedirectStandardOutput = true, // 由调用程序获取输出信息
                        RedirectStandardError = true, // 重定向标准错误输出
                        CreateNoWindow = true// 不显示程序窗口
                    }
                };

                //启动程序
                cmd.Start();

                // The returned value is this string as built, not a name read back from disk, and
                // md's outcome is not checked because its output is read and discarded.
                var path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\HelloFont\CoreSync\plugins\livetype\r..";
                // The trailing &exit makes the shell quit after md; stdin is never closed, so
                // without it cmd would keep waiting for input and ReadToEnd below would never
                // return.
                var command = "md \"" + path + @"\""&exit";
                cmd.StandardInput.WriteLine(command);

                cmd.StandardInput.AutoFlush = true;


                //获取cmd窗口的输出信息
                cmd.StandardOutput.ReadToEnd();//获取输出信息
                cmd.WaitForExit();//等待程序执行完退出进程
                cmd.Close();
                return path;
            }
            catch (Exception e) {
                // The error comes back as a string with a Chinese label prefix, not as a faulted
                // task.
                return "异常：" + e.Message;
            }
        }

        /// <summary>
        /// Returns the AppData ...\HelloFont\CoreSync\plugins\livetype\r folder, creating it on
        /// first call; there is no try/catch, so IO errors fault the returned task.
        /// </summary>
        public async Task<object> GetSyncPathAsync(string sender) {
            var path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\HelloFont\CoreSync\plugins\livetype\r";
            if (Directory.Exists(path))
            {
                return path;
            }
            else
            {
                Directory.CreateDirectory(path);
                // File.SetAttributes replaces the attribute set, so a newly created folder ends up
                // with Hidden as its only attribute; an existing folder is returned unchanged.
                File.SetAttributes(path, FileAttributes.Hidden);

                return path;
            }
        }

        public async Task<object> LoadFontByFileAsync(string fileName) {
            try {
                // The count returned by AddFontResource is ignored, so the "Hello" string comes
                // back even when no font was added; only an exception yields "fail: ".
                FontApi.AddFontResource(fileName);
                // PostMessage queues the broadcast without waiting, so other windows may pick up
                // the new font after this method has returned.
                FontApi.PostMessage(FontApi.HWND_BROADCAST, FontApi.WM_FONTCHANGE, 0, 0);


                return "Hello " + fileName;
            }
            catch (Exception e) {
                Console.WriteLine(e);
                return "fail: " + e.Message;
            }

        }

        /// <summary>
        /// Takes '|'-separated paths and registers each one, returning "" when all succeed, or
        /// "fail:" followed by "|" and the index of each entry whose AddFontResource returned 0;
        /// for "a|b|c" with only b failing the result is "fail:|1".
        /// </summary>
        public async Task<object> LoadFontsByFilesAsync(string fileNames) {
            try {
                // A null argument throws here and reaches the outer catch, returning a bare
                // "fail:"; an empty string splits into one empty name, which is attempted like any
                // other.
                var names = fileNames.Split('|');
                var isError = false;
                var errorMsg = "";

                Console.WriteLine(names.Length);
                for (var i = 0; i < names.Length; i++) {
                    var fileName = names[i];
                    try {
                        var result = FontApi.AddFontResource(fileName);
                        if (result == 0) {
                            isError = true;
                            var lastError = FontApi.GetLastError();
                            Console.WriteLine("Regist Font Failed:" + i + "||" + lastError + "||" + fileName);
                            errorMsg += "|" + i;
                        }
                    }
                    catch (Exception e) {
                        // An entry that throws marks the call as failed but adds no index, so the
                        // result can be "fail:" with nothing after it.
                        isError = true;
                        Console.WriteLine(e);
                    }
                }
                // One broadcast is sent after the whole batch, even when some or all entries
                // failed.
                FontApi.PostMessage(FontApi.HWND_BROADCAST, FontApi.WM_FONTCHANGE, 0, 0);

                if (isError)
                    return "fail:" + errorMsg;

                return "";
            }
            catch (Exception e) {
                Console.WriteLine(e);
                return "fail:";
            }
        }

        public async Task<object> UnloadFontByFileAsync(string fileName) {

            try {
                // As with loading, the RemoveFontResource result is ignored and only an exception
                // changes the "Bye" reply.
                FontApi.RemoveFontResource(fileName);
                FontApi.PostMessage(FontApi.HWND_BROADCAST, FontApi.WM_FONTCHANGE, 0, 0);


                return "Bye " + fileName;
            }
            catch (Exception e) {
                Console.WriteLine(e);
                return "fail: " + e.Message;
            }

        }

        /// <summary>
        /// Mirror of LoadFontsByFilesAsync using RemoveFontResource: same '|' input, same "" or
        /// "fail:|index" results, and one WM_FONTCHANGE broadcast after the loop.
        /// </summary>
        public async Task<object> UnloadFontsByFilesAsync(string fileNames) {

            try {
                var names = fileNames.Split('|');
                var isError = false;
                var errorMsg = "";

                Console.WriteLine(names.Length);
                for (var i = 0; i < names.Length; i++) {
                    var fileName = names[i];
                    try {
                        var result = FontApi.RemoveFontResource(fileName);
                        if (result == 0) {
                            isError = true;
                            var lastError = FontApi.GetLastError();
                            Console.WriteLine("UnRegist Font Failed:" + i + "||" + lastError + "||" + fileName);
                            errorMsg += "|" + i;
                        }
                    }
                    catch (Exception e) {
                        isError = true;
                        Console.WriteLine(e);
                    }
                }
                FontApi.PostMessage(FontApi.HWND_BROADCAST, FontApi.WM_FONTCHANGE, 0, 0);

                if (isError)
                    return "fail:" + errorMsg;

                return "";
            }
            catch (Exception e) {
                Console.WriteLine(e);
                return "fail:";
            }
        }

        /// <summary>
        /// Parses JSON into an ApplyFontItem and dispatches on AppTag to the manager for that app;
        /// each manager returns an error enum, where anything but None becomes "fail:
        /// &lt;value&gt;" and None becomes "success: " plus the selected text reported through
        /// content.
        /// </summary>
        public async Task<object> ApplyFont(string applyFontInfo) {
            //注入字体

            try {

                if (string.IsNullOrWhiteSpace(applyFontInfo)) {
                    return "applyFontInfo is null";
                }
                // JSON text "null" yields a null info, and the AppTag access then throws into the
                // catch below.
                var info = Newtonsoft.Json.JsonConvert.DeserializeObject<ApplyFontItem>(applyFontInfo);
                switch (info.AppTag) {
                    case "word":
                        // Declared once because all switch sections share one scope, so every case
                        // reuses it as its out argument.
                        string content;
                        var result = WordManager.SetSelectionFont(info.FontNameInfo.FontFamily, out content);
                        if (result != OfficeErrorType.None) {
                            return string.Format("fail: {0}", result);
                        }
                        return "success: " + content;
                    case "wpsword":
                        // Word, WPS and PowerPoint receive the family name, while Photoshop,
                        // Illustrator and After Effects receive the PostScript name.
                        var wpsResult = norriNiaWpsOfficeLibrary.WpsWordManager.SetSelectionFont(info.FontNameInfo.FontFamily, out content);
                        if (wpsResult != norriNiaWpsOfficeLibrary.WpsOfficeErrorType.None) {
                            return string.Format("fail: {0}", wpsResult);
                        }
                        return "success: " + content;
                    case "powerpoint":
                        var powerPointResult = PowerPointManager.SetSelectionFont(info.FontNameInfo.FontFamily, out content);
                        if (powerPointResult != OfficeErrorType.None) {
                            return string.Format("fail: {0}", powerPointResult);
                        }

                        return "success: " + content;
                    case "wpsppt":
                        var wpsPptResult = norriNiaWpsOfficeLibrary.WpsPowerPointManager.SetSelectionFont(info.FontNameInfo.FontFamily, out content);
                        if (wpsPptResult != norriNiaWpsOfficeLibrary.WpsOfficeErrorType.None) {
                            return string.Format("fail: {0}", wpsPptResult);
                        }
                        return "success: " + content;

                        //adobe
                        #region adobe
                    case "photoshop":
                        var photoshopResult = solteNex.PhotoshopManager.SetSelectionFontByScript(info.FontNameInfo.PostScriptName, out content);
                        if (photoshopResult != solteNex.AdobeErrorType.None) {
                            return string.Format("fail: {0}", photoshopResult);
                        }
                        return "success: " + content;
                    case "illustrator":
                        var illustratorResult = solteNex.IllustratorManager.SetSelectionFontByScript(info.FontNameInfo.PostScriptName, out content);
                        if (illustratorResult != solteNex.AdobeErrorType.None) {
                            return string.Format("fail: {0}", illustratorResult);
                        }
                        return "success: " + content;
                    case "indesign":
                        // InDesign gets family and subfamily joined by a tab, e.g. "Arial" and
                        // "Bold" become "Arial\tBold".
                        var inDesignResult = solteNex.InDesignManager.SetSelectionFontByPostNameByscript(info.FontNameInfo.FontFamily + "\t" + info.FontNameInfo.FontSubfamily, out content);
                        if (inDesignResult != solteNex.AdobeErrorType.None) {
                            return string.Format("fail: {0}", inDesignResult);
                        }
                        return "success: " + content;
                    case "aftereffects":
                        var afterEffectsResult = solteNex.AfterfxManager.SetSelectionFontByPostNameByscript(info.FontNameInfo.PostScriptName, out content);
                        if (afterEffectsResult != solteNex.AdobeErrorType.None) {
                            return string.Format("fail: {0}", afterEffectsResult);
                        }
                        return "success: " + content;
                        #endregion


                        //coreldraw
                        #region coreldraw
                    case "coreldrw":
                        var corelDrawResult = quameRo.CorelDrawManager.SetSelectionFontMultiVersion(info.FontNameInfo.FontFamily, out content);
                        if (corelDrawResult != norriNiaCorelDrawCommonLibrary.CorelDrawErrorType.None) {
                            return string.Format("fail: {0}", corelDrawResult);
                        }
                        return "success: " + content;

                        #endregion
                }

                // An AppTag that matches no case returns null rather than a fail string.
                return null;
            }
            catch (Exception e) {
                Console.WriteLine(e);
                return "fail: " + e.Message;
            }
        }

        /// <summary>
        /// Scans the top level of C:\Windows\Fonts in sorted path order and returns a LocalFontItem
        /// for each .ttf or .otf file whose title contains an installed family name; the argument
        /// is not used.
        /// </summary>
        public async Task<object> GetLocalFonts(string empty) {
            try {

                List<LocalFontItem> fonts = new List<LocalFontItem>();

                var fontsPath = "C:\\Windows\\Fonts\\";

                // Family names of the installed fonts are used for substring checks, so family
                // "Arial" also matches a title such as "Arial Black".
                List<string> installedFonts = new System.Drawing.Text.InstalledFontCollection().Families.Select((fontFamily) => (fontFamily.Name)).ToList<string>();
                var fontFiles = Directory.GetFiles(fontsPath).ToList();
                fontFiles.Sort();
                //遍历所有的字体
                foreach (var curFontFile in fontFiles) {
                    var fileExt = System.IO.Path.GetExtension(curFontFile);
                    if (fileExt != null) {
                        // ToUpper makes the extension test case-insensitive, so ".ttf" and ".Otf"
                        // both pass.
                        if (fileExt.ToUpper() == ".TTF" || fileExt.ToUpper() == ".OTF") {

                            try {
                                using (var fontReader = new selvoRix.FontReader(curFontFile)) {
                                    // continue inside the using block still disposes the reader
                                    // before moving to the next file.
                                    if (fontReader.IsInvalid) continue;
                                    var fontInfo = fontReader.GetFontFileInfo();

                                    foreach (var installedFont in installedFonts)//输出可用字体名称 
                                    {
                                        if (fontInfo["title"].Contains(installedFont))//包含
                                        {
                                            if (fonts == null) break;
                                            fonts.Add(new LocalFontItem() {
                                                PostScriptName = fontInfo["postname"],
                                                FontFamilyName = fontInfo["title"],
                                                Style = fontInfo["subtitle"],
                                                Url = curFontFile
                                            }
                                            );
                                            // break stops at the first matching family, so each
                                            // file adds at most one item.
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (Exception e) {
                                // A file that cannot be read is logged and skipped without
                                // affecting the others.
                                Console.WriteLine(e.Message);
                            }
                        }
                    }
                }
                return fonts;
            }
            catch (Exception e) {
                // Any failure outside the per-file try, such as an unreadable folder, returns an
                // empty list.
                return new List<LocalFontItem>();
            }
        }

        /// <summary>
        /// For four Photoshop settings folders under AppData, creates PSUserConfig.txt containing
        /// "WarnRunningScripts 0" when the folder exists but the file does not.
        /// </summary>
        public async Task<object> WritePsUserConfig(string empty) {

            //2018
            var path2018 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Adobe\Adobe Photoshop CC 2018\Adobe Photoshop CC 2018 Settings\";
            // Existing config files are never touched, so only a missing file gets this line;
            // exceptions are not caught and fault the task.
            if (Directory.Exists(path2018) && !File.Exists(path2018 + "PSUserConfig.txt"))
                File.AppendAllText(path2018 + "PSUserConfig.txt", "WarnRunningScripts 0");

            var path2019 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Adobe\Adobe Photoshop CC 2019\Adobe Photoshop CC 2019 Settings\";
            if (Directory.Exists(path2019) && !File.Exists(path2019 + "PSUserConfig.txt"))
                File.AppendAllText(path2019 + "PSUserConfig.txt", "WarnRunningScripts 0");

            var path2020 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Adobe\Adobe Photoshop 2020\Adobe Photoshop 2020 Settings\";
            if (Directory.Exists(path2020) && !File.Exists(path2020 + "PSUserConfig.txt"))
                File.AppendAllText(path2020 + "PSUserConfig.txt", "WarnRunningScripts 0");

            var path2021 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Adobe\Adobe Photoshop 2021\Adobe Photoshop 2021 Settings\";
            if (Directory.Exists(path2021) && !File.Exists(path2021 + "PSUserConfig.txt"))
                File.AppendAllText(path2021 + "PSUserConfig.txt", "WarnRunningScripts 0");

            // Always returns null, whichever folders were found.
            return null;
        }
    }
}
