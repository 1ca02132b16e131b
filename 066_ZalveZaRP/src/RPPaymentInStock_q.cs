/*
 * A WinForms query page that lists stock-in records in a main grid, docked beside two list views
 * of the purchase orders and payments related to the selected rows. The presentation object from
 * OnGetPresentationQuery runs the queries. Its QueryInThreadEvent fills the externally supplied
 * lvNCodeItem list from stored procedure 1020205 unless isItemQueryEnabled is false. The result
 * adapter from OnGetAdapterResult raises a selection event, and each selection starts a thread
 * that runs stored procedure 1020206 and marshals the purchase and payment rows back to the UI
 * thread. Double-clicking a grid cell or a list row opens the matching bill as a modal page built
 * from a URL-style argument array.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Jalnelia.Public.Docking;
using ZalveZa.Jalnelia.Public.Docking.Enums;
using ZalveZa.Jalnelia.Public.Docking.Helpers;
using ZalveZa.Jalnelia.Public.Docking.IEventArgs;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.RP.Adapter;
using ZalveZa.RP.Args;
using ZalveZa.RP.Controls;
using ZalveZa.RP.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.RP
{
    public partial class RPPaymentInStock_q : UIQueryPerm
    {
        // Lost fields and members, declared from their use here and in RPPaymentManagerHeader (as in
        // RPInvoiceHeader_q: the header hands over the supplier list the threaded query fills, and pauses that
        // filling while it queries one supplier's bills).
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in InitializeComponent and filled by InitializeContainer with the three docked
        /// forms; both must have run before the lists or grid are shown.
        /// </summary>
        private DockContainer dockContainer1;
        /// <summary>
        /// formpurchase hosts grdMain, formpurchaser hosts lvPurchase and formeditpayment hosts
        /// lvPayment; each is registered with the dock container under a fixed Guid.
        /// </summary>
        private Form formpurchase, formpurchaser, formeditpayment;
        /// <summary>
        /// lvPurchase and lvPayment are created in InitializeContainer. lvNCodeItem comes only
        /// through FilterListView; its Tag holds the whole query result table and each item's Tag
        /// holds its own DataRow.
        /// </summary>
        private ListView lvPurchase, lvPayment, lvNCodeItem;
        /// <summary>
        /// Assigned in OnGetPresentationQuery; PaymentManagerFilter, PerformQuery, PerformAction
        /// and OpenCriterialPage all dereference it, so they fail with a null reference if called
        /// before it is set.
        /// </summary>
        private RPPaymentInStock_Query paymentInStockAnalyze;
        /// <summary>
        /// Null until OnGetAdapterResult runs, which is why PerformAction checks it before reading
        /// the selected lines.
        /// </summary>
        private RPPaymentInStock_Result uiAdapterResult;
        private RPPaymentManagerFilter paymentManagerFilter;
        /// <summary>
        /// Overwritten on every grid selection without waiting for the previous thread, so several
        /// lookups can be running at once, and each one clears and refills the lists when it
        /// finishes.
        /// </summary>
        private Thread queryThread;
        /// <summary>
        /// Defaults to true; while false, QueryInThreadEvent returns at once and lvNCodeItem keeps
        /// its previous items and Tag.
        /// </summary>
        private bool isItemQueryEnabled = true;

        /// <summary>
        /// Write-only; it must be set before a query raises QueryInThreadEvent, because that
        /// handler dereferences lvNCodeItem without a null check.
        /// </summary>
        public ListView FilterListView
        {
            set { lvNCodeItem = value; }
        }

        /// <summary>
        /// Reads and writes isItemQueryEnabled directly, so setting it to false suspends the
        /// lvNCodeItem refresh until it is set back to true.
        /// </summary>
        public bool IsAdvanceGenerated
        {
            get { return isItemQueryEnabled; }
            set { isItemQueryEnabled = value; }
        }

        #region 内部成员
        #region 事件处理
        /// <summary>
        /// 表格的单元格双击事件,打开相应的单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMain_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A negative index means the header row or the row-header column was
                // double-clicked, which has no bill to open.
                int rowIndex = e.RowIndex;
                int columnIndex = e.ColumnIndex;
                if (rowIndex < 0 || columnIndex < 0)
                    return;
                // Falls back to the fixed module label when the page was opened without a
                // _ModuleLog parameter; the value is passed to every page opened here.
                string moduleLog = (PageParms.ContainsKey("_ModuleLog") ? PageParms["_ModuleLog"] : "供应链_应付管理");

                // A positive StockBillNo takes priority: when a row carries both numbers, only the
                // stock bill opens and OtherPaymentNo is ignored.
                long lngBillID = 0;
                if (base.grdMain["StockBillNo", rowIndex].Value != DBNull.Value)
                    lngBillID = Convert.ToInt64(base.grdMain["StockBillNo", rowIndex].Value);

                long lngOtherPaymentID=0;
                if (base.grdMain["OtherPaymentNo", rowIndex].Value != DBNull.Value)
                    lngOtherPaymentID = Convert.ToInt64(base.grdMain["OtherPaymentNo", rowIndex].Value);
                else
                    lngOtherPaymentID = 0;

                if (lngBillID > 0)
                {
                    // BDBillClassID is converted without a DBNull check. Only classes 102 and 108
                    // open a page; any other class does nothing.
                    int billClassID = Convert.ToInt32(base.grdMain["BDBillClassID", rowIndex].Value);
                    int stockBillType = 0;
                    if (base.grdMain["StockBillType", rowIndex].Value != DBNull.Value)
                        stockBillType = Convert.ToInt32(base.grdMain["StockBillType", rowIndex].Value);

                    switch (billClassID)
                    {
                        case 102:
                            {
                                moduleLog = moduleLog + "";
                                string strPageIDResource = "";
                                string bizObjID = "10143";
                                // stockBillType selects the page and business object, e.g. type 2
                                // gives page 38003 with "10150". A DBNull type becomes 0, and 0 or
                                // any value above 3 leaves the page resource empty while bizObjID
                                // stays "10143".
                                if (stockBillType == 1)
                                {
                                    strPageIDResource = 38002.ToString();
                                }
                                else if (stockBillType == 2)
                                {
                                    moduleLog = moduleLog + "";
                                    bizObjID = "10150";
                                    strPageIDResource = 38003.ToString();
                                }
                                else if (stockBillType == 3)
                                {
                                    moduleLog = moduleLog + "";
                                    bizObjID = "10164";
                                    strPageIDResource = 38005.ToString();
                                }
                                string[] args = new string[] { strPageIDResource, "_PageStatus", "_Edit", "_BizObjID", bizObjID,
                                                                   "_ModuleLog", moduleLog,
                                                                   "_PKeyValue", lngBillID.ToString(),
                                                                   "IsCanChangePrice", "1"};
                                IPageApp page = ZalveZa.BaseType.RequestPage.GetPageByURLParams(args);
                                ZalveZa.BaseType.RequestPage.ShowDialogPage(page);
                                // IsDataDirty is read after the modal dialog returns. Class 102
                                // re-runs the full query, while class 108 and the other-payment
                                // branch call PerformQuery4Refresh instead.
                                if (page.IsDataDirty)
                                {
                                    this.PerformQuery();
                                }
                                break;
                            }
                        case 108:
                            {
                                string[] args = new string[] { 38002.ToString(), "_PageStatus", "_Edit", "_BizObjID", "447",
                                                                "_ModuleLog", moduleLog, "_PKeyValue", lngBillID.ToString(),
                                                                "IsCanChangePrice", "1"};
                                IPageApp page = ZalveZa.BaseType.RequestPage.GetPageByURLParams(args);
                                ZalveZa.BaseType.RequestPage.ShowDialogPage(page);
                                if (page.IsDataDirty)
                                {
                                    this.paymentInStockAnalyze.PerformQuery4Refresh();
                                }
                                break;
                            }
                    }
                }
                else if (lngOtherPaymentID > 0)
                {
                    moduleLog = moduleLog + "";
                    string[] args = new string[] { 41008.ToString(), "_PageStatus", "_Edit", "_ModuleLog", moduleLog,
                                                   "_BizObjID", "11097", "_PKeyValue", lngOtherPaymentID.ToString() };
                    IPageApp page = ZalveZa.BaseType.RequestPage.GetPageByURLParams(args);
                    ZalveZa.BaseType.RequestPage.ShowDialogPage(page);
                    if (page.IsDataDirty)
                    {
                        this.paymentInStockAnalyze.PerformQuery4Refresh();
                    }
                }
            }
            catch (Exception er)
            {
                ZalveZa.Helper.WinFunction.DealWithError(er);
            }
        }

        /// <summary>
        /// 查询线程中加载列表数据
        /// </summary>
        /// <param name="e"></param>
        private void paymentInStockAnalyze_QueryInThreadEvent(QueryInThreadEventArgs e)
        {
            // Errors are handed to DealWithError rather than thrown back to the presentation that
            // raised the event.
            try
            {
                if (!this.isItemQueryEnabled)
                    return;

                // The stored procedure takes a single-row parameter table. With no filter set,
                // that row holds only nulls, so UseCriteria is DBNull rather than false.
                System.Data.DataTable parms = new DataTable();
                parms.Columns.Add("ID");
                parms.Columns.Add("UseCriteria", typeof(bool));
                parms.Columns.Add("SelectTarget", typeof(string));
                parms.Columns.Add("Criteria", typeof(string));
                //添加筛选条件
                DataRow dr = parms.NewRow();
                if (this.paymentManagerFilter != null)
                {
                    dr["UseCriteria"] = true;
                    // The filter turns the event's SelectType into the select target, while the
                    // field criteria come straight from the event arguments.
                    dr["SelectTarget"] = this.paymentManagerFilter.GetSelectTarget(e.Parms.SelectType);
                    dr["Criteria"] = e.Parms.FieldsCriteria;
                }
                parms.Rows.Add(dr);
                // Marks the parameter row as unchanged before it is passed to ExecuteSP.
                parms.AcceptChanges();

                System.Data.DataView dvResult = null;
                System.Data.DataSet dsResult = null;
                // ExecuteSP fills dvResult and dsResult through the ref parameters. The code below
                // assumes dvResult is not null.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1020205, parms, ref dvResult, ref dsResult);
                // The Tag keeps a full copy of the result, including the rows that the loop below
                // skips for having no NCodeItemID.
                this.lvNCodeItem.Tag = dvResult.ToTable();
                this.lvNCodeItem.Items.Clear();
                foreach (DataRowView drv in dvResult)
                {
                    // Rows without an item id are not listed. Each listed item shows the region
                    // name with the item name as its subitem, and keeps its DataRow in Tag.
                    if (drv["NCodeItemID"] == DBNull.Value || drv["NCodeItemID"] == null)
                        continue;

                    string regionName = drv["RegionNCodeName"].ToString();
                    string itemName = drv["NCodeName"].ToString();
                    ListViewItem item = new ListViewItem(regionName);
                    item.SubItems.Add(itemName);
                    item.Tag = drv.Row;
                    this.lvNCodeItem.Items.Add(item);
                }
            }
            catch (Exception er)
            {
                ZalveZa.Helper.WinFunction.DealWithError(er);
            }
        }

        /// <summary>
        /// 表格选择行后,在后台线程中加载关联的采购订单和付款单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dgvMain_q_AfterDataGridViewCellsSelection(object sender, DataGridViewCellsSelectionArgs e)
        {
            try
            {
                // Each selection starts a new thread running ThreadEntry, so the grid stays
                // responsive while the related bills load. StockBillNoStr is passed through as the
                // thread argument.
                this.queryThread = new Thread(new ParameterizedThreadStart(ThreadEntry));
                this.queryThread.Start(e.StockBillNoStr);
            }
            catch (Exception er)
            {
                ZalveZa.Helper.WinFunction.DealWithError(er);
            }
        }

        /// <summary>
        /// 双击采购订单列表,打开相应的采购订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvPurchase_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (lvPurchase.SelectedItems.Count > 0)
                {
                    // The Tag DataRow is set when ThreadEntry fills lvPurchase. Only the first
                    // selected item is opened.
                    DataRow dr = lvPurchase.SelectedItems[0].Tag as DataRow;
                    string moduleLog = (this.PageParms.ContainsKey("_ModuleLog") ? this.PageParms["_ModuleLog"] : "供应链_应付管理");
                    string strPageID = "";
                    string bizID = "";
                    long pkValue = Convert.ToInt64(dr["PurchaseOrderNo"]);
                    short purchaseType = Convert.ToInt16(dr["PurchaseBillType"]);

                    // Purchase types 1, 2 and 3 each map to their own page and business object,
                    // e.g. type 3 gives page 39005 with "10173". Any other type leaves both
                    // strPageID and bizID empty and still requests the page.
                    if (purchaseType == 1)
                    {
                        moduleLog = moduleLog + "";
                        strPageID = 39003.ToString();
                        bizID = "10168";
                    }
                    else if (purchaseType == 2)
                    {
                        moduleLog = moduleLog + "";
                        strPageID = 39004.ToString();
                        bizID = "10171";
                    }
                    else if (purchaseType == 3)
                    {
                        moduleLog = moduleLog + "";
                        strPageID = 39005.ToString();
                        bizID = "10173";
                    }
                    string[] args = new string[] { strPageID, "_PageStatus", "_Edit", "_BizObjID", bizID,
                                                   "_ModuleLog", moduleLog,
                                                   "_PKeyValue", pkValue.ToString()};
                    ZalveZa.BaseType.RequestPage.ShowDialogPage(ZalveZa.BaseType.RequestPage.GetPageByURLParams(args));
                }
            }
            catch (Exception er)
            {
                ZalveZa.Helper.WinFunction.DealWithError(er);
            }
        }

        /// <summary>
        /// 双击付款单列表,打开相应的付款单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvPayment_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (lvPayment.SelectedItems.Count > 0)
                {
                    string moduleLog = (this.PageParms.ContainsKey("_ModuleLog") ? this.PageParms["_ModuleLog"] : "供应链_应付管理");
                    moduleLog = moduleLog + "";
                    // PaymentNo is read from the DataRow that ThreadEntry stored in the item's
                    // Tag.
                    long paymentNo = Convert.ToInt64((lvPayment.SelectedItems[0].Tag as DataRow)["PaymentNo"]);
                    string[] args = new string[] { 41001.ToString(), "_PageStatus", "_Edit", "_ModuleLog", moduleLog,
                                                   "_BizObjID", "10202", "_PKeyValue", paymentNo.ToString() };
                    ZalveZa.BaseType.RequestPage.ShowDialogPage(ZalveZa.BaseType.RequestPage.GetPageByURLParams(args));
                }
            }
            catch (Exception er)
            {
                ZalveZa.Helper.WinFunction.DealWithError(er);
            }
        }

        /// <summary>
        /// 根据入库单号查询关联的采购订单和付款单
        /// </summary>
        /// <param name="stockBillNoStr"></param>
        private void ThreadEntry(object stockBillNoStr)
        {
            // Runs on the worker thread. Only StockBillNoStr is filled in the single parameter
            // row; the two table-typed columns stay null, and the results come back as tables
            // stored in the '@'-prefixed columns of the first result row.
            System.Data.DataTable parms = new DataTable();
            var tables = parms.Columns;
            tables.Add("StockBillNoStr", typeof(string));
            tables.Add("DTRefPurchase", typeof(DataTable));
            tables.Add("DTRefPayment", typeof(DataTable));
            //添加筛选条件
            DataRow dr = parms.NewRow();
            dr["StockBillNoStr"] = stockBillNoStr;
            parms.Rows.Add(dr);

            System.Data.DataView dvResult = null;
            System.Data.DataSet dsResult = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1020206, parms, ref dvResult, ref dsResult);
            // When the procedure returns no table or no row, both lists keep whatever they showed
            // before.
            if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                // The 'as' casts give null when a column does not hold a table; that list is then
                // cleared and left empty.
                DataTable dt = dsResult.Tables[0].Rows[0]["@DTRefPurchase"] as DataTable;
                DataTable dtRefPayment = dsResult.Tables[0].Rows[0]["@DTRefPayment"] as DataTable;

                // Control updates are wrapped in delegates because this method runs off the UI
                // thread; Invoke blocks the worker until the delegate has run on the UI thread.
                MethodInvoker fillPurchase = () =>
                {
                    lvPurchase.Items.Clear();
                    #region  根据单据创建采购订单列表
                    ListViewItem PurchaseList;
                    if (dt != null)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            // Bill type 1 and type 2 each get their own label. Every other value,
                            // including 0, gets the third label.
                            short billType = Convert.ToInt16(row["PurchaseBillType"]);
                            string SupplierName = row["SupplierNCodeName"].ToString().TrimEnd();
                            string billNo = row["BillCoding"].ToString().TrimEnd();
                            decimal TotalAmount = Convert.ToDecimal(row["OriginalTotalAmount"]);
                            // Amounts are shown with two decimals, e.g. 1234.5 is shown as
                            // "1234.50".
                            string strTotalAmount = TotalAmount.ToString("0.00");

                            if (billType == 1)
                                PurchaseList = new ListViewItem("型材采购");
                            else if (billType == 2)
                                PurchaseList = new ListViewItem("玻璃采购");
                            else
                                PurchaseList = new ListViewItem("配件辅料采购");

                            // The DataRow is kept in Tag so that lvPurchase_DoubleClick can read
                            // PurchaseOrderNo and PurchaseBillType.
                            PurchaseList.Tag = row;
                            PurchaseList.SubItems.Add(SupplierName);
                            PurchaseList.SubItems.Add(billNo);
                            PurchaseList.SubItems.Add(strTotalAmount);

                            lvPurchase.Items.Add(PurchaseList);
                        }
                    }
                    #endregion
                };
                // InvokeRequired is checked on the list view, but Invoke is called on the page
                // itself, which relies on both controls belonging to the same UI thread.
                if (lvPurchase.InvokeRequired)
                    this.Invoke(fillPurchase);
                else
                    fillPurchase();

                MethodInvoker md = () =>
                {
                    ListViewItem PaymentList;
                    lvPayment.Items.Clear();
                    if (dtRefPayment != null)
                    {
                        #region 根据单据创建付款单列表
                        foreach (DataRow row in dtRefPayment.Rows)
                        {
                            string SupplierName = row["SupplierNCodeName"].ToString().TrimEnd();
                            string billNoRef = row["BillCoding"].ToString().TrimEnd();

                            decimal paymentAmount = Convert.ToDecimal(row["OriginalPaymentAmount"]);
                            string strPaymentAmount = paymentAmount.ToString("0.00");

                            decimal DiscountAmount = Convert.ToDecimal(row["OriginalDiscountAmount"]);
                            string strDiscountAmount = DiscountAmount.ToString("0.00");

                            // The rate is formatted like the amounts, e.g. 0.9 is shown as "0.90".
                            decimal DiscountRate = Convert.ToDecimal(row["DiscountRate"]);
                            string strDiscountRate = DiscountRate.ToString("0.00");

                            string strApproveStatus;
                            // Only status 2 shows as approved; any other status, including 0,
                            // shows as not approved.
                            if (Convert.ToInt16(row["ApproveStatus"]) == 2)
                                strApproveStatus = "已审";
                            else
                                strApproveStatus = "未审";

                            // The subitem order must match the columns added in
                            // InitializeListView: supplier, bill number, payable, paid, discount
                            // rate and status.
                            PaymentList = new ListViewItem(SupplierName);
                            PaymentList.Tag = row;
                            PaymentList.SubItems.Add(billNoRef);
                            PaymentList.SubItems.Add(strPaymentAmount); //原币应付金额
                            PaymentList.SubItems.Add(strDiscountAmount); //原币折后金额
                            PaymentList.SubItems.Add(strDiscountRate); //折扣
                            PaymentList.SubItems.Add(strApproveStatus);

                            lvPayment.Items.Add(PaymentList);
                        }
                        #endregion
                    }
                };
                // The payment list is filled only after the purchase delegate has finished,
                // because Invoke does not return before then.
                if (lvPayment.InvokeRequired)
                    this.Invoke(md);
                else
                    md();
            }
        }
        #endregion

        #region 构造Form控件
        /// <summary>
        /// 查询分析窗体中列表的构建方法
        /// </summary>
        void InitializeListView()
        {
            // Needs lvPayment and lvPurchase from InitializeContainer. The double-click handlers
            // are attached here, so calling this twice would add duplicate columns and handlers.
            lvPayment.FullRowSelect = true;
            lvPayment.View = View.Details;
            lvPayment.Columns.Add("供应商", 50);
            lvPayment.Columns.Add("单据号", 50);
            lvPayment.Columns.Add("应付款", 50);
            lvPayment.Columns.Add("实付款", 50);
            lvPayment.Columns.Add("折扣率", 50);
            lvPayment.Columns.Add("状态", 40);
            lvPayment.DoubleClick += new System.EventHandler(lvPayment_DoubleClick);

            lvPurchase.FullRowSelect = true;
            lvPurchase.View = View.Details;
            lvPurchase.Columns.Add("采购类型", 60);
            lvPurchase.Columns.Add("供应商", 100);
            lvPurchase.Columns.Add("单据号", 70);
            lvPurchase.Columns.Add("采购总额", 60);
            lvPurchase.DoubleClick += new System.EventHandler(lvPurchase_DoubleClick);
        }
        #endregion
        #endregion
        #region 外部接口、属性
        
        #region 属性
        /// <summary>
        /// 筛选条件控件
        /// </summary>
        public RPPaymentManagerFilter PaymentManagerFilter
        {
            set
            {
                // The filter is kept here for QueryInThreadEvent and also handed to the
                // presentation. This setter needs paymentInStockAnalyze to be set first.
                this.paymentManagerFilter = value;
                this.paymentInStockAnalyze.PaymentManagerFilter = value;
            }
        }
        /// <summary>
        /// 适配器类型
        /// </summary>
        protected override Type AdapterResultType
        {
            get { return typeof(RPPaymentInStock_Result); }
        }

        /// <summary>
        /// Presentation类型
        /// </summary>
        protected override Type PresentationQueryType
        {
            get { return typeof(RPPaymentInStock_Query); }
        }
        #endregion
        /// <summary>
        /// 获取 Presentation
        /// </summary>
        /// <returns></returns>
        protected override PresentationQuery OnGetPresentationQuery()
        {
            // The subscription to QueryInThreadEvent is what routes each threaded query into the
            // lvNCodeItem refresh above.
            this.paymentInStockAnalyze = base.OnGetPresentationQuery() as RPPaymentInStock_Query;
            this.paymentInStockAnalyze.QueryInThreadEvent += new QueryInThreadEventHandler(paymentInStockAnalyze_QueryInThreadEvent);
            return this.paymentInStockAnalyze;
        }

        /// <summary>
        /// 获取结果适配器
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override ZalveZa.IAdapter.IAdapterResult OnGetAdapterResult(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
           // The adapter is bound to grdMain, and its selection event drives the related purchase
           // and payment lookups.
           this.uiAdapterResult = new RPPaymentInStock_Result(base.grdMain, this.adapterParameter);
           this.uiAdapterResult.AfterDataGridViewCellsSelection += new AfterDataGridViewCellsSelectionHandler(dgvMain_q_AfterDataGridViewCellsSelection);
           return this.uiAdapterResult;
        }

        /// <summary>
        /// 触发PresentationQuery类的PerformAction方法
        /// </summary>
        /// <param name="strAction"></param>
        public void PerformAction(string strAction)
        {
            // For the two price actions, the BillName of each selected line is joined with "、" and
            // a system log entry is written; every action, including these two, is then forwarded
            // to the presentation.
            if (strAction.Equals("btnApprovePrice"))
            {
                if (this.uiAdapterResult != null)
                {
                    string auditResult = "";
                    foreach (DataRow dr in this.uiAdapterResult.ReadSelectedLine())//采购订单记录
                    {
                        auditResult += dr["BillName"].ToString() + "、";
                    }
                    // The log call is made even when no line is selected; in that case the joined
                    // name list is empty.
                    ZalveZa.PageCommon.CommonHelper.SysLog("应付管理", "操作", "供应链_应付管理_确认单价", string.Format(string.Empty, auditResult));
                }
            }
            else if (strAction.Equals("btnUnApprovePrice"))
            {
                if (this.uiAdapterResult != null)
                {
                    string auditResult = "";
                    foreach (DataRow dr in this.uiAdapterResult.ReadSelectedLine())//采购订单记录
                    {
                        auditResult += dr["BillName"].ToString() + "、";
                    }
                    ZalveZa.PageCommon.CommonHelper.SysLog("应付管理", "操作", "供应链_应付管理_取消确认单价", string.Format(string.Empty, auditResult));
                }
            }

            this.paymentInStockAnalyze.PerformAction(strAction);
        }

        /// <summary>
        /// 页面外调用PresentationQuery类的PerformQuery方法
        /// </summary>
        public void PerformQuery()
        {
            this.paymentInStockAnalyze.PerformQuery();
        }

        /// <summary>
        /// 调用PresentationQuery类的PerformQuery方法
        /// </summary>
        /// <param name="strFilter"></param>
        public void PerformQuery(string strFilter)
        {
            // The custom criteria apply to this single query only and are cleared once it returns.
            this.paymentInStockAnalyze.CustomCriteria = strFilter;
            this.paymentInStockAnalyze.PerformQuery();
            this.paymentInStockAnalyze.CustomCriteria = "";
        }

       /// <summary>
        /// 打开筛选条件页面
        /// </summary>
        public void OpenCriterialPage()
        {
            // Opens the filter page by running the presentation's "btnFilter" action.
            this.paymentInStockAnalyze.PerformAction("btnFilter");//调用应付管理的筛选按钮
        }

        #endregion
       #region 修改窗体格式
        /// <summary>
        /// Closes the form carried by the event arguments.
        /// </summary>
        private void DockingEditPurchase(object obj, FormEventArgs o)
        {
            o.Form.Close();
        }


        /// <summary>
        /// Setting Cancel stops the close, so a docked form cannot be removed from the container by
        /// its close button.
        /// </summary>
        private void OnFormClose(object Sender, DockableFormClosingEventArgs e)
        {
            this.dockContainer1.GetFormInfo(e.Form);
            e.Cancel = true;
        }

        void InitializeContainer()
        {
            // The main grid's form has no control box; the other two forms keep theirs.
            formpurchase = new Form();
            formpurchase.ControlBox = false;

            formpurchaser = new Form();
            formpurchaser.Text = "";

            formeditpayment = new Form();
            formeditpayment.Text = "";

            lvPurchase = new ListView();
            lvPurchase.Dock = DockStyle.Fill;

            lvPayment = new ListView();
            lvPayment.Dock = DockStyle.Fill;

            // grdMain is moved out of its current parent into the first docked form, which is why
            // the grid has to exist before this method runs.
            formpurchase.Controls.Add(this.grdMain);
            formpurchaser.Controls.Add(lvPurchase);
            formeditpayment.Controls.Add(lvPayment);

            // The three Guids identify the docked forms, and the same values appear in
            // GetFormInstance.
            DockableFormInfo paymentinstockdocableMain = this.dockContainer1.Add(formpurchase,
                zAllowedDock.All, new Guid("096b52a7-5f4b-44ee-ab77-9830ec717002"));
            DockableFormInfo paymentinstockdocablePurchase = this.dockContainer1.Add(formpurchaser,
                zAllowedDock.Top, new Guid("3d8466c1-e406-4e47-b744-6915afe6e003"));
            DockableFormInfo paymentinstockdocablePayment = this.dockContainer1.Add(formeditpayment,
                zAllowedDock.Top, new Guid("1da6e328-d158-47de-a4ea-14172c287006"));

            // The order matters: the payment form is docked on the outer right first, the purchase
            // form is then docked below it, and the main grid fills the remaining inner area.
            this.dockContainer1.DockForm(paymentinstockdocablePayment, DockStyle.Right, zDockMode.Outer);
            this.dockContainer1.DockForm(paymentinstockdocablePurchase, paymentinstockdocablePayment, DockStyle.Bottom, zDockMode.Outer);
            this.dockContainer1.DockForm(paymentinstockdocableMain, DockStyle.Fill, zDockMode.Inner);
        }

        /// <summary>
        /// Builds a tool-window form that is not top level, so it can be hosted inside a container.
        /// objText is cast to string, so any value that is not a string throws
        /// InvalidCastException.
        /// </summary>
        static Form CreateADockableForm(int x, int y, int width, int height, Color foreColor, object objText)
        {
            Form form = new Form();
            form.Bounds = new System.Drawing.Rectangle(x, y, width, height);
            form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            form.Text = (string)objText;
            form.TopLevel = false;
            return form;
        }

        /// <summary>
        /// Maps each known Guid to a new form with fixed bounds and title, e.g. the main grid's
        /// Guid gives a 150 by 450 form at 700,100. Any other Guid throws
        /// InvalidOperationException.
        /// </summary>
        static Form GetFormInstance(Guid formID)
        {
            if (formID == new Guid("a6402b80-2ebd-4fd3-8930-024a6201d001"))
                return CreateADockableForm(200, 100, 150, 450, Color.LemonChiffon, "Form1");

            if (formID == new Guid("096b52a7-5f4b-44ee-ab77-9830ec717002"))
                return CreateADockableForm(700, 100, 150, 450, Color.LightBlue, "入库记录");

            if (formID == new Guid("3d8466c1-e406-4e47-b744-6915afe6e003"))
                return CreateADockableForm(700, 100, 150, 450, Color.LightBlue, "采购在途");

            if (formID == new Guid("0a3f4468-080b-404e-b012-997b93ed2005"))
                return CreateADockableForm(700, 100, 200, 150, Color.LightBlue, "Form 5 - [close disabled]");

            if (formID == new Guid("1da6e328-d158-47de-a4ea-14172c287006"))
                return CreateADockableForm(700, 100, 200, 150, Color.LightBlue, "出库记录");

            if (formID == new Guid("fe4d6143-1934-4df3-9fca-be8ddfe19008"))
                return CreateADockableForm(700, 100, 300, 450, Color.LightGreen, "Form 7");

            throw new InvalidOperationException();
        }
        #endregion
        #region 释放资源
        /// <summary>
        /// Disposes the designer components only when called with disposing true, then lets the
        /// base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        /// <summary>
        /// Creates dockContainer1 filling the whole page; this must run before InitializeContainer
        /// adds forms to it.
        /// </summary>
        private void InitializeComponent()
        {
            this.dockContainer1 = new DockContainer();
            this.SuspendLayout();
            // 
            // dockContainer1
            // 
            this.dockContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(118)))), ((int)(((byte)(118)))), ((int)(((byte)(118)))));
            this.dockContainer1.Dock = DockStyle.Fill;
            this.dockContainer1.Location = new System.Drawing.Point(0, 0);
            this.dockContainer1.Name = "dockContainer";
            this.dockContainer1.Size = new System.Drawing.Size(720, 610);
            this.dockContainer1.TabIndex = 1;
            // 
            // RPPaymentInStock_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dockContainer1);
            this.Name = "RPPaymentInStock_q";
            this.Size = new System.Drawing.Size(720, 610);
            this.ResumeLayout(false);

        }

       
        #endregion

    }
}
