/*
 * Selects whether floating-point JSON numbers are read as double or decimal.
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum FloatParseHandling
    {
        
        Double = 0,
        
        Decimal = 1,
    }
}
