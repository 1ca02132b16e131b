/*
 * Extends the batch-aware item result grid for stock bill detail lines with a price-confirmation
 * check, a weight-sharing action and a set of static helpers. ValidateMultiInput runs the base
 * validation, then, when the instance's price-approval flag is set, clears the flag and asks the
 * user to confirm if the parent bill has detail rows with zero cost price or total amount.
 * AlRateShare computes an area figure for each included grid row, asks for a total weight in a
 * dialog, and writes each row's proportional share into the Weight column. The static helpers take
 * plain object arguments and cast them to concrete grid, presentation and adapter types to set
 * column-name properties and flags, subscribe grid events and read values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.PageCommon.Adapter;

namespace ZalveZa.IM.Adapter
{
    public partial class StockBillDetail_Result : ItemWithBatch_Result
    {
        // 检验界面全部单元格输入是否合法
        public override bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            // The base result decides validity first; the zero-price prompt below can only turn a
            // passing result into a failing one, never the reverse.
            bool bValidate = base.ValidateMultiInput(out bInputNotEmpty);

            if (bValidate && this.mbolIsApprovePriceAction)
            {
                // The flag is cleared before the query and prompt, so the zero-price question is
                // asked once per approval action even if validation runs again.
                this.mbolIsApprovePriceAction = false;

                // Walks from this grid's query presentation up to its parent edit presentation to
                // reach the bill header field adapter; the casts throw InvalidCastException if the
                // presentations are of other types.
                StockBillDetail_Field adapterField = (StockBillDetail_Field)((ZalveZa.Presentation.PresentationEdit)
                    ((ZalveZa.Presentation.PresentationQuery)this.Presentation).ParentPresentation).AdapterField;
                // Builds a filter that counts this bill's detail rows where either cost price or
                // total amount is zero, by appending the bill number as text.
                string strSql = "(CostPrice=0 or TotalAmount = 0) and StockBillNo = "
                    + adapterField.StockBillNo.ToString();
                // Because of short-circuit evaluation, the message box appears only when at least
                // one such row exists; answering No makes validation fail.
                if (adapterField.ReadRecordCount(strSql) > 0
                    && MessageBox.Show("该采购入库单存在明细行的单价或者金额为零，是否继续执行确认价格操作？", "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    bValidate = false;
                }
            }

            return bValidate;
        }

        /// <summary>
        /// Shares a user-entered total weight over detail rows in proportion to each row's area,
        /// writing results into the Weight cell of each row.
        /// </summary>
        internal void AlRateShare()
        {
            // Rows are included when their Z_Select value equals this flag, so with a selection
            // only ticked rows are used.
            bool isSelected = true;
            DataTable dtSelected = this.GetSelectedData();
            // With no selection the user may cancel, or continue with the flag set to false so
            // unticked rows are included instead.
            if (dtSelected == null || dtSelected.Rows.Count == 0)
            {
                if (MessageBox.Show("没有选择明细行，将对所有行进行分摊，是否继续？", "", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
                isSelected = false;
            }

            string fieldName = "Weight";
            string s = "";
            decimal totalRecSndPQ = 0;
            // Maps grid row index to the row's area, and the running sum of those areas is the
            // denominator for every share.
            Dictionary<int, decimal> totalDict = new Dictionary<int, decimal>();
            // Holds the index of the last row added to the dictionary; that row later takes the
            // remainder so rounding differences land on it.
            int lastIndex = 0;

            foreach (DataGridViewRow dgvr in grdMain.Rows)
            {
                DataRowView drv = dgvr.DataBoundItem as DataRowView;
                if (drv == null)
                    continue;
                // Rows without an item code, or whose data row is deleted, are skipped before any
                // validation.
                if (drv["ItemNCodeID"].ToString().Trim() == "")
                    continue;
                if (drv.Row.RowState == DataRowState.Deleted)
                    continue;

                // A DBNull select value counts as 0, which converts to false, i.e. unticked.
                object selectValue = drv["Z_Select"] == DBNull.Value ? (object)0 : drv["Z_Select"];
                if (Convert.ToBoolean(selectValue) != isSelected)
                    continue;

                string rowError = "";
                // A missing or zero length in ItemAttrib1 adds a message; any row with a message
                // is reported and excluded from the totals.
                if (drv["ItemAttrib1"] == DBNull.Value || AdapterUtil.GetData2Decimal(drv["ItemAttrib1"]) == 0)
                {
                    dgvr.ErrorText = "";
                    rowError = "长度一定是大于0的数字。";
                }
                if (drv["SndPureQty"] == DBNull.Value || AdapterUtil.GetData2Decimal(drv["SndPureQty"]) == 0)
                {
                    dgvr.ErrorText = "";
                    rowError += "";
                }

                if (rowError != "")
                {
                    s += (s == "" ? "" : Environment.NewLine) + "第" + dgvr.Index.ToString() + "行:" + rowError;
                    continue;
                }

                dgvr.ErrorText = "";
                // Area is ItemSndUOMRate times length over 1000 times SndPureQty; e.g. rate 2,
                // length 1500, quantity 4 gives 2*1500/1000*4 = 12.
                decimal totalActArea = AdapterUtil.GetData2Decimal(drv["ItemSndUOMRate"]) * AdapterUtil.GetData2Decimal(drv["ItemAttrib1"]) / 1000
                    * AdapterUtil.GetData2Decimal(drv["SndPureQty"]);
                // Keys are grid row indexes, which are unique, so Add cannot meet a duplicate key
                // here.
                totalDict.Add(dgvr.Index, totalActArea);
                totalRecSndPQ += totalActArea;
                lastIndex = dgvr.Index;
            }

            // If any row failed its checks, nothing is shared and all collected messages are shown
            // together.
            if (s != "")
            {
                MessageBox.Show("输入不合法无法分摊：" + Environment.NewLine + s);
                return;
            }

            // The dialog is modal; its entered weight is used only when it reports the weight as
            // valid.
            ZalveZa.PM.frmShareWeight frm = new ZalveZa.PM.frmShareWeight();
            frm.ShowDialog();
            decimal nailwt = frm.ReturnWeight;
            if (!frm.weightValid)
                return;

            // 计算分摊值
            decimal hasShareWt = 0;
            foreach (int r in totalDict.Keys)
            {
                DataGridViewRow dgvr = grdMain.Rows[r];
                decimal recIMLowVal = 0;

                // The last-recorded row gets the total minus what earlier rows already received,
                // instead of its own rounded share.
                if (r == lastIndex)
                {
                    recIMLowVal = nailwt - hasShareWt;
                }
                else
                {
                    // Other rows get their area fraction of the total rounded to two decimals away
                    // from zero; e.g. areas 3 and 7 with weight 100.05 give 30.015, rounded to
                    // 30.02, leaving 70.03 for the last row.
                    recIMLowVal = Math.Round((totalDict[r] / totalRecSndPQ) * nailwt, 2, MidpointRounding.AwayFromZero);
                    hasShareWt += recIMLowVal;
                }

                // Writes into the grid cell by column name, so the column named by fieldName must
                // exist in grdMain.
                dgvr.Cells[fieldName].Value = recIMLowVal;
            }
        }

        /// <summary>
        /// Each of these setters casts the result object to this class and copies the value, cast
        /// to string, into the column-name property shown in its body, which need not match the
        /// setter's own name; a null value is stored as null.
        /// </summary>
        internal static void SetHashCodeFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).QtyFieldName1 = (string)value;
        }

        internal static void SetOldTotalAmountFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).OriginalBillPriceFieldName = (string)value;
        }

        internal static void SetNewTotalAmountFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).OriginalBillPrice4TaxFieldName = (string)value;
        }

        internal static void SetFileType3TotalAmountFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).DiscountRateFieldName = (string)value;
        }

        internal static void SetSTConvertRateDirectFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).OriginalRealBillPrice4TaxFieldName = (string)value;
        }

        internal static void SetTotalPureWeightFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).OriginalTotalAmountFieldName = (string)value;
        }

        internal static void SetTotalGrossWeightFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).TotalAmountFieldName = (string)value;
        }

        internal static void SetSalesVolFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).OriginalDiscountAmountFieldName = (string)value;
        }
        
        internal static void SetSalesVol2FieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).DiscountAmountFieldName = (string)value;
        }

        internal static void SetICCHFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).TaxRateFieldName = (string)value;
        }

        internal static void SetBillNOFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).OriginalTaxAmountFieldName = (string)value;
        }

        internal static void SetSortSNFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).TaxAmountFieldName = (string)value;
        }

        internal static void SetItemAttrib5FieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).OriginalTotalAmount4TaxFieldName = (string)value;
        }

        internal static void SetItemAttrib7FieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).TotalAmount4TaxFieldName = (string)value;
        }

        internal static void SetItemAttrib6FieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).BillPriceFieldName = (string)value;
        }

        internal static void SetProductName2FieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).BillPrice4TaxFieldName = (string)value;
        }

        internal static void SetISSDSendFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).RealBillPrice4TaxFieldName = (string)value;
        }

        /// <summary>
        /// This setter and the next two fill the second to fourth quantity column names, alongside
        /// QtyFieldName1 set by SetHashCodeFieldName.
        /// </summary>
        internal static void SetOtherIssueFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).QtyFieldName2 = (string)value;
        }

        internal static void SetIMCHFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).QtyFieldName3 = (string)value;
        }

        internal static void SetIPCHFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).QtyFieldName4 = (string)value;
        }

        /// <summary>
        /// The machining, material and sale setters that follow each store one price or amount
        /// column name.
        /// </summary>
        internal static void SetKindFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).MachiningPriceFieldName = (string)value;
        }

        internal static void SetItemInFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).MachiningAmountFieldName = (string)value;
        }

        internal static void SetIMNOFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).MateriaPriceFieldName = (string)value;
        }

        internal static void SetIMDTFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).MateriaAmountFieldName = (string)value;
        }

        internal static void SetSTSaleFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).SalePriceFieldName = (string)value;
        }

        internal static void SetSTSaleMoneyFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).SaleAmountFieldName = (string)value;
        }

        /// <summary>
        /// These three set the generic quantity, price and amount column names.
        /// </summary>
        internal static void SetIMPTNameFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).QuantityColumnName = (string)value;
        }

        internal static void SetMateriaBreakPriceFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).PriceColumnName = (string)value;
        }

        internal static void SetMachiningBreakPriceFieldName(object adapterResult, object value)
        {
            ((StockBillDetail_Result)adapterResult).AmountColumnName = (string)value;
        }
        
        /// <summary>
        /// Sets the flag for price and amount computation; the value is a bool, so no cast is
        /// needed.
        /// </summary>
        internal static void SetCanClacPrice(object adapterResult, bool value)
        {
            ((StockBillDetail_Result)adapterResult).ComputePriceAmount = value;
        }

        /// <summary>
        /// Sets the flag for unit-of-measure computation.
        /// </summary>
        internal static void SetCanClacUOM(object adapterResult, bool value)
        {
            ((StockBillDetail_Result)adapterResult).ComputeUOM = value;
        }

        /// <summary>
        /// Every Add_ helper subscribes the given delegate to a grid event; calling one twice
        /// subscribes the handler twice, so it then runs twice per event.
        /// </summary>
        internal static void Add_CellPromptBizObjCreated(object adapterResult, object value)
        {
            ((TSDataGridViewExt)adapterResult).CellPromptBizObjCreated += (CellPromptBizObjCreatedEventHandler)value;
        }

        internal static void Add_CellPopupGetDataSource(object adapterResult, object value)
        {
            ((TSDataGridViewExt)adapterResult).CellPopupGetDataSource += (DataGridViewCellEventHandler)value;
        }

		/// <summary>
		/// The target must be a DataGridView or a subclass, and the value must be exactly the
		/// delegate type named in the cast.
		/// </summary>
		internal static void Add_CellEndEdit(object presentation, object value)
		{
			((DataGridView)presentation).CellEndEdit += (DataGridViewCellEventHandler)value;
		}

		internal static void Add_CurrentCellChanged(object presentation, object value)
		{
			((DataGridView)presentation).CurrentCellChanged += (System.EventHandler)value;
		}

		/// <summary>
		/// This event exists on TSDataGridView, so the object must be that grid type rather than a
		/// plain DataGridView.
		/// </summary>
		internal static void Add_CellPromptReturn(object presentation, object value)
		{
			((TSDataGridView)presentation).CellPromptReturn += (CellPromptReturnEventHandler)value;
		}

		internal static void Add_CellValueChanged(object adapterResult, object value)
		{
			((DataGridView)adapterResult).CellValueChanged += (DataGridViewCellEventHandler)value;
		}

		internal static void Add_CellBeginEdit(object adapterResult, object value)
		{
			((DataGridView)adapterResult).CellBeginEdit += (DataGridViewCellCancelEventHandler)value;
		}

		internal static void Add_PromptParmsNeedDO(object adapterResult, object value)
		{
			((TSDataGridViewExt)adapterResult).CellPromptParmsNeed += (CellPromptParmsNeedEventHandler)value;
		}

		internal static void Add_CellFormatting(object presentation, object value)
		{
			((DataGridView)presentation).CellFormatting += (DataGridViewCellFormattingEventHandler)value;
		}

		/// <summary>
		/// The getters below unwrap a single property from an argument, grid or column passed as
		/// object; a wrong runtime type throws InvalidCastException.
		/// </summary>
		internal static object GetColumns(object dgv)
		{
			return ((DataGridView)dgv).Columns;
		}

		internal static int GetPromptParmsColumnIndex(object e)
		{
			return ((CellPromptParmsNeedArgs)e).ColumnIndex;
		}

		internal static object GetColumn(object dgvcc, int index)
		{
			// Indexing by position throws ArgumentOutOfRangeException when the index is outside
			// the column collection.
			return ((DataGridViewColumnCollection)dgvcc)[index];
		}

		internal static object GetDataPropertyName(object column)
		{
			return ((DataGridViewColumn)column).DataPropertyName;
		}

		/// <summary>
		/// Compares the two strings by value, ordinal and case-sensitive; two nulls are equal,
		/// while a null and any string are not.
		/// </summary>
		internal static bool StringEquals(object value, object str)
		{
			return (string)value == (string)str;
		}

		/// <summary>
		/// These presentation helpers split into separate steps the same path from result to parent
		/// presentation to field adapter that ValidateMultiInput follows in one expression.
		/// </summary>
		internal static object GetPresentation(object adapterResult)
		{
			return ((StockBillDetail_Result)adapterResult).Presentation;
		}

		internal static object GetParentPresentation(object presentation)
		{
			return ((ZalveZa.Presentation.PresentationQuery)presentation).ParentPresentation;
		}

		internal static object GetAdapterField(object presentation)
		{
			return ((ZalveZa.Presentation.PresentationEdit)presentation).AdapterField;
		}

		/// <summary>
		/// Reads the header's bill number, which ValidateMultiInput appends to its filter text.
		/// </summary>
		internal static long GetStockBillNo(object adapterField)
		{
			return ((StockBillDetail_Field)adapterField).StockBillNo;
		}

		internal static object GetPageParms(object e)
		{
			return ((ZalveZa.Controls.PromptParmsNeedArgs)e).PageParms;
		}

		/// <summary>
		/// Casts to Exception, so only exception objects may be passed.
		/// </summary>
		internal static void DealWithError(object e)
		{
			WinFunction.DealWithError((System.Exception)e);
		}

		internal static int GetCellColumnIndex(object e)
		{
			return ((DataGridViewCellEventArgs)e).ColumnIndex;
		}

		/// <summary>
		/// Assigns a DataView as the drop-down data source of a TS text-box column.
		/// </summary>
		internal static void SetColumnDataSource(object column, object dataSource)
		{
			((TSDataGridViewTextBoxColumn)column).DataSource = (System.Data.DataView)dataSource;
		}

		internal static int GetBizObjCreatedColumnIndex(object arg)
		{
			return ((CellPromptBizObjCreatedArgs)arg).ColumnIndex;
		}

		/// <summary>
		/// string.Concat treats null parts as empty, so a null argument yields the other string
		/// alone.
		/// </summary>
		internal static object ConcatString(object value, object str)
		{
			return string.Concat((string)value, (string)str);
		}

		/// <summary>
		/// Stores the criteria text on the prompt arguments object.
		/// </summary>
		internal static void SetCriteriaCustomer(object args, object criteria)
		{
			((PromptBizObjCreatedArgs)args).CriteriaCustomer = (string)criteria;
		}

		/// <summary>
		/// Reads the page parameters held by the base grid adapter result.
		/// </summary>
		internal static object GetGridPageParms(object adapterResult)
		{
			return ((ZalveZa.Adapter.AdapterResultGrid)adapterResult).PageParms;
		}
    }
}
