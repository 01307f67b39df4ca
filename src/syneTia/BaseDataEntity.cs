/*
 * Base class for data entities that carry paging counters, an error state and date and time stamps
 * alongside their own properties. An entity can be built from JSON through GetEntityByJson, or
 * from the current row of an IDataReader, where WriteValue copies each column into the public
 * property of the same name and converts it by the property's type. CheckData and the SetException
 * overloads share the error state: ErrorCode, ExceptionCode, ExceptionMessage and the Exception
 * flag. CheckData reads that flag before validating and sets it on failure. Reflection helpers
 * read and write properties by name and list those carrying a DescriptionAttribute.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace syneTia
{
    /// <summary>
    /// 基于数据库实体类的基类
    /// </summary>
    [ComVisible(false)]
    [Serializable]    
    public class BaseDataEntity : IDisposable
    {
        /// <summary>
        /// Backing store for TimeStamp; it stays empty until the getter first fills it or a value
        /// is set.
        /// </summary>
        private string _timeStamp;
        public string Guid { get; set; }
        
        /// <summary>
        /// JsonProperty maps the camelCase JSON names id, pageNum, pageSize, pageCount and
        /// totalCount; the other properties use their own names.
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("pageNum")]
        public int PageNum { get; set; }

        [JsonProperty("pageSize")]
        public int PageSize { get; set; }

        [JsonProperty("pageCount")]
        public int PageCount { get; set; }

        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }
        
        public int OrderTag { get; set; }

        public bool ContainDisabled { get; set; }

        public bool IsDisabled { get; set; }

        public int ErrorCode { get; set; }

        public bool Exception { get; set; }

        public string ExceptionCode { get; set; }

        public string ExceptionMessage { get; set; }

        [Description("时间戳"), Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public string TimeStamp
        {
            // Filled from Environ.TimeStamp on the first read while blank, then kept, so repeated
            // reads return the same stamp; setting null or whitespace makes the next read fetch a
            // new one.
            get
            {
                if (string.IsNullOrWhiteSpace(_timeStamp))
                {
                    _timeStamp = Environ.TimeStamp;
                }
                return _timeStamp;
            }
            set { _timeStamp = value; }
        }

        public string DateStamp { get; set; }

        public string Token { get; set; }

        public int Tag { get; set; }

        public BaseDataEntity()
        {
            
        }

        /// <summary>
        /// Exception is taken as given rather than derived from the message, so (false, "text")
        /// leaves the flag clear.
        /// </summary>
        public BaseDataEntity(bool exception, string exceptionMessage)
        {
            Exception = exception;
            ExceptionMessage = exceptionMessage;
        }

        /// <summary>
        /// Always marks the entity as failed, even when exceptionCode is blank.
        /// </summary>
        public BaseDataEntity(string exceptionCode, string exceptionMessage)
        {
            Exception = true;
            ExceptionCode = exceptionCode;
            ExceptionMessage = exceptionMessage;
        }

        /// <summary>
        /// The reader must already be positioned on a row; WriteValue copies that row.
        /// </summary>
        public BaseDataEntity(System.Data.IDataReader dataReader)
        {
            WriteValue(dataReader);
        }



        /// <summary>
        /// Never throws on bad input: blank text or invalid JSON returns a new entity with
        /// Exception true and the error text in ExceptionMessage.
        /// </summary>
        public static BaseDataEntity GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new BaseDataEntity
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException(nameof(json)).Message
                };
            }
            try
            {
                return JsonConvert.DeserializeObject<BaseDataEntity>(json);
            }
            catch (Exception ex)
            {
                return new BaseDataEntity
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }
        }

        /// <summary>
        /// Checks each value in dictionary order and stops at the first bad one, setting ErrorCode
        /// 24 and a message and returning false; an entity already in the exception state fails at
        /// once. Success leaves the error state untouched. For example, {"userId": 0} gives "param:
        /// userId is invalid." and false.
        /// </summary>
        public bool CheckData(Dictionary<string, object> propertyDict)
        {
            if (Exception)
                return false;
            foreach (var keyValuePair in propertyDict)
            {
                if (keyValuePair.Value == null)
                {
                    SetException(24, "param: " + keyValuePair.Key + " is null.");
                    return false;
                }
                var type = keyValuePair.Value.GetType();
                // Only List<int> and List<string> are checked for being empty; any other generic
                // value passes unchecked.
                if (type.IsGenericType)
                {
                    if(type == typeof(List<int>))
                    {
                        if (keyValuePair.Value == null || ((List<int>)keyValuePair.Value).Count == 0)
                        {
                            SetException(24, "param: " + keyValuePair.Key + " is null.");
                            return false;
                        }
                        continue;
                    }
                    else if (type == typeof(List<string>))
                    {
                        if (keyValuePair.Value == null || ((List<string>)keyValuePair.Value).Count == 0)
                        {
                            SetException(24, "param: " + keyValuePair.Key + " is null.");
                            return false;
                        }
                        continue;
                    }
                    continue;
                }
                switch (Type.GetTypeCode(type))
                {
                    case TypeCode.Int16:
                    case TypeCode.Int32:
                        // Convert.ToInt32 is needed because a boxed short cannot be unboxed
                        // straight to int; the Int64 case can cast directly because the box holds
                        // a long.
                        if (Convert.ToInt32(keyValuePair.Value) <= 0)
                        {
                            SetException(24, "param: " + keyValuePair.Key + " is invalid.");
                            return false;
                        }
                        break;
                    case TypeCode.Int64:
                        if ((long)keyValuePair.Value <= 0)
                        {
                            SetException(24, "param: " + keyValuePair.Key + " is invalid.");
                            return false;
                        }
                        break;
                    case TypeCode.String:
                        if (string.IsNullOrWhiteSpace((string)keyValuePair.Value))
                        {
                            SetException(24, "param: " + keyValuePair.Key + " is null.");
                            return false;
                        }
                        break;
                    case TypeCode.Single:
                        break;
                    // Any other type, such as bool, double, decimal or DateTime, fails the check.
                    default:
                        SetException(24, "param: " + keyValuePair.Key + " 未完成数据检查");
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Keeps the first eight characters of TimeStamp, filling TimeStamp first if it is blank; a
        /// stamp shorter than eight characters makes Substring throw.
        /// </summary>
        public void AutoSetDateStamp()
        {
            DateStamp = TimeStamp.Substring(0, 8);
        }

        /// <summary>
        /// Sets only DateStamp, so it may disagree with an already stored TimeStamp;
        /// RefreshCurrentDateTimeStamp renews both.
        /// </summary>
        public void GetCurrentDateStamp()
        {
            DateStamp = Environ.DateStamp;
        }

        public void RefreshCurrentDateTimeStamp()
        {
            TimeStamp = Environ.TimeStamp;
            DateStamp = Environ.DateStamp;
        }

        /// <summary>
        /// The flag follows the message, so a blank message clears Exception.
        /// </summary>
        public void SetException(string exceptionMessage)
        {
            ExceptionMessage = exceptionMessage;
            Exception = !string.IsNullOrWhiteSpace(ExceptionMessage);
        }

        /// <summary>
        /// Here the flag follows the code, so a blank code clears Exception even when a message is
        /// given.
        /// </summary>
        public void SetException(string exceptionCode, string exceptionMessage)
        {
            ExceptionCode = exceptionCode;
            ExceptionMessage = exceptionMessage;
            Exception = !string.IsNullOrWhiteSpace(ExceptionCode);
        }

        /// <summary>
        /// ErrorCode is stored either way, but the flag follows the message; ExceptionCode is left
        /// as it was.
        /// </summary>
        public void SetException(int errorCode, string exceptionMessage)
        {
            ErrorCode = errorCode;
            ExceptionMessage = exceptionMessage;
            Exception = !string.IsNullOrWhiteSpace(ExceptionMessage); 
        }

        /// <summary>
        /// Maps each public property name to the text of its first DescriptionAttribute and skips
        /// properties without one; on BaseDataEntity itself only TimeStamp qualifies, mapping to
        /// "时间戳".
        /// </summary>
        public Dictionary<string, string> GetPropertyDictionary()
        {
            var propertyInfos = GetType().GetProperties();
            var propertyDict = new Dictionary<string, string>();
            foreach (var propertyInfo in propertyInfos)
            {
                var att = propertyInfo.GetCustomAttributes(typeof(DescriptionAttribute), true);
                if (att.Length > 0)
                {
                    if (att[0] is DescriptionAttribute descriptionAttribute)
                    {
                        propertyDict.Add(propertyInfo.Name, descriptionAttribute.Description);
                    }
                }
            }
            return propertyDict;
        }

        /// <summary>
        /// Looks up a public property by exact, case-sensitive name; an unknown name returns null.
        /// </summary>
        public object GetPropertyValue(string propertyName)
        {
            var propertyInfo = GetType().GetProperty(propertyName);
            return propertyInfo?.GetValue(this, null);
        }

        /// <summary>
        /// An unknown name is ignored, while a value of the wrong type makes SetValue throw
        /// ArgumentException.
        /// </summary>
        public void SetPropertyValue(string propertyName, object value)
        {
            var propertyInfo = GetType().GetProperty(propertyName);
            propertyInfo?.SetValue(this, value, null);
        }

        /// <summary>
        /// Each column is handled in its own try block, so a column that fails to convert is logged
        /// and skipped while later columns still load. Columns with no matching property, or
        /// holding DBNull, are skipped.
        /// </summary>
        public void WriteValue(IDataReader dataReader)
        {
            for (var i = 0; i < dataReader.FieldCount; i++)
            {
                try
                {
                    
                    var propertyInfo = GetType().GetProperty(dataReader.GetName(i));
                    
                    if (propertyInfo == null)
                        continue;
                    if (dataReader.GetValue(i) == DBNull.Value)
                        continue;
                    if (propertyInfo.PropertyType.IsEnum)
                    {
                        // Text is parsed with Enum.Parse without ignoring case, so it must match a
                        // member name exactly; numeric values go through Enum.ToObject.
                        if (dataReader.GetValue(i).GetType().IsEquivalentTo(typeof(string)))
                        {
                            propertyInfo.SetValue(this, Enum.Parse(propertyInfo.PropertyType, dataReader.GetValue(i).ToString(), false));
                        }
                        else
                        {
                            propertyInfo.SetValue(this, Enum.ToObject(propertyInfo.PropertyType, dataReader.GetValue(i)), null);
                        }
                    }
                    else if (propertyInfo.PropertyType == typeof(bool))
                    {
                        propertyInfo.SetValue(this, Convert.ToBoolean(dataReader.GetValue(i)), null);
                    }
                    else if (propertyInfo.PropertyType == typeof(float))
                    {
                        propertyInfo.SetValue(this, Convert.ToSingle(dataReader.GetValue(i)), null);
                    }
                    else if (propertyInfo.PropertyType.IsGenericType && Nullable.GetUnderlyingType(propertyInfo.PropertyType) == null)
                    {
                        // Reached only for generic types other than Nullable<T>; nullable
                        // properties fall through to direct assignment below.
                        if (propertyInfo.PropertyType == typeof(List<string>))
                        {
                            propertyInfo.SetValue(this, dataReader.GetValue(i).ToString().Split(',').ToList());
                        }

                        else if (propertyInfo.PropertyType == typeof(List<int>))
                        {
                            var tempString = dataReader.GetValue(i).ToString();
                            // Blank text gives an empty list and "1,2,3" gives [1, 2, 3]; a
                            // non-numeric item makes int.Parse throw, so the column is skipped.
                            propertyInfo.SetValue(this, string.IsNullOrWhiteSpace(tempString) ? 
                                new List<int>() :
                                tempString.Split(',').ToList().Select(int.Parse).ToList());
                        }
                        else if (propertyInfo.PropertyType == typeof(List<float>))
                        {
                            var tempString = dataReader.GetValue(i).ToString();
                            // Parsed with the invariant culture, so "1.5,2" gives [1.5, 2]
                            // whatever the machine's decimal separator.
                            propertyInfo.SetValue(this, string.IsNullOrWhiteSpace(tempString) ?
                                new List<float>() :
                                tempString.Split(',').ToList().Select(item => float.Parse(item, System.Globalization.CultureInfo.InvariantCulture)).ToList());
                        }
                        else
                        {
                            propertyInfo.SetValue(this, dataReader.GetValue(i).ToString().Split(',').ToList());
                        }
                    }
                    else if (propertyInfo.PropertyType == typeof(Image))
                    {
                        // An Image property is not set from the column; the raw value goes to a
                        // property named after the column plus "String", if one exists.
                        propertyInfo = GetType().GetProperty(dataReader.GetName(i) + "String");
                        propertyInfo?.SetValue(this, dataReader.GetValue(i), null);
                    }
                    else
                    {
                        if
                            (dataReader.GetValue(i) is Guid ||
                             dataReader.GetValue(i) is DateTime
                            )
                        {
                            // A Guid or DateTime bound to a string property is turned into text
                            // with Convert.ToString, which formats a DateTime in the current
                            // culture.
                            if (propertyInfo.PropertyType == typeof(string))
                            {
                                propertyInfo.SetValue(this, Convert.ToString(dataReader.GetValue(i)), null);
                                continue;
                            }
                        }
                        if (propertyInfo.PropertyType == typeof(int))
                        {
                            // A long or decimal is narrowed with Convert.ToInt32, so decimal 2.5
                            // rounds to 2 (to even); a value outside int range throws and the
                            // column is skipped.
                            if (dataReader.GetValue(i) is long || dataReader.GetValue(i) is decimal)
                            {
                                propertyInfo.SetValue(this, Convert.ToInt32(dataReader.GetValue(i)), null);
                                continue;
                            }
                        }
                        propertyInfo.SetValue(this, dataReader.GetValue(i), null);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// Does nothing here; derived classes override it to release their own resources.
        /// </summary>
        public virtual void Dispose()
        {

        }
    }
}
