/*
 * Parse outcome codes; None is zero, so an unassigned result reads as None.
 */
namespace Newtonsoft.Json.Utilities
{
  internal enum ParseResult
  {
    None,
    Success,
    Overflow,
    Invalid
  }
}
