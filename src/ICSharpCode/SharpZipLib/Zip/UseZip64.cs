/*
 * Off, On or Dynamic, numbered in declaration order, so Off is the default 0.
 */
namespace ICSharpCode.SharpZipLib.Zip {
    public enum UseZip64 {
        Off,
        On,
        Dynamic,
    }
}
