/*
 * Read-only COM view of a font, giving its Name and Family as BSTR strings through IDispatch. The
 * interface declares no setters, so neither value can be changed through it; a font is assigned
 * through CharacterAttributes.TextFont instead.
 */
namespace Illustrator
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("95CD20BC-AD72-11D3-B086-0010A4F5C335")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier]
    [ComVisible(false)]
    public interface TextFont
    {
        [DispId(1886282093)]
        string Name { [DispId(1886282093), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(1886681190)]
        string Family { [DispId(1886681190), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
