namespace Microsoft.Office.Interop.PowerPoint
{
    
    /// <summary>
    /// Base interface of PowerPoint's collection objects, such as TextRange and Fonts.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("91493450-5A91-11CF-8700-00AA0060263B")]
    public interface Collection : System.Collections.IEnumerable
    {
    }
}
