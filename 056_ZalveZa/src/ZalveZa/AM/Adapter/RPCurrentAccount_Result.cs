/*
 * Drives a current-account report grid. It tints each row by its AccountBillType code, opens the
 * source document for a double-clicked row, and lets a button cell in the DisplayRow column expand
 * or collapse the receipt rows held in that row's DTReceive table. Before the base class binds a
 * result page, OnGridSetDataSource blanks the dates of certain bill types, totals the type 99 rows
 * into one appended row whose fields depend on BizObjID, and then sets detail-column visibility
 * from the criteria adapter. OnGridColumnBuilt sets column 0's cell template, so rows built
 * afterwards carry RPCurrentAccountButtonCell cells. The IsDisplay column is the state shared
 * between clicks and rebinding: the click handler writes "1" or "0" there, and DataBindingComplete
 * copies it back onto the button cell.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.Data;
using CYSAREX.Data.Contants;

namespace ZalveZa.AM.Adapter
{
    public partial class RPCurrentAccount_Result : AdapterResultGrid
    {
        /// <summary>
        /// Passes the grid to the base result adapter; no other setup happens here.
        /// </summary>
        public RPCurrentAccount_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }


        /// <summary>
        /// Typed view of ResultConfigTable for callers in this assembly; the cast throws if that
        /// object is not a DataTable.
        /// </summary>
        internal DataTable ConfigDataTable
        {
            get { return (DataTable)this.ResultConfigTable; }
        }

        /// <summary>
        /// Runs for each cell as the grid paints, so every cell in a row gets the same back color,
        /// chosen from the row's AccountBillType text. Codes -1, -2 and 0 get white, 30, 32 and 50
        /// a light blue, and 99 and 100 a stronger blue. Codes 31, 33, 56 and 57 get light yellow
        /// when IsChild is set and the same light blue otherwise. Other codes, including the empty
        /// text of a DBNull type on the appended total row, keep the default style.
        /// </summary>
        private void RPCurrentAccount_Result_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // RowIndex -1 is the column header row, which has no AccountBillType value to
                // read.
                if (e.RowIndex <= -1)
                    return;

                String AccountBillType = grdMain["AccountBillType", e.RowIndex].Value.ToString();

                switch (AccountBillType)
                {
                    case "-1":
                    case "-2":
                    case "0":
                        e.CellStyle.BackColor = Color.FromArgb(255, 255, 255, 255);
                        break;
                    case "30":
                    case "32":
                    case "50":
                        e.CellStyle.BackColor = Color.FromArgb(255, 223, 239, 249);
                        break;
                    case "31":
                    case "33":
                    case "56":
                    case "57":
                        // IsChild is DBNull on rows that come from the query, so the DBNull test
                        // must run before Convert.ToBoolean. For example, a type 56 row with
                        // IsChild DBNull is light blue, while the same type inserted by the expand
                        // click is light yellow.
                        if (grdMain["IsChild", e.RowIndex].Value != System.DBNull.Value && Convert.ToBoolean(grdMain["IsChild", e.RowIndex].Value))
                        {
                            e.CellStyle.BackColor = Color.LightYellow;
                        }
                        else
                        {
                            e.CellStyle.BackColor = Color.FromArgb(255, 223, 239, 249);
                        }
                        break;
                    case "99":
                    case "100":
                        e.CellStyle.BackColor = Color.FromArgb(255, 157, 206, 255);
                        break;
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                // Errors go to the shared handler instead of escaping the paint event.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Opens the document behind a double-clicked row. The page key, business object and bill
        /// class sent are chosen first by this adapter's BizObjID group and then by the row's
        /// AccountBillType, and BillNo supplies the record key. Any combination not listed leaves
        /// page null, so nothing opens.
        /// </summary>
        private void RPCurrentAccount_Result_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header cells have negative indexes and are ignored.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    DataGridViewRow dr = grdMain.Rows[e.RowIndex];
                    if (dr == null)
                        return;
                    ZalveZa.IUI.IPageApp page = null;
                    int iBillType;//单据类型
                    Int64 lPKeyValue; //关联ID

                    // Both BizObjID groups read the type and key the same way; they differ only in
                    // which type codes they recognise and what they request for them.
                    if (BizObjID == 831 || BizObjID == 839 || BizObjID == 868 || BizObjID == 876)
                    {
                        // A DBNull type becomes 0 and a DBNull BillNo becomes key 0. Type 0
                        // matches no case, so the appended total row, whose type is never set,
                        // opens nothing.
                        iBillType = dr.Cells["AccountBillType"].Value != DBNull.Value ? Convert.ToInt32(dr.Cells["AccountBillType"].Value) : 0;
                        lPKeyValue = dr.Cells["BillNo"].Value == DBNull.Value ? 0 : Convert.ToInt64(dr.Cells["BillNo"].Value);

                        switch (iBillType)
                        {
                            case 30:
                            case 35:
                            case 37:
                            case 38:
                                // IsRedBill is derived from the type: 30 or 38 sends "0", while 35
                                // or 37 sends "1".
                                page = RequestPage.GetPageByURLParams("5019",
                                                           "_BizObjID", Convert.ToString(803),
                                                           "_PKeyValue", lPKeyValue.ToString(),
                                                           "_PageStatus", "_Edit",
                                                            "BDBillClassID", Convert.ToString(11),
                                                            "IsRedBill", (iBillType == 30 || iBillType == 38) ? "0" : "1");
                                break;
                            case 40:
                            case 45://销售退货
                                page = RequestPage.GetPageByURLParams("41004",
                                                           "_BizObjID", Convert.ToString(843),
                                                           "_PKeyValue", lPKeyValue.ToString(),
                                                           "_PageStatus", "_Edit",
                                                            "BDBillClassID", Convert.ToString(202),
                                                            "IsRedBill", iBillType == 40 ? "0" : "1");
                                break;
                            // Types 47 and 48 both send IsRedBill "1" and bill class "122" as
                            // fixed text.
                            case 47:
                            case 48://采购入库单
                                page = RequestPage.GetPageByURLParams("4039",
                                                           "_BizObjID", Convert.ToString(490),
                                                           "_PKeyValue", lPKeyValue.ToString(),
                                                           "_PageStatus", "_Edit",
                                                            "BDBillClassID", "122",
                                                            "IsRedBill", "1");
                                break;
                            // These types, like 60 to 62 below, send only the business object, key
                            // and edit status, with no BDBillClassID or IsRedBill.
                            case 50:
                            case 56:
                            case 57:
                                page = RequestPage.GetPageByURLParams("10020",
                                                           "_BizObjID", Convert.ToString(813),
                                                           "_PKeyValue", lPKeyValue.ToString(),
                                                           "_PageStatus", "_Edit");
                                break;
                            case 60:
                            case 61:
                            case 62:
                                page = RequestPage.GetPageByURLParams("10021",
                                                           "_BizObjID", Convert.ToString(815),
                                                           "_PKeyValue", lPKeyValue.ToString(),
                                                           "_PageStatus", "_Edit");
                                break;
                        }
                    }
                    else if (BizObjID == 840 || BizObjID == 869)
                    {
                        // Same null handling as the first group. Types 60, 61 and 63 here reuse
                        // the page key and business object of the first group's 60 to 62 branch.
                        iBillType = dr.Cells["AccountBillType"].Value != DBNull.Value ? Convert.ToInt32(dr.Cells["AccountBillType"].Value) : 0;
                        lPKeyValue = dr.Cells["BillNo"].Value == DBNull.Value ? 0 : Convert.ToInt64(dr.Cells["BillNo"].Value);

                        switch (iBillType)
                        {
                            case 1:
                            case 5:
                            case 7:
                            case 8://采购退货
                                // Types 1 or 7 send IsRedBill "0", and 5 or 8 send "1".
                                page = RequestPage.GetPageByURLParams("6012",
                                                           "_BizObjID", Convert.ToString(801),
                                                           "_PKeyValue", lPKeyValue.ToString(),
                                                           "_PageStatus", "_Edit",
                                                            "BDBillClassID", Convert.ToString(7),
                                                            "IsRedBill", (iBillType == 1 || iBillType == 7) ? "0" : "1");
                                break;
                            case 10:
                            case 15://销售发货
                                // Type 10 sends "0" and 15 sends "1". The page key is the same as
                                // the first group's 40/45 branch, but the business object and bill
                                // class differ.
                                page = RequestPage.GetPageByURLParams("41004",
                                                           "_BizObjID", Convert.ToString(821),
                                                           "_PKeyValue", lPKeyValue.ToString(),
                                                           "_PageStatus", "_Edit",
                                                            "BDBillClassID", Convert.ToString(201),
                                                            "IsRedBill", iBillType == 10 ? "0" : "1");
                                break;
                            case 17:
                            case 18:
                                page = RequestPage.GetPageByURLParams("4039",
                                                              "_BizObjID", Convert.ToString(2136),
                                                              "_PKeyValue", lPKeyValue.ToString(),
                                                              "_PageStatus", "_Edit",
                                                              "BDBillClassID", "102",
                                                              "IsRedBill", "1");
                                break;
                            case 20:
                            case 26:
                            case 27:
                                page = RequestPage.GetPageByURLParams("41001",
                                                              "_BizObjID", Convert.ToString(805),
                                                              "_PKeyValue", lPKeyValue.ToString(),
                                                              "_PageStatus", "_Edit");
                                break;
                            case 60:
                            case 61:
                            case 63:
                                page = RequestPage.GetPageByURLParams("10021",
                                                              "_BizObjID", Convert.ToString(815),
                                                              "_PKeyValue", lPKeyValue.ToString(),
                                                              "_PageStatus", "_Edit");
                                break;
                        }
                    }
                    // page is still null for an unknown BizObjID or type, and then nothing is
                    // shown.
                    if (page != null)
                    {
                        RequestPage.ShowMainPage(page);
                    }

                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Toggles a row's receipt children when the click lands inside the DisplayRow button area.
        /// Expanding copies each row of the row's DTReceive table into the bound table directly
        /// below the clicked row. Collapsing deletes the consecutive rows below that match the
        /// child pattern. The state is kept in the IsDisplay column so DataBindingComplete can
        /// restore the button after the grid rebinds.
        /// </summary>
        private void RPCurrentAccount_Result_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Only cells whose column is bound to DisplayRow react. The cast uses as, so it
                // yields null for any other cell type.
                if (e.ColumnIndex > -1 && e.RowIndex > -1 && grdMain.Columns[e.ColumnIndex].DataPropertyName == "DisplayRow")
                {
                    // IsClickInRectangle receives the cell-relative mouse point together with the
                    // header height, row header width and row index, and decides whether the click
                    // counts.
                    RPCurrentAccountButtonCell rPcell = grdMain.Rows[e.RowIndex].Cells["DisplayRow"] as RPCurrentAccountButtonCell;
                    //拿到表头高度与行头高度
                    int intColumnHeader = this.grdMain.ColumnHeadersHeight;
                    int intRowHeadersWidth = this.grdMain.RowHeadersWidth;//该值为该列行头宽度单位Pixel

                    //判断是否点击到图片上
                    if (rPcell.IsClickInRectangle(e.X, e.Y, intColumnHeader, intRowHeadersWidth, e.RowIndex))
                    {
                        // The cell's IsDisplay is false while the row is collapsed, so this branch
                        // expands it.
                        if (!rPcell.IsDisplay)
                        {
                            // New rows go into the table under the DataView, not into the grid;
                            // the grid picks them up through its binding.
                            DataTable dtResult = ((DataView)this.grdMain.DataSource).Table;
                            //---获取当前行的汇款单
                            DataTable dt = grdMain.Rows[e.RowIndex].Cells["DTReceive"].Value as DataTable;
                            // A row without a receipt table has nothing to expand, so the flag is
                            // not changed either.
                            if (dt == null)
                                return;

                            // Setting IsDisplay to "1" before the inserts lets DataBindingComplete
                            // show the button as expanded.
                            grdMain["IsDisplay", e.RowIndex].Value = "1";

                            // curRowIndex is pre-incremented for each insert so the children keep
                            // DTReceive order. For example, clicking row 4 with two receipts
                            // inserts them at positions 5 and 6.
                            int curRowIndex = e.RowIndex;
                            foreach (DataRow dr in dt.Rows)
                            {
                                DataRow newRow = (DataRow)dtResult.NewRow();
                                newRow["OriginalActualReceivedAmount"] = dr["OriginalRealReceiveAmount"];
                                newRow["BillNo"] = dr["BillNo"];
                                // IsChild true drives the light yellow tint in CellFormatting.
                                newRow["IsChild"] = true;
                                newRow["AdvanceAmount"] = dr["AdvancedPaymentAmount"];
                                newRow["BillName"] = dr["BillCoding"];
                                // Customer, region and invoice fields are copied from the clicked
                                // parent row, while amounts, bill number, dates and type come from
                                // the receipt row.
                                newRow["CustomerNCodeName"] = grdMain.Rows[e.RowIndex].Cells["CustomerNCodeName"].Value;
                                newRow["ShortName"] = grdMain.Rows[e.RowIndex].Cells["ShortName"].Value;
                                newRow["CustomerNCode"] = grdMain.Rows[e.RowIndex].Cells["CustomerNCode"].Value;
                                // The copied type and the parent's InvoiceNo are exactly what the
                                // collapse branch matches on, so only children with type 31, 33,
                                // 56 or 57 are removed again.
                                newRow["AccountBillType"] = dr["AccountBillType"];
                                newRow["CustomerRegionNCodeName"] = grdMain.Rows[e.RowIndex].Cells["CustomerRegionNCodeName"].Value;
                                newRow["InvoiceNo"] = grdMain.Rows[e.RowIndex].Cells["InvoiceNo"].Value;
                                newRow["OriginalShouldReceiveBal"] = dr["OriginalShouldReceiveBal"];
                                newRow["OriginalDiscountAmount"] = dr["OriginalDiscountAmount"];
                                newRow["BillDate"] = dr["BillDate"];
                                newRow["ApproveTime"] = dr["ApproveTime"];

                                dtResult.Rows.InsertAt(newRow, ++curRowIndex);
                            }

                        }
                        else
                        {

                            // On collapse the flag goes back to "0" before any rows are removed.
                            grdMain["IsDisplay", e.RowIndex].Value = "0";
                            // Children are recognised by matching this parent InvoiceNo.
                            string currentInvoiceNo = grdMain.Rows[e.RowIndex].Cells["InvoiceNo"].Value.ToString();
                            // There is no increment because RemoveAt shifts the next row into
                            // index i and the bound count shrinks, so i stays in place until a
                            // non-matching row ends the scan. For a parent at 4 with children at 5
                            // and 6, index 5 is removed twice, and then the row now at 5 ends the
                            // loop.
                            for (int i = e.RowIndex + 1; i < ((DataView)this.grdMain.DataSource).Count; )

                            {
                                string accounttype = grdMain.Rows[i].Cells["AccountBillType"].Value.ToString();

                                string inv = grdMain.Rows[i].Cells["InvoiceNo"].Value.ToString();

                                // A row counts as a child only if it has one of the four child
                                // type codes and the same invoice. The first row that fails either
                                // test ends the loop, so unrelated rows further down are
                                // untouched.
                                if ((accounttype.Equals("31") || accounttype.Equals("33") ||
                                        accounttype.Equals("57") || accounttype.Equals("56")) && inv.Equals(currentInvoiceNo))
                                    ((DataView)this.grdMain.DataSource).Table.Rows.RemoveAt(i);
                                else
                                    break;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Restores each button cell after binding. Rows with a DTReceive table get HasChildren,
        /// and the text "1" in their IsDisplay column marks the button as expanded, while any other
        /// text marks it collapsed. Rows without a table are skipped and keep the cell's defaults.
        /// </summary>
        private void RPCurrentAccount_Result_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                //判断是否有子汇款单，有的话，生成button并且折叠起来
                int i = 0;
                int iCount = this.grdMain.Rows.Count;
                RPCurrentAccountButtonCell rPButtonCell;

                for (; i < iCount; i++)
                {
                    rPButtonCell = grdMain.Rows[i].Cells["DisplayRow"] as RPCurrentAccountButtonCell;
                    DataTable dt = grdMain.Rows[i].Cells["DTReceive"].Value as DataTable;
                    // IsDisplay is read as text; a DBNull value gives empty text and therefore the
                    // collapsed state.
                    String accountType = grdMain.Rows[i].Cells["IsDisplay"].Value.ToString();
                    if (dt == null)
                        continue;
                    rPButtonCell.HasChildren = true;
                    if (accountType == "1")
                    {
                        rPButtonCell.IsDisplay = true;
                    }
                    else
                    {
                        rPButtonCell.IsDisplay = false;
                    }
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Reshapes the result table before the base class binds it, then sets column visibility
        /// from the criteria. The first loop blanks dates and sums type 99 rows into totals chosen
        /// by BizObjID. One extra row carrying those totals is then appended for BizObjID 869, 868,
        /// 840, 839, 876 or 10048; any other value appends nothing.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // A null view skips the totals but still reaches the base call and the column settings
            // below.
            if (dvResult != null)
            {
                DataTable dt = dvResult.Table;
                // Each total starts at zero, so a page with no type 99 rows still gets an appended
                // row of zeros for the listed BizObjID values.
                decimal OriginalShouldPaymentBal = 0;
                decimal ShouldPaymentBal = 0;
                decimal OriginalBalancedAmount = 0;
                decimal BalancedAmount = 0;
                decimal OriginalUnBalanceAmount = 0;
                decimal UnBalanceAmount = 0;
                decimal OriginalShouldReceiveBal = 0;
                decimal ShouldReceiveBal = 0;
                decimal OriginalActualReceivedAmount = 0;
                decimal ActualReceivedAmount = 0;
                decimal OriginalDiscountAmount = 0;
                decimal DiscountAmount = 0;
                decimal EndDateShouldReceiveBal = 0;
                decimal EndDateShouldPaymentBal = 0;
                decimal OriginalActualPaymentedAmount = 0;
                decimal ActualPaymentedAmount = 0;
                decimal OriginalEndDateShouldPaymentBal = 0;
                decimal OriginalEndDateShouldReceiveBal = 0;
                decimal AdvanceAmount = 0;

                #region 隐藏付款结算调整单的开单日期和单据日期
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];

                    // Types -1, -2, 0, 99 and 100 lose BillDate and ApproveTime, so those rows
                    // show no dates. The test compares the text of the value.
                    if (dr["AccountBillType"].ToString().Equals("-1") ||
                        dr["AccountBillType"].ToString().Equals("-2") ||
                        dr["AccountBillType"].ToString().Equals("0") ||
                        dr["AccountBillType"].ToString().Equals("99") ||
                        dr["AccountBillType"].ToString().Equals("100"))
                    {
                        dr["BillDate"] = System.DBNull.Value;
                        dr["ApproveTime"] = System.DBNull.Value;
                    }

                    #region 结算单合计信息
                    // Only type 99 rows add to the totals, and the DBNull check guards
                    // Convert.ToInt32. Each amount adds as 0 when it is DBNull; for BizObjID 868,
                    // two type 99 rows with ShouldReceiveBal 100 and DBNull give a total of 100.
                    if (dr["AccountBillType"] != DBNull.Value && Convert.ToInt32(dr["AccountBillType"]) == 99)
                    {
                        // Each BizObjID sums its own set of columns. 869, 868 and 876 use balanced
                        // and unbalanced amounts, while 840 and 839 use actual-paid or received,
                        // discount and end-date amounts.
                        if (BizObjID == 869)
                        {
                            OriginalShouldPaymentBal = OriginalShouldPaymentBal + (dr["OriginalShouldPaymentBal"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalShouldPaymentBal"]) : 0);
                            ShouldPaymentBal = ShouldPaymentBal + (dr["ShouldPaymentBal"] != DBNull.Value ? Convert.ToDecimal(dr["ShouldPaymentBal"]) : 0);
                            OriginalBalancedAmount = OriginalBalancedAmount + (dr["OriginalBalancedAmount"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalBalancedAmount"]) : 0);
                            BalancedAmount = BalancedAmount + (dr["BalancedAmount"] != DBNull.Value ? Convert.ToDecimal(dr["BalancedAmount"]) : 0);
                            OriginalUnBalanceAmount = OriginalUnBalanceAmount + (dr["OriginalUnBalanceAmount"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalUnBalanceAmount"]) : 0);
                            UnBalanceAmount = UnBalanceAmount + (dr["UnBalanceAmount"] != DBNull.Value ? Convert.ToDecimal(dr["UnBalanceAmount"]) : 0);
                        }
                        else if (BizObjID == 868)
                        {
                            OriginalShouldReceiveBal = OriginalShouldReceiveBal + (dr["OriginalShouldReceiveBal"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalShouldReceiveBal"]) : 0);
                            ShouldReceiveBal = ShouldReceiveBal + (dr["ShouldReceiveBal"] != DBNull.Value ? Convert.ToDecimal(dr["ShouldReceiveBal"]) : 0);
                            OriginalBalancedAmount = OriginalBalancedAmount + (dr["OriginalBalancedAmount"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalBalancedAmount"]) : 0);
                            BalancedAmount = BalancedAmount + (dr["BalancedAmount"] != DBNull.Value ? Convert.ToDecimal(dr["BalancedAmount"]) : 0);
                            OriginalUnBalanceAmount = OriginalUnBalanceAmount + (dr["OriginalUnBalanceAmount"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalUnBalanceAmount"]) : 0);
                            UnBalanceAmount = UnBalanceAmount + (dr["UnBalanceAmount"] != DBNull.Value ? Convert.ToDecimal(dr["UnBalanceAmount"]) : 0);
                        }
                        else if (BizObjID == 840)
                        {
                            OriginalShouldPaymentBal = OriginalShouldPaymentBal + (dr["OriginalShouldPaymentBal"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalShouldPaymentBal"]) : 0);
                            ShouldPaymentBal = ShouldPaymentBal + (dr["ShouldPaymentBal"] != DBNull.Value ? Convert.ToDecimal(dr["ShouldPaymentBal"]) : 0);
                            OriginalActualPaymentedAmount = OriginalActualPaymentedAmount + (dr["OriginalActualPaymentedAmount"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalActualPaymentedAmount"]) : 0);
                            ActualPaymentedAmount = ActualPaymentedAmount + (dr["ActualPaymentedAmount"] != DBNull.Value ? Convert.ToDecimal(dr["ActualPaymentedAmount"]) : 0);
                            OriginalDiscountAmount = OriginalDiscountAmount + (dr["OriginalDiscountAmount"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalDiscountAmount"]) : 0);
                            DiscountAmount = DiscountAmount + (dr["DiscountAmount"] != DBNull.Value ? Convert.ToDecimal(dr["DiscountAmount"]) : 0);
                            EndDateShouldPaymentBal = EndDateShouldPaymentBal + (dr["EndDateShouldPaymentBal"] != DBNull.Value ? Convert.ToDecimal(dr["EndDateShouldPaymentBal"]) : 0);
                            OriginalEndDateShouldPaymentBal = OriginalEndDateShouldPaymentBal + (dr["OriginalEndDateShouldPaymentBal"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalEndDateShouldPaymentBal"]) : 0);
                        }
                        else if (BizObjID == 839)
                        {
                            OriginalShouldReceiveBal = OriginalShouldReceiveBal + (dr["OriginalShouldReceiveBal"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalShouldReceiveBal"]) : 0);
                            ShouldReceiveBal = ShouldReceiveBal + (dr["ShouldReceiveBal"] != DBNull.Value ? Convert.ToDecimal(dr["ShouldReceiveBal"]) : 0);
                            OriginalActualReceivedAmount = OriginalActualReceivedAmount + (dr["OriginalActualReceivedAmount"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalActualReceivedAmount"]) : 0);
                            ActualReceivedAmount = ActualReceivedAmount + (dr["ActualReceivedAmount"] != DBNull.Value ? Convert.ToDecimal(dr["ActualReceivedAmount"]) : 0);
                            OriginalDiscountAmount = OriginalDiscountAmount + (dr["OriginalDiscountAmount"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalDiscountAmount"]) : 0);
                            DiscountAmount = DiscountAmount + (dr["DiscountAmount"] != DBNull.Value ? Convert.ToDecimal(dr["DiscountAmount"]) : 0);
                            EndDateShouldReceiveBal = EndDateShouldReceiveBal + (dr["EndDateShouldReceiveBal"] != DBNull.Value ? Convert.ToDecimal(dr["EndDateShouldReceiveBal"]) : 0);
                            OriginalEndDateShouldReceiveBal = OriginalEndDateShouldReceiveBal + (dr["OriginalEndDateShouldReceiveBal"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalEndDateShouldReceiveBal"]) : 0);
                        }

                        else if (BizObjID == 876)
                        {
                            OriginalShouldReceiveBal = OriginalShouldReceiveBal + (dr["OriginalShouldReceiveBal"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalShouldReceiveBal"]) : 0);
                            ShouldReceiveBal = ShouldReceiveBal + (dr["ShouldReceiveBal"] != DBNull.Value ? Convert.ToDecimal(dr["ShouldReceiveBal"]) : 0);
                            OriginalBalancedAmount = OriginalBalancedAmount + (dr["OriginalBalancedAmount"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalBalancedAmount"]) : 0);
                            BalancedAmount = BalancedAmount + (dr["BalancedAmount"] != DBNull.Value ? Convert.ToDecimal(dr["BalancedAmount"]) : 0);
                            OriginalUnBalanceAmount = OriginalUnBalanceAmount + (dr["OriginalUnBalanceAmount"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalUnBalanceAmount"]) : 0);
                            UnBalanceAmount = UnBalanceAmount + (dr["UnBalanceAmount"] != DBNull.Value ? Convert.ToDecimal(dr["UnBalanceAmount"]) : 0);
                        }
                        #region 包含预收的账龄汇总
                        else if (BizObjID == 10048)
                        {
                            OriginalShouldReceiveBal = OriginalShouldReceiveBal + (dr["OriginalShouldReceiveBal"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalShouldReceiveBal"]) : 0);
                            OriginalActualReceivedAmount = OriginalActualReceivedAmount + (dr["OriginalActualReceivedAmount"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalActualReceivedAmount"]) : 0);
                            AdvanceAmount = AdvanceAmount + (dr["AdvanceAmount"] != DBNull.Value ? Convert.ToDecimal(dr["AdvanceAmount"]) : 0);
                            OriginalDiscountAmount = OriginalDiscountAmount + (dr["OriginalDiscountAmount"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalDiscountAmount"]) : 0);
                            OriginalUnBalanceAmount = OriginalUnBalanceAmount + (dr["OriginalUnBalanceAmount"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalUnBalanceAmount"]) : 0);
                        }
                        #endregion
                    }

                    //抵扣 结算单合计，应收金额与实收金额相同情况下
                    if (dr["AccountBillType"] != DBNull.Value && Convert.ToInt32(dr["AccountBillType"]) == 100 && BizObjID == 10048)
                        OriginalEndDateShouldReceiveBal = OriginalEndDateShouldReceiveBal + (dr["OriginalEndDateShouldReceiveBal"] != DBNull.Value ? Convert.ToDecimal(dr["OriginalEndDateShouldReceiveBal"]) : 0);
                    
                    #endregion
                }

                // The total row is created once and gets its values, and is added, only in the
                // branch that matches BizObjID. Its AccountBillType is left empty, which the
                // formatting and double-click handlers treat as no known type.
                DataRow drresult = dt.NewRow();
                if (BizObjID == 869)
                {

                    // The label goes into the supplier column for 869 and 840 and into the
                    // customer column for the other BizObjID values.
                    drresult["SupplierNCodeName"] = "合计";
                    drresult["OriginalShouldPaymentBal"] = OriginalShouldPaymentBal;
                    drresult["ShouldPaymentBal"] = ShouldPaymentBal;
                    drresult["OriginalBalancedAmount"] = OriginalBalancedAmount;
                    drresult["BalancedAmount"] = BalancedAmount;
                    drresult["OriginalUnBalanceAmount"] = OriginalUnBalanceAmount;
                    drresult["UnBalanceAmount"] = UnBalanceAmount;
                    dt.Rows.Add(drresult);
                    // AcceptChanges marks the appended row and the cleared dates as unchanged, so
                    // the table reports no pending edits after this.
                    dt.AcceptChanges();
                }
                else if (BizObjID == 868)
                {
                    drresult["CustomerNCodeName"] = "合计";
                    drresult["OriginalShouldReceiveBal"] = OriginalShouldReceiveBal;
                    drresult["ShouldReceiveBal"] = ShouldReceiveBal;
                    drresult["OriginalBalancedAmount"] = OriginalBalancedAmount;
                    drresult["BalancedAmount"] = BalancedAmount;
                    drresult["OriginalUnBalanceAmount"] = OriginalUnBalanceAmount;
                    drresult["UnBalanceAmount"] = UnBalanceAmount;
                    dt.Rows.Add(drresult);
                    dt.AcceptChanges();
                }
                else if (BizObjID == 840)
                {
                    drresult["SupplierNCodeName"] = "合计";
                    drresult["OriginalShouldPaymentBal"] = OriginalShouldPaymentBal;
                    drresult["ShouldPaymentBal"] = ShouldPaymentBal;
                    drresult["OriginalActualPaymentedAmount"] = OriginalActualPaymentedAmount;
                    drresult["ActualPaymentedAmount"] = ActualPaymentedAmount;
                    drresult["OriginalDiscountAmount"] = OriginalDiscountAmount;
                    drresult["DiscountAmount"] = DiscountAmount;
                    drresult["EndDateShouldPaymentBal"] = EndDateShouldPaymentBal;
                    drresult["OriginalEndDateShouldPaymentBal"] = OriginalEndDateShouldPaymentBal;
                    dt.Rows.Add(drresult);
                    dt.AcceptChanges();
                }
                else if (BizObjID == 839)
                {
                    drresult["CustomerNCodeName"] = "合计";
                    drresult["OriginalShouldReceiveBal"] = OriginalShouldReceiveBal;
                    drresult["ShouldReceiveBal"] = ShouldReceiveBal;
                    drresult["OriginalActualReceivedAmount"] = OriginalActualReceivedAmount;
                    drresult["ActualReceivedAmount"] = ActualReceivedAmount;
                    drresult["OriginalDiscountAmount"] = OriginalDiscountAmount;
                    drresult["DiscountAmount"] = DiscountAmount;
                    drresult["EndDateShouldReceiveBal"] = EndDateShouldReceiveBal;
                    drresult["OriginalEndDateShouldReceiveBal"] = OriginalEndDateShouldReceiveBal;
                    dt.Rows.Add(drresult);
                    dt.AcceptChanges();
                }
                else if (BizObjID == 876)
                {

                    drresult["CustomerNCodeName"] = "合计";
                    drresult["OriginalShouldReceiveBal"] = OriginalShouldReceiveBal;
                    drresult["ShouldReceiveBal"] = ShouldReceiveBal;
                    drresult["OriginalBalancedAmount"] = OriginalBalancedAmount;
                    drresult["BalancedAmount"] = BalancedAmount;
                    drresult["OriginalUnBalanceAmount"] = OriginalUnBalanceAmount;
                    drresult["UnBalanceAmount"] = UnBalanceAmount;
                    dt.Rows.Add(drresult);
                    dt.AcceptChanges();
                }
                else if (BizObjID == 10048)
                {
                    drresult["CustomerNCodeName"] = "合计";
                    drresult["OriginalShouldReceiveBal"] = OriginalShouldReceiveBal;
                    drresult["OriginalActualReceivedAmount"] = OriginalActualReceivedAmount;
                    drresult["AdvanceAmount"] = AdvanceAmount;
                    drresult["OriginalDiscountAmount"] = OriginalDiscountAmount;
                    drresult["OriginalUnBalanceAmount"] = OriginalUnBalanceAmount;
                    drresult["OriginalEndDateShouldReceiveBal"] = OriginalEndDateShouldReceiveBal;
                    dt.Rows.Add(drresult);
                    dt.AcceptChanges();
                }
                #endregion
            }

            // The base call comes after the table is changed, so binding already sees the cleared
            // dates and the total row.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

            #region 明细信息展示：存货信息,只有开启上游的标记的时候才显示明细

            // The criteria adapter is cast to RPCurrentAccount_Criteria; any other criteria type
            // throws here, outside a try block.
            RPCurrentAccount_Criteria criteria = (RPCurrentAccount_Criteria)base.Presentation.AdapterCriteria;
            //判断是否需要查询明细
            IncludeDetail = criteria.IsIncludeBillDetailChecked();

            // The value 1 hides the original-currency price and amount columns even when details
            // are shown.
            int iOnlyShowBaseCurrency = criteria.IfOnlyShowBaseCurrency;
            if (IncludeDetail)
            {
                #region 开启上游显示

                // With details on, the item, quantity, property and description columns appear,
                // while BOMHeaderID stays hidden.
                this.grdMain.Columns["ItemNCode"].Visible = true;
                this.grdMain.Columns["ItemNCodeName"].Visible = true;
                this.grdMain.Columns["Qty"].Visible = true;
                this.grdMain.Columns["OriginalPrice"].Visible = iOnlyShowBaseCurrency == 1 ? false : true;
                this.grdMain.Columns["OriginalAmount"].Visible = iOnlyShowBaseCurrency == 1 ? false : true;
                this.grdMain.Columns["BOMHeaderID"].Visible = false;
                this.grdMain.Columns["ItemPropertyName01"].Visible = true;
                this.grdMain.Columns["DetailDescription"].Visible = true;

                #endregion

            }
            else
            {
                #region 隐藏明细行

                // With details off, the same columns are hidden, so each call sets every one of
                // them either way.
                this.grdMain.Columns["ItemNCode"].Visible = false;
                this.grdMain.Columns["ItemNCodeName"].Visible = false;
                this.grdMain.Columns["Qty"].Visible = false;
                this.grdMain.Columns["OriginalPrice"].Visible = false;
                this.grdMain.Columns["OriginalAmount"].Visible = false;
                this.grdMain.Columns["BOMHeaderID"].Visible = false;
                this.grdMain.Columns["ItemPropertyName01"].Visible = false;
                this.grdMain.Columns["DetailDescription"].Visible = false;

                #endregion
            }

            #endregion

            //柜门参数明细展示

            IncludeBOMDoorParm = criteria.IncludeBOMDoorParm;
            // ParmDescription follows IncludeBOMDoorParm, independently of the detail flag.
            if (IncludeBOMDoorParm)
            {
                #region 开启上游显示

                this.grdMain.Columns["ParmDescription"].Visible = true;

                #endregion

            }
            else
            {
                #region 隐藏明细行

                this.grdMain.Columns["ParmDescription"].Visible = false;

                #endregion
            }
        }

        /// <summary>
        /// Loads the product parameter view on the first call and caches it in dvXRefProduct, so
        /// later calls return it without a new request. The request passes 34900 and an empty
        /// string to WSSynCaller.GetOnePage, and ParseDBReturn then receives the returned status,
        /// error code and message.
        /// </summary>
        private DataView GetProductParmDic()
        {
            if (this.dvXRefProduct == null)
            {
                int iExec = 0;
                CYSAREX.Data.Contants.enDataProxyError dpError = default(CYSAREX.Data.Contants.enDataProxyError);
                string strExecInfo = "";
                this.dvXRefProduct = ZalveZa.Data.WSSynCaller.GetOnePage(false, 34900, "", ref iExec, ref dpError, ref strExecInfo);
                // A null result leaves the cache empty, so the next call requests the view again.
                ZalveZa.Helper.WinFunction.ParseDBReturn(iExec, dpError, strExecInfo);
            }
            return this.dvXRefProduct;
        }

        /// <summary>
        /// Lets the base build the columns first, then swaps column 0's cell template. Cells made
        /// from that template are RPCurrentAccountButtonCell instances, which the click and binding
        /// handlers cast DisplayRow cells to.
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            #region 将索引为0的那个列改为自定义的Button列
            grdMain.Columns[0].CellTemplate = new RPCurrentAccountButtonCell();
            #endregion
        }

        /// <summary>
        /// Shows or hides every item, batch, unit, quantity, price and amount column, in base and
        /// original currency alike, according to AmountVisible. BOMHeaderID is hidden whatever is
        /// passed.
        /// </summary>
        internal void SetAmountColumnsVisible(bool AmountVisible, bool OriginalAmountVisible)
        {
           this.grdMain.Columns["ItemNCode"].Visible = AmountVisible;
           this.grdMain.Columns["ItemNCodeName"].Visible = AmountVisible;
           this.grdMain.Columns["ItemBatch"].Visible = AmountVisible;
           this.grdMain.Columns["UOM"].Visible = AmountVisible;
           this.grdMain.Columns["Qty"].Visible = AmountVisible;
           this.grdMain.Columns["Price"].Visible = AmountVisible;
           this.grdMain.Columns["Price4Tax"].Visible = AmountVisible;
           this.grdMain.Columns["Amount"].Visible = AmountVisible;
           this.grdMain.Columns["Amount4Tax"].Visible = AmountVisible;
           this.grdMain.Columns["OriginalPrice"].Visible = AmountVisible;
           this.grdMain.Columns["OriginalPrice4Tax"].Visible = AmountVisible;
           this.grdMain.Columns["OriginalAmount"].Visible = AmountVisible;
           this.grdMain.Columns["OriginalAmount4Tax"].Visible = AmountVisible;

           this.grdMain.Columns["BOMHeaderID"].Visible = false;

        }

        /// <summary>
        /// Walks the result configuration's default view and changes the Visible field of each row
        /// whose FieldName, with trailing spaces trimmed, contains "Original" anywhere. The match
        /// is a case-sensitive substring test. Afterwards it accepts the changes so the table shows
        /// no pending edits.
        /// </summary>
        internal void ApplyRowVisibility(int v, bool isVisible)
        {
            // Going through DefaultView means any sort or filter set on it decides which
            // configuration rows are visited.
            DataView dv = (DataView)((DataTable)this.ResultConfigTable).DefaultView;
            DataRowView drv;
            for (int i = 0; i < dv.Count; i++)
            {

                drv = dv[i];
                if (drv["FieldName"].ToString().TrimEnd().Contains("Original"))
                {
                    drv["Visible"] = isVisible ? 0 : 1;
                }
            }

            ((DataTable)this.ResultConfigTable).AcceptChanges();
        }
    }
}
