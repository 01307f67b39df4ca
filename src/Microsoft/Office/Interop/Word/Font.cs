namespace Microsoft.Office.Interop.Word
{
    
    /// <summary>
    /// Coclass interface over _Font and with the same GUID. Range.Font and Selection.Font return
    /// it, and Name comes from _Font.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("00020952-0000-0000-C000-000000000046")]
    public interface Font : Microsoft.Office.Interop.Word._Font
    {
    }
}
