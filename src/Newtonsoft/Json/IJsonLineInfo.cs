/*
 * Reports the current line and position. HasLineInfo says whether those numbers are available.
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IJsonLineInfo
    {
        
        bool HasLineInfo();
        
        int LineNumber
        {
            get;
        }
        
        int LinePosition
        {
            get;
        }
    }
}
