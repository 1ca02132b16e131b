namespace ZalveZa.BaseType
{
    /// <summary>
    /// 报表请求动作类型
    /// </summary>
    public enum enRequestReportActionType
    {
        /// <summary>
        /// 报表预览
        /// </summary>
        Preview,
        /// <summary>
        /// 报表直印
        /// </summary>
        DirectPrint,
        /// <summary>
        /// 报表传真
        /// </summary>
        DirectFax,
        /// <summary>
        /// 报表连续预览
        /// </summary>
        PreviewContinuously,
        /// <summary>
        /// 报表连续打印
        /// </summary>
        DirectPrintContinuously,
        /// <summary>
        /// 报表连续传真
        /// </summary>
        DirectFaxContinuously,
        /// <summary>
        /// 生成模板
        /// </summary>
        GenTemplate,
        /// <summary>
        /// 电子大使
        /// </summary>
        Ambassador,
        /// <summary>
        /// 连续电子大使
        /// </summary>
        AmbassadorContinuously
    }  
}
