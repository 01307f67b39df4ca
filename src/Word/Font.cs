using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Word
{
    /// <summary>
    /// Font object returned and accepted by Selection.Font. The GUID is that of _Font, the
    /// interface behind Word's Font coclass.
    /// </summary>
    [ComVisible(false)]
    [ComImport()]
    [Guid("00020952-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    public interface Font
    {
        /// <summary>
        /// Face used for Latin text. Reading it on a selection that mixes faces returns an empty
        /// string.
        /// </summary>
        [DispId(142)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(142)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(142)]
            [param: In] [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Face used for East Asian text; setting Name alone leaves it unchanged.
        /// </summary>
        [DispId(156)]
        string NameFarEast
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(156)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(156)]
            [param: In] [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
