using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

namespace garraTec.Tests
{
    /// <summary>
    /// ApplyFont's script paths against the application stand-ins (stubs/apps), each started on a
    /// document kept in a temp folder named by GARRATEC_STANDIN_DOCS. The application data folder,
    /// where the scripts are written, holds a space, as a Windows user profile often does.
    /// </summary>
    [Collection("Serial")]
    public class AdobeScriptTests : IDisposable
    {
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own random temp folder.
        /// </summary>
        readonly string docs = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        /// <summary>
        /// PATH and XDG_CONFIG_HOME as found, so Dispose can put them back.
        /// </summary>
        readonly string path = Environment.GetEnvironmentVariable("PATH");
        readonly string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        readonly List<Process> apps = new List<Process>();

        public AdobeScriptTests()
        {
            Environment.SetEnvironmentVariable("GARRATEC_STANDIN_DOCS", docs);
            // Bin/path goes first so its commands are found before system ones; the ':' separator
            // means a Unix host.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Bin, "path") + ":" + path);
            // On Unix .NET takes the application data folder from XDG_CONFIG_HOME, so the scripts
            // are written under "my profile".
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(docs, "my profile"));
        }

        public void Dispose()
        {
            foreach (var app in apps)
            {
                app.Kill();
                app.WaitForExit();
            }
            Environment.SetEnvironmentVariable("GARRATEC_STANDIN_DOCS", null);
            Environment.SetEnvironmentVariable("PATH", path);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            Directory.Delete(docs, true);
        }

        void Start(string name, string document)
        {
            if (document != null)
                File.WriteAllText(Path.Combine(docs, name + ".json"), document.Replace('\'', '"'));
            var app = Process.Start(Path.Combine(Bin, "apps", name));
            // The process is recorded before the wait so Dispose kills it in any case; the wait
            // polls every 20 ms for at most 100 rounds, about two seconds, and then goes on even
            // if the name never matched.
            apps.Add(app);
            // The stand-in can be found by name once it has replaced the forked process.
            for (var i = 0; i < 100 && Process.GetProcessesByName(name).All(p => p.Id != app.Id); i++)
                Thread.Sleep(20);
        }

        JToken Doc(string name) => JToken.Parse(File.ReadAllText(Path.Combine(docs, name + ".json")));

        /// <summary>
        /// Sends a fixed DejaVu Sans Bold request; Result blocks until the task ends and returns
        /// ApplyFont's "success: ..." or "fail: ..." string.
        /// </summary>
        static object ApplyFont(string appTag) => new Startup().ApplyFont("{'AppTag':'" + appTag +
            "','FontNameInfo':{'FontFamily':'DejaVu Sans','FontSubfamily':'Bold','PostScriptName':'DejaVuSans-Bold'}}").Result;

        /// <summary>
        /// With Title active, the text layer takes the PostScript name and its text comes back;
        /// Background has no textItem, so success carries empty text and layer 1 keeps DejaVuSans.
        /// </summary>
        [Theory]
        [InlineData("Title", "success: Hello", "DejaVuSans-Bold")]
        [InlineData("Background", "success: ", "DejaVuSans")]
        public void Photoshop_SetsTheActiveTextLayersFont(string activeLayer, string result, string font)
        {
            Start("Photoshop", "{'activeLayer':'" + activeLayer + "','layers':[{'name':'Background'}," +
                "{'name':'Title','textItem':{'font':'DejaVuSans','contents':'Hello'}}]}");
            Assert.Equal(result, ApplyFont("photoshop"));
            Assert.Equal(font, (string)Doc("Photoshop")["layers"][1]["textItem"]["font"]);
        }

        [Fact]
        public void Illustrator_SetsTheSelectedRangesToTheFontFoundByName()
        {
            Start("Illustrator", "{'textFrames':[{'textSelection':[]},{'textSelection':[{'contents':'Hello ','textFont':'DejaVuSans'}," +
                "{'contents':'world','textFont':'DejaVuSans'}]}]}");
            // The first frame's empty selection adds nothing; both ranges of the second frame
            // change, and their contents join into "Hello world".
            Assert.Equal("success: Hello world", ApplyFont("illustrator"));
            Assert.All(Doc("Illustrator")["textFrames"][1]["textSelection"], r => Assert.Equal("DejaVuSans-Bold", (string)r["textFont"]));
        }

