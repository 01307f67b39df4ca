/*
 * Entry point to the host application over late-bound COM. From it a caller reaches the active
 * Document, the Documents collection (to enumerate or Add), the Fonts collection, and Open, which
 * returns the opened Document. ActiveDocument can also be assigned a Document.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Photoshop
{
    [ComVisible(false)]
    [ComImport()]
    [Guid("5DE90358-4D0B-4FA1-BA3E-C91BBA863F32")]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _Application
    {
        [DispId(1883325539)]
        Document ActiveDocument
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1883325539)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1883325539)]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(1685021557)]
        Documents Documents
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1685021557)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1665560180)]
        TextFonts Fonts
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1665560180)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Document is a required BSTR; As and AsSmartObject are optional VARIANTs, so omitting
        /// them passes Type.Missing. The result comes back as the Document interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1349731151)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Document Open([In][MarshalAs(UnmanagedType.BStr)] string Document,
            [In][MarshalAs(UnmanagedType.Struct), Optional] object As,
            [In][MarshalAs(UnmanagedType.Struct), Optional] object AsSmartObject);
    }
}
