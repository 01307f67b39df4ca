/*
 * Dispatch-only COM view of an open document. TextFrames gives read-only access to its text
 * frames, Close closes it, and SaveAs writes it to a path.
 */
namespace Illustrator
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("95CD20AB-AD72-11D3-B086-0010A4F5C335")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier]
    [ComVisible(false)]
    public interface Document
    {
        [DispId(1666472033)]
        TextFrames TextFrames { [DispId(1666472033), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Saving is marshaled as a VARIANT and marked Optional, so callers may leave it out.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1668050803)]
        void Close([In, Optional, MarshalAs(UnmanagedType.Struct)] object Saving);
        /// <summary>
        /// SaveIn crosses as a BSTR path; Options is an optional VARIANT.
        /// </summary>
        [DispId(1398161747), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SaveAs([In, MarshalAs(UnmanagedType.BStr)] string SaveIn, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Options);
    }
}
