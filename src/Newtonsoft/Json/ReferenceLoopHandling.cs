/*
 * Chooses whether to throw, skip or write a self-referencing object when serializing.
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum ReferenceLoopHandling
    {
        
        Error = 0,
        
        Ignore = 1,
        
        Serialize = 2,
    }
}
