/*
 * Unit tests for the syneTia helper library. They cover text file reading and writing with
 * encoding detection, DES and hash coders, JSON and XML serializers, zip compression, byte, stream
 * and image conversions, GDI+ text measuring and SQL string builders. Each test instance gets its
 * own temporary folder: the constructor makes it, Dispose removes it, and P builds paths inside
 * it. Sample mixes string, int, enum, bool, array and list properties, so the serializer and SQL
 * tests meet each kind of value. Only the culture test changes process-wide state, and it restores
 * that state in finally.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using syneTia;
using Xunit;

namespace garraTec.Tests
{
    /// <summary>
    /// Light is 0 and Bold is 1. The JSON and SQL asserts rely on both these numbers and these
    /// names.
    /// </summary>
    public enum Shade { Light, Bold }

    /// <summary>
    /// The order of the properties here is the column order BuildSingleObjInsert uses when no field
    /// list is given.
    /// </summary>
    public class Sample
    {
        public string Name { get; set; }
        public int Count { get; set; }
        public Shade Shade { get; set; }
        public bool On { get; set; }
        public string[] Tags { get; set; }
        public List<float> Widths { get; set; }
    }

    // U1-U7: syneTia's files, coders, JSON/XML, zip, conversions, drawing measures and SQL text.
    public class SyneTiaDataTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "syneTia-" + Guid.NewGuid().ToString("N"));

        public SyneTiaDataTests() => Directory.CreateDirectory(_dir);

        public void Dispose() => Directory.Delete(_dir, true);

        /// <summary>
        /// Joins _dir with any number of parts; for example, P("x", "a.txt") gives _dir/x/a.txt.
        /// </summary>
        private string P(params string[] parts) => Path.Combine(new[] { _dir }.Concat(parts).ToArray());

        // U1
        [Fact]
        public void TxtFile_SavesAndReadsBack()
        {
            var file = P("a.txt");
            Assert.True(TxtFileReaderWriter.SaveStringToFile(file, " 字体 \n", Encoding.Unicode));
            // Reading trims the outer whitespace, the newline included, and a missing file reads
            // as "".
            Assert.Equal("字体", TxtFileReaderWriter.GetStringFromFile(file));
            Assert.Equal("", TxtFileReaderWriter.GetStringFromFile(P("missing.txt")));

            // An empty file has no encoding to detect: it reads as "", and saving into it writes.
            File.WriteAllText(file, "");
            Assert.Equal("", TxtFileReaderWriter.GetStringFromFile(file));
            Assert.True(TxtFileReaderWriter.SaveStringToFile(file, "x"));
            Assert.Equal("x", File.ReadAllText(file));
        }

        /// <summary>
        /// Covers UTF-8, UTF-16 little-endian and UTF-16 big-endian with a byte order mark, plus
        /// UTF-8 without one, which is expected to be reported as Encoding.Default.
        /// </summary>
        [Theory]
        [InlineData(65001, true)]
        [InlineData(1200, true)]
        [InlineData(1201, true)]
        [InlineData(65001, false)]
        public void TxtFile_DetectsEncodingByBom_TrimsOrJoins_AndSaveKeepsIt(int codePage, bool bom)
        {
            var encoding = Encoding.GetEncoding(codePage);
            var file = P("t.txt");
            var text = encoding.GetBytes("  a b\r\n  c \n");
            File.WriteAllBytes(file, (bom ? encoding.GetPreamble() : new byte[0]).Concat(text).ToArray());

            var detected = TxtFileReaderWriter.GetTxtEncoding(file);
            Assert.Equal(bom ? encoding : Encoding.Default, detected);
            // Only the outer whitespace goes: "  a b\r\n  c \n" becomes "a b\r\n  c", with the
            // inner indent kept.
            Assert.Equal("a b\r\n  c", TxtFileReaderWriter.GetStringFromFile(file));
            // With the join flag, each line is trimmed and the lines are concatenated, so "a b"
            // and "c" become "a bc".
            Assert.Equal("a bc", TxtFileReaderWriter.GetStringFromFile(file, true));

            Assert.True(TxtFileReaderWriter.SaveStringToFile(file, "é中"));
            var bytes = File.ReadAllBytes(file);
            // Saving reuses the encoding detected earlier and writes its preamble first, so a file
            // with a BOM keeps it.
            Assert.Equal(detected.GetPreamble().Concat(detected.GetBytes("é中")), bytes);
        }

        // U2
        [Fact]
        public void DesCoder_RoundTripsWithTheFixedKey()
        {
            // Encrypt and Decrypt use a built-in key, so a round trip needs no key argument. The
            // out overloads report success as a bool.
            var cipher = DesCoder.Encrypt("hello 中");
            Assert.NotEqual("", cipher);
            Assert.Equal("hello 中", DesCoder.Decrypt(cipher));
            Assert.True(DesCoder.Encrypt("x=1", out var other));
            Assert.True(DesCoder.Decrypt(other, out var plain));
            Assert.Equal("x=1", plain);
            // EncryptNoEqualSign gives the same Base64 text with the "=" padding removed.
            Assert.Equal(cipher.Replace("=", ""), DesCoder.EncryptNoEqualSign("hello 中"));
        }

        [Fact]
        public void DesCoder_DecryptsWithAGivenKeyItsFirstEightCharacters()
        {
            // Standard DES-CBC with a zero IV, as the coder uses, made here independently.
            var provider = new DESCryptoServiceProvider();
            var bytes = Encoding.UTF8.GetBytes("hello 中");
            var cipher = Convert.ToBase64String(provider.CreateEncryptor(Encoding.UTF8.GetBytes("abcdefgh"), new byte[8])
                .TransformFinalBlock(bytes, 0, bytes.Length));

            // Only the key's first eight characters are used, so "-rest" is ignored. A key shorter
            // than eight characters makes Decrypt return false.
            Assert.True(DesCoder.Decrypt(cipher, "abcdefgh-rest", out var plain));
            Assert.Equal("hello 中", plain);
            Assert.False(DesCoder.Decrypt(cipher, "short", out _));
        }

        [Fact]
        public void DesCoder_BadBase64GivesEmptyOrFalse()
        {
            // Invalid Base64 gives "" from the plain overload, and false plus a non-empty message
            // from the out overload.
            Assert.Equal("", DesCoder.Decrypt("not*base64"));
            Assert.False(DesCoder.Decrypt("not*base64", out var message));
            Assert.NotEmpty(message);
        }

        [Fact]
        public void Sha1AndMd5_GiveTheStandardDigests()
        {
            // Both digests come out as upper-case hex with no separators.
            Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", Sha1Coder.Sha1("abc"));
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", Md5Coder.Md5("abc"));
        }

        // U3
        [Fact]
        public void SerializerHelper_WritesIndentedJsonWithEnumNames_AndReadsItBack()
        {
            var file = P("s.json");
            SerializerHelper.Serialize(new Sample { Name = "x", Count = 2, Shade = Shade.Bold }, file);
            var json = File.ReadAllText(file);
            // The two-space indent and the enum written by name show the serializer's formatting
            // settings.
            Assert.Contains("\n  \"Shade\": \"Bold\"", json);

            var back = SerializerHelper.Deserialize<Sample>(file);
            Assert.Equal(("x", 2, Shade.Bold), (back.Name, back.Count, back.Shade));

            File.WriteAllText(file, "");
            // An empty file deserializes to null instead of throwing.
            Assert.Null(SerializerHelper.Deserialize<Sample>(file));
        }

        [Fact]
        public void MyJsonConverter_LeavesOutNullAndDefaultValues()
        {
            // Null strings and default values (0, false and the first enum member) are left out.
            // Unlike SerializerHelper, this converter writes the enum as its number.
            Assert.Equal("{\"Name\":\"x\"}", MyJsonConverter.SerializeObjectNullDefaultIgnore(new Sample { Name = "x" }));
            Assert.Equal("{\"Count\":3,\"Shade\":1,\"On\":true}",
                MyJsonConverter.SerializeObjectNullDefaultIgnore(new Sample { Count = 3, Shade = Shade.Bold, On = true }));
            Assert.Equal(3, MyJsonConverter.DeserializeObject<Sample>("{\"Count\":3}").Count);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void MyXmlConverter_SerializesToFileAndString_AndReadsTheFileBack(bool blankNamespaces)
        {
            var sample = new Sample { Name = "名", Count = 4, Shade = Shade.Bold };
            var file = P("s.xml");
            // Both the file overload and the string overload are checked. blankNamespaces decides
            // whether the xsi namespace declaration is written.
            MyXmlConverter.Serialize(sample, file, Encoding.UTF8, blankNamespaces);
            var text = MyXmlConverter.Serialize(sample, Encoding.UTF8, blankNamespaces);

            foreach (var xml in new[] { File.ReadAllText(file), text })
            {
                Assert.Contains("<Name>名</Name>", xml);
                Assert.Equal(!blankNamespaces, xml.Contains("xmlns:xsi="));
            }
            var back = MyXmlConverter.Deserialize<Sample>(file, Encoding.UTF8);
            Assert.Equal(("名", 4, Shade.Bold), (back.Name, back.Count, back.Shade));
        }

        [Fact]
        public void MyXmlConverter_RefusesADtd()
        {
            var file = P("dtd.xml");
            File.WriteAllText(file, "<?xml version=\"1.0\"?><!DOCTYPE Sample [<!ENTITY e \"q\">]><Sample><Name>&e;</Name></Sample>");
            // The DTD is turned down while reading. It surfaces as an XmlException wrapped inside
            // the serializer's InvalidOperationException.
            var ex = Assert.Throws<InvalidOperationException>(() => MyXmlConverter.Deserialize<Sample>(file, Encoding.UTF8));
            Assert.IsType<System.Xml.XmlException>(ex.InnerException);
        }

        // U4 (Decompress appends '\' to its target: MONO_IOMAP=all maps it)
        [Fact]
        public void FileCompression_ZipsAndDeletes_ThenDecompressRestores()
        {
            // 5000 bytes of (i * 7) wrapped to a byte, so the content repeats only every 256
            // bytes.
            var data = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllText(P("a.txt"), "hello");
            File.WriteAllBytes(P("b.bin"), data);
            var zip = P("out.zip");

            // The missing "gone" entry is skipped without stopping the rest. Compress deletes each
            // source file it has added, which the next assert checks.
            FileCompression.Compress(new List<FileInfo> { new FileInfo(P("a.txt")), new FileInfo(P("gone")), new FileInfo(P("b.bin")) }, zip, 6, 0);
            Assert.False(File.Exists(P("a.txt")) || File.Exists(P("b.bin")));

            FileCompression.Decompress(zip, P("x"));
            Assert.Equal("hello", File.ReadAllText(P("x", "a.txt")));
            Assert.Equal(data, File.ReadAllBytes(P("x", "b.bin")));
        }

        [Fact]
        public void FileCompression_DecompressKeepsEntriesInItsTargetAndMakesTheirFolders()
        {
            var zip = P("in.zip");
            using (var output = new ZipOutputStream(File.Create(zip)))
                foreach (var name in new[] { "../evil.txt", "sub/c.txt" })
                {
                    output.PutNextEntry(new ZipEntry(name));
                    output.Write(new byte[] { 99 }, 0, 1);
                }

            // The entry named with ".." ends up nowhere above the target folder. The entry inside
            // a subfolder gets that subfolder created.
            FileCompression.Decompress(zip, P("x"));
            Assert.False(File.Exists(P("evil.txt")));
            Assert.Equal("c", File.ReadAllText(P("x", "sub", "c.txt")));
        }

        [Fact]
        public void MyCompresser_StoresFilesAtTheRoot_SkippingBlankAndMissingNames()
        {
            Directory.CreateDirectory(P("sub"));
            File.WriteAllText(P("a.txt"), "hello");
            File.WriteAllText(P("sub", "c.txt"), "cc");

            // Blank, whitespace, null and missing paths are skipped. Files are stored by file name
            // alone, so sub/c.txt becomes c.txt.
            var buffer = new MyCompresser().CompressZipBuffer(new List<string> { P("a.txt"), "", " ", null, P("none"), P("sub", "c.txt") });
            using (var zip = new ZipFile(new MemoryStream(buffer)))
            {
                Assert.Equal(new[] { "a.txt", "c.txt" }, zip.Cast<ZipEntry>().Select(e => e.Name));
                using (var reader = new StreamReader(zip.GetInputStream(zip.GetEntry("c.txt"))))
                    Assert.Equal("cc", reader.ReadToEnd());
            }
            // An empty list still yields a valid archive with no entries.
            using (var empty = new ZipFile(new MemoryStream(new MyCompresser().CompressZipBuffer(new List<string>()))))
                Assert.Equal(0, empty.Count);
        }

        // U5
        [Fact]
        public void DataTypeConverter_FilesBytesStreamsAndBase64()
        {
            var file = P("new", "f.bin");
            // Bytes2File creates the missing "new" folder itself.
            Assert.True(DataTypeConverter.Bytes2File(new byte[] { 1, 2, 3 }, file));
            Assert.Equal(new byte[] { 1, 2, 3 }, DataTypeConverter.File2Bytes(file));
            // "AQID" is the Base64 of the bytes 1, 2, 3.
            Assert.Equal("AQID", DataTypeConverter.File2Base64String(file));
            Assert.Equal(new byte[] { 1, 2, 3 }, DataTypeConverter.Base64String2Bytes("AQID"));
            Assert.Equal(new byte[] { 1, 2, 3 }, DataTypeConverter.File2MemoryStream(file).ToArray());

            var stream = DataTypeConverter.Base64String2Stream("AQID");
            Assert.Equal(new byte[] { 1, 2, 3 }, DataTypeConverter.Stream2Bytes(stream));
            // Stream2Bytes leaves the position at 0, so the same stream can be written out again
            // below.
            Assert.Equal(0, stream.Position);
            var written = new MemoryStream();
            written.Write(new byte[] { 4, 5 }, 0, 2);
            // The stream's position is 2 after Write, yet both bytes come back, so Stream2Bytes
            // reads from the start whatever the position.
            Assert.Equal(new byte[] { 4, 5 }, DataTypeConverter.Stream2Bytes(written));
            // Stream2File returns "" on success. It returns a non-empty message on failure, as the
            // missing-folder case in the error test shows.
            Assert.Equal("", DataTypeConverter.Stream2File(stream, P("copy.bin")));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(P("copy.bin")));

            Assert.Equal("héllo", DataTypeConverter.Stream2String(DataTypeConverter.Bytes2Stream(Encoding.UTF8.GetBytes("héllo"))));
            // The encoding overload decodes UTF-16, while the one-argument form was checked with
            // UTF-8 bytes.
            Assert.Equal("héllo", DataTypeConverter.Stream2String(new MemoryStream(Encoding.Unicode.GetBytes("héllo")), Encoding.Unicode));
        }

        [Fact]
        public void DataTypeConverter_ErrorPaths()
        {
            // A missing file throws ArgumentNullException, and so does empty data passed to
            // Bytes2File.
            Assert.Throws<ArgumentNullException>(() => DataTypeConverter.File2Bytes(P("missing")));
            Assert.Throws<ArgumentNullException>(() => DataTypeConverter.Bytes2File(new byte[0], P("e.bin")));
            // A bare file name with no folder part gives false. The bare-name case below also
            // shows that an existing file is left as it was.
            Assert.False(DataTypeConverter.Bytes2File(new byte[] { 1 }, "nofolder.bin"));
            var bare = Guid.NewGuid().ToString("N") + ".bin";
            File.WriteAllText(bare, "kept");
            try
            {
                Assert.False(DataTypeConverter.Bytes2File(new byte[] { 1 }, bare));
                Assert.Equal("kept", File.ReadAllText(bare));
            }
            finally
            {
                File.Delete(bare);
            }
            Assert.Null(DataTypeConverter.File2MemoryStream(P("missing")));
            Assert.Equal("", DataTypeConverter.Stream2String(null));
            Assert.Equal("", DataTypeConverter.Stream2String(new MemoryStream(), Encoding.UTF8));
            // Unlike Bytes2File, Stream2File does not create missing folders, so it reports a
            // failure here.
            Assert.NotEqual("", DataTypeConverter.Stream2File(new MemoryStream(new byte[] { 1 }), P("no", "dir", "x.bin")));
            Assert.Equal("", DataTypeConverter.Image2Base64String(null));
            Assert.Null(DataTypeConverter.Base64String2Image(" "));
            // Bytes that are valid Base64 but not an image throw a plain Exception, whereas blank
            // input gives null.
            Assert.Throws<Exception>(() => DataTypeConverter.Base64String2Image("AQID"));
        }

        [Fact]
        public void DataTypeConverter_ImagesRoundTrip()
        {
            using (var bmp = new Bitmap(3, 2))
            {
                bmp.SetPixel(1, 1, Color.Red);
                // The default format is PNG, whose signature starts with 0x89. The Bmp format
                // starts with "B".
                var png = DataTypeConverter.Image2Bytes(bmp);
                Assert.Equal(0x89, png[0]);
                Assert.Equal((byte)'B', DataTypeConverter.Image2Bytes(bmp, ImageFormat.Bmp)[0]);

                // The round trip from bytes to image to Base64 and back to an image keeps the size
                // and the red pixel.
                using (var fromBytes = (Bitmap)DataTypeConverter.Bytes2Image(png))
                using (var fromBase64 = (Bitmap)DataTypeConverter.Base64String2Image(DataTypeConverter.Image2Base64String(fromBytes)))
                {
                    Assert.Equal(new Size(3, 2), fromBase64.Size);
                    Assert.Equal(Color.Red.ToArgb(), fromBase64.GetPixel(1, 1).ToArgb());
                }
            }
        }

        [Fact]
        public void DataTypeConverter_ListsToStrings()
        {
            // The default separator is a comma, and an empty list gives "".
            Assert.Equal("1,2,3", DataTypeConverter.DataList2String(new List<int> { 1, 2, 3 }));
            Assert.Equal("1 & 2 & 3", DataTypeConverter.DataList2String(new List<int> { 1, 2, 3 }, " & "));
            Assert.Equal("", DataTypeConverter.DataList2String(new List<string>(), "&"));
        }

        [Fact]
        public void MyUrlEncoder_PercentEncodesEveryUtf8Byte()
        {
            // Every UTF-8 byte is escaped in lower-case hex, letters included: "a" becomes %61,
            // the space %20, "é" %c3%a9 and the newline %0a.
            Assert.Equal("%61%20%c3%a9%0a", MyUrlEncoder.UrlEncode("a é\n"));
        }

        // U6 (needs an X display: xvfb-run)
        [Fact]
        public void DrawHelper_ConvertsByDpi()
        {
            // Twice the screen DPI makes each conversion exactly double, so 10 becomes 20.
            var dpi = Graphics.FromHwnd(IntPtr.Zero).DpiX * 2;
            Assert.Equal(new SizeF(20, 40), DrawHelper.ConvertSizeByDpi(new SizeF(10, 20), dpi));
            Assert.Equal(new PointF(20, 40), DrawHelper.ConvertPointByDpi(new PointF(10, 20), dpi));
            Assert.Equal(20f, DrawHelper.ConvertWidthByDpi(10, dpi));
        }

        [Fact]
        public void DrawHelper_MeasuresText()
        {
            const string text = "Hello world hello world";
            using (var font = new Font("DejaVu Sans", 12))
            {
                var one = DrawHelper.GetTextSize("Hello", font);
                var line = DrawHelper.GetTextSize(text, font, 0, 0);
                // Passing 0, 0 gives one unwrapped line as tall as a single word. A width of 60
                // forces wrapping, which makes the result narrower and taller.
                var wrapped = DrawHelper.GetTextSize(text, font, 96, 60);
                Assert.True(one.Width > 0 && line.Width > one.Width && line.Height == one.Height);
                Assert.True(wrapped.Width <= 60 && wrapped.Height > line.Height);
            }
            // A null font gives SizeF.Empty instead of throwing.
            Assert.Equal(SizeF.Empty, DrawHelper.GetTextSize("x", null));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DrawHelper_GetTextRectItem_StacksCenteredLines(bool vertical)
        {
            using (var font = new Font("DejaVu Sans", 12))
            {
                var item = new DrawHelper().GetTextRectItem(new List<string> { "Hi", "Hello there", "A" }, font, vertical);
                var subs = item.SubRects;
                // Across, a line's length is its width; down, its height.
                Func<SizeF, float> length = s => vertical ? s.Height : s.Width;
                // Line lengths follow the text length in either direction: "Hello there" is the
                // longest line and "A" the shortest.
                Assert.True(length(subs[1]) > length(subs[0]) && length(subs[0]) > length(subs[2]));
                // TotalRect is the widest line's width by the sum of all heights, whichever
                // direction is used.
                Assert.Equal(new SizeF(subs.Max(s => s.Width), subs.Sum(s => s.Height)), item.TotalRect);
                for (var i = 0; i < 3; i++)
                {
                    Assert.Equal(item.TotalRect.Width / 2 - subs[i].Width / 2, item.Offsets[i].X);
                    Assert.Equal(subs.Take(i).Sum(s => s.Height), item.Offsets[i].Y);
                }
                // An empty list gives null instead of an empty item.
                Assert.Null(new DrawHelper().GetTextRectItem(new List<string>(), font, vertical));
            }
        }

        // U7
        [Fact]
        public void SqlBuilder_BuildsInsertAndUpdate()
        {
            var o = new Sample { Name = "O'Neil", Count = 3, On = true, Tags = new[] { "a", "b" }, Widths = new List<float> { 1, 2.5f } };
            // Strings are single-quoted with inner quotes doubled. true becomes 1, the array
            // becomes JSON, and the float list becomes a comma-joined string.
            Assert.Equal("INSERT INTO Sample(Count,Name,On,Tags,Widths) VALUES(3,'O''Neil',1,'[\"a\",\"b\"]','1,2.5')",
                SqlBuilder.BuildSingleObjInsert(o, new[] { "Count", "Name", "On", "Tags", "Widths" }));
            // Column names are paired with fields by position. The table name defaults to the type
            // name unless one is given.
            Assert.Equal("INSERT INTO T(a,b) VALUES(3,'O''Neil')", SqlBuilder.BuildSingleObjInsert(o, new[] { "a", "b" }, new[] { "Count", "Name" }, "T"));
            // With no field list, every property is written in declaration order and the enum goes
            // out as its quoted name. Only the start is checked.
            Assert.StartsWith("INSERT INTO T(Name,Count,Shade,On,Tags,Widths) VALUES('O''Neil',3,'Light',1,'[\"a\",\"b\"]',",
                SqlBuilder.BuildSingleObjInsert(o, "T"));
            // Update brackets each column, skips names the type lacks such as "Nope", and appends
            // the where text exactly as given.
            Assert.Equal("UPDATE Sample SET [Count]=3,[Name]='O''Neil',[On]=1 WHERE [Count]=1",
                SqlBuilder.BuildSingleObjUpdate(o, new[] { "Count", "Name", "On", "Nope" }, " WHERE [Count]=1"));
        }

        [Fact]
        public void SqlBuilder_WritesNumbersAlikeInEveryCulture_NullAsNull_DatesQuoted_BoolsAsBits()
        {
            var culture = CultureInfo.CurrentCulture;
            // German culture uses a comma as its decimal separator, so these asserts prove that
            // floats are written with a dot all the same.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var date = new DateTime(2020, 1, 2);
                Assert.Equal("INSERT INTO T(Size,Widths) VALUES(1.5,'1.5,2')",
                    SqlBuilder.BuildSingleObjInsert(new { Size = 1.5f, Widths = new List<float> { 1.5f, 2 } }, new[] { "Size", "Widths" }, "T"));
                Assert.Equal("INSERT INTO T(Size) VALUES(1.5)", SqlBuilder.BuildSingleObjInsert(new { Size = 1.5f }, "T"));
                Assert.Equal("UPDATE T SET [Size]=1.5", SqlBuilder.BuildSingleObjUpdate(new { Size = 1.5f }, new[] { "Size" }, "", "T"));
                // A null goes in as NULL, true as 1, and the DateTime quoted in its
                // current-culture ToString form, which is the form the interpolation reproduces.
                Assert.Equal("INSERT INTO T(a,b,c,d)" + Environment.NewLine + $"SELECT 1.5,NULL,'{date}',1",
                    SqlBuilder.BuildMultiInsert("T", new[] { "a", "b", "c", "d" }, new List<object[]> { new object[] { 1.5, null, date, true } }));
                // The expected line breaks are switched to Environment.NewLine. A null where
                // clause adds nothing after END.
                Assert.Equal($"UPDATE T\r\nSET v = CASE k\r\nWHEN 1 THEN NULL\r\nWHEN 2 THEN '{date}'\r\nWHEN 3 THEN 0\r\nWHEN 4 THEN 2.5\r\nEND\r\n".Replace("\r\n", Environment.NewLine),
                    SqlBuilder.BuildMultiUpdate("T", "v", "k", new Dictionary<object, object> { { 1, null }, { 2, date }, { 3, false }, { 4, 2.5f } }, null));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void SqlBuilder_RejectsBadArguments()
        {
            // A null object or an empty field list throws ArgumentNullException, and mismatched
            // column and field counts throw ArgumentException. Only unknown fields make the result
            // null.
            Assert.Throws<ArgumentNullException>(() => SqlBuilder.BuildSingleObjInsert<Sample>(null, new[] { "Name" }));
            Assert.Throws<ArgumentNullException>(() => SqlBuilder.BuildSingleObjUpdate(new Sample(), new string[0], ""));
            Assert.Throws<ArgumentException>(() => SqlBuilder.BuildSingleObjInsert(new Sample(), new[] { "a" }, new[] { "Name", "Count" }));
            Assert.Null(SqlBuilder.BuildSingleObjInsert(new Sample(), new[] { "Nope" }));
        }

        [Fact]
        public void SqlBuilder_BuildsCountsMultiStatementsAndFields()
        {
            // The names are bracketed, and the quote inside the value is doubled.
            Assert.Equal("SELECT COUNT(*) FROM [db].[sys].[sysobjects] WHERE [name]='t''x'", SqlBuilder.BuildTableCount("db", "t'x"));
            Assert.Equal("SELECT [g],COUNT(*) AS [c] FROM T WHERE x=1 GROUP BY [g] ORDER BY [c] DESC", SqlBuilder.BuildGroupCount("g", "c", "T", "WHERE x=1"));
            // An empty where clause leaves two spaces before GROUP BY, and the count argument adds
            // TOP 5.
            Assert.Equal("SELECT TOP 5 [g] AS [ga],COUNT(*) AS [c] FROM T  GROUP BY [g] ORDER BY [c] DESC", SqlBuilder.BuildGroupCount("g", "ga", "c", "T", "", 5));
            Assert.Equal("UPDATE T\r\nSET v = CASE k\r\nWHEN 1 THEN 'a'''\r\nWHEN 'b' THEN 2\r\nEND\r\nWHERE 1=1\r\n".Replace("\r\n", Environment.NewLine),
                SqlBuilder.BuildMultiUpdate("T", "v", "k", new Dictionary<object, object> { { 1, "a'" }, { "b", 2 } }, "WHERE 1=1"));
            // Rows are joined by " UNION" and a literal \r\n. Only the break after the header
            // follows Environment.NewLine.
            Assert.Equal("INSERT INTO T(a,b)" + Environment.NewLine + "SELECT 1,'x' UNION\r\nSELECT 2,'y'''",
                SqlBuilder.BuildMultiInsert("T", new[] { "a", "b" }, new List<object[]> { new object[] { 1, "x" }, new object[] { 2, "y'" } }));
            // Each dictionary entry becomes a subquery named by its key, with its value appended
            // as the filter.
            Assert.Equal("SELECT (SELECT COUNT(*) FROM T WHERE x=1) AS a,(SELECT COUNT(*) FROM T) AS b",
                SqlBuilder.BuildMultiCount("T", new Dictionary<string, string> { { "a", " WHERE x=1" }, { "b", "" } }));
            Assert.Equal("ALTER TABLE T ADD f int default(0) NOT NULL;", SqlBuilder.BuildAddField("T", "f", "int", 0));
            // A string default is quoted with its quotes doubled, while the number default above
            // goes unquoted.
            Assert.Equal("ALTER TABLE T ADD f nvarchar(9) default('x''y') NOT NULL;", SqlBuilder.BuildAddField("T", "f", "nvarchar(9)", "x'y"));
            Assert.Equal("SELECT COUNT(*) FROM syscolumns WHERE id=object_id('T') AND name='f'", SqlBuilder.BuildQueryField("T", "f"));
        }

        [Fact]
        public void OrderBuilder_JoinsItsParts()
        {
            var order = new OrderBuilder();
            // An empty builder prints "" rather than a bare ORDER BY.
            Assert.Equal("", order.ToString());
            order.And("a");
            order.And("name", "desc", true);
            order.And("b", " asc ", false);
            order.And("c", true);
            // The parts are joined by commas, and the direction text is trimmed. The true flag
            // wraps the field in a gb18030 conversion, and And with only a field adds it bare.
            Assert.Equal(" ORDER BY a,convert(name using gb18030) desc,b asc,convert(c using gb18030) ", order.ToString());
            order.Clear();
            Assert.Equal("", order.ToString());
        }
    }
}
