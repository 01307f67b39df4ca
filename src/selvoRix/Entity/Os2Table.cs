/*
 * Holds a font's OS/2 table as typed properties, declared in the order the table stores them;
 * FontReaderTests relies on that layout when it patches fsSelection at byte 62 of the table.
 */
using System;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// The OS/2 and Windows metrics table. The Unicode and code page ranges are 32-bit
    /// bit fields.
    /// </summary>
    [ComVisible(false)]
    public class Os2Table
    {
        public Int16 xAvgCharWidth { get; set; }
        /// <summary>
        /// Weight class on the 1 to 1000 scale; DejaVu Sans reads 400.
        /// </summary>
        public UInt16 usWeightClass { get; set; }
        public UInt16 usWidthClass { get; set; }
        public Int16 fsType { get; set; }
        public Int16 ySubscriptXSize { get; set; }
        public Int16 ySubscriptYSize { get; set; }
        public Int16 ySubscriptXOffset { get; set; }
        public Int16 ySubscriptYOffset { get; set; }
        public Int16 ySuperscriptXSize { get; set; }
        public Int16 ySuperscriptYSize { get; set; }
        public Int16 ySuperscriptXOffset { get; set; }
        public Int16 ySuperscriptYOffset { get; set; }
        public Int16 yStrikeoutSize { get; set; }
        public Int16 yStrikeoutPosition { get; set; }
        public Int16 sFamilyClass { get; set; }
        public Panose panose { get; set; }
        /// <summary>
        /// The four Unicode range words together form one 128-bit mask, with bits 0 to 31 in
        /// ulUnicodeRange1.
        /// </summary>
        public UInt32 ulUnicodeRange1 { get; set; }
        public UInt32 ulUnicodeRange2 { get; set; }
        public UInt32 ulUnicodeRange3 { get; set; }
        public UInt32 ulUnicodeRange4 { get; set; }
        /// <summary>
        /// Four-character vendor tag kept as text, such as "PfEd" for DejaVu Sans.
        /// </summary>
        public string achVendID { get; set; }
        /// <summary>
        /// Style flags, where bit 0 is italic, bit 5 bold and bit 6 regular; DejaVu Sans stores
        /// 0x40.
        /// </summary>
        public UInt16 fsSelection { get; set; }
        public UInt16 usFirstCharIndex { get; set; }
        public UInt16 usLastCharIndex { get; set; }
        /// <summary>
        /// Typographic ascender and descender in font units, 1556 and -492 for DejaVu Sans.
        /// </summary>
        public Int16 sTypoAscender { get; set; }
        public Int16 sTypoDescender { get; set; }
        public Int16 sTypoLineGap { get; set; }
        public UInt16 usWinAscent { get; set; }
        public UInt16 usWinDescent { get; set; }
        public UInt32 ulCodePageRange1 { get; set; }
        public UInt32 ulCodePageRange2 { get; set; }
        public Int16 sxHeight { get; set; }
        public Int16 sCapHeight { get; set; }
        public UInt16 usDefaultChar { get; set; }
        public UInt16 usBreakChar { get; set; }
        public UInt16 usMaxContext { get; set; }
    }
}
