using System.Collections;
using System.Runtime.InteropServices;

namespace PowerPoint
{
    // Summary:
    //     Base interface of PowerPoint's collection objects; TextRange derives from it.
    [ComVisible(false)]
    [ComImport()]
    [TypeIdentifier]
    [Guid("91493450-5A91-11CF-8700-00AA0060263B")]
    public interface Collection : IEnumerable
    {
    }
}
