#region Using Directives

using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.UIBase;
using ZalveZa.DoorDesign;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.StyleResource;
#endregion

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 发票出库列表 按钮适配器
    /// </summary>
	public class SMInvoiceHeader4OutStockList_Button : AdapterButtonToolStripPerm
    {
        public SMInvoiceHeader4OutStockList_Button(global::ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }

    }
}
