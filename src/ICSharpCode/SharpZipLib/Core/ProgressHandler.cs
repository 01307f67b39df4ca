/*
 * Event callback taking the sender and a ProgressEventArgs for progress reports.
 */
namespace ICSharpCode.SharpZipLib.Core {
    public delegate void ProgressHandler(object sender, ProgressEventArgs e);
}
