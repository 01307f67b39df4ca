/*
 * Reads and edits the values under the Windows Fonts registry key in HKEY_LOCAL_MACHINE, where
 * each value name identifies a font and its data holds the font file name. The two readers walk
 * every value of that key into either a keyed dictionary or an ordered list of key/value items,
 * while the writers add or remove one value per call. Every method opens the key afresh and closes
 * it before returning, so no registry handle is kept between calls. A missing Fonts key always
 * surfaces as an exception, whereas a failed set or delete is reported as false.
 */
using System;
using Microsoft.Win32;

namespace selvoRix
{
    /// <summary>
    /// Font register reader and writer
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class FontRegisterReaderWriter
    {
        #region Constant Strings

        /// <summary>
        /// the font register key name
        /// </summary>
        private const string FontsKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts";

        #endregion

        #region Static Method

        /// <summary>
        /// get the font register key list
        /// </summary>
        /// <returns>a dictionary stores the current user registered keys</returns>
        public static FontRegisterDic GetFontRegisterDic()
        {
            
            var fontRegisterDic = new FontRegisterDic();
            using (var hklm = Registry.LocalMachine)
            {
                using (var fonts = hklm.OpenSubKey(FontsKey))
                {
                    if (fonts == null)
                    {
                        throw new Exception("Font register key cannot be found...");
                    }
                    foreach (var valueName in fonts.GetValueNames())
                    {
                        // Registry value names under one key are unique, so this guard only fires
                        // if the dictionary's key comparison treats two distinct names as equal;
                        // the whole read then aborts instead of dropping one entry.
                        if (fontRegisterDic.ContainsKey(valueName))
                        {
                            throw new Exception(string.Format("Font register key: {0} exists...", valueName));
                        }

                        // Data of any registry type is flattened to its ToString text, so callers
                        // always receive string values.
                        var value = fonts.GetValue(valueName).ToString();
                        fontRegisterDic.Add(valueName, new FontRegisterItem { Key = valueName, Value = value });
                    }

                    fonts.Close();
                }

                hklm.Close();
            }

            return fontRegisterDic;
        }


        /// <summary>
        /// Same enumeration as GetFontRegisterDic but keeps registry order in a list; the list's
        /// own ContainsKey check applies the same abort-on-duplicate rule.
        /// </summary>
        public static FontRegisterList GetFontRegisterList()
        {

            var fontRegisterList = new FontRegisterList();
            using (var hklm = Registry.LocalMachine)
            {
                using (var fonts = hklm.OpenSubKey(FontsKey))
                {
                    if (fonts == null)
                    {
                        throw new Exception("Font register key cannot be found...");
                    }
                    foreach (var valueName in fonts.GetValueNames())
                    {
                        if (fontRegisterList.ContainsKey(valueName))
                        {
                            throw new Exception(string.Format("Font register key: {0} exists...", valueName));
                        }

                        var value = fonts.GetValue(valueName).ToString();
                        fontRegisterList.Add(new FontRegisterItem { Key = valueName, Value = value });
                    }

                    fonts.Close();
                }

                hklm.Close();
            }

            return fontRegisterList;
        }

        
        /// <summary>
        /// Add font register item
        /// </summary>
        /// <param name="fontKeyName">font key name</param>
        /// <param name="fontFileName">font name</param>
        public static bool AddFontRegister(string fontKeyName, string fontFileName)
        {
            bool result;
            using (var hklm = Registry.LocalMachine)
            {
                // The second argument opens the key writable; without it SetValue below fails and
                // the method just returns false.
                using (var fonts = hklm.OpenSubKey(FontsKey, true))
                {
                    if (fonts == null)
                    {
                        throw new Exception("Font register key cannot be found...");
                    }

                    try
                    {
                        // The " (TrueType)" suffix is appended here, so a call with "Foo" and
                        // "foo.ttf" creates the value "Foo (TrueType)" holding "foo.ttf"; an
                        // existing value of that name is overwritten.
                        fonts.SetValue(fontKeyName + " (TrueType)", fontFileName);
                        result = true;
                    }
                    catch (Exception)
                    {
                        // Any write error, such as lacking rights on HKEY_LOCAL_MACHINE, is
                        // swallowed and reported only as false.
                        result = false;
                    }

                    fonts.Close();
                }

                hklm.Close();
            }

            return result;
        }

        /// <summary>
        /// delete the font register item
        /// </summary>
        /// <param name="keyName">the key name to delete</param>
        /// <returns>if delete successfully</returns>
        public static bool DeleteFontRegister(string keyName)
        {
            // Blank or whitespace names are rejected before the registry is touched.
            if (string.IsNullOrWhiteSpace(keyName))
            {
                throw new ArgumentNullException("keyName");
            }

            bool result;
            using (var hklm = Registry.LocalMachine)
            {
                using (var fonts = hklm.OpenSubKey(FontsKey, true))
                {
                    if (fonts == null)
                    {
                        throw new Exception("Font register key cannot be found...");
                    }

                    try
                    {
                        // No suffix is added on delete, so undoing AddFontRegister("Foo", ...)
                        // needs the full name "Foo (TrueType)".
                        fonts.DeleteValue(keyName);
                        result = true;
                    }
                    catch (Exception)
                    {
                        // A name not present under the key also ends up here, so the caller cannot
                        // tell it apart from a permission failure.
                        result = false;
                    }

                    fonts.Close();
                }

                hklm.Close();
            }

            return result;
        }


        #endregion
    }
}
