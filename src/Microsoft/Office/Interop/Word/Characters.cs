/*
 * Lets Word's character collection be walked with foreach by mapping the COM enumerator onto a
 * .NET IEnumerator.
 */
namespace Microsoft.Office.Interop.Word
{
    
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("0002095D-0000-0000-C000-000000000046"), System.Reflection.DefaultMember("Item")]
    public interface Characters : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// DispId -4 is the standard COM new-enum id. The custom marshaler wraps the IEnumVARIANT
        /// returned by the server as an IEnumerator. The new modifier hides the inherited
        /// IEnumerable.GetEnumerator so that this COM-backed one is used.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-4), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
