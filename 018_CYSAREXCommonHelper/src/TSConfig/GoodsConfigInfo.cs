using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace CYSAREX.Common.Helper.TSConfig
{
    /// <summary>
    /// One pricing entry per language: a product ID with its currency, description and goods codes.
    /// </summary>
    public class GoodsConfigInfo
    {
        /// <summary>
        /// 配置语言
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// 配置对应的pid
        /// </summary>
        public int PID { get; set; }

        /// <summary>
        /// 配置描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 配置货币代码
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// 配置的美元码和使用状态
        /// </summary>
        public List<GoodsInfo> GoodsInfos { get; set; }
    }

    public class GoodsInfo
    {
        /// <summary>
        /// 美元码
        /// </summary> 
        public int GoodsId { get; set; }

        /// <summary>
        /// 是否使用
        /// </summary>
        public bool IsUsed
        {
            // A goods code with no explicit flag counts as enabled; the parser relies on this when
            // the file lists a bare integer.
            get; set;
        } = true;

    }
}
