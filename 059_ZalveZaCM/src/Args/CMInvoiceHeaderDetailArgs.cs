using ZalveZa.PageCommon;

namespace ZalveZa.CM.Args
{
    /// <summary>
    /// 发票表头明细事件处理程序
    /// </summary>
    public delegate void TSCMInvoiceHeaderDetailEventHandle(object sender, TSCMInvoiceHeaderDetailArgs e);
}
