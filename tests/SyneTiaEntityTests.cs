/*
 * Tests the entity base types: BaseDataEntity turns JSON into an entity, checks parameter
 * dictionaries and records errors through SetException. It also fills typed properties from a data
 * reader row through WriteValue and reads or writes properties by name and by Description.
 * FontEntity supplies one property for each kind of conversion WriteValue has to handle: enums,
 * comma-separated lists, strings, floats, booleans and nullable values. Described exercises
 * BaseData.GetDescription over public and private fields, and FontRow and FontCard check how
 * TransExpV2 copies matching properties between two types. Each test builds its own objects, so no
 * state is shared between them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using syneTia;
using Xunit;

namespace garraTec.Tests
{
    /// <summary>
    /// Tag, Token, Id, PageNum and TimeStamp, used by the tests below, come from BaseDataEntity
    /// rather than from this class.
    /// </summary>
    public class FontEntity : BaseDataEntity
    {
        public Shade Weight { get; set; }
        public Shade Style { get; set; }
        public List<string> Names { get; set; }
        public List<int> Ids { get; set; }
        public List<float> Widths { get; set; }
        public string Key { get; set; }
        public string Added { get; set; }
        public float Size { get; set; }
        public bool Embedded { get; set; }
        public int? Rank { get; set; }
        public DateTime? Seen { get; set; }
        /// <summary>
        /// The Description attribute is what brings Title into GetPropertyDictionary next to the
        /// base TimeStamp entry; properties without one are left out.
        /// </summary>
        [Description("标题")] public string Title { get; set; }
    }

#pragma warning disable CS0414
    /// <summary>
    /// CS0414 is disabled because _count is assigned but only ever read by reflection inside
    /// GetDescription.
    /// </summary>
    public class Described : BaseData
    {
        public string Name = "x";
        private int _count = 2;
        /// <summary>
        /// Empty stays null so that Describe shows how null fields are handled: "Empty=" with
        /// containNull true, nothing at all with false.
        /// </summary>
        public string Empty = null;
        public string Describe(bool containNull, bool containTypeName) => GetDescription(this, containNull, containTypeName);
    }

    /// <summary>
    /// FontRow has Extra, which FontCard lacks, and FontCard has a read-only Kind and a writable
    /// Note, which FontRow lacks, so the copy meets a mismatch in both directions.
    /// </summary>
    public class FontRow { public int Id { get; set; } public string Title { get; set; } public string Extra { get; set; } }

    public class FontCard { public int Id { get; set; } public string Title { get; set; } public string Kind => "card"; public string Note { get; set; } }

    // U8: entities.
    public class SyneTiaEntityTests
    {
        [Fact]
        public void GetEntityByJson_ReadsTheEntity()
        {
            // The keys are matched regardless of case, so "id" and "pageNum" land in Id and
            // PageNum, and the parsed entity starts without the exception flag.
            var entity = BaseDataEntity.GetEntityByJson("{\"id\":5,\"pageNum\":2,\"Guid\":\"g\",\"TimeStamp\":\"20200101\"}");
            Assert.Equal((5, 2, "g", "20200101", false), (entity.Id, entity.PageNum, entity.Guid, entity.TimeStamp, entity.Exception));
        }

        [Theory]
        [InlineData(" ", "json")]
        [InlineData("{bad", "line 1")]
        public void GetEntityByJson_EmptyOrBrokenGivesAnExceptionEntity(string json, string inMessage)
        {
            var entity = BaseDataEntity.GetEntityByJson(json);
            Assert.True(entity.Exception);
            Assert.Contains(inMessage, entity.ExceptionMessage);
        }

        [Fact]
        public void CheckData_PassesValidValues_AndFailsInTheExceptionState()
        {
            var entity = new BaseDataEntity();
            // Ints, shorts, longs, non-blank strings, floats, non-empty lists and even an empty
            // dictionary all pass, so only lists are checked for emptiness.
            Assert.True(entity.CheckData(new Dictionary<string, object>
            {
                { "a", 1 }, { "b", (short)2 }, { "c", 3L }, { "d", "x" }, { "e", 1.5f },
                { "f", new List<int> { 1 } }, { "g", new List<string> { "a" } }, { "h", new Dictionary<int, int>() }
            }));
            Assert.False(entity.Exception);
            // An entity already in the exception state fails CheckData even for an empty
            // dictionary, where no value is looked at.
            Assert.False(new BaseDataEntity(true, "earlier").CheckData(new Dictionary<string, object>()));
        }

        /// <summary>
        /// Each case pairs a value with its message suffix: null, a blank string and empty lists
        /// read as null, zero and a negative long as invalid, and a double falls to the last
        /// message.
        /// </summary>
        public static IEnumerable<object[]> InvalidValues => new[]
        {
            new object[] { null, "is null." },
            new object[] { 0, "is invalid." },
            new object[] { -1L, "is invalid." },
            new object[] { " ", "is null." },
            new object[] { new List<int>(), "is null." },
            new object[] { new List<string>(), "is null." },
            new object[] { 1.5d, "未完成数据检查" },
        };

        [Theory]
        [MemberData(nameof(InvalidValues))]
        public void CheckData_RejectsWithCode24(object value, string message)
        {
            var entity = new BaseDataEntity();
            // The valid "ok" entry comes first, so the failure must name the second key; for 0 the
            // entity ends with code 24, the flag set and "param: k is invalid.".
            Assert.False(entity.CheckData(new Dictionary<string, object> { { "ok", "y" }, { "k", value } }));
            Assert.Equal((24, true, "param: k " + message), (entity.ErrorCode, entity.Exception, entity.ExceptionMessage));
        }

        [Fact]
        public void SetException_FlagFollowsMessageOrCode()
        {
            var entity = new BaseDataEntity();
            // With one argument the flag follows whether the message is blank: "m" sets it and " "
            // clears it.
            entity.SetException("m");
            Assert.True(entity.Exception);
            entity.SetException(" ");
            Assert.False(entity.Exception);

            // With two strings the flag follows the first argument and ignores the second.
            entity.SetException("C1", "");
            Assert.True(entity.Exception);
            entity.SetException("", "message");
            Assert.False(entity.Exception);

            // With an int code the flag follows the message again, while ErrorCode is stored
            // either way: 8 with a null message leaves the flag false.
            entity.SetException(7, "m");
            Assert.Equal((7, true), (entity.ErrorCode, entity.Exception));
            entity.SetException(8, null);
            Assert.Equal((8, false), (entity.ErrorCode, entity.Exception));
        }

        [Fact]
        public void WriteValue_ReadsADataTableRow()
        {
            var table = new DataTable();
            // Every column is typed object, so each cell keeps its own CLR type and WriteValue
            // must convert it. "Bold" and 1 both give Shade.Bold, and the comma strings split into
            // lists. The Guid and the DateTime become strings through ToString, while 5L, 6m, 2.5
            // and 1 become int, int, float and bool.
            foreach (var column in new[] { "Weight", "Style", "Names", "Ids", "Widths", "Key", "Added", "Id", "PageNum", "Size", "Embedded", "Unknown", "Tag", "Token" })
                table.Columns.Add(column, typeof(object));
            var guid = Guid.NewGuid();
            var added = new DateTime(2020, 1, 2, 3, 4, 5);
            // Unknown has no matching property and is ignored without stopping the row.
            table.Rows.Add("Bold", 1, "a,b", "1,2", "1.5,2", guid, added, 5L, 6m, 2.5, 1, "u", DBNull.Value, 12);

            // Tag starts at 9 so that skipping the DBNull cell shows as this value surviving the
            // read.
            var entity = new FontEntity { Tag = 9 };
            using (var reader = table.CreateDataReader())
            {
                // A new reader sits before the first row, so Read must move it onto the row
                // WriteValue reads.
                reader.Read();
                entity.WriteValue(reader);
            }
            Assert.Equal((Shade.Bold, Shade.Bold), (entity.Weight, entity.Style));
            Assert.Equal(new[] { "a", "b" }, entity.Names);
            Assert.Equal(new[] { 1, 2 }, entity.Ids);
            Assert.Equal(new[] { 1.5f, 2f }, entity.Widths);
            Assert.Equal((guid.ToString(), added.ToString()), (entity.Key, entity.Added));
            Assert.Equal((5, 6, 2.5f, true), (entity.Id, entity.PageNum, entity.Size, entity.Embedded));
            // DBNull is skipped; a column of the wrong type is skipped without stopping the rest.
            Assert.Equal((9, null), (entity.Tag, entity.Token));
        }

        [Fact]
        public void WriteValue_BlankListsAndAWrongEnumName()
        {
            var table = new DataTable();
            // Columns added without a type hold strings, so all three cells arrive as text.
            table.Columns.Add("Ids");
            table.Columns.Add("Names");
            table.Columns.Add("Weight");
            table.Rows.Add("", "", "bold");
            var entity = new FontEntity { Weight = Shade.Light };
            using (var reader = table.CreateDataReader())
            {
                reader.Read();
                entity.WriteValue(reader);
            }
            // An empty string gives an empty int list but a string list holding one "". The
            // lower-case "bold" does not set the enum, leaving the preset Shade.Light.
            Assert.Empty(entity.Ids);
            Assert.Equal(new[] { "" }, entity.Names);
            Assert.Equal(Shade.Light, entity.Weight);
        }

        [Fact]
        public void WriteValue_NullablePropertiesAndFloatListsInAnyCulture()
        {
            var table = new DataTable();
            foreach (var column in new[] { "Rank", "Seen", "Widths" })
                table.Columns.Add(column, typeof(object));
            var seen = new DateTime(2021, 5, 6);
            table.Rows.Add(3, seen, "1.5,2");
            var entity = new FontEntity();
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // de-DE uses the comma as its decimal separator, so this checks that "1.5,2" is still
            // split on commas and read as 1.5 and 2 whatever the current culture.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                using (var reader = table.CreateDataReader())
                {
                    reader.Read();
                    entity.WriteValue(reader);
                }
            }
            finally
            {
                // The culture is restored in finally so that a failed read cannot leave de-DE on
                // this thread for later tests.
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
            // An int and a DateTime reach the nullable int? Rank and DateTime? Seen.
            Assert.Equal((3, seen), (entity.Rank, entity.Seen));
            Assert.Equal(new[] { 1.5f, 2f }, entity.Widths);
        }

        [Fact]
        public void PropertyDictionaryAndPropertyValues()
        {
            var entity = new FontEntity();
            // Only properties carrying a Description appear, mapped from name to description.
            Assert.Equal(new Dictionary<string, string> { { "Title", "标题" }, { "TimeStamp", "时间戳" } }, entity.GetPropertyDictionary());

            entity.SetPropertyValue("Key", "k");
            // Unknown names are ignored when set and read back as null. A known property given a
            // value of the wrong type throws ArgumentException, as a string does for the int Id.
            entity.SetPropertyValue("Nope", 1);
            Assert.Equal("k", entity.GetPropertyValue("Key"));
            Assert.Null(entity.GetPropertyValue("Nope"));
            Assert.Throws<ArgumentException>(() => entity.SetPropertyValue("Id", "x"));
        }

        [Fact]
        public void BaseData_GetDescription_ListsFields()
        {
            var described = new Described();
            // Fields are listed in declaration order, private ones included, each as name=value
            // ending in CRLF. The bracketed type name appears only when asked for, and the null
            // field only with containNull true.
            Assert.Equal("[Described]\r\nName=x\r\n_count=2\r\nEmpty=\r\n", described.Describe(true, true));
            Assert.Equal("Name=x\r\n_count=2\r\n", described.Describe(false, false));
        }

        [Fact]
        public void TransExpV2_CopiesWritableProperties()
        {
            // Properties are matched by name: Id and Title are copied, Extra has nowhere to go,
            // and the read-only Kind keeps its own value.
            var card = TransExpV2<FontRow, FontCard>.Trans(new FontRow { Id = 4, Title = "t", Extra = "e" });
            // Note is writable here and missing from FontRow: it stays unset.
            Assert.Equal((4, "t", "card", null), (card.Id, card.Title, card.Kind, card.Note));
        }
    }
}
