using System.Collections.Generic;

namespace CYSAREX.Common.Helper.TSConfig
{
    /// <summary>
    ///  需要替换的Pid的各语言地区修改 辅助类
    /// <para> 1. 主产品语言切换需要重置配置。</para>
    /// <para> 2. 子产品语言切换不需要重置配置。</para>
    /// </summary>
    public class SubProductPidConfig
    {
        /// <summary>
        /// 配置key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 语言对应PID
        /// </summary>
        public Dictionary<string, int> PidInfos { get; set; }

        /// <summary>
        /// 主产品PID
        /// <para>从主产品读取。可为空。</para>
        /// <para>主产品与子产品的(产品名PidInfos)一致时，指MainPid=子产品PidInfos.Value ,否则为空</para>
        /// </summary>
        public int? MainPid { get; set; }

        /// <summary>
        /// 产品名。可为空。
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 为 true 时：需要从 <see cref="GoodsConfigInfo"/>所有配置 设置 Pid。
        /// false 时： 不需要从 GoodsConfigInfo 设置 Pid。
        /// </summary>
        public bool IsEnableGoodsConfig { get; set; }

        /// <summary>
        /// PID配置: 语言地区和Pid关系。可为空。
        /// </summary>
        public List<GoodsConfigInfo> GoodsConfigInfos { get; set; }



        /// <summary>
        /// The constructor gives non-null Key and PidInfos, while MainPid, ProductName and
        /// GoodsConfigInfos start null and must be null-checked.
        /// </summary>
        public SubProductPidConfig()
        {
            Key = string.Empty;
            PidInfos = new Dictionary<string, int>();
            IsEnableGoodsConfig = false;
            MainPid = null;
            ProductName = null;
            GoodsConfigInfos = null;
        }
    }
}
