/*
 * Shows in-transit purchase lines for one of three item kinds in a details list. PerformQuery
 * clears the list, stores the filter and starts a worker thread running QueryData. QueryData adds
 * fixed in-transit conditions, stores the result in resultView and runs BindData on the UI thread.
 * BindData fills rows whose cells must match the columns InitColumns built for the same
 * itemButtonType, so eItemButtonType should be set before querying. Double-clicking a row opens an
 * edit page chosen by the row's bill type.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.IM.Enums;

namespace ZalveZa.IM
{
    /// <summary>
    /// 供应链模块--右侧查询--在途查询
    /// </summary>
    public partial class frmRightInTransit : Form
    {
        /// <summary>
        /// Created in the constructor and switched off at the end of BindData.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Written by PerformQuery on the UI thread and read by QueryData on the worker thread.
        /// </summary>
        private string queryFilter;
        /// <summary>
        /// Hand-off from the worker thread to BindData, which does nothing while this is null.
        /// </summary>
        private DataView resultView;
        /// <summary>
        /// Latest background query, checked by PerformQuery before a new one starts.
        /// </summary>
        private System.Threading.Thread queryThread;
        /// <summary>
        /// Drives both the headers in InitColumns and the fields BindData reads; holds the enum's
        /// default until eItemButtonType is set.
        /// </summary>
        private ItemButtonType itemButtonType;
        /// <summary>
        /// 设置查询界面类型
        /// </summary>
        public ItemButtonType eItemButtonType
        {
            set
            {
                // The type and the headers change together; items already listed are left as they
                // are.
                itemButtonType = value;
                InitColumns();
            }
        }

        /// <summary>
        /// 供应链模块--右侧查询--在途查询
        /// </summary>
        public frmRightInTransit()
        {
            // Starts empty so QueryData never concatenates a null filter.
            queryFilter = "";
            ApplyStyle(this);
            InitializeComponent();
            timer = new Timer();
            // Builds headers for whatever itemButtonType holds at construction.
            InitColumns();
            this.lvInTransit.DoubleClick += new EventHandler(lvInTransit_DoubleClick);
        }

        /// <summary>
        /// Opens the bill behind the selected row as a dialog page in edit mode.
        /// </summary>
        private void lvInTransit_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (this.lvInTransit.SelectedItems.Count > 0)
                {
                    // Tag holds the DataRowView set in BindData; the as cast yields null for any
                    // other Tag.
                    System.Data.DataRowView oDataRowView = this.lvInTransit.SelectedItems[0].Tag as System.Data.DataRowView;

                    // PurchaseOrderNo becomes the page's primary key value; a DBNull here throws
                    // InvalidCastException, which reaches the catch below.
                    long lID = Convert.ToInt64(oDataRowView["PurchaseOrderNo"]);
                    int iBillType = Convert.ToInt32(oDataRowView["PurchaseBillType"]);

                    string strModuleLog = "供应链_仓库管理";
                    // Stays empty for bill types other than 1, 2 or 3, so the check before the
                    // call opens nothing.
                    string strPageID = "";
                    string strBizObjID = "";

                    // Type 1 appends to the module log, giving "供应链_仓库管理供应链_采购验收"; types 2 and 3
                    // share a page ID, differ only in business object ID, and keep the base log.
                    if (iBillType == 1)
                    {
                        strModuleLog += "供应链_采购验收";
                        strPageID = Convert.ToInt32(39003).ToString();
                        strBizObjID = "10168";
                    }
                    else if (iBillType == 2)
                    {
                        strPageID = Convert.ToInt32(39004).ToString();
                        strBizObjID = "10171";
                    }
                    else if (iBillType == 3)
                    {
                        strPageID = Convert.ToInt32(39004).ToString();
                        strBizObjID = "10173";
                    }

                    if (strPageID != "" && strBizObjID != "")
                    {
                        // After the page ID the array alternates names and values:
                        // _PageStatus=_Edit, _BizObjID, _ModuleLog and _PKeyValue.
                        ZalveZa.BaseType.RequestPage.ShowDialogPage(ZalveZa.BaseType.RequestPage.GetPageByURLParams(new string[] { strPageID, "_PageStatus", "_Edit", "_BizObjID", strBizObjID, "_ModuleLog", strModuleLog, "_PKeyValue", lID.ToString() }));
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Yields 7, 6 or 5 columns, matching the date text plus 6, 5 or 4 subitems added in
        /// BindData for the same type.
        /// </summary>
        private void InitColumns()
        {
            // Clearing first keeps repeated calls from appending duplicate headers.
            this.lvInTransit.Columns.Clear();

            // For any other enum value the list ends up with no columns.
            switch (this.itemButtonType)
            {
                case ItemButtonType.MeterialItem:
                    #region 如果是型材
                    this.lvInTransit.Columns.Add("单据日期", 60);
                    this.lvInTransit.Columns.Add("供应商", 70);
                    this.lvInTransit.Columns.Add("型材", 70);
                    this.lvInTransit.Columns.Add("长度", 70);
                    this.lvInTransit.Columns.Add("颜色", 70);
                    this.lvInTransit.Columns.Add("在途支数", 70);
                    this.lvInTransit.Columns.Add("在途重量", 70);
                    #endregion
                    break;

                case ItemButtonType.GlassItem:
                    #region 玻璃
                    this.lvInTransit.Columns.Add("单据日期", 60);
                    this.lvInTransit.Columns.Add("玻璃", 70);
                    this.lvInTransit.Columns.Add("规格", 100);
                    this.lvInTransit.Columns.Add("玻璃材质", 70);
                    this.lvInTransit.Columns.Add("在途块数", 70);
                    this.lvInTransit.Columns.Add("在途平方数", 70);
                    #endregion
                    break;

                case ItemButtonType.FittingsItem:
                    #region 配件
                    this.lvInTransit.Columns.Add("单据日期", 60);
                    this.lvInTransit.Columns.Add("配件及辅料", 70);
                    this.lvInTransit.Columns.Add("规格", 100);
                    this.lvInTransit.Columns.Add("单位", 50);
                    this.lvInTransit.Columns.Add("在途数量", 50);
                    #endregion
                    break;
            }
        }

        public void PerformQuery(string strFilter)
        {
            // Clearing happens before the empty check, so an empty filter just blanks the list.
            this.lvInTransit.Items.Clear();
            if (strFilter == "")
            {
                return;
            }
            // Only a thread in the Running state is aborted; one waiting or sleeping is left
            // alone, and nulling resultView then keeps an aborted query's rows from being bound.
            if (this.queryThread != null && this.queryThread.IsAlive && this.queryThread.ThreadState == System.Threading.ThreadState.Running)
            {
                this.queryThread.Abort();
                this.resultView = null;
            }
            // Set before the new thread starts so QueryData reads this filter.
            this.queryFilter = strFilter;
            try
            {
                this.queryThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.QueryData));
                this.queryThread.Start();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void QueryData()
        {
            try
            {
                // A filter such as "ItemType=1" becomes "(ItemType=1) and isnull(PurchaseQty,0)>0
                // and …": positive quantity, a positive second quantity unless ItemType is 3,
                // something unreceived in either unit, and not completed.
                DataView dataView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(60101, "(" + this.queryFilter + ") and isnull(PurchaseQty,0)>0 and (isnull(SndPurchaseQty,0)>0 or ItemType=3) and (UnReceivedQty<>0 or SndUnReceivedQty<>0) and IsCompleted =0");
                this.resultView = dataView;
                System.Windows.Forms.MethodInvoker d = new System.Windows.Forms.MethodInvoker(this.BindData);
                // Invoke blocks this worker until BindData finishes on the UI thread; when already
                // on it, BindData is called directly.
                if (this.InvokeRequired)
                {
                    this.Invoke(d);
                    return;
                }
                d();
            }
            catch (Exception)
            {
            }
        }

        private void BindData()
        {
            if (this.resultView == null)
            {
                return;
            }

            foreach (DataRowView oRow in this.resultView)
            {
                // The date goes through its string form and is shown as yy-MM-dd.
                DateTime dtBill = Convert.ToDateTime(oRow["BillDate"].ToString());
                ListViewItem oItem = new ListViewItem(dtBill.ToString("yy-MM-dd"));
                // Keeps the source row so the double-click handler can read its order number and
                // bill type.
                oItem.Tag = oRow;

                switch (this.itemButtonType)
                {
                    case ItemButtonType.MeterialItem:
                        oItem.SubItems.Add(oRow["SupplierNCodeName"].ToString().TrimEnd());
                        oItem.SubItems.Add(oRow["ItemNCodeName"].ToString().TrimEnd());
                        // The "0" format rounds to a whole number, so 5999.6 shows as "6000".
                        oItem.SubItems.Add(Convert.ToDecimal(oRow["ItemAttrib1"].ToString().TrimEnd()).ToString("0"));
                        oItem.SubItems.Add(oRow["ItemAttrib4"].ToString().TrimEnd());
                        // Second quantity shown with four decimals, main quantity with two.
                        oItem.SubItems.Add(Convert.ToDecimal(oRow["SndPurchaseQty"].ToString().TrimEnd()).ToString("0.0000"));
                        oItem.SubItems.Add(Convert.ToDecimal(oRow["PurchaseQty"].ToString().TrimEnd()).ToString("0.00"));
                        break;

                    case ItemButtonType.GlassItem:
                        oItem.SubItems.Add(oRow["ItemNCodeName"].ToString().TrimEnd());
                        // Builds A*B*C; only the third part tolerates DBNull, so 1200, 800 and a
                        // null third value give "1200*800*0".
                        oItem.SubItems.Add(Convert.ToDecimal(oRow["ItemAttrib1"].ToString().TrimEnd()).ToString("0")
                            + "*" + Convert.ToDecimal(oRow["ItemAttrib2"].ToString().TrimEnd()).ToString("0")
                            + "*" + (Convert.IsDBNull(oRow["ItemAttrib3"]) ? "0" : Convert.ToDecimal(oRow["ItemAttrib3"].ToString().TrimEnd()).ToString("0")));
                        oItem.SubItems.Add(oRow["ItemAttrib6"].ToString().TrimEnd());
                        oItem.SubItems.Add(Convert.ToDecimal(oRow["SndPurchaseQty"].ToString().TrimEnd()).ToString("0.0000"));
                        oItem.SubItems.Add(Convert.ToDecimal(oRow["PurchaseQty"].ToString().TrimEnd()).ToString("0.00"));
                        break;

                    case ItemButtonType.FittingsItem:
                        oItem.SubItems.Add(oRow["ItemNCodeName"].ToString().TrimEnd());
                        oItem.SubItems.Add(oRow["ItemModel"].ToString().TrimEnd());
                        oItem.SubItems.Add(oRow["UOM"].ToString().TrimEnd());
                        // Fittings show only the main quantity, matching their single quantity
                        // column.
                        oItem.SubItems.Add(Convert.ToDecimal(oRow["PurchaseQty"].ToString().TrimEnd()).ToString("0.00"));
                        break;
                }

                this.lvInTransit.Items.Add(oItem);
            }

            // Skipped when resultView was null, since the method returns early.
            this.timer.Enabled = false;
        }

        /// <summary>
        /// Releases designer-tracked components, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
