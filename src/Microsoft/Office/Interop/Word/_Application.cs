/*
 * Entry point into a running Word instance. From it the program reaches the documents collection
 * to create documents, the active document and window, the current selection for reading or
 * replacing text and its font, and the installed font names. All members are read-only properties
 * dispatched by DispId. Each is returned as an interface pointer, apart from Name, which is the
 * BSTR default value at id 0.
 */
namespace Microsoft.Office.Interop.Word
{
    
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("00020970-0000-0000-C000-000000000046"), System.Reflection.DefaultMember("Name")]
    public interface _Application
    {
        
        [System.Runtime.InteropServices.DispId(0)]
        string Name
        {
            [System.Runtime.InteropServices.DispId(0), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Documents is the route to Documents.Add for creating new documents.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        Microsoft.Office.Interop.Word.Documents Documents
        {
            [System.Runtime.InteropServices.DispId(6), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// ActiveDocument and ActiveWindow describe whatever Word has in front at the moment of the
        /// call, so two reads can return different objects.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        Microsoft.Office.Interop.Word.Document ActiveDocument
        {
            [System.Runtime.InteropServices.DispId(3), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(4)]
        Microsoft.Office.Interop.Word.Window ActiveWindow
        {
            [System.Runtime.InteropServices.DispId(4), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Selection returns the current selection, whose Text and Font can be read or assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        Microsoft.Office.Interop.Word.Selection Selection
        {
            [System.Runtime.InteropServices.DispId(5), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// FontNames gives the font names the Word host can offer, returned as an interface at
        /// dispatch id 11.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        Microsoft.Office.Interop.Word.FontNames FontNames
        {
            [System.Runtime.InteropServices.DispId(11), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
}
