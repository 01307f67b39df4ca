using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace PowerPoint
{
    // Summary:
    //     A font.
    [ComVisible(false)]
    [ComImport()]
    [TypeIdentifier]
    [Guid("91493495-5A91-11CF-8700-00AA0060263B")]
    public interface Font
    {
        // Summary:
        //     Gets or sets the primary name of the font.
        //
        // Returns:
        //     A System.String that contains the primary name of the applicable font.
        [DispId(2015)]
        string Name
        {
            // Name and NameFarEast are separate; to change East Asian characters as well, set
            // NameFarEast too.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2015)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2015)]
            [param: In] [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        //
        // Summary:
        //     Gets or sets the name of the applicable font to use when displaying East Asian
        //     characters.
        //
        // Returns:
        //     A System.String that contains the name of the applicable font to use when
        //     displaying East Asian characters.
        [DispId(2016)]
        string NameFarEast
        {
            // No InterfaceType attribute makes this interface dual, so accessor order here fixes
            // its layout.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2016)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2016)]
            [param: In] [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
