/*
 * Query page for the order flow: the overrides tell the UIQueryPerm base which query page, button,
 * criteria and result types to use. They also keep the instances in buttonAdapter,
 * queryPresentation and subscriptionResult so the form's handlers can reach them. Most click
 * handlers then send an action name through queryPresentation. Two private helpers build customer
 * tables from pages fetched with WSSynCaller.GetOnePage, narrowing them by bill state or by the
 * operator's customer, employee and region permissions. The rest is designer layout of a top strip
 * of button panels placed by x position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Controls;
using ZalveZa.SM.Presentation;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM
{
    /// <summary>
    /// 订单流程 查询界面
    /// </summary>
    public partial class SMInvoiceHeader4Subscription_q : UIQueryPerm
    {
        #region 以下为可扩展的方法

        #region 页面加载

        /// <summary>
        /// 查询页面类型
        /// </summary>
        protected override Type PresentationQueryType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // OnGetPresentationQuery constructs this same type itself, so the type here and
                // the one built there must stay the same.
                return typeof(SMInvoiceHeader4Subscription_Query);
            }
        }

        /// <summary>
        /// 取得表头Toolstrip适配器实例
        /// </summary>
        /// <returns>表头Toolstrip适配器实例</returns>
        protected override Type AdapterButtonType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // OnGetAdapterButton casts whatever adapter is built for this page to
                // AdapterButtonToolStrip with 'as', so a type that does not derive from it leaves
                // buttonAdapter null.
                return typeof(SMInvoiceHeader4Subscription_Button);
            }
        }
        /// <summary>
        /// GetAdapterCriteria
        /// </summary>
        protected override Type AdapterCriteriaType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Criteria adapter type; no instance of it is kept by this form.
                return typeof(SMInvoiceHeader4Subscription_Criteria);
            }
        }
        #endregion        

        #region 适配器事件

        /// <summary>
        ///取得表头Toolstrip适配器实例事件 可扩展实现
        /// </summary>
        /// <param name="e">事件</param>
        /// <returns>表头Toolstrip适配器实例事件</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override ZalveZa.IAdapter.IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // The 'as' cast gives null for any other adapter type; InitializeToolStripButton
            // checks for that and returns early without building the More list.
            this.buttonAdapter = base.OnGetAdapterButton(e) as AdapterButtonToolStrip;
            return this.buttonAdapter;
        }

        /// <summary>
        /// 取得查询页面实例
        /// </summary>
        /// <returns>查询页面实例</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override PresentationQuery OnGetPresentationQuery()
        {
            // The page parameters are cast to StringDict and the form's Controls are passed in;
            // every PerformAction and PerformQuery call in the handlers goes through this
            // instance.
            this.queryPresentation = new SMInvoiceHeader4Subscription_Query((StringDict)this.PageParms, this.Controls);
            return this.queryPresentation;
        }
        #endregion

        #region 批量打印与批量预览
        /// <summary>
        /// 批量打印按钮无下拉项时执行的操作
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnPrintContinuously_Click(object sender, EventArgs e)
        {
            try
            {
                // printContinuouslyAction is the tool-strip item name that InitializePanelButton
                // records when it finds the batch print item by scanning tsCommand.
                this.queryPresentation.PerformAction(this.printContinuouslyAction);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 批量预览按钮无下拉项时执行的操作
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnPreviewContinuously_Click(object sender, EventArgs e)
        {
            try
            {
                // previewContinuouslyAction is filled the same way, by the tsCommand scan for an
                // item whose name contains PreviewContinuously.
                this.queryPresentation.PerformAction(this.previewContinuouslyAction);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 客户列表

        /// <summary>
        /// 只保留有已审核且未允许生产订单的客户
        /// </summary>
        /// <param name="pdtCustomer">客户数据表</param>
        /// <returns>过滤后的客户数据表</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private DataTable FilterCustomerTable(DataTable pdtCustomer)
        {
            int maxRecords = 0;
            enDataProxyError pProxyError = 0;
            string pstrErrText = "";
            // Selects bills with BillVersionDone = 1 and ApproveStatus = 2 whose IsAllowProduce is
            // 0 or null; isnull makes a missing flag count as not allowed.
            string pstrWhere = "BillVersionDone = 1 and ApproveStatus = 2 and isnull(IsAllowProduce,0) = 0";
            // The second argument is a fixed number that selects what is fetched; maxRecords,
            // pProxyError and pstrErrText come back by ref, and ParseDBReturn checks them before
            // the view is used.
            DataView dvBill = WSSynCaller.GetOnePage(false, 1000500, pstrWhere, ref maxRecords, ref pProxyError, ref pstrErrText);
            WinFunction.ParseDBReturn(maxRecords, pProxyError, pstrErrText);
            DataTable dtBill = dvBill.ToTable();

            // The filter is set on the caller's own DefaultView, so it stays on pdtCustomer after
            // this method returns; ToTable then copies only the matching rows into a new table.
            DataView dvCustomer = pdtCustomer.DefaultView;
            string customerIDs = "";
            int count = dtBill.Rows.Count;
            // Builds a comma list of customer ids, skipping DBNull and ids that are blank after
            // TrimEnd; rows holding 12, null and "7 " give "12,7". Repeated ids are kept as they
            // come.
            for (int i = 0; i < count; i++)
            {
                DataRow row = dtBill.Rows[i];
                if (row["CustomerNCodeID"] == DBNull.Value) continue;

                string customerID = row["CustomerNCodeID"].ToString().TrimEnd();
                if (customerID == "") continue;

                if (customerIDs != "")
                    customerIDs = customerIDs + ",";
                customerIDs = customerIDs + customerID;
            }

            // With no ids, "1=2" matches no row, so an empty table with the same columns is
            // returned.
            if (customerIDs == "")
                dvCustomer.RowFilter = "1=2";
            else
                dvCustomer.RowFilter = "NCodeItemID in (" + customerIDs + ")";

            return dvCustomer.ToTable();
        }

        /// <summary>
        ///客户列表中设置客户权限 可扩展实现
        /// </summary>
        /// <param name="pdtMaster">数据表</param>
        /// <returns>列表控件List</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<Controls.CustomerListViewModel.ListViewColumns> GetCustomerDataPermission(out DataTable pdtMaster)
        {
            #region 权限过滤

            // Stays empty unless customer data permission is on and a restricted list is found;
            // empty means forbidden customers are the only rows left out.
            string whereStr = "";

            if (ApplicationPermission.App_CustomerDataPermission)
            {
                string whereStrCustom;
                string whereEmp;
                string whereRegion;
                string whereFilter;
                bool CDP4CustomerData_ALL;
                bool CDP4EmployeeData_ALL;
                bool CDP4RegionData_ALL;
                whereEmp = "";
                whereFilter = string.Empty;
                whereRegion = "";
                // Each call returns a comma id list and an ALL flag; a list is applied only when
                // its flag is false and the list is not empty.
                CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.CustomerQuery, out whereStrCustom, out CDP4CustomerData_ALL);
                EmployeeDataPermission.CDP4EmployeeData_Get(out whereEmp, out CDP4EmployeeData_ALL);
                RegionDataPermission.CDP4RegionData_Get(out whereRegion, out CDP4RegionData_ALL);

                #region 当前操作员权限中，客户为自定义时
                // whereFilter is still empty here, so the customer condition always starts the
                // filter when it applies.
                if (!CDP4CustomerData_ALL && whereStrCustom != "")
                {
                    if (whereFilter != "")
                        whereFilter = "(" + whereFilter + ") and ";
                    whereFilter = whereFilter + "NCodeItemID in (" + whereStrCustom + ")";
                }
                #endregion

                #region 当前操作员权限中，员工为自定义时
                // Later conditions are joined with " and "; customer list "1,2" and employee list
                // "5" give "NCodeItemID in (1,2) and  CustomerEmpNCodeID in (5)".
                if (!CDP4EmployeeData_ALL && whereEmp != "")
                {
                    if (whereFilter != "")
                        whereFilter += " and ";
                    whereFilter = whereFilter + " CustomerEmpNCodeID in (" + whereEmp + ")";
                }
                #endregion

                #region 当前操作员权限中，区域为自定义时
                // The region check also treats a whitespace-only list as empty, unlike the two
                // checks above.
                if (!CDP4RegionData_ALL && !string.IsNullOrWhiteSpace(whereRegion))
                {
                    if (whereFilter != "")
                        whereFilter += " and ";
                    whereFilter = whereFilter + " RegionNCodeID in (" + whereRegion + ")";
                }
                #endregion

                if (!string.IsNullOrWhiteSpace(whereFilter))
                {
                    whereStr = whereFilter;
                }
            }
            #region 获取主数据
            int maxRecords = 0;
            enDataProxyError pProxyError = 0;
            string pstrErrText = "";
            // Holds the where condition sent to GetOnePage, not an ordering: NCodeForbidden = 0
            // always applies and the permission filter is ANDed after it.
            string pstrOrderBy = "NCodeForbidden = 0";
            if (whereStr != "")
            {
                if (pstrOrderBy != "")
                    pstrOrderBy = pstrOrderBy + " and ";
                pstrOrderBy = pstrOrderBy + whereStr;
            }
            DataView dvGetDataName = WSSynCaller.GetOnePage(false, 31100, pstrOrderBy, ref maxRecords, ref pProxyError, ref pstrErrText);
            WinFunction.ParseDBReturn(maxRecords, pProxyError, pstrErrText);

            // pdtMaster carries all fetched customer columns; the returned list only says which
            // columns the list view shows.
            pdtMaster = dvGetDataName.ToTable();
            #endregion

            #endregion


            // Two columns in this order: region (width 75) then customer name (width 100), both
            // left aligned.
            List<Controls.CustomerListViewModel.ListViewColumns> pListColumns = new List<Controls.CustomerListViewModel.ListViewColumns>();
            Controls.CustomerListViewModel.ListViewColumns newListColumns;
            newListColumns = new Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            newListColumns.ColumnName = "客户区域";
            newListColumns.Width = 75;
            newListColumns.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            pListColumns.Add(newListColumns);

            newListColumns = new Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            newListColumns.ColumnName = "客户";
            newListColumns.Width = 100;
            newListColumns.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            pListColumns.Add(newListColumns);
            return pListColumns;
        }
        #endregion

        #region OnGetAdapterResult
        /// <summary>
        /// 结果Result适配器 以备扩展
        /// </summary>
        protected override Type AdapterResultType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // OnGetAdapterResult builds this same type directly, passing grdMain and objects.
                return typeof(SMInvoiceHeader4Subscription_Result);
            }
        }
        /// <summary>
        ///取得结果Result适配器事件 可扩展进行实现
        /// </summary>
        /// <param name="e">事件</param>
        /// <returns>结果Result适配器</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override ZalveZa.IAdapter.IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            // Kept so the bill-operation handlers can call IsNotAllowProduce before they dispatch.
            this.subscriptionResult = new SMInvoiceHeader4Subscription_Result(this.grdMain, this.objects, this);
            return this.subscriptionResult;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源,为 true；否则为 false。</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components stays null unless designer components are added; base.Dispose runs in
            // every case.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            #region 初始化
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMInvoiceHeader4Subscription_q));
            this.pnlButtonNew = new System.Windows.Forms.Panel();
            this.pnlHelper = new ZalveZa.Controls.TSButtonPanel();
            this.btnHelperButton = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlReveice = new ZalveZa.Controls.TSButtonPanel();
            this.btnOtherReceiveAmountList = new ZalveZa.Controls.TSImageButtonNew();
            this.btnOtherReceiveAmount = new ZalveZa.Controls.TSImageButtonNew();
            this.btnAdvanceGathering = new ZalveZa.Controls.TSImageButtonNew();
            this.btnShowReceiveNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnReveiceAmountNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnTurnRight = new ZalveZa.Controls.TSTurnButton();
            this.btnTurnLeft = new ZalveZa.Controls.TSTurnButton();
            this.pnlMore = new ZalveZa.Controls.TSButtonPanel();
            this.btnMoreNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillPrint = new ZalveZa.Controls.TSButtonPanel();
            this.btnPreviewContinuouslyNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPrintContinuouslyNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnReportConfigNew = new ZalveZa.Controls.TSImageButtonNew();
            this.tsbtnGenReportTemp = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig1 = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig2 = new System.Windows.Forms.ToolStripButton();
            this.btnPreviewNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPrintNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillOperate = new ZalveZa.Controls.TSButtonPanel();
            this.lineShape2 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnSendSMSNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnUnConfirmNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnAllowProduceNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnSaveReceiveDescNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
            this.btnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBillTaxis = new ZalveZa.Controls.TSImageButtonNew();
            this.lineShape1 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnFilterNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlButtonNew.SuspendLayout();
            this.pnlHelper.SuspendLayout();
            this.pnlReveice.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlBillPrint.SuspendLayout();
            this.pnlBillOperate.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.SuspendLayout();
            #endregion
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1393, 44);
            // 
            // pnlButton
            // 
            this.pnlButton.Size = new System.Drawing.Size(1393, 40);
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.pnlHelper);
            this.pnlButtonNew.Controls.Add(this.pnlReveice);
            this.pnlButtonNew.Controls.Add(this.btnTurnRight);
            this.pnlButtonNew.Controls.Add(this.btnTurnLeft);
            this.pnlButtonNew.Controls.Add(this.pnlMore);
            this.pnlButtonNew.Controls.Add(this.pnlBillPrint);
            this.pnlButtonNew.Controls.Add(this.pnlBillOperate);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 84);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(1393, 89);
            this.pnlButtonNew.TabIndex = 12;
            // 
            // pnlHelper
            // 
            this.pnlHelper.BackColor = System.Drawing.Color.Transparent;
            this.pnlHelper.Controls.Add(this.btnHelperButton);
            this.pnlHelper.IsMouseEnter = false;
            this.pnlHelper.Location = new System.Drawing.Point(1156, 3);
            this.pnlHelper.Name = "pnlHelper";
            this.pnlHelper.PanelText = "";
            this.pnlHelper.Size = new System.Drawing.Size(54, 81);
            this.pnlHelper.TabIndex = 9;
            // 
            // btnHelperButton
            // 
            this.btnHelperButton.BackColor = System.Drawing.Color.Transparent;
            this.btnHelperButton.ButtomText = "";
            this.btnHelperButton.ButtonStyle = 0;
            this.btnHelperButton.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnHelperButton.DropDown = true;
            this.btnHelperButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnHelperButton.Image = ((System.Drawing.Image)(resources.GetObject("btnHelperButton.Image")));
            this.btnHelperButton.ItemCollection = null;
            this.btnHelperButton.Items = null;
            this.btnHelperButton.Location = new System.Drawing.Point(-1, 1);
            this.btnHelperButton.MenuItems = null;
            this.btnHelperButton.Name = "btnHelperButton";
            this.btnHelperButton.Size = new System.Drawing.Size(58, 58);
            this.btnHelperButton.TabIndex = 0;
            this.btnHelperButton.UseVisualStyleBackColor = true;
            // 
            // pnlReveice
            // 
            this.pnlReveice.BackColor = System.Drawing.Color.Transparent;
            this.pnlReveice.Controls.Add(this.btnOtherReceiveAmountList);
            this.pnlReveice.Controls.Add(this.btnOtherReceiveAmount);
            this.pnlReveice.Controls.Add(this.btnAdvanceGathering);
            this.pnlReveice.Controls.Add(this.btnShowReceiveNew);
            this.pnlReveice.Controls.Add(this.btnReveiceAmountNew);
            this.pnlReveice.IsMouseEnter = false;
            this.pnlReveice.Location = new System.Drawing.Point(539, 2);
            this.pnlReveice.Name = "pnlReveice";
            this.pnlReveice.PanelText = "";
            this.pnlReveice.Size = new System.Drawing.Size(348, 81);
            this.pnlReveice.TabIndex = 8;
            // 
            // btnOtherReceiveAmountList
            // 
            this.btnOtherReceiveAmountList.BackColor = System.Drawing.Color.Transparent;
            this.btnOtherReceiveAmountList.ButtomText = "";
            this.btnOtherReceiveAmountList.ButtonStyle = 0;
            this.btnOtherReceiveAmountList.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnOtherReceiveAmountList.DropDown = false;
            this.btnOtherReceiveAmountList.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnOtherReceiveAmountList.Image = ((System.Drawing.Image)(resources.GetObject("btnOtherReceiveAmountList.Image")));
            this.btnOtherReceiveAmountList.ItemCollection = null;
            this.btnOtherReceiveAmountList.Items = null;
            this.btnOtherReceiveAmountList.Location = new System.Drawing.Point(249, 3);
            this.btnOtherReceiveAmountList.MenuItems = null;
            this.btnOtherReceiveAmountList.Name = "btnOtherReceiveAmountList";
            this.btnOtherReceiveAmountList.Size = new System.Drawing.Size(95, 58);
            this.btnOtherReceiveAmountList.TabIndex = 4;
            this.btnOtherReceiveAmountList.UseVisualStyleBackColor = true;
            // 
            // btnOtherReceiveAmount
            // 
            this.btnOtherReceiveAmount.BackColor = System.Drawing.Color.Transparent;
            this.btnOtherReceiveAmount.ButtomText = "";
            this.btnOtherReceiveAmount.ButtonStyle = 0;
            this.btnOtherReceiveAmount.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnOtherReceiveAmount.DropDown = false;
            this.btnOtherReceiveAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnOtherReceiveAmount.Image = ((System.Drawing.Image)(resources.GetObject("btnOtherReceiveAmount.Image")));
            this.btnOtherReceiveAmount.ItemCollection = null;
            this.btnOtherReceiveAmount.Items = null;
            this.btnOtherReceiveAmount.Location = new System.Drawing.Point(176, 2);
            this.btnOtherReceiveAmount.MenuItems = null;
            this.btnOtherReceiveAmount.Name = "btnOtherReceiveAmount";
            this.btnOtherReceiveAmount.Size = new System.Drawing.Size(70, 58);
            this.btnOtherReceiveAmount.TabIndex = 3;
            this.btnOtherReceiveAmount.UseVisualStyleBackColor = true;
            // 
            // btnAdvanceGathering
            // 
            this.btnAdvanceGathering.BackColor = System.Drawing.Color.Transparent;
            this.btnAdvanceGathering.ButtomText = "";
            this.btnAdvanceGathering.ButtonStyle = 0;
            this.btnAdvanceGathering.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnAdvanceGathering.DropDown = false;
            this.btnAdvanceGathering.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnAdvanceGathering.Image = ((System.Drawing.Image)(resources.GetObject("btnAdvanceGathering.Image")));
            this.btnAdvanceGathering.ItemCollection = null;
            this.btnAdvanceGathering.Items = null;
            this.btnAdvanceGathering.Location = new System.Drawing.Point(53, 2);
            this.btnAdvanceGathering.MenuItems = null;
            this.btnAdvanceGathering.Name = "btnAdvanceGathering";
            this.btnAdvanceGathering.Size = new System.Drawing.Size(48, 58);
            this.btnAdvanceGathering.TabIndex = 2;
            this.btnAdvanceGathering.UseVisualStyleBackColor = true;
            // 
            // btnShowReceiveNew
            // 
            this.btnShowReceiveNew.BackColor = System.Drawing.Color.Transparent;
            this.btnShowReceiveNew.ButtomText = "";
            this.btnShowReceiveNew.ButtonStyle = 0;
            this.btnShowReceiveNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnShowReceiveNew.DropDown = false;
            this.btnShowReceiveNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnShowReceiveNew.Image = ((System.Drawing.Image)(resources.GetObject("btnShowReceiveNew.Image")));
            this.btnShowReceiveNew.ItemCollection = null;
            this.btnShowReceiveNew.Items = null;
            this.btnShowReceiveNew.Location = new System.Drawing.Point(106, 2);
            this.btnShowReceiveNew.MenuItems = null;
            this.btnShowReceiveNew.Name = "btnShowReceiveNew";
            this.btnShowReceiveNew.Size = new System.Drawing.Size(70, 58);
            this.btnShowReceiveNew.TabIndex = 1;
            this.btnShowReceiveNew.UseVisualStyleBackColor = true;
            // 
            // btnReveiceAmountNew
            // 
            this.btnReveiceAmountNew.BackColor = System.Drawing.Color.Transparent;
            this.btnReveiceAmountNew.ButtomText = "";
            this.btnReveiceAmountNew.ButtonStyle = 0;
            this.btnReveiceAmountNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnReveiceAmountNew.DropDown = false;
            this.btnReveiceAmountNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnReveiceAmountNew.Image = ((System.Drawing.Image)(resources.GetObject("btnReveiceAmountNew.Image")));
            this.btnReveiceAmountNew.ItemCollection = null;
            this.btnReveiceAmountNew.Items = null;
            this.btnReveiceAmountNew.Location = new System.Drawing.Point(3, 2);
            this.btnReveiceAmountNew.MenuItems = null;
            this.btnReveiceAmountNew.Name = "btnReveiceAmountNew";
            this.btnReveiceAmountNew.Size = new System.Drawing.Size(48, 58);
            this.btnReveiceAmountNew.TabIndex = 0;
            this.btnReveiceAmountNew.UseVisualStyleBackColor = true;
            // 
            // btnTurnRight
            // 
            this.btnTurnRight.Location = new System.Drawing.Point(1277, 0);
            this.btnTurnRight.Name = "btnTurnRight";
            this.btnTurnRight.Size = new System.Drawing.Size(12, 87);
            this.btnTurnRight.TabIndex = 7;
            this.btnTurnRight.TurnDirection = ZalveZa.Controls.TurnDirection.Right;
            this.btnTurnRight.UseVisualStyleBackColor = true;
            // 
            // btnTurnLeft
            // 
            this.btnTurnLeft.Location = new System.Drawing.Point(0, 0);
            this.btnTurnLeft.Name = "btnTurnLeft";
            this.btnTurnLeft.Size = new System.Drawing.Size(12, 87);
            this.btnTurnLeft.TabIndex = 6;
            this.btnTurnLeft.Text = "tsTurnButton1";
            this.btnTurnLeft.TurnDirection = ZalveZa.Controls.TurnDirection.Left;
            this.btnTurnLeft.UseVisualStyleBackColor = true;
            // 
            // pnlMore
            // 
            this.pnlMore.BackColor = System.Drawing.Color.Transparent;
            this.pnlMore.Controls.Add(this.btnMoreNew);
            this.pnlMore.IsMouseEnter = false;
            this.pnlMore.Location = new System.Drawing.Point(1213, 3);
            this.pnlMore.Name = "pnlMore";
            this.pnlMore.PanelText = "";
            this.pnlMore.Size = new System.Drawing.Size(54, 81);
            this.pnlMore.TabIndex = 5;
            // 
            // btnMoreNew
            // 
            this.btnMoreNew.BackColor = System.Drawing.Color.Transparent;
            this.btnMoreNew.ButtomText = "";
            this.btnMoreNew.ButtonStyle = 0;
            this.btnMoreNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnMoreNew.DropDown = true;
            this.btnMoreNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnMoreNew.Image = ((System.Drawing.Image)(resources.GetObject("btnMoreNew.Image")));
            this.btnMoreNew.ItemCollection = null;
            this.btnMoreNew.Items = null;
            this.btnMoreNew.Location = new System.Drawing.Point(3, 2);
            this.btnMoreNew.MenuItems = null;
            this.btnMoreNew.Name = "btnMoreNew";
            this.btnMoreNew.Size = new System.Drawing.Size(48, 58);
            this.btnMoreNew.TabIndex = 0;
            this.btnMoreNew.UseVisualStyleBackColor = true;
            // 
            // pnlBillPrint
            // 
            this.pnlBillPrint.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillPrint.Controls.Add(this.btnPreviewContinuouslyNew);
            this.pnlBillPrint.Controls.Add(this.btnPrintContinuouslyNew);
            this.pnlBillPrint.Controls.Add(this.btnReportConfigNew);
            this.pnlBillPrint.Controls.Add(this.btnPreviewNew);
            this.pnlBillPrint.Controls.Add(this.btnPrintNew);
            this.pnlBillPrint.IsMouseEnter = false;
            this.pnlBillPrint.Location = new System.Drawing.Point(888, 2);
            this.pnlBillPrint.Name = "pnlBillPrint";
            this.pnlBillPrint.PanelText = "";
            this.pnlBillPrint.Size = new System.Drawing.Size(266, 81);
            this.pnlBillPrint.TabIndex = 3;
            // 
            // btnPreviewContinuouslyNew
            // 
            this.btnPreviewContinuouslyNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPreviewContinuouslyNew.ButtomText = "";
            this.btnPreviewContinuouslyNew.ButtonStyle = 1;
            this.btnPreviewContinuouslyNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPreviewContinuouslyNew.DropDown = true;
            this.btnPreviewContinuouslyNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPreviewContinuouslyNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviewContinuouslyNew.Image")));
            this.btnPreviewContinuouslyNew.ItemCollection = null;
            this.btnPreviewContinuouslyNew.Items = null;
            this.btnPreviewContinuouslyNew.Location = new System.Drawing.Point(107, 31);
            this.btnPreviewContinuouslyNew.MenuItems = null;
            this.btnPreviewContinuouslyNew.Name = "btnPreviewContinuouslyNew";
            this.btnPreviewContinuouslyNew.Size = new System.Drawing.Size(89, 22);
            this.btnPreviewContinuouslyNew.TabIndex = 6;
            this.btnPreviewContinuouslyNew.UseVisualStyleBackColor = true;
            // 
            // btnPrintContinuouslyNew
            // 
            this.btnPrintContinuouslyNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintContinuouslyNew.ButtomText = "";
            this.btnPrintContinuouslyNew.ButtonStyle = 1;
            this.btnPrintContinuouslyNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPrintContinuouslyNew.DropDown = true;
            this.btnPrintContinuouslyNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPrintContinuouslyNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintContinuouslyNew.Image")));
            this.btnPrintContinuouslyNew.ItemCollection = null;
            this.btnPrintContinuouslyNew.Items = null;
            this.btnPrintContinuouslyNew.Location = new System.Drawing.Point(107, 5);
            this.btnPrintContinuouslyNew.MenuItems = null;
            this.btnPrintContinuouslyNew.Name = "btnPrintContinuouslyNew";
            this.btnPrintContinuouslyNew.Size = new System.Drawing.Size(89, 22);
            this.btnPrintContinuouslyNew.TabIndex = 5;
            this.btnPrintContinuouslyNew.Text = "tsImageButtonNew1";
            this.btnPrintContinuouslyNew.UseVisualStyleBackColor = true;
            // 
            // btnReportConfigNew
            // 
            this.btnReportConfigNew.BackColor = System.Drawing.Color.Transparent;
            this.btnReportConfigNew.ButtomText = "";
            this.btnReportConfigNew.ButtonStyle = 0;
            this.btnReportConfigNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnReportConfigNew.DropDown = true;
            this.btnReportConfigNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnReportConfigNew.Image = ((System.Drawing.Image)(resources.GetObject("btnReportConfigNew.Image")));
            this.btnReportConfigNew.ItemCollection = null;
            this.btnReportConfigNew.Items = new System.Windows.Forms.ToolStripButton[] {
        this.tsbtnGenReportTemp,
        this.tsbtnReportTemplateConfig1,
        this.tsbtnReportTemplateConfig2};
            this.btnReportConfigNew.Location = new System.Drawing.Point(204, 2);
            this.btnReportConfigNew.MenuItems = null;
            this.btnReportConfigNew.Name = "btnReportConfigNew";
            this.btnReportConfigNew.Size = new System.Drawing.Size(58, 58);
            this.btnReportConfigNew.TabIndex = 4;
            this.btnReportConfigNew.UseVisualStyleBackColor = true;
            // 
            // tsbtnGenReportTemp
            // 
            this.tsbtnGenReportTemp.Name = "tsbtnGenReportTemp";
            this.tsbtnGenReportTemp.Size = new System.Drawing.Size(23, 23);
            this.tsbtnGenReportTemp.Text = "生成报表模板";
            // 
            // tsbtnReportTemplateConfig1
            // 
            this.tsbtnReportTemplateConfig1.Name = "tsbtnReportTemplateConfig1";
            this.tsbtnReportTemplateConfig1.Size = new System.Drawing.Size(23, 23);
            this.tsbtnReportTemplateConfig1.Text = "手机修改订单-【订单收购】-【报表样式1】";
            // 
            // tsbtnReportTemplateConfig2
            // 
            this.tsbtnReportTemplateConfig2.Name = "tsbtnReportTemplateConfig2";
            this.tsbtnReportTemplateConfig2.Size = new System.Drawing.Size(23, 23);
            this.tsbtnReportTemplateConfig2.Text = "手机修改订单-【订单收购】-【报表样式2】";
            // 
            // btnPreviewNew
            // 
            this.btnPreviewNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPreviewNew.ButtomText = "";
            this.btnPreviewNew.ButtonStyle = 0;
            this.btnPreviewNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPreviewNew.DropDown = true;
            this.btnPreviewNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPreviewNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviewNew.Image")));
            this.btnPreviewNew.ItemCollection = null;
            this.btnPreviewNew.Items = null;
            this.btnPreviewNew.Location = new System.Drawing.Point(53, 2);
            this.btnPreviewNew.MenuItems = null;
            this.btnPreviewNew.Name = "btnPreviewNew";
            this.btnPreviewNew.Size = new System.Drawing.Size(48, 58);
            this.btnPreviewNew.TabIndex = 1;
            this.btnPreviewNew.Text = "tsImageButtonNew1";
            this.btnPreviewNew.UseVisualStyleBackColor = true;
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintNew.ButtomText = "";
            this.btnPrintNew.ButtonStyle = 0;
            this.btnPrintNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPrintNew.DropDown = true;
            this.btnPrintNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPrintNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintNew.Image")));
            this.btnPrintNew.ItemCollection = null;
            this.btnPrintNew.Items = null;
            this.btnPrintNew.Location = new System.Drawing.Point(3, 2);
            this.btnPrintNew.MenuItems = null;
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new System.Drawing.Size(48, 58);
            this.btnPrintNew.TabIndex = 0;
            this.btnPrintNew.UseVisualStyleBackColor = true;
            // 
            // pnlBillOperate
            // 
            this.pnlBillOperate.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillOperate.Controls.Add(this.lineShape2);
            this.pnlBillOperate.Controls.Add(this.btnSendSMSNew);
            this.pnlBillOperate.Controls.Add(this.btnUnConfirmNew);
            this.pnlBillOperate.Controls.Add(this.btnAllowProduceNew);
            this.pnlBillOperate.Controls.Add(this.btnSaveReceiveDescNew);
            this.pnlBillOperate.IsMouseEnter = false;
            this.pnlBillOperate.Location = new System.Drawing.Point(224, 2);
            this.pnlBillOperate.Name = "pnlBillOperate";
            this.pnlBillOperate.PanelText = "";
            this.pnlBillOperate.Size = new System.Drawing.Size(312, 81);
            this.pnlBillOperate.TabIndex = 2;
            // 
            // lineShape2
            // 
            this.lineShape2.Line1Color = System.Drawing.Color.White;
            this.lineShape2.Line2Color = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(213)))));
            this.lineShape2.Location = new System.Drawing.Point(233, 5);
            this.lineShape2.Name = "lineShape2";
            this.lineShape2.Size = new System.Drawing.Size(2, 52);
            this.lineShape2.TabIndex = 4;
            this.lineShape2.Text = "tsDoubleLineShape1";
            // 
            // btnSendSMSNew
            // 
            this.btnSendSMSNew.BackColor = System.Drawing.Color.Transparent;
            this.btnSendSMSNew.ButtomText = "";
            this.btnSendSMSNew.ButtonStyle = 0;
            this.btnSendSMSNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnSendSMSNew.DropDown = false;
            this.btnSendSMSNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnSendSMSNew.Image = ((System.Drawing.Image)(resources.GetObject("btnSendSMSNew.Image")));
            this.btnSendSMSNew.ItemCollection = null;
            this.btnSendSMSNew.Items = null;
            this.btnSendSMSNew.Location = new System.Drawing.Point(237, 2);
            this.btnSendSMSNew.MenuItems = null;
            this.btnSendSMSNew.Name = "btnSendSMSNew";
            this.btnSendSMSNew.Size = new System.Drawing.Size(70, 58);
            this.btnSendSMSNew.TabIndex = 3;
            this.btnSendSMSNew.Text = "tsImageButtonNew1";
            this.btnSendSMSNew.UseVisualStyleBackColor = true;
            // 
            // btnUnConfirmNew
            // 
            this.btnUnConfirmNew.BackColor = System.Drawing.Color.Transparent;
            this.btnUnConfirmNew.ButtomText = "";
            this.btnUnConfirmNew.ButtonStyle = 0;
            this.btnUnConfirmNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnUnConfirmNew.DropDown = false;
            this.btnUnConfirmNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnUnConfirmNew.Image = ((System.Drawing.Image)(resources.GetObject("btnUnConfirmNew.Image")));
            this.btnUnConfirmNew.ItemCollection = null;
            this.btnUnConfirmNew.Items = null;
            this.btnUnConfirmNew.Location = new System.Drawing.Point(148, 2);
            this.btnUnConfirmNew.MenuItems = null;
            this.btnUnConfirmNew.Name = "btnUnConfirmNew";
            this.btnUnConfirmNew.Size = new System.Drawing.Size(83, 58);
            this.btnUnConfirmNew.TabIndex = 2;
            this.btnUnConfirmNew.UseVisualStyleBackColor = true;
            // 
            // btnAllowProduceNew
            // 
            this.btnAllowProduceNew.BackColor = System.Drawing.Color.Transparent;
            this.btnAllowProduceNew.ButtomText = "";
            this.btnAllowProduceNew.ButtonStyle = 0;
            this.btnAllowProduceNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnAllowProduceNew.DropDown = false;
            this.btnAllowProduceNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnAllowProduceNew.Image = ((System.Drawing.Image)(resources.GetObject("btnAllowProduceNew.Image")));
            this.btnAllowProduceNew.ItemCollection = null;
            this.btnAllowProduceNew.Items = null;
            this.btnAllowProduceNew.Location = new System.Drawing.Point(88, 2);
            this.btnAllowProduceNew.MenuItems = null;
            this.btnAllowProduceNew.Name = "btnAllowProduceNew";
            this.btnAllowProduceNew.Size = new System.Drawing.Size(58, 58);
            this.btnAllowProduceNew.TabIndex = 1;
            this.btnAllowProduceNew.UseVisualStyleBackColor = true;
            // 
            // btnSaveReceiveDescNew
            // 
            this.btnSaveReceiveDescNew.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveReceiveDescNew.ButtomText = "";
            this.btnSaveReceiveDescNew.ButtonStyle = 0;
            this.btnSaveReceiveDescNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnSaveReceiveDescNew.DropDown = false;
            this.btnSaveReceiveDescNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnSaveReceiveDescNew.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveReceiveDescNew.Image")));
            this.btnSaveReceiveDescNew.ItemCollection = null;
            this.btnSaveReceiveDescNew.Items = null;
            this.btnSaveReceiveDescNew.Location = new System.Drawing.Point(3, 2);
            this.btnSaveReceiveDescNew.MenuItems = null;
            this.btnSaveReceiveDescNew.Name = "btnSaveReceiveDescNew";
            this.btnSaveReceiveDescNew.Size = new System.Drawing.Size(83, 58);
            this.btnSaveReceiveDescNew.TabIndex = 0;
            this.btnSaveReceiveDescNew.UseVisualStyleBackColor = true;
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuery.Controls.Add(this.btnFieldShow);
            this.pnlQuery.Controls.Add(this.btnBillTaxis);
            this.pnlQuery.Controls.Add(this.lineShape1);
            this.pnlQuery.Controls.Add(this.btnFilterNew);
            this.pnlQuery.Controls.Add(this.btnRefreshNew);
            this.pnlQuery.IsMouseEnter = false;
            this.pnlQuery.Location = new System.Drawing.Point(15, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelText = "";
            this.pnlQuery.Size = new System.Drawing.Size(206, 81);
            this.pnlQuery.TabIndex = 0;
            // 
            // btnFieldShow
            // 
            this.btnFieldShow.BackColor = System.Drawing.Color.Transparent;
            this.btnFieldShow.ButtomText = "";
            this.btnFieldShow.ButtonStyle = 1;
            this.btnFieldShow.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFieldShow.DropDown = false;
            this.btnFieldShow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFieldShow.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldShow.Image")));
            this.btnFieldShow.ItemCollection = null;
            this.btnFieldShow.Items = null;
            this.btnFieldShow.Location = new System.Drawing.Point(118, 27);
            this.btnFieldShow.MenuItems = null;
            this.btnFieldShow.Name = "btnFieldShow";
            this.btnFieldShow.Size = new System.Drawing.Size(85, 22);
            this.btnFieldShow.TabIndex = 6;
            this.btnFieldShow.Text = "tsImageButtonNew2";
            this.btnFieldShow.UseVisualStyleBackColor = true;
            // 
            // btnBillTaxis
            // 
            this.btnBillTaxis.BackColor = System.Drawing.Color.Transparent;
            this.btnBillTaxis.ButtomText = "";
            this.btnBillTaxis.ButtonStyle = 1;
            this.btnBillTaxis.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnBillTaxis.DropDown = false;
            this.btnBillTaxis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnBillTaxis.Image = ((System.Drawing.Image)(resources.GetObject("btnBillTaxis.Image")));
            this.btnBillTaxis.ItemCollection = null;
            this.btnBillTaxis.Items = null;
            this.btnBillTaxis.Location = new System.Drawing.Point(118, 2);
            this.btnBillTaxis.MenuItems = null;
            this.btnBillTaxis.Name = "btnBillTaxis";
            this.btnBillTaxis.Size = new System.Drawing.Size(85, 22);
            this.btnBillTaxis.TabIndex = 5;
            this.btnBillTaxis.Text = "tsImageButtonNew1";
            this.btnBillTaxis.UseVisualStyleBackColor = true;
            // 
            // lineShape1
            // 
            this.lineShape1.Line1Color = System.Drawing.Color.White;
            this.lineShape1.Line2Color = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(213)))));
            this.lineShape1.Location = new System.Drawing.Point(53, 5);
            this.lineShape1.Name = "lineShape1";
            this.lineShape1.Size = new System.Drawing.Size(2, 52);
            this.lineShape1.TabIndex = 4;
            this.lineShape1.Text = "tsDoubleLineShape1";
            // 
            // btnFilterNew
            // 
            this.btnFilterNew.BackColor = System.Drawing.Color.Transparent;
            this.btnFilterNew.ButtomText = "";
            this.btnFilterNew.ButtonStyle = 0;
            this.btnFilterNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFilterNew.DropDown = false;
            this.btnFilterNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFilterNew.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterNew.Image")));
            this.btnFilterNew.ItemCollection = null;
            this.btnFilterNew.Items = null;
            this.btnFilterNew.Location = new System.Drawing.Point(57, 2);
            this.btnFilterNew.MenuItems = null;
            this.btnFilterNew.Name = "btnFilterNew";
            this.btnFilterNew.Size = new System.Drawing.Size(58, 58);
            this.btnFilterNew.TabIndex = 1;
            this.btnFilterNew.UseVisualStyleBackColor = true;
            // 
            // btnRefreshNew
            // 
            this.btnRefreshNew.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshNew.ButtomText = "";
            this.btnRefreshNew.ButtonStyle = 0;
            this.btnRefreshNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnRefreshNew.DropDown = false;
            this.btnRefreshNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnRefreshNew.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshNew.Image")));
            this.btnRefreshNew.ItemCollection = null;
            this.btnRefreshNew.Items = null;
            this.btnRefreshNew.Location = new System.Drawing.Point(3, 2);
            this.btnRefreshNew.MenuItems = null;
            this.btnRefreshNew.Name = "btnRefreshNew";
            this.btnRefreshNew.Size = new System.Drawing.Size(48, 58);
            this.btnRefreshNew.TabIndex = 0;
            this.btnRefreshNew.UseVisualStyleBackColor = true;
            // 
            // SMInvoiceHeader4Subscription_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "SMInvoiceHeader4Subscription_q";
            this.Size = new System.Drawing.Size(1393, 557);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlHelper.ResumeLayout(false);
            this.pnlReveice.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlBillPrint.ResumeLayout(false);
            this.pnlBillOperate.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region 变量

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 表头按钮适配器
        /// </summary>
        private AdapterButtonToolStrip buttonAdapter;
        /// <summary>
        /// 查询页面
        /// </summary>
        private SMInvoiceHeader4Subscription_Query queryPresentation;
        /// <summary>
        /// 结果适配器
        /// </summary>
        private SMInvoiceHeader4Subscription_Result subscriptionResult;

        /// <summary>
        /// 各功能按钮的子按钮集合
        /// </summary>
        private Dictionary<string, List<IERPButton>> childButtonDict = new Dictionary<string, List<IERPButton>>();
        /// <summary>
        /// Set only by the tsCommand scan in InitializePanelButton; the single-click batch handlers
        /// pass it as the action name.
        /// </summary>
        private string previewContinuouslyAction;
        private string printContinuouslyAction;

        /// <summary>
        /// Scratch values for one CommonHelper.SysLog call; each logging handler overwrites them
        /// just before it logs.
        /// </summary>
        private string logAppName;
        private string logOperateType;
        private string logPageName;
        private string logContent;

        /// <summary>
        /// Holds six button panels and the two turn buttons; SizeChange sums the widths of its
        /// children and shifts them.
        /// </summary>
        private Panel pnlButtonNew;
        private TSButtonPanel pnlReveice;
        private TSButtonPanel pnlQuery;
        /// <summary>
        /// Hidden when no More items exist and whenever the mouse leaves the button panel.
        /// </summary>
        private TSButtonPanel pnlMore;
        private TSButtonPanel pnlBillOperate;
        private TSButtonPanel pnlBillPrint;
        private TSButtonPanel pnlHelper;
        #endregion

        #region 定义按钮
        private TSDoubleLineShape lineShape1;
        private TSDoubleLineShape lineShape2;
        /// <summary>
        /// Shown only while the visible panels are wider than pnlButtonNew.
        /// </summary>
        private TSTurnButton btnTurnLeft;
        private TSTurnButton btnTurnRight;
        private TSImageButtonNew btnSaveReceiveDescNew;
        private TSImageButtonNew btnShowReceiveNew;
        private TSImageButtonNew btnReveiceAmountNew;
        private TSImageButtonNew btnOtherReceiveAmount;
        private TSImageButtonNew btnOtherReceiveAmountList;
        private TSImageButtonNew btnAdvanceGathering;
        private TSImageButtonNew btnPrintContinuouslyNew;
        private TSImageButtonNew btnPreviewContinuouslyNew;
        private TSImageButtonNew btnBillTaxis;
        private TSImageButtonNew btnReportConfigNew;
        private TSImageButtonNew btnFieldShow;
        private TSImageButtonNew btnPreviewNew;
        private TSImageButtonNew btnPrintNew;
        private TSImageButtonNew btnRefreshNew;
        private TSImageButtonNew btnFilterNew;
        private TSImageButtonNew btnUnConfirmNew;
        private TSImageButtonNew btnSendSMSNew;
        private TSImageButtonNew btnMoreNew;
        private TSImageButtonNew btnHelperButton;
        private TSImageButtonNew btnAllowProduceNew;
        #endregion
        /// <summary>
        /// Fixed items of the report-config dropdown; InitializePanelButton puts them after the
        /// generated-template dropdown.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig2;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig1;
        private System.Windows.Forms.ToolStripButton tsbtnGenReportTemp;
    }
}
