/*
 * Names whether line information is ignored or loaded; Ignore is zero, so it is the default.
 */
using System.Runtime.InteropServices;

namespace Newtonsoft.Json.Linq
{
  [ComVisible(false)]
  public enum LineInfoHandling
  {
    Ignore,
    Load
  }
}
