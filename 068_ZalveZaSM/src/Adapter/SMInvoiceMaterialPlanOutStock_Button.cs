/*
 * Declares a toolbar button adapter that adds nothing to AdapterButtonToolStripPerm; its
 * constructor only passes the toolbar strip to the base.
 */
namespace ZalveZa.SM.Adapter
{
    using System.Windows.Forms;
    using CYSAREX.DWPUB.Contants;
    using ZalveZa.Adapter;
    using ZalveZa.Helper;


    public class SMInvoiceMaterialPlanOutStock_Button : AdapterButtonToolStripPerm
    {
        public SMInvoiceMaterialPlanOutStock_Button(global::ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }

    }
}
