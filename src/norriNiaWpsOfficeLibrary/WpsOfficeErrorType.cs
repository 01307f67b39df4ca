/*
 * Results of WPS calls: success, no running instance, or a caught exception.
 */
using System.Runtime.InteropServices;

namespace norriNiaWpsOfficeLibrary {
    [ComVisible(false)]
    public enum WpsOfficeErrorType {
        None,
        NoRunning,
        Exception
    }
}
