/*
 * Lists approved stock-in records for the period set in two date editors, with columns that depend
 * on the item kind set through eItemButtonType. PerformQuery stores the caller's filter, clears
 * the list and starts a worker thread. initListData adds the mode, approval and date conditions,
 * sends the criteria to ExecuteSP as a one-row table, and stores the result in dv. It then
 * marshals SetTreeListAndLabelStatus onto the UI thread to fill the rows. Editing either date
 * retitles the form and reruns the last filter, and double-clicking a row opens the matching bill
 * as a dialog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using ZalveZa.UIBase_Perm;
using ZalveZa.IM.Enums;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.AppShop;

namespace ZalveZa.IM
{
    /// <summary>
    /// 通过三层请求查询入库记录
    /// </summary>
    public class frmRightInStock : Form
    {
        public frmRightInStock()
        {
            InitializeComponent();
            // The upper bound is set one day ahead because initListData compares BillDate against
            // it with <=, so bills from today still fall inside the default window.
            dateTo.Value4DB = DateTime.Now.AddDays(1);
            dateFrom.Value4DB = DateTime.Now.AddDays(-10);
            utilitiesTimer = new System.Windows.Forms.Timer();
            // Builds columns for the default itemButtonType. They are rebuilt whenever
            // eItemButtonType is assigned.
            SetUtilityPanelMode();
            lvInStock.DoubleClick += lvInStock_DoubleClick;

            // Both editors share the same two handlers, so a change to either end of the range
            // retitles the form and requeries.
            dateTo.PromptReturn += dateTo_PromptReturn;
            dateTo.ValueChangedByEdit += dateTo_ValueChangedByEdit;
            dateFrom.ValueChangedByEdit += dateTo_ValueChangedByEdit;
            dateFrom.PromptReturn += dateTo_PromptReturn;

            // With an empty filter, the date handlers only clear the list until PerformQuery has
            // been called with a non-empty filter.
            strPromptFilter = "";
        }

        #region Logic-私有类成员变量
        private System.Windows.Forms.Timer utilitiesTimer;
        ItemButtonType itemButtonType;
        /// <summary>
        /// Write-only. Setting it rebuilds the columns but does not requery, so assign it before
        /// PerformQuery so that SetTreeListAndLabelStatus adds sub-items in the same layout.
        /// </summary>
        public ZalveZa.IM.Enums.ItemButtonType eItemButtonType
        {
            set
            {
                itemButtonType = value;
                SetUtilityPanelMode();
            }
        }

        /// <summary>
        /// Last non-empty filter given to PerformQuery. The date handlers reuse it, and
        /// initListData wraps it in parentheses.
        /// </summary>
        string strPromptFilter;
        /// <summary>
        /// Written by the worker thread in initListData and read on the UI thread in
        /// SetTreeListAndLabelStatus.
        /// </summary>
        DataView dv;
        Thread thnInitListData;
        #endregion

        #region Event-事件处理程序
        /// <summary>
        /// 双击打开对应的入库单据
        /// </summary>
        private void lvInStock_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // With no selection the double-click does nothing.
                if (lvInStock.SelectedItems.Count > 0)
                {
                    // Tag holds the DataRowView stored by SetTreeListAndLabelStatus, so the bill
                    // fields come straight from the query result.
                    DataRowView drv = lvInStock.SelectedItems[0].Tag as DataRowView;
                    long stockBillNo = Convert.ToInt64(drv["StockBillNo"]);
                    int stockBillType = Convert.ToInt32(drv["StockBillType"]);
                    int bdBillClassID = Convert.ToInt32(drv["BDBillClassID"]);

                    string moduleLog = "供应链_仓库管理";
                    string pageKey = "";
                    string bizObjID = "10143";
                    string customPageTitle = "型材采购入库单";

                    // stockBillType picks pageKey and a default bizObjID, then bdBillClassID may
                    // replace bizObjID and the title, and App_SimpleBill picks between two
                    // variants for class 102. For example, type 2 with class 102 and
                    // App_SimpleBill false gives pageKey "38003", bizObjID "10150" and title
                    // "玻璃采购入库单". Other class IDs keep the type's default bizObjID and the initial
                    // title. A type outside 1 to 3 leaves pageKey empty.
                    if (stockBillType == 1)
                    {
                        bizObjID = "10143";
                        pageKey = "38002";
                        if (bdBillClassID == 223)
                        {
                            moduleLog += "";
                            bizObjID = "11079";
                            customPageTitle = "型材盈亏单";
                        }
                        else if (bdBillClassID == 102)
                        {
                            if (ApplicationPermission.App_SimpleBill)
                            {
                                moduleLog += "";
                                customPageTitle = "型材入库单";
                                bizObjID = "12416";
                            }
                            else
                            {
                                moduleLog += "";
                                customPageTitle = "型材采购入库单";
                                bizObjID = "10143";
                            }
                        }
                        else if (bdBillClassID == 109)
                        {
                            moduleLog += "";
                            customPageTitle = "型材其他入库单";
                            bizObjID = "10177";
                        }
                    }
                    else if (stockBillType == 2)
                    {
                        bizObjID = "10150";
                        pageKey = "38003";
                        if (bdBillClassID == 223)
                        {
                            moduleLog += "";
                            bizObjID = "11081";
                            customPageTitle = "玻璃盈亏单";
                        }
                        else if (bdBillClassID == 102)
                        {
                            if (ApplicationPermission.App_SimpleBill)
                            {
                                moduleLog += "";
                                customPageTitle = "玻璃入库单";
                                bizObjID = "12418";
                            }
                            else
                            {
                                moduleLog += "";
                                customPageTitle = "玻璃采购入库单";
                                bizObjID = "10150";
                            }
                        }
                        else if (bdBillClassID == 109)
                        {
                            moduleLog += "";
                            customPageTitle = "玻璃其他入库单";
                            bizObjID = "10179";
                        }
                    }
                    else if (stockBillType == 3)
                    {
                        bizObjID = "10164";
                        pageKey = "38005";
                        if (bdBillClassID == 223)
                        {
                            moduleLog += "";
                            bizObjID = "11083";
                            customPageTitle = "配件盈亏单";
                        }
                        else if (bdBillClassID == 102)
                        {
                            if (ApplicationPermission.App_SimpleBill)
                            {
                                moduleLog += "";
                                customPageTitle = "配件及辅件入库单";
                                bizObjID = "12420";
                            }
                            else
                            {
                                moduleLog += "";
                                customPageTitle = "配件及辅件采购入库单";
                                bizObjID = "10164";
                            }
                        }
                        else if (bdBillClassID == 109)
                        {
                            moduleLog += "";
                            customPageTitle = "配件及辅件其他入库单";
                            bizObjID = "10181";
                        }
                    }

                    // The array is the page key followed by name/value pairs, which open the bill
                    // in edit status with the bill number as the key value and the chosen title.
                    ZalveZa.BaseType.RequestPage.ShowDialogPage(ZalveZa.BaseType.RequestPage.GetPageByURLParams(new string[] { pageKey, "_PageStatus", "_Edit", "_BizObjID", bizObjID, "_ModuleLog", moduleLog, "_PKeyValue", stockBillNo.ToString(), "CustomPageTitle", customPageTitle }));
                }
            }
            catch (Exception myE)
            {
                // Any failure while reading the row or opening the page goes to DealWithError
                // instead of escaping the event.
                ZalveZa.Helper.WinFunction.DealWithError(myE);
            }
        }

        void dateTo_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                // The title shows whole days between the two editor texts. With the constructor
                // defaults (now minus 10 and now plus 1), that gives 11 and the title "近11天入库记录".
                // Empty or unparsable text throws here, so the query is skipped and the error goes
                // to DealWithError.
                TimeSpan ts = Convert.ToDateTime(dateTo.Text.ToString()) - Convert.ToDateTime(dateFrom.Text);
                this.Text = "近" + ts.Days + "天入库记录";
                PerformQuery(strPromptFilter);
            }
            catch (Exception myE)
            {
                ZalveZa.Helper.WinFunction.DealWithError(myE);
            }
        }

        void dateTo_PromptReturn(object sender, PromptReturnArgs e)
        {
            try
            {
                // Same as the edit handler, run when the editor's prompt returns a value.
                TimeSpan ts = Convert.ToDateTime(dateTo.Text.ToString()) - Convert.ToDateTime(dateFrom.Text);
                this.Text = "近" + ts.Days + "天入库记录";
                PerformQuery(strPromptFilter);
            }
            catch (Exception myE)
            {
                ZalveZa.Helper.WinFunction.DealWithError(myE);
            }
        }
        #endregion

        #region Display-操作List显示的字段
        private void SetUtilityPanelMode()
        {
            // Columns are cleared first so that repeated assignments to eItemButtonType do not
            // stack duplicate headers.
            lvInStock.Columns.Clear();
            switch (itemButtonType)
            {
                case ItemButtonType.MeterialItem:
                    lvInStock.Columns.Add("单据日期", 60);
                    lvInStock.Columns.Add("供应商", 70);
                    lvInStock.Columns.Add("型材", 70);
                    lvInStock.Columns.Add("长度", 70);
                    lvInStock.Columns.Add("颜色", 70);
                    lvInStock.Columns.Add("支数", 70);
                    lvInStock.Columns.Add("KG", 70);
                    // The amount header appears only when the user holds this operation code. The
                    // other headers do not depend on permission.
                    if (PerformVerifyPermission.VerifyHasPermissionByOptCode("A7300_CheckInOutStockAmountRecord"))
                        lvInStock.Columns.Add("金额", 70);
                    break;
                case ItemButtonType.GlassItem:
                    lvInStock.Columns.Add("单据日期", 60);
                    lvInStock.Columns.Add("玻璃", 70);
                    lvInStock.Columns.Add("规格", 100);
                    lvInStock.Columns.Add("玻璃材质", 70);
                    lvInStock.Columns.Add("块", 70);
                    lvInStock.Columns.Add("平方", 70);
                    if (PerformVerifyPermission.VerifyHasPermissionByOptCode("A7300_CheckInOutStockAmountRecord"))
                        lvInStock.Columns.Add("金额", 70);
                    break;
                case ItemButtonType.FittingsItem:
                    lvInStock.Columns.Add("单据日期", 60);
                    lvInStock.Columns.Add("配件及辅料", 70);
                    lvInStock.Columns.Add("规格", 100);
                    lvInStock.Columns.Add("单位", 50);
                    lvInStock.Columns.Add("数量", 50);
                    if (PerformVerifyPermission.VerifyHasPermissionByOptCode("A7300_CheckInOutStockAmountRecord"))
                        lvInStock.Columns.Add("金额", 70);
                    break;
            }
        }

        /// <summary>
        /// Clears the list straight away, even when the filter is empty and no query follows.
        /// </summary>
        public void PerformQuery(string strFilter)
        {
            //现在开始在这里采用三层通讯,查询到后再填充
            lvInStock.Items.Clear();
            // An empty filter leaves strPromptFilter unchanged and starts no thread.
            if (strFilter != "")
            {
                if (thnInitListData != null)
                {
                    // A previous worker still running is aborted and dv is reset, so
                    // SetTreeListAndLabelStatus does not show stale rows from the earlier query.
                    if (thnInitListData.IsAlive && thnInitListData.ThreadState == ThreadState.Running)
                    {
                        thnInitListData.Abort();
                        dv = null;
                    }
                }
                this.strPromptFilter = strFilter;
                // Each call starts a new thread. The query runs off the UI thread so the form
                // stays responsive during ExecuteSP.
                thnInitListData = new Thread(initListData);
                thnInitListData.Start();
            }
        }

        private void initListData()
        {
            // Any exception in the query or the Invoke ends the worker without touching the list,
            // so the list stays as PerformQuery left it: empty.
            try
            {
                //12-5-30需求：传入参数为开始结束时间
                string filtertime = dateFrom.Text.ToString();
                string filterTimeTo = dateTo.Text.ToString();
                // With filter F, the result is "(F) and StockInOutMode=1 and ApproveStatus=2 and
                // BillDate>='from' and BillDate <='to'". The parentheses keep an OR inside F from
                // escaping the added conditions.
                string filter = "(" + strPromptFilter + ") and StockInOutMode=1 and ApproveStatus=2";
                if (filtertime != "")
                {
                    // Single quotes in the editor text are doubled so that the date literal stays
                    // one quoted string. An empty editor drops that bound entirely.
                    filter += " and BillDate>='" + filtertime.Replace("'", "''") + "'";
                }
                if (filterTimeTo != "")
                {
                    filter += " and BillDate <='" + filterTimeTo.Replace("'", "''") + "'";
                }
                filter += "";

                // The criteria travel as a one-row table with a single Criterial column.
                // AcceptChanges marks the row as unchanged before it is sent.
                DataTable dt = new DataTable();
                DataRow dr;
                dt.Columns.Add("Criterial", typeof(string));
                dr = dt.NewRow();
                dr["Criterial"] = filter;
                dt.Rows.Add(dr);
                dt.AcceptChanges();

                DataView dv = null;
                DataSet dsForServerUpdate = null;
                //a7300里只查 采购入库的
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1014305, dt, ref dv, ref dsForServerUpdate);
                // The local result is copied to the field only after ExecuteSP returns, so the UI
                // reads either null or a complete view.
                this.dv = dv;
                MethodInvoker mthSetList = new MethodInvoker(SetTreeListAndLabelStatus);
                // Invoke blocks the worker until the list is filled on the UI thread. This is
                // required because WinForms controls may only be touched from their own thread.
                if (InvokeRequired)
                {
                    Invoke(mthSetList);
                }
                else
                {
                    mthSetList();
                }
            }
            catch (Exception)
            {

            }
        }

        private void SetTreeListAndLabelStatus()
        {
            // dv is null when no query has completed or the last one was aborted.
            if (dv == null)
                return;
            foreach (DataRowView dr in dv)
            {
                DateTime billDate = Convert.ToDateTime(dr["BillDate"].ToString());
                // The first column is the bill date as yy-MM-dd, and the row view is kept in Tag
                // for the double-click handler.
                ListViewItem newItem = new ListViewItem(billDate.ToString("yy-MM-dd"));
                newItem.Tag = dr;
                // The sub-items must follow the column order from SetUtilityPanelMode for the same
                // itemButtonType, or values land under the wrong headers.
                switch (itemButtonType)
                {
                    case ItemButtonType.MeterialItem:
                        newItem.SubItems.Add(dr["SupplierNCodeName"].ToString().TrimEnd());
                        newItem.SubItems.Add(dr["ItemNCodeName"].ToString().TrimEnd());
                        // Length is shown with no decimals, piece count with two, and weight with
                        // four.
                        newItem.SubItems.Add(Convert.ToDecimal(dr["ItemAttrib1"].ToString().TrimEnd()).ToString("0"));
                        newItem.SubItems.Add(dr["ItemAttrib4"].ToString().TrimEnd());
                        newItem.SubItems.Add(Convert.ToDecimal(dr["SndPureQty"].ToString().TrimEnd()).ToString("0.00"));
                        newItem.SubItems.Add(Convert.ToDecimal(dr["CommonQty"].ToString().TrimEnd()).ToString("0.0000"));
                        newItem.SubItems.Add(Convert.ToDecimal(dr["TotalAmount"].ToString().TrimEnd()).ToString("0.00"));
                        break;
                    case ItemButtonType.GlassItem:
                        newItem.SubItems.Add(dr["ItemNCodeName"].ToString().TrimEnd());
                        // Builds the size as first*second*third attribute, each with no decimals.
                        // A null third attribute shows as 0, so 1200, 800 and null give
                        // "1200*800*0".
                        newItem.SubItems.Add(string.Concat(new string[]{
		                    Convert.ToDecimal(dr["ItemAttrib1"].ToString().TrimEnd()).ToString("0"),
		                    "*",
		                    Convert.ToDecimal(dr["ItemAttrib2"].ToString().TrimEnd()).ToString("0"),
		                    "*",
		                    dr["ItemAttrib3"] == DBNull.Value
                                ? "0"
		                        : Convert.ToDecimal(dr["ItemAttrib3"].ToString().TrimEnd()).ToString("0")
	                    }));
                        newItem.SubItems.Add(dr["ItemAttrib6"].ToString().TrimEnd());
                        newItem.SubItems.Add(Convert.ToDecimal(dr["SndPureQty"].ToString().TrimEnd()).ToString("0.00"));
                        newItem.SubItems.Add(Convert.ToDecimal(dr["CommonQty"].ToString().TrimEnd()).ToString("0.0000"));
                        newItem.SubItems.Add(Convert.ToDecimal(dr["TotalAmount"].ToString().TrimEnd()).ToString("0.00"));
                        break;
                    case ItemButtonType.FittingsItem:
                        newItem.SubItems.Add(dr["ItemNCodeName"].ToString().TrimEnd());
                        newItem.SubItems.Add(dr["ItemModel"].ToString().TrimEnd());
                        newItem.SubItems.Add(dr["StockBillUOM"].ToString().TrimEnd());
                        // Fittings show only the common quantity, with four decimals, after the
                        // unit.
                        newItem.SubItems.Add(Convert.ToDecimal(dr["CommonQty"].ToString().TrimEnd()).ToString("0.0000"));
                        newItem.SubItems.Add(Convert.ToDecimal(dr["TotalAmount"].ToString().TrimEnd()).ToString("0.00"));
                        break;
                }
                lvInStock.Items.Add(newItem);
            }
            // Turns the utility timer off once the list has been filled.
            utilitiesTimer.Enabled = false;
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView lvInStock;
        private System.Windows.Forms.Panel pnlDate;
        private System.Windows.Forms.Label lblTo;
        private ZalveZa.Controls.TSEditor dateTo;
        private ZalveZa.Controls.TSEditor dateFrom;

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The controls are released by
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the date panel at the top and lets the list fill the rest in details view with
        /// full-row selection. Both editors format dates as yyyy-MM-dd, and that text goes straight
        /// into the BillDate conditions built by initListData.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvInStock = new System.Windows.Forms.ListView();
            this.pnlDate = new System.Windows.Forms.Panel();
            this.dateFrom = new ZalveZa.Controls.TSEditor();
            this.dateTo = new ZalveZa.Controls.TSEditor();
            this.lblTo = new System.Windows.Forms.Label();
            this.pnlDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvInStock
            // 
            this.lvInStock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvInStock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvInStock.FullRowSelect = true;
            this.lvInStock.HideSelection = false;
            this.lvInStock.Location = new System.Drawing.Point(0, 24);
            this.lvInStock.Name = "lvInStock";
            this.lvInStock.Size = new System.Drawing.Size(292, 249);
            this.lvInStock.TabIndex = 0;
            this.lvInStock.UseCompatibleStateImageBehavior = false;
            this.lvInStock.View = System.Windows.Forms.View.Details;
            // 
            // pnlDate
            // 
            this.pnlDate.Controls.Add(this.lblTo);
            this.pnlDate.Controls.Add(this.dateTo);
            this.pnlDate.Controls.Add(this.dateFrom);
            this.pnlDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDate.Location = new System.Drawing.Point(0, 0);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Size = new System.Drawing.Size(292, 24);
            this.pnlDate.TabIndex = 1;
            // 
            // dateFrom
            // 
            this.dateFrom.FormatString = "yyyy-MM-dd";
            this.dateFrom.IncludeNCodeForbidden = false;
            this.dateFrom.Location = new System.Drawing.Point(6, 2);
            this.dateFrom.Name = "txtDateFrom";
            this.dateFrom.NCodeClassID = 0;
            this.dateFrom.PromptBizObjID = 0;
            this.dateFrom.ResetInputPromptDataNextTime = false;
            this.dateFrom.SelectionStart = 0;
            this.dateFrom.ShowImageBox = false;
            this.dateFrom.Size = new System.Drawing.Size(119, 18);
            this.dateFrom.TabIndex = 0;
            this.dateFrom.Text = "";
            this.dateFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Date;
            this.dateFrom.WordWrap = true;
            // 
            // dateTo
            // 
            this.dateTo.FormatString = "yyyy-MM-dd";
            this.dateTo.IncludeNCodeForbidden = false;
            this.dateTo.Location = new System.Drawing.Point(161, 2);
            this.dateTo.Name = "txtDateTo";
            this.dateTo.NCodeClassID = 0;
            this.dateTo.PromptBizObjID = 0;
            this.dateTo.ResetInputPromptDataNextTime = false;
            this.dateTo.SelectionStart = 0;
            this.dateTo.ShowImageBox = false;
            this.dateTo.Size = new System.Drawing.Size(119, 18);
            this.dateTo.TabIndex = 1;
            this.dateTo.Text = "";
            this.dateTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Date;
            this.dateTo.WordWrap = true;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(136, 5);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(17, 12);
            this.lblTo.TabIndex = 2;
            this.lblTo.Text = "";
            // 
            // frmRightInStock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.lvInStock);
            this.Controls.Add(this.pnlDate);
            this.Name = "frmRightInStock";
            this.Text = "";
            this.pnlDate.ResumeLayout(false);
            this.pnlDate.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
