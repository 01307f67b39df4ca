using System.Runtime.InteropServices;

namespace Photoshop
{
    /// <summary>
    /// Coclass interface for Photoshop.Application. It carries the GUID of _Application, so the
    /// object from GetActiveObject or CreateInstance casts to it.
    /// </summary>
    [ComVisible(false)]
    [ComImport()]
    [Guid("5DE90358-4D0B-4FA1-BA3E-C91BBA863F32")]
    [TypeIdentifier]
    public interface Application : _Application
    {
    }
}
