/*
 * Represents a span of PowerPoint text whose content and font can be read and changed. It is
 * reached through Selection.TextRange and leads on to Font.
 */
namespace Microsoft.Office.Interop.PowerPoint
{
    
    /// <summary>
    /// DefaultMember("Text") matches dispatch id 0 on Text, so the text is the range's default
    /// value.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("9149348F-5A91-11CF-8700-00AA0060263B"), System.Reflection.DefaultMember("Text")]
    public interface TextRange : Microsoft.Office.Interop.PowerPoint.Collection
    {
        
        /// <summary>
        /// Text is read and written as a BSTR. Assigning it replaces the characters of the range.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        string Text
        {
            [System.Runtime.InteropServices.DispId(0), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(0), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Font is read-only here, so font changes are made on the returned Font object rather than
        /// by assigning a new one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2022)]
        Microsoft.Office.Interop.PowerPoint.Font Font
        {
            [System.Runtime.InteropServices.DispId(2022), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
}
