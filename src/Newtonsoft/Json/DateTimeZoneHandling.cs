/*
 * Selects how a DateTime's time zone is converted when it is written or read. RoundtripKind keeps
 * its Kind.
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum DateTimeZoneHandling
    {
        
        Local = 0,
        
        Utc = 1,
        
        Unspecified = 2,
        
        RoundtripKind = 3,
    }
}
