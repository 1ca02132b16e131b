/*
 * Empties the page title when the edit page's title is set. If both the BDBillClassID and
 * IsRedBill page parameters hold non-blank text and the bill class is 201 or 202, the title
 * becomes empty; if either parameter is missing or blank, the title is emptied when it contains
 * either of two fixed invoice phrases.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.RP.Presentation
{
    public class RPInvoiceDetail_Bill : ZalveZa.Presentation.PresentationEdit
    {
        public RPInvoiceDetail_Bill(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// 设置页面标题时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="title"></param>
        private void RPInvoiceDetail_Bill_UISetPageTitle(object sender, string title)
        {
            // Both parameters must be present, non-null and not blank after trailing spaces are
            // trimmed; otherwise the conversions are skipped and the current title text decides
            // the outcome.
            if (this.PageParms.ContainsKey("BDBillClassID") && this.PageParms["BDBillClassID"] != null && this.PageParms["BDBillClassID"].TrimEnd() != ""
                && this.PageParms.ContainsKey("IsRedBill") && this.PageParms["IsRedBill"] != null && this.PageParms["IsRedBill"].TrimEnd() != "")
            {
                // Convert.ToInt32 throws FormatException on non-numeric text, so the parameter
                // must hold digits, for example "201".
                int billClassID = Convert.ToInt32(this.PageParms["BDBillClassID"]);
                byte isRedBill = Convert.ToByte(this.PageParms["IsRedBill"]);
                // With both parameters present, any other class ID leaves the title as it is,
                // because the else-if branches on the title text are not reached.
                if (billClassID == 201 || billClassID == 202)
                {
                    this.PageTitle = "";
                }
            }
            else if (this.PageTitle.Contains("应付费用发票"))
            {
                this.PageTitle = "";
            }
            else if (this.PageTitle.Contains("应收费用发票"))
            {
                this.PageTitle = "";
            }
        }
    }
}
