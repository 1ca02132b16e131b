/*
 * Sends one analytics event to the Google Analytics Measurement Protocol collect endpoint.
 * DataReport builds a JSON body holding a single named event with product and license parameters,
 * plus a client_id. GetPCUuid supplies that id from the machine's WMI product UUID, and a fresh
 * GUID is used when none is found. Network errors are written to the console and never thrown back
 * to the caller.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Management;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace CYSAREX.Common.Helper
{
    public class GoogleMPHelper
    {

        public void DataReport(
            string measurementID, 
            string apiSecret,
            string eventName,
            string productName,
            string licenseType)
        {
            string urlString = "https://www.google-analytics.com/mp/collect";
            string paramString = string.Format("measurement_id={0}&api_secret={1}",
                measurementID,
                apiSecret);

            //1 证书验证
            ServicePointManager.ServerCertificateValidationCallback
                 = new RemoteCertificateValidationCallback(CheckValidationResult);
            // ServicePointManager settings are process-wide, so this callback and protocol list
            // also apply to every later HttpWebRequest in the process.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            var request = WebRequest.Create(urlString + "?" + paramString) as HttpWebRequest;
            //设置请求使用的HTTP协议版本
            request.ProtocolVersion = HttpVersion.Version11;
            //提交请求数据
            request.Method = "POST";

            request.ContentType = "application/json";

            JObject paramObj = new JObject();
            paramObj["product_name"] = productName;
            paramObj["license_type"] = licenseType;

            JObject body = new JObject();
            body["name"] = eventName;
            body["params"] = paramObj;

            // The hardware UUID keeps the same client_id across runs, while the random fallback
            // gives a different id on each call.
            var client_id = GetPCUuid();
            if(string.IsNullOrEmpty(client_id))
            {
                client_id = Guid.NewGuid().ToString();
            }

            JArray dataArray = new JArray();
            dataArray.Add(body);

            // The resulting body is
            // {"events":[{"name":eventName,"params":{"product_name":…,"license_type":…}}],"client_id":…}.
            JObject root = new JObject();
            root["events"] = dataArray;
            root["client_id"] = client_id;

            string s = JsonConvert.SerializeObject(root);
            byte[] data = Encoding.UTF8.GetBytes(s);
            // ContentLength counts UTF-8 bytes, not characters, so non-ASCII names are sized
            // correctly.
            request.ContentLength = data.Length;

            try
            {
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            catch (Exception e)
            {
                // A failure while sending returns before any response is requested.
                Console.WriteLine(e.Message);
                return;
            }

            try
            {
                using (var response = request.GetResponse())
                {
                    using (var stream = response.GetResponseStream())
                    {
                        using (var reader = new StreamReader(stream))
                        {
                            // The response text is only printed; DataReport returns nothing in
                            // either case.
                            Console.WriteLine(reader.ReadToEnd());
                        }
                    }
                }
            }
            catch (WebException e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Accepts a certificate only when the SSL check reported no policy errors.
        /// </summary>
        protected static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Returns the UUID of the first Win32_ComputerSystemProduct instance. It returns null when
        /// WMI throws, yields no instances, or holds a null value, since that value's ToString
        /// throws inside the swallowed try.
        /// </summary>
        protected string GetPCUuid()
        {
            String uuid = null;
            try
            {
                using (var clas = new ManagementClass("Win32_ComputerSystemProduct"))
                {
                    using (var searcher = clas.GetInstances())
                    {
                        foreach (ManagementObject mo in searcher)
                        {
                            uuid = mo.Properties["UUID"].Value.ToString();
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            return uuid;
        }
    }
}