        [Fact]
        public void AfterEffects_SetsTheSelectedTextLayersFont()
        {
            Start("AfterFX", "{'activeItem':{'name':'Comp 1','layers':[{'name':'Title','selected':true,'sourceText':{'text':'Hello','font':'DejaVuSans'}}," +
                "{'name':'Other','selected':false,'sourceText':{'text':'Other','font':'DejaVuSans'}}]}}");
            // Only the layer with selected true changes; the unselected one keeps DejaVuSans.
            Assert.Equal("success: Hello", ApplyFont("aftereffects"));
            var layers = Doc("AfterFX")["activeItem"]["layers"];
            Assert.Equal("DejaVuSans-Bold", (string)layers[0]["sourceText"]["font"]);
            Assert.Equal("DejaVuSans", (string)layers[1]["sourceText"]["font"]);
        }

        [Fact]
        public void InDesign_SetsFamilyAndStyleOnTheFirstSelectedText()
        {
            Start("InDesign", "{'selection':[{'texts':[{'contents':'Hello','appliedFont':'DejaVu Sans\\tBook'}]}]}");
            Assert.Equal("success: ", ApplyFont("indesign"));
            // The call returns once wscript, and so InDesign, has run the script.
            Assert.Equal("DejaVu Sans\tBold", (string)Doc("InDesign")["selection"][0]["texts"][0]["appliedFont"]);
        }

        [Fact]
        public void GetUsedFontsByScript_ReportsDistinctFontsOfAllTextLayersAndLayerSets()
        {
            Start("Photoshop", "{'activeLayer':'A','layers':[{'name':'A','textItem':{'font':'DejaVuSans','contents':'a'}},{'name':'Background'}," +
                "{'name':'Set','layers':[{'name':'B','textItem':{'font':'DejaVuSerif','contents':'b'}},{'name':'C','textItem':{'font':'DejaVuSans','contents':'c'}}]}]}");
            List<string> fonts = null;
            using (var reported = new ManualResetEventSlim())
            {
                // Both callbacks set the event, so an error report also ends the wait; fonts then
                // stays null and the final assert fails.
                solteNex.PhotoshopManager.GetUsedFontsByScript(e => reported.Set(), list => { fonts = list; reported.Set(); });
                Assert.True(reported.Wait(10000));
            }
            // B inside the layer set is reached, and DejaVuSans from A and C counts once, in
            // first-seen order.
            Assert.Equal(new[] { "DejaVuSans", "DejaVuSerif" }, fonts);
        }

        [Fact]
        public void GetUsedFontsByScript_WithNoDocumentOpen_ReportsAnErrorInTime()
        {
            Start("Photoshop", null);
            solteNex.AdobeErrorType? error = null;
            using (var reported = new ManualResetEventSlim())
            {
                solteNex.PhotoshopManager.GetUsedFontsByScript(e => { error = e; reported.Set(); }, list => reported.Set());
                Assert.True(reported.Wait(40000));
            }
            Assert.Equal(solteNex.AdobeErrorType.Exception, error);
        }

        [Fact]
        public void Xd_WritesTheGivenFontIntoThePlugin()
        {
            Start("XD", "{}");
            // The test expects XD.plugin.js in docs to hold the PostScript name as a string
            // constant.
            Assert.Equal(solteNex.AdobeErrorType.None, solteNex.XdManager.SetSelectionFontByPostNameByscript("DejaVuSans-Bold", out _));
            Assert.Contains("const fontNameText = \"DejaVuSans-Bold\";", File.ReadAllText(Path.Combine(docs, "XD.plugin.js")));
        }

        [Fact]
        public void GetPhotoshopExeFileNameList_SkipsMissingAdobeFolders()
        {
            // No Adobe folders exist on the test host, so the list comes back empty instead of
            // throwing.
            Assert.Empty(solteNex.PhotoshopManager.GetPhotoshopExeFileNameList());
        }

        [Theory]
        [InlineData("photoshop")]
        [InlineData("illustrator")]
        [InlineData("aftereffects")]
        [InlineData("indesign")]
        public void ApplyFont_WithNoApplicationRunning_FailsNoRunning(string appTag)
        {
            Assert.Equal("fail: NoRunning", ApplyFont(appTag));
        }
    }
}
