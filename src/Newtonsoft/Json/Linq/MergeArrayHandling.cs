/*
 * Four array merge modes; Concat is zero, so an unassigned value means Concat.
 */
using System.Runtime.InteropServices;

namespace Newtonsoft.Json.Linq
{
  [ComVisible(false)]
  public enum MergeArrayHandling
  {
    Concat,
    Union,
    Replace,
    Merge
  }
}
