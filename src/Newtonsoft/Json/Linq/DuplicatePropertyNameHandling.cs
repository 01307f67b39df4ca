/*
 * When loading LINQ to JSON, a repeated property name either replaces the earlier value, is
 * ignored, or raises an error.
 */
namespace Newtonsoft.Json.Linq
{
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum DuplicatePropertyNameHandling
    {
        
        Replace = 0,
        
        Ignore = 1,
        
        Error = 2,
    }
}
