/*
 * Flags enum of null-merge modes; Ignore is zero, so HasFlag(Ignore) is true for every value.
 */
using System;
using System.Runtime.InteropServices;

namespace Newtonsoft.Json.Linq
{
  [ComVisible(false)]
  [Flags]
  public enum MergeNullValueHandling
  {
    Ignore = 0,
    Merge = 1,
  }
}
