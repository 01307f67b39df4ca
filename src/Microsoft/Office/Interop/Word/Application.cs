namespace Microsoft.Office.Interop.Word
{
    
    /// <summary>
    /// Coclass interface for Word.Application. It shares the GUID of _Application, so the running
    /// instance returned by GetActiveObject casts to it and exposes the _Application members.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("00020970-0000-0000-C000-000000000046")]
    public interface Application : Microsoft.Office.Interop.Word._Application
    {
    }
}
