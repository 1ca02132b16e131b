namespace ZalveZa.BaseType
{
    /// <summary>
    /// Values are explicit, so stored numbers keep their meaning if members are reordered.
    /// </summary>
    public enum enReportTemplateType
    {
        /// <summary>
        /// 取消选择
        /// </summary>
        NotSpecify = 0,
        /// <summary>
        /// Fast报表
        /// </summary>
        FastReport = 1,
        /// <summary>
        /// Rdlc报表
        /// </summary>
        Rdlc = 2,
        /// <summary>
        /// 单据报表：CM 报表打印控件以此名载入 .frx 模板并由 HelperFast 组装，即 Fast 报表
        /// </summary>
        Invoice = FastReport,
        /// <summary>
        /// 以扩展名 .frx 称 Fast 报表（BD 报表格子更新参数）
        /// </summary>
        frx = FastReport
    }
}
