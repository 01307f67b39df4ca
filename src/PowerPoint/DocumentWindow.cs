using System.Runtime.InteropServices;
using System.Reflection;
using System.Security;
using System.Runtime.CompilerServices;

namespace PowerPoint
{
    /// <summary>
    /// Caption is DispId 0, matching DefaultMember; without InterfaceType this interface is dual
    /// and member order matters.
    /// </summary>
    [ComVisible(false)]
    [ComImport()]
    [TypeIdentifier]
    [Guid("91493457-5A91-11CF-8700-00AA0060263B")]
    [DefaultMember("Caption")]
    public interface DocumentWindow
    {
        // Summary:
        //     The selection within a window.
        //
        // Returns:
        //     Returns a Microsoft.Office.Interop.PowerPoint.Selection object.
        [DispId(2003)]
        Selection Selection
        {
            // Read through ActiveWindow, this targets what the user is editing in that window.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2003)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        // Summary:
        //     The window caption.
        //
        // Returns:
        //     A System.String that specifies the window caption.
        [DispId(0)]
        string Caption
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
