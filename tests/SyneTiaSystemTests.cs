/*
 * Tests the process, command, cookie, session, time stamp, file filter and phone helpers on a Unix
 * host, using /bin/sleep and /bin/sh as the programs to find and run. StartNamed and Stop bracket
 * the tests that need a live process with a chosen name. NewContext gives the cookie and session
 * tests an HttpContext without a server. SyneTiaSerialTests holds the tests that change PATH,
 * environment variables or the test's own config file. The Serial collection runs them one after
 * another, and each restores what it changed in finally.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.SessionState;
using System.Windows.Forms;
using syneTia;
using Xunit;

namespace garraTec.Tests
{
    /// <summary>
    /// Processes and commands (U11), cookies and session (U12), and the small ones (U13).
    /// </summary>
    public class SyneTiaSystemTests
    {
        // A copy of sleep under the given name in a temp folder, started; Mono names a native
        // process after its executable.
        static Process StartNamed(string name, out string exe)
        {
            // A fresh random folder per call keeps the copies apart and lets Stop delete the
            // folder whole.
            exe = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName, name);
            File.Copy("/bin/sleep", exe);
            // The argument "30" keeps sleep alive for thirty seconds, longer than any test here
            // needs.
            var process = Process.Start(exe, "30");
            // Polls up to 100 times, 20 ms apart (about 2 s), until the process shows up under its
            // new name. It returns after that even if the process was never seen.
            for (var i = 0; i < 100 && Process.GetProcessesByName(name).All(p => p.Id != process.Id); i++)
                Thread.Sleep(20);
            return process;
        }

        static void Stop(Process process, string exe)
        {
            // Kill is followed by WaitForExit so the executable is no longer running when its
            // folder is deleted.
            process.Kill();
            process.WaitForExit();
            Directory.Delete(Path.GetDirectoryName(exe), true);
        }

        [Fact]
        public void ProcessManager_FindsAProcessAndItsExecutablePath()
        {
            // The random suffix makes the name unique, so only the started copy can match it, and
            // adding "x" names no process at all.
            var name = "u11" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var process = StartNamed(name, out var exe);
            try
            {
                Assert.Equal(process.Id, ProcessManager.GetProcessByName(name).Id);
                Assert.Equal(exe, ProcessManager.GetProcessExecutablePath(name));
                Assert.Null(ProcessManager.GetProcessByName(name + "x"));
                // A missing process gives null from GetProcessByName but an empty string from
                // GetProcessExecutablePath.
                Assert.Equal("", ProcessManager.GetProcessExecutablePath(name + "x"));
            }
            finally
            {
                Stop(process, exe);
            }
        }

        [Fact]
        public void CmdExecuter_RunCmdAndRunCmdScriptReturnTheStandardOutput()
        {
            // The stderr line is absent from the result, so only standard output comes back,
            // trailing newline included.
            Assert.Equal("one\n", CmdExecuter.RunCmd("/bin/sh", "-c \"echo one; echo err >&2\""));
            using (var reader = CmdExecuter.RunCmdScript("/bin/sh", "-c \"echo two; echo err >&2\""))
                Assert.Equal("two\n", reader.ReadToEnd());

            // More output and error output than a pipe holds.
            const string much = "-c \"yes a | head -c 200000; yes b | head -c 200000 >&2\"";
            // Each stream gets 200000 bytes, and 400000 is the stdout of both calls added
            // together. Running on a task turns a hang on a full pipe into a failed 20 s wait
            // instead of a stuck run.
            var run = Task.Run(() => CmdExecuter.RunCmd("/bin/sh", much).Length + CmdExecuter.RunCmdScript("/bin/sh", much).ReadToEnd().Length);
            Assert.True(run.Wait(20000));
            Assert.Equal(400000, run.Result);
        }

        [Fact]
        public async Task CmdExecuter_RunCmdScriptAsyncHandsTheOutputToItsHandler()
        {
            // The handler is called later, possibly on another thread, so a TaskCompletionSource
            // carries its result back and WhenAny bounds the wait at 10 s.
            var output = new TaskCompletionSource<string>();
            CmdExecuter.RunCmdScriptAsync("/bin/sh", "-c \"echo three\"", reader => output.SetResult(reader.ReadToEnd()));
            Assert.Same(output.Task, await Task.WhenAny(output.Task, Task.Delay(10000)));
            Assert.Equal("three\n", output.Task.Result);
        }

        [Fact]
        public async Task CmdExecuter_RunCmdScriptAsyncHandsNullWhenTheProgramDoesNotStart()
        {
            var output = new TaskCompletionSource<StreamReader>();
            // When the program cannot start, the handler is still called, with null.
            CmdExecuter.RunCmdScriptAsync("/no/such/program", "", reader => output.SetResult(reader));
            Assert.Same(output.Task, await Task.WhenAny(output.Task, Task.Delay(10000)));
            Assert.Null(output.Task.Result);
        }

        [Fact]
        public void Processor_IsRunningOnceTheNameIsHeld()
        {
            var name = "u11" + Guid.NewGuid().ToString("N");
            var processor = new Processor();
            // The first call on a fresh name gives false and the second gives true, so the first
            // call holds the name from then on; a Mutex opened here under another name also counts
            // as running.
            Assert.False(processor.IsRunning(name));
            Assert.True(processor.IsRunning(name));
            var other = "u11" + Guid.NewGuid().ToString("N");
            using (new Mutex(false, other))
                Assert.True(processor.IsRunning(other));
        }

        [Fact]
        public void Processor_FindsAnotherProcessOfThisName()
        {
            var current = Process.GetCurrentProcess();
            // A copy named like the test host gives GetRunningProcess another process of the same
            // name to find, distinct from the current one.
            var process = StartNamed(current.ProcessName, out var exe);
            try
            {
                var running = Processor.GetRunningProcess();
                Assert.Equal(current.ProcessName, running.ProcessName);
                Assert.NotEqual(current.Id, running.Id);
                // There are no windows here: the Win32 stand-in finds none, so nothing is shown.
                Processor.HandleRunningProcess(running, "garraTec");
                Processor.HandleRunningProcess("garraTec");
            }
            finally
            {
                Stop(process, exe);
            }
        }

        /// <summary>
        /// An empty file path and query are enough for the request, and the response writes into a
        /// StringWriter, so nothing is sent anywhere.
        /// </summary>
        static HttpContext NewContext() =>
            new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));

        [Fact]
        public void CookieReaderWriter_WritesReadsAndDeletes()
        {
            var context = NewContext();
            CookieReaderWriter.WriteCookie(context.Response, "theme", "dark");
            // Writing the same name again replaces the value, and the 3 sets an expiry about three
            // days out, checked to within a minute.
            CookieReaderWriter.WriteCookie(context.Response, "theme", "light", 3);
            Assert.Equal("light", CookieReaderWriter.ReadCookie(context.Response, "theme"));
            // Reading a missing name from the response gives null without adding that name to the
            // response's cookies.
            Assert.Null(CookieReaderWriter.ReadCookie(context.Response, "none"));
            Assert.DoesNotContain("none", context.Response.Cookies.AllKeys);
            Assert.InRange(context.Response.Cookies["theme"].Expires, DateTime.Now.AddDays(3).AddMinutes(-1), DateTime.Now.AddDays(3));

            // The context overload reads request cookies, and DeleteCookie leaves a response
            // cookie that expired more than a day ago.
            context.Request.Cookies.Add(new HttpCookie("user", "u1"));
            Assert.Equal("u1", CookieReaderWriter.ReadCookie(context, "user"));
            Assert.Null(CookieReaderWriter.ReadCookie(context, "none"));
            CookieReaderWriter.DeleteCookie(context, "user");
            Assert.True(context.Response.Cookies["user"].Expires < DateTime.Now.AddDays(-1));
        }

        [Fact]
        public void SessionReaderWriter_WritesReadsAndDeletes()
        {
            var context = NewContext();
            // The session is attached by hand through SessionStateUtility, since no session module
            // runs here.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s1", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            SessionReaderWriter.WriteSession(context.Session, "cart", 2);
            Assert.Equal(2, SessionReaderWriter.ReadSession(context.Session, "cart"));
            SessionReaderWriter.DeleteSession(context.Session, "cart");
            Assert.Null(SessionReaderWriter.ReadSession(context.Session, "cart"));
            // Deleting a key that is already gone is done again to show that it does not throw.
            SessionReaderWriter.DeleteSession(context.Session, "cart");
        }

        [Fact]
        public void Environ_StampsAndTheLongStampRoundTrip()
        {
            var now = DateTime.Now;
            // TimeStamp is local time to the millisecond in yyyyMMddHHmmssfff, and the window
            // allows for the clock moving during the test.
            Assert.InRange(DateTime.ParseExact(Environ.TimeStamp, "yyyyMMddHHmmssfff", null), now.AddSeconds(-1), now.AddSeconds(2));
            Assert.Equal(now.ToString("yyyyMMdd"), Environ.DateStamp);
            // ShortTimeStamp has nine digits and LongTimeStamp thirteen; LongTimeStamp2DateTime
            // reads the latter back as milliseconds.
            Assert.Matches(@"^\d{9}$", Environ.ShortTimeStamp);
            var stamp = Environ.LongTimeStamp;
            Assert.Matches(@"^\d{13}$", stamp);
            Assert.InRange(Environ.LongTimeStamp2DateTime(stamp), now.AddSeconds(-1), now.AddSeconds(2));
            // With false the value is read in seconds rather than milliseconds, and the result is
            // converted from UTC to local time.
            Assert.Equal(new DateTime(2023, 11, 14, 22, 13, 20, DateTimeKind.Utc).ToLocalTime(), Environ.LongTimeStamp2DateTime("1700000000", false));

            // A zone whose offset now differs from its 1970 one.
            var zone = Environment.GetEnvironmentVariable("TZ");
            Environment.SetEnvironmentVariable("TZ", "Asia/Singapore");
            // ClearCachedData makes TimeZoneInfo read TZ again. The check then requires
            // LongTimeStamp to equal Unix UTC milliseconds, at most 2 s behind, whatever the local
            // offset.
            TimeZoneInfo.ClearCachedData();
            try
            {
                Assert.InRange(long.Parse(Environ.LongTimeStamp) - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), -2000, 0);
            }
            finally
            {
                // TZ is restored and the cache cleared again, so later tests see the original
                // zone.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void ExtFilter_EachStringIsAFileDialogFilter()
        {
            using (var dialog = new OpenFileDialog())
                foreach (var property in typeof(ExtFilter).GetProperties())
                {
                    // The properties are static, hence the null target. Assigning Filter throws on
                    // a malformed description|pattern list, and every odd-indexed part, the
                    // pattern, must start with "*".
                    var filter = (string)property.GetValue(null);
                    dialog.Filter = filter;
                    Assert.All(filter.Split('|').Where((part, i) => i % 2 == 1), pattern => Assert.StartsWith("*", pattern));
                }
        }

        /// <summary>
        /// The cases show a leading "+86" or " 86" removed, other numbers returned unchanged, and
        /// "12345" giving an empty string.
        /// </summary>
        [Theory]
        [InlineData("+8613800138000", "13800138000")]
        [InlineData(" 8613800138000", "13800138000")]
        [InlineData("13800138000", "13800138000")]
        [InlineData("+14155550100", "+14155550100")]
        [InlineData("010-12345678", "010-12345678")]
        [InlineData("12345", "")]
        public void PhoneNumberHelper_GlobalPhoneNumberParse(string number, string expected)
        {
            Assert.Equal(expected, PhoneNumberHelper.GlobalPhoneNumberParse(number));
        }
    }

    /// <summary>
    /// The calls that change PATH, the environment or the test's own .config.
    /// </summary>
    [Collection("Serial")]
    public class SyneTiaSerialTests
    {
        [Fact]
        public void CmdExecuter_OpenFileAndOpenPathAndSelectFileStartExplorer()
        {
            var temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var file = Path.Combine(temp, "a.txt");
            var shown = Path.Combine(temp, "shown.log");
            File.WriteAllText(file, "a");
            var path = Environment.GetEnvironmentVariable("PATH");
            // The "path" folder under the test output goes first on PATH, so OpenFile and
            // OpenPathAndSelectFile find their program there. The test expects one line per call
            // in the file named by GARRATEC_STANDIN_SHOWN.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "path") + ":" + path);
            Environment.SetEnvironmentVariable("GARRATEC_STANDIN_SHOWN", shown);
            try
            {
                CmdExecuter.OpenFile(file);
                CmdExecuter.OpenPathAndSelectFile(file);
                // The calls can return before anything is written, so this polls up to 250 times
                // 20 ms (5 s) for both lines. The lines are sorted because they may arrive in
                // either order.
                for (var i = 0; i < 250 && (!File.Exists(shown) || File.ReadAllLines(shown).Length < 2); i++)
                    Thread.Sleep(20);
                Assert.Equal(new[] { "open " + file, "select " + file }, File.ReadAllLines(shown).OrderBy(line => line));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Environment.SetEnvironmentVariable("GARRATEC_STANDIN_SHOWN", null);
                Directory.Delete(temp, true);
            }
        }

        [Fact]
        public void ConfigurationManagerReaderWriter_InsertsAndUpdatesAppSettings()
        {
            // Under the test host the running program's .config is garraTec.Tests.dll.config.
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
            // The config file's bytes are saved here and written back in finally, so the added
            // keys do not last into later runs.
            var saved = File.ReadAllBytes(config);
            // Value opens the configuration anew each time, so it reads what was saved to disk.
            string Value(string key) => ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[key]?.Value;
            try
            {
                Assert.True(ConfigurationManagerReaderWriter.InsertAppSetting("u12Key", "one"));
                Assert.Equal("one", Value("u12Key"));
                Assert.True(ConfigurationManagerReaderWriter.UpdateAppSetting("u12Key", "two"));
                Assert.Equal("two", Value("u12Key"));
                // Keys and values are paired by position, and u12Other, which did not exist
                // before, is added.
                Assert.True(ConfigurationManagerReaderWriter.UpdateAppSettings(new[] { "u12Key", "u12Other" }, new[] { "three", "four" }));
                Assert.Equal("three", Value("u12Key"));
                Assert.Equal("four", Value("u12Other"));
                // Key and value arrays of different lengths give false.
                Assert.False(ConfigurationManagerReaderWriter.UpdateAppSettings(new[] { "u12Key" }, new string[0]));
            }
            finally
            {
                File.WriteAllBytes(config, saved);
            }
        }
    }
}
