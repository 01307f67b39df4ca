using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace syneTia
{
    /// <summary>
    /// 类型转换器
    /// </summary>
    [ComVisible(false)]
    public class DataTypeConverter
    {
        /// <summary>
        /// Returns a byte array from a base64-encoded string.
        /// </summary>
        /// <param name="s">A base64-encoded string</param>
        /// <returns>Returns a byte array</returns>
        public static byte[] Base64String2Bytes(string s)
        {
            return Convert.FromBase64String(s);
        }


        /// <summary>
        /// Converts a base64 encoded string to a Stream.
        /// </summary>
        /// <param name = "s">base64 encoded string.</param>
        /// <returns>A Stream object.</returns>
        public static Stream Base64String2Stream(string s)
        {
            return new MemoryStream(Convert.FromBase64String(s));
        }


        /// <summary>
        /// 将一个文件的内容进行Base64编码
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns>采用Base64编码返回文件的内容</returns>
        public static string File2Base64String(string fileName)
        {
            return Convert.ToBase64String(File2Bytes(fileName));
        }


        /// <summary>
        /// 将图片对象转换为Base64位字符串
        /// </summary>
        /// <param name="image">System.Drawing.Image</param>
        /// <param name="imageFormat">System.Drawing.Imaging.ImageFormat</param>
        /// <returns>字符串</returns>
        public static string Image2Base64String(Image image, ImageFormat imageFormat = null)
        {
            if (image == null) return "";

            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    image.Save(ms, imageFormat ?? image.RawFormat);
                    byte[] arr = ms.ToArray();
                    string base64 = Convert.ToBase64String(arr);
                    ms.Close();
                    return base64;
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"{ex.Message}", ex);
            }
        }


        /// <summary>
        ///将Base64字符串转换为图片对象.
        /// </summary>
        /// <param name="s">Base64字符串</param>
        /// <returns>System.Drawing.Image</returns>
        public static Image Base64String2Image(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return null;

            try
            {
                // 图片使用期间须保持其流打开，故不关闭 ms
                MemoryStream ms = new MemoryStream(Convert.FromBase64String(s));
                return Image.FromStream(ms, true);
            }
            catch (Exception ex)
            {
                throw new Exception($"{ex.Message}", ex);
            }
        }

        /// <summary>
        /// 字节数组转图片对象
        /// </summary>
        /// <param name="bytes">byte[]</param>
        /// <returns></returns>
        public static Image Bytes2Image(byte[] bytes)
        {
            if (bytes == null) throw new ArgumentNullException(nameof(bytes));

            try
            {
                // 图片使用期间须保持其流打开，故不关闭 ms
                MemoryStream ms = new MemoryStream(bytes);
                return new Bitmap(ms);
            }
            catch (Exception ex)
            {
                throw new Exception($"{ex.Message}", ex);
            }
        }

        /// <summary>
        /// 将图像转换为字节数组
        /// </summary>
        /// <param name="image">Image</param>
        /// <param name="imageFormat">ImageFormat</param>
        /// <returns>byte array</returns>
        public static byte[] Image2Bytes(Image image, ImageFormat imageFormat)
        {
            if (image == null) throw new ArgumentNullException(nameof(image));

            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    image.Save(ms, imageFormat);
                    var bytes = ms.ToArray();
                    ms.Close();

                    return bytes;
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"{ex.Message}", ex);
            }
        }

        /// <summary>
        /// 将图像转换为Png格式的字节数组
        /// </summary>
        /// <param name="image">Image</param>
        /// <returns>byte array</returns>
        public static byte[] Image2Bytes(Image image)
        {
            return Image2Bytes(image, ImageFormat.Png);
        }

        /// <summary>
        /// 将文件转读取成字节流
        /// </summary>
        /// <param name="fileName">文件</param>
        /// <returns>byte[]</returns>
        public static byte[] File2Bytes(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName) || !File.Exists(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            byte[] bytes;
            try
            {
                using (FileStream stream = File.OpenRead(fileName))
                {
                    bytes = new byte[stream.Length];
                    stream.Read(bytes, 0, bytes.Length);
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"{ex.Message}", ex);
            }

            return bytes;
        }

        /// <summary>
        /// 将字节流写入文件
        /// </summary>
        /// <param name="buffer">byte[]</param>
        /// <param name="fileName">文件名</param>
        /// <returns>创建成功或更新成功</returns>
        public static bool Bytes2File(byte[] buffer, string fileName)
        {
            if (buffer == null || buffer.Length == 0)
            {
                throw new ArgumentNullException(nameof(buffer));
            }

            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            try
            {
                string dir = Path.GetDirectoryName(fileName);
                if (string.IsNullOrWhiteSpace(dir))
                {
                    return false;
                }

                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                using (System.IO.FileStream fs = File.Create(fileName))
                {
                    fs.Write(buffer, 0, buffer.Length);
                    fs.Flush();
                    fs.Close();
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception($"{ex.Message}", ex);
            }
        }

        /// <summary>
        /// 将文件转换为MemoryStream
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns>内存流</returns>
        public static MemoryStream File2MemoryStream(string fileName)
        {
            if (!File.Exists(fileName)) return null;

            using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                byte[] bytes = new byte[file.Length];
                file.Read(bytes, 0, bytes.Length);
                file.Close();

                return new MemoryStream(bytes);
            }
        }

        /// <summary>
        /// 将数组转化为字符串,比如（1,2,3,4,5）->"1,2,3,4,5"
        /// </summary>
        /// <typeparam name="T">数组类型</typeparam>
        /// <param name="dataList">数组</param>
        /// <param name="splitChar">分割符</param>
        /// <returns>字符串</returns>
        public static string DataList2String<T>(List<T> dataList, char splitChar=',')
        {
            if (dataList.Count == 0) return "";
            StringBuilder sb = new StringBuilder();
            foreach (T data in dataList)
            {
                sb.Append(data).Append(splitChar);
            }
            return sb.ToString(0, sb.Length - 1);
        }

        /// <summary>
        /// 将数组转化为字符串,比如（1,2,3,4,5）->"1&2&3&4&5"
        /// </summary>
        /// <typeparam name="T">数组类型</typeparam>
        /// <param name="dataList">数组</param>
        /// <param name="splitString">分割符</param>
        /// <returns>字符串</returns>
        public static string DataList2String<T>(List<T> dataList, string splitString)
        {
            if (dataList.Count == 0) return "";
            string ret = dataList[0].ToString();
            for (var i = 1; i < dataList.Count; i++)
            {
                ret = ret + splitString + dataList[i];
            }
            return ret;
        }

        /// <summary>
        /// 将流转化为字符串
        /// </summary>
        /// <param name="stream">Stream</param>
        /// <returns>string</returns>
        public static string Stream2String(Stream stream)
        {
            if (stream == null || stream.Length == 0)
            {
                return "";
            }
            else
            {
                byte[] streamBytes = new byte[stream.Length];
                stream.Read(streamBytes, 0, streamBytes.Length);

                return Encoding.UTF8.GetString(streamBytes);
            }
        }

        /// <summary>
        /// 将流转化为字符串
        /// </summary>
        /// <param name="stream">MemoryStream</param>
        /// <param name="encoding">编码对象</param>
        /// <returns>string</returns>
        public static string Stream2String(MemoryStream stream, Encoding encoding)
        {
            if (stream == null || stream.Length == 0)
            {
                return "";
            }
            try
            {
                byte[] streamBytes = stream.ToArray();

                return encoding.GetString(streamBytes);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 将流转化为字符数组
        /// </summary>
        /// <param name="stream">Stream</param>
        /// <returns>byte[]</returns>
        public static byte[] Stream2Bytes(Stream stream)
        {
            stream.Seek(0, SeekOrigin.Begin);
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, bytes.Length);

            // 设置当前流的位置为流的开始
            stream.Seek(0, SeekOrigin.Begin);

            return bytes;
        }

        /// <summary>
        /// 将字符数组转化为流
        /// </summary>
        /// <param name="bytes">byte[]</param>
        /// <returns>Stream</returns>
        public static Stream Bytes2Stream(byte[] bytes)
        {
            return new MemoryStream(bytes);
        }

        /// <summary>
        /// 将流转化为文件
        /// </summary>
        /// <param name="stream">Stream</param>
        /// <param name="fileName">文件</param>
        /// <returns>string</returns>
        public static string Stream2File(Stream stream, string fileName)
        {
            try
            {
                byte[] bytes = Stream2Bytes(stream);

                using (FileStream outputStream = new FileStream(fileName, FileMode.Create))
                {
                    using (BinaryWriter writer = new BinaryWriter(outputStream))
                    {
                        writer.Write(bytes);
                        writer.Close();
                    }
                    outputStream.Close();
                }
                return "";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
    }
}
