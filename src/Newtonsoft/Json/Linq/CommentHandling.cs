/*
 * Decides whether JSON comments are skipped or loaded as comment tokens when building LINQ to
 * JSON.
 */
namespace Newtonsoft.Json.Linq
{
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum CommentHandling
    {
        
        Ignore = 0,
        
        Load = 1,
    }
}
