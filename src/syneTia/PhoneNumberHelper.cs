/*
 * Normalizes a phone number to the international form: a leading space becomes "+",
 * MyRegex.IsTelAd validates it, and an empty string means rejected.
 */
using System.Runtime.InteropServices;
using syneTia;

namespace syneTia
{
    [ComVisible(false)]
    public static class PhoneNumberHelper
    {
        /// <summary>
        /// 换算成国际通行的号码格式，返回非空则正确
        /// </summary>
        public static string GlobalPhoneNumberParse(string phoneNumber)
        {
            var result = phoneNumber;
            if (result.StartsWith(" "))
                result = "+" + result.Trim();

            if (!MyRegex.IsTelAd(result))
                return "";
            // A "+86" prefix is stripped, so "+8613800000000" returns "13800000000"; other
            // prefixes are kept.
            if (result.StartsWith("+86"))
                result = result.Substring(3);
            return result;
        }
    }
}
