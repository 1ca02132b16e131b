/*
 * Customises the editor for an other-payment bill. After a save, delete, approve or unapprove
 * action it writes a system log entry that uses the bill's InvoiceName. A custom btnAddPayment
 * action opens a dialog page for adding a payment linked to this bill. The field panel is taken
 * from AdapterField into bmw on first use and reused, and the log parts are placed in bmx, bmy,
 * bmz and bna before CommonHelper.SysLog is called.
 */
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using Panels;

namespace Editors
{
    internal partial class OtherPaymentEdit : PresentationEdit
    {
        public OtherPaymentEdit(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnChangeBillStatus(ChangeBillStatusEventArgs e)
        {
            base.OnChangeBillStatus(e);
        }


        /// <summary>
        /// ButtonAction is read before the base callback runs. Only EditSubmit, AddSubmit, Delete,
        /// Approve and UnApprove produce a log entry, each with a different third argument, and any
        /// other action leaves bnb empty.
        /// </summary>
        protected override void OnPerformDBActionCallback(PerformDBActionErrorEventArgs e)
        {
            string buttonAction = e.ButtonAction;
            base.OnPerformDBActionCallback(e);
            this.bnb = "";
            // The cast happens once, and later callbacks reuse the stored panel.
            if (this.bmw == null)
            {
                this.bmw = this.AdapterField as OtherPaymentFieldPanel;
            }
            if (buttonAction == "EditSubmit" || buttonAction == "AddSubmit")
            {
                this.bnb = this.bmw.GetEditorValue("InvoiceName").ToString();
                this.bmx = "应付管理";
                this.bmy = "操作";
                this.bmz = "供应链_应付管理_添加其他支出单_保存";
                this.bna = string.Format("", this.bnb);
                CommonHelper.SysLog(this.bmx, this.bmy, this.bmz, this.bna);
            }
            else if (buttonAction == "Delete")
            {
                this.bnb = this.bmw.GetEditorValue("InvoiceName").ToString();
                this.bmx = "应付管理";
                this.bmy = "操作";
                this.bmz = "供应链_应付管理_添加其他支出单_删除";
                this.bna = string.Format("审核", this.bnb);
                CommonHelper.SysLog(this.bmx, this.bmy, this.bmz, this.bna);
            }
            else if (buttonAction == "Approve")
            {
                this.bnb = this.bmw.GetEditorValue("InvoiceName").ToString();
                this.bmx = "应付管理";
                this.bmy = "操作";
                this.bmz = "供应链_应付管理_添加其他支出单_审核";
                this.bna = string.Format("", this.bnb);
                CommonHelper.SysLog(this.bmx, this.bmy, this.bmz, this.bna);
            }
            else if (buttonAction == "UnApprove")
            {
                this.bnb = this.bmw.GetEditorValue("InvoiceName").ToString();
                this.bmx = "应付管理";
                this.bmy = "操作";
                this.bmz = "供应链_应付管理_添加其他支出单_反审核";
                this.bna = string.Format("反审核", this.bnb);
                CommonHelper.SysLog(this.bmx, this.bmy, this.bmz, this.bna);
            }
        }


        /// <summary>
        /// The base handling runs first for every code, and btnAddPayment then also opens the
        /// add-payment dialog.
        /// </summary>
        protected override void CustomAction(string funcCode)
        {
            base.CustomAction(funcCode);
            if (funcCode == "btnAddPayment")
            {
                this.OpenAddPaymentPage();
            }
        }


        private void OpenAddPaymentPage()
        {
            string paymentNo = (string) this.PKeyValue;
            long parsedPaymentNo;
            // A key that is not a plain integer ends the method without querying or opening
            // anything. Parsing also means only digits reach the filter, so a key of 00123 yields
            // OtherPaymentNo = 123.
            if (!long.TryParse(paymentNo, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsedPaymentNo))
            {
                return;
            }
            string filter = "OtherPaymentNo = " + parsedPaymentNo.ToString(CultureInfo.InvariantCulture);
            DataTable table = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1109702, filter).Table;
            string moduleLog = this.PageParms.ContainsKey("_ModuleLog") ? this.PageParms["_ModuleLog"] : "供应链_应付管理";
            string supplierID = "";
            string customerID = "";
            // Each row overwrites the IDs, so the last row wins; with no rows both stay empty
            // strings.
            foreach (DataRow current in table.Rows)
            {
                supplierID = current["SupplierNCodeID"].ToString();
                customerID = current["CustomerNCodeID"].ToString();
            }
            moduleLog = moduleLog + "";
            string objID = "10202";
            // After the first element the array alternates parameter names and values, and the
            // unparsed key string is passed as OtherPaymentNoStr.
            IPageApp app = RequestPage.GetPageByURLParams(new string[] { "41001", "_PageStatus", "_Add", "_BizObjID", objID, "_ModuleLog", moduleLog, "StockBillNoStr", "", "OtherPaymentNoStr", paymentNo, "DefaultSupplierNCodeID", supplierID, "CustomerNCodeID", customerID });
            RequestPage.ShowDialogPage(app);
        }


    }

}
