/*
 * Dispatch-only COM view of one text frame, with a writable Selected flag and the frame's
 * TextSelection.
 */
namespace Illustrator
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [ComImport]
    [Guid("F0692236-A49A-474D-9745-715426856760")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier]
    [ComVisible(false)]
    public interface TextFrame
    {
        /// <summary>
        /// TextSelection is marshaled as a VARIANT and typed object, so callers must cast or
        /// inspect it before use.
        /// </summary>
        [DispId(1936026725)]
        object TextSelection { [DispId(1936026725), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        [DispId(1936026723)]
        bool Selected { [DispId(1936026723), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(1936026723), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
    }
}
