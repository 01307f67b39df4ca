/*
 * Supplies a data stream without per-entry arguments, unlike IDynamicDataSource.
 */
using System.IO;

namespace ICSharpCode.SharpZipLib.Zip {
    public interface IStaticDataSource {
        Stream GetSource();
    }
}
