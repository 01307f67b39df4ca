/*
 * During deserialization, reuse existing objects, replace them, or let Auto decide.
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum ObjectCreationHandling
    {
        
        Auto = 0,
        
        Reuse = 1,
        
        Replace = 2,
    }
}
