/*
 * Detects the major version of the WebBrowser control by creating and disposing one and maps it to
 * an emulation value: 11 or above gives 11001, 10 gives 10001, 9 gives 9999, 8 gives 8888 and
 * anything lower gives 7000. The value is written as a DWORD under the current user's
 * FEATURE_BROWSER_EMULATION key for processName.exe. Any failure is printed and swallowed, so
 * callers get no signal that nothing was written.
 */
using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace syneTia
{
    [ComVisible(false)]
    public class BrowserVersionManager
    {
        public static void FixBrowserVersionForWebBrowserControl(string processName)
        {
            try
            {
                int ieVersion;
                // Creating a WebBrowser needs an STA thread; on any other thread it throws, and
                // the catch below ends the method without writing.
                using (var webBrowser = new WebBrowser())
                {
                    ieVersion = webBrowser.Version.Major;
                }
                int versionCode;
                if (ieVersion >= 11)
                {
                    versionCode = 11001;
                }
                else if (ieVersion == 10)
                {
                    versionCode = 10001;
                }
                else if (ieVersion == 9)
                {
                    versionCode = 9999;
                }
                else if (ieVersion == 8)
                {
                    versionCode = 8888;
                }
                else
                {
                    versionCode = 7000;
                }
                using (var key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION"))
                {
                    // The value is named after the executable, so processName must be given
                    // without ".exe". The key is created when it does not exist yet.
                    key?.SetValue(processName + ".exe", versionCode, RegistryValueKind.DWord);
                    key?.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }
    }
}
