/*
 * Answers network questions for the local machine: its own addresses, whether one of its IPv4
 * addresses lies in a given prefix, its public address scraped from one of two web pages, and
 * whether a connection is reported, a host answers ping, or a URL responds. The public lookup
 * tries the first page and falls back to the second only on a blank result. Most checks return
 * false on failure, but CheckWebApi lets request exceptions escape.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Net.NetworkInformation;

namespace syneTia
{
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
	        // A blank result from the first page, including the empty string returned after any
	        // error, triggers the second page.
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
						    string html = sr.ReadToEnd();
						    int start = html.IndexOf("您的IP地址是：[", StringComparison.Ordinal) + 9;
						    int end = html.IndexOf("]", start, StringComparison.Ordinal);
						    internetIp = html.Substring(start, end - start);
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
						    string html = sr.ReadToEnd();
						    // Adding 14, the marker's length including the h2 tag, starts the
						    // slice at the address, which ends at the following comma.
						    int start = html.IndexOf("您的本地上网IP是：<h2>", StringComparison.Ordinal) + 14;
						    int end = html.IndexOf(",", start, StringComparison.Ordinal);
						    internetIp = html.Substring(start, end - start);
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
                    // The timeout is in milliseconds, so a host slower than 120 ms counts as
                    // unreachable.
                    int intTimeout = 120;
                    var objPingReply = objPingSender.Send(strIpOrDomainName, intTimeout, buffer, objPingOptions);
                    if (objPingReply == null)
                        return false;
                    // Compares the status name as text, so only IPStatus.Success yields true; a
                    // timeout or unreachable status returns false.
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
            // When a response comes back, any status other than 200 OK yields false; a failed
            // request throws out of this method, since nothing here catches it.
            using (var response = WebRequest.Create(apiUrl).GetResponse() as HttpWebResponse)
            {
                if (response != null && response.StatusCode == HttpStatusCode.OK)
                    return true;
            }
            return false;
        }

        public static bool CheckWebApiClient(string apiUrl)
        {
            try
            {
                using (var client = new WebClient())
                {
                    // The body is downloaded and discarded; only whether it arrives without a
                    // WebException matters, and other exception types propagate.
                    client.DownloadString(apiUrl);
                    return true;
                }
            }
            catch (WebException)
            {
                return false;
            }
        }

        public static bool CheckWebApiConnection(string apiUrl)
        {
            try
            {
                using (var client = new WebClient())
                {
                    // Opening the stream is enough to show the URL answers; nothing is read from
                    // it.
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
}
