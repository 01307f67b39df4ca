/*
 * Extra-data block with a short TagID, loaded from a byte-array slice and returned whole by
 * GetData.
 */
namespace ICSharpCode.SharpZipLib.Zip {
    public interface ITaggedData {
        short TagID {
            get;
        }

        void SetData(byte[] data, int offset, int count);

        byte[] GetData();
    }
}
