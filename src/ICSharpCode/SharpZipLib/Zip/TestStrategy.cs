/*
 * Stop at the first error or collect all; FindFirstError is the default 0.
 */
namespace ICSharpCode.SharpZipLib.Zip {
    public enum TestStrategy {
        FindFirstError,
        FindAllErrors,
    }
}
