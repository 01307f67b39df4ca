/*
 * COM entry point of the application. It exposes Name, the default member at DispId 0, and
 * ActiveWindow, from which a caller goes to Selection and then to its Text and Font.
 */
using System.Runtime.InteropServices;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Word
{
    [ComVisible(false)]
    [ComImport()]
    [Guid("00020970-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [DefaultMember("Name")]
    public interface _Application
    {
        [DispId(0)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(4)]
        Window ActiveWindow
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
