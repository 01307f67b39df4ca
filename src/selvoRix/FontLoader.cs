using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace selvoRix
{
    /// <summary>
    /// 字体加载
    /// </summary>
    [ComVisible(false)]
    public static class FontLoader
    {
        // A font refers to the family of its private collection, so each collection is kept for
        // as long as the font made from it is alive, and released with it.
        private static readonly ConditionalWeakTable<System.Drawing.Font, PrivateFontCollection> FontCollections = new ConditionalWeakTable<System.Drawing.Font, PrivateFontCollection>();

        private static System.Drawing.Font KeepCollection(System.Drawing.Font font, PrivateFontCollection privateFontCollection)
        {
            FontCollections.Add(font, privateFontCollection);
            return font;
        }

        /// <summary>
        /// 获取嵌入式字体对象
        /// </summary>
        /// <param name="fontFileRes">字体文件资源</param>
        /// <param name="emSize">字体大小  1 pt 等于 4/3 px</param>
        /// <param name="unit">单位</param>
        /// <returns>返回相应的字体对象</returns>
        public static System.Drawing.Font GetResoruceFont(byte[] fontFileRes, float emSize, GraphicsUnit unit = GraphicsUnit.Point)
        {
            // Every failure, including the empty-input check below, is turned into a null return
            // after printing to the console.
            try
            {
                if (fontFileRes == null || fontFileRes.Length == 0)
                {
                    throw new ArgumentNullException("fontFileRes");
                }

                //将字体资源加载到内存中
                IntPtr fontMemPointer = System.Runtime.InteropServices.Marshal.AllocHGlobal(fontFileRes.Length);
                // Unmanaged memory is used because AddMemoryFont takes a pointer to a font image.
                // The collection copies the font, so the block is freed once it is added.
                System.Runtime.InteropServices.Marshal.Copy(fontFileRes, 0, fontMemPointer, fontFileRes.Length);

                System.Drawing.Text.PrivateFontCollection privateFontCollection = new System.Drawing.Text.PrivateFontCollection();
                // Only the first family in the collection is used, even if the data holds
                // several faces.
                try
                {
                    privateFontCollection.AddMemoryFont(fontMemPointer, fontFileRes.Length);
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(fontMemPointer);
                }
                return KeepCollection(new System.Drawing.Font(privateFontCollection.Families[0], emSize, FontStyle.Regular, unit), privateFontCollection);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);

                return null;
            }
        }


        /// <summary>
        /// 根据资源字体获取系统可用字体
        /// </summary>
        /// <param name="resource">资源句柄</param>
        /// <param name="resourceLength">资源长度</param>
        /// <param name="emSize">字体大小</param>
        /// <returns>可用的系统字体</returns>
        public static System.Drawing.Font GetResourceFont(object resource, int resourceLength, float emSize)
        {
            // The handle is pinned so the garbage collector cannot move the buffer while GDI+
            // reads it, and freed once the collection has copied the font.
            var fontResource = GCHandle.Alloc(resource, GCHandleType.Pinned);
            var fontMemPointer = fontResource.AddrOfPinnedObject();
            PrivateFontCollection privateFonts = new PrivateFontCollection();
            // resourceLength must not exceed the pinned object's byte size.
            try
            {
                privateFonts.AddMemoryFont(fontMemPointer, resourceLength);
            }
            finally
            {
                fontResource.Free();
            }

            return KeepCollection(new System.Drawing.Font(privateFonts.Families[0], emSize), privateFonts);
        }


        /// <summary>
        /// 根据指定文件路径获取字体对象
        /// </summary>
        /// <param name="fontFileName">字体文件名</param>
        /// <param name="emSize">字体大小</param>
        /// <returns></returns>
        public static System.Drawing.Font GetFileFont(string fontFileName, float emSize)
        {
            // A missing file is reported as ArgumentNullException, the same as an empty name.
            if (string.IsNullOrWhiteSpace(fontFileName) || !File.Exists(fontFileName))
            {
                throw new ArgumentNullException("fontFileName");
            }

            PrivateFontCollection privateFonts = new PrivateFontCollection();
            privateFonts.AddFontFile(fontFileName);
            return KeepCollection(new System.Drawing.Font(privateFonts.Families[0], emSize, FontStyle.Regular), privateFonts);

        }




        /// <summary>
        /// 根据字体文件读取系统字库
        /// </summary>
        /// <param name="fileName">文件名文件名需要使用windows格式</param>
        /// <param name="emSize">字体大小 默认值：22pt</param>
        /// <param name="graphicsUnit">大小单位 默认值：point</param>
        /// <returns>返回字体对象</returns>
        public static System.Drawing.Font GetFontByFile(string fileName, float emSize = 22, GraphicsUnit graphicsUnit = GraphicsUnit.Point)
        {
            try
            {
                //字体风格
                var fontStyle = FontStyle.Regular;
                // The OS/2 flags are read first to choose the style, because the collection added
                // below always reports the family with its default style.
                using (FontReader fontReader = new FontReader(fileName))
                {
                    var os2Table = fontReader.GetFontTable(new List<string>() { "OS/2" }).Os2Table;
                    var fsSelection = os2Table.fsSelection;
                    // fsSelection bits: 0 is italic, 5 is bold, 6 is regular. For example, 0x21
                    // gives Bold | Italic.
                    var italicFlag = fsSelection & 0x01;    //bit 0  ITALIC字样
                    var boldFlag = (fsSelection >> 5) & 0x01;  //bit 5 BOLD粗体
                    var regularFlag = (fsSelection >> 6) & 0x01;  //bit 6 REGULAR常规

                    // The regular bit wins over the others, so a font that sets both regular and
                    // bold is loaded as Regular.
                    if (regularFlag == 1)
                    {
                        fontStyle = FontStyle.Regular;
                    }
                    else if (boldFlag == 1)
                    {
                        if (italicFlag == 1)
                        {
                            fontStyle = FontStyle.Bold | FontStyle.Italic;
                        }
                        else
                        {
                            fontStyle = FontStyle.Bold;
                        }

                    }
                    else if (italicFlag == 1)
                    {
                        fontStyle = FontStyle.Italic;
                    }
                }

                PrivateFontCollection privateFonts = new PrivateFontCollection();
                privateFonts.AddFontFile(fileName);

                //文件中找不到字体
                if (privateFonts.Families.Length < 1 || string.IsNullOrWhiteSpace(privateFonts.Families[0].Name))
                {
                    privateFonts.Dispose();
                    return null;
                }
                //返回字体
                var privateFont = new System.Drawing.Font(privateFonts.Families[0], emSize, fontStyle, graphicsUnit);
                return KeepCollection(privateFont, privateFonts);
            }
            catch (Exception)
            {
                // Any failure, such as an unreadable OS/2 table, a bad path or an unsupported
                // style, returns null instead of throwing.
                return null;
            }


        }


    }
}
