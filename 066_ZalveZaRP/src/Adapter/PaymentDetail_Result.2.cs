/*
 * Adds rows for referenced bills to the payment write-off grid and keeps that grid's columns and
 * amounts in step with the payment header. When the page is in add mode, OnGridSetDataSource turns
 * the bill, other-payment and invoice number lists from the page parameters into one query filter
 * and appends the matching rows before the base class binds the data. ApplyColumnStates switches
 * the grid between a refund layout (payment type 9) and the normal invoice layout.
 * RecalcPaymentAmounts spreads a header total over the rows, SumRealPaymentAmounts adds the rows
 * back up, and ScanRowFlags checks row currencies against the header currency. The header field
 * object is looked up lazily from the parent presentation, and the row loops overwrite the shared
 * currentRow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using ZalveZa;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;

using ZalveZa.RP.Presentation;
using ZalveZa.RP.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.Adapter;

namespace ZalveZa.RP.Adapter
{
    /// <summary>
    /// 付款核销 结果集Result
    /// </summary>    
    public partial class PaymentDetail_Result : AdapterResultGrid
    {
        public PaymentDetail_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// Receives the InvoiceNo4PRefund cell value (0 when DBNull) in CellBeginEdit and is reset
        /// to 0 whenever rows are added or removed.
        /// </summary>
        private long supplierNCodeId;
        private string currentInvoiceName;
        private string currentColumnName;
        /// <summary>
        /// Shared cursor: every loop in RecalcPaymentAmounts and SumRealPaymentAmounts overwrites
        /// it, and so does CellBeginEdit, so it does not keep the edited row across those calls.
        /// </summary>
        private DataGridViewRow currentRow;
        private bool amountsChanged;
        private bool originalAmountEdited;
        /// <summary>
        /// Set when an invoice prompt is opened; the next end-edit of OriginalRealPaymentAmount
        /// clears it and skips its rate conversion.
        /// </summary>
        private bool pendingRecalc;
        /// <summary>
        /// Header field adapter, resolved lazily from ParentPresentation.AdapterField and used for
        /// payment type, supplier, currency and rate.
        /// </summary>
        private PaymentDetail_Field paymentField;
        /// <summary>
        /// Cached default view of ResultConfigTable; ApplyColumnStates changes its RowFilter and
        /// sets it back to empty after each column.
        /// </summary>
        private DataView resultView;
        /// <summary>
        /// Written by SyncConvertSettings and CellBeginEdit.
        /// </summary>
        private decimal exchangeRate;
        private byte convertMode;

        #region AdapterResultGrid Event

        /// <summary>
        /// Appending happens only when the edit status is "_Add" and at least one of
        /// StockBillNoStr, OtherPaymentNoStr or RPInvoiceNoStr is non-empty. The new rows go into
        /// dvResult's table before the base call, so they are part of the bound data.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            if (paymentField == null)
                paymentField = this.Presentation.ParentPresentation.AdapterField as PaymentDetail_Field;
            if (this.Presentation.ParentPresentation.EditPageStatus == "_Add")
            {
                Dictionary<string, string> dicPageParms = (Dictionary<string, string>)this.PageParms;
                if ((dicPageParms.ContainsKey("StockBillNoStr") && dicPageParms["StockBillNoStr"] != "")
                    || (dicPageParms.ContainsKey("OtherPaymentNoStr") && dicPageParms["OtherPaymentNoStr"] != "")
                    || (dicPageParms.ContainsKey("RPInvoiceNoStr") && dicPageParms["RPInvoiceNoStr"] != ""))
                {
                    // Loads the config rows for the InvoiceName field; each row names a source
                    // column (PromptOrgField) to copy into a destination column (PromptDstField).
                    DataView dvWebResultConfigData = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(18900, "BizObjID=10203 and FieldName='InvoiceName'");
                    string sBillNos = dicPageParms.ContainsKey("StockBillNoStr") ? dicPageParms["StockBillNoStr"] : "";
                    string sOtherPaymentNos = dicPageParms.ContainsKey("OtherPaymentNoStr") ? dicPageParms["OtherPaymentNoStr"] : "";
                    string sInvoiceNos = dicPageParms.ContainsKey("RPInvoiceNoStr") ? dicPageParms["RPInvoiceNoStr"] : "";
                    // The lists are inserted as-is inside "in (...)", so each must already be a
                    // valid comma-separated list. Example: StockBillNoStr "'A','B'" and
                    // RPInvoiceNoStr "'C'" give "( PaymentDetailType=8 and InvoiceNo in ('A','B')
                    // ) or ( PaymentDetailType in(5,6) and InvoiceNo in ('C') )".
                    string sCondition = "";
                    if (sBillNos != "")
                    {
                        sCondition = "( PaymentDetailType=8 and InvoiceNo in (" + sBillNos + ") )";
                    }
                    if (sOtherPaymentNos != "")
                    {
                        if (sCondition != "") sCondition = sCondition + " or ";
                        sCondition = sCondition + "( PaymentDetailType in(9,10) and OtherPaymentNo in (" + sOtherPaymentNos + ") )";
                    }
                    if (sInvoiceNos != "")
                    {
                        if (sCondition != "") sCondition = sCondition + " or ";
                        sCondition = sCondition + "( PaymentDetailType in(5,6) and InvoiceNo in (" + sInvoiceNos + ") )";
                    }

                    DataView dvParentBillInfo = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(86100, sCondition);
                    DataTable dtParentBillInfo = dvParentBillInfo.Table;


                    if (dtParentBillInfo.Rows.Count > 0)
                    {
                        foreach (DataRowView rowWebResultConfig in dvWebResultConfigData)
                        {
                            string sPromptOrgField = rowWebResultConfig["PromptOrgField"].ToString().TrimEnd();
                            string sPromptDstField = rowWebResultConfig["PromptDstField"].ToString().TrimEnd();

                            // A destination column is added and filled only when its source column
                            // exists and it does not, so columns the query already returned are
                            // never overwritten.
                            if (dtParentBillInfo.Columns.Contains(sPromptOrgField) && !dtParentBillInfo.Columns.Contains(sPromptDstField))
                            {
                                dtParentBillInfo.Columns.Add(sPromptDstField);
                                foreach (DataRow ParentBilRow in dtParentBillInfo.Rows)
                                {
                                    ParentBilRow[sPromptDstField] = ParentBilRow[sPromptOrgField];
                                }
                            }
                        }
                        foreach (DataRowView rowParentBillInfo in dvParentBillInfo)
                        {
                            DataRow newDataRow = dvResult.Table.NewRow();

                            // Only columns whose names exist in both tables are copied; every
                            // other result column keeps the new row's default value.
                            foreach (DataColumn columnResultField in dvResult.Table.Columns)
                            {
                                if (dvParentBillInfo.Table.Columns.Contains(columnResultField.ColumnName))
                                {
                                    newDataRow[columnResultField.ColumnName] = rowParentBillInfo[columnResultField.ColumnName];
                                }
                            }

                            dvResult.Table.Rows.Add(newDataRow);
                        }


                    }
                }
            }

            // Binding happens after the rows are appended, and the header field values are reset
            // after every bind, including outside add mode.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            if (paymentField == null)
                paymentField = this.Presentation.ParentPresentation.AdapterField as PaymentDetail_Field;
            paymentField.ResetFieldValues();
        }

        protected override void OnChangeStatusByParent(ChangeStatusByParentEventArgs args)
        {
            base.OnChangeStatusByParent(args);

            // Payment types 2, 4 and 10, read from the header editor, lock the whole grid after
            // the base class has applied the parent's status.
            string sPaymentType = ((IAdapterField)this.Presentation.ParentPresentation.AdapterField).GetEditorValue("PaymentType").ToString();
            if (sPaymentType == "2" || sPaymentType == "4" || sPaymentType == "10")
            {
                grdMain.ReadOnly = true;
            }
        }

        /// <summary>
        /// For read-only mode it empties the bound table and returns without touching column
        /// visibility. In add status with typeChanged it also empties the table, so rows loaded for
        /// the previous payment type disappear.
        /// </summary>
        internal void ApplyColumnStates(bool isReadOnly, int paymentType, bool typeChanged = true)
        {
            DataView dvData;

            grdMain.ReadOnly = isReadOnly;
            if (isReadOnly)
            {
                // The grid is unbound while the table is cleared and then bound again to the same
                // DataView.
                dvData = (DataView)grdMain.DataSource;
                grdMain.DataSource = null;
                dvData.Table.Clear();
                grdMain.DataSource = dvData;
                return;
            }

            // The "_PageStatus" key must be present in PageParms, otherwise the indexer throws.
            if (typeChanged && ((Dictionary<string, string>)PageParms)["_PageStatus"].ToString().TrimEnd() == "_Add")
            {
                dvData = (DataView)grdMain.DataSource;
                grdMain.DataSource = null;
                dvData.Table.Clear();
                grdMain.DataSource = dvData;
            }

            // Type 9 shows the refund source columns, hides InvoiceNo and makes InvoiceNo4PRefund
            // the input validation field. Every other type hides the refund columns and validates
            // on InvoiceName.
            if (paymentType == 9)
            {
                grdMain.Columns["BDBillClassName"].Visible = false;
                grdMain.Columns["IsRedBill"].Visible = false;
                grdMain.Columns["InvoiceNo"].Visible = false;
                grdMain.Columns["InvoiceName"].Visible = true;
                grdMain.Columns["BillDate"].Visible = true;
                grdMain.Columns["InvoiceAmount"].Visible = true;
                grdMain.Columns["UnPaymentedAmount"].Visible = true;
                grdMain.Columns["OriginalInvoiceAmount"].Visible = true;
                grdMain.Columns["DetailPaymentedAmount"].Visible = true;
                grdMain.Columns["OriginalDetailPaymentedAmount"].Visible = true;
                grdMain.Columns["OriginalUnPaymentedAmount"].Visible = true;
                grdMain.Columns["InvoiceNo4PRefund"].Visible = true;
                grdMain.Columns["SourcePaymentName"].Visible = true;
                grdMain.Columns["SourceRealPaymentAmount"].Visible = true;
                grdMain.Columns["SourceOriginalRealPaymentAmount"].Visible = true;
                grdMain.Columns["SourcePaymentNo"].Visible = true;
                grdMain.Columns["SourcePaymentDetailID"].Visible = true;
                grdMain.InputValidateField = "InvoiceNo4PRefund";
            }
            else
            {
                grdMain.Columns["BDBillClassName"].Visible = false;
                grdMain.Columns["IsRedBill"].Visible = false;
                grdMain.Columns["InvoiceNo"].Visible = true;
                grdMain.Columns["InvoiceName"].Visible = true;
                grdMain.Columns["BillDate"].Visible = true;
                grdMain.Columns["InvoiceAmount"].Visible = true;
                grdMain.Columns["UnPaymentedAmount"].Visible = true;
                grdMain.Columns["OriginalInvoiceAmount"].Visible = true;
                grdMain.Columns["DetailPaymentedAmount"].Visible = true;
                grdMain.Columns["OriginalDetailPaymentedAmount"].Visible = true;
                grdMain.Columns["OriginalUnPaymentedAmount"].Visible = true;
                grdMain.Columns["InvoiceNo4PRefund"].Visible = false;
                grdMain.Columns["SourcePaymentName"].Visible = false;
                grdMain.Columns["SourceRealPaymentAmount"].Visible = false;
                grdMain.Columns["SourceOriginalRealPaymentAmount"].Visible = false;
                grdMain.Columns["SourcePaymentNo"].Visible = false;
                grdMain.Columns["SourcePaymentDetailID"].Visible = false;
                grdMain.InputValidateField = "InvoiceName";
            }

            if (resultView == null)
                resultView = this.ResultConfigTable.DefaultView;

            // Config rows can only make columns read-only, never editable again. A column is
            // locked only when exactly one config row matches its name and that row is both
            // Visible and ReadOnly.
            if (resultView != null && resultView.Count != 0)
            {
                for (int i = 0; i < grdMain.Columns.Count; i++)
                {
                    string sColumnName = grdMain.Columns[i].Name;
                    resultView.RowFilter = "FieldName='" + sColumnName + "'";
                    if (resultView.Count == 1
                        && Convert.ToBoolean(resultView[0]["Visible"])
                        && Convert.ToBoolean(resultView[0]["ReadOnly"]))
                    {
                        grdMain.Columns[i].ReadOnly = true;
                    }
                    resultView.RowFilter = "";
                }
            }
        }

        /// <summary>
        /// 核销金额按行分摊，实际核销与原币核销计算或互转
        /// </summary>
        /// <param name="rowIndex">操作行</param>
        /// <param name="rowPaymentedAmount">当前的行核销金额</param>
        /// <param name="rowConvertMode">折算方式</param>
        /// <param name="isConvertByRate">是否按汇率折算原币核销金额</param>
        /// <param name="totalAmount">返回的核销调整后的总额</param>
        /// <param name="originalTotalAmount">返回的原币核销调整后的总额</param>
        internal void RecalcPaymentAmounts(int rowIndex, decimal rowPaymentedAmount, byte rowConvertMode, bool isConvertByRate, ref decimal totalAmount, ref decimal originalTotalAmount)
        {
            // Rows are filled top to bottom, each taking at most its open amount (InvoiceAmount
            // minus DetailPaymentedAmount) from the remaining totalAmount. Rows with no InvoiceNo,
            // OtherPaymentNo and SMInvoiceNo are skipped. On return, the ref totals hold whatever
            // could not be placed.
            DataGridViewRow dr = null;
            decimal rowMaxAmount; //最大可核销金额。
            decimal originalRowMaxAmount; //最大可原币核销金额。
            int nPaymentType = this.paymentField.PaymentType;
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                this.currentRow = grdMain.Rows[i];
                dr = this.currentRow;
                if (dr.Cells["InvoiceNo"].Value == DBNull.Value
                    && dr.Cells["OtherPaymentNo"].Value == DBNull.Value
                    && dr.Cells["SMInvoiceNo"].Value == DBNull.Value)
                {
                    continue;
                }

                // Types 1 and 2 copy the real amount into the original amount as well, and they
                // also handle negative totals. Example: total 150 with open amounts 100 and 80
                // gives rows of 100 and 50, and later rows get 0. Total -80 with open amount -50
                // gives -50, leaving -30.
                if (nPaymentType == 1 || nPaymentType == 2)
                {
                    rowMaxAmount = Convert.ToDecimal(dr.Cells["InvoiceAmount"].Value) - Convert.ToDecimal(dr.Cells["DetailPaymentedAmount"].Value);
                    if ((totalAmount >= rowMaxAmount && totalAmount > 0) || (totalAmount <= rowMaxAmount && totalAmount < 0))
                    {
                        dr.Cells["RealPaymentAmount"].Value = rowMaxAmount;
                        dr.Cells["OriginalRealPaymentAmount"].Value = rowMaxAmount;
                        totalAmount = totalAmount - rowMaxAmount;
                        originalTotalAmount = originalTotalAmount - Convert.ToDecimal(dr.Cells["OriginalRealPaymentAmount"].Value);
                    }
                    else
                    {
                        dr.Cells["RealPaymentAmount"].Value = totalAmount;
                        dr.Cells["OriginalRealPaymentAmount"].Value = totalAmount;
                        totalAmount = 0;
                        originalTotalAmount = 0;
                    }
                    continue;
                }

                // For the other payment types, only rows with a refund reference take part.
                if (dr.Cells["InvoiceNo4PRefund"].Value == DBNull.Value)
                {
                    continue;
                }

                // Derives the original amount from each row's own rate. Mode 1 divides (0 when the
                // rate is 0), and any other mode multiplies. Example: open amount 200, rate 8,
                // mode 1 gives 200 real and 25 original.
                if (isConvertByRate)
                {
                    rowMaxAmount = Convert.ToDecimal(dr.Cells["InvoiceAmount"].Value) - Convert.ToDecimal(dr.Cells["DetailPaymentedAmount"].Value);
                    decimal rate = dr.Cells["InvoiceExchangeRate"].Value != DBNull.Value ? Convert.ToDecimal(dr.Cells["InvoiceExchangeRate"].Value) : 0;
                    byte convertMode = dr.Cells["InvoiceConvertMode"].Value != DBNull.Value ? Convert.ToByte(dr.Cells["InvoiceConvertMode"].Value) : Convert.ToByte(0);
                    if (totalAmount >= rowMaxAmount)
                    {
                        dr.Cells["RealPaymentAmount"].Value = rowMaxAmount;
                        dr.Cells["OriginalRealPaymentAmount"].Value = convertMode == 1 ? (rate != 0 ? rowMaxAmount / rate : 0) : rowMaxAmount * rate;
                        totalAmount = totalAmount - rowMaxAmount;
                        originalTotalAmount = originalTotalAmount - Convert.ToDecimal(dr.Cells["OriginalRealPaymentAmount"].Value);
                    }
                    else
                    {
                        dr.Cells["RealPaymentAmount"].Value = totalAmount;
                        dr.Cells["OriginalRealPaymentAmount"].Value = convertMode == 1 ? (rate != 0 ? totalAmount / rate : 0) : totalAmount * rate;
                        totalAmount = 0;
                        originalTotalAmount = 0;
                    }
                }
                else
                {
                    // Without rate conversion, the real and original totals are spread separately,
                    // each against its own open amount.
                    rowMaxAmount = Convert.ToDecimal(dr.Cells["InvoiceAmount"].Value) - Convert.ToDecimal(dr.Cells["DetailPaymentedAmount"].Value);
                    if (totalAmount >= rowMaxAmount)
                    {
                        dr.Cells["RealPaymentAmount"].Value = rowMaxAmount;
                        totalAmount = totalAmount - rowMaxAmount;
                    }
                    else
                    {
                        dr.Cells["RealPaymentAmount"].Value = totalAmount;
                        totalAmount = 0;
                    }

                    originalRowMaxAmount = Convert.ToDecimal(dr.Cells["OriginalInvoiceAmount"].Value) - Convert.ToDecimal(dr.Cells["OriginalDetailPaymentedAmount"].Value);
                    if (originalTotalAmount >= originalRowMaxAmount)
                    {
                        dr.Cells["OriginalRealPaymentAmount"].Value = originalRowMaxAmount;
                        originalTotalAmount = originalTotalAmount - originalRowMaxAmount;
                    }
                    else
                    {
                        dr.Cells["OriginalRealPaymentAmount"].Value = originalTotalAmount;
                        originalTotalAmount = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Adds to the incoming ref values rather than replacing them, so callers must pass 0 to
        /// get a plain sum; DBNull cells are skipped.
        /// </summary>
        internal void SumRealPaymentAmounts(ref decimal totalAmount, ref decimal originalTotalAmount)
        {
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                this.currentRow = grdMain.Rows[i];
                if (this.currentRow == null)
                    continue;
                if (this.currentRow.Cells["RealPaymentAmount"].Value != DBNull.Value)
                    totalAmount = totalAmount + Convert.ToDecimal(this.currentRow.Cells["RealPaymentAmount"].Value);
                if (this.currentRow.Cells["OriginalRealPaymentAmount"].Value != DBNull.Value)
                    originalTotalAmount = originalTotalAmount + Convert.ToDecimal(this.currentRow.Cells["OriginalRealPaymentAmount"].Value);
            }
        }

        internal void SyncConvertSettings(int currencyID, decimal rate, byte mode)
        {
            // A currency ID or rate of 0 leaves the stored settings unchanged, and mode 0 is
            // stored as 1 before the grid repaints.
            if (currencyID == 0 || rate == 0)
                return;

            this.exchangeRate = rate;
            if (mode == 0)
                mode = 1;
            this.convertMode = mode;
            grdMain.Refresh();
        }

        /// <summary>
        /// Both flags start true; rows with no or zero InvoiceCurrencyID are ignored. Scanning
        /// stops at the first second currency (isSingleCurrency false) or, unless ignoreCurrency is
        /// set, at the first non-natural row whose currency differs from currencyID
        /// (isCurrencyMatched false). Example: header currency 1 and a first non-natural row of
        /// currency 2 return matched false while single stays true.
        /// </summary>
        internal void ScanRowFlags(int currencyID, bool ignoreCurrency, ref bool isSingleCurrency, ref bool isCurrencyMatched, ref bool isNatural)
        {
            isSingleCurrency = true;
            isCurrencyMatched = true;
            int firstCurrencyID = 0;
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                DataGridViewRow row = grdMain.Rows[i];
                int rowCurrencyID = row.Cells["InvoiceCurrencyID"].Value != DBNull.Value ? Convert.ToInt32(row.Cells["InvoiceCurrencyID"].Value) : 0;
                if (rowCurrencyID == 0)
                    continue;

                // isNatural ends up as the value from the last row scanned; if no row has a
                // currency it keeps the caller's value.
                isNatural = row.Cells["IsNatural"].Value != DBNull.Value ? Convert.ToBoolean(row.Cells["IsNatural"].Value) : false;
                if (firstCurrencyID == 0)
                {
                    firstCurrencyID = rowCurrencyID;
                }
                else if (firstCurrencyID != rowCurrencyID)
                {
                    isSingleCurrency = false;
                    return;
                }

                if (ignoreCurrency)
                    continue;

                if (!isNatural && currencyID != rowCurrencyID)
                {
                    isCurrencyMatched = false;
                    return;
                }
            }
        }
        #endregion
    }
}
