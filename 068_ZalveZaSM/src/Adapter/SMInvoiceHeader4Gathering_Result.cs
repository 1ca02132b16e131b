/*
 * Shows invoice headers for collecting customer payments in a grid, with a customer list that
 * narrows the query. After each bind, OnGridSetDataSource loads the result table into the customer
 * list and decides whether rows stay editable. OnGridColumnBuilt must run before formatting,
 * because the formatting code casts cells to progress cells. Double-clicking opens the sales order
 * or other-receipt page and re-queries if the order page reports changed data. Edits to the
 * out-stock note are saved on worker threads chained one after another, and two readers total the
 * checked rows' amounts for a single customer.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Threading;

using CYSAREX.Data.Contants;
using ZENROVIO.Base;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.UIBase_Perm;
using ZalveZa.BLSteel;

using ZalveZa.SM.Controls;
using ZalveZa.SM.Presentation;

using ZalveZa.Base;


namespace ZalveZa.SM.Adapter
{
	/// <summary>
	/// InvoiceHeader4Gathering查询适配器
	/// </summary>
	public partial class SMInvoiceHeader4Gathering_Result : ItemAttribQueryPage_PermResult
	{
	    /// <summary>
        /// 构造函数：禁止修改这里的代码！！！
        /// </summary>
        public SMInvoiceHeader4Gathering_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
		{
            grdMain.CellDoubleClick += grdMain_CellDoubleClick;
		}

        #region 窗体属性

        /// <summary>
        /// Set after each bind to the inverse of the customer list's IsAllBill; while false,
        /// CellFormatting greys every cell and locks all but the selection column.
        /// </summary>
        bool allowCustomerBrandSearch = false; 
        /// <summary>
        /// 客户名称搜索索引
        /// </summary>
        internal bool AllowCustomerBrandSearchAttribute
        {
            get { return allowCustomerBrandSearch; }
            set { allowCustomerBrandSearch = value; }
        }

        /// <summary>
        /// 客户名称过滤条件
        /// </summary>
        string customerListViewCriteria = "";
        /// <summary>
        /// 客户名称过滤条件
        /// </summary>
        public string CustomerListViewCriteria
        {
            // An empty override falls back to the list control's own filter string, so a non-empty
            // value set during a filter event takes precedence until it is cleared.
            get { return customerListViewCriteria == "" ? (string)this.customerListView.CriterialFilterString : customerListViewCriteria; }
            set { customerListViewCriteria = value; }
        }

        /// <summary>
        /// 当前选中的客户
        /// </summary>
        string selectedCustomerKey = "";

        /// <summary>
        /// 查询结果是否已绑定
        /// </summary>
        bool resultInited = false;

        /// <summary>
        /// 保存允许出库说明的线程
        /// </summary>
        Thread saveThread;

        #endregion

        #region 私有方法
        
        /// <summary>
        /// 拦截客户过滤查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void customerListView_QueryFilterEvent(object sender, ZalveZa.SM.Controls.CustomerListViewModel.CirterialArgs e)
        {
            try
            {
                // The event's filter is set only for the duration of this query so PerformQuery
                // reads it through CustomerListViewCriteria; it is cleared afterwards, even when
                // the query fails.
                this.CustomerListViewCriteria = e.CirterialFilterString;
                Presentation.PerformQuery(); 
            }
            catch (Exception ex) { WinFunction.DealWithError(ex); }
            finally { this.CustomerListViewCriteria = ""; }
            
        }

        /// <summary>
        /// grid单元格值改变：保存允许出库说明
        /// </summary>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only edits in the column bound to AllowOutStockDesc trigger a save; other
                // columns are ignored.
                if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("AllowOutStockDesc"))
                {
                    // Rows without an invoice number have nothing to save against, so their note
                    // edits are dropped.
                    if (this.grdMain["InvoiceNo", e.RowIndex].Value != DBNull.Value)
                    {
                        long invoiceNo = Convert.ToInt64(this.grdMain["InvoiceNo", e.RowIndex].Value);
                        // Read here on the UI thread so the worker thread gets a fixed invoice
                        // number and trimmed text rather than reading the grid later.
                        string allowOutStockDesc = this.grdMain["AllowOutStockDesc", e.RowIndex].Value.ToString().TrimEnd();

                        // A new thread starts on every edit of the note cell and waits for the
                        // previous save first; the values read here are passed along with the row.
                        Thread previousSave = saveThread;
                        saveThread = new Thread(new ParameterizedThreadStart(SaveAllowOutStockDesc));
                        saveThread.Start(new object[] { this.grdMain.Rows[e.RowIndex], invoiceNo, allowOutStockDesc, previousSave });
                    }
                }
            }
            catch (Exception ex) { WinFunction.DealWithError(ex); }
        }

        private void grdMain_CurrentCellChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 单元格样式：进度条显示
        /// </summary>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            string columnName;
            string dataPropertyName;
            TSDataGridViewProcessCell cell;
            try
            {
                // Header rows and header columns come through with negative indexes and carry no
                // data cells to style.
                if (e.RowIndex < 0) return;
                if (e.ColumnIndex < 0) return;

                columnName = this.grdMain.Columns[e.ColumnIndex].Name.TrimEnd();

                // When brand search is off, every cell is greyed and every column except Z_Select
                // is made read-only, so only the check box stays usable.
                if (!allowCustomerBrandSearch)
                {
                    e.CellStyle.ForeColor = Color.Gray;
                    if (columnName != "Z_Select")
                    {
                        this.grdMain[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                    }
                }

                dataPropertyName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;

                // 收款进度
                if (dataPropertyName.Equals("GathingStatusProcess"))
                {
                    cell = this.grdMain.Rows[e.RowIndex].Cells["GathingStatusProcess"] as TSDataGridViewProcessCell;
                    if (cell != null)
                    {
                        // The progress is always shown without its sign; for example, a value of
                        // "-35.5" becomes "35.5" and is shown with two decimals.
                        if (cell.Value.ToString().Contains("-"))
                        {
                            cell.Value = cell.Value.ToString().Replace("-", "");
                        }
                        cell.IsDisplayProcess = true;
                        cell.FormatString = "0.00";
                    }
                }

                // 出库完成、入库完成
                if (dataPropertyName.Equals("HeaderOutStockProcess") || dataPropertyName.Equals("HeaderInStockProcess"))
                {
                    // Out-stock and in-stock progress use the cell of the current column and show
                    // whole numbers.
                    cell = this.grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (cell != null)
                    {
                        cell.IsDisplayProcess = true;
                        cell.FormatString = "0";
                    }
                }

                // Only this column gets the painting handler, which adds the overdue or
                // remaining-days text to the right of the bar.
                if (dataPropertyName.Equals("RequireProcess"))
                {
                    cell = this.grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (cell != null)
                    {
                        cell.IsDisplayProcess = true;
                        cell.FormatString = "0";
                        // Formatting runs on every repaint, so the handler is removed before it is
                        // added to keep a single one on the cell.
                        cell.TSProcessPainting -= new TSDataGridViewProcessCell.TSProcessPaintEventHandler(ProcessCell_TSProcessPainting);
                        cell.TSProcessPainting += new TSDataGridViewProcessCell.TSProcessPaintEventHandler(ProcessCell_TSProcessPainting);
                    }
                }

                // A finish percentage is drawn as a bar only when the cell holds a value.
                if (dataPropertyName.Equals("FinishPercent"))
                {
                    cell = this.grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (cell.Value != null)
                    {
                        cell.IsDisplayProcess = true;
                        cell.FormatString = "0";
                    }
                }
            }
            catch (Exception ex) { WinFunction.DealWithError(ex); }
        }

        /// <summary>
        /// 进度条右侧文字：超期或剩余天数
        /// </summary>
        private void ProcessCell_TSProcessPainting(object sender, TSProcessPaintArgs e)
        {
            decimal totalDays;
            try
            {
                // Number1 is taken as the elapsed day count and Number2 as the allowed day count.
                decimal currday = e.Number1;
                totalDays = e.Number2;

                // The difference is cast to int, which truncates toward zero: current 12 and total
                // 10 gives "超2天", while current 7.6 and total 10 gives 2.4 and so "剩2天".
                if (currday > totalDays)
                {
                    e.CellProcessRightText = "超" + (int)(currday - totalDays) + "天";
                }
                else
                {
                    e.CellProcessRightText = "剩" + (int)(totalDays - currday) + "天";
                }
            }
            catch (Exception ex) { WinFunction.DealWithError(ex); }
        }

        /// <summary>
        /// 双击打开销售订单或其他收款
        /// </summary>
        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            string InvoiceNo;
            string OtherReceiveNo;
            string invnos;
            int invnoindex;
            List<string> lstInvoiceNos;
            int seq;
            string rowInvoiceNo;
            string PreferenceBill;
            string bizObjID;
            string logstr;
            try
            {
                if (e.ColumnIndex < 0)
                    return;
                if (e.RowIndex < 0)
                    return;

                // Both key columns are read as trimmed text, so an empty or blank cell counts as
                // having no number.
                InvoiceNo = this.grdMain["InvoiceNo", e.RowIndex].Value.ToString().TrimEnd();
                OtherReceiveNo = this.grdMain["OtherReceiveNo", e.RowIndex].Value.ToString().TrimEnd();

                if (InvoiceNo == "" && OtherReceiveNo == "")
                    return;

                // An invoice number takes priority; the other-receipt page opens only when the row
                // has no invoice number.
                if (InvoiceNo != "")
                {
                    // The permission check for opening business object 10000 runs before any page
                    // is built.
                    PerformVerifyPermission.VerifyPermissionDirect(10000, "OpenView");

                    // 订单号序列
                    invnos = "";
                    invnoindex = 0;
                    lstInvoiceNos = new List<string>();
                    seq = 0;
                    // Collects the distinct, non-empty invoice numbers in grid order so the opened
                    // page can move between orders; for rows A, blank, B, A, C with C clicked,
                    // invnos is "A,B,C" and invnoindex is 2.
                    for (int i = 0, j = this.grdMain.Rows.Count; i < j; i++)
                    {
                        rowInvoiceNo = this.grdMain["InvoiceNo", i].Value.ToString().TrimEnd();
                        // Duplicates are skipped before seq advances, so the index counts distinct
                        // invoices and not grid rows.
                        if (rowInvoiceNo == "" || lstInvoiceNos.Contains(rowInvoiceNo))
                            continue;

                        lstInvoiceNos.Add(rowInvoiceNo);
                        if (invnos != "")
                            invnos += ",";
                        invnos += rowInvoiceNo;

                        if (InvoiceNo.Equals(rowInvoiceNo))
                            invnoindex = seq;
                        seq++;
                    }

                    PreferenceBill = this.grdMain["PreferenceBill", e.RowIndex].Value.ToString().TrimEnd();
                    bizObjID = "10000";

                    // 模块日志
                    logstr = "";
                    // The module log entry is passed through only when the page parameters contain
                    // it; otherwise an empty value is sent.
                    if (((Dictionary<string, string>)this.PageParms).ContainsKey("_ModuleLog"))
                    {
                        logstr = ((Dictionary<string, string>)this.PageParms)["_ModuleLog"];
                    }

                    // Opens page 30002 in edit mode on the clicked invoice, passing the invoice
                    // list, the clicked invoice's position in it, the row's PreferenceBill and the
                    // module log.
                    Object oResult = RequestPage.GetPageByURL(
                        string.Concat(new string[]{
                            "30002?_BizObjID=",
                            bizObjID,
                            "&_PKeyValue=",
                            InvoiceNo,
                            "&_PageStatus=_Edit&_MTPageStatus=_Edit&_PKeyValueSeq=",
                            invnos,
                            "&_PKeyValueSeqIndex=",
                            invnoindex.ToString(),
                            "&PreferenceBill=",
                            PreferenceBill,
                            "&_ModuleLog=",
                            logstr}));

                    RequestPage.ShowDialogPage((ZalveZa.IUI.IPageApp)oResult);

                    // Re-runs the query only when the dialog reports changed data, so closing an
                    // unchanged order leaves the grid as it was.
                    if (((ZalveZa.IUI.IPageApp)oResult).IsDataDirty)
                        Presentation.PerformQuery();
                }
                else if (OtherReceiveNo != "")
                {
                    // 其他收款
                    RequestPage.ShowDialogPage((ZalveZa.IUI.IPageApp)RequestPage.GetPageByURLParams(new string[] {
                        41006.ToString(),
                        "_BizObjID", "11095",
                        "FunctionKeyItem", "订单完款",
                        "_PageStatus", "_Edit",
                        "_PKeyValue", OtherReceiveNo }));
                }
            }
            catch (Exception ex) { WinFunction.DealWithError(ex); }
        }

        #endregion

        #region 接口响应方法_用户修改

        /// <summary>
        /// 响应：网格列建立后的处理
        /// </summary>
        /// <remarks></remarks>
        protected override void OnGridColumnBuilt()
        {
            // The base builds the columns first; the templates below can only be replaced on
            // columns that exist.
            base.OnGridColumnBuilt();

            // 收款进度
            if (this.grdMain.Columns.Contains("GathingStatusProcess"))
            {
                // Swapping the template makes new cells progress cells, which CellFormatting
                // relies on when it casts them to TSDataGridViewProcessCell.
                this.grdMain.Columns["GathingStatusProcess"].CellTemplate = new ZalveZa.Controls.TSDataGridViewProcessCell();
            }
            // 出库完成
            if (this.grdMain.Columns.Contains("HeaderOutStockProcess"))
            {
                this.grdMain.Columns["HeaderOutStockProcess"].CellTemplate = new ZalveZa.Controls.TSDataGridViewProcessCell();
            }
            // 入库完成
            if (this.grdMain.Columns.Contains("HeaderInStockProcess"))
            {
                this.grdMain.Columns["HeaderInStockProcess"].CellTemplate = new ZalveZa.Controls.TSDataGridViewProcessCell();
            }
            if (this.grdMain.Columns.Contains("RequireProcess"))
            {
                this.grdMain.Columns["RequireProcess"].CellTemplate = new ZalveZa.Controls.TSDataGridViewProcessCell();
            }
            if (this.grdMain.Columns.Contains("FinishPercent"))
            {
                this.grdMain.Columns["FinishPercent"].CellTemplate = new ZalveZa.Controls.TSDataGridViewProcessCell();
            }
        }

        #endregion

        #region 查询结果的页面行为响应（继承重写的）

        /// <summary>
        /// 响应：网格绑定数据
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

            // The customer list is rebuilt from the same table the grid shows, so it lists only
            // customers found in the current result.
            customerListView.CustomerInfo = dvResult.Table;
            customerListView.BuildListView();
            // Must run after BuildListView, since IsAllBill is read from the list that has just
            // been built.
            this.AllowCustomerBrandSearchAttribute = !customerListView.IsAllBill;

            // Marks that a result has been bound at least once.
            this.resultInited = true;
            
            // Turns on bar display for the collection-progress cell of every bound row, which
            // expects the GathingStatusProcess column to be present.
            foreach (DataGridViewRow iRow in this.grdMain.Rows)
            {
                (iRow.Cells["GathingStatusProcess"] as ZalveZa.Controls.TSDataGridViewProcessCell).IsDisplayProcess = true;
            }
        }

        /// <summary>
        /// 响应：刷新结果之后
        /// </summary>
        protected override void OnAfterRefreshResult()
        {
            base.OnAfterRefreshResult();
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 返回客户列表的列定义及客户数据
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private List<ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns> GetCustomerListViewColumns(out DataTable dtCustomer)
        {
            string nCodeItemIDCriteria="";

            // Data-permission filters are added only when customer data permission is switched on
            // for the application.
            if (ApplicationPermission.App_CustomerDataPermission)
            {
                string employeeScopeIDs = "";
                string strDataPermission = string.Empty;
                string customerScopeIDs = null;
                bool bAlloyRedudant = false;
                bool employeeHasRedundant = false;

                // 客户控制权限
                CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.TPLoc_SearchLightQuery, out customerScopeIDs, out bAlloyRedudant);
                // 员工控制权限
                EmployeeDataPermission.CDP4EmployeeData_Get(out employeeScopeIDs, out employeeHasRedundant);
                
                // The customer scope is applied unless the redundant flag is set or the scope list
                // is empty.
                if (!bAlloyRedudant && customerScopeIDs != "")
                {
                    if (strDataPermission != "")
                        strDataPermission = "(" + strDataPermission + ") and ";
                    strDataPermission += "NCodeItemID in (" + customerScopeIDs + ")";
                }
                // The employee scope is joined with "and"; for example, customer scope "1,2" and
                // employee scope "5" give "NCodeItemID in (1,2) and  CustomerEmpNCodeID in (5)".
                if (!employeeHasRedundant && employeeScopeIDs != "")
                {
                    if (strDataPermission != "")
                        strDataPermission += " and ";
                    strDataPermission += " CustomerEmpNCodeID in (" + employeeScopeIDs + ")";
                }
                if (!String.IsNullOrWhiteSpace(strDataPermission))
                {
                    nCodeItemIDCriteria = strDataPermission;
                }

            }
            int nRet = 0;
            CYSAREX.Data.Contants.enDataProxyError Error = CYSAREX.Data.Contants.enDataProxyError.None;
            string ErrorMessage = "";

            // Customers flagged as forbidden are always excluded, and any permission criteria are
            // added after this.
            string strFilter = "NCodeForbidden = 0";
            if (nCodeItemIDCriteria != "")
            {
                if (strFilter != "")
                    strFilter += " and "; 
                strFilter += nCodeItemIDCriteria;
            }

            // Loads one page of object 31100 with the combined filter; ParseDBReturn then handles
            // the returned code and error before the view is used.
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 31100, strFilter, ref nRet, ref Error, ref ErrorMessage);
            WinFunction.ParseDBReturn(nRet, Error, ErrorMessage);

            // The out parameter gets a detached copy of the view's rows as a table.
            dtCustomer = dv.ToTable();
            List<ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns> lstListViewColumns = new List<ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns>();

            ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns lvc;
            // The list shows two columns: customer region 75 pixels wide and customer name 100
            // pixels wide, both left-aligned.
            lvc = new ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            lvc.ColumnName = "客户区域";
            lvc.Width = 75;
            lvc.Alignment = HorizontalAlignment.Left;
            lstListViewColumns.Add(lvc);
            lvc = new ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            lvc.ColumnName = "客户";
            lvc.Width = 100;
            lvc.Alignment = HorizontalAlignment.Left;
            lstListViewColumns.Add(lvc);

            return lstListViewColumns;
        }
        #region 客户品牌搜索列表
        /// <summary>
        /// 点击lsvCustomer控件条目
        /// </summary>
        private void lsvCustomer_Click(object sender, EventArgs e)
        {
            // The Tag of the first selected item is stored as the current customer key and the
            // query re-runs; with nothing selected, the index fails and the error goes to
            // DealWithError.
            try
            {
                // 先获当前选中的客户
                selectedCustomerKey = this.lsvCustomer.SelectedItems[0].Tag.ToString().TrimEnd();
                Presentation.PerformQuery();

            }
            catch (Exception ex) { WinFunction.DealWithError(ex); }

        }

        #endregion

        /// <summary>
        /// 读取复选的单据：未收款金额
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        internal List<DataRow> ReadSelectedRowsUnreceived(out decimal paySum, out decimal calcSum, out long customerID)
        {
            decimal PaySUM = new decimal();
            decimal CalcSUM = new decimal();
            customerID = 0;
            long tmpCust = 0;

            List<Int64> previewFilter = new List<Int64> ();

            // 复选框选中的销货单
            System.Data.DataTable dv = this.ReadMultiSelect();
            List<DataRow> lstdr = new List<DataRow>();

            // Sums the checked rows' unreceived amounts; with no checked table it returns an empty
            // list and zero sums.
            if (dv == null) { paySum = PaySUM; calcSum = CalcSUM; return lstdr; }

            for (int i = 0, j = dv.Rows.Count; i < j; i++)
            {
                DataRow dr = dv.Rows[i];

                // 销售订单号
                Int64 tmnID = dr["InvoiceNo"] != DBNull.Value ? Convert.ToInt64(dr["InvoiceNo"]) : 0;

                // 客户信息CustomerNCodeID
                customerID = dr["CustomerNCodeID"] != DBNull.Value ? Convert.ToInt64(dr["CustomerNCodeID"]) : 0;

                // Every checked row must belong to the same customer; a different customer ID
                // after the first non-zero one throws with the message shown.
                if (tmpCust != 0 && tmpCust != customerID)
                {
                    throw new Exception("所选的订单的客户必须一致！");
                }
                // The first non-zero customer ID becomes the reference; rows with no customer (ID
                // 0) before it do not set one.
                if (tmpCust == 0) tmpCust = customerID;
                
                // A blank amount counts as zero.
                decimal PayMoney = dr["UnOriginalGenReceivedAmount"].ToString().TrimEnd() != "" ? Convert.ToDecimal(dr["UnOriginalGenReceivedAmount"]) : Decimal.Zero;

                // Non-negative amounts add to paySum and negative ones add their absolute value to
                // calcSum; amounts 100, -30 and 0 give paySum 100 and calcSum 30, with all three
                // rows returned.
                if (PayMoney >= Decimal.Zero)
                {
                    // 0或正数
                    previewFilter.Add(tmnID);
                    lstdr.Add(dr);
                    PaySUM += PayMoney;
                }
                else
                {
                    // 负数
                    previewFilter.Add(tmnID);
                    lstdr.Add(dr);
                    PayMoney = Math.Abs(PayMoney);
                    CalcSUM += PayMoney;
                }
            }
            // customerID comes out as the last checked row's customer.
            paySum = PaySUM;
            calcSum = CalcSUM;
            return lstdr;
        }

        /// <summary>
        /// 读取复选的单据：已收款金额
        /// </summary>
        internal List<DataRow> ReadSelectedRowsReceived(out decimal paySum, out decimal calcSum, out long customerID)
        {
            decimal PaySUM = new decimal();
            decimal CalcSUM = new decimal();
            customerID = 0;
            long tmpCust = 0;

            List<Int64> previewFilter = new List<Int64>();

            // 复选框选中的销货单
            System.Data.DataTable dv = this.ReadMultiSelect();
            List<DataRow> lstdr = new List<DataRow>();

            // Works like ReadSelectedRowsUnreceived but totals the received amount column instead.
            if (dv == null) { paySum = PaySUM; calcSum = CalcSUM; return lstdr; }

            for (int i = 0, j = dv.Rows.Count; i < j; i++)
            {
                DataRow dr = dv.Rows[i];

                // 销售订单号
                Int64 tmnID = dr["InvoiceNo"] != DBNull.Value ? Convert.ToInt64(dr["InvoiceNo"]) : 0;

                // 客户信息CustomerNCodeID
                customerID = dr["CustomerNCodeID"] != DBNull.Value ? Convert.ToInt64(dr["CustomerNCodeID"]) : 0;

                // The same single-customer rule applies: a second, different customer ID throws.
                if (tmpCust != 0 && tmpCust != customerID)
                {
                    throw new Exception("所选的订单的客户必须一致！");
                }
                if (tmpCust == 0) tmpCust = customerID;

                // A blank received amount counts as zero; negative amounts go to calcSum as
                // absolute values.
                decimal PayMoney = dr["OriginalReceivedAmount"].ToString().TrimEnd() != "" ? Convert.ToDecimal(dr["OriginalReceivedAmount"]) : Decimal.Zero;

                if (PayMoney >= Decimal.Zero)
                {
                    // 0或正数
                    previewFilter.Add(tmnID);
                    lstdr.Add(dr);
                    PaySUM += PayMoney;
                }
                else
                {
                    // 负数
                    previewFilter.Add(tmnID);
                    lstdr.Add(dr);
                    PayMoney = Math.Abs(PayMoney);
                    CalcSUM += PayMoney;
                }
            }
            paySum = PaySUM;
            calcSum = CalcSUM;
            return lstdr;
        }

        /// <summary>
        /// 后台保存允许出库说明（存储过程）
        /// </summary>
        private void SaveAllowOutStockDesc(object rowObject)
        {
            // Runs on a worker thread; the values to save were read on the UI thread.
            object[] args = (object[])rowObject;
            // The argument array holds the grid row, the invoice number, the note text and the
            // previous save thread, in that order.
            DataGridViewRow row = (DataGridViewRow)args[0];
            Thread previousSave = args[3] as Thread;
            DataRow workingrow;
            DataView dv = null;
            DataSet ds = null;
            try
            {
                // Waiting for the previous save keeps saves in edit order, so the last edit of a
                // note is written last.
                if (previousSave != null) previousSave.Join();

                // 结构
                DataTable partable = new DataTable();
                // The one-row parameter table carries the invoice number and note in the columns
                // the stored procedure reads.
                partable.Columns.Add("InvoiceNo", typeof(Int64));
                partable.Columns.Add("AllowOutStockDesc", typeof(string));

                workingrow = partable.NewRow();
                workingrow["InvoiceNo"] = (long)args[1];
                workingrow["AllowOutStockDesc"] = (string)args[2];
                partable.Rows.Add(workingrow);
                partable.AcceptChanges();

                // Runs stored procedure 1000018 with the parameter table; its result view and data
                // set are not used here.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000018, partable, ref dv, ref ds);
            }
            catch (Exception ex)
            {
                // A failed save is reported on the grid row's error text, not through a dialog.
                MethodInvoker method = delegate { row.ErrorText = ex.Message; };

                // The grid row belongs to the UI thread, so the error text is set through Invoke
                // when this runs on the worker thread.
                if (grdMain.InvokeRequired)
                    grdMain.Invoke(method);
                else
                    method();
            }
        }

        #endregion
    }
}
