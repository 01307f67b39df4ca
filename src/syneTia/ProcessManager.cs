/*
 * Looks up running processes by name and finds a process's executable path. The path comes from
 * the process's main module or, if that throws, from a WMI query. Lookup failures give null or an
 * empty string rather than an exception.
 */
using System;
using System.Diagnostics;
using System.Management;
using System.Runtime.InteropServices;

using syneTia;


namespace syneTia
{
    //进程管理器，关闭进程，获取进程，获取进程的完整路径，

    [ComVisible(false)]
    public class ProcessManager
    {
        /// <summary>
        /// 获取指定名称的进程，没有就返回null
        /// </summary>
        public static Process GetProcessByName(string processName)
        {
            try
            {
                Process[] arrayProcess = Process.GetProcessesByName(processName);
                // Only the first match is returned, so with several same-named processes the
                // choice is arbitrary.
                return arrayProcess.Length > 0 ? arrayProcess[0] : null;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        public static string GetProcessExecutablePath(Process process)
        {
            string executablePath = "";
            try
            {
                // Reading MainModule can throw, for example when access to another process is
                // denied, which sends control to the WMI fallback.
                executablePath = process.MainModule.FileName;
                // module.FileName is the executable path
            }
            catch (Exception)
            {
                // A WMI query for the same process id gives a second way to read the path;
                // exceptions thrown here propagate to the caller.
                using (var query = new ManagementObjectSearcher(string.Format("SELECT ExecutablePath FROM Win32_Process WHERE ProcessId = {0}",
                    process.Id)))
                using (var results = query.Get())
                {
                    foreach (var mo in results)
                    {
                        executablePath = mo["ExecutablePath"] as string;
                        // Rows with an empty path are skipped, so the loop continues in the hope
                        // that a later row has a usable value.
                        if(! string.IsNullOrWhiteSpace(executablePath))
                            break;
                    }
                }
            }
            return executablePath;
        }


        public static string GetProcessExecutablePath(string processName)
        {
            try
            {
                var process = GetProcessByName(processName);
                // Exceptions from the WMI fallback are caught here and turned into an empty
                // string.
                return process == null ? "" : GetProcessExecutablePath(process);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return "";
            }
        }
    }


}
