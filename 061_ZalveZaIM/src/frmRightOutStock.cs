/*
 * Lists stock-out rows for one item category in a ListView, filtered by a criteria string from the
 * caller and by a date range. Setting eItemButtonType rebuilds the columns for MeterialItem,
 * GlassItem or FittingsItem. PerformQuery clears the list, stores the filter and starts a worker
 * thread. That thread adds the ApproveStatus and date conditions, runs a stored procedure and
 * marshals FillListView onto the UI thread. Editing either date retitles the form with the span in
 * days and repeats the query with the stored filter, and double-clicking a row opens that bill in
 * a dialog page chosen from the category and the row's bill class.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IM.Enums;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;

namespace ZalveZa.IM
{
    public partial class frmRightOutStock : Form
    {
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Last non-empty criteria given to PerformQuery, read by the worker thread and reused when
        /// a date changes; until PerformQuery is called, date edits just clear the list.
        /// </summary>
        private string filter = "";
        /// <summary>
        /// Result view written by the worker thread and read by FillListView on the UI thread; set
        /// to null when a running query is aborted.
        /// </summary>
        private DataView dv;
        /// <summary>
        /// Current query thread, checked by PerformQuery before it starts another one.
        /// </summary>
        Thread qT = null;
        /// <summary>
        /// Write-only: assigning it rebuilds the columns at once but does not reload rows, so call
        /// PerformQuery afterwards to make the rows match the new column layout.
        /// </summary>
        public ItemButtonType eItemButtonType
        {
            set
            {
                itemButtonType = value;
                IntialControls();
            }
        }
        /// <summary>
        /// Holds the enum's default value until eItemButtonType is set, and that is the value the
        /// constructor's IntialControls call sees.
        /// </summary>
        private ItemButtonType itemButtonType;
        public frmRightOutStock()
        {
            InitializeComponent();
            // Default range runs from ten days ago to tomorrow, so the condition BillDate <=
            // tomorrow's date still keeps today's bills; the editors show yyyy-MM-dd, so the
            // caption later reports 11 days.
            this.txtDateTo.Value4DB = DateTime.Now.AddDays(1);
            this.txtDateFrom.Value4DB = DateTime.Now.AddDays(-10);
            this.timer1 = new System.Windows.Forms.Timer();
            // Builds the columns for the default category; setting eItemButtonType rebuilds them.
            IntialControls();
            this.lvOutStock.DoubleClick += new EventHandler(lv_DoubleClick);
            // Both editors share one handler for a prompt return and one for an edit, so either
            // bound reruns the query.
            this.txtDateFrom.PromptReturn += new PromptReturnEventHandler(frmRightOutStock_PromptReturn);
            this.txtDateTo.PromptReturn += new PromptReturnEventHandler(frmRightOutStock_PromptReturn);
            this.txtDateFrom.ValueChangedByEdit += new EventHandler(txtDate_ValueChangedByEdit);
            this.txtDateTo.ValueChangedByEdit += new EventHandler(txtDate_ValueChangedByEdit);
        }

        /// <summary>
        /// Parses both editor texts to get the span for the caption, then requeries. Example: From
        /// ten days ago and To tomorrow gives ts.Days 11. Empty or unparsable text throws in
        /// Convert.ToDateTime, so the error handler runs and the query is skipped.
        /// </summary>
        void txtDate_ValueChangedByEdit(object e, EventArgs m)
        {
            try
            {
                TimeSpan ts = Convert.ToDateTime(this.txtDateTo.Text.ToString()) - Convert.ToDateTime(this.txtDateFrom.Text);
                this.Text = "近" + ts.Days.ToString() + "天出库记录";
                PerformQuery(filter);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Same caption and requery steps as txtDate_ValueChangedByEdit, run when a prompt returns
        /// in either date editor.
        /// </summary>
        private void frmRightOutStock_PromptReturn(object e, PromptReturnArgs m)
        {
            try
            {
                TimeSpan ts = Convert.ToDateTime(this.txtDateTo.Text.ToString()) - Convert.ToDateTime(this.txtDateFrom.Text);
                this.Text = "近" + ts.Days.ToString() + "天出库记录";
                PerformQuery(filter);

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Reads the first selected row's DataRowView, which FillListView stored in Tag. Its
        /// StockBillNo becomes the key of the page to open. Defaults are set first, the category
        /// block overrides the page and business object, and the switch on the bill class overrides
        /// the title and business object; a class ID with no case keeps the values set before it.
        /// </summary>
        private void lv_DoubleClick(object e, EventArgs m)
        {
            try
            {
                if (this.lvOutStock.SelectedItems.Count > 0)
                {
                    DataRowView drv = this.lvOutStock.SelectedItems[0].Tag as DataRowView;
                    long intPkeyValue = Convert.ToInt64(drv["StockBillNo"]);
                    Int32 stockType = Convert.ToInt32(drv["StockBillType"]);
                    int bdBillClassID = Convert.ToInt32(drv["BDBillClassID"]);
                    string strModuleLog = "供应链_仓库管理";
                    string strBizObjID = "10148";
                    string strTitle = "型材采购入库单";
                    string strPageID = "38002";
                    #region 型材
                    if (ItemButtonType.MeterialItem == itemButtonType)
                    {
                        switch (bdBillClassID)
                        {
                            case 223:
                                strBizObjID = "11079";
                                strTitle = "型材盈亏单";
                                break;
                            case 121:
                                strTitle = "型材领料单";
                                // The App_SimpleBill permission flag picks between two business
                                // object IDs for this bill class.
                                strBizObjID = ApplicationPermission.App_SimpleBill ? "12423" : "10148";
                                break;
                            case 129:
                                strTitle = "型材其他出库单";
                                strBizObjID = "10183";
                                break;
                            case 122:
                                strTitle = "型材销售出库单";
                                strBizObjID = "11101";
                                break;
                        }
                    }
                    #endregion
                    #region 玻璃
                    if (ItemButtonType.GlassItem == itemButtonType)
                    {
                        // The glass page and its default business object are set before the
                        // switch, so they apply even when no case matches.
                        strBizObjID = "10154";
                        strPageID = "38003";
                        switch (bdBillClassID)
                        {
                            case 223:
                                strBizObjID = "11081";
                                strTitle = "玻璃盈亏单";
                                break;
                            case 121:
                                strTitle = "玻璃领料单";
                                strBizObjID = ApplicationPermission.App_SimpleBill ? "12425" : "10154";
                                break;
                            case 129:
                                strTitle = "玻璃其他出库单";
                                strBizObjID = "10185";
                                break;
                            case 122:
                                strTitle = "玻璃销售出库单";
                                strBizObjID = "11103";
                                break;
                        }
                    }
                    #endregion
                    #region 配件
                    if (ItemButtonType.FittingsItem == itemButtonType)
                    {
                        // As for glass, the fittings page and its default business object are set
                        // before the switch.
                        strBizObjID = "10166";
                        strPageID = "38005";
                        switch (bdBillClassID)
                        {
                            case 223:
                                strBizObjID = "11083";
                                strTitle = "配件盈亏单";
                                break;
                            case 121:
                                strTitle = "配件及辅件领料单";
                                strBizObjID = ApplicationPermission.App_SimpleBill ? "12427" : "10166";
                                break;
                            case 129:
                                strTitle = "配件及辅件其他出库单";
                                strBizObjID = "10187";
                                break;
                            case 122:
                                strTitle = "配件销售出库单";
                                strBizObjID = "11105";
                                break;
                        }
                    }
                    #endregion
                    // Arguments are alternating name/value pairs; the page opens in edit status on
                    // the bill whose key is intPkeyValue.
                    BaseType.RequestPage.ShowDialogPage(BaseType.RequestPage.GetPageByURLParams(strPageID, "_PageStatus", "_Edit",
                        "_BizObjID", strBizObjID, "_ModuleLog", strModuleLog, "_PKeyValue", intPkeyValue.ToString(), "CustomPageTitle", strTitle));
                }
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Clears the columns and adds the set for the current category, starting with the bill
        /// date; the amount column is added only when the user holds the named operation
        /// permission. The rows are not touched.
        /// </summary>
        private void IntialControls()
        {
            this.lvOutStock.Columns.Clear();

            if (Enums.ItemButtonType.MeterialItem == itemButtonType)
            {
                lvOutStock.Columns.Add("单据日期", 60);
                this.lvOutStock.Columns.Add("型材", 70);
                this.lvOutStock.Columns.Add("长度", 70);
                this.lvOutStock.Columns.Add("颜色", 70);
                this.lvOutStock.Columns.Add("支数", 70);
                this.lvOutStock.Columns.Add("KG", 70);
                if (ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyHasPermissionByOptCode("A7300_CheckInOutStockAmountRecord"))
                {
                    this.lvOutStock.Columns.Add("金额", 70);
                }
            }

            if (Enums.ItemButtonType.GlassItem == itemButtonType)
            {
                lvOutStock.Columns.Add("单据日期", 60);
                this.lvOutStock.Columns.Add("玻璃", 70);
                this.lvOutStock.Columns.Add("规格", 100);
                this.lvOutStock.Columns.Add("玻璃材质", 70);
                this.lvOutStock.Columns.Add("块", 70);
                this.lvOutStock.Columns.Add("平方", 70);
                if (ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyHasPermissionByOptCode("A7300_CheckInOutStockAmountRecord"))
                {
                    this.lvOutStock.Columns.Add("金额", 70);
                }
            }
            //配件
            if (Enums.ItemButtonType.FittingsItem == itemButtonType)
            {
                lvOutStock.Columns.Add("单据日期", 60);
                this.lvOutStock.Columns.Add("配件及辅料", 70);
                this.lvOutStock.Columns.Add("规格", 100);
                this.lvOutStock.Columns.Add("单位", 50);
                this.lvOutStock.Columns.Add("数量", 50);
                if (ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyHasPermissionByOptCode("A7300_CheckInOutStockAmountRecord"))
                {
                    this.lvOutStock.Columns.Add("金额", 70);
                }
            }
        }


        /// <summary>
        /// An empty filter leaves the list empty and returns before the stored filter changes, so a
        /// later date edit reuses the previous filter. A query thread still running is aborted and
        /// dv cleared, so the new query replaces it.
        /// </summary>
        public void PerformQuery(string strFilter)
        {
            //先清空ListView，再调用查询存储过程,请求单据数据,再向ListView填充
            this.lvOutStock.Items.Clear();
            if (strFilter == "")
            {
                return;
            }
            if (qT != null)
            {
                if (qT.IsAlive && qT.ThreadState == System.Threading.ThreadState.Running)
                {
                    qT.Abort();
                    this.dv = null;
                }
            }
            // The worker reads this.filter, so it must be set before the thread starts.
            this.filter = strFilter;
            qT = new Thread(new ThreadStart(PerformQuerysp));
            qT.Start();
        }
        /// <summary>
        /// Runs on the worker thread. With filter "A or B" and both dates set, the criteria becomes
        /// "(A or B) and ApproveStatus=2 and BillDate&gt;='from' and BillDate &lt;='to'". The
        /// parentheses keep an OR in the filter from escaping the ApproveStatus test, quotes in the
        /// dates are doubled, and an empty date text drops that bound.
        /// </summary>
        private void PerformQuerysp()
        {
            try
            {
                string dTimeFrom = this.txtDateFrom.Text.ToString();
                string dTimeTo = this.txtDateTo.Text.ToString();
                string criteria = "(" + filter + ") and ApproveStatus=2";
                if (!string.IsNullOrEmpty(dTimeFrom))
                {
                    criteria = criteria + " and BillDate>='" + dTimeFrom.Replace("'", "''") + "'";
                }
                if (!string.IsNullOrEmpty(dTimeTo))
                {
                    criteria = criteria + " and BillDate <='" + dTimeTo.Replace("'", "''") + "'";
                }
                //创建参数表
                DataTable dtParam = new DataTable();
                // The stored procedure takes its input as a one-row table with a single Criterial
                // column.
                dtParam.Columns.Add("Criterial", typeof(string));
                //创建参数行并赋值
                DataRow drParam = dtParam.NewRow();
                drParam["Criterial"] = criteria;
                //添加参数行
                dtParam.Rows.Add(drParam);
                // Marks the row Unchanged after it has been added.
                dtParam.AcceptChanges();
                DataView dvResult = null;
                DataSet ds = null;
                // Results come back through the ref arguments; only the DataView is used.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1014305, dtParam, ref dvResult, ref ds);
                this.dv = dvResult;
                // Invoke blocks the worker until FillListView has finished on the UI thread.
                System.Windows.Forms.MethodInvoker mi = new MethodInvoker(FillListView);
                if (this.InvokeRequired)
                {
                    this.Invoke(mi);
                }
                else
                {
                    mi.Invoke();
                }
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Does nothing when dv is null. Otherwise adds one item per row, with the date as
        /// yy-MM-dd, the row in Tag for the double-click handler, and subitems in the same order as
        /// the category's columns.
        /// </summary>
        private void FillListView()
        {
            if (this.dv == null)
            {
                return;
            }
            foreach (DataRowView drv in this.dv)
            {
                DateTime billDate = Convert.ToDateTime(drv["BillDate"].ToString());
                ListViewItem item = new ListViewItem(billDate.ToString("yy-MM-dd"));
                item.Tag = drv;
                if (ItemButtonType.MeterialItem == itemButtonType)
                {
                    item.SubItems.Add(drv["ItemNCodeName"].ToString().TrimEnd());
                    // Length is rounded to a whole number (6000.4 shows as "6000"), piece counts
                    // get two decimals and CommonQty gets four.
                    item.SubItems.Add(Convert.ToDecimal(drv["ItemAttrib1"].ToString().TrimEnd()).ToString("0"));
                    item.SubItems.Add(drv["ItemAttrib4"].ToString().TrimEnd());
                    item.SubItems.Add(Convert.ToDecimal(drv["SndPureQty"].ToString().TrimEnd()).ToString("0.00"));
                    item.SubItems.Add(Convert.ToDecimal(drv["CommonQty"].ToString().TrimEnd()).ToString("0.0000"));
                    item.SubItems.Add(Convert.ToDecimal(drv["TotalAmount"].ToString().TrimEnd()).ToString("0.00"));
                }
                else if (ItemButtonType.GlassItem == itemButtonType)
                {
                    item.SubItems.Add(drv["ItemNCodeName"].ToString().TrimEnd());
                    // Builds the glass size as attribute 1 * attribute 2 * attribute 3, writing 0
                    // when the third is DBNull; 1200, 800 and null give "1200*800*0".
                    item.SubItems.Add(Convert.ToDecimal(drv["ItemAttrib1"].ToString().TrimEnd()).ToString("0") + "*"
                        + Convert.ToDecimal(drv["ItemAttrib2"].ToString().TrimEnd()).ToString("0") + "*"
                        + (drv["ItemAttrib3"] == DBNull.Value ? "0" : Convert.ToDecimal(drv["ItemAttrib3"].ToString().TrimEnd()).ToString("0")));
                    item.SubItems.Add(drv["ItemAttrib6"].ToString().TrimEnd());
                    item.SubItems.Add(Convert.ToDecimal(drv["SndPureQty"].ToString().TrimEnd()).ToString("0.00"));
                    item.SubItems.Add(Convert.ToDecimal(drv["CommonQty"].ToString().TrimEnd()).ToString("0.0000"));
                    item.SubItems.Add(Convert.ToDecimal(drv["TotalAmount"].ToString().TrimEnd()).ToString("0.00"));
                }
                else if (ItemButtonType.FittingsItem == itemButtonType)
                {
                    item.SubItems.Add(drv["ItemNCodeName"].ToString().TrimEnd());
                    item.SubItems.Add(drv["ItemModel"].ToString().TrimEnd());
                    item.SubItems.Add(drv["StockBillUOM"].ToString().TrimEnd());
                    // For fittings the quantity column shows CommonQty with two decimals, and no
                    // piece count is added.
                    item.SubItems.Add(Convert.ToDecimal(drv["CommonQty"].ToString().TrimEnd()).ToString("0.00"));
                    item.SubItems.Add(Convert.ToDecimal(drv["TotalAmount"].ToString().TrimEnd()).ToString("0.00"));
                }
                this.lvOutStock.Items.Add(item);
            }
            this.timer1.Enabled = false;
        }


        void frmRightIODetail_VisibleChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Frees the designer's component container, then lets the base Form dispose its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
