/*
 * Delegate that builds and returns an object from a variable argument list, which may be empty.
 */
using System.Runtime.InteropServices;

namespace Newtonsoft.Json.Serialization
{
  [ComVisible(false)]
  public delegate object ObjectConstructor<T>(params object[] args);
}
