/*
 * Event callback with ScanEventArgs, sharing CompletedFileHandler's signature but a distinct
 * delegate type.
 */
namespace ICSharpCode.SharpZipLib.Core {
    public delegate void ProcessFileHandler(object sender, ScanEventArgs e);
}
