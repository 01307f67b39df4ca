/*
 * Late-bound COM view of the document collection. Because it extends IEnumerable, callers can
 * foreach over it. Add creates a document and returns it as the Document interface.
 */
using System.Collections;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;

namespace Photoshop
{
    [ComVisible(false)]
    [ComImport()]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("662506C7-6AAE-4422-ACA4-C63627CB1868")]
    [DefaultMember("Item")]
    public interface Documents : IEnumerable
    {
        /// <summary>
        /// All nine parameters are Optional and marshaled as VARIANT, so C# fills any omitted one
        /// with Type.Missing and Add() with no arguments compiles. The DispId equals that of
        /// _Application.Documents, but dispatch ids are scoped per interface, so they do not clash.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1685021557)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Document Add([In][MarshalAs(UnmanagedType.Struct), Optional] object Width,
            [In][MarshalAs(UnmanagedType.Struct), Optional] object Height,
            [In][MarshalAs(UnmanagedType.Struct), Optional] object Resolution,
            [In][MarshalAs(UnmanagedType.Struct), Optional] object Name,
            [In][MarshalAs(UnmanagedType.Struct), Optional] object Mode,
            [In][MarshalAs(UnmanagedType.Struct), Optional] object InitialFill,
            [In][MarshalAs(UnmanagedType.Struct), Optional] object PixelAspectRatio,
            [In][MarshalAs(UnmanagedType.Struct), Optional] object BitsPerChannel,
            [In][MarshalAs(UnmanagedType.Struct), Optional] object ColorProfileName
        );
    }
}
