/*
 * Checks FontReader, FontConverter.Font2Svg and FontLoader against installed fonts and against
 * byte-level edits of them. Edited fonts are made by walking the sfnt table directory, patching
 * one table in a copy of the file's bytes, and writing the result to a temp file. NameOnlyFont
 * builds a font from scratch with a single name table. Each test deletes the files it writes in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using selvoRix;
using Xunit;

namespace garraTec.Tests
{
    public class FontReaderTests
    {
        /// <summary>
        /// Fixed Linux system font paths; FontApiTests and FontImageTests use them too, so these
        /// fonts must be installed.
        /// </summary>
        public const string DejaVuSans = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";
        public const string DejaVuSerif = "/usr/share/fonts/truetype/dejavu/DejaVuSerif.ttf";
        public const string DejaVuSerifBold = "/usr/share/fonts/truetype/dejavu/DejaVuSerif-Bold.ttf";
        public const string DejaVuSansExtraLight = "/usr/share/fonts/truetype/dejavu/DejaVuSans-ExtraLight.ttf";
        public const string ArphicSungti = "/usr/share/fonts/truetype/arphic-gbsn00lp/gbsn00lp.ttf";

        [Fact]
        public void GetFontFileInfo_ReadsTheNameTable()
        {
            using (var reader = new FontReader(DejaVuSans))
            {
                var info = reader.GetFontFileInfo();
                Assert.Equal("DejaVu Sans", info["title"]);
                Assert.Equal("Book", info["subtitle"]);
                Assert.Equal("DejaVuSans", info["postname"]);
                Assert.Equal("Version 2.37", info["version"]);
                Assert.StartsWith("Copyright (c) 2003 by Bitstream", info["copyright"]);
            }
        }

        [Fact]
        public void GetFontTable_ReadsTheTablesItKnows()
        {
            using (var reader = new FontReader(DejaVuSans))
            {
                // Only the listed tables are parsed; glyf is not requested, so GlyfTable stays
                // null.
                var t = reader.GetFontTable(new List<string> { "cmap", "head", "hhea", "maxp", "name", "OS/2", "post" });
                Assert.Equal(2048, t.HeadTable.unitsPerEm);
                // The font bounding box as xMin, yMin, xMax, yMax, in units of a 2048-unit em.
                Assert.Equal(new[] { -2090, -948, 3673, 2524 }, new int[] { t.HeadTable.xMin, t.HeadTable.yMin, t.HeadTable.xMax, t.HeadTable.yMax });
                Assert.Equal(new[] { 1901, -483, 0 }, new int[] { t.HheaTable.ascender, t.HheaTable.descender, t.HheaTable.lineGap });
                Assert.Equal(6253, t.MaxpTable.numGlyphs);
                Assert.Equal(400, t.Os2Table.usWeightClass);
                Assert.Equal(0x40, t.Os2Table.fsSelection);
                Assert.Equal("PfEd", t.Os2Table.achVendID);
                Assert.Equal(new[] { 1556, -492 }, new int[] { t.Os2Table.sTypoAscender, t.Os2Table.sTypoDescender });
                Assert.Equal(new[] { -40, 90 }, new int[] { t.PostTable.PostHeader.underlinePosition, t.PostTable.PostHeader.underlineThickness });
                // Subtables are listed in file order as platform/encoding/format.
                Assert.Equal(new[] { "0/3/4", "0/4/12", "1/0/6", "3/1/4", "3/10/12" },
                    t.CmapTable.CmapSubTables.Select(s => s.platformID + "/" + s.encodingID + "/" + s.format));
                // Segment 191 of the Windows BMP subtable ends at 0xFFFD, the same upper bound
                // Font2Svg writes in unicode-range for DejaVu Serif Bold.
                Assert.Equal(0xFFFD, t.CmapTable.CmapSubTables[3].Format4.endCount[191]);
                Assert.Equal(26, t.NameTable.NameRecords.Count);
                Assert.Null(t.GlyfTable);
            }
        }

        // The glyph "x" (index 91) in both fonts stores its flags with repeat counts; the x and
        // y values are the deltas as stored in the file.
        [Theory]
        [InlineData(DejaVuSans, 1, 6253, 14760, 388, "1124,-405,426,-217,-326,-326,-217,435,-398,217,297,297", "1120,-545,-575,0,440,-440,0,586,534,0,-399,399")]
        [InlineData(DejaVuSansExtraLight, 0, 2032, 7052, 64, "1068,-405,435,-110,-380,-384,-110,438,-398,109,345,350", "1120,-538,-582,0,510,-510,0,586,534,0,-465,465")]
        public void GetFontTable_ReadsLocaInBothFormatsAndTheGlyphs(string file, int locFormat, int glyphs, int offset, int length, string x, string y)
        {
            using (var reader = new FontReader(file))
            {
                var t = reader.GetFontTable(new List<string> { "glyf" });
                // The two fonts cover both loca formats: 1 for 32-bit offsets and 0 for 16-bit
                // ones.
                Assert.Equal(locFormat, t.HeadTable.indexToLocFormat);
                // LocaTable and GlyfTable hold one entry per glyph, numGlyphs in all.
                Assert.Equal(glyphs, t.LocaTable.Count);
                Assert.Equal(glyphs, t.GlyfTable.Count);
                Assert.Equal(offset, t.LocaTable[91].offset);
                Assert.Equal(length, t.LocaTable[91].length);
                var glyph = t.GlyfTable[91].GlyfTableItemBody;
                Assert.Equal(x, string.Join(",", glyph.xCoordinates));
                Assert.Equal(y, string.Join(",", glyph.yCoordinates));
            }
        }

        // Records are platform/encoding/language/nameID/text. Only Windows Unicode records count;
        // a Chinese (2052) family name wins the title over a Japanese (1041) one, and that over
        // the English (1033) one. A path stands for a font file.
        [Theory]
        [InlineData("3/1/1033/1/Sans|3/1/1041/1/ゴシック", "ゴシック")]
        [InlineData("3/1/1041/1/ゴシック|3/1/1033/1/Sans|3/1/2052/1/黑体", "黑体")]
        [InlineData("1/0/0/1/Mac|3/1/1028/1/繁體|3/10/2052/1/Full|3/1/1033/1/Sans", "Sans")]
        [InlineData("3/1/2052/2/常规", "")]
        [InlineData(ArphicSungti, "文鼎ＰＬ简报宋")]
        public void GetFontFileInfo_PicksTheTitleByPlatformAndLanguage(string records, string title)
        {
            // A record string starting with "/" is a font path; anything else becomes an in-memory
            // name-only font.
            using (var reader = records.StartsWith("/") ? new FontReader(records) : new FontReader(new MemoryStream(NameOnlyFont(records))))
            {
                // In the third case the Mac record, the 1028 record and the encoding-10 record are
                // skipped, leaving English Sans; with only a nameID 2 record, the title is empty.
                Assert.Equal(title, reader.GetFontFileInfo()["title"]);
            }
        }

        [Fact]
        public void FontReader_EmptyInputIsInvalidAndAMissingFileThrows()
        {
            // An empty stream does not throw; it only sets IsInvalid.
            Assert.True(new FontReader(new MemoryStream()).IsInvalid);
            var missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ttf");
            // A missing path throws plain Exception, whose message puts the path between two fixed
            // strings.
            Assert.Equal("文件" + missing + "不存在", Assert.Throws<Exception>(() => new FontReader(missing)).Message);
        }

        [Fact]
        public void Font2Svg_WritesTheHeaderFromTheFontTables()
        {
            var svg = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".svg");
            var font = Path.ChangeExtension(svg, ".ttf");
            File.Copy(DejaVuSerifBold, font);
            try
            {
                // Font2Svg works on a temp copy so the final open can check that the converter
                // closed it; FileShare.None fails while any handle to the file is still open.
                new selvoRix.FontConverter().Font2Svg(font, svg);
                var text = File.ReadAllText(svg);
                Assert.Contains("Copyright (c) 2003 by Bitstream", text);
                // Each attribute must appear exactly as written, for example the PANOSE digits
                // separated by spaces and the bbox in font units.
                foreach (var part in new[] { "<font id=\"DejaVuSerif-Bold\" horiz-adv-x=\"2048\"", "font-family=\"DejaVu Serif\"",
                    "font-weight=\"700\"", "units-per-em=\"2048\"", "panose-1=\"2 6 8 3 5 6 5 2 2 4\"", "ascent=\"1556\"",
                    "descent=\"-492\"", "bbox=\"-1712 -797 3797 2345\"", "underline-thickness=\"90\"", "underline-position=\"-40\"",
                    "unicode-range=\"U+0-FFFD\"" })
                    Assert.Contains(part, text);
                // The font file is closed again: it can be opened without sharing.
                File.Open(font, FileMode.Open, FileAccess.Read, FileShare.None).Dispose();
            }
            finally
            {
                File.Delete(svg);
                File.Delete(font);
            }
        }

        [Fact]
        public void Font2Svg_FindsNamesByTheirIdAndEscapesThem()
        {
            // The first two name records (copyright, family) swapped, and "(c)" made "<&>".
            var bytes = File.ReadAllBytes(DejaVuSerifBold);
            // Bytes 4 and 5 hold the big-endian table count, and directory entries are 16 bytes
            // long starting at byte 12, with the tag first and the offset at bytes 8 to 11; so for
            // entry i the table offset sits at 20 + 16i.
            for (int i = 0; i < (bytes[4] << 8 | bytes[5]); i++)
            {
                if (Encoding.ASCII.GetString(bytes, 12 + 16 * i, 4) != "name") continue;
                // Adding 6 skips the name table header (format, count, string offset) to reach the
                // first 12-byte record, so the records at records and records + 12 are the first
                // two.
                int records = (bytes[20 + 16 * i] << 24 | bytes[21 + 16 * i] << 16 | bytes[22 + 16 * i] << 8 | bytes[23 + 16 * i]) + 6;
                var first = bytes.Skip(records).Take(12).ToArray();
                Array.Copy(bytes, records + 12, bytes, records, 12);
                Array.Copy(first, 0, bytes, records + 12, 12);
            }
            // ASCII decoding gives one char per byte, so a string index is a byte offset; UTF-16
            // copies of the text do not match because of their zero bytes.
            var text = Encoding.ASCII.GetString(bytes);
            var copyright = Encoding.ASCII.GetBytes("Copyright <&> 2003");
            // IndexOf changes only the first match, and "<&>" is as long as "(c)", so no lengths
            // or offsets shift.
            Array.Copy(copyright, 0, bytes, text.IndexOf("Copyright (c) 2003", StringComparison.Ordinal), copyright.Length);
            var font = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ttf");
            var svg = Path.ChangeExtension(font, ".svg");
            File.WriteAllBytes(font, bytes);
            try
            {
                new selvoRix.FontConverter().Font2Svg(font, svg);
                var written = File.ReadAllText(svg);
                Assert.Contains(Environment.NewLine + "Copyright &lt;&amp;&gt; 2003 by Bitstream", written);
                Assert.Contains("font-family=\"DejaVu Serif\"", written);
                Assert.Contains("<font id=\"DejaVuSerif-Bold\"", written);
            }
            finally
            {
                File.Delete(font);
                File.Delete(svg);
            }
        }

        [Fact]
        public void Font2Svg_TakesTheRangeFromTheFirstFormat4Subtable()
        {
            // The font's first cmap subtable is Macintosh format 0; its second, Windows, is format 4.
            var svg = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".svg");
            try
            {
                new selvoRix.FontConverter().Font2Svg(ArphicSungti, svg);
                var text = File.ReadAllText(svg);
                Assert.Contains("unicode-range=\"U+9-FFE5\"", text);
                // The file must end with the closing svg tag and a newline.
                Assert.EndsWith("</svg>" + Environment.NewLine, text);
            }
            finally
            {
                File.Delete(svg);
            }
        }

        [Fact]
        public void FontLoader_LoadsFromAFileBytesAndAPinnedBuffer()
        {
            var bytes = File.ReadAllBytes(DejaVuSerif);
            // Snapshot of /tmp/ff* before loading; cleanup then deletes only new files with DejaVu
            // Serif's exact size, the font loaded from memory.
            var before = Directory.GetFiles("/tmp", "ff*");
            try
            {
                // One font comes from a file in points, one from a byte array in pixels, and one
                // from a buffer passed with its length.
                using (var file = FontLoader.GetFileFont(DejaVuSerifBold, 16))
                using (var fromBytes = FontLoader.GetResoruceFont(bytes, 12, GraphicsUnit.Pixel))
                using (var pinned = FontLoader.GetResourceFont(bytes, bytes.Length, 14))
                {
                    Assert.Equal("DejaVu Serif 16 Point", file.Name + " " + file.Size + " " + file.Unit);
                    Assert.Equal("DejaVu Serif 12 Pixel", fromBytes.Name + " " + fromBytes.Size + " " + fromBytes.Unit);
                    Assert.Equal("DejaVu Serif 14 Point", pinned.Name + " " + pinned.Size + " " + pinned.Unit);
                    // Each font can still be drawn with after the loader has returned.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    using (var byFile = FontLoader.GetFontByFile(DejaVuSerif))
                    using (var bitmap = new Bitmap(60, 60))
                    using (var graphics = Graphics.FromImage(bitmap))
                        foreach (var font in new[] { file, fromBytes, pinned, byFile })
                            graphics.DrawString("Hi", font, Brushes.Black, 0, 0);
                }
                // Empty bytes and a file that is not a font give null, while a missing file throws
                // ArgumentNullException.
                Assert.Null(FontLoader.GetResoruceFont(new byte[0], 12));
                Assert.Null(FontLoader.GetFontByFile("/etc/hostname"));
                Assert.Throws<ArgumentNullException>(() => FontLoader.GetFileFont("/nonexistent.ttf", 12));
            }
            finally
            {
                // libgdiplus copies a font loaded from memory to /tmp/ff* and leaves it there.
                foreach (var f in Directory.GetFiles("/tmp", "ff*").Except(before).Where(f => new FileInfo(f).Length == bytes.Length))
                    File.Delete(f);
            }
        }

        // fsSelection bit 0 is italic, bit 5 bold, bit 6 regular; regular wins over the others.
        [Theory]
        [InlineData(0x40, FontStyle.Regular)]
        [InlineData(0x20, FontStyle.Bold)]
        [InlineData(0x01, FontStyle.Italic)]
        [InlineData(0x21, FontStyle.Bold | FontStyle.Italic)]
        [InlineData(0x60, FontStyle.Regular)]
        [InlineData(0x00, FontStyle.Regular)]
        public void GetFontByFile_PicksTheStyleFromFsSelection(int fsSelection, FontStyle style)
        {
            var bytes = File.ReadAllBytes(DejaVuSerif);
            for (int i = 0; i < (bytes[4] << 8 | bytes[5]); i++)
            {
                if (Encoding.ASCII.GetString(bytes, 12 + 16 * i, 4) != "OS/2") continue;
                int os2 = bytes[20 + 16 * i] << 24 | bytes[21 + 16 * i] << 16 | bytes[22 + 16 * i] << 8 | bytes[23 + 16 * i];
                // fsSelection sits 62 bytes into OS/2, after the version, fifteen two-byte fields,
                // 10 PANOSE bytes, 16 range bytes and 4 vendor bytes, and is written big-endian.
                bytes[os2 + 62] = (byte)(fsSelection >> 8);
                bytes[os2 + 63] = (byte)fsSelection;
            }
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ttf");
            File.WriteAllBytes(file, bytes);
            try
            {
                using (var font = FontLoader.GetFontByFile(file, 30, GraphicsUnit.Pixel))
                {
                    // 0x21 sets bits 0 and 5, giving Bold | Italic; 0x60 includes bit 6, so
                    // Regular wins; 0x00 sets nothing and falls back to Regular.
                    Assert.Equal(style, font.Style);
                    Assert.Equal("DejaVu Serif 30 Pixel", font.Name + " " + font.Size + " " + font.Unit);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// A font file holding nothing but a name table made of the given records.
        /// </summary>
        static byte[] NameOnlyFont(string records)
        {
            // Records are split on '|' and their fields on '/'.
            var recs = records.Split('|').Select(r => r.Split('/')).ToList();
            // Platform 1 text is encoded as ASCII and all other text as UTF-16 big-endian, so
            // "ゴシック" takes 8 bytes.
            var strings = recs.Select(r => (r[0] == "1" ? Encoding.ASCII : Encoding.BigEndianUnicode).GetBytes(r[4])).ToList();
            var ms = new MemoryStream();
            // Writes a 16-bit value big-endian, as sfnt requires.
            Action<int> u16 = v => { ms.WriteByte((byte)(v >> 8)); ms.WriteByte((byte)v); };
            u16(1); u16(0); u16(1); u16(0); u16(0); u16(0);                 // sfnt version 1.0, one table
            ms.Write(Encoding.ASCII.GetBytes("name"), 0, 4);
            // 28 is the 12-byte header plus one 16-byte directory entry.
            u16(0); u16(0); u16(0); u16(28);                                 // checksum, offset 28
            // For a single "3/1/1033/1/Sans" record: 6 + 12 + 8 = 26.
            u16(0); u16(6 + 12 * recs.Count + strings.Sum(s => s.Length));  // length
            // Name table header: format 0, the record count, and a string storage area that starts
            // right after the records.
            u16(0); u16(recs.Count); u16(6 + 12 * recs.Count);
            int offset = 0;
            for (int i = 0; i < recs.Count; i++)
            {
                // The first four fields become platform, encoding, language and nameID.
                foreach (var field in recs[i].Take(4)) u16(int.Parse(field));
                // Each string's length and its offset within the storage area, which runs on from
                // the previous string.
                u16(strings[i].Length); u16(offset);
                offset += strings[i].Length;
            }
            foreach (var s in strings) ms.Write(s, 0, s.Length);
            return ms.ToArray();
        }
    }
}
