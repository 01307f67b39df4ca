/*
 * Declares the IDispatch interface of Illustrator's font collection so that a TextFonts object can
 * be walked with foreach. TypeIdentifier makes it type-equivalent to other embedded copies with
 * the same GUID.
 */
namespace Illustrator
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The fonts available to Illustrator, as returned by _Application.TextFonts. Each enumerated
    /// item is a TextFont.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [DefaultMember("Item")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("95CD20EA-AD72-11D3-B086-0010A4F5C335")]
    [ComVisible(false)]
    public interface TextFonts : IEnumerable
    {
        /// <summary>
        /// Declared with new so that foreach over a TextFonts binds to this COM enumerator and not
        /// to the inherited IEnumerable method.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
