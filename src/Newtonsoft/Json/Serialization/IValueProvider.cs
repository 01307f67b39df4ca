/*
 * Reads or writes one value on whatever target object is passed in.
 */
using System.Runtime.InteropServices;

namespace Newtonsoft.Json.Serialization
{
  [ComVisible(false)]
  public interface IValueProvider
  {
    void SetValue(object target, object value);
    object GetValue(object target);
  }
}
