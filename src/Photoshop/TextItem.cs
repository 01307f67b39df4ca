/*
 * Late-bound COM view of a layer's text, reached through ArtLayer.TextItem. Font and Contents are
 * both read-write strings, marshaled as BSTR in each direction. Font shares its DispId with
 * _Application.Fonts, which does not clash because each interface has its own dispatch ids.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Runtime.CompilerServices;

namespace Photoshop
{
    [ComVisible(false)]
    [ComImport()]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("E7A940CD-9AC7-4D76-975D-24D6BA0FDD16")]
    public interface TextItem
    {
        [DispId(1665560180)]
        string Font
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1665560180)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1665560180)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1885564532)]
        string Contents
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1885564532)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // Assigning Contents sends the whole string at once; this interface has no member for
            // partial edits.
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1885564532)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
