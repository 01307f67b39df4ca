/*
 * COM interface for a shortcut object: FullName is read-only, while Description, TargetPath,
 * WindowStyle and WorkingDirectory can be set before Save writes them out. Each property's getter
 * and setter share one DispId, and strings cross as BSTRs.
 */
namespace IWshRuntimeLibrary
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid makes a cast from a COM object query for that interface ID;
    /// TypeIdentifier lets this declaration match an equivalent interop type with the same GUID.
    /// </summary>
    [Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
    [ComImport, DefaultMember("FullName")]
    [TypeIdentifier]
    [ComVisible(false)]
    public interface IWshShortcut
    {
        /// <summary>
        /// DispId 0 is the COM default member, matching DefaultMember("FullName") above.
        /// </summary>
        [DispId(0)]
        string FullName { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(1001)]
        string Description { [DispId(1001), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1001), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1005)]
        string TargetPath { [DispId(1005), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1005), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1006)]
        int WindowStyle { [DispId(1006), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1006), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(1007)]
        string WorkingDirectory { [DispId(1007), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1007), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Property changes reach disk only when Save is called, so call it after
        /// setting TargetPath and the other values.
        /// </summary>
        [DispId(2001), MethodImpl(MethodImplOptions.InternalCall)]
        void Save();
    }
}
