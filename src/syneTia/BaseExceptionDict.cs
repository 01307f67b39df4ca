/*
 * A string-keyed dictionary of BaseExceptionEntity values with no added members.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace syneTia
{
    [ComVisible(false)]
    public class BaseExceptionDict : Dictionary<string, BaseExceptionEntity>
    {
        
    }
}
