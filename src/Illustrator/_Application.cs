/*
 * Dispatch-only COM entry point to the host application. ActiveDocument gets or sets the current
 * Document, Documents returns the collection that Add extends, TextFonts returns the TextFonts
 * object, and Open loads a file as a Document. From there, Document leads to TextFrames, and
 * TextRange leads through CharacterAttributes to TextFont.
 */
namespace Illustrator
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("95CD20AA-AD72-11D3-B086-0010A4F5C335")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier]
    [ComVisible(false)]
    public interface _Application
    {
        [DispId(1634287940)]
        Document ActiveDocument { [DispId(1634287940), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1634287940), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(1685021557)]
        Documents Documents { [DispId(1685021557), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(1666472038)]
        TextFonts TextFonts { [DispId(1666472038), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// File is a BSTR path; DocumentColorSpace and Options are optional VARIANTs that may be
        /// omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1097417551)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Document Open([In, MarshalAs(UnmanagedType.BStr)] string File, [Optional, MarshalAs(UnmanagedType.Struct), In] object DocumentColorSpace, [Optional, MarshalAs(UnmanagedType.Struct), In] object Options);
    }
}
