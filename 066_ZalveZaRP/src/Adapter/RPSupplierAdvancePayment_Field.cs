/*
 * Fills in defaults for a supplier advance-payment record and controls whether its account field
 * can be edited. When a record is read, it sets the payment type, the discount rate and three
 * amount columns, each amount copied from OriginalPaymentAmount, and adds any of these columns the
 * table lacks. After the editors are built, it caches the account editor and hides its manage
 * button. On each field-status change, it makes that editor read-only when the bill is linked to a
 * stock bill.
 */
using System;
using System.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
namespace ZalveZa.RP.Adapter
{
    public class RPSupplierAdvancePayment_Field : AdapterFieldPanel
    {
        public RPSupplierAdvancePayment_Field(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }

        /// <summary>
        /// Set in OnEditorCreated. It stays null if there is no "AccountNCodeID" editor or that
        /// editor is not a TSEditor, and both hooks then skip it.
        /// </summary>
        private TSEditor accountEditor;

        protected override void OnReadFieldsValue(ReadFieldsValueEventArgs e)
    {
        base.OnReadFieldsValue(e);
        DataRow dr = (DataRow)e.DataRecord;
        // Each column is added only when missing, so the assignments don't fail on a table without
        // it, and later reads reuse the column.
        if (!dr.Table.Columns.Contains("PaymentType"))
        {
            dr.Table.Columns.Add("PaymentType", typeof(int));
        }
        dr["PaymentType"] = 2;
        if (!dr.Table.Columns.Contains("PaymentAmount"))
        {
            dr.Table.Columns.Add("PaymentAmount", typeof(decimal));
        }
        // An OriginalPaymentAmount of 500 gives PaymentAmount, OriginalDiscountAmount and
        // DiscountAmount of 500 each, with DiscountRate 100.
        dr["PaymentAmount"] = dr["OriginalPaymentAmount"];
        if (!dr.Table.Columns.Contains("DiscountRate"))
        {
            dr.Table.Columns.Add("DiscountRate", typeof(decimal));
        }
        dr["DiscountRate"] = 100;
        if (!dr.Table.Columns.Contains("OriginalDiscountAmount"))
        {
            dr.Table.Columns.Add("OriginalDiscountAmount", typeof(decimal));
        }
        dr["OriginalDiscountAmount"] = dr["OriginalPaymentAmount"];
        if (!dr.Table.Columns.Contains("DiscountAmount"))
        {
            dr.Table.Columns.Add("DiscountAmount", typeof(decimal));
        }
        dr["DiscountAmount"] = dr["OriginalPaymentAmount"];
    }

        protected override void OnEditorCreated()
    {
        base.OnEditorCreated();
        this.accountEditor = this.GetEditor("AccountNCodeID") as TSEditor;
        if (this.accountEditor != null)
        {
            this.accountEditor.PopupManageButtonVisible = false;
        }
    }

        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
    {
        base.OnChangeFieldsStatus(e);
        if (this.accountEditor != null)
        {
            // Recomputed on every status change, so this may run a database query each time.
            this.accountEditor.ReadOnly = this.IsLinkedToStockBill();
        }
    }

        private bool IsLinkedToStockBill()
    {
        bool linked = false;
        string keyValue = "";
        // A "StockBillNoStr" page parameter counts as linked without any query. If neither
        // parameter is present, or the key is empty, the result is false.
        if (this.PageParms.ContainsKey("StockBillNoStr"))
        {
            linked = true;
        }
        else if (this.PageParms.ContainsKey("_PKeyValue") && this.PageParms["_PKeyValue"] != "")
        {
            keyValue = this.PageParms["_PKeyValue"];
            // Doubling single quotes keeps the key inside the SQL literal, so O'B becomes O''B.
            string sql = string.Format("select 1 from dbo.IMStockBillHeader where AdvancePaymentNo = '{0}'", keyValue.Replace("'", "''"));
            int result = 0;
            enDataProxyError error = default(enDataProxyError);
            string message = "";
            int count = 0;
            DataView view = WSSynCaller.DirectQuery(sql, "", ref result, ref error, ref message, ref count);
            WinFunction.ParseDBReturn(result, error, message);
            // Any stock bill header that references this advance payment number marks the bill as
            // linked.
            linked = view.Count > 0;
        }
        return linked;
    }
    }
}
