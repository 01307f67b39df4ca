/*
 * Reads a font's name, head, OS/2, post and cmap tables through FontReader and writes them out as
 * an SVG 1.1 font declaration. The output holds one font element with a font-face description and
 * an empty missing-glyph, but no glyph outlines. The reader is disposed as soon as the tables are
 * returned, so every value written afterwards comes from the returned fontTable object.
 */
using selvoRix.Entity;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;
using System.Security;

namespace selvoRix
{
    /// <summary>
    /// 字库转换
    /// </summary>
    [ComVisible(false)]
    public class FontConverter
    {

        /// <summary>
        /// 转换成老式的SVG格式
        /// </summary>
        /// <param name="fontFileName">输入字库文件路径</param>
        /// <param name="svgFileName">转换后的svg文件路径</param>
        public void Font2Svg(string fontFileName, string svgFileName)
        {
            FontReader fontReader = new FontReader(fontFileName);

            // The tables are looked up by their four-character sfnt tags, and "OS/2" includes the
            // slash.
            var fontTable = fontReader.GetFontTable(new List<string>() { "cmap", "glyf", "head", "loca", "name", "OS/2", "post" });
            // The font file is released here, before the output file is opened; nothing below
            // touches the reader again.
            fontReader.Dispose();
            // Passing false overwrites any existing file. Encoding.UTF8 makes StreamWriter write a
            // byte-order mark before the XML declaration.
            using (StreamWriter svgWriter = new StreamWriter(svgFileName, false, Encoding.UTF8))
            {
                svgWriter.WriteLine(@"<?xml version=""1.0"" standalone=""no""?>");
                svgWriter.WriteLine(@"<!DOCTYPE svg PUBLIC ""-//W3C//DTD SVG 1.1//EN"" ""http://www.w3.org/Graphics/SVG/1.1/DTD/svg11.dtd"" >");
                svgWriter.WriteLine(@"<svg xmlns=""http://www.w3.org/2000/svg"" xmlns:xlink=""http://www.w3.org/1999/xlink"" version=""1.1"">");
                svgWriter.WriteLine(@"<metadata>");
                // The local time is formatted with the current culture, so its text differs
                // between machines.
                svgWriter.WriteLine("Created by Zalvera at {0}", DateTime.Now);
                // Name records are found by name ID: 0 copyright, 1 family, 6 PostScript name; the
                // first record of each ID is used, and its text is escaped for XML.
                svgWriter.WriteLine("{0}", SecurityElement.Escape(fontTable.NameTable.NameRecords.Find(record => record.nameID == 0)?.nameString));
                svgWriter.WriteLine(@"</metadata>");
                svgWriter.WriteLine(@"<defs>");
                // Both default advances are set to unitsPerEm, so a font with 1000 units per em
                // gets horiz-adv-x="1000" and vert-adv-y="1000". The font id is the PostScript
                // name, name ID 6.
                svgWriter.WriteLine(@"<font id=""{0}"" horiz-adv-x=""{1}"" vert-adv-y=""{1}"" >", SecurityElement.Escape(fontTable.NameTable.NameRecords.Find(record => record.nameID == 6)?.nameString), fontTable.HeadTable.unitsPerEm);
                svgWriter.WriteLine(@"	<font-face");
                svgWriter.WriteLine(@"		font-family=""{0}""", SecurityElement.Escape(fontTable.NameTable.NameRecords.Find(record => record.nameID == 1)?.nameString));
                svgWriter.WriteLine(@"		font-weight=""{0}""", fontTable.Os2Table.usWeightClass);
                svgWriter.WriteLine(@"		font-stretch=""normal""");
                svgWriter.WriteLine(@"		font-style=""normal""");
                svgWriter.WriteLine(@"		units-per-em=""{0}""", fontTable.HeadTable.unitsPerEm);
                // These are the ten PANOSE bytes from OS/2, written space-separated in their table
                // order.
                svgWriter.WriteLine(@"		panose-1=""{0} {1} {2} {3} {4} {5} {6} {7} {8} {9}""", fontTable.Os2Table.panose.bFamilyType, fontTable.Os2Table.panose.bSerifStyle, fontTable.Os2Table.panose.bWeight, fontTable.Os2Table.panose.bProportion, fontTable.Os2Table.panose.bContrast, fontTable.Os2Table.panose.bStrokeVariation, fontTable.Os2Table.panose.bArmStyle, fontTable.Os2Table.panose.bLetterform, fontTable.Os2Table.panose.bMidline, fontTable.Os2Table.panose.bXHeight);
                svgWriter.WriteLine(@"		ascent=""{0}""", fontTable.Os2Table.sTypoAscender);
                // sTypoDescender is written unchanged, so a descender below the baseline keeps its
                // negative sign.
                svgWriter.WriteLine(@"		descent=""{0}""", fontTable.Os2Table.sTypoDescender);
                // The head table's bounding box is given in font units, in the order xMin yMin
                // xMax yMax.
                svgWriter.WriteLine(@"		bbox=""{0} {1} {2} {3}""", fontTable.HeadTable.xMin, fontTable.HeadTable.yMin, fontTable.HeadTable.xMax, fontTable.HeadTable.yMax);
                svgWriter.WriteLine(@"		underline-thickness=""{0}""", fontTable.PostTable.PostHeader.underlineThickness);
                svgWriter.WriteLine(@"		underline-position=""{0}""", fontTable.PostTable.PostHeader.underlinePosition);
                // The range starts at the first segment's start and ends at the end of the
                // second-to-last segment, because the last segment of a format 4 cmap ends at
                // 0xFFFF. It is read from the first cmap subtable that has a format 4 body.
                var format4 = fontTable.CmapTable.CmapSubTables.Find(subTable => subTable.Format4 != null).Format4;
                // For example, startCount[0] = 0x20 and a second-to-last endCount of 0x7E give
                // unicode-range="U+20-7E". The hex digits are not padded. This line needs a format
                // 4 subtable with at least two segments.
                svgWriter.WriteLine(@"		unicode-range=""U+{0}-{1}""", format4.startCount[0].ToString("X"), format4.endCount[format4.endCount.Length - 2].ToString("X"));	//不要最后的0xFFFF
                svgWriter.WriteLine(@"	/>");
                svgWriter.WriteLine(@"	<missing-glyph />");
                svgWriter.WriteLine(@"</font>");
                svgWriter.WriteLine(@"</defs>");
                svgWriter.WriteLine(@"</svg>");
                svgWriter.Close();
            }
        }
    }
}
