/*
 * Supports single-instance startup and re-activates a window. IsRunning claims a named mutex to
 * tell whether another instance exists. GetRunningProcess finds another process with the same
 * name. The HandleRunningProcess overloads restore that instance's window and bring it to the
 * foreground, either through the process's main window handle or through a top-level window found
 * by title.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace syneTia
{
    // 程序运行处理器，管理后台任务，可以单例模式、激活最小化后台进程窗口。

    [ComVisible(false)]
    public class Processor
    {
        /// <summary>
        /// Holding the created mutex in a static field keeps the named handle open for the whole
        /// process, so other instances see it.
        /// </summary>
        private static Mutex _mutex;

        //单例
        public bool IsRunning(string productName)
        {
            // Returns true when a handle with that name was already open. When this call created
            // the mutex, it is kept for the life of the process, so later calls see it running.
            bool createdNew;
            Mutex mutex = new Mutex(false, productName, out createdNew);
            if (createdNew)
            {
                _mutex = mutex;
            }
            else
            {
                // Only this handle is closed; the mutex stays alive as long as the owning instance
                // holds its handle.
                mutex.Close();
            }
            return !createdNew;
        }


        /// <summary>
        ///     获取正在运行的实例，没有运行的实例返回null
        /// </summary>
        public static Process GetRunningProcess()
        {
            // Matching is by process name and excludes only the current process id, so any
            // unrelated program with the same name also counts.
            Process current = Process.GetCurrentProcess();
            return
                Process.GetProcessesByName(current.ProcessName)
                    .FirstOrDefault(process => process.Id != current.Id);
        }

        //激活窗口
        [DllImport("User32.dll ", EntryPoint = "FindWindowEx")]
        private static extern IntPtr FindWindowEx(IntPtr parent, IntPtr child, string strclass, string strname);

        [DllImport("user32.dll", EntryPoint = "ShowWindowAsync")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        public static void HandleRunningProcess(string windowTitle)
        {
            // A zero parent with a null class searches every top-level window for an exact title
            // match; if none is found, nothing happens.
            var windowHandle = FindWindowEx(IntPtr.Zero, IntPtr.Zero, null, windowTitle);
            if (windowHandle == IntPtr.Zero) return;
            //显示窗体
            ShowWindowAsync(windowHandle, 1);
            //设置为最上层窗口
            SetForegroundWindow(windowHandle);
        }


        /// <summary>
        /// MainWindowHandle is zero when the process has no visible main window, for example when
        /// it is hidden, so the window is then searched for by title.
        /// </summary>
        public static void HandleRunningProcess(Process process, string windowTitle)
        {
            if (process.MainWindowHandle == IntPtr.Zero)
            {
                var appHandle = FindWindowEx(IntPtr.Zero, IntPtr.Zero, null, windowTitle);
                if (appHandle != IntPtr.Zero)
                {
                    //显示窗体
                    ShowWindowAsync(appHandle, 1);
                    //设置为最上层窗口
                    SetForegroundWindow(appHandle);
                    return;
                }
            }
            else
            {
                //显示窗体
                ShowWindowAsync(process.MainWindowHandle, 1);
                //设置为最上层窗口
                SetForegroundWindow(process.MainWindowHandle);
            }
        }
    }
}
