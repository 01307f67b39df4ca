using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace syneTia
{
    /// <summary>
    /// 执行命令行
    /// </summary>
    [ComVisible(false)]
    public static class CmdExecuter
    {
        /// <summary>
        /// 执行命令
        /// </summary>
        public delegate void RunCmdScriptHandler(StreamReader streamReader);

        /// <summary>
        /// 执行命令行。如RunCmdScript("c:/windows/system32/cmd.exe","dir");
        /// </summary>
        /// <param name="cmdName">cmd 程序完整路径</param>
        /// <param name="param">输入CMD命令的参数</param>
        /// <returns>返回cmd命令输出的StreamReader对象</returns>
        public static StreamReader RunCmdScript(string cmdName, string param)
        {
            try
            {
                var start = new ProcessStartInfo
                {
                    FileName = cmdName,
                    Arguments = param,
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                };

                StreamReader reader = null;
                using (var process = Process.Start(start))
                {
                    if (process != null)
                    {
                        // 先读完输出与错误输出再等待退出，输出多时程序不会因管道写满而挂起
                        process.BeginErrorReadLine();
                        var output = process.StandardOutput;
                        reader = new StreamReader(new MemoryStream(output.CurrentEncoding.GetBytes(output.ReadToEnd())), output.CurrentEncoding);
                        process.WaitForExit();
                        process.Close();
                    }
                }

                return reader;
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// 执行命令行。如runCmd("c:/windows/system32/cmd.exe","dir");
        /// </summary>
        /// <param name="cmdName">cmd 程序完整路径</param>
        /// <param name="param">输入CMD命令的参数</param>
        /// <returns>返回cmd命令输出的字符串</returns>
        public static string RunCmd(string cmdName, string param)
        {
            try
            {
                var start = new ProcessStartInfo
                {
                    FileName = cmdName,
                    Arguments = param,
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                };

                var retStr = "";
                using (var process = Process.Start(start))
                {
                    if (process != null)
                    {
                        process.BeginErrorReadLine();
                        retStr = process.StandardOutput.ReadToEnd();
                        process.WaitForExit();
                        process.Close();
                    }
                }

                return retStr;
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// 打开文件所在目录
        /// </summary>
        /// <param name="fileName"></param>
        public static void OpenPathAndSelectFile(string fileName)
        {
            // 打开文本内容所在的文件
            try
            {
                var start = new ProcessStartInfo("Explorer.exe", "/select," + fileName);

                Process.Start(start);
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="fileName"></param>
        public static void OpenFile(string fileName)
        {
            //打开文本内容所在的文件
            try
            {
                var start = new ProcessStartInfo("Explorer.exe", fileName ?? "");

                Process.Start(start);
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// 执行命令行。如RunCmdScriptAsync("c:/windows/system32/cmd.exe","dir");
        /// </summary>
        /// <param name="cmdName">cmd 程序完整路径</param>
        /// <param name="param">输入CMD命令的参数</param>
        /// <param name="handler">接收cmd命令输出的StreamReader对象</param>
        public static void RunCmdScriptAsync(string cmdName, string param, RunCmdScriptHandler handler)
        {
            var backWorker = new System.ComponentModel.BackgroundWorker();

            backWorker.DoWork += (work, ee) => { ee.Result = RunCmdScript(cmdName, param); };

            backWorker.RunWorkerCompleted += (work, ee) =>
            {
                if (ee.Error != null || ee.Result == null || ee.Result.GetType() != typeof(StreamReader))
                {
                    handler?.Invoke(null);
                }
                else
                {
                    handler?.Invoke((StreamReader) ee.Result);
                }
            };
            
            backWorker.RunWorkerAsync();
        }
    }
}
