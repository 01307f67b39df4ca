/*
 * Creates Windows shortcut (.lnk) files through the Windows Script Host COM object model, and
 * checks whether they exist. The desktop and Start Menu methods build the same path: the special
 * folder, a backslash, the shortcut name and ".lnk". An existence check therefore looks at exactly
 * the file the matching create call writes. Both create methods hand the path to one private
 * helper, which fills in the shortcut and saves it.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using IWshRuntimeLibrary;
using Environment = System.Environment;
using File = System.IO.File;

namespace syneTia
{
    ///<summary>
    ///桌面快捷方式管理器.
    ///</summary>
    [ComVisible(false)]
    public class ShortcutManager
    {
        public static bool CreateDesktopShortcut(string fileName, string shortcutName)
        {
            var pathLink = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\" + shortcutName + ".lnk";
            return CreateShortcut(fileName, shortcutName, pathLink);
        }

        public static bool DesktopShortcutExists(string shortcutName)
        {
            return File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\" + shortcutName + ".lnk");
        }

        public static bool CreateStartMenuShortcut(string fileName, string shortcutName)
        {
            var pathLink = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu) + "\\" + shortcutName + ".lnk";
            return CreateShortcut(fileName, shortcutName, pathLink);
        }

        public static bool StartMenuShortcutExists(string shortcutName)
        {
            return File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu) + "\\" + shortcutName + ".lnk");
        }

        /// <summary>
        /// The shortcut's working directory is the process's current directory at call time, not
        /// the target's folder. The shortcut name is reused as its description. The method returns
        /// true once Save completes, and failures surface as exceptions.
        /// </summary>
        private static bool CreateShortcut(string fileName, string shortcutName, string pathLink)
        {
            var shell = new WshShell();
            var shortcut = (IWshShortcut) shell.CreateShortcut(pathLink);
            shortcut.TargetPath = fileName;
            shortcut.WorkingDirectory = Environment.CurrentDirectory;
            shortcut.WindowStyle = 1;
            shortcut.Description = shortcutName;
            shortcut.Save();
            return true;
        }
    }
}
