/*
 * Drives the result grid of a fiscal-period closing page for stock and payments. After each query
 * binds the period rows, OnGridSetDataSource works out which periods are locked. It also adds
 * per-period counts of unapproved stock bills, stock bills with a zero-amount line and unapproved
 * payments. grdMain_CellFormatting turns those counts and each row's PeriodStatusIM/PeriodStatusST
 * values into button captions, read-only flags and colours. grdMain_CellButtonClick sends a press
 * either to a list dialog filtered to the period or to one of four server-side close/reopen calls,
 * and then re-runs the page query, which rebinds the grid and recomputes all derived state.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.Helper;
using ZalveZa.Data;
using ZalveZa.UIControl;
using System.Drawing;
using System.Globalization;
using System.Data;
using ZalveZa.PageCommon;
using CYSAREX.Data.Contants;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.IM.Adapter
{
    public partial class FDFiscalYear_Result : AdapterResultGrid
    {
        /// <summary>
        /// Hands the grid to the base result adapter; no state is set here, so dicContainedPeriod
        /// stays null until the first OnGridSetDataSource.
        /// </summary>
        public FDFiscalYear_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// Lock map keyed by FiscalPeriodID, rebuilt on every bind. A true value forces the
        /// period's buttons read-only and blanks its reopen captions. A missing key counts as
        /// unlocked, the same as false.
        /// </summary>
        private Dictionary<long, bool> dicContainedPeriod;

    #region 事件方法
        
        /// <summary>
        /// Dispatches a press on a button cell by the column's DataPropertyName. Columns whose name
        /// contains "Account" are the close/reopen actions; the other three open a list dialog of
        /// the period's outstanding bills. Header-row presses (row -1) and row-header presses
        /// (column -1) are ignored.
        /// </summary>
        private void grdMain_CellButtonClick(object sender, DataGridViewCellEventArgs m)
        {
            try
            {
                if (m.ColumnIndex >= 0)
                {
                    if (m.RowIndex < 0)
                        return;
                    string sCurrentColumnName = (string)grdMain.Columns[m.ColumnIndex].DataPropertyName;
                    // The four close/reopen columns share this branch so that the grid is
                    // requeried once any of them has run.
                    if (sCurrentColumnName.Contains("Account"))
                    {
                        if (sCurrentColumnName.Equals("BtnStockAccountQty"))
                        {
                            // Closing by quantity while the period still has stock bills with a
                            // zero-amount line asks for confirmation first. Any answer but Yes
                            // aborts before logging or calling the server. NoAmountBillCount is
                            // the column added in OnGridSetDataSource.
                            if (System.Convert.ToInt32(((DataRowView)grdMain.Rows[m.RowIndex].DataBoundItem)["NoAmountBillCount"]) > 0 &&
                                WinFunction.ShowConfirmMessage("当月存在没有金额的库存单，结账后将会影响库存价值准确性。是否继续？") != DialogResult.Yes)
                                return;
                            string strDateFrom = grdMain["DateFrom", m.RowIndex].Value.ToString();
                            string strDateTo = grdMain["DateTo", m.RowIndex].Value.ToString();
                            // Writes an operation log entry before the close; the row's dates are
                            // read only to be passed to it.
                            ZalveZa.PageCommon.CommonHelper.SysLog("仓库管理", "操作", "供应链_仓库管理_库存结账_数量结账中结账按钮",
                                                             string.Format("", strDateFrom, strDateTo));
                            // FiscalPeriodID is passed as text and converted back to an int inside
                            // the close method.
                            downLoadCheckStock(grdMain["FiscalPeriodID", m.RowIndex].Value.ToString());
                        }
                        else if (sCurrentColumnName.Equals("BtnStockUnAccountQty"))
                        {
                            string strDateFrom = grdMain["DateFrom", m.RowIndex].Value.ToString();
                            string strDateTo = grdMain["DateTo", m.RowIndex].Value.ToString();
                            ZalveZa.PageCommon.CommonHelper.SysLog("仓库管理", "操作", "供应链_仓库管理_库存结账_数量结账中反结账按钮",
                                                             string.Format("", strDateFrom, strDateTo));
                            downLoadUnCheckStock(grdMain["FiscalPeriodID", m.RowIndex].Value.ToString());
                        }
                        else if (sCurrentColumnName.Equals("BtnStockAccountAmount"))
                        {
                            // Amount-level close and reopen run without a confirmation prompt or a
                            // log entry.
                            downloadAccountType(grdMain["FiscalPeriodID", m.RowIndex].Value.ToString());
                        }
                        else if (sCurrentColumnName.Equals("BtnStockUnAccountAmount"))
                        {
                            downloadUnAccountType(grdMain["FiscalPeriodID", m.RowIndex].Value.ToString());
                        }
                        ((PresentationQuery)Presentation).PerformQuery();
                    }
                    else if (sCurrentColumnName.Equals("BtnStockUnApprove"))
                    {
                        string strDateFrom = grdMain["DateFrom", m.RowIndex].Value.ToString();
                        string strDateTo = grdMain["DateTo", m.RowIndex].Value.ToString();
                        // The list pages take an exclusive upper bound, so the period end is moved
                        // one day forward. A period ending on the 30th gives a LessThanDate of the
                        // 1st of the next month, so bills dated any time on the 30th still fall
                        // inside.
                        DateTime lastDate = Convert.ToDateTime(strDateTo);
                        lastDate = lastDate.AddDays(1);
                        string strDateAddOne = lastDate.ToString("yyyy-MM-dd");
                        // The count comes from the column filled in OnGridSetDataSource, so no
                        // server round trip is needed to decide whether to open the dialog.
                        int count = System.Convert.ToInt32(((DataRowView)grdMain.Rows[m.RowIndex].DataBoundItem)["UnApproveBillCount"]);
                        ZalveZa.PageCommon.CommonHelper.SysLog("仓库管理", "操作", "供应链_仓库管理_库存结账_未审核的库存单列表按钮",
                                                         string.Format("", strDateFrom, strDateAddOne));
                        // With nothing to list, only an information message is shown, yet the grid
                        // is still requeried below.
                        if (count <= 0)
                        {
                            WinFunction.ShowNormalMessage("该会计期间不存在未审核的库存单据！");
                        }
                        else
                        {
                            // Opens a modal list page. Parameters are passed as alternating
                            // name/value strings: business object, page title, a period-operation
                            // flag and the half-open date range.
                            RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams("38004",
                            "_BizObjID", Convert.ToString(430),
                            "_PageTitle", "未审核库存单据序时簿", "FiscalPeriodOperation",
                            "true", "DateFrom", strDateFrom, "LessThanDate",
                            strDateAddOne));
                        }
                        ((PresentationQuery)Presentation).PerformQuery();
                    }
                    else if (sCurrentColumnName.Equals("BtnNoAmount"))
                    {
                        string strDateFrom = grdMain["DateFrom", m.RowIndex].Value.ToString();
                        string strDateTo = grdMain["DateTo", m.RowIndex].Value.ToString();
                        // Same half-open range as the unapproved-bill list; the page additionally
                        // receives the pair NoAmountBill=1.
                        DateTime lastDate = Convert.ToDateTime(strDateTo);
                        lastDate = lastDate.AddDays(1);
                        string strDateAddOne = lastDate.ToString("yyyy-MM-dd");
                        int count = System.Convert.ToInt32(((DataRowView)grdMain.Rows[m.RowIndex].DataBoundItem)["NoAmountBillCount"]);
                        ZalveZa.PageCommon.CommonHelper.SysLog("仓库管理", "操作", "供应链_仓库管理_库存结账_无金额的库存单列表按钮",
                                                         string.Format("", strDateFrom, strDateAddOne));
                        if (count <= 0)
                        {
                            WinFunction.ShowNormalMessage("该会计期间不存在无金额的库存单据！");
                        }
                        else
                        {
                            RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams("38004",
                            "_BizObjID", Convert.ToString(11121),
                            "_PageTitle", "无金额的库存单据序时簿", "FiscalPeriodOperation",
                            "true", "DateFrom", strDateFrom, "LessThanDate",
                            strDateAddOne, "NoAmountBill", "1"));
                        }
                        ((PresentationQuery)Presentation).PerformQuery();
                    }
                    else if (sCurrentColumnName.Equals("BtnPaymentUnApprove"))
                    {
                        string strDateFrom = grdMain["DateFrom", m.RowIndex].Value.ToString();
                        string strDateTo = grdMain["DateTo", m.RowIndex].Value.ToString();
                        DateTime lastDate = Convert.ToDateTime(strDateTo);
                        lastDate = lastDate.AddDays(1);
                        string strDateAddOne = lastDate.ToString("yyyy-MM-dd");
                        // Unlike the two stock lists, the payment list writes no operation log
                        // entry. The page receives an approval status of 0 and a bill class value
                        // along with the range.
                        int count = System.Convert.ToInt32(((DataRowView)grdMain.Rows[m.RowIndex].DataBoundItem)["UnApprovePaymentCount"]);
                        if (count <= 0)
                        {
                            WinFunction.ShowNormalMessage("该会计期间不存在未审核的付款单据！");
                        }
                        else
                        {
                            RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams("38014",
                            "_BizObjID", Convert.ToString(899),
                            "STPeriodClose", "true", 
                            "DateFrom", strDateFrom, "LessThanDate",
                            strDateAddOne,"ApproveStatus","0","BDBillClassID","9"));
                        }
                        ((PresentationQuery)Presentation).PerformQuery();
                    }
                }
            }
            catch (Exception er)
            {
                // Any exception from the dispatch, including a failed conversion of a row value,
                // goes to the shared error handler instead of leaving the grid event.
                WinFunction.DealWithError(er);
            }
        }

        /// <summary>
        /// Sets captions, read-only state and colour of the button cells each time a cell is
        /// formatted. The buttons therefore follow the current row data without anything being
        /// stored per cell.
        /// </summary>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs m)
        {
            try
            {
                if (m.ColumnIndex >= 0)
                {
                    if (m.RowIndex < 0)
                        return;
                    string sCurrentColumnName = (string)grdMain.Columns[m.ColumnIndex].DataPropertyName;
                    // Cast with as, so a cell of another type yields null, and any member access
                    // on it ends in the catch below.
                    TSDataGridViewTextBoxCell cell = grdMain[m.ColumnIndex, m.RowIndex] as TSDataGridViewTextBoxCell;
                    if (sCurrentColumnName.Equals("BtnStockUnApprove"))
                    {
                        int ColValue = System.Convert.ToInt32(((DataRowView)grdMain.Rows[m.RowIndex].DataBoundItem)["UnApproveBillCount"]);
                        // Count buttons show the bare number from the count columns added in
                        // OnGridSetDataSource; for example, 3 unapproved bills gives the caption
                        // 3.
                        cell.CellButtonText = ColValue.ToString() + "";
                    }
                    else if (sCurrentColumnName.Equals("BtnStockNoAmount"))
                    {
                        int NoAmountBillCount = System.Convert.ToInt32(((DataRowView)grdMain.Rows[m.RowIndex].DataBoundItem)["NoAmountBillCount"]);
                        cell.CellButtonText = NoAmountBillCount.ToString() + "";
                    }
                    else if (sCurrentColumnName.Equals("BtnNoAmount"))
                    {
                        int NoAmountBillCount = System.Convert.ToInt32(((DataRowView)grdMain.Rows[m.RowIndex].DataBoundItem)["NoAmountBillCount"]);
                        cell.CellButtonText = NoAmountBillCount.ToString() + "";
                    }
                    else if (sCurrentColumnName.Equals("BtnPaymentUnApprove"))
                    {
                        int ColValue =System.Convert.ToInt32(((DataRowView)grdMain.Rows[m.RowIndex].DataBoundItem)["UnApprovePaymentCount"]);
                        cell.CellButtonText = ColValue.ToString() + "";
                    }
                    else if (sCurrentColumnName.Contains("Account"))
                    {
                        // Only the values 0 and 2 are tested below; any other status value falls
                        // through to the next test.
                        long FiscalPeriodIDTemp = Convert.ToInt64(grdMain["FiscalPeriodID", m.RowIndex].Value);
                        int PeriodStatusIM = Convert.ToInt16(grdMain["PeriodStatusIM", m.RowIndex].Value);
                        int PeriodStatusST = Convert.ToInt16(grdMain["PeriodStatusST", m.RowIndex].Value);

                        bool accountQtyReadOnly = false;
                        bool unAccountQtyReadOnly = false;
                        bool accountAmountReadOnly = false;
                        bool unAccountAmountReadOnly = false;
                        // Read-only table by status, checked in order. IM 0 leaves only quantity
                        // close usable. IM 2 leaves quantity reopen and amount close usable.
                        // Otherwise ST 0 acts like IM 2, and ST 2 leaves only amount reopen. If no
                        // case matches, all four flags keep their false defaults and every button
                        // is usable; for example, IM 1 with ST 1.
                        if (PeriodStatusIM == 0)
                        {
                            accountQtyReadOnly = false;
                            unAccountQtyReadOnly = true;
                            accountAmountReadOnly = true;
                            unAccountAmountReadOnly = true;
                        }
                        else if (PeriodStatusIM == 2)
                        {
                            accountQtyReadOnly = true;
                            unAccountQtyReadOnly = false;
                            accountAmountReadOnly = false;
                            unAccountAmountReadOnly = true;
                        }
                        else if (PeriodStatusST == 0)
                        {
                            accountQtyReadOnly = true;
                            unAccountQtyReadOnly = false;
                            accountAmountReadOnly = false;
                            unAccountAmountReadOnly = true;
                        }
                        else if (PeriodStatusST == 2)
                        {
                            accountQtyReadOnly = true;
                            unAccountQtyReadOnly = true;
                            accountAmountReadOnly = true;
                            unAccountAmountReadOnly = false;
                        }

                        // The lookup tolerates periods absent from the map. Locking is applied
                        // last, so it overrides the status table above.
                        bool isLocked = dicContainedPeriod.ContainsKey(FiscalPeriodIDTemp) && dicContainedPeriod[FiscalPeriodIDTemp];

                        if (sCurrentColumnName.Equals("BtnStockAccountQty"))
                        {
                            cell.ReadOnly = accountQtyReadOnly;
                            // Both close captions and both reopen captions depend on
                            // PeriodStatusIM alone, even on the amount columns.
                            cell.CellButtonText = (PeriodStatusIM==2 ? "已结账" : "可结账");
                        }
                        else if (sCurrentColumnName.Equals("BtnStockUnAccountQty"))
                        {
                            cell.ReadOnly = unAccountQtyReadOnly;
                            cell.CellButtonText = (PeriodStatusIM == 2 ? "可反结账" : "不可反结账");
                            // A locked period shows no caption on its reopen button.
                            if (isLocked)
                                cell.CellButtonText = "";
                        }
                        else if (sCurrentColumnName.Equals("BtnStockAccountAmount"))
                        {
                            cell.ReadOnly = accountAmountReadOnly;
                            cell.CellButtonText = (PeriodStatusIM==2 ? "已结账" : "可结账");
                        }
                        else if (sCurrentColumnName.Equals("BtnStockUnAccountAmount"))
                        {
                            cell.ReadOnly = unAccountAmountReadOnly;
                            cell.CellButtonText = (PeriodStatusIM == 2 ? "可反结账" : "不可反结账");
                            if (isLocked)
                                cell.CellButtonText = "";
                        }
                        if (isLocked)
                            cell.ReadOnly = true;
                    }

                    // Quantity buttons are drawn red while usable and black once read-only; amount
                    // buttons keep their default colour.
                    if (sCurrentColumnName.Equals("BtnStockAccountQty") || sCurrentColumnName.Equals("BtnStockUnAccountQty"))
                    {
                        var cellStyle = cell.Style;
                        cellStyle.ForeColor = cell.ReadOnly ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                    }
                }
            }
            catch (Exception er)
            {
                // Formatting failures are reported through the same handler as button presses.
                WinFunction.DealWithError(er);
            }
        }

    #endregion

    #region 方法
        /// <summary>
        /// Exposes the grid's bound view; the cast throws if the grid is bound to anything other
        /// than a DataView.
        /// </summary>
        internal DataView ResultDataView
        {
            get { return (DataView)grdMain.DataSource; }
        }

        /// <summary>
        /// Runs on every bind. After the base class binds the results, it rebuilds the lock map
        /// from the full period list and adds three count columns to dvResult's table. Each count
        /// uses one server query spanning the first row's DateFrom to the last row's DateTo, then
        /// per-row RowFilter calls on that local result, so the rows are expected in ascending date
        /// order.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

            dicContainedPeriod = new Dictionary<long, bool>();
            // The period list comes from a predefined view query with an empty argument; its row
            // order defines "previous" and "next" below.
            DataView dvPeriod = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1020100, "");
            for (int i = 0, count = dvPeriod.Count; i < count; i++)
            {
                DataRowView drvPeriod = dvPeriod[i];
                long fiscalPeriodID = Convert.ToInt64(drvPeriod["FiscalPeriodID"]);
                int periodStatusIM = Convert.ToInt16(drvPeriod["PeriodStatusIM"]);
                int periodStatusST = Convert.ToInt16(drvPeriod["PeriodStatusST"]);
                // The first period starts locked unless either of its statuses is 0.
                if (i == 0)
                {
                    if (periodStatusIM == 0 || periodStatusST == 0)
                        dicContainedPeriod.Add(fiscalPeriodID, false);
                    else
                        dicContainedPeriod.Add(fiscalPeriodID, true);
                }

                // Neighbours default to 2, so the first row never has an open predecessor. The
                // last row always counts as having a closed successor, which always marks the last
                // period locked.
                int previousStatusIM = 2;
                int nextStatusIM = 2;
                if (i >= 1)
                    previousStatusIM = Convert.ToInt16(dvPeriod[i - 1]["PeriodStatusIM"]);
                if (i < dvPeriod.Count - 1)
                    nextStatusIM = Convert.ToInt16(dvPeriod[i + 1]["PeriodStatusIM"]);

                // A period right after one whose IM status is 0 is locked. This runs only for
                // i>=1, so it never meets the entry made for row 0.
                if (previousStatusIM == 0)
                    dicContainedPeriod.Add(fiscalPeriodID, true);
                // A period followed by one with IM status 2 is locked, overriding a false set for
                // row 0. Example with IM statuses 2,2,0 and nonzero ST: row 0 is true. Row 1 gets
                // no entry (previous 2, next 0) and stays unlocked. Row 2 is true as the last row.
                if (nextStatusIM == 2)
                {
                    if (dicContainedPeriod.ContainsKey(fiscalPeriodID))
                        dicContainedPeriod[fiscalPeriodID] = true;
                    else
                        dicContainedPeriod.Add(fiscalPeriodID, true);
                }
            }

            string strDateFrom = "";
            string strDateTo = "";
            DateTime lastDate;

            // Count columns are added to the underlying table only when missing, so rebinding the
            // same table reuses them and overwrites the values.
            if (!dvResult.Table.Columns.Contains("UnApproveBillCount"))
                dvResult.Table.Columns.Add("UnApproveBillCount", typeof(int));
            if (dvResult.Count > 0)
            {
                // One query covers the whole result range instead of one query per period.
                strDateFrom = dvResult[0]["DateFrom"].ToString();
                strDateTo = dvResult[dvResult.Count - 1]["DateTo"].ToString();
                DataView dvUnApproveBill = new DataView(getUnApproveBill(strDateFrom, strDateTo));
                foreach (DataRowView drv in dvResult)
                {
                    strDateFrom = drv["DateFrom"].ToString();
                    strDateTo = drv["DateTo"].ToString();
                    // Each row is counted over the half-open range from DateFrom to DateTo plus
                    // one day. This is the same bound the list dialogs receive, so a button's
                    // number and its list cover the same days.
                    lastDate = Convert.ToDateTime(strDateTo);
                    lastDate = lastDate.AddDays(1);
                    strDateTo = lastDate.ToString("yyyy-MM-dd");
                    // Reassigning RowFilter on the same view re-filters the single fetched table
                    // for each row.
                    dvUnApproveBill.RowFilter = "BillDate>='" + strDateFrom + "' and BillDate<'" + strDateTo + "'";
                    // The value is written into the bound row itself; CellFormatting and
                    // CellButtonClick read it back from there.
                    drv["UnApproveBillCount"] = dvUnApproveBill.Count;
                }
            }

            // Same pattern for stock bills that have a zero-amount line.
            if (!dvResult.Table.Columns.Contains("NoAmountBillCount"))
                dvResult.Table.Columns.Add("NoAmountBillCount", typeof(int));
            if (dvResult.Count > 0)
            {
                strDateFrom = dvResult[0]["DateFrom"].ToString();
                strDateTo = dvResult[dvResult.Count - 1]["DateTo"].ToString();
                DataView dvNoAmountBill = new DataView(getNoAmountBill(strDateFrom, strDateTo));
                foreach (DataRowView drv in dvResult)
                {
                    strDateFrom = drv["DateFrom"].ToString();
                    strDateTo = drv["DateTo"].ToString();
                    lastDate = Convert.ToDateTime(strDateTo);
                    lastDate = lastDate.AddDays(1);
                    strDateTo = lastDate.ToString("yyyy-MM-dd");
                    dvNoAmountBill.RowFilter = "BillDate>='" + strDateFrom + "' and BillDate<'" + strDateTo + "'";
                    drv["NoAmountBillCount"] = dvNoAmountBill.Count;
                }
            }

            // Same pattern again for unapproved payment bills.
            if (!dvResult.Table.Columns.Contains("UnApprovePaymentCount"))
                dvResult.Table.Columns.Add("UnApprovePaymentCount", typeof(int));
            if (dvResult.Count > 0)
            {
                strDateFrom = dvResult[0]["DateFrom"].ToString();
                strDateTo = dvResult[dvResult.Count - 1]["DateTo"].ToString();
                DataView dvUnApprovePayment = new DataView(getUnApprovePayment(strDateFrom, strDateTo));
                foreach (DataRowView drv in dvResult)
                {
                    strDateFrom = drv["DateFrom"].ToString();
                    strDateTo = drv["DateTo"].ToString();
                    lastDate = Convert.ToDateTime(strDateTo);
                    lastDate = lastDate.AddDays(1);
                    strDateTo = lastDate.ToString("yyyy-MM-dd");
                    dvUnApprovePayment.RowFilter = "BillDate>='" + strDateFrom + "' and BillDate<'" + strDateTo + "'";
                    drv["UnApprovePaymentCount"] = dvUnApprovePayment.Count;
                }
            }
        }

        /// <summary>
        /// A height of 0 keeps the current height, and isUp doubles as the grid-wide read-only
        /// switch.
        /// </summary>
        internal void ShowGridPanelUp(bool isUp, int iSetUpHeight)
        {
            grdMain.BringToFront();
            if ( iSetUpHeight != 0)
                grdMain.Height = iSetUpHeight;

            grdMain.ReadOnly = isUp;
        }

        /// <summary>
        /// Normalises a date string to an invariant yyyy-MM-ddTHH:mm:ss form for the SQL literals
        /// below; unparseable input returns an empty string.
        /// </summary>
        private static string ToSqlDate(string value)
        {
            DateTime date;
            if (!DateTime.TryParse(value, out date))
                return "";
            return date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Fetches date and class of unapproved, non-cancelled stock bills of the listed bill
        /// classes in the range. The caller passes the raw last DateTo; it is pushed one day
        /// forward here and compared with &lt;, so bills on the last day are included.
        /// </summary>
        private DataTable getUnApproveBill(string dateStart, string dateEnd)
        {
            dateEnd = Convert.ToDateTime(dateEnd).AddDays(1).ToString("yyyy-MM-dd");
            int iError = 0;enDataProxyError pError = enDataProxyError.None;string strErr = "";
            int iErrCode = 0;
            DataView dv = WSSynCaller.DirectQuery(
                @" 
select  h.BillDate, h.BDBillClassID
from    dbo.IMStockBillHeader h 
where   h.ApproveStatus = 0 and h.IsCanceled=0 and h.BDBillClassID in (101,102,103,104,109,121,122,123,129,223) and
        h.BillDate >= '" + ToSqlDate(dateStart) + "' and h.BillDate<'" + dateEnd + "'", "",
                ref iError, ref pError, ref strErr, ref iErrCode);
            // The call's error outputs are handed to ParseDBReturn before dv.Table is read.
            WinFunction.ParseDBReturn(iError, pError, strErr);
            return dv.Table;
        }

        /// <summary>
        /// Same range handling as getUnApproveBill. A bill qualifies when at least one of its
        /// detail lines has TotalAmount 0. Only header rows are returned, so each bill counts once
        /// however many such lines it has.
        /// </summary>
        private DataTable getNoAmountBill(string dateStart, string dateEnd)
        {
            dateEnd = Convert.ToDateTime(dateEnd).AddDays(1).ToString("yyyy-MM-dd");
            int iError = 0;enDataProxyError pError = enDataProxyError.None;string strErr = "";
            int iErrCode = 0;
            DataView dv = WSSynCaller.DirectQuery(
                @" 
select  h.BillDate, h.BDBillClassID
from    dbo.IMStockBillHeader h
where   h.IsCanceled = 0 and h.BDBillClassID in (101,102,103,104,109,121,122,123,129,223) and  
        exists (select d.StockBillNo from dbo.IMStockBillDetail d where d.StockBillNo = h.StockBillNo and d.TotalAmount = 0) 
        and BillDate >= '" + ToSqlDate(dateStart) + "' and BillDate<'" + dateEnd + "'", "",
                ref iError, ref pError, ref strErr, ref iErrCode);
            WinFunction.ParseDBReturn(iError, pError, strErr);
            return dv.Table;
        }

        /// <summary>
        /// Returns unapproved, non-cancelled payment headers in the range. The bill class condition
        /// sits inside an SQL comment, so payments of every class are counted.
        /// </summary>
        private DataTable getUnApprovePayment(string dateStart, string dateEnd)
        {
            dateEnd = Convert.ToDateTime(dateEnd).AddDays(1).ToString("yyyy-MM-dd");
            int iError = 0;enDataProxyError pError = enDataProxyError.None;string strErr = "";
            int iErrCode = 0;
            DataView dv = WSSynCaller.DirectQuery(@" 
select  b.BillDate
from    dbo.RPPaymentHeader b
where   b.ApproveStatus = 0 and b.IsCanceled=0 and --b.BDBillClassID in (9) and
        b.BillDate >= '" + ToSqlDate(dateStart) + "' and b.BillDate<'" + dateEnd + "'", "",
                ref iError, ref pError, ref strErr, ref iErrCode);
            WinFunction.ParseDBReturn(iError, pError, strErr);
            return dv.Table;
        }

        #region "结账反结账"
        /// <summary>
        /// Closes a period by quantity through a numbered server operation. The input table is
        /// named IN and has a single row, and FiscalPeriodID is its only value set; the other
        /// columns go out as DBNull.
        /// </summary>
        private void downLoadCheckStock(string strID)
        {
            DataTable dt = new DataTable("IN");
            dt.Columns.Add("SessionID", typeof(long));
            dt.Columns.Add("LoginName", typeof(string));
            dt.Columns.Add("LockerID", typeof(long));
            dt.Columns.Add("FiscalPeriodID", typeof(int));
            dt.Columns.Add("FiscalPeriodID_new", typeof(int));
            dt.Columns.Add("FiscalPeriod_new", typeof(int));
            dt.Columns.Add("FiscalYear_new", typeof(int));

            DataRow dr = dt.NewRow();
            dr["FiscalPeriodID"] = Convert.ToInt32(strID);
            dt.Rows.Add(dr);
            // AcceptChanges marks the single row as unchanged before the table is sent.
            dt.AcceptChanges();

            DataView dv = null;
            DataSet ds = null;
            int iError = 0;
            enDataProxyError pError = enDataProxyError.None;
            string strErr = "";
            int iErrCode = 0;
            WSSynCaller.Execute(32104, dt, "", ref dv, ref ds,
                ref iError, ref pError, ref strErr, ref iErrCode);
            WinFunction.ParseDBReturn(iError, pError, strErr);

            // Any nonzero code or any error text stops before the success message and requery, and
            // the error text is shown instead.
            if (iError != 0 || pError != enDataProxyError.None || strErr != "")
            {
                WinFunction.ShowErrorMessage(strErr);
                return;
            }
            // On success the page query runs here; the click handler also requeries after this
            // method returns.
            WinFunction.ShowNormalMessage("结账操作成功！");
            ((PresentationQuery)Presentation).PerformQuery();
        }

        /// <summary>
        /// Reopens a quantity close. It matches downLoadCheckStock except for the operation number
        /// and the success text.
        /// </summary>
        private void downLoadUnCheckStock(string strID)
        {
            DataTable dt = new DataTable("IN");
            dt.Columns.Add("SessionID", typeof(long));
            dt.Columns.Add("LoginName", typeof(string));
            dt.Columns.Add("LockerID", typeof(long));
            dt.Columns.Add("FiscalPeriodID", typeof(int));
            dt.Columns.Add("FiscalPeriodID_new", typeof(int));
            dt.Columns.Add("FiscalPeriod_new", typeof(int));
            dt.Columns.Add("FiscalYear_new", typeof(int));

            DataRow dr = dt.NewRow();
            dr["FiscalPeriodID"] = Convert.ToInt32(strID);
            dt.Rows.Add(dr);
            dt.AcceptChanges();

            DataView dv = null;
            DataSet ds = null;
            int iError = 0;
            enDataProxyError pError = enDataProxyError.None;
            string strErr = "";
            int iErrCode = 0;
            WSSynCaller.Execute(32105, dt, "", ref dv, ref ds,
                ref iError, ref pError, ref strErr, ref iErrCode);
            WinFunction.ParseDBReturn(iError, pError, strErr);

            if (iError != 0 || pError != enDataProxyError.None || strErr != "")
            {
                WinFunction.ShowErrorMessage(strErr);
                return;
            }
            WinFunction.ShowNormalMessage("反结账操作成功！");
            ((PresentationQuery)Presentation).PerformQuery();
        }

        /// <summary>
        /// Amount close: the input table carries only the session, login, locker and period
        /// columns, with just FiscalPeriodID set.
        /// </summary>
        private void downloadAccountType(string strID)
        {
            DataTable dt = new DataTable("IN");
            dt.Columns.Add("SessionID", typeof(long));
            dt.Columns.Add("LoginName", typeof(string));
            dt.Columns.Add("LockerID", typeof(long));
            dt.Columns.Add("FiscalPeriodID", typeof(int));

            DataRow dr = dt.NewRow();
            dr["FiscalPeriodID"] = Convert.ToInt32(strID);
            dt.Rows.Add(dr);
            dt.AcceptChanges();

            DataView dv = null;
            DataSet ds = null;
            int iError = 0;
            enDataProxyError pError = enDataProxyError.None;
            string strErr = "";
            int iErrCode = 0;
            WSSynCaller.Execute(71001, dt, "", ref dv, ref ds,
                ref iError, ref pError, ref strErr, ref iErrCode);
            WinFunction.ParseDBReturn(iError, pError, strErr);

            if (iError != 0 || pError != enDataProxyError.None || strErr != "")
            {
                WinFunction.ShowErrorMessage(strErr);
                return;
            }
            WinFunction.ShowNormalMessage("结账操作成功！");
            ((PresentationQuery)Presentation).PerformQuery();
        }

        /// <summary>
        /// Amount reopen, mirroring downloadAccountType with its own operation number and success
        /// text.
        /// </summary>
        private void downloadUnAccountType(string strID)
        {
            DataTable dt = new DataTable("IN");
            dt.Columns.Add("SessionID", typeof(long));
            dt.Columns.Add("LoginName", typeof(string));
            dt.Columns.Add("LockerID", typeof(long));
            dt.Columns.Add("FiscalPeriodID", typeof(int));

            DataRow dr = dt.NewRow();
            dr["FiscalPeriodID"] = Convert.ToInt32(strID);
            dt.Rows.Add(dr);
            dt.AcceptChanges();

            DataView dv = null;
            DataSet ds = null;
            int iError = 0;
            enDataProxyError pError = enDataProxyError.None;
            string strErr = "";
            int iErrCode = 0;
            WSSynCaller.Execute(71002, dt, "", ref dv, ref ds,
                ref iError, ref pError, ref strErr, ref iErrCode);
            WinFunction.ParseDBReturn(iError, pError, strErr);

            if (iError != 0 || pError != enDataProxyError.None || strErr != "")
            {
                WinFunction.ShowErrorMessage(strErr);
                return;
            }
            WinFunction.ShowNormalMessage("反结账操作成功！");
            ((PresentationQuery)Presentation).PerformQuery();
        }
        #endregion
    #endregion

    }
}
