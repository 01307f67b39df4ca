/*
 * Time-zone kinds a parser can report; Unspecified is zero and therefore the default.
 */
using Newtonsoft.Json.Serialization;

namespace Newtonsoft.Json.Utilities
{
  internal enum ParserTimeZone
  {
    Unspecified,
    Utc,
    LocalWestOfUtc,
    LocalEastOfUtc
  }
}
