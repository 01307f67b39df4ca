namespace Microsoft.Office.Interop.PowerPoint
{
    
    /// <summary>
    /// Coclass interface for PowerPoint.Application, with the GUID of _Application so the running
    /// instance from GetActiveObject casts to it.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("91493442-5A91-11CF-8700-00AA0060263B")]
    public interface Application : Microsoft.Office.Interop.PowerPoint._Application
    {
    }
}
