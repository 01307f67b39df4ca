/*
 * Error kinds the Adobe managers report; None marks success.
 */
using System.Runtime.InteropServices;

namespace solteNex
{
    [ComVisible(false)]
    public enum AdobeErrorType
    {
        None,
        NoRunning,
        FontError,
        LayerError,
        Exception
    }
}
