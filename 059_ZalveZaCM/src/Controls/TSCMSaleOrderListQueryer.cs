/*
 * A sales order list page that loads its data only after a 300 ms timer tick. The tick builds the
 * query presenter from a small dictionary, subscribes to its UIOpenResult to hand back a result
 * adapter bound to grdMain, opens it by configuration and shows the row count. The buttons read
 * the checked rows through that adapter. Each one then calls a presenter action, opens a dialog,
 * or calls a stored procedure once per row. Grid clicks and the edit button build invoice args and
 * raise the public events for the host page to handle. mPresentationQuery and mAdapterResult are
 * shared by almost every handler, and they exist only after the timer tick and the open callback
 * have run.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System;
using ZalveZa.Helper;
using System.Collections.Generic;
using System.Data;
using ZalveZa.PageCommon;
using System.Text;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.CM.Args;
using ZalveZa.CM.Adapter;
using ZalveZa.CM.Presentation;
using ZalveZa.BaseType;
using ZalveZa.AppShop;
using ZalveZa.AppConfig;
using ZalveZa.Controls;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
namespace ZalveZa.CM.Controls
{
    /// <summary>
    /// 销售订单列表查询器
    /// </summary>
    public partial class TSCMSaleOrderListQueryer : UIPageBase
    {
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private CMSaleOrderList_Result mAdapterResult;
        /// <summary>
        /// Created in timer1_OverTick_BeforeQery, not in the constructor; every query and
        /// approve/unapprove/delete/field-config action goes through it.
        /// </summary>
        private CMSaleOrderList_Query mPresentationQuery;
        #region 字段
        /// <summary>
        /// Backing delegate for OnDoubleClickEnterEditSaleOrder; btnEdit_Click also tries it first,
        /// before the single-click handler.
        /// </summary>
        private TSCMInvoiceHeaderDetailEventHandle mDoubleClickEnterEditSaleOrderHandle;
        /// <summary>
        /// Backing delegate for OnClickEnterEditSaleOrder; grdMain_CellClick raises only this one,
        /// and btnEdit_Click uses it only when no double-click handler is attached.
        /// </summary>
        private TSCMInvoiceHeaderDetailEventHandle mClickEnterEditSaleOrderHandle;
        /// <summary>
        /// Backing delegate for OnEnterReportTemplateFactory, raised by EnterReportTemplateFactory
        /// when frmReport fires its own event of the same name.
        /// </summary>
        private EventHandler mEnterReportTemplateFactory;

        /// <summary>
        /// 报表管理
        /// </summary>
        private TSCMReportPrinter reportPrinter;
        /// <summary>
        /// Built in TSInitializeExt around txtDateStart and txtDateEnd and placed directly on
        /// pnlAll.
        /// </summary>
        private TSCMDateFilter dateFilter;

        /// <summary>
        /// 菜单类型
        /// </summary>
        private int iMenuType;

        /// <summary>
        /// One-shot delay: OnLoad enables it, and the first tick disables it before doing the
        /// initial open and query.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlAll;
        private System.Windows.Forms.Panel pnlGrid;
        private TSDataGridViewExt grdMain;
        private System.Windows.Forms.Panel pnlControl;
        private System.Windows.Forms.Panel pnlCtrlButton;
        private TSCMButton btnDel;
        private TSCMButton btnUnApprove;
        private TSCMButton btnEdit;
        private TSCMButton btnApprove;
        private System.Windows.Forms.Panel pnlListFilter;
        private System.Windows.Forms.Panel pnlQueryText;
        private TSCMQueryButton btnQuery;
        private System.Windows.Forms.Panel pnlQueryDescription;
        private System.Windows.Forms.PictureBox pbQueryDescription;
        private TSEditor txtDateEnd;
        private TSEditor txtDateStart;
        private TSEditor txtInvoiceName;
        private ITSEditorNew txtCustomer;
        private TSCMButton btnPrint;
        private System.Windows.Forms.Label lblCount;
        private TSCMButton btnCalShow;
        private TSCMButton btnCal;
        private TSCMButton btnFieldShow;
        private TSCMButton btnCostBudget;
        #endregion
        #region 构造函数
        /// <summary>
        /// InitializeComponent must run before TSInitializeExt and before any handler wiring,
        /// because both read and attach to controls it creates.
        /// </summary>
        public TSCMSaleOrderListQueryer(TSCMReportPrinter reportPrinter, int iMenuType)
        {
            nsd(this);
            InitializeComponent();

            //初始化状态
            this.timer1 = new System.Windows.Forms.Timer();
            // The first query runs 300 ms after OnLoad enables the timer.
            this.timer1.Interval = 300;
            this.timer1.Tick += this.timer1_OverTick_BeforeQery;

            // Stored so the tick can pass it to the query presenter under the "MenuType" key.
            this.iMenuType = iMenuType;
            this.reportPrinter = reportPrinter;
            // Depends on the designer positions of pnlListFilter, pnlQueryText and btnQuery to
            // place the date filter.
            TSInitializeExt();

            //绑定事件
            this.btnApprove.Click += this.btnApprove_Click;
            this.btnEdit.Click += this.btnEdit_Click;
            this.btnUnApprove.Click += this.btnUnApprove_Click;
            this.btnDel.Click += this.btnDelete_Click;
            this.btnPrint.Click += this.btnPrint_Click;
            this.btnCal.Click += this.btnCal_Click;
            this.btnCalShow.Click += this.btnCalShow_Click;
            this.grdMain.CellValueChanged += this.grdMain_CellValueChanged;
            this.grdMain.CellDoubleClick += this.grdMain_CellDoubleClick;
            this.grdMain.CellClick += this.grdMain_CellClick;
            this.btnQuery.Click += this.devBtnQuery_Click;
            this.txtInvoiceName.KeyDown += this.txtInvoiceName_KeyDown;
            this.pnlQueryText.Paint += this.pnlQueryText_Paint;
            this.pbQueryDescription.Paint += this.ctl_Paint;
            this.pnlQueryDescription.Paint += this.pnlQueryDescription_Paint;

            // Moves the second-row buttons to 40 pixels below first-row buttons, overriding the
            // designer locations; btnPrint at (16,12) puts btnCal at (16,52) instead of (101,50).
            this.btnCal.Location = new Point(this.btnPrint.Location.X, this.btnPrint.Location.Y + 40);
            // btnEdit at (101,12) puts btnCalShow at (101,52).
            this.btnCalShow.Location = new Point(this.btnEdit.Location.X, this.btnEdit.Location.Y + 40);
            // btnQuery at (375,9) puts btnFieldShow at (425,19).
            this.btnFieldShow.Location = new Point(this.btnQuery.Location.X + 50, this.btnQuery.Location.Y + 10);
            this.btnFieldShow.Click += this.ShowListField;
            // btnDel at (187,12) puts btnCostBudget at (187,52).
            this.btnCostBudget.Location = new Point(this.btnDel.Location.X, this.btnDel.Location.Y + 40);
            // The designer sets this button to Visible = false; this line shows it anyway.
            this.btnCostBudget.Visible = true;
            this.btnCostBudget.Click += this.btnCostBudget_Click;
        }
        #endregion

        #region 事件

        /// <summary>
        /// 双击进入销售订单编辑窗口
        /// </summary>
        public event TSCMInvoiceHeaderDetailEventHandle OnDoubleClickEnterEditSaleOrder
        {
            // Explicit accessors store subscribers in the backing field, so handlers can test it
            // for null and invoke it directly.
            add { this.mDoubleClickEnterEditSaleOrderHandle = (TSCMInvoiceHeaderDetailEventHandle)Delegate.Combine(this.mDoubleClickEnterEditSaleOrderHandle, value); }
            remove { this.mDoubleClickEnterEditSaleOrderHandle = (TSCMInvoiceHeaderDetailEventHandle)Delegate.Remove(this.mDoubleClickEnterEditSaleOrderHandle, value); }
        }

        /// <summary>
        /// 单击进入销售订单编辑窗口
        /// </summary>
        public event TSCMInvoiceHeaderDetailEventHandle OnClickEnterEditSaleOrder
        {
            add { this.mClickEnterEditSaleOrderHandle = (TSCMInvoiceHeaderDetailEventHandle)Delegate.Combine(this.mClickEnterEditSaleOrderHandle, value); }
            remove { this.mClickEnterEditSaleOrderHandle = (TSCMInvoiceHeaderDetailEventHandle)Delegate.Remove(this.mClickEnterEditSaleOrderHandle, value); }
        }

        /// <summary>
        /// 选中报表模板工厂后的事件
        /// </summary>
        public event EventHandler OnEnterReportTemplateFactory
        {
            add { this.mEnterReportTemplateFactory = (EventHandler)Delegate.Combine(this.mEnterReportTemplateFactory, value); }
            remove { this.mEnterReportTemplateFactory = (EventHandler)Delegate.Remove(this.mEnterReportTemplateFactory, value); }
        }
        #endregion
        #region 控制对象事件
        /// <summary>
        /// 批量重算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCal_Click(object sender, EventArgs e)
        {
            try
            {

                // Works on the rows whose checkbox is ticked, not the current grid line.
                List<DataRow> rows = this.mAdapterResult.ReadSelectedCheckBox();
                if (rows.Count <= 0)
                {
                    WinFunction.ShowNormalMessage("请选择数据行批量重算。");
                    return;
                }

                foreach (DataRow row in rows)
                {
                    DataView ncodeview = null;
                    long matid = Convert.ToInt64(row["ItemNCodeID"].ToString().Trim());
                    // Looks up ItemType for the row's ItemNCodeID; a row with no match is skipped
                    // with no message.
                    ncodeview = PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1028300, "ItemType", string.Format("ItemNCodeID ={0}", matid)) as DataView;
                    if (ncodeview.Count <= 0)
                    {
                        continue;
                    }
                    // Only the first returned row's ItemType is used.
                    int iITemType = Convert.ToInt32(ncodeview.Table.Rows[0]["ItemType"]);
                    //重算料
                    long lInvoiceDetailID = Convert.ToInt64(row["InvoiceDetailID"]);
                    long lBOMHeaderID = Convert.ToInt64(row["BOMHeaderID"]);
                    long lInvoiceDetailWPDoorInfoID = 0;
                    // A non-zero ItemType means the row carries door info, so its
                    // InvoiceDetailWPDoorInfoID is read; for zero the ID stays 0 and MoreInfo
                    // stays DBNull.
                    if (iITemType != 0)//若是二扣料则带二扣料ID
                    {
                        lInvoiceDetailWPDoorInfoID = Convert.ToInt64(row["InvoiceDetailWPDoorInfoID"]);
                    }
                    // A fresh one-row table is built for each selected row, so the stored
                    // procedure is called once per row. SessionID, LoginName, IsCalculate and
                    // CalculateMsg are left unset.
                    DataTable tbCal = new DataTable();
                    tbCal.Columns.Add("InvoiceDetailID", typeof(long));
                    tbCal.Columns.Add("BOMHeaderID", typeof(long));
                    tbCal.Columns.Add("IsReCal", typeof(bool));
                    tbCal.Columns.Add("SessionID", typeof(long));
                    tbCal.Columns.Add("LoginName", typeof(string));
                    tbCal.Columns.Add("IsCalculate", typeof(bool));
                    tbCal.Columns.Add("CalculateMsg", typeof(string));
                    tbCal.Columns.Add("MoreInfo", typeof(object));

                    DataRow rowCal = tbCal.NewRow();
                    rowCal["InvoiceDetailID"] = lInvoiceDetailID;
                    rowCal["BOMHeaderID"] = lBOMHeaderID;
                    rowCal["IsReCal"] = 1;
                    if (iITemType != 0)
                    {
                        ZalveZa.DoorDesign.BLSteel.DoorConfigResultbyItemInfo.DClass mc = new ZalveZa.DoorDesign.BLSteel.DoorConfigResultbyItemInfo.DClass();
                        rowCal["MoreInfo"] = mc.SetInfo(lInvoiceDetailWPDoorInfoID);
                    }
                    tbCal.Rows.Add(rowCal);
                    // Marks the new row Unchanged rather than Added before the table is passed to
                    // ExecuteSP.
                    tbCal.AcceptChanges();

                    DataView objResult = null;
                    DataSet dsResult = null;

                    // objResult and dsResult are not read afterwards. If a call throws, the loop
                    // stops in the catch block and rows already sent are not undone.
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(271505, tbCal, ref objResult, ref dsResult);

                }
                // Shown after the loop whenever no exception occurred, including when every row
                // was skipped by the ItemType lookup.
                WinFunction.ShowNormalMessage("重算料成功。");

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                List<DataRow> lstRows = this.mAdapterResult.ReadSelectedCheckBox();
                if (lstRows.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请选择有效行");
                    return;
                }
                // Only the first checked row is used. The second argument is 1 when its door info
                // ID is positive and 0 otherwise, with DBNull counted as 0.
                long INVONO = Convert.ToInt64(lstRows[0]["InvoiceNo"]);
                long InvoiceDetailWPDoorInfoID = (lstRows[0]["InvoiceDetailWPDoorInfoID"] == DBNull.Value ? 0 : Convert.ToInt64(lstRows[0]["InvoiceDetailWPDoorInfoID"]));
                TSCMInvoiceHeaderDetailArgs args = new TSCMInvoiceHeaderDetailArgs(INVONO, InvoiceDetailWPDoorInfoID > 0 ? 1 : 0);

                // If neither event has a subscriber, clicking Edit does nothing.
                if (this.mDoubleClickEnterEditSaleOrderHandle != null)
                {
                    this.mDoubleClickEnterEditSaleOrderHandle(sender, args);
                }
                else if (this.mClickEnterEditSaleOrderHandle != null)
                {
                    this.mClickEnterEditSaleOrderHandle(sender, args);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
 

        private void btnPrint_Click(object sender, EventArgs e)
        {
            //获取报表管理
            List<DataRow> lstRows = this.mAdapterResult.ReadSelectedCheckBox();

            //获取报表 
            frmReport frm = new frmReport();
            frm.SetCurrentRows(lstRows);
            // Subscribed before PreShowPage so the template-factory event is forwarded to this
            // page's own subscribers.
            frm.OnEnterReportTemplateFactory += this.EnterReportTemplateFactory;
            frm.PreShowPage();
            RequestPage.ShowDialogPage(frm);
        }

        private void btnCostBudget_Click(object sender, EventArgs e)
        {
            // Reads expiry dates from the module display row. A missing or DBNull "@ExpireDateCB"
            // gives DateTime.MinValue, and a missing "@ExpireDate" leaves the default DateTime.
            DataRow rowModule = (DataRow)Settings.GetModuleDisplay();
            DateTime dtExpireDateCB = DateTime.MinValue;
            DateTime dtExpireDate = new DateTime();

            if (rowModule.Table.Columns.Contains("@ExpireDateCB"))
            {
                dtExpireDateCB = Convert.ToDateTime(rowModule["@ExpireDateCB"] != System.DBNull.Value ? rowModule["@ExpireDateCB"] : (object)DateTime.MinValue);
            }
            if (rowModule.Table.Columns.Contains("@ExpireDate"))
            {
                dtExpireDate = Convert.ToDateTime(rowModule["@ExpireDate"]);
            }
            // The prompt is built from both dates, a Monday/Thursday list, -30 and the current
            // cost-budget permission flag. Its dialog is shown only when mbExpire is true.
            ZalveZa.PageCommon.frmBuyPrompt frm = new ZalveZa.PageCommon.frmBuyPrompt(dtExpireDate, dtExpireDateCB, new List<DayOfWeek?>() { DayOfWeek.Monday, DayOfWeek.Thursday }, -30, ApplicationPermission.App_SOLRELIACostBudget, "");
            if (frm.mbExpire)
            {
                frm.ShowDialog();
                // Checked only after the prompt was shown; when mbExpire is false, the method goes
                // on whatever the permission flag is.
                if (!ApplicationPermission.App_SOLRELIACostBudget)
                {
                    return;
                }
            }

            string lstCbInvoiceDetailIDStr = "";
            string lstCbBOMHeaderIDStr = "";
            StringBuilder CbInvoiceDetailIDStr = new StringBuilder();
            StringBuilder CbBOMHeaderIDStr = new StringBuilder();
            List<DataRow> lstRows = this.mAdapterResult.ReadSelectedCheckBox();
            if (lstRows.Count <= 0)
            {
                WinFunction.ShowNormalMessage("请选择有效的数据行！");
                return;
            }

            // Builds two comma-separated ID lists and skips blank values. BOMHeaderIDs 5, blank
            // and 7 give "5,7". The lists are built separately, so their positions need not line
            // up.
            foreach (DataRow row in lstRows)
            {
                // TrimEnd with an empty char array trims trailing white space.
                lstCbBOMHeaderIDStr = row["BOMHeaderID"].ToString().TrimEnd(new char[] { });
                if (!string.IsNullOrWhiteSpace(lstCbBOMHeaderIDStr))
                {
                    if (CbBOMHeaderIDStr.Length > 0)
                    {
                        CbBOMHeaderIDStr.Append(",");
                    }
                    CbBOMHeaderIDStr.Append(lstCbBOMHeaderIDStr);
                }
                lstCbInvoiceDetailIDStr = row["InvoiceDetailID"].ToString().TrimEnd(new char[] { });
                if (!string.IsNullOrWhiteSpace(lstCbInvoiceDetailIDStr))
                {
                    if (CbInvoiceDetailIDStr.Length > 0)
                    {
                        CbInvoiceDetailIDStr.Append(",");
                    }
                    CbInvoiceDetailIDStr.Append(lstCbInvoiceDetailIDStr);
                }
            }

            try
            {
                // The target page gets its parameters as alternating key/value strings: _BizObjID,
                // BOMHeaderIDStr, InvoiceDetailIDStr and Action.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { 46013.ToString(), "_BizObjID", "20011", "BOMHeaderIDStr", CbBOMHeaderIDStr.ToString(), "InvoiceDetailIDStr", CbInvoiceDetailIDStr.ToString(), "Action", "btnMeterial" }));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnCalShow_Click(object sender, EventArgs e)
        {
            try
            {
                List<DataRow> rows = this.mAdapterResult.ReadSelectedCheckBox();
                // Exactly one checked row is required, so the loop below runs once.
                if (rows.Count <= 0)
                {
                    WinFunction.ShowNormalMessage("请选择数据行查看算料结果。");
                    return;
                }
                else if (rows.Count > 1)
                {
                    WinFunction.ShowNormalMessage("请选择其中一行查看算料结果。");
                    return;
                }

                long DropDoorStructHeaderID = 0;
                long BOMHeaderID = 0;
                long InvoiceDetailID = 0;
                long InvoiceDetailWPDoorInfoID = 0;
                foreach (DataRow row in rows)
                {
                    DropDoorStructHeaderID = Convert.ToInt64(row["BOMDoorHeaderID"]);
                    BOMHeaderID = Convert.ToInt64(row["BOMHeaderID"]);
                    InvoiceDetailID = Convert.ToInt64(row["InvoiceDetailID"]);

                    // DBNull in InvoiceDetailWPDoorInfoID becomes 0; the other three columns are
                    // converted directly.
                    InvoiceDetailWPDoorInfoID = (row["InvoiceDetailWPDoorInfoID"] == DBNull.Value ? 0 : Convert.ToInt64(row["InvoiceDetailWPDoorInfoID"]));

                }

                //获取报表 
                if (DropDoorStructHeaderID == 0)
                {
                    WinFunction.ShowNormalMessage("该物料还没有设置公式BOM!");
                    return;
                }
                CMCalculateResult_q frm = new CMCalculateResult_q(InvoiceDetailID, DropDoorStructHeaderID, BOMHeaderID, InvoiceDetailWPDoorInfoID);
                RequestPage.ShowDialogPage(frm);

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnUnApprove_Click(object sender, EventArgs e)
        {
            try
            {
                // The presenter runs the action by name; this page does no selection check of its
                // own.
                this.mPresentationQuery.PerformAction("btnUnApprove");

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnApprove_Click(object sender, EventArgs e)
        {
            try
            {
                this.mPresentationQuery.PerformAction("btnApprove");

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                this.mPresentationQuery.PerformAction("btnDel");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
                return;
            }
        }

        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Uses the grid's current line rather than the checkboxes, and raises only the
                // double-click event.
                List<DataRow> lstRows = this.mAdapterResult.ReadSelectedLine();
                if (lstRows.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请选择有效行");
                    return;
                }
                long INVONO = Convert.ToInt64(lstRows[0]["InvoiceNo"]);
                long InvoiceDetailWPDoorInfoID = (lstRows[0]["InvoiceDetailWPDoorInfoID"] == DBNull.Value ? 0 : Convert.ToInt64(lstRows[0]["InvoiceDetailWPDoorInfoID"]));
                TSCMInvoiceHeaderDetailArgs args = new TSCMInvoiceHeaderDetailArgs(INVONO, InvoiceDetailWPDoorInfoID > 0 ? 1 : 0);

                if (this.mDoubleClickEnterEditSaleOrderHandle != null)
                {
                    this.mDoubleClickEnterEditSaleOrderHandle(sender, args);
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        private void grdMain_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            long INVONO;
            TSCMInvoiceHeaderDetailArgs args;
            try
            {
                // A click in the Z_Select checkbox column is ignored, so ticking a row does not
                // open the order.
                if (e.ColumnIndex == this.grdMain.Columns["Z_Select"].Index)
                {
                    return;
                }
                List<DataRow> lstRows = this.mAdapterResult.ReadSelectedLine();
                if (lstRows.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请选择有效行");
                    return;
                }
                INVONO = Convert.ToInt64(lstRows[0]["InvoiceNo"]);

                long BOMDoorStructHeaderID = lstRows[0]["BOMDoorStructHeaderID"] == DBNull.Value ? 0 : Convert.ToInt64(lstRows[0]["BOMDoorStructHeaderID"]);
                long FactorySeriesID = lstRows[0]["FactorySeriesID"] == DBNull.Value ? 0 : Convert.ToInt64(lstRows[0]["FactorySeriesID"]);
                // The flag is 1 only when both IDs are positive; BOMDoorStructHeaderID 12 with
                // FactorySeriesID 0 gives 0. Double-click and Edit base their flag on
                // InvoiceDetailWPDoorInfoID instead.
                bool isCal = BOMDoorStructHeaderID > 0 && FactorySeriesID > 0;
                args = new TSCMInvoiceHeaderDetailArgs(INVONO, isCal == true ? 1 : 0);

                if (this.mClickEnterEditSaleOrderHandle != null)
                {
                    this.mClickEnterEditSaleOrderHandle(sender, args);
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        private void devBtnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                // The count label is refreshed after a button query; the timer tick refreshes it
                // too.
                this.mPresentationQuery.PerformQuery();
                setRowCount();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 勾选列变化时设置报表的当前行
        /// </summary>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only changes in the checkbox column push the checked rows to reportPrinter,
                // keeping its current rows in step with the ticks.
                if (e.ColumnIndex == this.grdMain.Columns["Z_Select"].Index)
                {
                    List<DataRow> lstRows = this.mAdapterResult.ReadSelectedCheckBox();
                    this.reportPrinter.SetCurrentRows(lstRows);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 事件向前转发
        /// <summary>
        /// 选中报表模板工厂后的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EnterReportTemplateFactory(object sender, EventArgs e)
        {
            try
            {
                // Passes frmReport's sender and args on unchanged; with no subscriber the event is
                // dropped.
                if (this.mEnterReportTemplateFactory != null)
                {
                    this.mEnterReportTemplateFactory(sender, e);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 控制对象方法
        /// <summary>
        /// Public entry for the host page; it needs the timer tick to have created
        /// mPresentationQuery.
        /// </summary>
        public void Query()
        {
            this.mPresentationQuery.PerformQuery();
        }

        private void TSInitializeExt()
        {
            this.reportPrinter = new TSCMReportPrinter();
            this.dateFilter = new TSCMDateFilter(this.txtDateStart, this.txtDateEnd);
            // With the designer values, X = 260 + 375 - 65 = 570 and Y = 33 + 9 = 42. The filter
            // is added to pnlAll and brought to the front so it sits above the query panel.
            this.dateFilter.Location = new Point(this.pnlListFilter.Location.X + this.btnQuery.Location.X - 65, this.pnlQueryText.Location.Y + this.btnQuery.Location.Y);
            this.pnlAll.Controls.Add(this.dateFilter);
            this.dateFilter.BringToFront();

            // Hides the popup manage button and limits the customer popup to the code and name
            // columns. The casts need txtCustomer to be a TSTextBox.
            this.txtCustomer.PopupManageButtonVisible = false;
            ((TSTextBox)this.txtCustomer).ListColumns.Clear();
            ((TSTextBox)this.txtCustomer).ListColumns.Add("NCode");
            ((TSTextBox)this.txtCustomer).ListColumns.Add("NCodeName");
        }

        public void setRowCount()
        {
            //显示记录数
            int iRowCount = Convert.ToInt32((this.mPresentationQuery.AdapterResult.ReadDataSource() as DataView).Table.Rows.Count);
            // For 25 rows the label reads "共有25条记录".
            this.lblCount.Text = ("共有" + iRowCount + "条记录");
        }

        /// <summary>
        /// 查询过滤字段选择框OpenResult
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mPresentationQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // The only place mAdapterResult is set. It wraps grdMain, and every
                // ReadSelectedCheckBox and ReadSelectedLine call depends on this callback having
                // run.
                this.mAdapterResult = new CMSaleOrderList_Result(this.grdMain);

                e.ResultAdapter = this.mAdapterResult;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 查询条件文本框KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtInvoiceName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter in the invoice name box runs the same query as the query button, but does
                // not refresh the count label.
                if (e.KeyCode == Keys.Return)
                {
                    this.mPresentationQuery.PerformQuery();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
        private void pnlQueryText_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Border widths are left 1, top 0, right 1, bottom 1, so the panel joins the
                // description panel above it without a doubled line.
                ControlPaint.DrawBorder(e.Graphics, ((Control)sender).ClientRectangle, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 0, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void pnlQueryDescription_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Draws only a 1-pixel bottom line under the description panel.
                ControlPaint.DrawBorder(e.Graphics, ((Control)sender).ClientRectangle, Color.LightGray, 0, ButtonBorderStyle.Solid, Color.LightGray, 0, ButtonBorderStyle.Solid, Color.LightGray, 0, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void ctl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Draws left, top and right edges around the picture box and leaves the bottom
                // open.
                ControlPaint.DrawBorder(e.Graphics, ((Control)sender).ClientRectangle, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 0, ButtonBorderStyle.Solid);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Starting the timer here rather than in the constructor delays the first query until
            // the page has loaded.
            this.timer1.Enabled = true;
        }

        private void timer1_OverTick_BeforeQery(object sender, EventArgs e)
        {
            try
            {
                // Disabled first so the tick runs only once, even if a later step throws.
                this.timer1.Enabled = false;

                StringDict dict = new StringDict();
                dict.Add("_BizObjID", "11054");
                dict.Add("MenuType", this.iMenuType.ToString());
                this.mPresentationQuery = new CMSaleOrderList_Query(dict, this.Controls, this);
                // Attached before OpenByConfig so that a UIOpenResult raised while opening reaches
                // the handler that supplies the adapter.
                this.mPresentationQuery.UIOpenResult += new UIOpenResultEventHandler(this.mPresentationQuery_UIOpenResult);
                this.mPresentationQuery.OpenByConfig();

                // The developer configuration menu is added to the grid only when settings allow
                // it.
                if (Settings.AllowDevConfig)
                {
                    this.mPresentationQuery.CreateDevConfigMenu(new Control[] { this.grdMain });
                }

                // Shows the count of whatever the initial open loaded.
                setRowCount();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Each filter property returns its editor's Value4DB as a string with trailing white space
        /// trimmed.
        /// </summary>
        public string InvoiceName
        {
            get
            {
                return txtInvoiceName.Value4DB.ToString().TrimEnd(new char[] { });
            }
        }
        public string DateStart
        {
            get
            {
                return txtDateStart.Value4DB.ToString().TrimEnd(new char[] { });

            }
        }
        public string DateEnd
        {
            get
            {
                return txtDateEnd.Value4DB.ToString().TrimEnd(new char[] { });
            }
        }

        public string CustomerNCodeID
        {
            get
            {
                return txtCustomer.Value4DB.ToString().TrimEnd(new char[] { });
            }
        }

    
        /// <summary>
        /// Opens the presenter's result-field configuration through the "ConfigResult" action.
        /// </summary>
        private void ShowListField(object sender, System.EventArgs e)
        {
            this.mPresentationQuery.PerformAction("ConfigResult");
        }
        #region 重绘(解构)
        /// <summary>
        /// Disposes components only when disposing is true and the container exists, then defers to
        /// the base class.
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

        /// <summary>
        /// Builds the layout. pnlControl is a 90-pixel band at the top and pnlGrid fills the rest.
        /// Inside the band, pnlCtrlButton takes 260 pixels on the left and the filter panels fill
        /// the remainder. btnApprove, btnUnApprove and btnCostBudget start hidden, and grdMain is
        /// read-only.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSCMSaleOrderListQueryer));
            this.pnlAll = new System.Windows.Forms.Panel();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grdMain = new TSDataGridViewExt();
            this.pnlControl = new System.Windows.Forms.Panel();
            this.pnlListFilter = new System.Windows.Forms.Panel();
            this.pnlQueryText = new System.Windows.Forms.Panel();
            this.txtCustomer = new ITSEditorNew();
            this.txtInvoiceName = new TSEditor();
            this.txtDateEnd = new TSEditor();
            this.txtDateStart = new TSEditor();
            this.btnQuery = new TSCMQueryButton();
            this.pnlQueryDescription = new System.Windows.Forms.Panel();
            this.lblCount = new System.Windows.Forms.Label();
            this.pbQueryDescription = new System.Windows.Forms.PictureBox();
            this.pnlCtrlButton = new System.Windows.Forms.Panel();
            this.btnFieldShow = new TSCMButton();
            this.btnPrint = new TSCMButton();
            this.btnDel = new TSCMButton();
            this.btnCalShow = new TSCMButton();
            this.btnCal = new TSCMButton();
            this.btnUnApprove = new TSCMButton();
            this.btnEdit = new TSCMButton();
            this.btnApprove = new TSCMButton();
            this.btnCostBudget = new TSCMButton();
            this.pnlAll.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.pnlControl.SuspendLayout();
            this.pnlListFilter.SuspendLayout();
            this.pnlQueryText.SuspendLayout();
            this.pnlQueryDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbQueryDescription)).BeginInit();
            this.pnlCtrlButton.SuspendLayout();
            this.SuspendLayout();

            this.pnlAll.Controls.Add(this.pnlGrid);
            this.pnlAll.Controls.Add(this.pnlControl);
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(0, 0);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new System.Drawing.Size(711, 661);
            this.pnlAll.TabIndex = 2;

            this.pnlGrid.Controls.Add(this.grdMain);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 90);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(711, 571);
            this.pnlGrid.TabIndex = 1;

            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.AllowUserToOrderColumns = true;
            this.grdMain.CanPaste = true;
            this.grdMain.ColumnHeadersHeight = 17;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.IncludeNCodeForbidden = false;
            this.grdMain.Location = new System.Drawing.Point(0, 0);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(711, 571);
            this.grdMain.TabIndex = 0;

            this.pnlControl.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.pnlControl.Controls.Add(this.pnlListFilter);
            this.pnlControl.Controls.Add(this.pnlCtrlButton);
            this.pnlControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlControl.Location = new System.Drawing.Point(0, 0);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(711, 90);
            this.pnlControl.TabIndex = 0;

            this.pnlListFilter.Controls.Add(this.pnlQueryText);
            this.pnlListFilter.Controls.Add(this.pnlQueryDescription);
            this.pnlListFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlListFilter.Location = new System.Drawing.Point(260, 0);
            this.pnlListFilter.Name = "pnlListFilter";
            this.pnlListFilter.Size = new System.Drawing.Size(451, 90);
            this.pnlListFilter.TabIndex = 3;

            this.pnlQueryText.BackColor = System.Drawing.Color.FromArgb(228, 237, 249);
            this.pnlQueryText.Controls.Add(this.btnFieldShow);
            this.pnlQueryText.Controls.Add(this.txtCustomer);
            this.pnlQueryText.Controls.Add(this.txtInvoiceName);
            this.pnlQueryText.Controls.Add(this.txtDateEnd);
            this.pnlQueryText.Controls.Add(this.txtDateStart);
            this.pnlQueryText.Controls.Add(this.btnQuery);
            this.pnlQueryText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQueryText.Location = new System.Drawing.Point(0, 33);
            this.pnlQueryText.Name = "pnlQueryText";
            this.pnlQueryText.Size = new System.Drawing.Size(451, 57);
            this.pnlQueryText.TabIndex = 0;

            this.txtCustomer.AlwaysPromptItemModel = false;
            this.txtCustomer.CaculateCanEdit = false;
            this.txtCustomer.CanBeEmpty = true;
            this.txtCustomer.Caption = "";
            this.txtCustomer.CaptionForeColor = System.Drawing.Color.Black;
            this.txtCustomer.CodeColumnName = "NCode";
            this.txtCustomer.fTVNCodeClassID = 0;
            this.txtCustomer.IDColumnName = "NCodeItemID";
            this.txtCustomer.IncludeNCodeForbidden = false;
            this.txtCustomer.Location = new System.Drawing.Point(3, 32);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.NCodeClassID = 6;
            this.txtCustomer.PopupManageButtonVisible = true;
            this.txtCustomer.PromptBizObjID = 11056;
            this.txtCustomer.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.TwoButton;
            this.txtCustomer.ResetInputPromptDataNextTime = false;
            this.txtCustomer.SelectionStart = 0;
            this.txtCustomer.ShowImageBox = false;
            this.txtCustomer.Size = new System.Drawing.Size(153, 18);
            this.txtCustomer.TabIndex = 16;
            this.txtCustomer.Text = "";
            this.txtCustomer.TextColumnName = "NCodeName";
            this.txtCustomer.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtCustomer.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.NCode;
            this.txtCustomer.WordWrap = true;

            this.txtInvoiceName.AlwaysPromptItemModel = false;
            this.txtInvoiceName.CanBeEmpty = true;
            this.txtInvoiceName.Caption = "";
            this.txtInvoiceName.IncludeNCodeForbidden = false;
            this.txtInvoiceName.Location = new System.Drawing.Point(3, 6);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.NCodeClassID = 0;
            this.txtInvoiceName.PromptBizObjID = 0;
            this.txtInvoiceName.ResetInputPromptDataNextTime = false;
            this.txtInvoiceName.SelectionStart = 0;
            this.txtInvoiceName.ShowImageBox = false;
            this.txtInvoiceName.Size = new System.Drawing.Size(147, 23);
            this.txtInvoiceName.TabIndex = 15;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.WordWrap = true;

            this.txtDateEnd.AlwaysPromptItemModel = false;
            this.txtDateEnd.CanBeEmpty = true;
            this.txtDateEnd.Caption = "";
            this.txtDateEnd.FormatString = "yyyy-MM-dd";
            this.txtDateEnd.IncludeNCodeForbidden = false;
            this.txtDateEnd.Location = new System.Drawing.Point(156, 32);
            this.txtDateEnd.Name = "txtDateEnd";
            this.txtDateEnd.NCodeClassID = 0;
            this.txtDateEnd.PromptBizObjID = 0;
            this.txtDateEnd.ResetInputPromptDataNextTime = false;
            this.txtDateEnd.SelectionStart = 0;
            this.txtDateEnd.ShowImageBox = false;
            this.txtDateEnd.Size = new System.Drawing.Size(147, 23);
            this.txtDateEnd.TabIndex = 14;
            this.txtDateEnd.Text = "";
            this.txtDateEnd.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Date;
            this.txtDateEnd.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtDateEnd.WordWrap = true;

            this.txtDateStart.AlwaysPromptItemModel = false;
            this.txtDateStart.CanBeEmpty = true;
            this.txtDateStart.Caption = "";
            this.txtDateStart.FormatString = "yyyy-MM-dd";
            this.txtDateStart.IncludeNCodeForbidden = false;
            this.txtDateStart.Location = new System.Drawing.Point(156, 6);
            this.txtDateStart.Name = "txtDateStart";
            this.txtDateStart.NCodeClassID = 0;
            this.txtDateStart.PromptBizObjID = 0;
            this.txtDateStart.ResetInputPromptDataNextTime = false;
            this.txtDateStart.SelectionStart = 0;
            this.txtDateStart.ShowImageBox = false;
            this.txtDateStart.Size = new System.Drawing.Size(147, 23);
            this.txtDateStart.TabIndex = 13;
            this.txtDateStart.Text = "";
            this.txtDateStart.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Date;
            this.txtDateStart.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtDateStart.WordWrap = true;

            this.btnQuery.Location = new System.Drawing.Point(375, 9);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(43, 45);
            this.btnQuery.TabIndex = 11;

            this.pnlQueryDescription.Controls.Add(this.lblCount);
            this.pnlQueryDescription.Controls.Add(this.pbQueryDescription);
            this.pnlQueryDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlQueryDescription.Location = new System.Drawing.Point(0, 0);
            this.pnlQueryDescription.Name = "pnlQueryDescription";
            this.pnlQueryDescription.Size = new System.Drawing.Size(451, 33);
            this.pnlQueryDescription.TabIndex = 1;

            this.lblCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(315, 18);
            this.lblCount.Name = "lblCount";
            this.lblCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblCount.Size = new System.Drawing.Size(0, 12);
            this.lblCount.TabIndex = 2;

            this.pbQueryDescription.BackColor = System.Drawing.Color.Transparent;
            this.pbQueryDescription.Image = ((System.Drawing.Image)(resources.GetObject("pbQueryDescription.Image")));
            this.pbQueryDescription.Location = new System.Drawing.Point(0, 9);
            this.pbQueryDescription.Name = "pbQueryDescription";
            this.pbQueryDescription.Size = new System.Drawing.Size(100, 24);
            this.pbQueryDescription.TabIndex = 0;
            this.pbQueryDescription.TabStop = false;

            this.pnlCtrlButton.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.pnlCtrlButton.Controls.Add(this.btnPrint);
            this.pnlCtrlButton.Controls.Add(this.btnDel);
            this.pnlCtrlButton.Controls.Add(this.btnCalShow);
            this.pnlCtrlButton.Controls.Add(this.btnCostBudget);
            this.pnlCtrlButton.Controls.Add(this.btnCal);
            this.pnlCtrlButton.Controls.Add(this.btnUnApprove);
            this.pnlCtrlButton.Controls.Add(this.btnEdit);
            this.pnlCtrlButton.Controls.Add(this.btnApprove);
            this.pnlCtrlButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCtrlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlCtrlButton.Name = "pnlCtrlButton";
            this.pnlCtrlButton.Size = new System.Drawing.Size(260, 90);
            this.pnlCtrlButton.TabIndex = 0;

            this.btnFieldShow.ButtonText = "";
            this.btnFieldShow.Location = new System.Drawing.Point(325, 17);
            this.btnFieldShow.Name = "btnFieldShow";
            this.btnFieldShow.Size = new System.Drawing.Size(70, 26);
            this.btnFieldShow.TabIndex = 4;

            this.btnPrint.ButtonText = "";
            this.btnPrint.Location = new System.Drawing.Point(16, 12);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(70, 26);
            this.btnPrint.TabIndex = 3;

            this.btnDel.ButtonText = "";
            this.btnDel.Location = new System.Drawing.Point(187, 12);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(70, 26);
            this.btnDel.TabIndex = 1;

            this.btnCalShow.ButtonText = "";
            this.btnCalShow.Location = new System.Drawing.Point(184, 50);
            this.btnCalShow.Name = "btnCalShow";
            this.btnCalShow.Size = new System.Drawing.Size(70, 26);
            this.btnCalShow.TabIndex = 1;

            this.btnCal.ButtonText = "";
            this.btnCal.Location = new System.Drawing.Point(101, 50);
            this.btnCal.Name = "btnCal";
            this.btnCal.Size = new System.Drawing.Size(70, 26);
            this.btnCal.TabIndex = 1;

            this.btnUnApprove.ButtonText = "";
            this.btnUnApprove.Location = new System.Drawing.Point(16, 50);
            this.btnUnApprove.Name = "btnUnApprove";
            this.btnUnApprove.Size = new System.Drawing.Size(70, 26);
            this.btnUnApprove.TabIndex = 1;
            this.btnUnApprove.Visible = false;

            this.btnEdit.ButtonText = "";
            this.btnEdit.Location = new System.Drawing.Point(101, 12);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(70, 26);
            this.btnEdit.TabIndex = 1;

            this.btnApprove.ButtonText = "";
            this.btnApprove.Location = new System.Drawing.Point(16, 33);
            this.btnApprove.Name = "btnApprove";
            this.btnApprove.Size = new System.Drawing.Size(70, 26);
            this.btnApprove.TabIndex = 1;
            this.btnApprove.Visible = false;

            this.btnCostBudget.ButtonText = "";
            this.btnCostBudget.Location = new System.Drawing.Point(139, 33);
            this.btnCostBudget.Name = "btnCostBudget";
            this.btnCostBudget.Size = new System.Drawing.Size(70, 26);
            this.btnCostBudget.TabIndex = 1;
            this.btnCostBudget.Visible = false;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAll);
            this.Name = "TSCMSaleOrderListQueryer";
            this.Size = new System.Drawing.Size(711, 661);
            this.pnlAll.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.pnlControl.ResumeLayout(false);
            this.pnlListFilter.ResumeLayout(false);
            this.pnlQueryText.ResumeLayout(false);
            this.pnlQueryDescription.ResumeLayout(false);
            this.pnlQueryDescription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbQueryDescription)).EndInit();
            this.pnlCtrlButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
