/*
 * Tests BaseClient2.CallWebApi, NetBase's network checks and OnlineImageGetter against a small
 * HttpListener server that each test instance starts on a free loopback port. The constructor
 * picks the port and starts the listener. It also starts a background thread that answers every
 * request with reply(path) and records the last request's form body and headers in fields the
 * tests read. A test reassigns reply before calling to shape the server's answer. xUnit builds a
 * new instance per test, and Dispose closes the listener, which ends the thread's loop.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using syneTia;
using Xunit;

namespace garraTec.Tests
{
    /// <summary>
    /// The web API client (U9) and the network calls (U10) against an HTTP server the test runs on
    /// 127.0.0.1; nothing reaches further.
    /// </summary>
    public class SyneTiaNetTests : IDisposable
    {
        public class Item
        {
            public string Name { get; set; }
            public int Count { get; set; }
        }

        /// <summary>
        /// Derives from BaseClient2 to call the CallWebApi overload that takes an
        /// EsCommonParamModel, which the tests then reach through Call.
        /// </summary>
        class ParamClient : BaseClient2
        {
            public static Task<Item> Call(HttpClient http, Item sender, string url, EsCommonParamModel paramModel) =>
                CallWebApi(http, sender, url, "GetItem", "key1", paramModel);
        }

        /// <summary>
        /// One static HttpClient is shared by every test and passed into each call.
        /// </summary>
        static readonly HttpClient Http = new HttpClient();
        readonly HttpListener listener = new HttpListener();
        readonly string url;
        /// <summary>
        /// These are written by the server thread and read by the test after its awaited call
        /// returns, so they hold the last request's values.
        /// </summary>
        NameValueCollection form, headers;
        /// <summary>
        /// By default the server answers with the JSON of an Item whose Name is "back" and whose
        /// Count is 3.
        /// </summary>
        Func<string, byte[]> reply = path => Encoding.UTF8.GetBytes("{\"Name\":\"back\",\"Count\":3}");

        // Replies to each request with reply(path), or 404 when it gives null; keeps the last
        // request's form and headers.
        public SyneTiaNetTests()
        {
            // Binding to port 0 lets the OS choose a free port, which is read and then released so
            // that HttpListener can take it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            // HttpListener prefixes must end with "/", as url does.
            listener.Prefixes.Add(url);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    // GetContext throws once Dispose has closed the listener, and returning from
                    // the catch ends the thread.
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    using (var body = new StreamReader(context.Request.InputStream))
                        form = HttpUtility.ParseQueryString(body.ReadToEnd());
                    headers = context.Request.Headers;
                    var bytes = reply(context.Request.Url.AbsolutePath);
                    if (bytes == null)
                        context.Response.StatusCode = 404;
                    else
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    // Closing the response sends it, with the default status 200 when bytes were
                    // written.
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() => listener.Close();

        [Fact]
        public async Task CallWebApi_PostsTheSenderAsAFormAndReadsTheReplyAsT()
        {
            var result = await BaseClient2.CallWebApi(Http, new Item { Name = "sent" }, url + "api", "GetItem", "key1");
            Assert.Equal("back", result.Name);
            Assert.Equal(3, result.Count);
            Assert.Equal("GetItem", form["opera"]);
            Assert.Equal("key1", form["appkey"]);
            // Count keeps its default value, so it is left out.
            Assert.Equal("{\"Name\":\"sent\"}", form["json"]);
        }

        [Fact]
        public async Task CallWebApi_ParamModelFieldsTravelAsHeaders()
        {
            await ParamClient.Call(Http, new Item { Name = "sent" }, url + "api", new EsCommonParamModel { UserGuid = "u1", ClientVersion = "2.0" });
            // The param model's fields arrive as headers under their own names, and the unset
            // sms_token still arrives as an empty header rather than being missing.
            Assert.Equal("u1", headers["user_guid"]);
            Assert.Equal("2.0", headers["ClientVersion"]);
            Assert.Equal("key1", headers["appkey"]);
            Assert.Equal("", headers["sms_token"]);
            Assert.Equal("GetItem", form["opera"]);
        }

        [Fact]
        public async Task CallWebApi_FailReplyThrowsWithItsText()
        {
            // A plain-text reply like this is not parsed as Item; it becomes an Exception whose
            // message is the whole text.
            reply = path => Encoding.UTF8.GetBytes("fail: NoUser");
            var e = await Assert.ThrowsAsync<Exception>(() => BaseClient2.CallWebApi(Http, new Item(), url + "api", "GetItem", "key1"));
            Assert.Equal("fail: NoUser", e.Message);
        }

        [Theory]
        [InlineData("httpClient")]
        [InlineData("sender")]
        [InlineData("apiUrl")]
        [InlineData("methodName")]
        [InlineData("appKey")]
        public async Task CallWebApi_BlankArgumentThrows(string blank)
        {
            // Each case blanks exactly one argument (null, empty or whitespace) and keeps the
            // others valid, so ParamName must name that argument.
            var e = await Assert.ThrowsAsync<ArgumentNullException>(() => BaseClient2.CallWebApi(
                blank == "httpClient" ? null : Http, blank == "sender" ? null : new Item(), blank == "apiUrl" ? " " : url,
                blank == "methodName" ? "" : "GetItem", blank == "appKey" ? null : "key1"));
            Assert.Equal(blank, e.ParamName);
        }

        [Fact]
        public void NetBase_LocalIpsAndSubnet()
        {
            // Takes the first local IPv4 address and drops its last octet, giving the three-part
            // prefix IsSameLocalSubsetTo compares; "0.0.0" matches no local address.
            var ipv4 = NetBase.GetLocalIps().First(a => a.AddressFamily == AddressFamily.InterNetwork).ToString();
            Assert.True(NetBase.IsSameLocalSubsetTo(ipv4.Substring(0, ipv4.LastIndexOf('.'))));
            Assert.False(NetBase.IsSameLocalSubsetTo("0.0.0"));
        }

        [Fact]
        public void NetBase_PingsLoopbackAndAsksTheConnectionStateOfTheWin32StandIn()
        {
            // Mono pings by raw socket as root (here and in CI, which runs apt-get) or with
            // CAP_NET_RAW, else by /bin/ping; without either the code gives false.
            Assert.True(NetBase.PingIpOrDomainName("127.0.0.1"));
            // The stand-in reports a connection when a non-loopback interface is up, as here.
            Assert.True(NetBase.IsConnectInternet());
        }

        [Fact]
        public void NetBase_ChecksTheWebApi()
        {
            // Every path except /missing gets 200 and "ok"; /missing gets 404.
            reply = path => path == "/missing" ? null : Encoding.UTF8.GetBytes("ok");
            Assert.True(NetBase.CheckWebApi(url + "api"));
            Assert.True(NetBase.CheckWebApiClient(url + "api"));
            Assert.True(NetBase.CheckWebApiConnection(url + "api"));
            // Only CheckWebApi lets the error status through.
            Assert.Throws<WebException>(() => NetBase.CheckWebApi(url + "missing"));
            Assert.False(NetBase.CheckWebApiClient(url + "missing"));
            Assert.False(NetBase.CheckWebApiConnection(url + "missing"));
        }

        [Fact]
        public void OnlineImageGetter_FetchesAnImageAndGivesNullForAnythingElse()
        {
            // A 3×2 PNG is encoded in memory so that the server can return real image bytes.
            byte[] png;
            using (var bitmap = new Bitmap(3, 2))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }
            reply = path => path == "/image.png" ? png : Encoding.UTF8.GetBytes("not an image");
            using (var image = OnlineImageGetter.GetImageByUrl(url + "image.png"))
                Assert.Equal(new Size(3, 2), image.Size);
            // Bytes that are not an image give null rather than an exception.
            Assert.Null(OnlineImageGetter.GetImageByUrl(url + "page.html"));
        }
    }
}
