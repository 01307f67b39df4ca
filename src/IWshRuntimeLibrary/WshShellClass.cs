namespace IWshRuntimeLibrary
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The WScript.Shell class. Constructing it asks COM for the object registered under this
    /// CLSID, so Windows Script Host must be available.
    /// </summary>
    [Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8")]
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComVisible(false)]
    public class WshShellClass : WshShell
    {
        [DispId(1002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CreateShortcut([In, MarshalAs(UnmanagedType.BStr)] string PathLink);
    }
}
