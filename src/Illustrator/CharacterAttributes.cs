/*
 * Dispatch-only COM interface with one property, TextFont, readable and writable as an interface
 * pointer. Its DispId, 1666472038, is also used by _Application.TextFonts, because DispIds need to
 * be unique only within one interface.
 */
namespace Illustrator
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("4C78DFCD-7A09-11D4-81A0-00C04F60ECCC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier]
    [ComVisible(false)]
    public interface CharacterAttributes
    {
        [DispId(1666472038)]
        TextFont TextFont { [DispId(1666472038), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1666472038), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Interface)] set; }
    }
}
