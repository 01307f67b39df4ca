/*
 * Builds SQL Server statement text by string concatenation and returns it without running it. It
 * covers single-row INSERT and UPDATE from an object's public properties read by reflection,
 * multi-row INSERT and CASE-based UPDATE from plain values, grouped and conditional counts, and
 * catalog queries for table and column existence. Literal values pass through two shared helpers:
 * EscapeSqlString doubles single quotes, and SqlValue chooses between quoted and bare forms. Table
 * names, field names and where clauses are inserted verbatim. A where clause that directly follows
 * a table name or SET list must bring its own leading space.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace syneTia
{
    ///<summary>
    ///sql语句生成器.
    ///</summary>
    [ComVisible(false)]
    public class SqlBuilder
    {
        /// <summary>
        /// Uses each name both as the column name and as the property to read.
        /// </summary>
        public static string BuildSingleObjInsert<T>(T sender, string[] fields, string tableName = null)
        {
            return BuildSingleObjInsert(sender, fields, fields, tableName);
        }

        /// <summary>
        /// fields gives the column list and properties gives the property names to read, paired by
        /// position. For example, fields {"user_name"} with properties {"Name"} reads Name into
        /// column user_name.
        /// </summary>
        public static string BuildSingleObjInsert<T>(T sender, string[] fields, string[] properties, string tableName = null)
        {
            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            if (fields == null || fields.Length == 0)
            {
                throw new ArgumentNullException(nameof(fields));
            }

            if (properties == null || properties.Length == 0)
            {
                throw new ArgumentNullException(nameof(properties));
            }

            if (fields.Length != properties.Length)
            {
                throw new ArgumentException("fields' length != properties' length");
            }

            // Falls back to the runtime type name of sender, not the name of T, so a derived
            // object passed as its base type targets the derived class's table.
            if (string.IsNullOrWhiteSpace(tableName))
            {
                tableName = sender.GetType().Name;
            }

            var stringBuilder = new StringBuilder();

            foreach (var property in properties)
            {
                // A name with no matching public property is skipped without error and adds no
                // value.
                var p = sender.GetType().GetProperty(property);
                if (p != null)
                {
                    var val = p.GetValue(sender);
                    // Numbers are written bare in invariant culture, so 1.5f becomes 1.5 even
                    // where the current culture uses a decimal comma. Bools become 1 or 0.
                    // Anything else is converted with ToString, escaped and quoted, and a null
                    // value ends up as an empty quoted string ''.
                    switch (val)
                    {
                        case int _:
                        case float _:
                            stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0},", val);
                            break;
                        case bool _:
                            stringBuilder.AppendFormat("{0},", (bool) val ? 1 : 0);
                            break;
                        case string[] _:
                            // A string array is turned into one text value by
                            // MyJsonConverter.SerializeObjectNullDefaultIgnore before escaping and
                            // quoting.
                            stringBuilder.AppendFormat("'{0}',", EscapeSqlString(MyJsonConverter.SerializeObjectNullDefaultIgnore(val)));
                            break;
                        case List<float> _:
                            // A float list becomes one quoted, comma-separated text value, so
                            // {1.5, 2} becomes '1.5,2'.
                            stringBuilder.AppendFormat("'{0}',", string.Join(",", (val as List<float>).Select(f => f.ToString(CultureInfo.InvariantCulture))));
                            break;
                        default:
                            stringBuilder.AppendFormat("'{0}',", EscapeSqlString(val));
                            break;
                    }
                }
            }

            // Returns null when none of the named properties exists on sender.
            if (stringBuilder.Length == 0)
            {
                return null;
            }

            // Every value was appended with a trailing comma. Dropping the last one leaves, for
            // instance, 3,'Bob',1, ready to be wrapped in parentheses.
            if (stringBuilder[stringBuilder.Length - 1] == ',')
            {
                stringBuilder.Remove(stringBuilder.Length - 1, 1);
            }

            var sqlValuesString = $"({stringBuilder})";
            return $"INSERT INTO {tableName}({string.Join(",", fields)}) VALUES{sqlValuesString}";
        }

        /// <summary>
        /// Inserts every public property of sender, using each property name as its column name.
        /// Here List&lt;float&gt; has no case of its own and takes the default ToString path.
        /// </summary>
        public static string BuildSingleObjInsert<T>(T sender, string tableName = null)
        {
            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            if (string.IsNullOrWhiteSpace(tableName))
            {
                tableName = sender.GetType().Name;
            }

            var stringBuilder = new StringBuilder();

            foreach (var pro in sender.GetType().GetProperties())
            {
                var val = pro.GetValue(sender);
                switch (val)
                {
                    case int _:
                    case float _:
                        stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0},", val);
                        break;
                    case bool _:
                        stringBuilder.AppendFormat("{0},", (bool) val ? 1 : 0);
                        break;
                    case string[] _:
                        stringBuilder.AppendFormat("'{0}',", EscapeSqlString(MyJsonConverter.SerializeObjectNullDefaultIgnore(val)));
                        break;
                    default:
                        stringBuilder.AppendFormat("'{0}',", EscapeSqlString(val));
                        break;
                }
            }

            if (stringBuilder.Length == 0)
            {
                return null;
            }

            if (stringBuilder[stringBuilder.Length - 1] == ',')
            {
                stringBuilder.Remove(stringBuilder.Length - 1, 1);
            }

            var sqlValuesString = $"({stringBuilder})";
            // The column list comes from a second GetProperties call, so columns pair with values
            // by the order in which both calls return the properties.
            var properties = sender.GetType().GetProperties().Select(property => property.Name).ToList();
            return $"INSERT INTO {tableName}({string.Join(",", properties)}) VALUES{sqlValuesString}";
        }

        /// <summary>
        /// Builds [field]=value pairs for the named properties and skips names with no match,
        /// returning null if none match. Numbers and bools are formatted as in the inserts; every
        /// other value takes the quoted ToString path.
        /// </summary>
        public static string BuildSingleObjUpdate<T>(T sender, string[] fields, string whereString, string tableName = null)
        {
            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            if (fields == null || fields.Length == 0)
            {
                throw new ArgumentNullException(nameof(fields));
            }

            if (string.IsNullOrWhiteSpace(tableName))
            {
                tableName = sender.GetType().Name;
            }

            var stringBuilder = new StringBuilder();

            foreach (var field in fields)
            {
                var property = sender.GetType().GetProperty(field);
                if (property != null)
                {
                    var val = property.GetValue(sender);
                    switch (val)
                    {
                        case int _:
                        case float _:
                            stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "[{0}]={1},", field, val);
                            break;
                        case bool _:
                            stringBuilder.AppendFormat("[{0}]={1},", field, (bool) val ? 1 : 0);
                            break;
                        default:
                            stringBuilder.AppendFormat("[{0}]='{1}',", field, EscapeSqlString(val));
                            break;
                    }
                }
            }

            if (stringBuilder.Length == 0)
            {
                return null;
            }

            if (stringBuilder[stringBuilder.Length - 1] == ',')
            {
                stringBuilder.Remove(stringBuilder.Length - 1, 1);
            }

            // whereString is appended right after the SET list with no separator. For example,
            // fields {"Name","Age"} with " WHERE Id=1" yields UPDATE T SET [Name]='Bob',[Age]=3
            // WHERE Id=1.
            return $"UPDATE {tableName} SET {stringBuilder}{whereString}";
        }

        public static string BuildTableCount(string databaseName, string tableName)
        {
            // Counts rows in the database's sys.sysobjects whose name equals tableName, so a
            // result above zero means an object of that name exists there.
            return $"SELECT COUNT(*) FROM [{databaseName}].[sys].[sysobjects] WHERE [name]='{EscapeSqlString(tableName)}'";
        }

        public static string BuildGroupCount(string groupFieldName, string countFieldName, string tableName, string whereString)
        {
            // whereString sits between the table and GROUP BY with a space on each side, so an
            // empty string is accepted. Groups come back largest count first.
            return $"SELECT [{groupFieldName}],COUNT(*) AS [{countFieldName}] FROM {tableName} {whereString} GROUP BY [{groupFieldName}] ORDER BY [{countFieldName}] DESC";
        }

        public static string BuildGroupCount(string groupFieldName, string groupFieldAlias, string countFieldName, string tableName, string whereString, int topCount)
        {
            var aliasString = string.IsNullOrWhiteSpace(groupFieldAlias) ? "" : $" AS [{groupFieldAlias}]";
            // A topCount of zero or less drops the TOP clause and returns every group, while
            // topCount 5 yields SELECT TOP 5 followed by the grouped column.
            var topString = topCount > 0 ? $"TOP {topCount} " : "";
            return $"SELECT {topString}[{groupFieldName}]{aliasString},COUNT(*) AS [{countFieldName}] FROM {tableName} {whereString} GROUP BY [{groupFieldName}] ORDER BY [{countFieldName}] DESC";
        }

        /// <summary>
        /// Sets one column on many rows in one statement, mapping each condition value to a new
        /// value through a CASE expression. For example, {1:"a", 2:"b"} gives UPDATE T, SET Col =
        /// CASE Id, WHEN 1 THEN 'a', WHEN 2 THEN 'b', END, each on its own line. The CASE has no
        /// ELSE branch, so rows whose condition value matches no key receive NULL unless
        /// whereString restricts the rows.
        /// </summary>
        public static string BuildMultiUpdate(string tableName, string updateFieldName, string conditionFieldName, Dictionary<object, object> dataDict, string whereString)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine($"UPDATE {tableName}");
            stringBuilder.AppendLine($"SET {updateFieldName} = CASE {conditionFieldName}");
            foreach (var kv in dataDict)
            {
                var condition = kv.Key;
                var value = kv.Value;
                stringBuilder.AppendLine($"WHEN {SqlValue(condition)} THEN {SqlValue(value)}");
            }

            stringBuilder.AppendLine("END");
            if (!string.IsNullOrWhiteSpace(whereString))
            {
                stringBuilder.AppendLine(whereString);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Inserts many rows with one INSERT ... SELECT statement: one SELECT of SqlValue literals
        /// per row, joined by UNION. Because UNION removes duplicates, identical rows are inserted
        /// only once.
        /// </summary>
        public static string BuildMultiInsert(string tableName, string[] insertFieldNames, List<object[]> valueArrayList)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine($"INSERT INTO {tableName}({string.Join(",", insertFieldNames)})");
            foreach (var valueArray in valueArrayList)
            {
                stringBuilder.Append("SELECT ");
                foreach (var val in valueArray)
                {
                    stringBuilder.Append(SqlValue(val));
                    stringBuilder.Append(",");
                }

                // Removes the comma after the row's last value.
                stringBuilder.Remove(stringBuilder.Length - 1, 1);
                stringBuilder.Append(" UNION\r\n");
            }

            // Strips the final " UNION\r\n", which is exactly eight characters, so the statement
            // ends with the last row's SELECT.
            stringBuilder.Remove(stringBuilder.Length - 8, 8);

            return stringBuilder.ToString();
        }

        ///<param name="fieldWhereDict">key:字段名 value:查询条件</param>
        public static string BuildMultiCount(string tableName, Dictionary<string, string> fieldWhereDict)
        {
            // Returns one row with a column per dictionary entry, each a scalar subquery, and the
            // value is appended straight after the table name. For example, {"Active": " WHERE
            // State=1"} on Users gives SELECT (SELECT COUNT(*) FROM Users WHERE State=1) AS
            // Active.
            var stringBuilder = new StringBuilder();
            stringBuilder.Append("SELECT ");
            foreach (var kv in fieldWhereDict)
            {
                stringBuilder.AppendFormat("(SELECT COUNT(*) FROM {0}{1}) AS {2},", tableName, kv.Value, kv.Key);
            }

            stringBuilder.Remove(stringBuilder.Length - 1, 1);
            return stringBuilder.ToString();
        }

        public static string BuildAddField(string tableName, string fieldName, string fieldType, object defaultValue)
        {
            // A numeric column type or numeric value is written bare through ToString, as in
            // default(0). A string is escaped and quoted, as in default('n/a'). Any other value
            // enters the text through its own ToString.
            if (fieldType == "int" || fieldType == "float" || defaultValue is int || defaultValue is float)
            {
                defaultValue = defaultValue.ToString();
            }
            else if (defaultValue is string)
            {
                defaultValue = $"'{EscapeSqlString(defaultValue)}'";
            }

            return $"ALTER TABLE {tableName} ADD {fieldName} {fieldType} default({defaultValue}) NOT NULL;";
        }

        public static string BuildQueryField(string tableName, string fieldName)
        {
            // Counts syscolumns entries with this name under the table's object id, so a result
            // above zero means the column exists.
            return $"SELECT COUNT(*) FROM syscolumns WHERE id=object_id('{EscapeSqlString(tableName)}') AND name='{EscapeSqlString(fieldName)}'";
        }

        // 值类型的数字按固定格式不加引号写出；null 写作 NULL，bool 写作 1/0，日期与其余值加引号
        private static string SqlValue(object value)
        {
            if (value == null)
            {
                return "NULL";
            }

            if (value is bool)
            {
                return (bool) value ? "1" : "0";
            }

            // Value types other than DateTime, such as 2.5m, are written bare in invariant culture
            // as 2.5, while a string such as O'Neil becomes 'O''Neil'.
            return value.GetType().IsValueType && !(value is DateTime) ? Convert.ToString(value, CultureInfo.InvariantCulture) : $"'{EscapeSqlString(value)}'";
        }

        /// <summary>
        /// Returns null for null input. Otherwise it doubles each single quote, so O'Neil becomes
        /// O''Neil and can sit inside a quoted SQL literal.
        /// </summary>
        private static string EscapeSqlString(object value)
        {
            return value?.ToString().Replace("'", "''");
        }
    }
}
