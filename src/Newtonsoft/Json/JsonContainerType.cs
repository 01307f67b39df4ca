/*
 * Internal tag for the container currently being read or written. None means the position is not
 * inside any container.
 */
namespace Newtonsoft.Json
{
    
    internal enum JsonContainerType
    {
        
        None = 0,
        
        Object = 1,
        
        Array = 2,
        
        Constructor = 3,
    }
}
