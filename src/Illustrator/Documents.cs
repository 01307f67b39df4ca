/*
 * Dispatch-only COM collection of documents that can be walked through IEnumerable, and whose Add
 * call creates and returns a new Document.
 */
namespace Illustrator
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeIdentifier]
    [ComImport, Guid("95CD20DB-AD72-11D3-B086-0010A4F5C335")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [DefaultMember("Item")]
    [ComVisible(false)]
    public interface Documents : IEnumerable
    {
        /// <summary>
        /// All seven arguments are optional VARIANTs, so any subset may be passed. DispId
        /// 1685021557 is also the number _Application uses for its Documents property.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1685021557)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Document Add([Optional, In, MarshalAs(UnmanagedType.Struct)] object DocumentColorSpace, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Width, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Height, [In, MarshalAs(UnmanagedType.Struct), Optional] object NumArtboards, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ArtboardLayout, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ArtboardSpacing, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ArtboardRowsOrCols);
    }
}
