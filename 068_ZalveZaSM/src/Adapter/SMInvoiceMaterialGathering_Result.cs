/*
 * Backs a result grid for gathering over selected invoice rows. A criteria event stores a filter
 * string and reruns the query. FixedFilter falls back to the filter control's own value when no
 * filter is stored. Two readers total the multi-selected rows into incoming and outgoing sums and
 * require one customer across them; they differ only in which amount column they read. The grid
 * hooks put progress cells in the GathingStatusProcess column when columns are built, turn their
 * display on after each data bind, and format their text as they are drawn.
 */
namespace ZalveZa.SM.Adapter
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using CYSAREX.DWPUB.Contants;
    using ZalveZa.Adapter;
    using ZalveZa.Controls;
    using ZalveZa.Helper;
    using ZalveZa.Presentation;
    using ZalveZa.SM.Presentation;
    using ZalveZa.UIBase;
    using ZalveZa.PageCommon.Controls;

    /// <summary>
    /// 销售账务查询
    /// </summary>
    public partial class SMInvoiceMaterialGathering_Result : ItemAttribQueryPage_PermResult
    {
        public SMInvoiceMaterialGathering_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        /// <summary>
        /// The filter string is stored before the query runs, so FixedFilter returns it from then
        /// on instead of falling back. Any exception goes to WinFunction.DealWithError rather than
        /// leaving the handler.
        /// </summary>
        private void ucl_CirterialEvent(object sender, ZalveZa.PageCommon.Controls.CirterialArgs e)
        {
            try
            {
                fixedFilter = e.CirterialFilterString;
                (Presentation as SMInvoiceMaterialGathering_Query).PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        public string FixedFilter
        {
            get
            {
                // A null, empty or whitespace stored filter is replaced by the control's filter
                // and cached, so later reads return that value until an event stores a new one.
                if (string.IsNullOrWhiteSpace(fixedFilter))
                {
                    fixedFilter = ucl.FixedFilter;
                }
                return fixedFilter;
            }
        }

        /// <summary>
        /// 结算对应多张销售单
        /// </summary>
        internal List<DataRow> ReadMultiSelectInGathering(out decimal InAmount, out decimal OutAmount,out long CusID,out string CusName)
        {
            // The outputs start at zero or empty, and that is what a caller gets back when nothing
            // is selected or ReadMultiSelect returns null.
            InAmount = 0;
            OutAmount = 0;CusID = 0;CusName=string.Empty;
            long CusIDOld = 0;

            List<long> InvoiceIDs = new List<long>();
            DataTable Lstrow = ReadMultiSelect();
            List<DataRow> lstRow = new List<DataRow>();
            if (Lstrow == null)
            {
                return lstRow;
            }
            for (int i = 0, j = Lstrow.Rows.Count; i < j; i++)
            {
                DataRow row = Lstrow.Rows[i];
                long InvoiceNo = row["InvoiceNo"] != DBNull.Value ? Convert.ToInt64(row["InvoiceNo"]) : 0;
                  
                 // CusID and CusName are overwritten for each row, so after the loop they hold the
                 // last row's values; a null customer ID reads as 0.
                 CusID = row["CustomerNCodeID"] != DBNull.Value ? Convert.ToInt64(row["CustomerNCodeID"]) : 0;
                 CusName = row["CustomerNCodeName"] != DBNull.Value ? (row["CustomerNCodeName"].ToString()) : "";
                // The first nonzero customer ID is remembered. Any later row with a different ID,
                // 0 included, throws and ends the whole read, so the caller gets no partial list.
                // Rows read before a nonzero ID has been seen are not checked.
                if (CusIDOld != 0 && CusIDOld != CusID)
                {
                    throw new Exception("所选的订单的客户必须一致！");
                }
                else
                {
                    if (CusIDOld == 0)
                        CusIDOld = CusID;
                }
                // A null or blank amount counts as 0. Every row is kept, and the sign only picks
                // the total: amounts 100, -30 and 50 give InAmount 150 and OutAmount 30, with
                // three rows returned. Zero counts on the incoming side.
                decimal UnOriginalGenReceivedAmount = row["UnOriginalGenReceivedAmount"].ToString().TrimEnd() != "" ? (Convert.ToDecimal(row["UnOriginalGenReceivedAmount"])) : 0;
                if (UnOriginalGenReceivedAmount >= 0)
                {
                    InvoiceIDs.Add(InvoiceNo);
                    lstRow.Add(row);
                    InAmount += UnOriginalGenReceivedAmount;
                }
                else
                {
                    InvoiceIDs.Add(InvoiceNo);
                    lstRow.Add(row);
                    // Negative amounts are added as their size, so OutAmount is never negative.
                    UnOriginalGenReceivedAmount = Math.Abs(UnOriginalGenReceivedAmount);
                    OutAmount += UnOriginalGenReceivedAmount;
                }

            }
            return lstRow;
        }

        /// <summary>
        /// 退货结算
        /// </summary>
        internal List<DataRow> ReadMultiSelectWithSellRedInGathering(out decimal InAmount, out decimal OutAmount,out long CusID,out string CusName)
        {
            InAmount = 0;
            OutAmount = 0;CusName=string.Empty;
            CusID = 0;

            long CusIDOld = 0;
            List<long> InvoiceIDs = new List<long>();
            DataTable Lstrow = ReadMultiSelect();
            List<DataRow> lstRow = new List<DataRow>();
            if (Lstrow == null)
            {
                return lstRow;
            }
            for (int i = 0, j = Lstrow.Rows.Count; i < j; i++)
            {
                DataRow row = Lstrow.Rows[i];
                long InvoiceNo = row["InvoiceNo"] != DBNull.Value ? Convert.ToInt64(row["InvoiceNo"]) : 0;
                CusID = row["CustomerNCodeID"] != DBNull.Value ? Convert.ToInt64(row["CustomerNCodeID"]) : 0;
                CusName = row["CustomerNCodeName"] != DBNull.Value ? (row["CustomerNCodeName"].ToString()) : "";
                if (CusIDOld != 0 && CusIDOld != CusID)
                {
                    throw new Exception("所选的订单的客户必须一致！");
                }
                else
                {
                    if (CusIDOld == 0)
                        CusIDOld = CusID;
                }
                // Same rules as the gathering reader, but the totals come from
                // OriginalReceivedAmount instead of UnOriginalGenReceivedAmount.
                decimal UnOriginalGenReceivedAmount = row["OriginalReceivedAmount"].ToString().TrimEnd() != "" ? (Convert.ToDecimal(row["OriginalReceivedAmount"])) : 0;
                if (UnOriginalGenReceivedAmount >= 0)
                {
                    InvoiceIDs.Add(InvoiceNo);
                    lstRow.Add(row);
                    InAmount += UnOriginalGenReceivedAmount;
                }
                else
                {
                    InvoiceIDs.Add(InvoiceNo);
                    lstRow.Add(row);
                    UnOriginalGenReceivedAmount = Math.Abs(UnOriginalGenReceivedAmount);
                    OutAmount += UnOriginalGenReceivedAmount;
                }

            }
            return lstRow;
        }
        /// <summary>
        /// 重载该事件，处理处理模式数据
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
            if (grdMain.Columns.Contains("GathingStatusProcess"))
            {
                // Setting this cell template makes the column's cells process cells, which the
                // data-source and formatting hooks then cast to. Columns without this name are
                // left as built.
                grdMain.Columns["GathingStatusProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }
        }

        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            // The base bind runs first, so the rows exist when the loop below turns on each
            // progress cell's display.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            //修正Datagirdview中多条处理进度条不展示问题
            foreach (DataGridViewRow item in grdMain.Rows)
            {
                // Rows are skipped when the GathingStatusProcess column or its process cell is absent.
                TSDataGridViewProcessCell cell = grdMain.Columns.Contains("GathingStatusProcess") ? item.Cells["GathingStatusProcess"] as TSDataGridViewProcessCell : null;
                if (cell != null) cell.IsDisplayProcess = true;
            }
        }

        /// <summary>
        /// 处理客户结算进度条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (grdMain.Columns[e.ColumnIndex].DataPropertyName == "GathingStatusProcess")
                {
                    TSDataGridViewProcessCell cell = grdMain.Rows[e.RowIndex].Cells["GathingStatusProcess"] as TSDataGridViewProcessCell;
                    if (cell != null)
                    {
                        // Only the displayed value changes. A minus sign is stripped from the
                        // text, so a negative progress shows as its size, while the cell's stored
                        // value keeps its sign.
                        if (cell.Value.ToString().Contains("-"))
                        {
                            e.Value = cell.Value.ToString().Replace("-", "");
                        }
                        cell.IsDisplayProcess = true;
                        // The display flag and the two-decimal format are set again each time the
                        // cell is formatted, so a value such as 12.5 shows as 12.50.
                        cell.FormatString = "0.00";
                    }
                }
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }

        }
    }


}
