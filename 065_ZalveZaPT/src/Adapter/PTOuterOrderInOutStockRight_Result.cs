/*
 * Validates and prices edits in a result grid of stock-in detail rows, where the user enters the
 * current received, discarded and wanting piece counts. CellBeginEdit snapshots the bound row into
 * pendingRowValues. When CellValueChanged rejects an edit, it uses that snapshot to roll the row
 * back through SetRowValue; when it accepts one, it passes the new value out through DoSetChange.
 * Change handling stays off until RefreshRows has run, because cellEventsEnabled starts false and
 * only RefreshRows sets it true. RefreshRows either rebinds the grid or copies dictionary rows
 * into it by detail ID. FillDetailRow merges a row into this page's own table by detail ID,
 * updating, removing or inserting it in InputSeq order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.PageCommon.Adapter;

namespace ZalveZa.PT.Adapter
{
    /// <summary>
    /// PTOuterOrderInOutStockRight_Result
    /// </summary>
    public partial class PTOuterOrderInOutStockRight_Result : ItemAttribQueryPage_Result
    {
        
        #region 字段
        /// <summary>
        /// 单元格事件是否启用标记
        /// </summary>
        private bool cellEventsEnabled = false;
        /// <summary>
        /// 编辑前行的值
        /// </summary>
        private object[] pendingRowValues = null;
        #endregion
        #region Common
        #region ConterEvent
        /// <summary>
        /// 单元格值变化
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Events raised while RefreshRows rebinds or copies rows are ignored, and so is every
            // event before RefreshRows first finishes.
            if (!cellEventsEnabled) return;
            try
            {
                #region PreProccess
                // The handler detaches itself so that writing the price cell or restoring the row
                // below does not re-enter this method. The finally block reattaches it on every
                // exit, including the early returns.
                grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                // Header cells report negative indexes. Returning here still runs the finally
                // block, so the handler is wired again.
                if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
                //字段名
                string columnName = ((DataGridViewColumn)grdMain.Columns[e.ColumnIndex]).DataPropertyName.TrimEnd();
                // Both flags start false and are passed by ref, so each stays false unless
                // GetConfigValue assigns it. Only the piece-count flag is consulted below.
                bool allowOverQty = false;
                ZalveZa.AppConfig.Settings.GetConfigValue("PTOuterInAllowOverQty", ref allowOverQty);
                bool allowOverSndQty = false;
                ZalveZa.AppConfig.Settings.GetConfigValue("PTOuterInAllowOverSndQty", ref allowOverSndQty);
                //需入库支数
                decimal stockInOrderQty = (grdMain["SndStockInOrderQty", e.RowIndex].Value == System.DBNull.Value ? 0 : Convert.ToDecimal(grdMain["SndStockInOrderQty", e.RowIndex].Value));
                //收料支数
                decimal receiveQty = (grdMain["SndReceiveQty", e.RowIndex].Value == System.DBNull.Value ? 0 : Convert.ToDecimal(grdMain["SndReceiveQty", e.RowIndex].Value));
                //报废支数
                decimal discardQty = (grdMain["SndDiscardQty", e.RowIndex].Value == System.DBNull.Value ? 0 : Convert.ToDecimal(grdMain["SndDiscardQty", e.RowIndex].Value));
                //欠料支数
                decimal wantingQty = (grdMain["SndWantingQty", e.RowIndex].Value == System.DBNull.Value ? 0 : Convert.ToDecimal(grdMain["SndWantingQty", e.RowIndex].Value));
                //本次收料支数
                decimal currentReceiveQty = (grdMain["CurrentSndReceiveQty", e.RowIndex].Value == System.DBNull.Value ? 0 : Convert.ToDecimal(grdMain["CurrentSndReceiveQty", e.RowIndex].Value));
                //本次报废支数
                decimal currentDiscardQty = (grdMain["CurrentSndDiscardQty", e.RowIndex].Value == System.DBNull.Value ? 0 : Convert.ToDecimal(grdMain["CurrentSndDiscardQty", e.RowIndex].Value));
                //本次欠料支数
                decimal currentWantingQty = (grdMain["CurrentSndWantingQty", e.RowIndex].Value == System.DBNull.Value ? 0 : Convert.ToDecimal(grdMain["CurrentSndWantingQty", e.RowIndex].Value));
                //外发加工数量
                decimal outerReceiveQty = (grdMain["CurrentReceiveQty", e.RowIndex].Value == System.DBNull.Value ? 0 : Convert.ToDecimal(grdMain["CurrentReceiveQty", e.RowIndex].Value));
                //明细ID
                long detailId = (grdMain["OuterOrdeInStockDetailID", e.RowIndex].Value == System.DBNull.Value ? 0 : Convert.ToInt64(grdMain["OuterOrdeInStockDetailID", e.RowIndex].Value));
                //获取当前改变列所在行
                DataGridViewRow gridRow = (DataGridViewRow)grdMain.Rows[e.RowIndex];
                #endregion PreProccess

                // Each editable column has its own branch, and each branch returns, so at most one
                // runs per event. The value read for the edited column is already the new one.
                // Example: an order of 100 pieces with 60 already received and 30 entered now
                // leaves 10 and passes. Entering 50 instead would leave -10 and be rejected unless
                // over-quantity is allowed.
                if (columnName == "CurrentSndReceiveQty")
                {

                    //验证
                    if (!allowOverSndQty && ((stockInOrderQty - currentDiscardQty - currentReceiveQty - currentWantingQty - receiveQty - discardQty - wantingQty) < 0))
                    {
                        if (columnName == "CurrentSndReceiveQty")
                        {
                            WinFunction.ShowNormalMessage("所输的本次收料支数与本次报废支数、本次欠料支数及收料支数、报废支数、欠料支数之和不能大于需入库支数，请重新输入！");
                        }
                        // Puts back the whole bound row from the CellBeginEdit snapshot, undoing
                        // the rejected value. The handler is detached here, so the restore
                        // triggers no second validation.
                        SetRowValue(gridRow, pendingRowValues);
                        return;
                    }
                    // The price lookup takes a one-row table named IN. It describes the supplier,
                    // the stock-in item and its six attributes, the quantity and the bill date.
                    // The price, sheet number and formula columns are declared but left unset.
                    DataTable priceTable = new System.Data.DataTable("IN");
                    //会话ID
                    priceTable.Columns.Add("SessionID", typeof(long));
                    //委外供应商ID
                    priceTable.Columns.Add("SupplierNCodeID", typeof(long));
                    //入库加工品项ID
                    priceTable.Columns.Add("ItemNCodeID", typeof(long));
                    //入库加工属性一
                    priceTable.Columns.Add("ItemAttrib1", typeof(decimal));
                    //入库加工属性二
                    priceTable.Columns.Add("ItemAttrib2", typeof(decimal));
                    //入库加工属性三
                    priceTable.Columns.Add("ItemAttrib3", typeof(decimal));
                    //入库加工属性四
                    priceTable.Columns.Add("ItemAttrib4", typeof(string));
                    //入库加工属性五
                    priceTable.Columns.Add("ItemAttrib5", typeof(string));
                    //入库加工属性六
                    priceTable.Columns.Add("ItemAttrib6", typeof(string));
                    //数量
                    priceTable.Columns.Add("Quantity", typeof(decimal));
                    //单价
                    priceTable.Columns.Add("RealQuotePrice", typeof(decimal));
                    //加工单价表单号
                    priceTable.Columns.Add("OuterPriceSheetNo", typeof(long));
                    //金额取价公式
                    priceTable.Columns.Add("OuterAmountFormula", typeof(string));
                    //计价公式
                    priceTable.Columns.Add("OuterPriceFormula", typeof(string));
                    //入库加工品项码
                    priceTable.Columns.Add("ItemNCode", typeof(string));
                    //入库日期
                    priceTable.Columns.Add("BillDate", typeof(DateTime));
                    //创建行
                    System.Data.DataRow priceRow = priceTable.NewRow();
                    priceRow["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
                    priceRow["SupplierNCodeID"] = Convert.ToInt64(grdMain["SupplierNCodeID", e.RowIndex].Value);
                    // A null or blank item ID is sent as 0 instead of failing conversion.
                    priceRow["ItemNCodeID"] = Convert.ToInt64(grdMain["StockInItemNCodeID", e.RowIndex].Value == null || grdMain["StockInItemNCodeID", e.RowIndex].Value.ToString().TrimEnd() == "" ? "0" : grdMain["StockInItemNCodeID", e.RowIndex].Value.ToString().TrimEnd());
                    // Attributes one to three fall back to 0 when DBNull or blank. Attributes four
                    // to six are sent as trimmed text.
                    priceRow["ItemAttrib1"] = Convert.ToDecimal(grdMain["StockInItemAttrib1", e.RowIndex].Value == System.DBNull.Value || grdMain["StockInItemAttrib1", e.RowIndex].Value.ToString().TrimEnd() == "" ? "0" : grdMain["StockInItemAttrib1", e.RowIndex].Value.ToString().TrimEnd());
                    priceRow["ItemAttrib2"] = Convert.ToDecimal(grdMain["StockInItemAttrib2", e.RowIndex].Value == System.DBNull.Value || grdMain["StockInItemAttrib2", e.RowIndex].Value.ToString().TrimEnd() == "" ? "0" : grdMain["StockInItemAttrib2", e.RowIndex].Value.ToString().TrimEnd());
                    priceRow["ItemAttrib3"] = Convert.ToDecimal(grdMain["StockInItemAttrib3", e.RowIndex].Value == System.DBNull.Value || grdMain["StockInItemAttrib3", e.RowIndex].Value.ToString().TrimEnd() == "" ? "0" : grdMain["StockInItemAttrib3", e.RowIndex].Value.ToString().TrimEnd());
                    priceRow["ItemAttrib4"] = grdMain["StockInItemAttrib4", e.RowIndex].Value.ToString().TrimEnd();
                    priceRow["ItemAttrib5"] = grdMain["StockInItemAttrib5", e.RowIndex].Value.ToString().TrimEnd();
                    priceRow["ItemAttrib6"] = grdMain["StockInItemAttrib6", e.RowIndex].Value.ToString().TrimEnd();
                    // Quantity comes from the CurrentReceiveQty column, not from the piece count
                    // just edited.
                    priceRow["Quantity"] = outerReceiveQty;
                    priceRow["ItemNCode"] = grdMain["StockInItemNCode", e.RowIndex].Value.ToString().TrimEnd();
                    // Round-tripping through the short date string drops the time of day, so
                    // BillDate is today at midnight.
                    priceRow["BillDate"] = Convert.ToDateTime(DateTime.Now.ToShortDateString());//date默认系统时间
                    priceTable.Rows.Add(priceRow);
                    // Business object ID handed to the remote call that computes the price.
                    Int32 priceBizObjId = 283403;
                    string priceInfo = "";
                    // A failed or unpriced lookup returns 0. Any message it produced is shown, but
                    // the price cell is still set to the returned value.
                    decimal price = GetRealQuotePrice(priceTable, priceBizObjId, out priceInfo);
                    if (priceInfo != "")
                    {
                        WinFunction.ShowNormalMessage(priceInfo);
                    }
                    //设置单价
                    grdMain["StockInMachiningPrice", e.RowIndex].Value = price;
                    //同步所有信息到查询结果集DataRow中
                    DoSetChange(detailId, columnName, grdMain[columnName, e.RowIndex].Value, (DataRow)(gridRow.DataBoundItem as DataRowView).Row);
                    return;
                }


                // The discard branch applies the same sum limit as the received branch but needs
                // no price lookup.
                if (columnName == "CurrentSndDiscardQty")
                {

                    //验证
                    if (!allowOverSndQty && ((stockInOrderQty - currentReceiveQty - currentDiscardQty - currentWantingQty - receiveQty - discardQty - wantingQty) < 0))
                    {
                        if (columnName == "CurrentSndDiscardQty")
                        {
                            WinFunction.ShowNormalMessage("所输的本次报废支数与本次收料支数、本次欠料支数及收料支数、报废支数、欠料支数之和不能大于需入库支数，请重新输入！");
                        }
                        SetRowValue(gridRow, pendingRowValues);
                        return;
                    }

                    //同步所有信息到查询结果集DataRow中
                    DoSetChange(detailId, columnName, grdMain[columnName, e.RowIndex].Value, (DataRow)(gridRow.DataBoundItem as DataRowView).Row);
                    return;
                }

                // For the wanting count, the limit applies when over-quantity is not allowed. It
                // also always applies when the page parameter IsWanting is 1, so in that mode the
                // setting cannot lift it.
                if (columnName == "CurrentSndWantingQty")
                {

                    //验证
                    if (((stockInOrderQty - currentWantingQty - currentDiscardQty - currentReceiveQty - receiveQty - discardQty - wantingQty) < 0) && (!allowOverSndQty || (this.PageParms.ContainsKey("IsWanting") && this.PageParms["IsWanting"] == "1")))
                    {
                        // Outside IsWanting mode, the message lists every current count. In
                        // IsWanting mode, a shorter message naming only the earlier received,
                        // discarded and wanting counts is shown.
                        if (!this.PageParms.ContainsKey("IsWanting") || this.PageParms["IsWanting"] != "1")
                        {
                            if (!allowOverSndQty)
                            {
                                WinFunction.ShowNormalMessage("所输的本次欠料支数与本次收料支数、本次报废支数及收料支数、报废支数、欠料支数之和不能大于需入库支数，请重新输入！");
                            }
                        }
                        else
                        {
                            WinFunction.ShowNormalMessage("所输的本次欠料支数与收料支数、报废支数、欠料支数之和不能大于需入库支数，请重新输入！");
                        }
                        SetRowValue(gridRow, pendingRowValues);
                        return;
                    }

                    //同步所有信息到查询结果集DataRow中
                    DoSetChange(detailId, columnName, grdMain[columnName, e.RowIndex].Value, (DataRow)(gridRow.DataBoundItem as DataRowView).Row);
                    return;
                }
            }
            catch (System.Exception ex)
            {
                // Errors are reported through WinFunction.DealWithError rather than escaping the
                // grid event.
                WinFunction.DealWithError(ex);
            }
            finally
            {
                #region PostProccess
                // Runs on every path, so each early return above still leaves the grid wired for
                // the next change.
                grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                #endregion PostProccess
            }
        }
        /// <summary>
        /// 单元格编辑前
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewRow gridRow = null;
            try
            {
                // Header columns are ignored. A negative row index with a valid column falls
                // through without cancelling.
                if (e.ColumnIndex < 0) return;

                if ((e.RowIndex >= 0))
                {
                    // Only rows carrying a detail ID can be edited. For any other row the edit is
                    // cancelled and the snapshot is cleared.
                    if (grdMain["OuterOrdeInStockDetailID", e.RowIndex].Value != null && (grdMain["OuterOrdeInStockDetailID", e.RowIndex].Value.ToString().TrimEnd() != ""))
                    {
                        //获取当前改变列所在行
                        gridRow = (DataGridViewRow)grdMain.Rows[e.RowIndex];
                        // ItemArray returns the row's values as a fresh array, taken before the
                        // edit so that CellValueChanged can restore them.
                        this.pendingRowValues = (object[])((gridRow.DataBoundItem as DataRowView).Row).ItemArray;
                    }
                    else
                    {
                        this.pendingRowValues = null;
                        e.Cancel = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 单元格色彩
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            string columnName = null;
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    columnName = ((DataGridViewColumn)(grdMain.Columns[e.ColumnIndex])).DataPropertyName.TrimEnd();
                    // Highlights editable count columns in light yellow, depending on BizObjID.
                    // For 2848 and 2987 all three current count columns are highlighted, for 2849
                    // only the wanting count, and for any other value none.
                    if ((this.BizObjID == 2848) || (this.BizObjID == 2987))
                    {
                        if (columnName == "CurrentSndReceiveQty" || columnName == "CurrentSndDiscardQty" || columnName == "CurrentSndWantingQty")
                        {
                            e.CellStyle.BackColor = Color.LightYellow;
                        }
                    }
                    else if (this.BizObjID == 2849)
                    {
                        if (columnName == "CurrentSndWantingQty")
                        {
                            e.CellStyle.BackColor = Color.LightYellow;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion ConterEvent
        #region Function
        /// <summary>
        /// 查询加工单价表金额取价公式、计价公式带出单价。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private decimal GetRealQuotePrice(DataTable dt, int bizobjid, out string strinfo)
        {
            int resultcode = 0;
            CYSAREX.Data.Contants.enDataProxyError returncode = 0;
            string returndescribe = "";
            int returnrowaffected = 0;
            System.Data.DataView dv = null;
            System.Data.DataSet ds = null;
            DataRow dr = null;
            int count = 0;
            strinfo = "";

            // Sends the parameter table to the given business object. Status comes back through
            // the ref arguments, and any result rows come back in ds.
            ZalveZa.Data.WSSynCaller.Execute_ByUIBase(0, 0, "", false, bizobjid, dt, 0, "", ref dv, ref ds, ref resultcode, ref returncode, ref returndescribe, ref returnrowaffected);
            // Turns the return codes into a user message in strinfo, which the caller shows when
            // it is not empty.
            ZalveZa.Helper.WinFunction.ParseDBReturn(resultcode, returncode, returndescribe, returnrowaffected, ref strinfo, out count);
            // A nonzero result code, a nonzero business return code or a non-empty description
            // each make the price 0.
            if (resultcode != 0)
                return 0;
            //业务错误
            if (returncode != 0)
                return 0;
            if (returndescribe != "")
                return 0;
            if (ds != null && ds.Tables.Count > 0)
            {
                // The price is read from the @RealQuotePrice column of the first row of the first
                // table. DBNull or blank text gives 0.
                dr = ds.Tables[0].Rows[0];
                if (dr["@RealQuotePrice"] != System.DBNull.Value && dr["@RealQuotePrice"].ToString().TrimEnd() != "")
                {
                    return System.Convert.ToDecimal(dr["@RealQuotePrice"]);
                }
                return 0;
            }
            return 0;
        }
        /// <summary>
        /// 输出弹出窗体的Grid查询数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RefreshRows(bool isAutoUpdate, DataView dataView, Dictionary<long, DataRow> dgatarows)
        {
            //状态标记
            cellEventsEnabled = false;
            try
            {
                // In auto-update mode the grid is cleared and then bound to the given view,
                // replacing its rows wholesale.
                if (isAutoUpdate)
                {
                    this.grdMain.DataSource = null;
                    this.grdMain.DataSource = dataView;
                }
                else
                {
                    // Otherwise rows are updated in place. Each grid row whose detail ID is a key
                    // with a non-null value in the dictionary gets that row's values copied into
                    // its bound DataRow. Rows with ID 0 or with no entry are left as they are.
                    if (dgatarows != null && dgatarows.Count > 0)
                    {
                        foreach (DataGridViewRow row in grdMain.Rows)
                        {
                            long outorderinstockdetailid = row.Cells["OuterOrdeInStockDetailID"].Value == System.DBNull.Value ? 0 : Convert.ToInt64(row.Cells["OuterOrdeInStockDetailID"].Value);
                            if (outorderinstockdetailid != 0 && dgatarows.ContainsKey(outorderinstockdetailid))
                            {
                                if (dgatarows[outorderinstockdetailid] != null)
                                    ((row.DataBoundItem as DataRowView).Row.ItemArray) = dgatarows[outorderinstockdetailid].ItemArray;
                            }
                        }
                    }
                }
            }
            finally
            {
                // Handling is switched back on even if rebinding throws. This is the only place
                // the flag becomes true.
                cellEventsEnabled = true;
            }
        }
        /// <summary>
        /// 单元格发生错误时恢复之前的值
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetRowValue(DataGridViewRow row, object[] objpare)
        {
            ((row.DataBoundItem as DataRowView).Row.ItemArray) = objpare;
        }
        /// <summary>
        /// 改变弹出窗体中选中某一行中当对应字段的值
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DoSetChange(long outorderinstockdetailid, string columnname, object value, DataRow row)
        {           
            // Hands the accepted change to SetChangeMethod when one is assigned. Without it, the
            // change stays only in this grid's bound row.
            if (SetChangeMethod != null)
            {
                SetChangeMethod(outorderinstockdetailid, columnname, value, row);
            }
        }
        /// <summary>
        /// 强制单元格结束编辑
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void CommitGridEdit()
        {
            // Ending the edit commits any pending cell value. That raises CellValueChanged, so
            // validation and pricing run before the caller reads the data.
            this.grdMain.EndEdit();
        }
        /// <summary>
        /// 以当前数据集的结构重新加载空的数据集
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ReloadDataSource()
        {
            // Clone copies the table's columns but none of its rows, so the grid is rebound to an
            // empty view with the current structure.
            DataView dv = null;
            //获取空结构数据集
            dv = ((DataTable)(this.ReadDataSource().Table)).Clone().DefaultView;
            //清空弹出窗体的数据集
            this.grdMain.DataSource = null;
            //设置为弹出窗体的数据集
            this.grdMain.DataSource = dv;
        }
        /// <summary>
        /// 将弹出窗体中的行同步到当前数据集
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void FillDetailRow(System.Data.DataRow row)
        {
            // Merges one incoming row into this page's table by OuterOrdeInStockDetailID. A
            // missing Z_Select counts as not selected.
            DataTable dt = (System.Data.DataTable)(this.ReadDataSource().Table);
            //明细ID
            long detailId = (row["OuterOrdeInStockDetailID"] != System.DBNull.Value ? Convert.ToInt64(row["OuterOrdeInStockDetailID"]) : 0);
            //是否选中
            bool selected = Convert.ToBoolean(row["Z_Select"] != System.DBNull.Value ? row["Z_Select"] : (object)0);
            //录入序号
            int inputSeq = (row["InputSeq"] != System.DBNull.Value ? Convert.ToInt32(row["InputSeq"]) : 0);
            //插入位置
            int insertIndex = 0;
            //是否未找到匹配行
            bool notFound = true;
            // The loop does two jobs. It finds the row with the same detail ID, and it sets
            // insertIndex to one past the last row whose InputSeq is below the incoming one. Rows
            // with detail ID 0 are skipped for both.
            int rowCount = dt.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                System.Data.DataRow datasourceRow = (System.Data.DataRow)(dt.Rows[i]);
                long outorderinstockdetailid = (datasourceRow["OuterOrdeInStockDetailID"] != System.DBNull.Value ? Convert.ToInt64(datasourceRow["OuterOrdeInStockDetailID"]) : 0);
                if (outorderinstockdetailid == 0) continue;
                int seq = (datasourceRow["InputSeq"] != System.DBNull.Value ? Convert.ToInt32(datasourceRow["InputSeq"]) : 0);
                #region  按照明细ID覆盖或移除行
                // A matching row is updated with the sequence and both current received quantities
                // when the incoming row is selected. When it is not selected, the matching row is
                // removed and the table's changes are accepted. Either way the search stops.
                if (outorderinstockdetailid == detailId)
                {
                    notFound = false;
                    if (selected)
                    {
                        datasourceRow["InputSeq"] = row["InputSeq"];
                        datasourceRow["CurrentSndReceiveQty"] = row["CurrentSndReceiveQty"];
                        datasourceRow["CurrentReceiveQty"] = row["CurrentReceiveQty"];
                    }
                    else
                    {
                        //移除原来的行
                        dt.Rows.Remove(datasourceRow);
                        //提交到数据集
                        dt.AcceptChanges();
                    }
                    break;
                }
                #endregion
                // Example: existing InputSeq values 1, 3 and 5 with an incoming 4 set insertIndex
                // to 1, then 2. The third row leaves it at 2, so a new row lands between 3 and 5.
                if (seq < inputSeq)
                {
                    insertIndex = i + 1;
                    if (i + 1 == rowCount) break;
                }
            }
            // A selected row with no match is added as a new row. Only columns present in both
            // tables are copied; the rest keep their defaults.
            if (notFound && selected)
            {
                System.Data.DataRow datasourceRow = (System.Data.DataRow)(dt.NewRow());
                //新增行时同步列
                foreach (DataColumn column in dt.Columns)
                {
                    if (row.Table.Columns.Contains(column.ColumnName))
                    {
                        datasourceRow[column.ColumnName] = row[column.ColumnName];
                    }
                }
                //插入指定位置
                dt.Rows.InsertAt(datasourceRow, insertIndex);
            }
        }  
        #endregion Function
        #endregion
    }
}
