/*
 * Downloads an image with an HTTP GET and decodes it with System.Drawing, returning null when the
 * response has no stream or when any step throws.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Drawing;

namespace syneTia
{
    //对图片的处理类
    [ComVisible(false)]
    public class OnlineImageGetter
    {
        /// <summary>
        ///  GetImageByUrl
        /// </summary>
        public static Image GetImageByUrl(string url)
        {
            try
            {
                // The cast expects an http or https url; other schemes throw here and end in null.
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
                    // Content that is not a decodable image throws here, which the catch turns
                    // into null.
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
}
