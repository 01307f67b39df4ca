/*
 * Drives Startup's entry points under Mono. StartupTests covers how ApplyFont parses its input and
 * which error strings it returns, which needs no setup. StartupSerialTests points application
 * data, PATH and the working folder at a per-test temporary folder, runs each call, then checks
 * what was made on disk. Its constructor and Dispose save and restore those process-wide settings,
 * which is why the class sits in the Serial collection. Sh runs bash scripts for the setup and
 * cleanup that the .NET file calls here don't do, such as symlinks whose names hold backslashes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace garraTec.Tests
{
    public class StartupTests
    {
        /// <summary>
        /// Empty input gives a plain message. Broken JSON gives "fail: " followed by the parser's
        /// own message. The tag "paint" returns null.
        /// </summary>
        [Theory]
        [InlineData("", "applyFontInfo is null")]
        [InlineData("{\"AppTag\":", "fail: Unexpected end when setting AppTag's value. Path 'AppTag', line 1, position 10.")]
        [InlineData("{\"AppTag\":\"paint\"}", null)]
        public async Task ApplyFont_ErrorPaths(string applyFontInfo, string expected)
        {
            Assert.Equal(expected, await new Startup().ApplyFont(applyFontInfo));
        }

        // COM is not implemented under Mono, so the managers find no running application.
        [Theory]
        [InlineData("word")]
        [InlineData("powerpoint")]
        [InlineData("wpsword")]
        [InlineData("wpsppt")]
        public async Task ApplyFont_ComApplications_GiveNoRunning(string appTag)
        {
            // FontNameInfo is filled in so that the call gets as far as looking for the running
            // application.
            var info = "{\"AppTag\":\"" + appTag + "\",\"FontNameInfo\":{\"FontFamily\":\"DejaVu Sans\"}}";
            Assert.Equal("fail: NoRunning", await new Startup().ApplyFont(info));
        }
    }

    /// <summary>
    /// Each test gets its own ApplicationData (Mono reads $XDG_CONFIG_HOME), working folder and
    /// the stand-ins' path/ on PATH, as the host's start has them.
    /// </summary>
    [Collection("Serial")]
    public class StartupSerialTests : IDisposable
    {
        // Letters only, so the CorelDRW stand-in's path holds no version marker but its folder's.
        readonly string _temp = Path.Combine(Path.GetTempPath(), "startup-" + new string(Guid.NewGuid().ToByteArray().Select(b => (char)('a' + b % 26)).ToArray()));
        /// <summary>
        /// This and the next two fields are saved so that Dispose can put back the environment the
        /// rest of the test run shares.
        /// </summary>
        readonly string _config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        readonly string _path = Environment.GetEnvironmentVariable("PATH");
        readonly string _cwd = Environment.CurrentDirectory;

        public StartupSerialTests()
        {
            Directory.CreateDirectory(_temp);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _temp);
            // The path folder beside the test assembly goes first, so its executables are found
            // ahead of any system ones with the same name.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "path") + ":" + _path);
        }

        public void Dispose()
        {
            // The working folder is restored first because the local-fonts test moves it into
            // _temp, and _temp is removed below.
            Environment.CurrentDirectory = _cwd;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _config);
            Environment.SetEnvironmentVariable("PATH", _path);
            // MONO_IOMAP maps the backslashes in the fonts folder's name, so rm removes it.
            Sh("rm -rf '" + _temp + "'");
        }

        void Sh(string script)
        {
            // The script is fed on standard input, so quotes inside it need no extra escaping. A
            // nonzero exit code fails the test.
            using (var sh = Process.Start(new ProcessStartInfo("bash") { UseShellExecute = false, RedirectStandardInput = true }))
            {
                sh.StandardInput.Write(script);
                sh.StandardInput.Close();
                sh.WaitForExit();
                Assert.Equal(0, sh.ExitCode);
            }
        }

        // The sync folder's path ends in the given name, and it is the one folder of that name made
        // under the test's application data.
        void AssertSyncFolder(string path, string name)
        {
            Assert.StartsWith(_temp + @"\", path);
            Assert.EndsWith(@"\CoreSync\plugins\livetype\" + name, path);
            // The returned path uses backslashes while GetDirectories gives forward slashes, so
            // the expected value is converted. Single also proves that no second folder of that
            // name was made anywhere under _temp.
            Assert.Equal(path.Replace('\\', '/'), Directory.GetDirectories(_temp, name, SearchOption.AllDirectories).Single());
        }

        [Fact]
        public async Task GetPathByCmdAsync_HasCmdMakeTheSyncFolder()
        {
            var path = await new Startup().GetPathByCmdAsync("");
            // The folder made along the command route ends in "r..", whereas GetSyncPathAsync's
            // ends in "r".
            AssertSyncFolder((string)path, "r..");
        }

        [Fact]
        public async Task GetSyncPathAsync_MakesTheFolderThenReturnsIt()
        {
            var startup = new Startup();
            var path = await startup.GetSyncPathAsync("");
            AssertSyncFolder((string)path, "r");
            // Once the folder exists, a second call returns the same path.
            Assert.Equal(path, await startup.GetSyncPathAsync(""));
        }

        [Fact]
        public async Task GetLocalFonts_ListsEachFontOnceAndSkipsABrokenFile()
        {
            // The fonts folder as the README's start sets it up; Broken.ttf sorts first.
            Sh("cd '" + _temp + "' && mkdir -p C:/Windows/Fonts && echo 'not a font' > C:/Windows/Fonts/Broken.ttf"
               + " && ln -s /usr/share/fonts/truetype/dejavu/{DejaVuSans,DejaVuSerif-Bold}.ttf C:/Windows/Fonts/"
               + " && ln -s C:/Windows/Fonts 'C:\\Windows\\Fonts\\'");
            // The fonts layout built above sits under _temp, so the call is made with _temp as the
            // working folder.
            Environment.CurrentDirectory = _temp;

            var fonts = (List<LocalFontItem>)await new Startup().GetLocalFonts("");

            // Broken.ttf sorts first yet is absent from the list, and each font appears once. Each
            // Url is the backslash-named folder joined to the file name with "/".
            Assert.Equal(new[] {
                @"DejaVuSans|DejaVu Sans|Book|C:\Windows\Fonts\/DejaVuSans.ttf",
                @"DejaVuSerif-Bold|DejaVu Serif|Bold|C:\Windows\Fonts\/DejaVuSerif-Bold.ttf"
            }, fonts.Select(f => string.Join("|", f.PostScriptName, f.FontFamilyName, f.Style, f.Url)));
        }

        [Fact]
        public async Task WritePsUserConfig_WritesEachSettingsFolderAndKeepsAnExistingFile()
        {
            // This pre-filled config must survive unchanged. Each settings folder without a config
            // gets a new file that sets the warning to 0.
            var kept = _temp + "/Adobe/Adobe Photoshop CC 2018/Adobe Photoshop CC 2018 Settings/PSUserConfig.txt";
            var written = new[] {
                "/Adobe/Adobe Photoshop CC 2019/Adobe Photoshop CC 2019 Settings/",
                "/Adobe/Adobe Photoshop 2020/Adobe Photoshop 2020 Settings/",
                "/Adobe/Adobe Photoshop 2021/Adobe Photoshop 2021 Settings/"
            }.Select(folder => Directory.CreateDirectory(_temp + folder).FullName + "/PSUserConfig.txt").ToList();
            Directory.CreateDirectory(Path.GetDirectoryName(kept));
            File.WriteAllText(kept, "WarnRunningScripts 1");

            // A null result means the call succeeded.
            Assert.Null(await new Startup().WritePsUserConfig(""));

            Assert.All(written, file => Assert.Equal("WarnRunningScripts 0", File.ReadAllText(file)));
            Assert.Equal("WarnRunningScripts 1", File.ReadAllText(kept));
        }

        // The version comes from the running CorelDRW's path, 2020 checked before 2019; each
        // version's manager binds by COM, so a known version gives NoRunning here.
        [Theory]
        [InlineData(null, "fail: Version")]
        [InlineData("CorelDRAW 2016", "fail: Version")]
        [InlineData("CorelDRAW 2019 2020", "fail: NoRunning")]
        public async Task ApplyFont_CorelDraw_PicksTheManagerByTheRunningCorelDRWPath(string folder, string expected)
        {
            Process app = null;
            if (folder != null)
            {
                // The copied executable sits in a folder named after the version text, because the
                // manager is chosen from the running process's path.
                var exe = Path.Combine(Directory.CreateDirectory(Path.Combine(_temp, folder)).FullName, "CorelDRW");
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "apps/CorelDRW"), exe);
                Sh("chmod +x '" + exe + "'");
                app = Process.Start(new ProcessStartInfo(exe) { UseShellExecute = false });
                // Waits up to about one second (50 tries of 20 ms) for the process to appear under
                // its name, since ApplyFont looks it up by that name.
                for (var i = 0; i < 50 && !Process.GetProcessesByName("CorelDRW").Any(p => p.Id == app.Id); i++)
                    Thread.Sleep(20);
            }
            try
            {
                var info = "{\"AppTag\":\"coreldrw\",\"FontNameInfo\":{\"FontFamily\":\"DejaVu Sans\"}}";
                Assert.Equal(expected, await new Startup().ApplyFont(info));
            }
            finally
            {
                if (app != null)
                {
                    // Kill and WaitForExit make sure the process is gone before Dispose deletes
                    // its folder.
                    app.Kill();
                    app.WaitForExit();
                    app.Dispose();
                }
            }
        }
    }
}
