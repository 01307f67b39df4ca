/*
 * Reads and writes whole text files, choosing an encoding from the file's leading bytes when the
 * caller gives none. GetTxtEncoding inspects the byte order mark, and GetStreamReader opens a
 * reader in the detected encoding. Reading a file, and writing back to an existing one, both
 * follow that detection. A missing file reads as an empty string, and a failed save returns false
 * rather than throwing.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;

namespace syneTia
{
    ///<summary>
    ///文件读写管理器.
    ///</summary>
    [ComVisible(false)]
    public class TxtFileReaderWriter
    {
        public static string GetStringFromFile(string fileName, bool compressFile = false, Encoding encoding = null)
        {
            if (!File.Exists(fileName))
            {
                return "";
            }

            var content = "";
            // 空文件无从判断编码，内容即为空
            var streamReader = encoding == null ? (new FileInfo(fileName).Length > 0 ? GetStreamReader(fileName) : null) : new StreamReader(fileName, encoding);
            if (streamReader != null)
            {
                // compressFile trims each line and joins the lines with no separator, so "  a \r\n
                // b " reads as "ab". Otherwise the whole text is read and only its outer
                // whitespace is trimmed.
                if (compressFile)
                {
                    string line;
                    while ((line = streamReader.ReadLine()) != null)
                    {
                        content += line.Trim();
                    }
                }
                else
                {
                    content = streamReader.ReadToEnd().Trim();
                }

                streamReader.Close();
                streamReader.Dispose();
            }

            return content;
        }

        /// <summary>
        /// Only the first two bytes are examined: EF BB means UTF-8, FE FF big-endian UTF-16, and
        /// FF FE little-endian UTF-16. Any other start is reported as Encoding.Default. An empty
        /// file throws, which is why the callers check the length first.
        /// </summary>
        public static Encoding GetTxtEncoding(string filename)
        {
            var encoding = Encoding.Default;
            var fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            var length = fs.Length;
            if (length <= 0)
            {
                fs.Dispose();
                throw new System.Exception("file length is zero, file encoding cannot be got...");
            }

            var binaryReader = new BinaryReader(fs);
            var head = binaryReader.ReadBytes(2);
            if (head[0] >= 0xef)
            {
                if (head[0] == 0xef && head[1] == 0xbb)
                {
                    encoding = Encoding.UTF8;
                }
                else if (head[0] == 0xfe && head[1] == 0xff)
                {
                    encoding = Encoding.BigEndianUnicode;
                }
                else if (head[0] == 0xff && head[1] == 0xfe)
                {
                    encoding = Encoding.Unicode;
                }
                else
                {
                    encoding = Encoding.Default;
                }
            }

            binaryReader.Close();
            binaryReader.Dispose();
            fs.Close();
            fs.Dispose();
            return encoding;
        }

        /// <summary>
        /// Opens a reader in whichever encoding GetTxtEncoding reports, with one branch for each
        /// encoding it can return.
        /// </summary>
        public static StreamReader GetStreamReader(string filename)
        {
            StreamReader sr = null;
            var encoding = GetTxtEncoding(filename);
            if (encoding.Equals(Encoding.Unicode))
            {
                sr = new StreamReader(filename, Encoding.Unicode);
            }
            else if (encoding.Equals(Encoding.BigEndianUnicode))
            {
                sr = new StreamReader(filename, Encoding.BigEndianUnicode);
            }
            else if (encoding.Equals(Encoding.UTF8))
            {
                sr = new StreamReader(filename, Encoding.UTF8);
            }
            else if (encoding.Equals(Encoding.Default))
            {
                sr = new StreamReader(filename, Encoding.Default);
            }

            return sr;
        }

        public static bool SaveStringToFile(string fileName, string content, Encoding encoding = null, bool append = false)
        {
            try
            {
                // With no encoding given, an existing non-empty file keeps its detected encoding,
                // so new text matches what is already there. New or empty files use
                // Encoding.Default.
                if (encoding == null && File.Exists(fileName) && new FileInfo(fileName).Length > 0)
                {
                    encoding = GetTxtEncoding(fileName);
                }

                using (var sw = new StreamWriter(fileName, append, encoding ?? Encoding.Default))
                {
                    sw.Write(content);
                    sw.Flush();
                    sw.Close();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
