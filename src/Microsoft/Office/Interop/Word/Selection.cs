/*
 * Reads and replaces the text and font at Word's current selection, reached through
 * _Application.Selection. Its two members use the same dispatch ids as Range, 0 for Text and 5 for
 * Font. The interface GUID differs, though, so the two types are not interchangeable.
 */
namespace Microsoft.Office.Interop.Word
{
    
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("00020975-0000-0000-C000-000000000046"), System.Reflection.DefaultMember("Text")]
    public interface Selection
    {
        
        /// <summary>
        /// Text is the default member. Assigning it overwrites whatever is selected.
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
        /// Font is passed as an interface pointer in both directions, so a caller can either change
        /// the returned object or assign a different one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        Microsoft.Office.Interop.Word.Font Font
        {
            [System.Runtime.InteropServices.DispId(5), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.InteropServices.DispId(5), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
    }
}
