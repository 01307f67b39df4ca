namespace Microsoft.Office.Interop.Word
{
    
    /// <summary>
    /// Names of the fonts available to Word. Each enumerated item is a string.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("0002096F-0000-0000-C000-000000000046"), System.Reflection.DefaultMember("Item")]
    public interface FontNames : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// The custom marshaler wraps Word's COM enumerator in a .NET IEnumerator, so the list can
        /// be walked with foreach or LINQ.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-4), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
