/*
 * Maps a name to a new string, with separate methods for files and directories.
 */
namespace ICSharpCode.SharpZipLib.Core {
    public interface INameTransform {
        string TransformFile(string name);

        string TransformDirectory(string name);
    }
}
