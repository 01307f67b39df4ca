/*
 * Callback receiving the TarArchive, the current TarEntry and a text message.
 */
using ICSharpCode.SharpZipLib.Tar;

namespace ICSharpCode.SharpZipLib.Tar {
    public delegate void ProgressMessageHandler(TarArchive archive, TarEntry entry, string message);
}
