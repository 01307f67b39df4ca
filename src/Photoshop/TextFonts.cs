using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Photoshop
{
    /// <summary>
    /// The fonts installed on the system, as returned by _Application.Fonts. Each enumerated item
    /// is a TextFont.
    /// </summary>
    [ComVisible(false)]
    [ComImport()]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("BBCE52D6-5D4B-4691-99E3-62C174BD2855")]
    [DefaultMember("Item")]
    public interface TextFonts : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard new-enum id; the custom marshaler turns the returned
        /// IEnumVARIANT into an IEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
