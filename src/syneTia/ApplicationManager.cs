using System;
using System.IO;
using System.Runtime.InteropServices;

namespace syneTia
{
    [ComVisible(false)]
    public class ApplicationManager
    {
        /// <summary>
        /// The program's data folder under the user's application data, ending in a separator;
        /// it is made when missing.
        /// </summary>
        public static string ApplicationDataPath
        {
            get
            {
                var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "garraTec") + Path.DirectorySeparatorChar;
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
