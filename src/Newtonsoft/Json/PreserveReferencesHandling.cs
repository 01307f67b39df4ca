/*
 * A Flags enum in which All (3) is Objects (1) ORed with Arrays (2), so references are preserved
 * for both.
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false), System.Flags()]
    public enum PreserveReferencesHandling
    {
        
        None = 0,
        
        Objects = 1,
        
        Arrays = 2,
        
        All = 3,
    }
}
