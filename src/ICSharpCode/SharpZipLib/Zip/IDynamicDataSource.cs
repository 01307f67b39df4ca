/*
 * Supplies a data stream chosen per call from a ZipEntry and a name.
 */
using System.IO;

namespace ICSharpCode.SharpZipLib.Zip {
    public interface IDynamicDataSource {
        Stream GetSource(ZipEntry entry, string name);
    }
}
