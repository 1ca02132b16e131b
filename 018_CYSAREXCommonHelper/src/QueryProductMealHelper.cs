/*
 * Fetches product price data from a goods API and formats prices with currency symbols.
 * GenerateGoodsUrl turns a GoodsParameter into a query string by reflecting over its properties.
 * The GetGoodsInfo overloads fetch that URL, either through HttpWebGet or a caller-supplied
 * function, and deserialize a list of GoodsModel. PriceStringFormat places a symbol from
 * CurrencyDir before or after a price, depending on the currency.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using CYSAREX.Common.Models;

namespace CYSAREX.Common.Helper
{
    public class QueryProductMealHelper {
        public static readonly string USDollar = "USD";
        public static readonly string Euro = "EUR";
        public static readonly string Yen = "JPY";
        public static readonly string TaiwanCurrency = "TWD";
        public static readonly string ThaiBaht = "THB";
        public static readonly string KoreanWon = "KRW";
        /// <summary>
        /// Holds six codes. Unlike the table in GoodsInfo, it has no HKD or INR entry and its key
        /// comparison is case-sensitive.
        /// </summary>
        protected static Dictionary<string, string> CurrencyDir = new Dictionary<string, string> { { USDollar, "$" }, { Euro, "€" }, { Yen, "円" }, { TaiwanCurrency, "NT$" }, { KoreanWon, "₩" }, { ThaiBaht, "฿" } };

        /// <summary>
        /// Every non-null property except Isformal becomes a query parameter named exactly like the
        /// property; Isformal selects the production or test host.
        /// </summary>
        public class GoodsParameter
        {
            public int Pid { get; set; }
            public string Currency { get; set; }
            public int? Platform_goods_id { get; set; }
            public int Use_type { get; set; } = 1;
            public bool Isformal { get; set; } = true;
        }

        internal static string GenerateGoodsUrl(GoodsParameter goodsparameter)
        {
            // Validation throws before any request is made. In GetGoodsInfo this happens outside
            // its try, so the exception reaches the caller.
            if (goodsparameter.Pid == 0 || string.IsNullOrEmpty(goodsparameter.Currency))
                throw new Exception("Pid或者Currency没赋值");
            var urlstring = string.Format("{0}/api/v1/goods?", (goodsparameter.Isformal ? "https://data-service.storefront.example" : "https://data-service-test.storefront.example"));
            var props = typeof(GoodsParameter).GetProperties();
            for (int i = 0; i < props.Length; i++)
            {
                var prop = props[i];
                if (prop.Name.Equals("Isformal")) continue;
                var value = prop.GetValue(goodsparameter);
                if (value == null) continue;
                // Only the property at index 0 is written without a leading '&', and values are
                // not escaped. If properties come back in declaration order, Pid 5, Currency
                // "USD", a null Platform_goods_id and Use_type 1 give
                // …/api/v1/goods?Pid=5&Currency=USD&Use_type=1.
                if (i != 0)
                {
                    urlstring += string.Format("&{0}={1}", prop.Name, value);
                }
                else
                {
                    urlstring += string.Format("{0}={1}", prop.Name, value);
                }
            }
            LogHelper.Info("GoodsUrl:" + urlstring);
            return urlstring;
        }

        /// <summary>
        /// Returns an empty list when the request yields nothing or the JSON fails to parse; parse
        /// errors are logged, not thrown.
        /// </summary>
        public static List<GoodsModel> GetGoodsInfo(GoodsParameter goodsparameter)
        {
            List<GoodsModel> goodslist = new List<GoodsModel>();
            var str = HttpWebGet(GenerateGoodsUrl(goodsparameter));

            try
            {
                if (!string.IsNullOrEmpty(str))
                    goodslist = JsonConvert.DeserializeObject<List<GoodsModel>>(str);
            }
            catch (Exception e)
            {
                LogHelper.Info(string.Format("GetGoodsInfo:{0}", e));
            }

            return goodslist;
        }

        /// <summary>
        /// Get replaces HttpWebGet as the transport. It is called outside the try, so its
        /// exceptions propagate.
        /// </summary>
        public static List<GoodsModel> GetGoodsInfo(GoodsParameter goodsparameter, Func<string, string> Get)
        {
            List<GoodsModel> goodslist = new List<GoodsModel>();
            var url = GenerateGoodsUrl(goodsparameter); var str = Get(url);
            try
            {
                if (!string.IsNullOrEmpty(str))
                    goodslist = JsonConvert.DeserializeObject<List<GoodsModel>>(str);
            }
            catch (Exception e)
            {
                LogHelper.Info(string.Format("GetGoodsInfo:{0}", e));
            }

            return goodslist;
        }

        /// <summary>
        /// USD, KRW, TWD and THB get a prefix symbol and JPY and EUR a suffix; any other code, or
        /// null, returns price unchanged. Example: ("9.99", "USD") gives "$9.99" and ("1000",
        /// "JPY") gives "1000円".
        /// </summary>
        public static string PriceStringFormat(string price, string currency)
        {
            string text = string.Empty;
            switch (currency)
            {
                case "USD":
                case "KRW":
                case "TWD":
                case "THB":
                    text = CurrencyDir[currency] + price;
                    break;
                case "JPY":
                case "EUR":
                    text = price + CurrencyDir[currency];
                    break;
                default:
                    text = price;
                    break;
            }

            return text;
        }

        protected static string HttpWebGet(string url)
        {
            string res = null;
            try
            {
                // Resets process-wide ServicePointManager state on every call, which affects every
                // other HttpWebRequest in the process.
                ServicePointManager.ServerCertificateValidationCallback
                 = new RemoteCertificateValidationCallback(CheckValidationResult);
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                var request = WebRequest.Create(url) as HttpWebRequest;
                //设置请求使用的HTTP协议版本
                request.ProtocolVersion = HttpVersion.Version10;
                request.Method = "GET";

                using (var responce = (HttpWebResponse)request.GetResponse())
                {
                var isOK = responce.StatusCode;
                // Only status 200 yields a body, and other 2xx codes return null. Error statuses
                // make GetResponse throw a WebException, which is logged and also gives null.
                if (Object.Equals(HttpStatusCode.OK, (isOK)))
                {
                    using (var reader = new System.IO.StreamReader(responce.GetResponseStream()))
                        res = reader.ReadToEnd();
                }
                }
            }
            catch (Exception e)
            {
                LogHelper.Info(string.Format("HttpWebGet:{0}", e));
            }
            return res;
        }

        protected static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }
    }
}
