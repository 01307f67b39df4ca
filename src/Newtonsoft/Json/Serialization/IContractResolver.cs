/*
 * Single-method contract that maps a Type to the JsonContract describing it.
 */
using System;
using System.Runtime.InteropServices;

namespace Newtonsoft.Json.Serialization
{
  [ComVisible(false)]
  public interface IContractResolver
  {
    JsonContract ResolveContract(Type type);
  }
}
