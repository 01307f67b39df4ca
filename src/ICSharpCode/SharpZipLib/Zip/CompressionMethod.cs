/*
 * Compression method codes with explicit, non-contiguous values, so renumbering any member changes
 * its meaning.
 */
namespace ICSharpCode.SharpZipLib.Zip {
    public enum CompressionMethod {
        Stored = 0,
        Deflated = 8,
        Deflate64 = 9,
        BZip2 = 12,
        LZMA = 14,
        PPMd = 98,
        WinZipAES = 99,
    }
}
