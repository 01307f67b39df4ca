/*
 * Late-bound COM view of a layer: each member is called through IDispatch by its DispId, and
 * TypeIdentifier with the Guid lets this local interface count as the same type as any other
 * interface carrying that Guid. TextItem reaches the layer's text object, and Kind reads or writes
 * its PsLayerKind.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;

namespace Photoshop
{
    [ComVisible(false)]
    [ComImport()]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("16BE80A3-57B1-4871-83AC-7F844EEEB1CA")]
    public interface ArtLayer
    {
        [DispId(1884058196)]
        TextItem TextItem
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1884058196)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1265200740)]
        PsLayerKind Kind
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1265200740)]
            get;
            // The getter and setter share one DispId because both address the same dispatch
            // property.
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1265200740)]
            set;
        }
    }
}
