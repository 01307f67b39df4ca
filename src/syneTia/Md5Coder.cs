/*
 * MD5-hashes a string's Encoding.Default bytes, so non-ASCII text hashes by that encoding's bytes.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace syneTia
{
    [ComVisible(false)]
    public class Md5Coder
    {
        public static string Md5(string s)
        {
            // Same encoding and format as Sha1Coder: 32 uppercase hex characters.
            var bytes = Encoding.Default.GetBytes(s);
            var hash = MD5.Create().ComputeHash(bytes);
            // Removing BitConverter's dashes turns "0A-1B" into "0A1B".
            return BitConverter.ToString(hash).Replace("-", "");
        }
    }
}
