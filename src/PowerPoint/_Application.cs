/*
 * COM view of the presentation application, exposing its name and its active window. ActiveWindow
 * returns a DocumentWindow, and its Selection and TextRange lead to the selected text and that
 * text's Font, so the chain begins here.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PowerPoint
{
    // Summary:
    //     Represents the Microsoft PowerPoint application.
    [ComVisible(false)]
    [ComImport()]
    [Guid("91493442-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifier]
    [DefaultMember("Name")]
    public interface _Application
    {
        // Summary:
        //     The active document window.
        [DispId(2004)]
        DocumentWindow ActiveWindow
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2004)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        // Summary:
        //     The name of the application.
        [DispId(0)]
        string Name
        {
            // DispId 0 is the dispatch default value, which DefaultMember("Name") mirrors for .NET
            // callers.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
