/*
 * OptOut serializes members unless they are excluded, OptIn serializes only marked ones, and
 * Fields serializes every field.
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum MemberSerialization
    {
        
        OptOut = 0,
        
        OptIn = 1,
        
        Fields = 2,
    }
}
