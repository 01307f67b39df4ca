/*
 * COM view of a document window, giving its Selection and its caption. Caption has DispId 0, the
 * dispatch default value that DefaultMember("Caption") mirrors, and can be read or written as a
 * BSTR. _Application.ActiveWindow returns this interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Word
{
    [ComVisible(false)]
    [ComImport()]
    [Guid("00020962-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [DefaultMember("Caption")]
    public interface Window
    {
        [DispId(4)]
        Selection Selection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0)]
        string Caption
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
    }
}
