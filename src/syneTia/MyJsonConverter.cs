using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace syneTia
{
    [ComVisible(false)]
    public class MyJsonConverter
    {
        /// <summary>
        /// Null members and members holding their type's default value are left out.
        /// </summary>
        public static string SerializeObjectNullDefaultIgnore(object sender)
        {
            return JsonConvert.SerializeObject(sender, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            });
        }

        public static T DeserializeObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
