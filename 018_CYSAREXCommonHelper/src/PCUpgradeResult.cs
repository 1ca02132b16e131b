/*
 * Data shapes for the order-list and goods-info JSON replies read by PCUpgradeHelper, with
 * JsonProperty names mapping the services' snake_case fields. The order list nests
 * GoodsListResult, GoodsListData, GoodsList and GoodsListItem. Prices arrive through
 * GoodsInfoResult, GoodsInfoData and GoodsInfo. GoodsInfo adds a currency-symbol lookup backed by
 * one static table, and GoodsAuthConverter lets an empty auth_field deserialize to GoodsAuth.None.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

namespace CYSAREX.Common.Helper
{
    public class GoodsListResult
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public GoodsListData Data { get; set; }
    }
    public class GoodsListData
    {
        [JsonProperty("list")]
        public List<GoodsList> List { get; set; }
    }
    public class GoodsList
    {
        [JsonProperty("items")]
        public List<GoodsListItem> Items { get; set; }
    }
    /// <summary>
    /// One purchased item; PCUpgradeHelper sorts on Expired_time to choose which item to return.
    /// </summary>
    public class GoodsListItem
    {
        [JsonProperty("pid")]
        public int Pid { get; set; }
        [JsonProperty("expired_time")]
        public long Expired_time { get; set; }

        [JsonProperty("auth_unit")] 
        public GoodsAuth Auth_unit { get; set; }

        [JsonProperty("is_free_trial")]
        public int IsFreeTrial { get; set; }

        [JsonProperty("goods_auths")]
        public List<GoodsItemAuth> GoodsAuths { get; set; }
    }

    public class GoodsItemAuth
    {
        [JsonProperty("field")]
        public string Field { get; set; }
        [JsonProperty("capacity")]
        public int Capacity { get; set; }
    }

    /// <summary>
    /// Request entry for the goods-info API, serialized as id, act_id, pid and currency.
    /// </summary>
    public class GoodsInfoParam
    {
        /// <summary>
        /// 调用侧可以自定义生成的唯一Id
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; set; }

        /// <summary>
        /// 活动id，必须带上，用来查活动
        /// </summary>
        [JsonProperty("act_id")]
        public int Act_id { get; set; }


        /// <summary>
        /// 商品id，必导入
        /// </summary>
        [JsonProperty("pid")]
        public int Pid { get; set; }

        /// <summary>
        /// 货币类型
        /// </summary>
        [JsonProperty("currency")]
        public string Currency { get; set; }

    }

    public class GoodsInfoResult
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public GoodsInfoData Data { get; set; }
    }

    public class GoodsInfoData
    {
        [JsonProperty("goods_info")]
        public List<GoodsInfo> GoodsInfos { get; set; }
    }

    public class GoodsInfo
    {
        [JsonProperty("currency")]
        public string Currency { get; set; }

        /// <summary>
        /// Static, so one table is shared by every GoodsInfo. Lookups ignore case, so "usd" also
        /// maps to "$".
        /// </summary>
        private static readonly Dictionary<string, string> _currencyDic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
            {"USD", "$" },
            {"EUR", "€" },
            {"JPY", "円" },
            {"KRW", "₩" },
            {"TWD", "NT$" },
            {"HKD", "HK$" },
            {"INR", "₹" },
            {"THB", "฿" }
        };
        public string CurrencySymbol
        {
            get
            {
                // A null or unlisted code yields an empty string rather than throwing; for
                // example, "GBP" gives "".
                if (Currency == null || !_currencyDic.ContainsKey(Currency))
                {
                    return string.Empty;
                }
                return _currencyDic[Currency];
            }
        }

        [JsonProperty("total_price")]
        public string TotalPrice { get; set; }

        [JsonProperty("unit_price")]
        public string UnitPrice { get; set; }

        [JsonProperty("renewal_price")]
        public string RenewalPrice { get; set; }


        [JsonProperty("former_price")]
        public string FormerPrice { get; set; }

        // 商品链接 此链接带有购买参数
        [JsonProperty("buy_link")]
        public string BuyLink { get; set; }

        // 成员数
        [JsonProperty("capacity")]
        public int Capacity { get; set; }

        [JsonProperty("auth_field")]
        [JsonConverter(typeof(GoodsAuthConverter))]
        public GoodsAuth AuthField { get; set; }

        [JsonProperty("goods_auths")]
        public List<GoodsAuths> GoodsAuths { get; set; }

        /// <summary>
        /// 覆盖原始设定的货币符号
        /// </summary>
        /// <param name="currency"></param>
        /// <param name="symbol"></param>
        public void OverrideCurrencySymbol(string currency, string symbol)
        {
            // Although called on an instance, this edits the shared static table. A changed symbol
            // therefore applies to all GoodsInfo objects, including ones already created.
            if (_currencyDic.ContainsKey(currency))
            {
                _currencyDic[currency] = symbol;
            }
            else
            {
                _currencyDic.Add(currency, symbol);
            }
        }
    }

    public class GoodsAuths
    {
        [JsonProperty("auth_field")]
        public string AuthField { get; set; }

        /// <summary>
        /// Capacity is a string here, unlike the int Capacity on GoodsInfo and GoodsItemAuth.
        /// </summary>
        [JsonProperty("capacity")]
        public string Capacity { get; set; }
    }

    /// <summary>
    /// Turns a JSON null or a blank string into GoodsAuth.None instead of passing it to the base
    /// enum-name parsing.
    /// </summary>
    public sealed class GoodsAuthConverter : StringEnumConverter
    {
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null || reader.TokenType == JsonToken.String && string.IsNullOrWhiteSpace(Convert.ToString(reader.Value)))
            {
                return GoodsAuth.None;
            }
            return base.ReadJson(reader, objectType, existingValue, serializer);
        }
    }
}
