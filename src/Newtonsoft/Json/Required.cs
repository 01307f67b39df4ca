/*
 * Marks whether a property must be present in the JSON and whether it may be null.
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum Required
    {
        
        Default = 0,
        
        AllowNull = 1,
        
        Always = 2,
        
        DisallowNull = 3,
    }
}
