/*
 * Callback receiving a TestStatus and a message string during a test run.
 */
namespace ICSharpCode.SharpZipLib.Zip {
    public delegate void ZipTestResultHandler(TestStatus status, string message);
}
