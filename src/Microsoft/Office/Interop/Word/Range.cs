/*
 * Describes a span of a Word document whose text and font can be read and replaced. Text is the
 * default member at dispatch id 0.
 */
namespace Microsoft.Office.Interop.Word
{
    
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("0002095E-0000-0000-C000-000000000046"), System.Reflection.DefaultMember("Text")]
    public interface Range
    {
        
        /// <summary>
        /// Text crosses as a BSTR each way. Setting it replaces the range's contents.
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
        /// Font has both a getter and a setter at dispatch id 5, so a whole Font object can be
        /// assigned as well as changed in place. Selection exposes the same two members under the
        /// same ids.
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
