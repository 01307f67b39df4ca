using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace syneTia
{
    // 通用文件压缩解压类
    /// <summary>
    /// 通用文件压缩解压类
    /// </summary>
    [ComVisible(false)]
    public class FileCompression
    {
        /// <summary>
        /// 压缩多个文件（压完后删除）
        /// </summary>
        /// <param name="fileNames">文件列表</param>
        /// <param name="gzipFileName">压缩完成的包名</param>
        /// <param name="compressionLevel">压缩等级</param>
        /// <param name="sleepTimer">压缩后的延迟时间</param>
        public static void Compress(List<FileInfo> fileNames, string gzipFileName, int compressionLevel, int sleepTimer)
        {
            using (ZipOutputStream zipOutput = new ZipOutputStream(File.Create(gzipFileName)))
            {
                try
                {
                    zipOutput.SetLevel(compressionLevel);
                    foreach (FileInfo fileinfo in fileNames)
                    {
                        FileStream zipFileStream;
                        try
                        {
                            zipFileStream = fileinfo.OpenRead();
                        }
                        catch
                        {
                            continue;
                        }
                        byte[] buffer = new byte[2048];
                        int size = 2048;
                        ZipEntry entry = new ZipEntry(Path.GetFileName(fileinfo.Name))
                        {
                            DateTime = fileinfo.CreationTime > fileinfo.LastWriteTime ? fileinfo.LastWriteTime : fileinfo.CreationTime
                        };

                        using (zipFileStream)
                        {
                            zipOutput.PutNextEntry(entry);

                            while (true)
                            {
                                size = zipFileStream.Read(buffer, 0, size);

                                if (size <= 0)
                                {
                                    break;
                                }
                                zipOutput.Write(buffer, 0, size);
                            }
                            zipFileStream.Close();
                        }
                        fileinfo.Delete();
                        Thread.Sleep(sleepTimer);  //暂停 sleepTimer 毫秒
                    }
                }
                finally
                {
                    zipOutput.Flush();
                    zipOutput.Finish();
                    zipOutput.Close();
                }
            }
        }

        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="gzipFile">压缩的包</param>
        /// <param name="targetPath">解压后存放文件的目录</param>
        public static void Decompress(string gzipFile, string targetPath)
        {
            if (!Directory.Exists(targetPath))
            {
                Directory.CreateDirectory(targetPath);
            }
            if (targetPath.ToCharArray()[targetPath.Length - 1] != '\\')
            {
                targetPath += "\\";
            }

            byte[] data = new byte[2048];

            using (ZipInputStream s = new ZipInputStream(File.OpenRead(gzipFile)))
            {
                ZipEntry entry;
                while ((entry = s.GetNextEntry()) != null)
                {
                    // 只解压到目标目录之内，跳过含 ".." 等跳出目录的条目
                    var entryPath = Path.GetFullPath(targetPath + entry.Name);
                    if (!entryPath.StartsWith(Path.GetFullPath(targetPath)))
                    {
                        continue;
                    }
                    if (entry.IsDirectory)
                    {
                        if (!Directory.Exists(entryPath))
                        {
                            Directory.CreateDirectory(entryPath);
                        }
                        continue;
                    }
                    if (entry.Name != string.Empty)
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(entryPath));
                        using (FileStream streamWriter = File.Create(entryPath))
                        {
                            while (true)
                            {
                                var dataByte = s.Read(data, 0, data.Length);
                                if (dataByte > 0)
                                {
                                    streamWriter.Write(data, 0, dataByte);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            streamWriter.Close();
                        }
                    }
                }
                s.Close();
            }
        }
    }
}
