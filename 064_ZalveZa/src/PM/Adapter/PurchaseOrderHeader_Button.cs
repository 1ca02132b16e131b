/*
 * Passes the page's tool strip to the AdapterButtonToolStripPerm base constructor and adds no
 * behavior of its own, so all button handling comes from that base.
 */
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.Adapter;

namespace ZalveZa.PM.Adapter
{
    /// <summary>
    /// [功能说明:按钮适配器]<br></br>
    /// </summary>
    public class PurchaseOrderHeader_Button : AdapterButtonToolStripPerm
    {
        public PurchaseOrderHeader_Button(ZalveZa.Controls.ERPToolStrip tsCommand) : base(tsCommand) { }
    }

}
