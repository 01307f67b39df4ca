/*
 * COM view of the current selection in a text document. Text reads or writes the selected text as
 * a BSTR, and Font reads or assigns a Font interface pointer for its formatting. Text has DispId
 * 0, the dispatch default value, which DefaultMember("Text") mirrors for .NET callers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Word
{
    [ComVisible(false)]
    [ComImport()]
    [Guid("00020975-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [DefaultMember("Text")]
    public interface Selection
    {
        [DispId(0)]
        string Text
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In] [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(5)]
        Font Font
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In] [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
    }
}
