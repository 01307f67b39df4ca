/*
 * Exposes a PowerPoint document window's current selection and caption. The program reaches it
 * through the application's ActiveWindow and goes on through Selection to the selected text.
 */
namespace Microsoft.Office.Interop.PowerPoint
{
    
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("91493457-5A91-11CF-8700-00AA0060263B"), System.Reflection.DefaultMember("Caption")]
    public interface DocumentWindow
    {
        
        /// <summary>
        /// Selection comes back as an interface pointer. It is the first step of the window,
        /// selection, text range and font chain.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2003)]
        Microsoft.Office.Interop.PowerPoint.Selection Selection
        {
            [System.Runtime.InteropServices.DispId(2003), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Caption is dispatch id 0 and the DefaultMember, so it is also the window's default
        /// value. Only a getter is declared here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        string Caption
        {
            [System.Runtime.InteropServices.DispId(0), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }
}
