/*
 * A Flags enum in which IgnoreAndPopulate is 3, the bitwise OR of Ignore (1) and Populate (2).
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false), System.Flags()]
    public enum DefaultValueHandling
    {
        
        Include = 0,
        
        Ignore = 1,
        
        Populate = 2,
        
        IgnoreAndPopulate = 3,
    }
}
