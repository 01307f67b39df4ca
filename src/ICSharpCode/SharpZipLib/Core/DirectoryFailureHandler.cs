/*
 * Event callback taking the sender and a ScanFailureEventArgs for a directory failure.
 */
namespace ICSharpCode.SharpZipLib.Core {
    public delegate void DirectoryFailureHandler(object sender, ScanFailureEventArgs e);
}
