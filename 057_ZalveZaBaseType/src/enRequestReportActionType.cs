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
        AmbassadorContinuously,
        /// <summary>
        /// 行情明细制表, Word模式的预览/打印/传真, 二代门窗大使, 打印首选值, 报表模板打印, 发邮件, 导出/设计报表,
        /// 自定义配置(订单/查询), 打印日志
        /// </summary>
        BatchPriceDetail,
        PreviewReportWordMode,
        PrintReportWordMode,
        FaxReportWordMode,
        SendGatewayMessage2G,
        NeedPrintPreferredValue,
        PrintReportTemplate,
        SendMail,
        ExportReport,
        DesignReport,
        UserDefinedConfigForOrder,
        UserDefinedConfigForQuery,
        query2,
        // 同一动作的其他名称
        PrintPreview = Preview,
        PreviewReport = Preview,
        Config = Preview,
        PrintReport = DirectPrint,
        Print = DirectPrint,
        FaxOut = DirectFax,
        FaxReport = DirectFax,
        SendGatewayMessage = Ambassador,
        SendMqMsg = Ambassador,
        Query = PreviewContinuously,
        TinyPrint = DirectPrintContinuously,
        BatchPrintReport = DirectPrintContinuously,
        批量打印 = DirectPrintContinuously,
        Fax = DirectFaxContinuously,
        BatchFaxOut = DirectFaxContinuously,
        批量传真 = DirectFaxContinuously,
        Second = AmbassadorContinuously,
        // 报表模板页取数(BD 报表分类维护)、打印控件的普通预览(CM 报表打印控件)
        GetReportData = query2 + 1,
        Normal = query2 + 2,
        // 报表信息页生成模板(BD BDReportInfo)即生成模板；报表格子更新模板参数(BD BDReportListCell)
        GenReportTemplate = GenTemplate,
        SetParameter = query2 + 3
    }  
}
