namespace Microsoft.Office.Interop.Word
{
    
    /// <summary>
    /// A Word document. The GUID is that of _Document, the default interface of the Document
    /// coclass.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("0002096B-0000-0000-C000-000000000046")]
    public interface Document
    {
        
        /// <summary>
        /// Every character of the main text story, one Range per character. Enumerating a long
        /// document is slow because each item is a separate COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        Microsoft.Office.Interop.Word.Characters Characters
        {
            [System.Runtime.InteropServices.DispId(19), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
}
