/*
 * Gives the caption and native handle of a Word window, as returned by _Application.ActiveWindow.
 */
namespace Microsoft.Office.Interop.Word
{
    
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("00020962-0000-0000-C000-000000000046"), System.Reflection.DefaultMember("Caption")]
    public interface Window
    {
        
        /// <summary>
        /// Caption is dispatch id 0 and the default member. Unlike PowerPoint's DocumentWindow, it
        /// also has a setter here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        string Caption
        {
            [System.Runtime.InteropServices.DispId(0), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(0), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Hwnd is a 32-bit int, so a caller that needs a Win32 handle wraps it, for example new
        /// IntPtr(Hwnd).
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        int Hwnd
        {
            [System.Runtime.InteropServices.DispId(39), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
