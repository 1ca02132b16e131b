/*
 * Writes a system log entry after a database action on a supplier advance-payment bill. The
 * callback first runs the base handling. It then maps the button action to an operation label and
 * reads the supplier and bill-date editor values from the page's field panel. These go to
 * CommonHelper.SysLog. Save, delete, approve and unapprove actions are logged, and any other
 * action returns without logging.
 */
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.UIControl.Window;
using ZalveZa.PageCommon;
using ZalveZa.RP.Adapter;
namespace SupplierAdvancePaymentEditing
{
    /// <summary>
    /// 表示供应商预付款的编辑页面
    /// </summary>
    internal class AdvancePaymentEditPermission : ZalveZa.Presentation.PresentationEditPerm
    {
        public AdvancePaymentEditPermission(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Taken from AdapterField on the first callback and reused after that. It stays null if
        /// AdapterField is not an RPSupplierAdvancePayment_Field.
        /// </summary>
        private RPSupplierAdvancePayment_Field advancePaymentField;

        protected override void OnChangeBillStatus(ChangeBillStatusEventArgs e)
    {
        base.OnChangeBillStatus(e);
    }

        protected override void OnPerformDBActionCallback(PerformDBActionErrorEventArgs e)
    {
        // The action is read before the base callback runs and is compared by exact string.
        string buttonAction = (string)e.ButtonAction;
        base.OnPerformDBActionCallback(e);
        string supplierCode = "";
        string billDate = "";
        if (this.advancePaymentField == null)
        {
            this.advancePaymentField = this.AdapterField as RPSupplierAdvancePayment_Field;
        }
        string operation;
        // Add and edit submissions share the same save label.
        if ((buttonAction == "EditSubmit") || (buttonAction == "AddSubmit"))
        {
            operation = "供应链_应付管理_添加预付款单_保存";
        }
        else if (buttonAction == "Delete")
        {
            operation = "供应链_应付管理_添加预付款单_删除";
        }
        else if (buttonAction == "Approve")
        {
            operation = "供应链_应付管理_添加预付款单_审核";
        }
        else if (buttonAction == "UnApprove")
        {
            operation = "供应链_应付管理_添加预付款单_反审核";
        }
        else
        {
            // Returns before any editor is read, so other actions leave nothing in the log.
            return;
        }
        // Both editor values are turned into strings with ToString and placed in the log text.
        supplierCode = this.advancePaymentField.GetEditorValue("SupplierNCodeID").ToString();
        billDate = this.advancePaymentField.GetEditorValue("BillDate").ToString();
        string _PageName = "应付管理";
        string text = string.Format("预付单 ID={0},SUPPLIERNCODE ={1}", supplierCode, billDate);
        CommonHelper.SysLog(_PageName, "操作", operation, text);
    }
    }
}
