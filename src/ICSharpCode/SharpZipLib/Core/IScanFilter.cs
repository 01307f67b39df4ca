/*
 * Single predicate deciding whether a given name matches the filter.
 */
namespace ICSharpCode.SharpZipLib.Core {
    public interface IScanFilter {
        bool IsMatch(string name);
    }
}
