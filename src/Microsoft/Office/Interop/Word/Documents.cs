/*
 * Creates new Word documents through the collection reached from _Application.Documents.
 */
namespace Microsoft.Office.Interop.Word
{
    
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("0002096C-0000-0000-C000-000000000046"), System.Reflection.DefaultMember("Item")]
    public interface Documents : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Each Add argument is an optional by-ref VARIANT. C# lets COM callers omit such arguments
        /// or drop the ref keyword, and an omitted one arrives as Type.Missing, so Word uses its
        /// own default for that setting. For example, Add() with no arguments makes a document from
        /// the default template. The returned interface is the new document.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Microsoft.Office.Interop.Word.Document Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Template, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object NewTemplate, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object DocumentType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Visible);
    }
}
