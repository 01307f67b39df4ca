/*
 * Declares the font name member of Word's font object, readable and writable as a BSTR.
 */
namespace Microsoft.Office.Interop.Word
{
    
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("00020952-0000-0000-C000-000000000046")]
    public interface _Font
    {
        
        /// <summary>
        /// Name sits at dispatch id 142. The setter's In marking means the string only travels to
        /// Word, and the getter's BSTR is converted to a .NET string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(142)]
        string Name
        {
            [System.Runtime.InteropServices.DispId(142), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(142), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
}
