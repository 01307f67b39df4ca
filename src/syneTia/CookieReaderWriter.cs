using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Web;

namespace syneTia
{
    /// <summary>
    /// Cookie 工具
    /// </summary>
    [ComVisible(false)]
    public class CookieReaderWriter
    {
        /// <summary>
        /// 写入Cookie
        /// </summary>
        /// <param name="response">HttpResponse</param>
        /// <param name="key">cookie key</param>
        /// <param name="value">cookie value</param>
        /// <param name="expires">要延长天数，默认为0</param>
        public static void WriteCookie(HttpResponse response, string key, string value, int expires = 0)
        {
            var httpCookie = response.Cookies[key];
            if (httpCookie != null)
            {
                httpCookie.Value = value;
            }
            else
            {
                httpCookie = new HttpCookie(key, value);
                response.Cookies.Add(httpCookie);
            }

            if (expires > 0)
            {
                httpCookie.Expires = DateTime.Now.AddDays(expires); //延期
            }
        }


        /// <summary>
        /// 读取CookieValue
        /// </summary>
        /// <param name="context">HttpContext</param>
        /// <param name="key">cookie key</param>
        /// <returns></returns>
        public static string ReadCookie(HttpContext context, string key)
        {
            return context.Request.Cookies[key]?.Value;
        }

        /// <summary>
        /// 读取CookieValue
        /// </summary>
        /// <param name="response">HttpResponse</param>
        /// <param name="key">cookie key</param>
        /// <returns></returns>
        public static string ReadCookie(HttpResponse response, string key)
        {
            // 响应的 Cookies 索引器会为不存在的键新建空 Cookie，故先查键
            return response.Cookies.AllKeys.Contains(key) ? response.Cookies[key].Value : null;
        }

        /// <summary>
        /// 删除cookie
        /// </summary>
        /// <param name="context">HttpContext</param>
        /// <param name="key">cookie key</param>
        public static void DeleteCookie(HttpContext context, string key)
        {
            var httpCookie = context.Request.Cookies[key];
            if (httpCookie != null)
            {
                httpCookie.Expires = DateTime.Now.AddDays(-2d); //删除 先减少 2 天 后失效 ，因为时区不同的问题
                context.Response.Cookies.Set(httpCookie);
            }
        }

    }
}
