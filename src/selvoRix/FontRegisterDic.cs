using System.Collections.Generic;

namespace selvoRix
{
    /// <summary>
    /// Font register dictionary
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class FontRegisterDic : Dictionary<string, FontRegisterItem>
    {
        
    }
}
