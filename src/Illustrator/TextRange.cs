/*
 * Dispatch-only COM view of a run of text. Contents reads or sets its string as a BSTR, and
 * CharacterAttributes leads to formatting such as the TextFont.
 */
namespace Illustrator
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("95CD20D0-AD72-11D3-B086-0010A4F5C335")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier]
    [ComVisible(false)]
    public interface TextRange
    {
        [DispId(1883459156)]
        string Contents { [DispId(1883459156), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1883459156), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Read-only getter; changes go through the returned CharacterAttributes object rather than
        /// by assigning a new one.
        /// </summary>
        [DispId(1130905972)]
        CharacterAttributes CharacterAttributes { [DispId(1130905972), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
