using System.Runtime.InteropServices;
using System.Reflection;
using System.Security;
using System.Runtime.CompilerServices;

namespace PowerPoint
{
    // Summary:
    //     A range of text, it can be one or more characters.
    [ComVisible(false)]
    [ComImport()]
    [TypeIdentifier]
    [Guid("9149348F-5A91-11CF-8700-00AA0060263B")]
    [DefaultMember("Text")]
    public interface TextRange : Collection
    {
        // Summary:
        //     Gets the text contained in the shape or text range.
        //
        // Returns:
        //     A System.String that specifies the text contained in the shape or text range.
        [DispId(0)]
        string Text
        {
            // Text is DispId 0, the member that DefaultMember names.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In] [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        // Summary:
        //     Gets the Font object that specifies the font formatting for
        //     the text range.
        //
        // Returns:
        //     Font object that specifies the font formatting for the text
        //     range.
        [DispId(2022)]
        Font Font
        {
            // Font has no setter; change formatting through the properties of the returned Font.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2022)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
