/*
 * Builds a zip archive in memory from the listed files and returns its bytes. Entry names pass
 * through MyNameTransform, set inside the update. Blank or missing paths are skipped, so an empty
 * list gives an archive with no entries.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using ICSharpCode.SharpZipLib.Zip;

namespace syneTia
{
    //压缩助手
    [ComVisible(false)]
    public class MyCompresser
    {
        public byte[] CompressZipBuffer(List<string> fileNames)
        {
            byte[] buffer;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (ZipFile zipFile = ZipFile.Create(memoryStream))
                {
                    zipFile.BeginUpdate();
                    zipFile.NameTransform = new MyNameTransform();
                    foreach (var fileName in fileNames)
                    {
                        if (!string.IsNullOrWhiteSpace(fileName) &&File.Exists(fileName))
                            zipFile.Add(fileName);
                    }
                    zipFile.CommitUpdate();
                    // The stream is copied only after CommitUpdate has written the archive;
                    // Position is reset because writing left it at the end.
                    buffer = new byte[memoryStream.Length];
                    memoryStream.Position = 0;
                    memoryStream.Read(buffer, 0, buffer.Length);
                   
                }
                memoryStream.Close();
            }
            return buffer;
        }
    }
}
