using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using selvoRix.Entity;

namespace selvoRix
{
    /// <summary>
    /// Owns one read cursor over the font data, and every parse step moves that same stream
    /// position, so calls on one instance must not interleave.
    /// </summary>
    [ComVisible(false)]
    public class FontReader : IDisposable
    {
        /// <summary>
        /// Shared cursor for all readers: each Get* method starts wherever the previous Seek left
        /// it. Dispose closes it even when the caller supplied it.
        /// </summary>
        readonly Stream _fs;
        /// <summary>
        /// Directory entries keyed by four-character tag, such as "cmap" or "OS/2". It stays null
        /// when the input was empty, so table lookups then have no directory to consult.
        /// </summary>
        readonly TableDirectory _tableDirectory;
        /// <summary>
        /// Opens the file for reading and parses its header. A zero-length file sets IsInvalid and
        /// returns with the stream still open and no directory read.
        /// </summary>
        public FontReader(string fileName)
        {
            // A missing path throws before any handle is opened.
            if (!File.Exists(fileName))
            {
                throw new Exception("文件" + fileName + "不存在");
            }
            // The FileStream is held until Dispose. The empty-file path does not close it, so
            // callers still need to dispose an invalid reader.
            _fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            if (_fs == null || _fs.Length <= 0)
            {
                IsInvalid = true;
                return;
            }

            // GetTableDirectory must follow GetOffsetTable directly, because it reads from the
            // position where the offset table left the stream (byte 12).
            try
            {
                var offsetTable = GetOffsetTable(_fs);

                _tableDirectory = GetTableDirectory(_fs, offsetTable);
            }
            catch
            {
                // A file whose table directory cannot be read is closed again.
                _fs.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Wraps a caller's stream, which must support Length and Seek. The reader takes it over
        /// and Dispose closes it. Unlike the path constructor, a parse failure here propagates
        /// without closing the stream.
        /// </summary>
        public FontReader(Stream stream)
        {
            _fs = stream;
            if (_fs == null || _fs.Length <= 0)
            {
                IsInvalid = true;
                return;
            }

            var offsetTable = GetOffsetTable(stream);
            _tableDirectory = GetTableDirectory(stream, offsetTable);
        }
        /// <summary>
        /// Closes the underlying stream in both constructor paths, including one the caller
        /// supplied.
        /// </summary>
        public void Dispose()
        {
            _fs.Close();
            _fs.Dispose();
        }

        /// <summary>
        /// Set only when the stream is empty. A true value means the directory was never read, so
        /// GetFontTable and GetFontFileInfo have no tables to use.
        /// </summary>
        public bool IsInvalid { get; set; }

        /// <summary>
        /// Parses the requested tables into a new FontTable. Tags not in the font, or not handled
        /// by the switch, are skipped silently. Nothing is cached across calls, so each call reads
        /// its tables from the stream again.
        /// </summary>
        public FontTable GetFontTable(List<string> fontTableTags)
        {
            // An empty list is rejected the same way as null, with ArgumentNullException.
            if (fontTableTags == null || fontTableTags.Count == 0)
                throw new ArgumentNullException(nameof(fontTableTags));

            var fontTable = new FontTable();
            // The result does not depend on list order, because each case tests its target for
            // null first and reads any dependencies on demand. A repeated tag is therefore parsed
            // only once.
            foreach (var tableTag in fontTableTags)
            {
                // An absent table leaves its FontTable property null rather than throwing.
                if (!_tableDirectory.ContainsKey(tableTag))
                    continue;
                switch (tableTag)
                {
                    case "cmap":
                        if (fontTable.CmapTable == null)
                        {
                            // Each reader expects the stream at the start of its table, so every
                            // branch seeks to the directory offset before calling it.
                            _fs.Seek(_tableDirectory["cmap"].offset, SeekOrigin.Begin);
                            fontTable.CmapTable = GetCmapTable(_fs, _tableDirectory["cmap"]);
                        }
                        break;
                    case "glyf":
                        if (fontTable.GlyfTable == null)
                        {
                            // glyf cannot be decoded alone. Glyph positions come from loca, whose
                            // entry count comes from maxp and whose entry width comes from head.
                            // These are therefore read first, in that order, and kept in the
                            // result. This relies on the font also listing head, maxp and loca.
                            if (fontTable.LocaTable == null)
                            {
                                if (fontTable.HeadTable == null)
                                {
                                    _fs.Seek(_tableDirectory["head"].offset, SeekOrigin.Begin);
                                    fontTable.HeadTable = GetHeadTable(_fs);
                                }
                                if (fontTable.MaxpTable == null)
                                {
                                    _fs.Seek(_tableDirectory["maxp"].offset, SeekOrigin.Begin);
                                    fontTable.MaxpTable = GetMaxpTable(_fs);
                                }
                                _fs.Seek(_tableDirectory["loca"].offset, SeekOrigin.Begin);
                                // The glyf directory item is passed, not loca's, because its
                                // length bounds the size of the last glyph.
                                fontTable.LocaTable = GetLocaTable(_fs, _tableDirectory["glyf"], fontTable.HeadTable, fontTable.MaxpTable);
                            }
                            // This seek must follow loca parsing, since reading loca moved the
                            // shared stream away from glyf.
                            _fs.Seek(_tableDirectory["glyf"].offset, SeekOrigin.Begin);
                            fontTable.GlyfTable = GetGlyfTable(_fs, fontTable.LocaTable);
                        }
                        break;
                    case "head":
                        if (fontTable.HeadTable == null)
                        {
                            _fs.Seek(_tableDirectory["head"].offset, SeekOrigin.Begin);
                            fontTable.HeadTable = GetHeadTable(_fs);
                        }
                        break;
                    case "hhea":
                        if (fontTable.HheaTable == null)
                        {
                            _fs.Seek(_tableDirectory["hhea"].offset, SeekOrigin.Begin);
                            fontTable.HheaTable = GetHheaTable(_fs);
                        }
                        break;
                    case "loca":
                        // Same dependency chain as the glyf case, without the glyph parse. A later
                        // "glyf" request in the same call reuses this LocaTable.
                        if (fontTable.LocaTable == null)
                        {
                            if (fontTable.HeadTable == null)
                            {
                                _fs.Seek(_tableDirectory["head"].offset, SeekOrigin.Begin);
                                fontTable.HeadTable = GetHeadTable(_fs);
                            }
                            if (fontTable.MaxpTable == null)
                            {
                                _fs.Seek(_tableDirectory["maxp"].offset, SeekOrigin.Begin);
                                fontTable.MaxpTable = GetMaxpTable(_fs);
                            }
                            _fs.Seek(_tableDirectory["loca"].offset, SeekOrigin.Begin);
                            fontTable.LocaTable = GetLocaTable(_fs, _tableDirectory["glyf"], fontTable.HeadTable, fontTable.MaxpTable);
                        }
                        break;
                    case "maxp":
                        if (fontTable.MaxpTable == null)
                        {
                            _fs.Seek(_tableDirectory["maxp"].offset, SeekOrigin.Begin);
                            fontTable.MaxpTable = GetMaxpTable(_fs);
                        }
                        break;
                    case "name":
                        if (fontTable.NameTable == null)
                        {
                            _fs.Seek(_tableDirectory["name"].offset, SeekOrigin.Begin);
                            fontTable.NameTable = GetNameTable(_fs, _tableDirectory["name"]);
                        }
                        break;
                    // The tag match is exact and case-sensitive, including the slash.
                    case "OS/2":
                        if (fontTable.Os2Table == null)
                        {
                            _fs.Seek(_tableDirectory["OS/2"].offset, SeekOrigin.Begin);
                            fontTable.Os2Table = GetOs2Table(_fs);
                        }
                        break;
                    case "post":
                        if (fontTable.PostTable == null)
                        {
                            _fs.Seek(_tableDirectory["post"].offset, SeekOrigin.Begin);
                            fontTable.PostTable = GetPostTable(_fs);
                        }
                        break;
                }
            }
            return fontTable;
        }

        /// <summary>
        /// Collects display strings from the name table into a dictionary that always has the same
        /// eleven keys. Missing values stay empty strings rather than being absent.
        /// </summary>
        public Dictionary<string, string> GetFontFileInfo()
        {
            var dic = new Dictionary<string, string>
            {
                {"title",""},
                {"subtitle",""},
                {"idtitle",""},
                {"idsubtitle",""},
                {"copyright",""},
                {"version",""},
                {"postname",""},
                {"chName",""},
                {"jpName",""},
                {"enName",""},
                {"url",""}
            };
            // Only the name table is parsed. If the font has none, NameTable is null and the
            // all-empty dictionary is returned.
            var info = GetFontTable(new List<string> { "name" });
            if (info?.NameTable == null) return dic;

            // NameRecords is null when the table declares zero records.
            if (info.NameTable.NameRecords == null) return dic;
            foreach (var item in info.NameTable.NameRecords)
            {
                //英文
                if (item.platformID == 3 && item.encodingID == 1 && item.languageID == 1033)
                {
                    switch (item.nameID)
                    {
                        case 0:
                            if (string.IsNullOrWhiteSpace(dic["copyright"]))
                                dic["copyright"] = item.nameString;
                            break;
                        case 1:
                            if (string.IsNullOrWhiteSpace(dic["enName"]))
                                dic["enName"] = item.nameString;
                            break;
                        case 2:
                            if (string.IsNullOrWhiteSpace(dic["subtitle"]))
                                dic["subtitle"] = item.nameString;
                            break;
                        case 5:
                            if (string.IsNullOrWhiteSpace(dic["version"]))
                                dic["version"] = item.nameString;
                            break;
                        case 6:
                            if (string.IsNullOrWhiteSpace(dic["postname"]))
                                dic["postname"] = item.nameString;
                            break;
                        case 11:
                            if (string.IsNullOrWhiteSpace(dic["url"]))
                                dic["url"] = item.nameString;
                            break;
                        case 16:
                            if (string.IsNullOrWhiteSpace(dic["idtitle"]))
                                dic["idtitle"] = item.nameString;
                            break;
                        case 17:
                            if (string.IsNullOrWhiteSpace(dic["idsubtitle"]))
                                dic["idsubtitle"] = item.nameString;
                            break;
                    }
                }
                //日本
                if (item.platformID == 3 && item.encodingID == 1 && item.languageID == 1041)
                {
                    // Same mapping as the English block, except that ID 1 fills jpName.
                    switch (item.nameID)
                    {
                        case 0:
                            if (string.IsNullOrWhiteSpace(dic["copyright"]))
                                dic["copyright"] = item.nameString;
                            break;
                        case 1:
                            if (string.IsNullOrWhiteSpace(dic["jpName"]))
                                dic["jpName"] = item.nameString;
                            break;
                        case 2:
                            if (string.IsNullOrWhiteSpace(dic["subtitle"]))
                                dic["subtitle"] = item.nameString;
                            break;
                        case 5:
                            if (string.IsNullOrWhiteSpace(dic["version"]))
                                dic["version"] = item.nameString;
                            break;
                        case 6:
                            if (string.IsNullOrWhiteSpace(dic["postname"]))
                                dic["postname"] = item.nameString;
                            break;
                        case 11:
                            if (string.IsNullOrWhiteSpace(dic["url"]))
                                dic["url"] = item.nameString;
                            break;
                        case 16:
                            if (string.IsNullOrWhiteSpace(dic["idtitle"]))
                                dic["idtitle"] = item.nameString;
                            break;
                        case 17:
                            if (string.IsNullOrWhiteSpace(dic["idsubtitle"]))
                                dic["idsubtitle"] = item.nameString;
                            break;
                    }
                }
                //简体中文
                if (item.platformID == 3 && item.encodingID == 1 && item.languageID == 2052)
                {
                    // Same mapping again, with ID 1 filling chName.
                    switch (item.nameID)
                    {
                        case 0:
                            if (string.IsNullOrWhiteSpace(dic["copyright"]))
                                dic["copyright"] = item.nameString;
                            break;
                        case 1:
                            if (string.IsNullOrWhiteSpace(dic["chName"]))
                                dic["chName"] = item.nameString;
                            break;
                        case 2:
                            if (string.IsNullOrWhiteSpace(dic["subtitle"]))
                                dic["subtitle"] = item.nameString;
                            break;
                        case 5:
                            if (string.IsNullOrWhiteSpace(dic["version"]))
                                dic["version"] = item.nameString;
                            break;
                        case 6:
                            if (string.IsNullOrWhiteSpace(dic["postname"]))
                                dic["postname"] = item.nameString;
                            break;
                        case 11:
                            if (string.IsNullOrWhiteSpace(dic["url"]))
                                dic["url"] = item.nameString;
                            break;
                        case 16:
                            if (string.IsNullOrWhiteSpace(dic["idtitle"]))
                                dic["idtitle"] = item.nameString;
                            break;
                        case 17:
                            if (string.IsNullOrWhiteSpace(dic["idsubtitle"]))
                                dic["idsubtitle"] = item.nameString;
                            break;
                    }
                }
            }

            // title is derived, never read from a record: the Chinese name comes first, then
            // Japanese, then English. For example, records giving only enName "Foo" and jpName
            // "Bar" yield title "Bar". With none of the three, title stays empty.
            if (!string.IsNullOrWhiteSpace(dic["chName"]))
                dic["title"] = dic["chName"];
            else if (!string.IsNullOrWhiteSpace(dic["jpName"]))
                dic["title"] = dic["jpName"];
            else if (!string.IsNullOrWhiteSpace(dic["enName"]))
                dic["title"] = dic["enName"];

            return dic;
        }
        /// <summary>
        /// Reads the sfnt offset table. The first four bytes, the version tag, are skipped, and the
        /// stream is left at byte 12, where the table directory begins.
        /// </summary>
        OffsetTable GetOffsetTable(Stream fs)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException(nameof(fs));
            }
            var offsetTable = new OffsetTable();
            byte[] buffer = new byte[2];
            fs.Seek(4, SeekOrigin.Begin);
            fs.Read(buffer, 0, 2);
            // Fonts store integers big-endian; reversing the bytes before BitConverter yields the
            // right value on a little-endian host. For example, bytes 00 0A become 0A 00 and read
            // as 10. The same idiom is used throughout.
            offsetTable.numTables = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            offsetTable.searchRange = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            offsetTable.entrySelector = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            // searchRange, entrySelector and rangeShift are kept but not used here, since
            // directory entries are read one after another rather than by binary search.
            offsetTable.rangeShift = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            return offsetTable;
        }

