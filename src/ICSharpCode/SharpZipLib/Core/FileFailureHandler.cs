/*
 * Same signature as DirectoryFailureHandler, but a separate delegate type for file failures.
 */
namespace ICSharpCode.SharpZipLib.Core {
    public delegate void FileFailureHandler(object sender, ScanFailureEventArgs e);
}
