/*
 * BindToType maps an assembly name and a type name to a Type, and BindToName hands both names back
 * through out parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace Newtonsoft.Json.Serialization
{
  [ComVisible(false)]
  public interface ISerializationBinder
  {
    Type BindToType(string assemblyName, string typeName);
    void BindToName(Type serializedType, out string assemblyName, out string typeName);
  }
}
