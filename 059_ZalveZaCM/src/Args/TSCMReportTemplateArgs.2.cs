namespace ZalveZa.CM.Args
{
    /// <summary>
    /// 报表模板切换事件处理程序
    /// </summary>
    public delegate void TSCMReportTemplateEventHandle(object sender, TSCMReportTemplateArgs e);
}
