/*
 * Chooses compact output (None) or indented, multi-line JSON.
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum Formatting
    {
        
        None = 0,
        
        Indented = 1,
    }
}