        /// <summary>
        /// Reads numTables consecutive 16-byte entries from the current position and keys them by
        /// tag. A numTables of 0 gives an empty directory.
        /// </summary>
        TableDirectory GetTableDirectory(Stream fs, OffsetTable offsetTable)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException(nameof(fs));
            }
            if (offsetTable == null)
            {
                throw new ArgumentNullException(nameof(offsetTable));
            }
            var tableDirectory = new TableDirectory();
            for (int i = 0; i < offsetTable.numTables; i++)
            {
                var item = GetTableDirectoryItem(fs);
                tableDirectory.Add(item.tag, item);
            }
            return tableDirectory;
        }

        /// <summary>
        /// One directory entry is a four-byte tag followed by checksum, offset and length as
        /// big-endian unsigned 32-bit values. The offset counts from the start of the file and is
        /// what GetFontTable seeks to.
        /// </summary>
        TableDirectoryItem GetTableDirectoryItem(Stream fs)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException(nameof(fs));
            }
            var tableDirectoryItem = new TableDirectoryItem();
            byte[] buffer = new byte[4];
            fs.Read(buffer, 0, 4);
            // The tag is decoded with the platform default encoding and not trimmed. A tag padded
            // with spaces keeps them and must be requested that way.
            tableDirectoryItem.tag = Encoding.Default.GetString(buffer);
            fs.Read(buffer, 0, 4);
            tableDirectoryItem.checkSum = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 4);
            tableDirectoryItem.offset = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 4);
            tableDirectoryItem.length = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
            return tableDirectoryItem;
        }
        /// <summary>
        /// Expects the stream at the cmap start. Reads the header, then one encoding record per
        /// declared subtable. CmapSubTables stays null when NumTables is 0.
        /// </summary>
        CmapTable GetCmapTable(Stream fs, TableDirectoryItem tableDirectoryItem)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException(nameof(fs));
            }

            var cmapTable = new CmapTable();
            cmapTable.CmapHeader = GetCmapHeader(fs);
            if (cmapTable.CmapHeader.NumTables > 0)
                cmapTable.CmapSubTables = new List<CmapSubTable>();
            for (int i = 0; i < cmapTable.CmapHeader.NumTables; i++)
            {
                // The directory item is passed so that subtable offsets, which are relative to the
                // cmap start, can be turned into file positions.
                cmapTable.CmapSubTables.Add(GetCmapSubTable(fs, tableDirectoryItem));
            }
            return cmapTable;
        }
        CmapHeader GetCmapHeader(Stream fs)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException(nameof(fs));
            }
            var cmapHeader = new CmapHeader();
            byte[] buffer = new byte[2];
            // Skips the 2-byte version, then reads the subtable count, leaving the stream at the
            // first encoding record.
            fs.Seek(2, SeekOrigin.Current);
            fs.Read(buffer, 0, 2);
            cmapHeader.NumTables = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            return cmapHeader;
        }
        /// <summary>
        /// Reads one 8-byte encoding record, then jumps to the subtable it points at. There it
        /// reads the format header and, for format 4, the mapping arrays. It then returns to just
        /// after the record, so the next call reads the next record.
        /// </summary>
        CmapSubTable GetCmapSubTable(Stream fs, TableDirectoryItem tableDirectoryItem)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException(nameof(fs));
            }

            var cmapSubTable = new CmapSubTable();
            // One 4-byte buffer serves both field sizes. For 2-byte fields only bytes 0–1 are
            // filled, and after reversal they sit at indexes 2–3, which is why ToUInt16 reads at
            // index 2. For example, bytes 00 03 become [?, ?, 03, 00] and read as 3; the stale
            // bytes are ignored.
            byte[] buffer = new byte[4];
            fs.Read(buffer, 0, 2);
            cmapSubTable.platformID = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            cmapSubTable.encodingID = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 4);
            cmapSubTable.offset = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
            var position = fs.Position;
            // The absolute position is the cmap offset from the directory plus the subtable offset
            // from the record.
            fs.Seek(tableDirectoryItem.offset + cmapSubTable.offset, SeekOrigin.Begin);
            fs.Read(buffer, 0, 2);
            cmapSubTable.format = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            cmapSubTable.length = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            cmapSubTable.version = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 2);
            // Only format 4 is decoded. Other formats keep just format, length and version, and
            // Format4 is left null.
            switch (cmapSubTable.format)
            {
                case 4:
                    cmapSubTable.Format4 = GetCmapSubTableFormat4(fs);
                    break;
                default:
                    break;
            }
            // Restoring the saved position is what lets GetCmapTable read the records one after
            // another.
            fs.Seek(position, SeekOrigin.Begin);
            return cmapSubTable;
        }
        /// <summary>
        /// Parses the format 4 segment arrays, which follow the six bytes already consumed by
        /// GetCmapSubTable. Each array has segCountX2 / 2 entries. They come in the order endCount,
        /// a pad word, startCount, idDelta, idRangeOffset.
        /// </summary>
        CmapSubTableFormat4 GetCmapSubTableFormat4(Stream fs)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException(nameof(fs));
            }
            var cmapSubTableFormat4 = new CmapSubTableFormat4();
            byte[] buffer = new byte[2];
            fs.Read(buffer, 0, 2);
            cmapSubTableFormat4.segCountX2 = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            cmapSubTableFormat4.searchRange = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            cmapSubTableFormat4.entrySelector = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            cmapSubTableFormat4.rangeShift = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            cmapSubTableFormat4.endCount = new ushort[cmapSubTableFormat4.segCountX2 / 2];
            for (int i = 0; i < cmapSubTableFormat4.segCountX2 / 2; i++)
            {
                fs.Read(buffer, 0, 2);
                cmapSubTableFormat4.endCount[i] = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            }
            fs.Read(buffer, 0, 2);
            cmapSubTableFormat4.reservedPad = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            cmapSubTableFormat4.startCount = new ushort[cmapSubTableFormat4.segCountX2 / 2];
            for (int i = 0; i < cmapSubTableFormat4.segCountX2 / 2; i++)
            {
                fs.Read(buffer, 0, 2);
                cmapSubTableFormat4.startCount[i] = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            }
            cmapSubTableFormat4.idDelta = new short[cmapSubTableFormat4.segCountX2 / 2];
            for (int i = 0; i < cmapSubTableFormat4.segCountX2 / 2; i++)
            {
                fs.Read(buffer, 0, 2);
                // idDelta is read as signed, unlike the other arrays.
                cmapSubTableFormat4.idDelta[i] = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
            }
            cmapSubTableFormat4.idRangeOffset = new ushort[cmapSubTableFormat4.segCountX2 / 2];
            for (int i = 0; i < cmapSubTableFormat4.segCountX2 / 2; i++)
            {
                fs.Read(buffer, 0, 2);
                cmapSubTableFormat4.idRangeOffset[i] = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            }
            //计算出glyphIdArray数组的长度
            long total = 0;
            // The size is estimated from the segment ranges, skipping the last segment. For
            // example, segments 0x20–0x7E and 0xFFFF–0xFFFF give 0x7E − 0x20 + 1 = 95 entries,
            // with the final segment excluded. A segment whose start is above its end adds
            // nothing.
            for (int i = 0; i < cmapSubTableFormat4.segCountX2 / 2 - 1; i++)
            {
                var count = cmapSubTableFormat4.endCount[i] - cmapSubTableFormat4.startCount[i] + 1;
                if (count > 0)
                    total += count;
            }
            //不超过流中剩余的数据
            var remaining = (fs.Length - fs.Position) / 2;
            // The cap is measured in 2-byte units to the end of the whole stream, not to the
            // subtable's length.
            if (total > remaining)
                total = remaining;
            if (total < 0)
                total = 0;
            int sum = (int)total;
            cmapSubTableFormat4.glyphIdArray = new ushort[sum];
            for (int i = 0; i < sum; i++)
            {
                fs.Read(buffer, 0, 2);
                cmapSubTableFormat4.glyphIdArray[i] = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            }
            return cmapSubTableFormat4;
        }
        /// <summary>
        /// Expects the stream at the start of glyf and remembers that position as the base. For
        /// each loca entry it seeks base + offset before parsing, so glyphs are read in loca order,
        /// one per entry, including empty ones.
        /// </summary>
        GlyfTable GetGlyfTable(Stream fs, LocaTable locaTable)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException(nameof(fs));
            }
            if (locaTable == null)
            {
                throw new ArgumentNullException(nameof(locaTable));
            }
            var glyfTable = new GlyfTable();
            var position = fs.Position;
            foreach (var item in locaTable)
            {
                fs.Seek(position + item.offset, SeekOrigin.Begin);
                glyfTable.Add(GetGlyfTableItem(fs, item));
            }
            return glyfTable;
        }
        GlyfTableItem GetGlyfTableItem(Stream fs, LocaTableItem locaTableItem)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException(nameof(fs));
            }
            if (locaTableItem == null)
            {
                throw new ArgumentNullException(nameof(locaTableItem));
            }
            var glyfTableItem = new GlyfTableItem();
            // A zero-length entry has no data at its offset, so a default head is used instead of
            // reading, which would consume the next glyph's bytes.
            glyfTableItem.GlyfTableItemHead = locaTableItem.length > 0 ? GetGlyfTableItemHead(fs) : new GlyfTableItemHead();
            // Outlines are read only for simple glyphs, those with a positive contour count.
            // Zero-contour and composite glyphs (negative count) get an empty body.
            glyfTableItem.GlyfTableItemBody = glyfTableItem.GlyfTableItemHead.numberOfContours > 0 ? GetGlyfTableItemBody(fs, glyfTableItem.GlyfTableItemHead) : new GlyfTableItemBody();
            return glyfTableItem;
        }
        /// <summary>
        /// Reads the 10-byte glyph header: a signed contour count followed by the bounding box.
        /// </summary>
        GlyfTableItemHead GetGlyfTableItemHead(Stream fs)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException(nameof(fs));
            }
            var glyfTableItemHead = new GlyfTableItemHead();
            byte[] buffer = new byte[2];
            fs.Read(buffer, 0, 2);
            glyfTableItemHead.numberOfContours = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            glyfTableItemHead.xMin = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            glyfTableItemHead.yMin = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            glyfTableItemHead.xMax = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            glyfTableItemHead.yMax = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
            return glyfTableItemHead;
        }
        /// <summary>
        /// Decodes a simple glyph in file order: contour end indexes, instructions, flags, then x
        /// and y values. Each step depends on the one before it for how many bytes to read.
        /// </summary>
        GlyfTableItemBody GetGlyfTableItemBody(Stream fs, GlyfTableItemHead glyfTableItemHead)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException(nameof(fs));
            }
            if (glyfTableItemHead == null)
            {
                throw new ArgumentNullException(nameof(glyfTableItemHead));
            }
            var glyfTableItemBody = new GlyfTableItemBody();
            glyfTableItemBody.endPtsOfContours = new List<ushort>();
            byte[] buffer = new byte[2];
            for (int j = 0; j < glyfTableItemHead.numberOfContours; j++)
            {
                fs.Read(buffer, 0, 2);
                glyfTableItemBody.endPtsOfContours.Add(BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0));
            }
            // The point count is the last contour's end index plus one, so ends [3, 7] mean 8
            // points. This needs at least one contour, which the caller's positive-count check
            // guarantees.
            glyfTableItemBody.numberOfPoints = (ushort)(glyfTableItemBody.endPtsOfContours.Last() + 1);
            fs.Read(buffer, 0, 2);
            glyfTableItemBody.instructionLength = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            // With no instructions the array is left null rather than empty.
            if (glyfTableItemBody.instructionLength > 0)
            {
                glyfTableItemBody.instructions = new byte[glyfTableItemBody.instructionLength];
                fs.Read(glyfTableItemBody.instructions, 0, glyfTableItemBody.instructionLength);
            }
            // Flags are expanded so there is exactly one per point.
            glyfTableItemBody.flags = new byte[glyfTableItemBody.numberOfPoints];
            for (int j = 0; j < glyfTableItemBody.numberOfPoints; j++)
            {
                glyfTableItemBody.flags[j] = (byte)fs.ReadByte();
                // Bit 3 (REPEAT): the next byte counts the further points that take the same flag.
                if ((glyfTableItemBody.flags[j] & 0x08) != 0)
                {
                    var repeat = fs.ReadByte();
                    // Each repeat copies the current flag forward and advances j, stopping at the
                    // last point even if the count is larger. For example, at j = 0 with flag 0x09
                    // and repeat 2, flags[0..2] become 0x09 and the outer loop resumes at j = 3.
                    for (int k = 0; k < repeat && j + 1 < glyfTableItemBody.numberOfPoints; k++, j++)
                        glyfTableItemBody.flags[j + 1] = glyfTableItemBody.flags[j];
                }
            }
            // X values come after all flags. BitArray index 0 is the lowest flag bit, so
            // bitArray[1] is the short-x bit and bitArray[4] the x sign/same bit. Values are
            // stored as read, as per-point deltas; nothing here sums them into absolute positions.
            glyfTableItemBody.xCoordinates = new short[glyfTableItemBody.numberOfPoints];
            for (int j = 0; j < glyfTableItemBody.numberOfPoints; j++)
            {
                var bitArray = new BitArray(new[] { glyfTableItemBody.flags[j] });
                // Short form is one unsigned byte, positive when bit 4 is set and negated
                // otherwise. For example, flag 0x13 with byte 0x05 gives 5, and flag 0x03 with the
                // same byte gives −5.
                if (bitArray[1])
                {
                    fs.Read(buffer, 0, 1);
                    glyfTableItemBody.xCoordinates[j] = bitArray[4] ? buffer[0] : (short)-buffer[0];
                }
                else
                {
                    // In long form, a set bit 4 means no bytes are stored and the value is 0;
                    // otherwise a signed 16-bit value follows.
                    if (bitArray[4])
                    {
                        glyfTableItemBody.xCoordinates[j] = 0;
                    }
                    else
                    {
                        fs.Read(buffer, 0, 2);
                        glyfTableItemBody.xCoordinates[j] = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
                    }
                }
            }
            // Y values follow all x values and use bits 2 and 5 the way x uses bits 1 and 4.
            glyfTableItemBody.yCoordinates = new short[glyfTableItemBody.numberOfPoints];
            for (int j = 0; j < glyfTableItemBody.numberOfPoints; j++)
            {
                var bitArray = new BitArray(new[] { glyfTableItemBody.flags[j] });
                if (bitArray[2])
                {
                    fs.Read(buffer, 0, 1);
                    glyfTableItemBody.yCoordinates[j] = bitArray[5] ? buffer[0] : (short)(-buffer[0]);
                }
                else
                {
                    if (bitArray[5])
                    {
                        glyfTableItemBody.yCoordinates[j] = 0;
                    }
                    else
                    {
                        fs.Read(buffer, 0, 2);
                        glyfTableItemBody.yCoordinates[j] = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
                    }
                }
            }
            return glyfTableItemBody;
        }
        /// <summary>
        /// Expects the stream at the head table start. The sixteen skipped bytes are the version,
        /// revision, checksum adjustment and magic number, which this reader does not keep.
        /// </summary>
        HeadTable GetHeadTable(Stream fs)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException(nameof(fs));
            }
            var headTable = new HeadTable();
            fs.Seek(4, SeekOrigin.Current);
            fs.Seek(4, SeekOrigin.Current);
            fs.Seek(4, SeekOrigin.Current);
            fs.Seek(4, SeekOrigin.Current);
            byte[] buffer = new byte[2];
            fs.Read(buffer, 0, 2);
            headTable.flags = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            headTable.unitsPerEm = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            // Skips the two 8-byte date fields to reach the bounding box.
            fs.Seek(8, SeekOrigin.Current);
            fs.Seek(8, SeekOrigin.Current);
            fs.Read(buffer, 0, 2);
            headTable.xMin = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            headTable.yMin = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            headTable.xMax = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            headTable.yMax = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            headTable.macStyle = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            headTable.lowestRecPPEM = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            headTable.fontDirectionHint = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            // indexToLocFormat sets the loca entry width in GetLocaTable: 1 means 32-bit offsets,
            // and any other value means 16-bit.
            headTable.indexToLocFormat = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
            return headTable;
        }
        /// <summary>
        /// Skips the 4-byte version and reads only the three vertical metrics; the remaining hhea
        /// fields are not parsed.
        /// </summary>
        HheaTable GetHheaTable(Stream fs)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException(nameof(fs));
            }
            var hheaTable = new HheaTable();
            fs.Seek(4, SeekOrigin.Current);
            byte[] buffer = new byte[2];
            fs.Read(buffer, 0, 2);
            hheaTable.ascender = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            hheaTable.descender = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            hheaTable.lineGap = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
            return hheaTable;
        }
        /// <summary>
        /// Builds one entry per glyph, with the count taken from maxp. Each entry has an offset
        /// into glyf and a length equal to the gap to the next offset. The last length is measured
        /// to the end of glyf using the directory item passed in, which is glyf's. Requires maxp as
        /// well as head.
        /// </summary>
        LocaTable GetLocaTable(Stream fs, TableDirectoryItem tableDirectoryItem, HeadTable headTable, MaxpTable maxpTable)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException(nameof(fs));
            }
            if (headTable == null)
            {
                throw new ArgumentNullException(nameof(headTable));
            }
            var locaTable = new LocaTable();
            if (headTable.indexToLocFormat == 1)
            {
                byte[] buffer = new byte[4];
                for (int i = 0; i < maxpTable.numGlyphs; i++)
                {
                    fs.Read(buffer, 0, 4);
                    locaTable.Add(new LocaTableItem { offset = (int)BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0) });
                    // A length can only be set once the following offset is known, so each
                    // iteration fills in the previous entry.
                    if (i > 0)
                        locaTable[i - 1].length = locaTable[i].offset - locaTable[i - 1].offset;
                }
                // Example: long offsets 0, 40, 40 with a glyf length of 100 give lengths 40, 0,
                // 60. The zero marks an empty glyph.
                locaTable.Last().length = (int)tableDirectoryItem.length - locaTable.Last().offset;
            }
            else
            {
                // Short format: 16-bit entries holding the offset divided by 2.
                byte[] buffer = new byte[2];
                for (int i = 0; i < maxpTable.numGlyphs; i++)
                {
                    fs.Read(buffer, 0, 2);
                    // Example: stored values 0, 10, 25 become offsets 0, 20, 50, and with a glyf
                    // length of 80 the lengths are 20, 30, 30.
                    locaTable.Add(new LocaTableItem { offset = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0) * 2 });
                    if (i > 0)
                        locaTable[i - 1].length = locaTable[i].offset - locaTable[i - 1].offset;
                }
                locaTable.Last().length = (int)tableDirectoryItem.length - locaTable.Last().offset;
            }
            return locaTable;
        }
        /// <summary>
        /// Skips the 4-byte version and reads only numGlyphs, which sets the loca entry count.
        /// </summary>
        MaxpTable GetMaxpTable(Stream fs)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException(nameof(fs));
            }
            var maxpTable = new MaxpTable();
            fs.Seek(4, SeekOrigin.Current);
            byte[] buffer = new byte[2];
            fs.Read(buffer, 0, 2);
            maxpTable.numGlyphs = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            return maxpTable;
        }
        /// <summary>
        /// Expects the stream at the name table start. Reads the 6-byte header, then each 12-byte
        /// record, jumping to its string and back so the next record follows on.
        /// </summary>
        NameTable GetNameTable(Stream fs, TableDirectoryItem tableDirectoryItem)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException(nameof(fs));
            }
            if (tableDirectoryItem == null)
            {
                throw new ArgumentNullException(nameof(tableDirectoryItem));
            }
            var nameTable = new NameTable();
            byte[] buffer = new byte[2];
            var nameHeader = new NameHeader();
            fs.Read(buffer, 0, 2);
            nameHeader.format = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            nameHeader.numberOfRecords = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            nameHeader.storageOffset = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            nameTable.NameHeader = nameHeader;
            // NameRecords stays null when there are zero records, and GetFontFileInfo checks for
            // this.
            if (nameHeader.numberOfRecords > 0)
                nameTable.NameRecords = new List<NameRecord>();
            for (int j = 0; j < nameHeader.numberOfRecords; j++)
            {
                var nameRecord = new NameRecord();
                fs.Read(buffer, 0, 2);
                nameRecord.platformID = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
                fs.Read(buffer, 0, 2);
                nameRecord.encodingID = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
                fs.Read(buffer, 0, 2);
                nameRecord.languageID = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
                fs.Read(buffer, 0, 2);
                nameRecord.nameID = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
                fs.Read(buffer, 0, 2);
                nameRecord.stringLength = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
                fs.Read(buffer, 0, 2);
                nameRecord.stringOffset = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
                var position = fs.Position;

                byte[] stringBytes = new byte[nameRecord.stringLength];
                // The string position is the table offset plus the storage offset from the header
                // plus the record's own offset.
                fs.Seek(tableDirectoryItem.offset + nameHeader.storageOffset + nameRecord.stringOffset, SeekOrigin.Begin);
                fs.Read(stringBytes, 0, nameRecord.stringLength);
                // Platforms 0 and 3 decode as UTF-16 big-endian, and platform 1 uses the system
                // default encoding. Any other platform leaves nameString unset.
                if (nameRecord.platformID == 0)
                {
                    nameRecord.nameString = Encoding.BigEndianUnicode.GetString(stringBytes);
                }
                else if (nameRecord.platformID == 1)
                {
                    nameRecord.nameString = Encoding.Default.GetString(stringBytes);
                }
                else if (nameRecord.platformID == 3)
                {
                    nameRecord.nameString = Encoding.BigEndianUnicode.GetString(stringBytes);
                }
                // Returning to the saved position keeps the record reads in sequence.
                fs.Seek(position, SeekOrigin.Begin);
                nameTable.NameRecords.Add(nameRecord);
            }
            return nameTable;
        }
        /// <summary>
        /// Reads OS/2 fields in fixed order from the table start, after skipping the version. It
        /// reads through usMaxContext whatever the table's size, using the same 4-byte buffer and
        /// index-2 idiom as the cmap reader for 16-bit fields.
        /// </summary>
        Os2Table GetOs2Table(Stream fs)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException(nameof(fs));
            }
            var os2Table = new Os2Table();
            fs.Seek(2, SeekOrigin.Current);//skip version
            byte[] buffer = new byte[4];
            fs.Read(buffer, 0, 2);
            os2Table.xAvgCharWidth = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.usWeightClass = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.usWidthClass = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.fsType = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.ySubscriptXSize = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.ySubscriptYSize = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.ySubscriptXOffset = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.ySubscriptYOffset = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.ySuperscriptXSize = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.ySuperscriptYSize = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.ySuperscriptXOffset = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.ySuperscriptYOffset = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.yStrikeoutSize = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.yStrikeoutPosition = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.sFamilyClass = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2);
            // PANOSE is ten single bytes lying between sFamilyClass and the Unicode ranges, so
            // this call must stay at this point in the sequence.
            os2Table.panose = GetOs2TablePanose(fs);
            fs.Read(buffer, 0, 4);
            os2Table.ulUnicodeRange1 = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 4);
            os2Table.ulUnicodeRange2 = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 4);
            os2Table.ulUnicodeRange3 = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 4);
            os2Table.ulUnicodeRange4 = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 4);
            // The vendor ID is four raw bytes decoded with the default encoding, not reversed.
            os2Table.achVendID = Encoding.Default.GetString(buffer);
            fs.Read(buffer, 0, 2);
            os2Table.fsSelection = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.usFirstCharIndex = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.usLastCharIndex = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.sTypoAscender = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.sTypoDescender = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.sTypoLineGap = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.usWinAscent = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.usWinDescent = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 2);
            // 32-bit fields fill the whole 4-byte buffer, so they read at index 0.
            fs.Read(buffer, 0, 4);
            os2Table.ulCodePageRange1 = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 4);
            os2Table.ulCodePageRange2 = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
            fs.Read(buffer, 0, 2);
            os2Table.sxHeight = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.sCapHeight = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.usDefaultChar = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.usBreakChar = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            os2Table.usMaxContext = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 2);
            return os2Table;
        }
        /// <summary>
        /// Copies the ten PANOSE bytes in order. No byte-order handling is needed, since each field
        /// is one byte.
        /// </summary>
        Panose GetOs2TablePanose(Stream fs)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException(nameof(fs));
            }
            var panose = new Panose();
            byte[] buffer = new byte[10];
            fs.Read(buffer, 0, 10);
            panose.bFamilyType = buffer[0];
            panose.bSerifStyle = buffer[1];
            panose.bWeight = buffer[2];
            panose.bProportion = buffer[3];
            panose.bContrast = buffer[4];
            panose.bStrokeVariation = buffer[5];
            panose.bArmStyle = buffer[6];
            panose.bLetterform = buffer[7];
            panose.bMidline = buffer[8];
            panose.bXHeight = buffer[9];
            return panose;
        }
        /// <summary>
        /// Only the fixed header is parsed; glyph names beyond it are not read.
        /// </summary>
        PostTable GetPostTable(Stream fs)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException(nameof(fs));
            }
            var postTable = new PostTable();
            postTable.PostHeader = GetPostHeader(fs);
            return postTable;
        }
        /// <summary>
        /// Reads the header fields in order, splitting 16.16 fixed values into signed high and low
        /// words.
        /// </summary>
        PostHeader GetPostHeader(Stream fs)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException(nameof(fs));
            }
            var header = new PostHeader();
            byte[] buffer = new byte[4];
            fs.Read(buffer, 0, 4);
            // Reversing the bytes b0 b1 b2 b3 gives b3 b2 b1 b0, so index 2 yields the big-endian
            // word b0 b1 (high) and index 0 yields b2 b3 (low). For example, 00 03 00 00 gives
            // high 3 and low 0.
            header.formatType = new Fixed { high = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2), low = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0) };
            fs.Read(buffer, 0, 4);
            header.italicAngle = new Fixed { high = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2), low = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0) };
            fs.Read(buffer, 0, 2);
            header.underlinePosition = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 2);
            header.underlineThickness = BitConverter.ToInt16(buffer.Reverse().ToArray(), 2);
            fs.Read(buffer, 0, 4);
            header.isFixedPitch = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
            return header;
        }
    }
}
