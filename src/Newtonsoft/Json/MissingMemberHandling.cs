/*
 * Ignore or throw when the JSON names a member that the target type lacks.
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum MissingMemberHandling
    {
        
        Ignore = 0,
        
        Error = 1,
    }
}
