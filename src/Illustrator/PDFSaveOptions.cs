namespace Illustrator
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Options for saving a document as PDF. The GUID is that of _PDFSaveOptions, the default
    /// interface of the PDFSaveOptions class; instances come from that class's CLSID.
    /// </summary>
    [ComImport]
    [Guid("95CD20A8-AD72-11D3-B086-0010A4F5C335")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier]
    [ComVisible(false)]
    public interface PDFSaveOptions
    {
        /// <summary>
        /// Acrobat version the PDF targets. The enum crosses COM as its plain integer value.
        /// </summary>
        [DispId(1883849584)]
        AiPDFCompatibility Compatibility { [DispId(1883849584), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(1883849584), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
    }
}
