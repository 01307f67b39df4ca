/*
 * Controls whether date-like strings are read as DateTime, DateTimeOffset or left as strings.
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum DateParseHandling
    {
        
        None = 0,
        
        DateTime = 1,
        
        DateTimeOffset = 2,
    }
}
