/*
 * A Flags enum in which All (3) is Objects ORed with Arrays. Auto (4) uses its own bit, so All
 * does not include it.
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false), System.Flags()]
    public enum TypeNameHandling
    {
        
        None = 0,
        
        Objects = 1,
        
        Arrays = 2,
        
        All = 3,
        
        Auto = 4,
    }
}
