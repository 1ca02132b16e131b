/*
 * Field-panel adapter that wraps a WinForms panel and passes it to AdapterFieldPanel, adding no
 * behaviour of its own.
 */
using ZalveZa.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.Helper;


namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 会计期OLAP Adapter(查询)
    /// </summary>
    public class FiscalPeriodOperation_Adater : AdapterFieldPanel
    {
        public FiscalPeriodOperation_Adater(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }

    }
}
