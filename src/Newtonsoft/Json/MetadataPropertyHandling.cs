/*
 * Controls how $id, $ref and $type metadata is read: in place, by reading ahead, or not at all.
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum MetadataPropertyHandling
    {
        
        Default = 0,
        
        ReadAhead = 1,
        
        Ignore = 2,
    }
}
