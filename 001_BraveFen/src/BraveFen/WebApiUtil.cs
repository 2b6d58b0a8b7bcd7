/*
 * Sends JSON POST requests to the single endpoint in openUrl and returns the reply as a JObject.
 * GetHttpWebResponse builds the request with the operation name in a "method" header and turns
 * transport errors into a logged null; HttpRequest maps that null to an empty JObject and parses
 * any body; GetResultFromOpenApi repeats that call while the result is empty. GetBase64 stands
 * apart: it downloads any URL and returns its bytes as Base64.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BraveFen
{
    /// <summary>
    /// web api util.
    /// </summary>
    public static class WebApiUtil
    {
        /// <summary>
        /// Public and static, so a change made by any caller redirects every later request in the
        /// process.
        /// </summary>
        public static string openUrl;

        static WebApiUtil()
        {
            openUrl = "https://api.freight-service.example/router/rest";
        }

        /// <summary>
        /// 访问接口，获取数据
        /// </summary>
        /// <param name="requestData">请求头</param>
        /// <param name="serviceUrl">请求地址</param>
        /// <returns></returns>
        public static JObject GetResultFromOpenApi(Dictionary<string, object> requestData, string serviceUrl)
        {
            try
            {
                JObject result = null;
                string requestJson = JsonConvert.SerializeObject(requestData);
                // Up to three attempts while the answer is empty (no response). An exception in any
                // attempt ends the loop and an empty JObject is returned.
                for (int i = 0; i < 3; i++)
                {
                    result = HttpRequest(requestJson, serviceUrl);
                    // HasValues is false for the empty JObject that HttpRequest returns when no
                    // response arrived, so only that case is retried; a parsed reply with any
                    // property, even an error code, is returned at once.
                    if (result != null && result.HasValues)
                    {
                        return result;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
            }
            return new JObject();
        }
        /// <summary>
        /// http请求
        /// </summary>
        /// <param name="requestData"></param>
        /// <param name="method"></param>
        /// <returns></returns>
        public static JObject HttpRequest(string requestData, string method)
        {
            string result = null;
            JObject responseData = new JObject();
            using (HttpWebResponse webResponse = GetHttpWebResponse(requestData, method))
            {
                if (webResponse == null)
                {
                    return responseData;
                }
                using (Stream stream = webResponse.GetResponseStream())
                {
                    StreamReader streamReader = new StreamReader(stream, Encoding.UTF8);
                    result = streamReader.ReadToEnd();
                    streamReader.Close();
                    stream.Close();
                }
            }
            // Parsing uses the text already read after the response is disposed; a non-JSON body
            // makes JObject.Parse throw to the caller.
            responseData = JObject.Parse(result);
            return responseData;

        }

        private static HttpWebResponse GetHttpWebResponse(string requestData, string method)
        {
            HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(openUrl);
            // This assigns the process-wide callback on every call, so it affects every HTTPS
            // request in the application; CheckValidationResult accepts a certificate only when
            // there are no SSL policy errors.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
            webRequest.Method = "POST";
            webRequest.Headers.Set("method", method);
            webRequest.Headers.Set("appkey", "YOUR_APP_KEY");
            webRequest.Headers.Set("format", "json");
            webRequest.ContentType = "application/json";
            webRequest.Headers.Set("Pragma", "no-cache");

            // With null or empty requestData no body is written. ContentLength is the UTF-8 byte
            // count, not the character count: two Chinese characters in a keyword add 6 bytes, not
            // 2.
            if (!string.IsNullOrEmpty(requestData))
            {
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(requestData);
                webRequest.ContentLength = bytes.Length;
                Stream requestStream = null;
                try
                {
                    requestStream = webRequest.GetRequestStream();
                    requestStream.Write(bytes, 0, bytes.Length);
                    requestStream.Close();
                }
                catch (WebException ex)
                {
                    if (requestStream != null)
                    {
                        requestStream.Dispose();
                    }
                    LogHelper.LogInstance.Write(ex, LogMessageType.Error, "GetHttpWebResponse");
                }
            }
            try
            {
                // GetResponse throws WebException for HTTP error statuses as well as network
                // failures, so both end up logged and returned as null.
                return (HttpWebResponse)webRequest.GetResponse();
            }
            catch (WebException ex)
            {
                LogHelper.LogInstance.Write(ex, LogMessageType.Error, "GetHttpWebResponse");
            }
            return null;
        }
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }
        /// <summary>
        /// 转base64
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetBase64(string url)
        {
            string strResult = string.Empty;
            // A null or empty url returns an empty string without any request.
            if (string.IsNullOrEmpty(url))
            {
                return strResult;
            }
            HttpWebResponse response = null;
            MemoryStream stream = null;
            try
            {

                //创建一个请求
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(url);
                req.Headers.Set("Pragma", "no-cache");
                response = (HttpWebResponse)req.GetResponse();

                using (Stream responseStream = response.GetResponseStream())
                {
                    // 获取响应的输入流对象
                    stream = new MemoryStream();
                    byte[] buffer = new byte[1024];
                    int readLength = 0;
                    // Copies the body in 1024-byte chunks because the response length may be
                    // unknown; the result is plain Base64 without the data: prefix that
                    // ImageToBase64 adds.
                    while ((readLength = responseStream.Read(buffer, 0, buffer.Length)) > 0)  // 读取数据
                    {
                        stream.Write(buffer, 0, readLength);  // 将数据写入内存流
                    }
                    stream.Position = 0;
                    byte[] bt = new byte[stream.Length];
                    stream.Read(bt, 0, (int)stream.Length);
                    strResult = Convert.ToBase64String(bt);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closes the memory stream and the response whether the download succeeded or the
                // exception was rethrown.
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                if (response != null)
                {
                    response.Close();
                }
            }
            return strResult;
        }
    }
}
