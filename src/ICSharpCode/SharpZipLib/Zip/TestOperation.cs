/*
 * Stages of a test run, numbered from 0 in declaration order, so reordering renumbers them.
 */
namespace ICSharpCode.SharpZipLib.Zip {
    public enum TestOperation {
        Initialising,
        EntryHeader,
        EntryData,
        EntryComplete,
        MiscellaneousTests,
        Complete,
    }
}
