namespace IWshRuntimeLibrary
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Windows Script Host shell object. The GUID is that of IWshShell3, the default interface of
    /// the WshShell class; CoClass lets callers write new WshShell(), which creates WshShellClass.
    /// </summary>
    [Guid("41904400-BE18-11D3-A28B-00104BD35090")]
    [ComImport, CoClass(typeof(WshShellClass))]
    [TypeIdentifier]
    [ComVisible(false)]
    public interface WshShell
    {
        /// <summary>
        /// Returns a shortcut object for PathLink, typed as IDispatch; cast it to IWshShortcut.
        /// Nothing is written to disk until Save is called on that shortcut.
        /// </summary>
        [DispId(1002), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateShortcut([In, MarshalAs(UnmanagedType.BStr)] string PathLink);
    }
}
