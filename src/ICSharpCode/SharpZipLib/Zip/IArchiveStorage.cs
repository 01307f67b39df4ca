/*
 * Provides streams for temporary output, final output, copies and in-place updates; UpdateMode
 * reports whether storage works Safe or Direct.
 */
using System.IO;

namespace ICSharpCode.SharpZipLib.Zip {
    public interface IArchiveStorage {
        FileUpdateMode UpdateMode {
            get;
        }

        Stream GetTemporaryOutput();

        Stream ConvertTemporaryToFinal();

        Stream MakeTemporaryCopy(Stream stream);

        Stream OpenForDirectUpdate(Stream stream);

        void Dispose();
    }
}
