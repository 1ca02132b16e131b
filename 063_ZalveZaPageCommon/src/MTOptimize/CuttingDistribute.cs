namespace ZalveZa.PageCommon.MTOptimize
{
    /// <summary>
    /// 裁剪总方法
    /// </summary>
    public class CuttingDistribute
    {
        /// <summary>
        /// 唯一码
        /// </summary>
        public string DetailCoding;
        /// <summary>
        /// 该唯一码该方法下的长度
        /// </summary>
        public int MeterialLength;
    }
}
