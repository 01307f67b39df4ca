namespace InDesign
{
    
    /// <summary>
    /// Coclass interface for InDesign.Application. It carries the GUID of _Application, so the
    /// object created from InDesign's CLSID casts to it and exposes DoScript and Name.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("ABD4CBB2-0CFE-11D1-801D-0060B03C02E4")]
    public interface Application : InDesign._Application
    {
    }
}
