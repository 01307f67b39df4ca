/*
 * Include or skip null values during serialization and deserialization.
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum NullValueHandling
    {
        
        Include = 0,
        
        Ignore = 1,
    }
}
