/*
 * Posts a named operation to a web API and turns the reply into a typed object, with no state kept
 * between calls. Each CallWebApi overload rejects null or blank arguments and sends the form
 * fields opera, appkey and json through WebApiHelper.Post, with json holding the sender serialized
 * by MyJsonConverter. It then deserializes the reply into T. A reply beginning with "fail: " is
 * thrown as an Exception carrying that text. That exception, and any other error from posting or
 * deserializing, is printed to the console and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace syneTia
{
    [ComVisible(false)]
    public class BaseClient2
    {
        /// <summary>
        /// Public overload that reads the reply back into the sender's own type T, so request and
        /// response share one model. A null httpClient or sender, or a blank apiUrl, methodName or
        /// appKey, throws ArgumentNullException before anything is sent.
        /// </summary>
        public static async Task<T> CallWebApi<T>(HttpClient httpClient, T sender, string apiUrl, string methodName, string appKey)
        {

            if (httpClient == null)
                throw new ArgumentNullException("httpClient");
            if (sender == null)
                throw new ArgumentNullException("sender");
            if (string.IsNullOrWhiteSpace(apiUrl))
                throw new ArgumentNullException("apiUrl");
            if (string.IsNullOrWhiteSpace(methodName))
                throw new ArgumentNullException("methodName");
            if (string.IsNullOrWhiteSpace(appKey))
                throw new ArgumentNullException("appKey");

            try
            {
                var response =
                    await
                        WebApiHelper.Post(httpClient, apiUrl,
                            new Dictionary<string, string>
                            {
                                {"opera", methodName},
                                {"appkey", appKey},
                                {"json", MyJsonConverter.SerializeObjectNullDefaultIgnore(sender)}
                            }).ConfigureAwait(false);
                // StartsWith is case-sensitive and needs the trailing space: "fail: no such key"
                // is thrown as Exception("fail: no such key"), while "Fail:" or "fail:" without
                // the space goes on to the deserializer.
                if (!response.StartsWith("fail: "))
                {
                    return MyJsonConverter.DeserializeObject<T>(response);
                }
                else
                {
                    Console.WriteLine(response);
                    throw new Exception(response);
                }
            }
            catch (Exception ex)
            {
                // Every failure lands here, including the Exception thrown just above, so a "fail:
                // " reply is printed twice; throw without an operand keeps the original stack
                // trace.
                Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// Same flow, but the request is typed object and T is chosen separately, so a request of
        /// one class can return another; only derived classes can call it.
        /// </summary>
        protected static async Task<T> CallWebApi<T>(HttpClient httpClient, object sender, string apiUrl, string methodName, string appKey)
        {

            if (httpClient == null)
                throw new ArgumentNullException("httpClient");
            if (sender == null)
                throw new ArgumentNullException("sender");
            if (string.IsNullOrWhiteSpace(apiUrl))
                throw new ArgumentNullException("apiUrl");
            if (string.IsNullOrWhiteSpace(methodName))
                throw new ArgumentNullException("methodName");
            if (string.IsNullOrWhiteSpace(appKey))
                throw new ArgumentNullException("appKey");
            try
            {
                var response =
                    await
                        WebApiHelper.Post(httpClient, apiUrl,
                            new Dictionary<string, string>
                            {
                                {"opera", methodName},
                                {"appkey", appKey},
                                {"json", MyJsonConverter.SerializeObjectNullDefaultIgnore(sender)}
                            }).ConfigureAwait(false);
                if (!response.StartsWith("fail: "))
                {
                    return MyJsonConverter.DeserializeObject<T>(response);
                }
                else
                {
                    Console.WriteLine(response);
                    throw new Exception(response);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// Adds paramModel, whose values are passed to WebApiHelper.Post as a second dictionary
        /// next to the form fields.
        /// </summary>
        protected static async Task<T> CallWebApi<T>(HttpClient httpClient, T sender, string apiUrl,
            string methodName, string appKey, EsCommonParamModel paramModel = null)
        {
            if (httpClient == null)
                throw new ArgumentNullException("httpClient");
            if (sender == null)
                throw new ArgumentNullException("sender");
            if (string.IsNullOrWhiteSpace(apiUrl))
                throw new ArgumentNullException("apiUrl");
            if (string.IsNullOrWhiteSpace(methodName))
                throw new ArgumentNullException("methodName");
            if (string.IsNullOrWhiteSpace(appKey))
                throw new ArgumentNullException("appKey");
            // A missing paramModel becomes a new EsCommonParamModel whose properties are all null,
            // so that dictionary then holds null for every key except appkey.
            if (paramModel == null)
                paramModel = new EsCommonParamModel();
            try
            {
                var response =
                    await
                        WebApiHelper.Post(httpClient, apiUrl,
                            new Dictionary<string, string>
                            {
                                {"opera", methodName},
                                {"appkey", appKey},
                                {"json", MyJsonConverter.SerializeObjectNullDefaultIgnore(sender)}
                            },
                            new Dictionary<string, string>
                            {
                                {"user_guid", paramModel.UserGuid},
                                {"user_token", paramModel.UserToken},
                                {"sms_guid", paramModel.SmsGuid},
                                {"sms_token", paramModel.SmsToken},
                                {"PlatformId", paramModel.PlatformId},
                                {"ClientVersion", paramModel.ClientVersion},
                                {"DiskSn", paramModel.DiskSn},
                                {"ClientOemTag", paramModel.ClientOemTag},
                                {"appkey", appKey}
                            }).ConfigureAwait(false);
                if (!response.StartsWith("fail: "))
                {
                    return MyJsonConverter.DeserializeObject<T>(response);
                }
                else
                {
                    Console.WriteLine(response);
                    throw new Exception(response);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                throw;
            }
        }
    }
}
