/*
 * Selects which constructors Json.NET may use when creating objects during deserialization.
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum ConstructorHandling
    {
        
        Default = 0,
        
        AllowNonPublicDefaultConstructor = 1,
    }
}
