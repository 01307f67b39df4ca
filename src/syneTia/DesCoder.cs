using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace syneTia
{
    /// <summary>
    /// des 加密算法 公共类
    /// </summary>
    [ComVisible(false)]
    public class DesCoder
    {
        private static bool Encrypt(string text, string key, out string newtext)
        {
            try
            {
                byte[] bKey = Encoding.UTF8.GetBytes(key.Substring(0, 8));
                byte[] bIv = Keys;  
                byte[] bText = Encoding.UTF8.GetBytes(text);

                DESCryptoServiceProvider provider = new DESCryptoServiceProvider();

                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, provider.CreateEncryptor(bKey, bIv), CryptoStreamMode.Write);
                cStream.Write(bText, 0, bText.Length);         
                cStream.FlushFinalBlock();

                newtext = Convert.ToBase64String(mStream.ToArray());
                return true;
            }
            catch (Exception ex)
            {
                newtext = ex.Message;
                return false;
            }
        }

        /// <summary>
        ///  加密-固定key
        /// </summary>
        /// <param name="text"></param>
        /// <param name="newtext"></param>
        /// <returns></returns>
        public static bool Encrypt(string text, out string newtext)
        {
            return Encrypt(text, InnerKey, out newtext);
        }

        /// <summary>
        ///  加密
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string Encrypt(string text)
        {
            if (!Encrypt(text, out var enText))
            {
                return "";
            }
            return enText;
        }

        /// <summary>
        ///  加密 - 返回无等号字符串
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string EncryptNoEqualSign(string text)
        {
            return Encrypt(text).Replace("=", string.Empty);
        }

        /// <summary>
        /// Des解密
        /// </summary>
        /// <param name="text">待解密文本</param>
        /// <param name="newtext">解密后的文本</param>
        /// <param name="key">密钥</param>
        /// <returns></returns>
        public static bool Decrypt(string text, string key, out string newtext)
        {
            try
            {
                byte[] bKey = Encoding.UTF8.GetBytes(key.Substring(0, 8));
                byte[] bIv = Keys;
                byte[] bText = Convert.FromBase64String(text);

                DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, provider.CreateDecryptor(bKey, bIv), CryptoStreamMode.Write);
                cStream.Write(bText, 0, bText.Length);
                cStream.FlushFinalBlock();
                newtext = Encoding.UTF8.GetString(mStream.ToArray());
                return true;
            }
            catch (Exception ex)
            {
                newtext = ex.Message;
                return false;
            }
        }

        /// <summary>
        ///  解密
        /// </summary>
        /// <param name="text"></param>
        /// <param name="newtext"></param>
        /// <returns></returns>
        public static bool Decrypt(string text, out string newtext)
        {
            return Decrypt(text, InnerKey, out newtext);
        }

        /// <summary>
        ///  解密 - 固定key
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string Decrypt(string text)
        {
            if (!Decrypt(text, out var enText))
            {
                return "";
            }
            return enText;
        }

        private static readonly byte[] Keys = { 0, 0, 0, 0, 0, 0, 0, 0 };

        private static readonly string InnerKey = Md5Coder.Md5("KEY_SEED_PLACEHOLDER");
    }
}
