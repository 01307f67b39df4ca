/*
 * Internal factory building an ITaggedData from a tag and a byte-array slice.
 */
namespace ICSharpCode.SharpZipLib.Zip {
    interface ITaggedDataFactory {
        ITaggedData Create(short tag, byte[] data, int offset, int count);
    }
}
