/*
 * Read-only late-bound COM view of a font, giving its PostScript name and its family name as
 * strings. Each getter turns the returned BSTR into a managed string. There are no setters, so
 * neither property can be changed through this interface.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;

namespace Photoshop
{
    [ComVisible(false)]
    [ComImport()]
    [Guid("C88838E3-5A82-4EE7-A66C-E0360C9B0356")]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface TextFont
    {
        [DispId(1884312398)]
        string PostScriptName
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1884312398)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(1883653710)]
        string Family
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1883653710)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
