/*
 * Handles editing in the same payment write-off grid: input validation, invoice prompt parameters
 * and results, edit tracking and the initial column layout. Opening an InvoiceName or
 * InvoiceNo4PRefund prompt sets pendingRecalc and passes the header supplier and currency as
 * prompt filters, and the prompt's result writes the supplier back to the header. CellBeginEdit
 * snapshots the edited cell and copies the header's rate settings. CellEndEdit turns an edited
 * OriginalRealPaymentAmount into RealPaymentAmount using the row's own rate. Adding or removing
 * rows resets the edit tracking fields.
 */
using System;
using System.Collections.Generic;

using ZalveZa;
using ZalveZa.Controls;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;

using ZalveZa.RP.Presentation;
using ZalveZa.RP.Adapter;
using ZalveZa.PageCommon;

namespace ZalveZa.RP.Adapter
{
    /// <summary>
    /// 核销限制编辑列表Result
    /// </summary> 
    public partial class PaymentDetail_Result : ZalveZa.Adapter.AdapterResultGrid
    {
        /// <summary>
        /// 校验多个输入控件（数据网格中）
        /// </summary>
        /// <param name="bInputNotEmpty">返回：输入框的值都为空</param>
        /// <returns>返回true/false</returns>
        public override bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            // paymentField is used here without a null check, so it must already be resolved. For
            // types 2, 4 and 7 the input always counts as non-empty, while the base validation
            // result is returned unchanged.
            int nPaymentType = this.paymentField.PaymentType;
            bool bResult = base.ValidateMultiInput(out bInputNotEmpty);
            if (nPaymentType == 2 || nPaymentType == 4 || nPaymentType == 7)
            {
                bInputNotEmpty = true;
            }
            return bResult;
        }

        #region Field.CellPromptParmsNeed

        private void AdapterResult_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            // 引用发票选择
            string sFieldName = this.grdMain.Columns[e.ColumnIndex].Name;
            if (sFieldName != "InvoiceName" && sFieldName != "InvoiceNo4PRefund")
            {
                return;
            }

            // Marks the next OriginalRealPaymentAmount end-edit to skip its conversion; the flag
            // is set before the header field is read.
            this.pendingRecalc = true;
            if (this.paymentField == null)
            {
                this.paymentField = this.Presentation.ParentPresentation.AdapterField as PaymentDetail_Field;
            }

            // A value of 0 means not chosen, so no SupplierNCodeID or CurrencyID filter key is
            // written for it.
            long nSupplierID = this.paymentField.SupplierNCodeID;
            if (nSupplierID != 0)
            {
                ((Dictionary<string, string>)e.PageParms)["SupplierNCodeID"] = nSupplierID.ToString();
            }

