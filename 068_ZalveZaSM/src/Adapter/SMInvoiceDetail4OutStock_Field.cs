/*
 * Field adapter for the out-stock invoice detail page that only passes its panel to
 * BillCodingPage_Field, adding no behaviour of its own.
 */
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.SM.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Adapter
{
    public class SMInvoiceDetail4OutStock_Field : BillCodingPage_Field
    {
        public SMInvoiceDetail4OutStock_Field(global::System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }
    }
}
