/*
 * Error kinds an Office call reports: none, not running, exception.
 */
using System.Runtime.InteropServices;

namespace syreRix {
    [ComVisible(false)]
    public enum OfficeErrorType {
        None,
        NoRunning,
        Exception
    }
}
