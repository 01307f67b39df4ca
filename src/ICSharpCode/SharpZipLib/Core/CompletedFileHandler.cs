/*
 * Event callback taking the sender and a ScanEventArgs for a completed file.
 */
namespace ICSharpCode.SharpZipLib.Core {
    public delegate void CompletedFileHandler(object sender, ScanEventArgs e);
}
