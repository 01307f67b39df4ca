/*
 * Delegate that stores one extra-data entry, by string key, on an object.
 */
using System.Runtime.InteropServices;

namespace Newtonsoft.Json.Serialization
{
  [ComVisible(false)]
  public delegate void ExtensionDataSetter(object o, string key, object value);
}
