/*
 * Deflate strategy choices; Default is 0, so an unset value selects it.
 */
namespace ICSharpCode.SharpZipLib.Zip.Compression {
    public enum DeflateStrategy {
        Default = 0,
        Filtered = 1,
        HuffmanOnly = 2,
    }
}
