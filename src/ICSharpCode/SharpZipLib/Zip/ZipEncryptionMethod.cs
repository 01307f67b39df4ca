/*
 * Encryption choices numbered 0 to 3 in order, with None as the default.
 */
namespace ICSharpCode.SharpZipLib.Zip {
    public enum ZipEncryptionMethod {
        None,
        ZipCrypto,
        AES128,
        AES256,
    }
}
