/*
 * Splits a string into consecutive pieces of at most a given length.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace syneTia
{
    ///<summary>
    ///字符串处理的一些扩展方法.
    ///</summary>
    [ComVisible(false)]
    public class StringManager
    {
        public static IEnumerable<string> SplitByLength(string str, int maxLength)
        {
            // Pieces are yielded lazily, so "abcde" with maxLength 2 gives "ab", "cd" and "e".
            for (var index = 0; index < str.Length; index += maxLength)
            {
                yield return str.Substring(index, System.Math.Min(maxLength, str.Length - index));
            }
        }
    }
}
