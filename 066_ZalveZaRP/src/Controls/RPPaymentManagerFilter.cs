/*
 * Filter panel for payable invoices that switches between purchase-invoice and other-invoice
 * modes, keeps a separate saved set of filter values for each mode, and raises events for the
 * hosting page to act on. The two mode buttons call ControlLockOperation, which saves the fields
 * into one HistoryFilter and restores the other before InvoiceType changes, then raise
 * TSSelectPaymentType. QuickCriteria turns the current field values and InvoiceType into a filter
 * expression string, while the refresh and custom-filter buttons only raise TSPerformCirterial and
 * TSPerformQuickQuery. Each list item carries its DataRow in Tag, and a double-click reports that
 * row's NCodeItemID through TSAfterListViewSelect. The click, check and list handlers catch
 * exceptions and pass them to WinFunction.DealWithError.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.RP.Args;
using ZalveZa.UIBase_Perm.Controls;

namespace ZalveZa.RP.Controls
{
    /// <summary>
    /// 审核付款付款添加筛选组件，用于应付采购发票，应付其他发票维护
    /// </summary>
    public partial class RPPaymentManagerFilter : UserControl
    {
        /// <summary>
        /// Backing delegates for the four public events; the event accessors below only combine
        /// into or remove from these fields, and each raise site checks for null first, so raising
        /// with no subscribers does nothing.
        /// </summary>
        private TSSelectPaymentTypeHandler solreLiaSelectPaymentType;
        private TSAfterListViewSelectHandler solreLiaAfterListViewSelect;
        private EventHandler solreLiaPerformCirterial;
        private EventHandler solreLiaPerformQuickQuery;

        /// <summary>
        /// 当前发票类型
        /// </summary>
        internal RPInvoiceType InvoiceType;

        /// <summary>
        /// 应付采购发票的筛选条件
        /// </summary>
        private HistoryFilter mPurchaseHistory;

        /// <summary>
        /// 应付其他发票的筛选条件
        /// </summary>
        private HistoryFilter mInvoiceHistory;

        /// <summary>
        /// 选择发票类型事件
        /// </summary>
        public event TSSelectPaymentTypeHandler TSSelectPaymentType
        {
            add { solreLiaSelectPaymentType += value; }
            remove { solreLiaSelectPaymentType -= value; }
        }

        /// <summary>
        /// 列表选择事件
        /// </summary>
        public event TSAfterListViewSelectHandler TSAfterListViewSelect
        {
            add { solreLiaAfterListViewSelect += value; }
            remove { solreLiaAfterListViewSelect -= value; }
        }

        /// <summary>
        /// 刷新事件
        /// </summary>
        public event EventHandler TSPerformCirterial
        {
            add { solreLiaPerformCirterial += value; }
            remove { solreLiaPerformCirterial -= value; }
        }

        /// <summary>
        /// 快速查询事件
        /// </summary>
        public event EventHandler TSPerformQuickQuery
        {
            add { solreLiaPerformQuickQuery += value; }
            remove { solreLiaPerformQuickQuery -= value; }
        }

        #region 构造及事件句柄

        /// <summary>
        /// PrepareControl runs before InitializeComponent, so none of the designer-created fields
        /// exist yet when it is called.
        /// </summary>
        public RPPaymentManagerFilter()
        {
            PrepareControl(this);
            InitializeComponent();
            mPurchaseHistory = new HistoryFilter();
            mInvoiceHistory = new HistoryFilter();
            txtBillCoding.CaptionForeColor = Color.Green;
            // The prompt handler forces fixed page parameters each time the supplier prompt asks
            // for them, and the list is reduced to the code and name columns.
            txtSupplier.PromptParmsNeed += new PromptParmsNeedEventHandler(txtSupplier_SetPromptDrivedParms);
            txtSupplier.PopupManageButtonVisible = false;
            txtSupplier.ListColumns.Clear();
            txtSupplier.ListColumns.Add("NCode");
            txtSupplier.ListColumns.Add("NCodeName");
            // These two columns line up with the RegionNCodeName and NCodeName values that
            // RestoreHistory writes into each item.
            lvList.Columns.Add("区域", 50);
            lvList.Columns.Add("名称", 145);
            lvList.DoubleClick += new EventHandler(lvList_DoubleClick);
            // Both date ranges start as the last seven days; OnLoad then switches to purchase
            // mode, and unless InvoiceType already equals RPPurchase at that point, RestoreHistory
            // overwrites these values from the freshly created mPurchaseHistory.
            DateTime dt = DateTime.Now;
            DateTime dtFrom = DateTime.Now.AddDays(-7);
            txtBillDateTo.Value4DB = dt;
            txtBillDateFrom.Value4DB = dtFrom;
            txtApproveTimeTo.Value4DB = dt;
            txtApproveTimeFrom.Value4DB = dtFrom;
        }


        #endregion

        /// <summary>
        /// 选择供应商，选择地区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void txtSupplier_SetPromptDrivedParms(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // Each key is added when absent and overwritten when present, so repeated prompts
                // never fail on a duplicate key and always end with the same two values.
                if (!e.PageParms.ContainsKey("NCodeClassID"))
                    e.PageParms.Add("NCodeClassID", "7");
                else
                    e.PageParms["NCodeClassID"] = "7";

                //加入类型供应商
                if (!e.PageParms.ContainsKey("TreeType"))
                    e.PageParms.Add("TreeType", "0");
                else
                    e.PageParms["TreeType"] = "0";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 添加组件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Going through PerformClick runs the full mode switch, including the history swap and
            // the TSSelectPaymentType event, so the host gets its initial mode notification the
            // same way as a user click.
            btnDisplayPurchaseInStock.PerformClick(); //默认显示应付采购发票
        }

    

        /// <summary>
        /// 获取ListView
        /// </summary>
        internal ListView GetListView()
        {
            // Exposes the list so outside code can fill it; the double-click handler and
            // SaveHistory expect items whose Tag is a DataRow and a list Tag that is a DataTable.
            return lvList;
        }

        /// <summary>
        /// 列表选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvList_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected item is reported. If its Tag is not a DataRow, the
                // as-cast yields null and the indexer throws, which lands in DealWithError instead
                // of raising the event.
                if (lvList.SelectedItems.Count > 0)
                {
                    AfterListViewSelectArgs evt = new AfterListViewSelectArgs(Convert.ToInt64((lvList.SelectedItems[0].Tag as DataRow)["NCodeItemID"]));
                    if (solreLiaAfterListViewSelect != null)
                        solreLiaAfterListViewSelect(sender, evt);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void cbPayedmentBill_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checking the box makes the approval dates required, matching QuickCriteria,
                // which throws when either date is blank in this mode.
                txtApproveTimeFrom.CanBeEmpty = !cbPayedmentBill.Checked;
                txtApproveTimeTo.CanBeEmpty = !cbPayedmentBill.Checked;
                if (cbPayedmentBill.Checked)//审核时间为空时给出默认范围
                {
                    // A default range is filled in only when both dates are blank; if just one is
                    // blank it stays blank, and QuickCriteria will still reject it.
                    if (txtApproveTimeFrom.Value4DB.ToString() == "" && txtApproveTimeTo.Value4DB.ToString() == "")
                    {
                        DateTime dt = DateTime.Now;
                        txtApproveTimeFrom.Value4DB = dt.AddDays(-10);
                        txtApproveTimeTo.Value4DB = dt;
                    }
                    // The two check boxes are kept mutually exclusive; if unchecking here raises
                    // the other handler, that handler sees Checked false and does nothing, so the
                    // two handlers do not loop.
                    cbUnApprovePrice.Checked = false;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 点击未核价单据选项时取消找不到对应应付单
        /// </summary>
        private void cbUnApprovePrice_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbUnApprovePrice.Checked)
                    cbPayedmentBill.Checked = false;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 应付采购发票
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDisplayPurchaseInStock_Click(object sender, EventArgs e)
        {
            try
            {
                // ControlLockOperation must run before InvoiceType is assigned, because it
                // compares against the old mode to decide whether to swap the saved histories;
                // assigning first would make it return early.
                ControlLockOperation(RPInvoiceType.RPPurchase);
                cbPayedmentBill.Caption = "";
                // The unpriced option exists only for purchase invoices; QuickCriteria also checks
                // InvoiceType, so a box left checked while hidden has no effect in other-invoice
                // mode.
                cbUnApprovePrice.Visible = true;
                InvoiceType = RPInvoiceType.RPPurchase;
                btnDisplayPurchaseInStock.BackColor = Color.LightBlue;
                btnOtherNeedPayment.BackColor = Color.Empty;
                if (solreLiaSelectPaymentType != null)
                    solreLiaSelectPaymentType(sender, new SelectPaymentTypeArgs(RPInvoiceType.RPPurchase));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 应付其他发票
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOtherNeedPayment_Click(object sender, EventArgs e)
        {
            try
            {
                // Same ordering rule as the purchase button: the history swap needs the previous
                // InvoiceType.
                ControlLockOperation(RPInvoiceType.RPInvoice);
                cbPayedmentBill.Caption = "";
                cbUnApprovePrice.Visible = false;
                InvoiceType = RPInvoiceType.RPInvoice;
                btnDisplayPurchaseInStock.BackColor = Color.Empty;
                btnOtherNeedPayment.BackColor = Color.LightBlue;
                if (solreLiaSelectPaymentType != null)
                    solreLiaSelectPaymentType(sender, new SelectPaymentTypeArgs(RPInvoiceType.RPInvoice));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


        /// <summary>
        /// 应付一览刷新，外面给一个事件进行该操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCriterial_Click(object sender, EventArgs e)
        {
            try
            {
                // The button does no filtering itself; the host's handler decides what refresh
                // means.
                if (solreLiaPerformCirterial != null)
                    solreLiaPerformCirterial(sender, e);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 快速查询条件
        /// </summary>
        public string QuickCriteria
        {
            get
            {
                // The base clause is chosen in order: the unlinked-payable box wins, then the
                // unpriced box in purchase mode, then a default per mode, and each branch assigns
                // a clause, so criteria is never empty after this chain.
                string criteria = "";
                if (cbPayedmentBill.Checked)
                {
                    if (txtApproveTimeFrom.Value4DB.ToString() == "" || txtApproveTimeTo.Value4DB.ToString() == "")
                        throw new Exception("审核日期不能为空！");
                    if (InvoiceType == RPInvoiceType.RPPurchase)
                        criteria = "( (ApproveStatus = 2 and HeaderTotalAmount<>0 and Abs(HeaderTotalAmount) <= Abs(GenPaymentTotalAmount)) or AdvancePaymentNo is not null )";
                    else
                        criteria = "(ApproveStatus = 2 and OriginalTotalAmount>0) ";
                }
                else if (cbUnApprovePrice.Checked && InvoiceType == RPInvoiceType.RPPurchase)
                    criteria = "ApproveStatus = 2 and  (Abs(HeaderTotalAmount)>Abs(GenPaymentTotalAmount) or HeaderTotalAmount = 0) and isnull(IsApprovePrice,0) = 0 and AdvancePaymentNo is null";
                else if (InvoiceType == RPInvoiceType.RPPurchase)
                    criteria = "(ApproveStatus = 2 and  (Abs(HeaderTotalAmount)>Abs(GenPaymentTotalAmount) or HeaderTotalAmount = 0) and AdvancePaymentNo is null)";
                else
                    criteria = "(ApproveStatus <> 2 or (ApproveStatus = 2 and  (InvoiceAmount>ReceivedAmount or InvoiceAmount = 0)))";

                // Optional parts are appended with " and " only when their field has a value, so
                // empty fields simply drop out of the expression.
                if (txtSupplier.SelectedID != null && txtSupplier.SelectedID.ToString() != "")
                {
                    if (criteria != "")
                        criteria += " and ";
                    criteria += "SupplierNCodeID = " + txtSupplier.SelectedID.ToString();
                }

                string billCoding = txtBillCoding.Value4DB.ToString();
                if (billCoding != "")
                {
                    if (criteria != "")
                        criteria += " and ";
                    // The search text goes inside a LIKE pattern with single quotes doubled, so
                    // input a'b becomes '%a''b%' and cannot end the string literal early; purchase
                    // mode matches BillName, other mode InvoiceName.
                    if (InvoiceType == RPInvoiceType.RPPurchase)
                        criteria += "BillName like '%" + billCoding.Replace("'", "''") + "%'";
                    else
                        criteria += "InvoiceName like '%" + billCoding.Replace("'", "''") + "%'";
                }

                // Only the date part is kept, so the lower bound starts at midnight of the chosen
                // day.
                if (txtBillDateFrom.Value4DB.ToString() != "")
                {
                    if (criteria != "")
                        criteria += " and ";
                    criteria += "BillDate >= '" + Convert.ToDateTime(txtBillDateFrom.Value4DB).ToString("yyyy-MM-dd") + "'";
                }

                if (txtBillDateTo.Value4DB.ToString() != "")
                {
                    // The upper bound is moved to the next day and compared with <, so a To value
                    // of day D includes every time on D; the approval range below uses the same
                    // rule.
                    DateTime billDateTo = Convert.ToDateTime(txtBillDateTo.Value4DB).AddDays(1);
                    if (criteria != "")
                        criteria += " and ";
                    criteria += "BillDate < '" + billDateTo.ToString("yyyy-MM-dd") + "'";
                }

                if (txtApproveTimeFrom.Value4DB.ToString() != "")
                {
                    if (criteria != "")
                        criteria += " and ";
                    criteria += "ApproveTime >= '" + Convert.ToDateTime(txtApproveTimeFrom.Value4DB).ToString("yyyy-MM-dd") + "'";
                }

                if (txtApproveTimeTo.Value4DB.ToString() != "")
                {
                    DateTime approveTimeTo = Convert.ToDateTime(txtApproveTimeTo.Value4DB).AddDays(1);
                    if (criteria != "")
                        criteria += " and ";
                    criteria += "ApproveTime < '" + approveTimeTo.ToString("yyyy-MM-dd") + "'";
                }
                return criteria;
            }
        }

        /// <summary>
        /// 切换发票类型时保存当前筛选条件并恢复目标类型的筛选条件
        /// </summary>
        /// <param name="invoiceType"></param>
        private void ControlLockOperation(RPInvoiceType invoiceType)
        {
            // Selecting the mode that is already active leaves the fields and histories untouched.
            if (invoiceType == InvoiceType)
                return;
            // The outgoing mode's values are saved before the incoming mode's are restored, since
            // restoring overwrites the same controls.
            if (invoiceType == RPInvoiceType.RPPurchase)
            {
                SaveHistory(mInvoiceHistory);
                RestoreHistory(mPurchaseHistory);
            }
            else
            {
                SaveHistory(mPurchaseHistory);
                RestoreHistory(mInvoiceHistory);
            }
        }

        /// <summary>
        /// 保存当前筛选条件
        /// </summary>
        /// <param name="history"></param>
        private void SaveHistory(HistoryFilter history)
        {
            // Dates are stored from the editors' Text while the bill code and supplier are stored
            // from Value4DB; RestoreHistory writes all of them back through Value4DB. The unpriced
            // check box is not part of the snapshot.
            history.FromDateAltText = txtApproveTimeFrom.Text;
            history.ToDateAltText = txtApproveTimeTo.Text;
            history.SecondaryFilter = txtBillCoding.Value4DB;
            history.FromDateText = txtBillDateFrom.Text;
            history.ToDateText = txtBillDateTo.Text;
            history.IsRangeEnabled = cbPayedmentBill.Checked;
            history.PrimaryFilter = txtSupplier.Value4DB;
            // The list table is copied so later changes to the live list do not alter the
            // snapshot; when the list has no Tag, the previous snapshot is kept rather than
            // cleared.
            if (lvList.Tag != null)
                history.HistoryTable = (lvList.Tag as DataTable).Copy();
        }

        /// <summary>
        /// 恢复筛选条件及供应商列表
        /// </summary>
        /// <param name="history"></param>
        private void RestoreHistory(HistoryFilter history)
        {
            // Dates are restored before the check box, so when setting Checked raises its handler,
            // it sees the restored dates and only fills defaults if both are blank.
            txtApproveTimeFrom.Value4DB = history.FromDateAltText;
            txtApproveTimeTo.Value4DB = history.ToDateAltText;
            txtBillCoding.Value4DB = history.SecondaryFilter;
            txtBillDateFrom.Value4DB = history.FromDateText;
            txtBillDateTo.Value4DB = history.ToDateText;
            cbPayedmentBill.Checked = history.IsRangeEnabled;
            txtSupplier.Value4DB = history.PrimaryFilter;
            // With no saved table, the list keeps whatever rows the other mode left in it.
            if (history.HistoryTable == null)
                return;
            // Copying again keeps the stored snapshot separate from the table now bound to the
            // list, so repeated switches always restore the same saved rows.
            DataTable table = history.HistoryTable.Copy();
            lvList.Tag = table;
            lvList.Items.Clear();
            foreach (DataRow row in table.Rows)
            {
                ListViewItem item = new ListViewItem(row["RegionNCodeName"].ToString());
                item.SubItems.Add(row["NCodeName"].ToString());
                // Storing the row in Tag is what lets the double-click handler read NCodeItemID
                // later.
                item.Tag = row;
                lvList.Items.Add(item);
            }
        }

        /// <summary>
        /// 获取选择目标
        /// </summary>
        /// <param name="iSelectType"></param>
        /// <returns></returns>
        public string GetSelectTarget(int iSelectType)
        {
            // Returns the SelectTarget value of the first matching row for the given SelectType,
            // or an empty string when the query returns null or no rows.
            DataView dv = ClientExcuteSQL.ExecuteViewQuery(19200, "SelectTarget", "SelectType = " + iSelectType);
            if (dv != null && dv.Count > 0)
                return dv[0]["SelectTarget"].ToString();
            return string.Empty;
        }

        #region 其他代码

        /// <summary>
        /// 快速查询事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuickQuery_Click(object sender, EventArgs e)
        {
            try
            {
                // Like the refresh button, this only raises the event; exceptions from the host's
                // handlers are caught here and passed to DealWithError.
                if (solreLiaPerformQuickQuery != null)
                    solreLiaPerformQuickQuery(sender, e);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion
    }
}
