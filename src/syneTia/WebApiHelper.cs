using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace syneTia
{
    [ComVisible(false)]
    public class WebApiHelper
    {
        /// <summary>
        /// Posts the fields as a form and returns the body. The user, session and client fields
        /// travel as request headers; a null value is sent empty.
        /// </summary>
        public static async Task<string> Post(HttpClient httpClient, string url, Dictionary<string, string> fields, Dictionary<string, string> headers = null)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(fields) })
            {
                if (headers != null)
                    foreach (var header in headers)
                        request.Headers.TryAddWithoutValidation(header.Key, header.Value ?? "");

                using (var response = await httpClient.SendAsync(request).ConfigureAwait(false))
                    return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }
    }
}
