/*
 * Entry point into a running PowerPoint instance. From here the program reaches the active window
 * and its selection, the active presentation, the application name and the main window handle.
 * Every property is read-only and dispatched by its DispId, with Name at id 0 as the default
 * value.
 */
namespace Microsoft.Office.Interop.PowerPoint
{
    
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("91493442-5A91-11CF-8700-00AA0060263B"), System.Reflection.DefaultMember("Name")]
    public interface _Application
    {
        
        /// <summary>
        /// ActiveWindow starts the DocumentWindow, Selection, TextRange, Font chain.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2004)]
        Microsoft.Office.Interop.PowerPoint.DocumentWindow ActiveWindow
        {
            [System.Runtime.InteropServices.DispId(2004), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(2005)]
        Microsoft.Office.Interop.PowerPoint.Presentation ActivePresentation
        {
            [System.Runtime.InteropServices.DispId(2005), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(0)]
        string Name
        {
            [System.Runtime.InteropServices.DispId(0), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// HWND arrives as a 32-bit int, so a Win32 call that expects a handle needs it wrapped
        /// first, for example new IntPtr(HWND).
        /// </summary>
        [System.Runtime.InteropServices.DispId(2031)]
        int HWND
        {
            [System.Runtime.InteropServices.DispId(2031), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
