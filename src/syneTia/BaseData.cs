/*
 * Builds a text dump of an object's public and non-public instance fields, read by reflection from
 * its runtime type, as one "name=value" line per field, each ending in \r\n.
 */
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace syneTia
{
    /// <summary>
    /// 对象信息描述类
    /// </summary>
    [ComVisible(false)]
    public class BaseData
    {
        protected string GetDescription(object sender, bool containNull, bool containTypeName)
        {
            var fieldInfos =
                sender.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            // With containNull false, null fields are dropped: fields a=1 and b=null on a class X,
            // with containTypeName true, give "[X]\r\na=1\r\n".
            var info = containNull ? 
                fieldInfos.Aggregate("", (current, fieldInfo) => current + $"{fieldInfo.Name}={fieldInfo.GetValue(sender)}\r\n")
                : 
                fieldInfos.Where(fieldInfo => fieldInfo.GetValue(sender) != null).Aggregate("", (current, fieldInfo) => current + $"{fieldInfo.Name}={fieldInfo.GetValue(sender)}\r\n");
            return !containTypeName ? info : "[" + sender.GetType().Name + "]\r\n" + info;
        }
    }
}
