namespace Illustrator
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface for Illustrator.Application. It has the GUID of _Application, so the
    /// running instance casts to it and exposes the _Application members.
    /// </summary>
    [ComImport]
    [Guid("95CD20AA-AD72-11D3-B086-0010A4F5C335")]
    [TypeIdentifier]
    [ComVisible(false)]
    public interface Application : _Application
    {
    }
}
