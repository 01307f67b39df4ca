/*
 * Delegate that yields an object's extra data as object key/value pairs.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Newtonsoft.Json.Serialization
{
  [ComVisible(false)]
  public delegate IEnumerable<KeyValuePair<object, object>> ExtensionDataGetter(object o);
}
