/*
 * Keeps font register items in insertion order and searches them linearly. Keys compare
 * case-sensitively; values compare case-insensitively by upper-casing both sides.
 */
using System.Collections.Generic;
using System.Linq;

namespace selvoRix
{
    /// <summary>
    /// Font register list
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class FontRegisterList : List<FontRegisterItem>
    {
        public bool ContainsKey(string key)
        {
            return this.Any(fontRegisterItem => fontRegisterItem.Key.Equals(key));
        }

        public bool ContainsValue(string value)
        {
            // Upper-casing uses the current culture, so "arial.ttf" matches a stored "ARIAL.TTF".
            return this.Any(fontRegisterItem => fontRegisterItem.Value.ToUpper() == value.ToUpper());
        }

        public string GetKeyByValue(string value)
        {
            var item =  this.FirstOrDefault(fontRegisterItem => fontRegisterItem.Value.ToUpper() == value.ToUpper());
            if (item != null)
            {
                return item.Key;
            }

            // No match returns an empty string, not null.
            return "";
        }

    }
}
