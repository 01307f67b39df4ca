/*
 * Chooses how NaN and infinity are written: as strings, as bare symbols or as default values.
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum FloatFormatHandling
    {
        
        String = 0,
        
        Symbol = 1,
        
        DefaultValue = 2,
    }
}
