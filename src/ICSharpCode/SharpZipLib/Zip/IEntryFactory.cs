/*
 * Builds ZipEntry objects for files and directories, with overloads that add an explicit entry
 * name and a useFileSystem switch. NameTransform can be read and replaced at any time, while
 * Setting and FixedDateTime are read-only.
 */
using System;
using ICSharpCode.SharpZipLib.Core;

namespace ICSharpCode.SharpZipLib.Zip {
    public interface IEntryFactory {
        ZipEntry MakeFileEntry(string fileName);

        ZipEntry MakeFileEntry(string fileName, bool useFileSystem);

        ZipEntry MakeFileEntry(string fileName, string entryName, bool useFileSystem);

        ZipEntry MakeDirectoryEntry(string directoryName);

        ZipEntry MakeDirectoryEntry(string directoryName, bool useFileSystem);

        INameTransform NameTransform {
            get;
            set;
        }

        ZipEntryFactory.TimeSetting Setting {
            get;
        }

        DateTime FixedDateTime {
            get;
        }
    }
}
