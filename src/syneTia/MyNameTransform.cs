using System.IO;
using System.Runtime.InteropServices;
using ICSharpCode.SharpZipLib.Core;

namespace syneTia
{
    /// <summary>
    /// Stores each file under its own name at the root of the zip, without its folders.
    /// </summary>
    [ComVisible(false)]
    public class MyNameTransform : INameTransform
    {
        public string TransformFile(string name)
        {
            return Path.GetFileName(name);
        }

        public string TransformDirectory(string name)
        {
            return Path.GetFileName(name.TrimEnd('/', '\\')) + "/";
        }
    }
}
