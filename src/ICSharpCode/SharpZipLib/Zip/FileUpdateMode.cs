/*
 * Two update modes; Safe is 0, so it is the default value.
 */
namespace ICSharpCode.SharpZipLib.Zip {
    public enum FileUpdateMode {
        Safe,
        Direct,
    }
}
