/*
 * Callback that takes the object concerned and a StreamingContext and returns nothing.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Newtonsoft.Json.Serialization
{
  [ComVisible(false)]
  public delegate void SerializationCallback(object o, StreamingContext context);
}
