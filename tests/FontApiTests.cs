/*
 * Exercises font loading through result strings. Single calls answer "Hello " or "Bye " plus the
 * path. Batch calls take paths joined by '|' and answer "" when every entry succeeds; otherwise
 * they answer "fail:" followed by "|index" for each failed entry.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace garraTec.Tests
{
    /// <summary>
    /// Load and unload through Startup and FontUninstaller, against the Win32 stand-in's font
    /// table. Each test loads its own copies of DejaVu fonts, so the table kept in the temp folder
    /// between runs does not matter.
    /// </summary>
    public class FontApiTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance, removed together with its copies in Dispose.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "fontapi-" + Guid.NewGuid().ToString("N"));
        private readonly Startup _startup = new Startup();

        public FontApiTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private string CopyFont(string name)
        {
            var fileName = Path.Combine(_folder, name);
            File.Copy(FontReaderTests.DejaVuSans, fileName);
            return fileName;
        }

        [Fact]
        public void LoadFontByFile_AddsTheFontUntilUnloaded()
        {
            var font = CopyFont("a.ttf");

            Assert.Equal("Hello " + font, _startup.LoadFontByFileAsync(font).Result);
            // After this unload, a batch unload of the same path fails at index 0.
            Assert.Equal("Bye " + font, _startup.UnloadFontByFileAsync(font).Result);
            // The table no longer holds it.
            Assert.Equal("fail:|0", _startup.UnloadFontsByFilesAsync(font).Result);
        }

        [Fact]
        public void LoadFontsByFiles_ReportsFailuresByIndex()
        {
            var a = CopyFont("a.ttf");
            var b = CopyFont("b.ttf");
            var notAFont = Path.Combine(_folder, "c.ttf");
            File.WriteAllText(notAFont, "not a font");

            Assert.Equal("", _startup.LoadFontsByFilesAsync(a + "|" + b).Result);
            // a loads a second time, while the missing file and the text file fail, giving indexes
            // 1 and 2.
            Assert.Equal("fail:|1|2", _startup.LoadFontsByFilesAsync(a + "|" + Path.Combine(_folder, "missing.ttf") + "|" + notAFont).Result);
            // A null list still answers "fail:", with no index.
            Assert.Equal("fail:", _startup.LoadFontsByFilesAsync(null).Result);

            // a was added twice and b once: each removal takes one.
            Assert.Equal("", _startup.UnloadFontsByFilesAsync(a + "|" + b + "|" + a).Result);
            // Loads a again so the next batch finds it; d.ttf is a fresh copy that was never
            // loaded, so only index 1 fails.
            _startup.LoadFontByFileAsync(a).Wait();
            Assert.Equal("fail:|1", _startup.UnloadFontsByFilesAsync(a + "|" + CopyFont("d.ttf")).Result);
        }

        [Fact]
        public void UninstallFont_UnloadsAndRemovesTheRegistryValue()
        {
            const string fontsKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts";
            var font = CopyFont("a.ttf");
            var valueName = "FontApiTests " + Guid.NewGuid().ToString("N");
            // Creating the fonts key first lets AddFontRegister write into it.
            Registry.LocalMachine.CreateSubKey(fontsKey).Close();
            selvoRix.FontRegisterReaderWriter.AddFontRegister(valueName, font);
            _startup.LoadFontByFileAsync(font).Wait();

            // The removal takes the name with a " (TrueType)" suffix, the form under which the
            // register list shows a value added under the bare name.
            Assert.True(selvoRix.FontUninstaller.UninstallFont(font, valueName + " (TrueType)"));

            Assert.False(selvoRix.FontRegisterReaderWriter.GetFontRegisterDic().ContainsKey(valueName + " (TrueType)"));
            // Index 0 failing shows that the uninstall also unloaded the font.
            Assert.Equal("fail:|0", _startup.UnloadFontsByFilesAsync(font).Result);
        }
    }
}
