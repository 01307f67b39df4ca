/*
 * Selects short or full assembly names when type names are written.
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum TypeNameAssemblyFormatHandling
    {
        
        Simple = 0,
        
        Full = 1,
    }
}
