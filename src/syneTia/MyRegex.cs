using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace syneTia
{
    [ComVisible(false)]
    public class MyRegex
    {
        /// <summary>
        /// A phone number: "+" with a country code and the number (7 to 15 digits in all), or the
        /// national form, an 11-digit mobile number or a landline with its area code.
        /// </summary>
        public static bool IsTelAd(string s)
        {
            return !string.IsNullOrEmpty(s) && Regex.IsMatch(s, @"^(\+[1-9]\d{6,14}|1[3-9]\d{9}|0\d{2,3}-?\d{7,8})$");
        }
    }
}
