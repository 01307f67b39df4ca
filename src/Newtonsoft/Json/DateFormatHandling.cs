/*
 * Selects ISO 8601 or Microsoft /Date()/ output when Json.NET writes dates.
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum DateFormatHandling
    {
        
        IsoDateFormat = 0,
        
        MicrosoftDateFormat = 1,
    }
}
