/*
 * Chooses which characters are escaped in output strings: the default set, all non-ASCII
 * characters, or HTML characters as well.
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum StringEscapeHandling
    {
        
        Default = 0,
        
        EscapeNonAscii = 1,
        
        EscapeHtml = 2,
    }
}
