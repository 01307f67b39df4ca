/*
 * Percent-encodes every UTF-8 byte of a string, letters and digits included.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace syneTia
{
    //url编码
    [ComVisible(false)]
    public class MyUrlEncoder
    {
        /// <summary>
        /// Url编码
        /// </summary>
        public static string UrlEncode(string url)
        {
            StringBuilder strBuilder = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(url))
            {
                // Hex is lowercase and padded to two digits, so "A" gives "%41" and "é" gives
                // "%c3%a9".
                strBuilder.Append(@"%" + Convert.ToString(b, 16).PadLeft(2, '0'));
            }
            return strBuilder.ToString();
        }
    }
}
