namespace Microsoft.Office.Interop.PowerPoint
{
    
    /// <summary>
    /// Fonts used in a presentation. Each enumerated item is a Font.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("91493467-5A91-11CF-8700-00AA0060263B"), System.Reflection.DefaultMember("Item")]
    public interface Fonts : Microsoft.Office.Interop.PowerPoint.Collection, System.Collections.IEnumerable
    {
        
        /// <summary>
        /// The custom marshaler wraps PowerPoint's COM enumerator in a .NET IEnumerator, so the
        /// fonts can be walked with foreach or LINQ.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-4), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
