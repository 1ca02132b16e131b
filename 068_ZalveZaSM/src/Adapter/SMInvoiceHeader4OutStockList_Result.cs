/*
 * Drives a paged result grid of invoice out-stock detail rows, and pairs it with a customer list
 * view filter and an in-memory table of serial-number (SN) selections for each detail row. When a
 * page arrives, OnGridSetDataSource passes the result table to the list view and reads from it
 * whether edits are allowed. It then gathers the rows' out-stock header numbers and calls
 * ReloadSNCode, which queries the SN codes for those headers and rebuilds one selection row per
 * OutStockDetailID in mDVSNSelect. Cell formatting reads that table to show each row's selected SN
 * count on its ButtonAction cell, and clicking that cell opens a popup bound to the matching
 * selection row. ReloadSNCode expects mDVSNSelect to already hold a table with OutStockDetailID,
 * SelectSNQty, lstSelect, lstAdd and lstDelete columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;

using CYSAREX.Data;
using CYSAREX.Data.Contants;
using CYSAREX.Data.Helper;

using ZalveZa;
using ZalveZa.Constants;
using ZalveZa.Data;
using ZalveZa.Styles;
using ZalveZa.Config;
using ZalveZa.ExceptionHandling;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using ZalveZa.SM.Presentation;
using ZalveZa.SM.Controls;
using ZalveZa.SM.SNForm;

using ZalveZa.SM.Controls.CustomerListViewModel;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// Invoice
    /// </summary>
    public partial class SMInvoiceHeader4OutStockList_Result
        : AdapterResultGrid
    {
        /// <summary>
        /// Passes the grid to the base adapter; no other state is set up here.
        /// </summary>
        public SMInvoiceHeader4OutStockList_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        #region <<查询的条件>>
        /// <summary>
        /// 查询的条件
        /// </summary>
        private string mCustomerListViewCriteria = "";
        #endregion

        #region <<筛选过滤>>

        #region public DataView DVSNSelect
        /// <summary>
        /// 筛选过滤
        /// </summary>
        public DataView DVSNSelect
        {
            // ReloadSNCode leaves this view's RowFilter set to the last detail row it handled, so
            // readers should look rows up through Table.Select, as the grid handlers here do.
            get { return mDVSNSelect; }
        }
        #endregion

        /// <summary>
        /// 筛选过滤
        /// </summary>
        private DataView mDVSNSelect = null;
        #endregion

        #region <<后台判断-允许修改>>

        #region internal bool CanUpdate
        /// <summary>
        /// 后台判断-允许修改
        /// </summary>
        internal bool CanUpdate
        {
            // Reset on every data load from the list view's IsAllBill flag, so a value set through
            // this property lasts only until the next page arrives; grdMain_CellFormatting reads
            // it to grey cells and lock Z_Select.
            get { return mCanUpdate; }
            set { mCanUpdate = value; }
        }
        #endregion

        /// <summary>
        /// 后台判断-允许修改
        /// </summary>
        private bool mCanUpdate = true;

        #endregion

        #region <<编号对应明细>>

        #region internal Dictionary<Int64, Dictionary<string, decimal>> OutStockDetailQty
        /// <summary>
        /// 编号对应明细
        /// </summary>
        internal Dictionary<Int64, Dictionary<string, decimal>> OutStockDetailQty
        {
            // Maps an OutStockDetailID to that row's seven out-stock quantities keyed by column
            // name, filled by SetInvoice_SelectForSNSeledted; the setter accepts null, which that
            // method replaces with a new dictionary before use.
            get { return mOutStockDetailID; }
            set { mOutStockDetailID = value; }
        }
        #endregion

        /// <summary>
        /// 编号对应明细
        /// </summary>
        private Dictionary<Int64, Dictionary<string, decimal>> mOutStockDetailID = new Dictionary<Int64, Dictionary<string, decimal>>();

        #endregion


        #region public string CustomerListViewCriteria {get;set;}
        /// <summary>
        /// 查询的条件
        /// </summary>
        public string CustomerListViewCriteria
        {
            get
            {
                // An empty stored value means no pending criteria, so the list view's live filter
                // string is returned; a non-empty value set by the criteria event takes precedence
                // until it is cleared again.
                if (mCustomerListViewCriteria == "")
                    return mCustomerListView.CriterialFilterString;
                else
                    return mCustomerListViewCriteria;
            }
            set
            {
                this.mCustomerListViewCriteria = value;
            }
        }
        #endregion

        #region <<UUEvent1.CirterialChanged>>
        /// <summary>
        /// UUEvent1.CirterialChanged
        /// </summary>
        private void UUEvent1_CirterialChanged(object sender, CirterialArgs e)
        {
            try
            {
                // Stored before the query starts, so that while the query runs this property
                // returns the event's filter instead of the list view's own filter string.
                this.CustomerListViewCriteria = e.CirterialFilterString;

                //提交定位
                ((SMInvoiceHeader4OutStockList_Query)this.Presentation).PerformQuery();

                // After the query the stored criteria is cleared, so later reads follow the list
                // view's current filter again.
                this.CustomerListViewCriteria = "";
            }
            catch (Exception ero)
            {
                // Errors are reported rather than rethrown; if PerformQuery throws, the reset
                // above is skipped and the stored criteria keeps overriding the list view's
                // filter.
                WinFunction.DealWithError(ero);
            }
        }
        #endregion

        #region <<SMInvoiceOutStcokHeader.LoadItemFinish>>
        /// <summary>
        /// LoadItemFinish
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // Runs the base handling of the new page before the list view and the SN state are
            // refreshed from it.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            
            //设置查询条件
            mCustomerListView.CustomerInfo = dvResult.Table;
            // The list view is rebuilt from this page's result table, and its IsAllBill state,
            // read next, decides whether the grid may be edited.
            mCustomerListView.BuildListView();

            //设置是否允许修改
            this.mCanUpdate = !mCustomerListView.IsAllBill;

            // Comma-joined list of non-blank header numbers; for example, rows holding 1001,
            // blank, 1002, 1001 give "1001,1002,1001", with duplicates kept as they are.
            string strOutStockHeaderNo = "";
            // With no rows, ReloadSNCode is not called and the SN selection table keeps its
            // contents from the previous load.
            if (grdMain.Rows.Count > 0)
            {
                #region <<显示在线修改SN单号>>
                // Each row's ButtonAction cell starts read-only; grdMain_CellValueChanged and
                // grdMain_CellFormatting later unlock it for rows whose Z_Select box is ticked.
                for (int i = 0, loopTo = this.grdMain.DataSource.Count; i < loopTo; i++)
                {
                    // The as-cast yields null when the cell is not a TSDataGridViewTextBoxCell,
                    // and the null check then skips it.
                    DataGridViewCell dgvCell = this.grdMain["ButtonAction", i] as TSDataGridViewTextBoxCell;
                    if (dgvCell != null)
                    {
                        //不让修改
                        dgvCell.ReadOnly = true;
                    }
                    
                    // Both DBNull and whitespace-only header values are left out of the list.
                    if (this.grdMain["OutStockHeaderNo", i].Value != DBNull.Value && this.grdMain["OutStockHeaderNo", i].Value.ToString().Trim() !="")
                    {
                        // A separator is added only after the first entry, so the list never
                        // starts or ends with a comma.
                        if (strOutStockHeaderNo != "")
                        {
                            strOutStockHeaderNo += ",";
                        }
                        strOutStockHeaderNo += this.grdMain["OutStockHeaderNo", i].Value.ToString().Trim();
                    }
                }
                //重新绑定SN编号
                ReloadSNCode(strOutStockHeaderNo);
                #endregion

            }
        }
        #endregion

        #region <<加载和更新SN单号>>

        #region public void ReloadSNCode(string strOutStockHeaderNo)
        /// <summary>
        /// 加载和更新SN单号
        /// </summary>
        public void ReloadSNCode(string strOutStockHeaderNo)
        {
            // Clearing first means every selection row is rebuilt from the query result, so any
            // lstAdd or lstDelete entries collected since the last load are dropped.
            DataView dv = null;

            //之间刷新
            this.mDVSNSelect.Table.Clear();
            // When no header number parses, this returns an empty table with the same columns, so
            // the Select calls below still work.
            dv = ReloadSNDataView(strOutStockHeaderNo);

            // Iterates the data source's table rows rather than the grid rows, so each detail row
            // in the table gets a selection entry.
            foreach (DataRow row in this.grdMain.DataSource.Table.Rows)//重新初始化批量删除，批量添加,以及设置SN单号
            {
                // Rows without a detail id, whether DBNull or empty text, get no selection entry;
                // cell formatting and the click handler also stop on such rows.
                if (row["OutStockDetailID"] == DBNull.Value)
                {
                    continue;
                }
                if (row["OutStockDetailID"].ToString() == "")
                {
                    continue;
                }

                // Convert.ToInt64 throws on non-numeric text, and neither this method nor
                // OnGridSetDataSource catches it.
                long lOutStockDetailID = Convert.ToInt64(row["OutStockDetailID"]);
                List<string> lstSNCode = new List<string>();
                // The filter is built from a long, e.g. " OutStockDetailID =42", so no quoting is
                // needed.
                DataRow[] dataRows = dv.Table.Select(" OutStockDetailID =" + lOutStockDetailID);
                foreach (DataRow drSNCode in dataRows)
                {
                    // Duplicate codes for one detail collapse while keeping first-seen order; for
                    // example, A, B, A gives [A, B] and a SelectSNQty of 2.
                    if (!lstSNCode.Contains(drSNCode["SNCode"].ToString()))
                    {
                        lstSNCode.Add(drSNCode["SNCode"].ToString());
                    }
                }

                // Narrows the view to this detail only to test whether an entry already exists;
                // the filter stays set after the loop ends.
                this.mDVSNSelect.RowFilter = " OutStockDetailID =" + lOutStockDetailID;
                // A count of zero means this detail has not been seen since the clear above.
                if (this.mDVSNSelect.Count <= 0)
                {
                    //新建一行
                    DataRow drSelect = this.mDVSNSelect.Table.NewRow();
                    //明细编号
                    drSelect["OutStockDetailID"] = lOutStockDetailID;
                    //已经点击的值
                    drSelect["SelectSNQty"] = lstSNCode.Count;
                    //再添加已经点击过的
                    drSelect["lstSelect"] = lstSNCode;
                    //定位最使用初始化
                    drSelect["lstAdd"] = new List<string>();
                    //先删除已经点击过的
                    drSelect["lstDelete"] = new List<string>();
                    this.mDVSNSelect.Table.Rows.Add(drSelect);
                    // Marks the new row unchanged, so the table's row states do not report it as
                    // added.
                    this.mDVSNSelect.Table.AcceptChanges();
                }
                else
                {
                    // Reached only when the same OutStockDetailID appears on more than one
                    // data-source row; the entry is overwritten with fresh lists, and without an
                    // AcceptChanges here the row is left modified.
                    DataRow drSelect = this.mDVSNSelect[0].Row;
                    drSelect["lstSelect"] = lstSNCode;
                    drSelect["SelectSNQty"] = lstSNCode.Count;
                    drSelect["lstAdd"] = new List<string>();
                    drSelect["lstDelete"] = new List<string>();
                }
            }
        }
        #endregion

        #region private DataView ReloadSNDataView(string strOutStockHeaderNo)
        /// <summary>
        /// Returns SN code and OutStockDetailID pairs for the comma-separated header numbers, using
        /// a direct call whose return value, error code and text pass through
        /// WinFunction.ParseDBReturn.
        /// </summary>
        private DataView ReloadSNDataView(string strOutStockHeaderNo)
        {
            // These four locals are filled through ref by the direct call below.
            int ReturnValue = 0;
            enDataProxyError ErrorCode = default(enDataProxyError);
            string ErrorText = "";
            int TimeCost = 0;

            //只接受数字编号
            List<string> lstHeaderNo = new List<string>();
            // Null input is treated as empty; each piece is trimmed and kept as text only if it
            // parses as a long, so "1001, x ,1002" yields ["1001","1002"] and leading zeros
            // survive.
            foreach (string strNo in (strOutStockHeaderNo ?? "").Split(','))
            {
                long lHeaderNo;
                if (long.TryParse(strNo.Trim(), out lHeaderNo))
                {
                    lstHeaderNo.Add(strNo.Trim());
                }
            }

            // With no valid number, no call is made and an empty table with the same two columns
            // is returned, so callers need no null check.
            if (lstHeaderNo.Count == 0)
            {
                DataTable dtEmpty = new DataTable();
                dtEmpty.Columns.Add("SNCode", typeof(string));
                dtEmpty.Columns.Add("OutStockDetailID", typeof(long));
                return new DataView(dtEmpty);
            }

            #region <<调用WebServer>>
            // Joins SN records through the detail-SN link to the detail table, returning one row
            // per linked SN for each detail of the listed headers; repeated codes are merged later
            // by ReloadSNCode.
            string strCall = @"
select SNCode,dsn.OutStockDetailID
from dbo.IMSN sn
inner join dbo.SMInvoiceOutStockDetailSN dsn on
    dsn.SNID = sn.SNID
inner join dbo.SMInvoiceOutStockDetail d on
    d.OutStockDetailID = dsn.OutStockDetailID
where d.OutStockHeaderNo in ({0})
";
            // The numeric list fills {0}, e.g. "1001,1002" gives "in (1001,1002)".
            strCall = string.Format(strCall, string.Join(",", lstHeaderNo.ToArray()));

            DataView dvCopySpec = ZalveZa.Data.WSSynCaller.DirectCall(strCall, "", ref ReturnValue, ref ErrorCode, ref ErrorText, ref TimeCost);
            // The call's status values are handed to WinFunction.ParseDBReturn before the view is
            // returned.
            WinFunction.ParseDBReturn(ReturnValue, ErrorCode, ErrorText);
            #endregion
            return dvCopySpec;
        }
        #endregion

        #endregion

        #region ----Others----

        #region private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        /// <summary>
        /// 与上一行出库单号相同时不允许编辑
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Edits are cancelled when a row has the same header number as the row directly above
            // it, so only the first row of each consecutive run is editable: with headers 5, 5, 6,
            // row 1 is blocked while rows 0 and 2 are allowed. Non-adjacent repeats such as 5, 6,
            // 5 are all editable.
            long lHeaderNo = 0;
            long lPrevHeaderNo = 0;
            int iPrevRow = 0;
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }

                // DBNull counts as 0, so two adjacent rows without a header also block the second
                // one.
                if (this.grdMain["OutStockHeaderNo", e.RowIndex].Value != DBNull.Value)
                {
                    // Non-numeric text throws here; the catch reports it, and the edit goes ahead
                    // because Cancel was never set.
                    lHeaderNo = Convert.ToInt64(this.grdMain["OutStockHeaderNo", e.RowIndex].Value);
                }
                else
                {
                    lHeaderNo = 0;
                }

                // Row 0 has no row above it and is never blocked.
                if (e.RowIndex > 0)
                {
                    iPrevRow = e.RowIndex - 1;
                    if (this.grdMain["OutStockHeaderNo", iPrevRow].Value != DBNull.Value)
                    {
                        lPrevHeaderNo = Convert.ToInt64(this.grdMain["OutStockHeaderNo", iPrevRow].Value);
                    }
                    else
                    {
                        lPrevHeaderNo = 0;
                    }

                    if (lHeaderNo == lPrevHeaderNo)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ero)
            {
                WinFunction.DealWithError(ero);
            }
        }
        #endregion

        #region private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        /// <summary>
        /// grdMain_CellValueChanged
        /// </summary>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The handler unsubscribes itself so that any value change raised while it runs
                // does not re-enter it; the finally block re-subscribes even after an early return
                // or an error.
                this.grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                // Runs before the index check, so it runs for every value-change event, including
                // those with a negative row or column index.
                this.ReadDataSource();

                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }

                string strColumnName = grdMain.Columns[e.ColumnIndex].Name;
                // Ticking Z_Select unlocks the row's ButtonAction cell and unticking locks it;
                // InvalidateRow repaints the row so CellFormatting reapplies the back colour for
                // editable cells.
                if (strColumnName == "Z_Select")
                {
                    // Unlike CellFormatting, DBNull is not mapped to false here; the conversion
                    // throws and the catch reports it.
                    bool bSelect = Convert.ToBoolean(this.grdMain["Z_Select", e.RowIndex].Value);
                    int iRow = e.RowIndex;
                    TSDataGridViewTextBoxCell dgvCell = this.grdMain["ButtonAction", iRow] as TSDataGridViewTextBoxCell;
                    // If the cast gave null, the resulting exception is caught and reported.
                    dgvCell.ReadOnly = !bSelect;
                    this.grdMain.InvalidateRow(iRow);
                }
            }
            catch (Exception ero)
            {
                WinFunction.DealWithError(ero);
            }
            finally
            {
                this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
            }
        }
        #endregion

        #region private void grdMain_CurrentCellChanged(object sender, EventArgs e)
        /// <summary>
        /// grdMain_CurrentCellChanged
        /// </summary>
        private void grdMain_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                DataGridViewCell dgvCell = this.grdMain.CurrentCell;
            }
            catch (Exception ero)
            {
                WinFunction.DealWithError(ero);
            }
        }
        #endregion

        #region private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        /// <summary>
        /// grdMain_CellFormatting
        /// </summary>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            string strTag="";
            long l = 0;
            int i = 0;
            DataRow[] dataRows = new DataRow[0];
            DataRow djs = null;
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }

                strTag = grdMain.Columns[e.ColumnIndex].Name.TrimEnd();

                #region <<只读控制>>
                // When edits are blocked, each cell's text is drawn grey, and Z_Select cells are
                // set read-only one by one as each is formatted, not for the whole column at once.
                if (mCanUpdate == false)
                {
                    //只能查看，不能修改的时候
                    DataGridViewCellStyle newStyle = new DataGridViewCellStyle();
                    newStyle.ForeColor = Color.Gray;
                    e.CellStyle.ApplyStyle(newStyle);

                    if (strTag == "Z_Select")
                    {
                        this.grdMain[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                    }
                }

                // Any cell still editable after that check gets the subtotal back colour;
                // ApplyStyle copies only properties that were set, so only BackColor changes here.
                if (this.grdMain[e.ColumnIndex, e.RowIndex].ReadOnly == false)
                {
                    DataGridViewCellStyle newStyle = new DataGridViewCellStyle();
                    newStyle.BackColor = Styles.Sheet.ColorGridSubTotal;
                    e.CellStyle.ApplyStyle(newStyle);
                }
                #endregion

                #region <<初始化数据>>
                // Rows without a detail id stop before the ButtonAction caption is set, so no
                // count is shown for them.
                if (this.grdMain["OutStockDetailID", e.RowIndex].Value == System.DBNull.Value
                    || this.grdMain["OutStockDetailID", e.RowIndex].Value.ToString().Trim() == "")
                {
                    //批量时避免显示了
                    return;
                }
                // Non-empty but non-numeric text throws here and is reported by the catch.
                l = Convert.ToInt64(this.grdMain["OutStockDetailID", e.RowIndex].Value);
                #endregion

                #region <<初始化用户的选择>>
                // Uses Table.Select instead of the view, so the RowFilter that ReloadSNCode leaves
                // behind cannot hide entries.
                if (strTag == "ButtonAction")
                {
                    //定位
                    dataRows = this.mDVSNSelect.Table.Select(" OutStockDetailID =" + l);
                    if (dataRows.Length == 0)
                    {
                        return;
                    }

                    djs = dataRows[0];
                    // SelectSNQty becomes the button caption; an entry whose lstSelect is [A, B]
                    // shows "2".
                    i = Convert.ToInt32(djs["SelectSNQty"]);

                    TSDataGridViewTextBoxCell dgvData = this.grdMain["ButtonAction", e.RowIndex] as TSDataGridViewTextBoxCell;
                    // A DBNull tick box is replaced by 0, and Convert.ToBoolean(0) gives false, so
                    // the cell stays read-only.
                    bool b = Convert.ToBoolean(this.grdMain["Z_Select", e.RowIndex].Value == DBNull.Value ? 0 : this.grdMain["Z_Select", e.RowIndex].Value);
                    dgvData.CellButtonText = i.ToString();
                    dgvData.ReadOnly = !b;
                }
                #endregion
            }
            catch (Exception ero)
            {
                WinFunction.DealWithError(ero);
            }
        }
        #endregion

        #region private void grdMain_CellContentClick(object sender, DataGridViewCellEventArgs e)
        /// <summary>
        /// grdMain_CellContentClick
        /// </summary>
        private void grdMain_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            string strMsg;
            long L0 = 0;
            List<string> lst = null;
            DataGridViewRow dgvr = null;
            DataGridViewCell dgvCell = null;
            TSPopupContainer pc = null;
            SNOutStockListPlanNew frmSN = null;
            DataRow[] dataRows = null;
            DataRow dataRow = null;
            Point pLocation = new Point(0, 0);
            Rectangle rectAttach;

            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }

                // Matches on the column's DataPropertyName rather than its Name, unlike the other
                // handlers.
                strMsg = grdMain.Columns[e.ColumnIndex].DataPropertyName;

                // A DBNull detail id becomes 0, and the check below returns early for it, as it
                // does for negative ids.
                if (this.grdMain["OutStockDetailID", e.RowIndex].Value != DBNull.Value)
                {
                    L0 = Convert.ToInt64(this.grdMain["OutStockDetailID", e.RowIndex].Value);
                }
                else
                {
                    L0 = 0;
                }

                if (this.grdMain["InvoiceDetailID", e.RowIndex].Value != DBNull.Value)
                {
                    Convert.ToInt64(this.grdMain["InvoiceDetailID", e.RowIndex].Value);
                }

                if (L0 <= 0)
                {
                    return;
                }

                if (!strMsg.Equals("ButtonAction"))
                {
                    return;
                }

                dgvr = grdMain.Rows[e.RowIndex];
                // The row's Tag holds a List<string>, created and attached on the first click so
                // that later clicks reuse it; if Tag holds another type, the as-cast gives null.
                if (dgvr.Tag != null)
                {
                    lst = dgvr.Tag as List<string>;
                }
                else
                {
                    lst = new List<string>();
                    dgvr.Tag = lst;
                }

                dgvCell = this.grdMain[e.ColumnIndex, e.RowIndex];

                // The popup is built only when the App_SNManager permission is on and a selection
                // entry exists for this detail; otherwise pc stays null and nothing is shown.
                if (AppShop.ApplicationPermission.App_SNManager)
                {
                    dataRows = this.mDVSNSelect.Table.Select(" OutStockDetailID =" + L0);
                    if (dataRows.Length == 0)
                    {
                        return;
                    }
                    dataRow = dataRows[0];

                    // Converts the grid's Location, which is in its parent's coordinates, to a
                    // screen point.
                    pLocation = grdMain.Parent.PointToScreen(new Point(grdMain.Location.X, grdMain.Location.Y));
                    // The form receives the selection DataRow object itself, so whatever it writes
                    // to that row is what CellFormatting later reads as SelectSNQty.
                    frmSN = new SNOutStockListPlanNew((TSDataGridViewTextBoxCell)dgvCell, dgvr, dataRow);
                    pc = new TSPopupContainer(this.grdMain, frmSN);
                    // Gives the form a reference to its popup container.
                    frmSN.mPopup = pc;
                }

                // The popup's top-left corner sits at the right edge of the clicked cell, level
                // with its top: with the grid at screen (100,200) and the cell at (300,40,80,22),
                // it opens at (480,240).
                rectAttach = grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);

                if (pc != null)
                {
                    pc.Show(new Point(pLocation.X + rectAttach.X + rectAttach.Width, pLocation.Y + rectAttach.Y));
                }
            }
            catch (Exception ero)
            {
                WinFunction.DealWithError(ero);
            }
        }
        #endregion

        #region private void SetInvoice_SelectForSNSeledted(DataGridViewRow dgvr, ref int iQty)
        /// <summary>
        /// Reads the row's seven out-stock quantity columns, treating DBNull as 0, stores them
        /// under their column names in OutStockDetailQty keyed by the row's OutStockDetailID, and
        /// returns their sum through iQty.
        /// </summary>
        private void SetInvoice_SelectForSNSeledted(DataGridViewRow dgvr, ref int iQty)
        {
            Dictionary<string, decimal> temp = null;
            Int64 iOutStockDetailID = 0;

            decimal decOutStcokFrame = 0;
            decimal decOutStcokFan = 0;
            decimal decOutStcokGlass = 0;
            decimal decOutStcokBoard = 0;
            decimal decOutStcokWaist = 0;
            decimal decOutStcokFitting = 0;
            decimal decOutStcokOther = 0;

            // Needed because the OutStockDetailQty setter accepts null.
            if (mOutStockDetailID == null)
            {
                mOutStockDetailID = new Dictionary<long, Dictionary<string, decimal>>();
            }

            // A new dictionary on each call means the stored entry is replaced, never merged with
            // an earlier one.
            temp = new Dictionary<string, decimal>();

            #region <<初始化变量>>
            // A DBNull id becomes key 0, so all rows without an id share that key and the last
            // write wins.
            if (dgvr.Cells["OutStockDetailID"].Value != DBNull.Value)
            {
                iOutStockDetailID = Convert.ToInt64(dgvr.Cells["OutStockDetailID"].Value);
            }
            else
            {
                iOutStockDetailID = 0;
            }

            if (dgvr.Cells["OutStcokFrame"].Value != DBNull.Value)
            {
                decOutStcokFrame = Convert.ToDecimal(dgvr.Cells["OutStcokFrame"].Value);
            }
            else
            {
                decOutStcokFrame = decimal.Zero;
            }

            if (dgvr.Cells["OutStcokFan"].Value != DBNull.Value)
            {
                decOutStcokFan = Convert.ToDecimal(dgvr.Cells["OutStcokFan"].Value);
            }
            else
            {
                decOutStcokFan = decimal.Zero;
            }

            if (dgvr.Cells["OutStcokGlass"].Value != DBNull.Value)
            {
                decOutStcokGlass = Convert.ToDecimal(dgvr.Cells["OutStcokGlass"].Value);
            }
            else
            {
                decOutStcokGlass = decimal.Zero;
            }


            if (dgvr.Cells["OutStcokWaist"].Value != DBNull.Value)
            {
                decOutStcokWaist = Convert.ToDecimal(dgvr.Cells["OutStcokWaist"].Value);
            }
            else
            {
                decOutStcokWaist = decimal.Zero;
            }

            if (dgvr.Cells["OutStcokBoard"].Value != DBNull.Value)
            {
                decOutStcokBoard = Convert.ToDecimal(dgvr.Cells["OutStcokBoard"].Value);
            }
            else
            {
                decOutStcokBoard = decimal.Zero;
            }

            if (dgvr.Cells["OutStcokFitting"].Value != DBNull.Value)
            {
                decOutStcokFitting = Convert.ToDecimal(dgvr.Cells["OutStcokFitting"].Value);
            }
            else
            {
                decOutStcokFitting = decimal.Zero;
            }


            if (dgvr.Cells["OutStcokOther"].Value != DBNull.Value)
            {
                decOutStcokOther = Convert.ToDecimal(dgvr.Cells["OutStcokOther"].Value);
            }
            else
            {
                decOutStcokOther = decimal.Zero;
            }
            #endregion

            #region <<存储到状态变量>>
            temp.Add("OutStcokFrame", decOutStcokFrame);
            temp.Add("OutStcokFan", decOutStcokFan);
            temp.Add("OutStcokGlass", decOutStcokGlass);
            temp.Add("OutStcokWaist", decOutStcokWaist);
            temp.Add("OutStcokBoard", decOutStcokBoard);
            temp.Add("OutStcokFitting", decOutStcokFitting);
            temp.Add("OutStcokOther", decOutStcokOther);

            // Convert.ToInt32 rounds half to even, so a total of 2.5 gives 2 and 3.5 gives 4; a
            // total beyond the int range throws OverflowException.
            iQty = Convert.ToInt32((decOutStcokFrame + decOutStcokFan + decOutStcokGlass + decOutStcokWaist + decOutStcokBoard + decOutStcokFitting + decOutStcokOther));

            // An existing key is overwritten, so each detail keeps only its latest quantities.
            if (mOutStockDetailID.ContainsKey(iOutStockDetailID))
            {
                mOutStockDetailID[iOutStockDetailID] = temp;
            }
            else
            {
                mOutStockDetailID.Add(iOutStockDetailID, temp);
            }
            #endregion
        }
        #endregion

        #endregion

    }
}
