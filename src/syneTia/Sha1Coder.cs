/*
 * Returns the SHA-1 hash as 40 uppercase hex characters without dashes, using Encoding.Default, so
 * results depend on the machine's default encoding.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace syneTia
{
    [ComVisible(false)]
    public class Sha1Coder
    {
        public static string Sha1(string s)
        {
            var bytes = Encoding.Default.GetBytes(s);
            var hash = SHA1.Create().ComputeHash(bytes);
            return BitConverter.ToString(hash).Replace("-", "");
        }
    }
}
