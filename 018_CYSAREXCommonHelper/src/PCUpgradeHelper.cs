/*
 * Queries storefront order and goods services for a user's purchased products and for product
 * prices. A single shared instance comes from Instance and must receive an HTTP client and logger
 * through Init; until then every query returns null. GetGoodsAuth posts the account and product
 * ids to the order-list API and picks one matching item. The GetGoodsInfo overloads post goods
 * parameters to the goods-info API and return its list. IsTestEnv switches every URL to the test
 * hosts and is also the only switch that enables logging.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using CYSAREX.Base;

namespace CYSAREX.Common.Helper
{
    public class PCUpgradeHelper
    {
        private static readonly object _objLock = new object();

        //本地历史遗留测试通道
        //不受前端框架影响
        private long _isTestEnv = 0;
        /// <summary>
        /// Backed by a long so Interlocked can read and write it atomically from any thread; 1
        /// means test hosts and 0 means production.
        /// </summary>
        public bool IsTestEnv
        {
            get
            {
                return Interlocked.Read(ref _isTestEnv) == 1;
            }
            set
            {
                Interlocked.Exchange(ref _isTestEnv, value ? 1 : 0);
            }
        }


        private IHttpRequestBase _httpRequest;
        private ILogBase _logger;

        /// <summary>
        /// Created lazily with double-checked locking in Instance, and the private constructor
        /// makes Instance the only way to obtain an object.
        /// </summary>
        private static PCUpgradeHelper _instance;
        public static PCUpgradeHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new PCUpgradeHelper();
                        }
                    }
                }
                return _instance;
            }
        }

        private PCUpgradeHelper() { }

        /// <summary>
        /// Either argument being null throws. Once a client is set, later calls are ignored, so the
        /// first Init's client and logger stay for the life of the instance.
        /// </summary>
        public void Init(IHttpRequestBase httpRequest, ILogBase logger)
        {
            if (httpRequest == null || logger == null)
            {
                throw new NullReferenceException(nameof(IHttpRequestBase));
            }
            if (_httpRequest != null)
            {
                return;
            }
            _httpRequest = httpRequest;
            _logger = logger;
        }

        public GoodsListItem GetGoodsAuth(int[] pids, string userEmail)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(userEmail))
                {
                    WriteLog("args exception userEmail is null");
                    return null;
                }
                if (_httpRequest == null)
                {
                    WriteLog("args exception httpRequest is null");
                    return null;
                }

                // Only page 1 with at most 20 entries is requested, so items beyond the first page
                // are never considered.
                var url = IsTestEnv ? "https://cart-test.storefront.example/api/v1/external/order/list" : "https://cart.storefront.example/api/v1/external/order/list";
                var param = JsonConvert.SerializeObject(new
                {
                    page = 1,
                    limit = 20,
                    pids = pids,
                    account = userEmail,
                });
                // A fixed token header authorizes this API, and the two 60000 values give both
                // timeouts one minute.
                var resp = _httpRequest.Post(url, param, new Dictionary<string, string>() { { "Content-Type", "application/json" },
                { "token", "<ORDER_API_TOKEN>" } }, 60000, 60000);
                if (resp == null || resp.Content == null)
                {
                    WriteLog("goods list request failed");
                    return null;
                }
                // StringEnumConverter with AllowIntegerValues accepts enum fields as names or
                // numbers, and unknown JSON members are ignored.
                JsonSerializerSettings setting = new JsonSerializerSettings()
                {
                    Converters = new List<JsonConverter>()
                    {
                        new StringEnumConverter{AllowIntegerValues = true}
                    },
                    Culture = CultureInfo.InvariantCulture,
                    MissingMemberHandling = MissingMemberHandling.Ignore,
                };
                var goodsInfo = JsonConvert.DeserializeObject<GoodsListResult>(resp.Content, setting);
                // Items from every list are flattened, kept only when their Pid is in pids, and
                // sorted by Expired_time ascending. A list whose Items is null makes SelectMany
                // throw, which the catch turns into null.
                var goodsItems = goodsInfo?.Data?.List?.SelectMany(p => p.Items).Where(p => pids.Contains(p.Pid)).OrderBy(p => p.Expired_time).ToList();
                if (goodsItems == null || goodsItems.Count == 0)
                {
                    WriteLog("goods list quey is null");
                    return null;
                }
                // If the earliest expiry is zero or negative, that item is returned; otherwise the
                // latest-expiring one is. Example: expiries 0, 500 and 900 return the 0 item,
                // while 500 and 900 return the 900 item.
                return goodsItems[0].Expired_time <= 0 ? goodsItems[0] : goodsItems[goodsItems.Count - 1];
            }
            catch (Exception e)
            {
                WriteLog(e.Message);
            }
            return null;
        }

        /// <summary>
        /// Posts {"goods": goodsParam} and returns the service's goods_info list. It returns null
        /// when there is no client, the reply is empty, data is missing, or anything throws.
        /// </summary>
        public List<GoodsInfo> GetGoodsInfo(List<GoodsInfoParam> goodsParam)
        {
            try
            {
                if (_httpRequest == null)
                {
                    WriteLog("args exception httpRequest is null");
                    return null;
                }
                var url = IsTestEnv ? "https://order-test.storefront.example/api/v1/external/cart/pre-init/goods-info" : "https://order.retail.example/api/v1/external/cart/pre-init/goods-info";
                JsonSerializerSettings setting = new JsonSerializerSettings()
                {
                    Converters = new List<JsonConverter>()
                    {
                        new StringEnumConverter{AllowIntegerValues = true}
                    },
                    Culture = CultureInfo.InvariantCulture,
                    MissingMemberHandling = MissingMemberHandling.Ignore,
                };
                var body = JsonConvert.SerializeObject(new { goods = goodsParam });
                var resp = _httpRequest.Post(url, body, new Dictionary<string, string>() { { "Content-Type", "application/json" } },
                    60000, 60000);
                if (resp == null || resp.Content == null)
                {
                    WriteLog("goods info request url failed");
                    return null;
                }
                var ret = JsonConvert.DeserializeObject<GoodsInfoResult>(resp.Content, setting);
                return ret?.Data?.GoodsInfos;
            }
            catch (Exception e)
            {
                WriteLog(e.Message);
            }
            return null;
        }

        /// <summary>
        /// Behaves like the other overload but adds ip to the body as ip_address.
        /// </summary>
        public List<GoodsInfo> GetGoodsInfo(List<GoodsInfoParam> goodsParam, string ip)
        {
            try
            {
                if (_httpRequest == null)
                {
                    WriteLog("args exception httpRequest is null");
                    return null;
                }
                var url = IsTestEnv ? "https://order-test.storefront.example/api/v1/external/cart/pre-init/goods-info" : "https://order.retail.example/api/v1/external/cart/pre-init/goods-info";
                JsonSerializerSettings setting = new JsonSerializerSettings()
                {
                    Converters = new List<JsonConverter>()
                    {
                        new StringEnumConverter{AllowIntegerValues = true}
                    },
                    Culture = CultureInfo.InvariantCulture,
                    MissingMemberHandling = MissingMemberHandling.Ignore,
                };
                var body = JsonConvert.SerializeObject(new { goods = goodsParam, ip_address = ip});
                var resp = _httpRequest.Post(url, body, new Dictionary<string, string>() { { "Content-Type", "application/json" } },
                    60000, 60000);
                if (resp == null || resp.Content == null)
                {
                    WriteLog("goods info request url failed");
                    return null;
                }
                var ret = JsonConvert.DeserializeObject<GoodsInfoResult>(resp.Content, setting);
                return ret?.Data?.GoodsInfos;
            }
            catch (Exception e)
            {
                WriteLog(e.Message);
            }
            return null;
        }
        
        /// <summary>
        /// Messages are dropped unless IsTestEnv is set, so in production failures show only as
        /// null results.
        /// </summary>
        private void WriteLog(string info)
        {
            if (!IsTestEnv) return;
            _logger?.Info(info);
        }
    }
}
