namespace Microsoft.Office.Interop.PowerPoint
{
    
    /// <summary>
    /// A PowerPoint presentation. The GUID is that of _Presentation, the default interface of the
    /// Presentation coclass.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("9149349D-5A91-11CF-8700-00AA0060263B")]
    public interface Presentation
    {
        
        /// <summary>
        /// Fonts used anywhere in the presentation, not the fonts installed on the system.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2016)]
        Microsoft.Office.Interop.PowerPoint.Fonts Fonts
        {
            [System.Runtime.InteropServices.DispId(2016), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
}
