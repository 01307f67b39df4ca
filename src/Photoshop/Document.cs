/*
 * Late-bound COM view of an open document that exposes only its active layer. ActiveLayer is typed
 * object and marshaled as a raw IDispatch pointer, so callers cast it, for example to ArtLayer, or
 * bind late before using layer members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;

namespace Photoshop
{
    [ComVisible(false)]
    [ComImport()]
    [Guid("B1ADEFB6-C536-42D6-8A83-397354A769F8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier]
    public interface Document
    {
        [DispId(1668435058)]
        object ActiveLayer
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1668435058)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1668435058)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
     }
}
