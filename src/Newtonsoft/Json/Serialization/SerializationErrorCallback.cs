/*
 * Same shape as SerializationCallback, plus an ErrorContext as the third argument.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Newtonsoft.Json.Serialization
{
  [ComVisible(false)]
  public delegate void SerializationErrorCallback(object o, StreamingContext context,
    ErrorContext errorContext);
}
