/*
 * Saves an object to a file as indented JSON and reads it back, writing enums as their names
 * through StringEnumConverter.
 */
using System.IO;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Converters;

namespace syneTia
{
    [ComVisible(false)]
    // 序列化或者反序列化一个对象,注意json序列化对空类型支持
    public class SerializerHelper
    {
        public static void Serialize<T>(T obj, string @file)
        {
            // File.CreateText overwrites any existing file.
            using (StreamWriter sw = File.CreateText(@file))
            {
                JsonSerializer serializer = new JsonSerializer();
                serializer.Converters.Add(new StringEnumConverter());
                serializer.Formatting = Formatting.Indented;
                serializer.Serialize(sw, obj);
            }
        }

        //然后下面基本就是反序列化

        public static T Deserialize<T>(string @file) where T : class
        {
            using (StreamReader sr = File.OpenText(@file))
            {
                JsonSerializer serializer = new JsonSerializer();
                serializer.Converters.Add(new StringEnumConverter());
                // The "as" cast returns null when the result is not a T.
                return serializer.Deserialize(sr, typeof(T)) as T;
            }
        }
    }
}
