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
        Rdlc = 2
    }
}
