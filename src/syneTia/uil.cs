using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Management;
using System.Net.NetworkInformation;
using System.Drawing;
using System.Net.Http;
using System.Web;
using System.Web.SessionState;
using ICSharpCode.SharpZipLib.Zip;
using syneTia;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace syneTia
{
    //压缩助手
    [ComVisible(false)]
    public class MyCompresser
    {
        /// <summary>
        /// Builds the whole zip in memory and returns its bytes. Names that are blank or point to
        /// missing files are skipped without error, so an empty or all-invalid list still gives a
        /// valid archive with no entries.
        /// </summary>
        public byte[] CompressZipBuffer(List<string> fileNames)
        {
            byte[] buffer;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (ZipFile zipStream = ZipFile.Create(memoryStream))
                {
                    // Entries are written only at CommitUpdate, so the stream holds no archive
                    // bytes until then.
                    zipStream.BeginUpdate();
                    zipStream.NameTransform = new MyNameTransform();
                    foreach (var fileName in fileNames)
                    {
                        if (!string.IsNullOrWhiteSpace(fileName) &&File.Exists(fileName))
                            zipStream.Add(fileName);
                    }
                    zipStream.CommitUpdate();
                    // The copy happens inside the ZipFile block, after the commit. Position is
                    // reset because writing leaves it at the end.
                    buffer = new byte[memoryStream.Length];
                    memoryStream.Position = 0;
                    memoryStream.Read(buffer, 0, buffer.Length);
                   
                }
                memoryStream.Close();
            }
            return buffer;
        }
    }

    //url编码
    [ComVisible(false)]
    public class MyUrlEncoder
    {
        /// <summary>
        /// Url编码
        /// </summary>
        public static string UrlEncode(string url)
        {
            // Every UTF-8 byte is percent-encoded, letters and digits included, in lowercase hex:
            // "a" gives "%61", "é" gives "%c3%a9". PadLeft keeps single-digit bytes two wide, so
            // 0x0A becomes "%0a". A null url throws.
            StringBuilder strBuilder = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(url))
            {
                strBuilder.Append(@"%" + Convert.ToString(b, 16).PadLeft(2, '0'));
            }
            return strBuilder.ToString();
        }
    }

    //xml读写
    [ComVisible(false)]
    public class MyXmlConverter
    {
        /// <summary>
        /// Mapping the empty prefix to the empty namespace stops the serializer from adding its
        /// default xmlns:xsi and xmlns:xsd attributes. A new instance is built on each read.
        /// </summary>
        static XmlSerializerNamespaces BlankXmlSerializerNamespaces
        {
            get
            {
                var ns = new XmlSerializerNamespaces();
                ns.Add(String.Empty, String.Empty);
                return ns;
            }
        }
        /// <summary>
        /// 反序列化
        /// </summary>
        public static T Deserialize<T>(string fileName, Encoding encoding)
        {
            using (StreamReader fileReader = new StreamReader(fileName, encoding))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                // With DTD processing prohibited, a document that contains a DTD throws instead of
                // being read, and the null resolver means no external resource is fetched.
                T xmlData = (T)serializer.Deserialize(XmlReader.Create(fileReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
                fileReader.Close();
                return xmlData;
            }
        }
        /// <summary>
        /// 序列化
        /// </summary>
        public static void Serialize<T>(T sender, string fileName, Encoding encoding, bool blankNamespaces = false)
        {
            // The target file is overwritten, never appended to.
            using (StreamWriter streamWriter = new StreamWriter(fileName, false, encoding))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                if (blankNamespaces)
                    serializer.Serialize(streamWriter, sender, BlankXmlSerializerNamespaces);
                else
                    serializer.Serialize(streamWriter, sender);
                streamWriter.Flush();
                streamWriter.Close();
            }
        }

        /// <summary>
        /// The encoding is passed only to Stream2String. The serializer is not given it.
        /// </summary>
        public static string Serialize<T>(T sender, Encoding encoding, bool blankNamespaces = false)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                if (blankNamespaces)
                    serializer.Serialize(ms, sender, BlankXmlSerializerNamespaces);
                else
                    serializer.Serialize(ms, sender);
                ms.Flush();
                var result = DataTypeConverter.Stream2String(ms, encoding);
                ms.Close();
                return result;
            }
        }
    }

    //网络助手
    [ComVisible(false)]
    public class NetBase
    {
        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(int description, int reservedValue);

        /// <summary>
        /// 获得当前机器的局域网ip
        /// </summary>
        /// <returns></returns>
        public static IPAddress[] GetLocalIps()
        {
            // The result can include IPv6 addresses alongside IPv4.
            return Dns.GetHostAddresses(Dns.GetHostName());
        }

        //是否属于子集IP
        public static bool IsSameLocalSubsetTo(string subsetString)
        {
            return GetLocalIps().Where(address => address.ToString().Split('.').Length == 4)
                .ToList()
                .Any(address => address.ToString().Substring(0, address.ToString().LastIndexOf('.')) == subsetString);
        }

        /// <summary>
        /// 获得机器的公网ip
        /// </summary>
        /// <returns></returns>
        public static string GetLocalPublicIp()
        {
	        // The second page is asked only when the first yields nothing. The result is "" when
	        // both fail.
	        var internetIp = GetLocalPublicIpByIp138();
	        if (string.IsNullOrWhiteSpace(internetIp))
	        {
		        internetIp = GetLocalPublicIpByWanWang();
	        }
	        return internetIp;
        }

	    private static string GetLocalPublicIpByIp138()
	    {
		    string internetIp = "";
		    try
		    {
			    using (Stream s = WebRequest.Create(@"http://www.ip138.com/ips138.asp").GetResponse().
				    GetResponseStream())
			    {
				    if (s != null)
				    {
					    using (StreamReader sr = new StreamReader(s, Encoding.Default))
					    {
						    string fbSource = sr.ReadToEnd();
						    // 9 is the length of the marker text, so start lands just after it.
						    int start = fbSource.IndexOf("您的IP地址是：[", StringComparison.Ordinal) + 9;
						    int end = fbSource.IndexOf("]", start, StringComparison.Ordinal);
						    // If no closing bracket follows, end is -1 and Substring throws. The
						    // catch then returns "".
						    internetIp = fbSource.Substring(start, end - start);
						    sr.Close();
					    }
					    s.Close();
				    }
			    }
		    }
		    catch (Exception)
		    {
			    internetIp = "";
		    }
		    return internetIp;
	    }

	    private static string GetLocalPublicIpByWanWang()
	    {
		    string internetIp = "";
		    try
		    {
			    using (Stream s = WebRequest.Create(@"http://www.net.cn/static/customercare/yourip.asp").GetResponse().GetResponseStream())
			    {
				    if (s != null)
				    {
					    using (StreamReader sr = new StreamReader(s, Encoding.Default))
					    {
						    string fbSource = sr.ReadToEnd();
						    // 14 is the length of this marker, and the address runs up to the next
						    // comma.
						    int start = fbSource.IndexOf("您的本地上网IP是：<h2>", StringComparison.Ordinal) + 14;
						    int end = fbSource.IndexOf(",", start, StringComparison.Ordinal);
						    internetIp = fbSource.Substring(start, end - start);
						    sr.Close();
					    }
					    s.Close();
				    }
			    }
		    }
		    catch (Exception)
		    {
			    internetIp = "";
		    }
		    return internetIp;
	    }

	    /// <summary>
        /// 检查是否连得到网
        /// </summary>
        /// <returns></returns>
        public static bool IsConnectInternet()
        {
            // This reports the local connection state only. No host is contacted.
            return InternetGetConnectedState(0, 0);
        }

        /// <summary>
        ///     检查ip或域名是否能ping通。
        /// </summary>
        /// <param name="strIpOrDomainName">ip地址或域名</param>
        /// <returns></returns>
        public static bool PingIpOrDomainName(string strIpOrDomainName)
        {
            try
            {
                using (var objPingSender = new Ping())
                {
                    var objPingOptions = new PingOptions
                    {
                        DontFragment = true,
                    };
                    // 测试数据
                    string data = "";
                    byte[] buffer = Encoding.UTF8.GetBytes(data);
                    // The timeout is 120 ms with an empty payload. Any exception, such as an
                    // unresolvable name, is reported as false.
                    int intTimeout = 120;
                    var objPingReply = objPingSender.Send(strIpOrDomainName, intTimeout, buffer, objPingOptions);
                    if (objPingReply == null)
                        return false;
                    return (objPingReply.Status.ToString().Trim() == "Success");
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        //检测api连接
        public static bool CheckWebApi(string apiUrl)
        {
            // Only status 200 counts. An error status makes GetResponse throw WebException, which
            // is not caught here and reaches the caller.
            using (var response = WebRequest.Create(apiUrl).GetResponse() as HttpWebResponse)
            {
                if (response != null && response.StatusCode == HttpStatusCode.OK)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when the body downloads. Only WebException is mapped to false, so other exception
        /// types propagate.
        /// </summary>
        public static bool CheckWebApiClient(string apiUrl)
        {
            try
            {
                using (var client = new WebClient())
                {
                    client.DownloadString(apiUrl);
                    return true;
                }
            }
            catch (WebException)
            {
                return false;
            }
        }

        /// <summary>
        /// The response stream is opened but never read. Any exception gives false.
        /// </summary>
        public static bool CheckWebApiConnection(string apiUrl)
        {
            try
            {
                using (var client = new WebClient())
                {
                    using (Stream stream = client.OpenRead(apiUrl))
                    {
                        if (stream != null)
                            stream.Close();
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }


    //对图片的处理类
    [ComVisible(false)]
    public class OnlineImageGetter
    {
        /// <summary>
        ///  GetImageByUrl
        /// </summary>
        public static Image GetImageByUrl(string url)
        {
            // Any failure, including a body that is not an image, returns null.
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    var stream = response.GetResponseStream();
                    if (stream == null)
                        return null;
                    // The image keeps reading its stream, so it gets a copy that outlives the response.
                    var memoryStream = new MemoryStream();
                    stream.CopyTo(memoryStream);
                    var img = System.Drawing.Image.FromStream(memoryStream);
                    response.Close();
                    return img;
                }
            }
            catch (Exception)
            {
                return null;
            }
           
        }
    }

    //排序构造器
    [ComVisible(false)]
    public class OrderBuilder
    {
        /// <summary>
        /// Parts are joined with commas in the order they were added. The caller's text goes into
        /// the SQL as is.
        /// </summary>
        private readonly List<string> _subList = new List<string>();
        public void And(string subOrderString)
        {
            _subList.Add(subOrderString);
        }
        public void And(string fieldName, bool mysqlChineseOrder)
        {
            And(fieldName, "", mysqlChineseOrder);
        }
        /// <summary>
        /// A space is prefixed only when orderType is non-blank. For example, ("name", "desc",
        /// true) gives "convert(name using gb18030) desc".
        /// </summary>
        public void And(string fieldName, string orderType, bool mysqlChineseOrder)
        {
            if (!string.IsNullOrWhiteSpace(orderType))
                orderType = " " + orderType.Trim();

            _subList.Add(mysqlChineseOrder ? "convert(" + fieldName + " using gb18030)" + orderType : fieldName + orderType);
        }

        public void Clear()
        {
            _subList.Clear();
        }

        public override string ToString()
        {
            string subOrder = string.Join(",", _subList);
            // An empty list gives "", so the result can always be appended. Otherwise it is padded
            // with spaces, e.g. " ORDER BY a,b desc ".
            return string.IsNullOrWhiteSpace(subOrder) ? "" : " ORDER BY " + subOrder + " ";
        }

    }
}