            int nCurrencyID = this.paymentField.CurrencyID;
            if (nCurrencyID != 0)
            {
                ((Dictionary<string, string>)e.PageParms)["CurrencyID"] = nCurrencyID.ToString();
            }
        }

        private void AdapterResult_CellPromptReturn(object sender, ZalveZa.UIControl.CellPromptReturnArgs e)
        {
            // 引用发票选择

            string sFieldName = this.grdMain.Columns[e.ColumnIndex].Name;

            if (sFieldName == "InvoiceName" || sFieldName == "InvoiceNo4PRefund")
            {
                if (this.paymentField == null)
                {
                    this.paymentField = this.Presentation.ParentPresentation.AdapterField as PaymentDetail_Field;
                }
                // A missing supplier on the chosen row is stored as -1, which keeps it distinct
                // from 0 (no supplier).
                if (e.SelectedDataRow["SupplierNCodeID"] == DBNull.Value)
                {
                    this.paymentField.SupplierNCodeID = -1;
                }
                else
                {
                    this.paymentField.SupplierNCodeID = Convert.ToInt64(e.SelectedDataRow["SupplierNCodeID"]);
                }
            }
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Uses the column's DataPropertyName here, whereas the prompt handlers compare the
            // column Name.
            this.currentColumnName = grdMain.Columns[e.ColumnIndex].DataPropertyName;
            this.currentRow = grdMain.Rows[e.RowIndex];

            if (this.currentColumnName == "InvoiceName" && this.currentRow != null)
            {
                // A DBNull invoice name becomes an empty string through ToString.
                this.currentInvoiceName = this.currentRow.Cells["InvoiceName"].Value.ToString();
                this.amountsChanged = false;
            }
            else if (this.currentColumnName == "InvoiceNo4PRefund" && this.currentRow != null)
            {
                this.supplierNCodeId = this.currentRow.Cells["InvoiceNo4PRefund"].Value != DBNull.Value ? Convert.ToInt64(this.currentRow.Cells["InvoiceNo4PRefund"].Value) : 0;
                this.originalAmountEdited = false;
            }

            // The parent presentation must be a PaymentDetail_Bill, or the cast throws; the rate
            // and mode are copied on every edit start.
            PaymentDetail_Field objPaymentDetail = ((PaymentDetail_Bill)this.Presentation.ParentPresentation).AdapterField as PaymentDetail_Field;
            this.exchangeRate = objPaymentDetail.ExchangeRate;
            this.convertMode = objPaymentDetail.ConvertMode; //0:除以汇率，1：乘以汇率。
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0) return;
                if (e.ColumnIndex < 0) return;
                this.currentColumnName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;

                if (this.currentColumnName == "InvoiceName")
                {
                    this.amountsChanged = true;
                }
                else if (this.currentColumnName == "InvoiceNo4PRefund")
                {
                    this.originalAmountEdited = true;
                }
                else if (this.currentColumnName == "OriginalRealPaymentAmount")
                {
                    // Consumes the flag set when a prompt was opened, so this one end-edit skips
                    // the conversion.
                    if (this.pendingRecalc)
                    {
                        this.pendingRecalc = false;
                        return;
                    }

                    DataGridViewRow rowCurrent = grdMain.Rows[e.RowIndex];

                    decimal rowheight = 0;
                    if (rowCurrent.Cells["OriginalRealPaymentAmount"].Value != DBNull.Value)
                    {
                        rowheight = Convert.ToDecimal(rowCurrent.Cells["OriginalRealPaymentAmount"].Value);
                    }

                    byte convertMode;

                    decimal de5 = 0;
                    if (rowCurrent.Cells["InvoiceExchangeRate"].Value == DBNull.Value)
                    {
                        de5 = 0;
                    }
                    else
                    {
                        de5 = Convert.ToDecimal(rowCurrent.Cells["InvoiceExchangeRate"].Value);
                    }
                    if (rowCurrent.Cells["InvoiceConvertMode"].Value == DBNull.Value)
                    {
                        convertMode = Convert.ToByte(0);
                    }
                    else
                    {
                        convertMode = Convert.ToByte(rowCurrent.Cells["InvoiceConvertMode"].Value);
                    }
                    //0:除以汇率，1：乘以汇率。
                    if (de5 != 0 || convertMode == 1)
                    {
                        rowCurrent.Cells["RealPaymentAmount"].Value = convertMode == 1 ? rowheight * de5 : rowheight / de5;
                    }

                    // When the rate and mode are both non-zero, this writes the same value as the
                    // block above.
                    if (de5 != 0 && convertMode != 0)
                    {
                        rowCurrent.Cells["RealPaymentAmount"].Value = convertMode == 1 ? rowheight * de5 : rowheight / de5;
                    }
                }
            }
            catch (Exception exception)
            {
                // Exceptions are handed to WinFunction.DealWithError instead of leaving the grid
                // event.
                WinFunction.DealWithError(exception);
            }
        }

        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void grdMain_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Any row added or removed clears the invoice-edit snapshot and both edit flags.
            this.currentInvoiceName = "";
            this.supplierNCodeId = 0;
            this.amountsChanged = false;
            this.originalAmountEdited = false;
        }

        private void grdMain_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            this.currentInvoiceName = "";
            this.supplierNCodeId = 0;
            this.amountsChanged = false;
            this.originalAmountEdited = false;
        }

        /// <summary>
        /// 在自己的控件中增加处理
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            // After the base class builds the columns, it applies a default layout: InvoiceName,
            // BillDate and the original-amount columns are shown, and InvoiceNo4PRefund,
            // BDBillClassName, IsRedBill and most Source columns are hidden.
            base.OnGridColumnBuilt();

            grdMain.Columns["OriginalUnPaymentedAmount"].Visible = true;
            grdMain.Columns["SourcePaymentNo"].Visible = false;
            grdMain.Columns["SourceRealPaymentAmount"].Visible = false;
            grdMain.Columns["SourcePaymentDetailID"].Visible = false;
            grdMain.Columns["InvoiceNo4PRefund"].Visible = false;
            grdMain.Columns["OriginalInvoiceAmount"].Visible = true;
            grdMain.Columns["SourceOriginalRealPaymentAmount"].Visible = false;
            grdMain.Columns["InvoiceName"].Visible = true;
            grdMain.Columns["BDBillClassName"].Visible = false;
            grdMain.Columns["BillDate"].Visible = true;
            grdMain.Columns["IsRedBill"].Visible = false;
        }

        #endregion
    }
}
