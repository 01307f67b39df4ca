/*
 * Exercises the font registry helpers against a real Fonts key, and the wipe routine against a
 * temporary file. The constructor records whether the key already existed and then makes sure it
 * does. Each test writes values under a name unique to this instance. Dispose deletes that name's
 * value, and removes the key only if this instance created it and it is now empty. The Serial
 * collection groups this class with the other classes that change machine-wide state, so they
 * never run at the same time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using selvoRix;
using Xunit;

namespace garraTec.Tests
{
    /// <summary>
    /// Mono keeps a registry of its own; the Fonts key is made first, as Windows has it, and the
    /// values (and the key, if it was made here and is left empty) are removed afterwards.
    /// </summary>
    [Collection("Serial")]
    public class FontRegisterTests : IDisposable
    {
        const string FontsKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts";
        readonly bool _keyExisted;
        /// <summary>
        /// The random hex suffix keeps each instance's value name distinct, so values left by
        /// another run cannot collide with it. The helpers store the value with " (TrueType)"
        /// appended, as the asserts below show.
        /// </summary>
        readonly string _name = "garraTec Test " + Guid.NewGuid().ToString("N");

        public FontRegisterTests()
        {
            // This must be read before CreateSubKey below, which would otherwise always make the
            // key look as if it already existed.
            using (var key = Registry.LocalMachine.OpenSubKey(FontsKey)) _keyExisted = key != null;
            Registry.LocalMachine.CreateSubKey(FontsKey).Close();
        }

        public void Dispose()
        {
            using (var key = Registry.LocalMachine.OpenSubKey(FontsKey, true))
            {
                // throwOnMissingValue is false because most tests delete the value themselves, so
                // it is usually already gone.
                key.DeleteValue(_name + " (TrueType)", false);
                if (!_keyExisted && key.GetValueNames().Length == 0) Registry.LocalMachine.DeleteSubKey(FontsKey, false);
            }
        }

        [Fact]
        public void FontRegister_AddsReadsAndDeletesAValue()
        {
            Assert.True(FontRegisterReaderWriter.AddFontRegister(_name, "garratec-test.ttf"));
            Assert.Equal("garratec-test.ttf", FontRegisterReaderWriter.GetFontRegisterDic()[_name + " (TrueType)"].Value);
            Assert.True(FontRegisterReaderWriter.GetFontRegisterList().ContainsKey(_name + " (TrueType)"));
            Assert.True(FontRegisterReaderWriter.DeleteFontRegister(_name + " (TrueType)"));
            Assert.False(FontRegisterReaderWriter.GetFontRegisterDic().ContainsKey(_name + " (TrueType)"));
        }

        [Fact]
        public void FontRegister_KeepsOneValueForADuplicateAndReportsAbsentValues()
        {
            Assert.True(FontRegisterReaderWriter.AddFontRegister(_name, "first.ttf"));
            // Adding the same name again replaces the value instead of making a second entry,
            // which Single below checks.
            Assert.True(FontRegisterReaderWriter.AddFontRegister(_name, "garratec-second.ttf"));
            var list = FontRegisterReaderWriter.GetFontRegisterList();
            Assert.Equal("garratec-second.ttf", list.Single(item => item.Key == _name + " (TrueType)").Value);
            // The lookup matches the value case-insensitively, and it answers "" rather than null
            // when no value matches.
            Assert.Equal(_name + " (TrueType)", list.GetKeyByValue("GARRATEC-SECOND.TTF"));
            Assert.Equal("", list.GetKeyByValue("garratec-absent.ttf"));

            // Deleting by the bare name fails because the stored value carries the " (TrueType)"
            // suffix. The repeat delete further down fails because the value is gone by then.
            Assert.False(FontRegisterReaderWriter.DeleteFontRegister(_name));
            Assert.True(FontRegisterReaderWriter.DeleteFontRegister(_name + " (TrueType)"));
            Assert.False(FontRegisterReaderWriter.DeleteFontRegister(_name + " (TrueType)"));
            // A whitespace-only name throws ArgumentNullException instead of returning false.
            Assert.Throws<ArgumentNullException>(() => FontRegisterReaderWriter.DeleteFontRegister(" "));
        }

        [Fact]
        public void WipeFile_TruncatesRedatesAndDeletesTheFile()
        {
            var folder = Path.Combine(Path.GetTempPath(), "wipe-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var file = Path.Combine(folder, "a.ttf");
                var link = Path.Combine(folder, "b.ttf");
                File.Copy(FontReaderTests.DejaVuSerifBold, file);
                // A hard link keeps the wiped data reachable after the name is deleted.
                Process.Start("ln", "\"" + file + "\" \"" + link + "\"").WaitForExit();
                // The read-only attribute checks that WipeFile can still change and delete a
                // protected file.
                File.SetAttributes(file, FileAttributes.ReadOnly);

                // Afterwards the link shows the data truncated to zero and its write time set to a
                // fixed value. This proves WipeFile alters the file in place before removing the
                // name.
                FontUninstaller.WipeFile(file, 2);

                Assert.False(File.Exists(file));
                Assert.Equal(0, new FileInfo(link).Length);
                Assert.Equal(new DateTime(2037, 1, 1), File.GetLastWriteTime(link));
                // Wiping a path that no longer exists must not throw.
                FontUninstaller.WipeFile(file, 1);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
