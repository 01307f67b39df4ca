using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.CompilerServices;


namespace PowerPoint
{
    // Summary:
    //     Represents a selection.
    [ComVisible(false)]
    [ComImport()]
    [TypeIdentifier]
    [Guid("91493454-5A91-11CF-8700-00AA0060263B")]
    public interface Selection
    {
        // Summary:
        //     The range of text.
        //
        // Returns:
        //     Microsoft.Office.Interop.PowerPoint.TextRange object that represents the range
        //     of text.
        [DispId(2010)]
        TextRange TextRange
        {
            // Read this only when the selection holds text; otherwise the host call fails with a
            // COMException.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2010)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
