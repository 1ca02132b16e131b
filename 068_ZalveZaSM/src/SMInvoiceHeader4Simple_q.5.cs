/*
 * Builds the layout of an invoice query screen on top of the UIQueryPerm base form.
 * InitializeComponent creates every control, fills the toolbar panels and the filter rows, and
 * then places the base pnlButton and pnlTitle below the new 149-pixel-high pnlButtonNew. Layout is
 * suspended before any property is set and resumed only at the end, after SetChildIndex has fixed
 * the child order that docking depends on. Only three handlers are wired here: pnlTitle_Paint,
 * btnPreviewContinuouslyNew_Click and tsButtonNew_Click. Every field below is assigned only inside
 * InitializeComponent, so it must run before any other code touches them.
 */
namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4Simple_q : ZalveZa.UIBase_Perm.UIQueryPerm
    {
        #region 窗口设计器生成的代码
        /// <summary>
        /// 调用设计器生成的组件初始化方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMInvoiceHeader4Simple_q));
            this.pnlButtonNew = new ZalveZa.Controls.TSAutoButtonPanel(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlOrderFilter = new System.Windows.Forms.Panel();
            this.pnlSalesBOMType = new System.Windows.Forms.Panel();
            this.Order_All = new System.Windows.Forms.RadioButton();
            this.Order_Chuang = new System.Windows.Forms.RadioButton();
            this.Order_Men = new System.Windows.Forms.RadioButton();
            this.pnlCancel = new System.Windows.Forms.Panel();
            this.cbIsShowCancelBill = new System.Windows.Forms.CheckBox();
            this.pnlSalesStatus = new System.Windows.Forms.Panel();
            this.rbtnAll = new System.Windows.Forms.RadioButton();
            this.rbtnOutStock = new System.Windows.Forms.RadioButton();
            this.rbtnInStock = new System.Windows.Forms.RadioButton();
            this.rbtnUnInStock = new System.Windows.Forms.RadioButton();
            this.rbtnProduced = new System.Windows.Forms.RadioButton();
            this.rbtnProduting = new System.Windows.Forms.RadioButton();
            this.rbtnUnPlanned = new System.Windows.Forms.RadioButton();
            this.rbtnReceiveAll = new System.Windows.Forms.RadioButton();
            this.rbtnUnReceiveAll = new System.Windows.Forms.RadioButton();
            this.rbtnApprove = new System.Windows.Forms.RadioButton();
            this.rbtnWebOrder = new System.Windows.Forms.RadioButton();
            this.btnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.btnReportConfigNew = new ZalveZa.Controls.TSImageButtonNew();
            this.tsbtnGenReportTemp = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig1 = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig2 = new System.Windows.Forms.ToolStripButton();
            this.label4 = new System.Windows.Forms.Label();
            this.cbBillDateType = new ZalveZa.Controls.TSEditor();
            this.btnFilterNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBillTaxis = new ZalveZa.Controls.TSImageButtonNew();
            this.txtCustomer = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtCustomBrand = new ZalveZa.Controls.TSEditor();
            this.txtInvoiceName = new ZalveZa.Controls.TSEditor();
            this.btnPrintNew = new ZalveZa.Controls.TSImageButtonNew();
            this.txtBillDateFrom = new ZalveZa.Controls.TSEditor();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
            this.txtBillDateTo = new ZalveZa.Controls.TSEditor();
            this.btnPreviewContinuouslyNew = new ZalveZa.Controls.TSImageButtonNew();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlMore = new System.Windows.Forms.Panel();
            this.tspnlMore = new ZalveZa.Controls.TSButtonPanel();
            this.btnSubmitToCalShow = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPreviewNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnMore = new ZalveZa.Controls.TSImageButtonNew();
            this.btnUnSubmitToCal = new System.Windows.Forms.ToolStripButton();
            this.btnUnPlanned = new System.Windows.Forms.ToolStripButton();
            this.btnCancelNew = new System.Windows.Forms.ToolStripButton();
            this.btnFieldShow1 = new System.Windows.Forms.ToolStripButton();
            this.btnMeterial = new System.Windows.Forms.ToolStripButton();
            this.btnMeterialOptimizeInventory = new System.Windows.Forms.ToolStripButton();
            this.btnBillCoding = new System.Windows.Forms.ToolStripButton();
            this.btnCustomerSaleAmount = new System.Windows.Forms.ToolStripButton();
            this.btnRegionSaleAmount = new System.Windows.Forms.ToolStripButton();
            this.btnMenuItems = new ZalveZa.Controls.ERPToolStripMenuItem();
            this.pnlInOutStock = new System.Windows.Forms.Panel();
            this.tspnlInOutStock = new ZalveZa.Controls.TSButtonPanel();
            this.btnSN = new ZalveZa.Controls.TSImageButtonNew();
            this.btnGenSN = new System.Windows.Forms.ToolStripButton();
            this.btnSNInStock = new System.Windows.Forms.ToolStripButton();
            this.btnSNOutStock = new System.Windows.Forms.ToolStripButton();
            this.btnClearSN = new System.Windows.Forms.ToolStripButton();
            this.btnSpilt = new System.Windows.Forms.ToolStripButton();
            this.btnSNSync = new System.Windows.Forms.ToolStripButton();
            this.btnLocationSN = new System.Windows.Forms.ToolStripButton();
            this.btnDriverSN = new System.Windows.Forms.ToolStripButton();
            this.btnProduceSN = new System.Windows.Forms.ToolStripButton();
            this.btnInStock = new ZalveZa.Controls.TSImageButtonNew();
            this.btnOutStock = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlProduce = new System.Windows.Forms.Panel();
            this.tspnlProduce = new ZalveZa.Controls.TSButtonPanel();
            this.btnMeterialOptimize = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPlanned = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPlannedFinish = new ZalveZa.Controls.TSImageButtonNew();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlReceive = new System.Windows.Forms.Panel();
            this.tspnlReceive = new ZalveZa.Controls.TSButtonPanel();
            this.btnReveiceAmount = new ZalveZa.Controls.TSImageButtonNew();
            this.btnShowReceiveNew = new ZalveZa.Controls.TSImageButtonNew();
            this.label5 = new System.Windows.Forms.Label();
            this.pnlBill = new System.Windows.Forms.Panel();
            this.tspnlBillOperate = new ZalveZa.Controls.TSButtonPanel();
            this.btnOpenAddNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnDeleteNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnSubmitToCal = new ZalveZa.Controls.TSImageButtonNew();
            this.btnTurnLeft = new ZalveZa.Controls.TSTurnButton();
            this.btnTurnRight = new ZalveZa.Controls.TSTurnButton();
            this.txtpanel = new System.Windows.Forms.Panel();
            this.tsDescription = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.tsBillType = new ZalveZa.Controls.TSEditor();
            this.tsGatheringStatus = new ZalveZa.Controls.TSEditor();
            this.txtItemNCodeName = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtCreatedBy = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.tsButtonNew = new ZalveZa.Controls.TSImageButtonNew();
            this.tsInvoiceDispatchStatus = new ZalveZa.Controls.TSEditor();
            this.tsInvoiceInStockStatus = new ZalveZa.Controls.TSEditor();
            this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.erpToolStripMenuItem4 = new ZalveZa.Controls.ERPToolStripMenuItem();
            this.erpToolStripMenuItem3 = new ZalveZa.Controls.ERPToolStripMenuItem();
            this.erpToolStripMenuItem2 = new ZalveZa.Controls.ERPToolStripMenuItem();
            this.erpToolStripMenuItem1 = new ZalveZa.Controls.ERPToolStripMenuItem();
            this.btnUnInStock = new System.Windows.Forms.ToolStripButton();
            this.btnUnOutStock = new System.Windows.Forms.ToolStripButton();
            this.pnlButtonNew.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlOrderFilter.SuspendLayout();
            this.pnlSalesBOMType.SuspendLayout();
            this.pnlCancel.SuspendLayout();
            this.pnlSalesStatus.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.tspnlMore.SuspendLayout();
            this.pnlInOutStock.SuspendLayout();
            this.tspnlInOutStock.SuspendLayout();
            this.pnlProduce.SuspendLayout();
            this.tspnlProduce.SuspendLayout();
            this.pnlReceive.SuspendLayout();
            this.tspnlReceive.SuspendLayout();
            this.pnlBill.SuspendLayout();
            this.tspnlBillOperate.SuspendLayout();
            this.txtpanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Location = new System.Drawing.Point(0, 189);
            this.pnlTitle.Size = new System.Drawing.Size(1252, 44);
            this.pnlTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTitle_Paint);
            // 
            // pnlButton
            // 
            this.pnlButton.Location = new System.Drawing.Point(0, 149);
            this.pnlButton.Size = new System.Drawing.Size(1252, 40);
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.panel2);
            this.pnlButtonNew.Controls.Add(this.panel1);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 0);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(1252, 149);
            this.pnlButtonNew.TabIndex = 12;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.panel2.Controls.Add(this.pnlOrderFilter);
            this.panel2.Controls.Add(this.btnFieldShow);
            this.panel2.Controls.Add(this.btnReportConfigNew);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.cbBillDateType);
            this.panel2.Controls.Add(this.btnFilterNew);
            this.panel2.Controls.Add(this.btnBillTaxis);
            this.panel2.Controls.Add(this.txtCustomer);
            this.panel2.Controls.Add(this.txtCustomBrand);
            this.panel2.Controls.Add(this.txtInvoiceName);
            this.panel2.Controls.Add(this.btnPrintNew);
            this.panel2.Controls.Add(this.txtBillDateFrom);
            this.panel2.Controls.Add(this.btnRefreshNew);
            this.panel2.Controls.Add(this.txtBillDateTo);
            this.panel2.Controls.Add(this.btnPreviewContinuouslyNew);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 84);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1252, 61);
            this.panel2.TabIndex = 31;
            // 
            // pnlOrderFilter
            // 
            this.pnlOrderFilter.Controls.Add(this.pnlSalesBOMType);
            this.pnlOrderFilter.Controls.Add(this.pnlCancel);
            this.pnlOrderFilter.Controls.Add(this.pnlSalesStatus);
            this.pnlOrderFilter.Location = new System.Drawing.Point(8, 30);
            this.pnlOrderFilter.Name = "pnlOrderFilter";
            this.pnlOrderFilter.Size = new System.Drawing.Size(977, 22);
            this.pnlOrderFilter.TabIndex = 14;
            // 
            // pnlSalesBOMType
            // 
            this.pnlSalesBOMType.Controls.Add(this.Order_All);
            this.pnlSalesBOMType.Controls.Add(this.Order_Chuang);
            this.pnlSalesBOMType.Controls.Add(this.Order_Men);
            this.pnlSalesBOMType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSalesBOMType.Location = new System.Drawing.Point(768, 0);
            this.pnlSalesBOMType.Name = "pnlSalesBOMType";
            this.pnlSalesBOMType.Size = new System.Drawing.Size(209, 22);
            this.pnlSalesBOMType.TabIndex = 3;
            // 
            // Order_All
            // 
            this.Order_All.AutoSize = true;
            this.Order_All.Location = new System.Drawing.Point(160, 3);
            this.Order_All.Name = "Order_All";
            this.Order_All.Size = new System.Drawing.Size(47, 16);
            this.Order_All.TabIndex = 41;
            this.Order_All.TabStop = true;
            this.Order_All.Text = "";
            this.Order_All.UseVisualStyleBackColor = true;
            // 
            // Order_Chuang
            // 
            this.Order_Chuang.AutoSize = true;
            this.Order_Chuang.Location = new System.Drawing.Point(83, 3);
            this.Order_Chuang.Name = "Order_Chuang";
            this.Order_Chuang.Size = new System.Drawing.Size(71, 16);
            this.Order_Chuang.TabIndex = 40;
            this.Order_Chuang.TabStop = true;
            this.Order_Chuang.Text = "";
            this.Order_Chuang.UseVisualStyleBackColor = true;
            // 
            // Order_Men
            // 
            this.Order_Men.AutoSize = true;
            this.Order_Men.Location = new System.Drawing.Point(6, 3);
            this.Order_Men.Name = "Order_Men";
            this.Order_Men.Size = new System.Drawing.Size(71, 16);
            this.Order_Men.TabIndex = 39;
            this.Order_Men.TabStop = true;
            this.Order_Men.Text = "";
            this.Order_Men.UseVisualStyleBackColor = true;
            // 
            // pnlCancel
            // 
            this.pnlCancel.Controls.Add(this.cbIsShowCancelBill);
            this.pnlCancel.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCancel.Location = new System.Drawing.Point(649, 0);
            this.pnlCancel.Name = "pnlCancel";
            this.pnlCancel.Size = new System.Drawing.Size(119, 22);
            this.pnlCancel.TabIndex = 2;
            // 
            // cbIsShowCancelBill
            // 
            this.cbIsShowCancelBill.AutoSize = true;
            this.cbIsShowCancelBill.Location = new System.Drawing.Point(6, 3);
            this.cbIsShowCancelBill.Name = "cbIsShowCancelBill";
            this.cbIsShowCancelBill.Size = new System.Drawing.Size(108, 16);
            this.cbIsShowCancelBill.TabIndex = 34;
            this.cbIsShowCancelBill.Text = "";
            this.cbIsShowCancelBill.UseVisualStyleBackColor = true;
            // 
            // pnlSalesStatus
            // 
            this.pnlSalesStatus.AutoSize = true;
            this.pnlSalesStatus.Controls.Add(this.rbtnAll);
            this.pnlSalesStatus.Controls.Add(this.rbtnOutStock);
            this.pnlSalesStatus.Controls.Add(this.rbtnInStock);
            this.pnlSalesStatus.Controls.Add(this.rbtnUnInStock);
            this.pnlSalesStatus.Controls.Add(this.rbtnProduced);
            this.pnlSalesStatus.Controls.Add(this.rbtnProduting);
            this.pnlSalesStatus.Controls.Add(this.rbtnUnPlanned);
            this.pnlSalesStatus.Controls.Add(this.rbtnReceiveAll);
            this.pnlSalesStatus.Controls.Add(this.rbtnUnReceiveAll);
            this.pnlSalesStatus.Controls.Add(this.rbtnApprove);
            this.pnlSalesStatus.Controls.Add(this.rbtnWebOrder);
            this.pnlSalesStatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSalesStatus.Location = new System.Drawing.Point(0, 0);
            this.pnlSalesStatus.Name = "pnlSalesStatus";
            this.pnlSalesStatus.Size = new System.Drawing.Size(649, 22);
            this.pnlSalesStatus.TabIndex = 1;
            // 
            // rbtnAll
            // 
            this.rbtnAll.AutoSize = true;
            this.rbtnAll.Dock = System.Windows.Forms.DockStyle.Left;
            this.rbtnAll.Location = new System.Drawing.Point(602, 0);
            this.rbtnAll.Name = "rbtnAll";
            this.rbtnAll.Size = new System.Drawing.Size(47, 22);
            this.rbtnAll.TabIndex = 9;
            this.rbtnAll.TabStop = true;
            this.rbtnAll.Text = "";
            this.rbtnAll.UseVisualStyleBackColor = true;
            // 
            // rbtnOutStock
            // 
            this.rbtnOutStock.AutoSize = true;
            this.rbtnOutStock.Dock = System.Windows.Forms.DockStyle.Left;
            this.rbtnOutStock.Location = new System.Drawing.Point(543, 0);
            this.rbtnOutStock.Name = "rbtnOutStock";
            this.rbtnOutStock.Size = new System.Drawing.Size(59, 22);
            this.rbtnOutStock.TabIndex = 8;
            this.rbtnOutStock.TabStop = true;
            this.rbtnOutStock.Text = "";
            this.rbtnOutStock.UseVisualStyleBackColor = true;
            // 
            // rbtnInStock
            // 
            this.rbtnInStock.AutoSize = true;
            this.rbtnInStock.Dock = System.Windows.Forms.DockStyle.Left;
            this.rbtnInStock.Location = new System.Drawing.Point(484, 0);
            this.rbtnInStock.Name = "rbtnInStock";
            this.rbtnInStock.Size = new System.Drawing.Size(59, 22);
            this.rbtnInStock.TabIndex = 7;
            this.rbtnInStock.TabStop = true;
            this.rbtnInStock.Text = "";
            this.rbtnInStock.UseVisualStyleBackColor = true;
            // 
            // rbtnUnInStock
            // 
            this.rbtnUnInStock.AutoSize = true;
            this.rbtnUnInStock.Dock = System.Windows.Forms.DockStyle.Left;
            this.rbtnUnInStock.Location = new System.Drawing.Point(425, 0);
            this.rbtnUnInStock.Name = "rbtnUnInStock";
            this.rbtnUnInStock.Size = new System.Drawing.Size(59, 22);
            this.rbtnUnInStock.TabIndex = 6;
            this.rbtnUnInStock.TabStop = true;
            this.rbtnUnInStock.Text = "";
            this.rbtnUnInStock.UseVisualStyleBackColor = true;
            // 
            // rbtnProduced
            // 
            this.rbtnProduced.AutoSize = true;
            this.rbtnProduced.Dock = System.Windows.Forms.DockStyle.Left;
            this.rbtnProduced.Location = new System.Drawing.Point(366, 0);
            this.rbtnProduced.Name = "rbtnProduced";
            this.rbtnProduced.Size = new System.Drawing.Size(59, 22);
            this.rbtnProduced.TabIndex = 5;
            this.rbtnProduced.TabStop = true;
            this.rbtnProduced.Text = "";
            this.rbtnProduced.UseVisualStyleBackColor = true;
            // 
            // rbtnProduting
            // 
            this.rbtnProduting.AutoSize = true;
            this.rbtnProduting.Dock = System.Windows.Forms.DockStyle.Left;
            this.rbtnProduting.Location = new System.Drawing.Point(307, 0);
            this.rbtnProduting.Name = "rbtnProduting";
            this.rbtnProduting.Size = new System.Drawing.Size(59, 22);
            this.rbtnProduting.TabIndex = 4;
            this.rbtnProduting.TabStop = true;
            this.rbtnProduting.Text = "";
            this.rbtnProduting.UseVisualStyleBackColor = true;
            // 
            // rbtnUnPlanned
            // 
            this.rbtnUnPlanned.AutoSize = true;
            this.rbtnUnPlanned.Dock = System.Windows.Forms.DockStyle.Left;
            this.rbtnUnPlanned.Location = new System.Drawing.Point(248, 0);
            this.rbtnUnPlanned.Name = "rbtnUnPlanned";
            this.rbtnUnPlanned.Size = new System.Drawing.Size(59, 22);
            this.rbtnUnPlanned.TabIndex = 3;
            this.rbtnUnPlanned.TabStop = true;
            this.rbtnUnPlanned.Text = "";
            this.rbtnUnPlanned.UseVisualStyleBackColor = true;
            // 
            // rbtnReceiveAll
            // 
            this.rbtnReceiveAll.AutoSize = true;
            this.rbtnReceiveAll.Dock = System.Windows.Forms.DockStyle.Left;
            this.rbtnReceiveAll.Location = new System.Drawing.Point(189, 0);
            this.rbtnReceiveAll.Name = "rbtnReceiveAll";
            this.rbtnReceiveAll.Size = new System.Drawing.Size(59, 22);
            this.rbtnReceiveAll.TabIndex = 1;
            this.rbtnReceiveAll.TabStop = true;
            this.rbtnReceiveAll.Text = "";
            this.rbtnReceiveAll.UseVisualStyleBackColor = true;
            // 
            // rbtnUnReceiveAll
            // 
            this.rbtnUnReceiveAll.AutoSize = true;
            this.rbtnUnReceiveAll.Dock = System.Windows.Forms.DockStyle.Left;
            this.rbtnUnReceiveAll.Location = new System.Drawing.Point(130, 0);
            this.rbtnUnReceiveAll.Name = "rbtnUnReceiveAll";
            this.rbtnUnReceiveAll.Size = new System.Drawing.Size(59, 22);
            this.rbtnUnReceiveAll.TabIndex = 0;
            this.rbtnUnReceiveAll.TabStop = true;
            this.rbtnUnReceiveAll.Text = "";
            this.rbtnUnReceiveAll.UseVisualStyleBackColor = true;
            // 
            // rbtnApprove
            // 
            this.rbtnApprove.AutoSize = true;
            this.rbtnApprove.Dock = System.Windows.Forms.DockStyle.Left;
            this.rbtnApprove.Location = new System.Drawing.Point(71, 0);
            this.rbtnApprove.Name = "rbtnApprove";
            this.rbtnApprove.Size = new System.Drawing.Size(59, 22);
            this.rbtnApprove.TabIndex = 11;
            this.rbtnApprove.TabStop = true;
            this.rbtnApprove.Text = "";
            this.rbtnApprove.UseVisualStyleBackColor = true;
            // 
            // rbtnWebOrder
            // 
            this.rbtnWebOrder.AutoSize = true;
            this.rbtnWebOrder.Dock = System.Windows.Forms.DockStyle.Left;
            this.rbtnWebOrder.Location = new System.Drawing.Point(0, 0);
            this.rbtnWebOrder.Name = "rbtnWebOrder";
            this.rbtnWebOrder.Size = new System.Drawing.Size(71, 22);
            this.rbtnWebOrder.TabIndex = 10;
            this.rbtnWebOrder.TabStop = true;
            this.rbtnWebOrder.Text = "";
            this.rbtnWebOrder.UseVisualStyleBackColor = true;
            // 
            // btnFieldShow
            // 
            this.btnFieldShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFieldShow.BackColor = System.Drawing.Color.Transparent;
            this.btnFieldShow.StyleName = "";
            this.btnFieldShow.ShowStyle = 1;
            this.btnFieldShow.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFieldShow.ToolStripStyle = false;
            this.btnFieldShow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFieldShow.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldShow.Image")));
            this.btnFieldShow.DownImage = null;
            this.btnFieldShow.ListToolstripItems = null;
            this.btnFieldShow.Location = new System.Drawing.Point(1093, 30);
            this.btnFieldShow.DropDownItems = null;
            this.btnFieldShow.Name = "btnFieldShow";
            this.btnFieldShow.Size = new System.Drawing.Size(85, 22);
            this.btnFieldShow.TabIndex = 35;
            this.btnFieldShow.UseVisualStyleBackColor = true;
            // 
            // btnReportConfigNew
            // 
            this.btnReportConfigNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReportConfigNew.BackColor = System.Drawing.Color.Transparent;
            this.btnReportConfigNew.StyleName = "";
            this.btnReportConfigNew.ShowStyle = 1;
            this.btnReportConfigNew.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnReportConfigNew.ToolStripStyle = true;
            this.btnReportConfigNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnReportConfigNew.DownImage = null;
            this.btnReportConfigNew.ListToolstripItems = new System.Windows.Forms.ToolStripButton[] {
            this.tsbtnGenReportTemp,
            this.tsbtnReportTemplateConfig1,
            this.tsbtnReportTemplateConfig2};
            this.btnReportConfigNew.Location = new System.Drawing.Point(1163, 30);
            this.btnReportConfigNew.DropDownItems = null;
            this.btnReportConfigNew.Name = "btnReportConfigNew";
            this.btnReportConfigNew.Size = new System.Drawing.Size(85, 22);
            this.btnReportConfigNew.TabIndex = 33;
            this.btnReportConfigNew.UseVisualStyleBackColor = true;
            // 
            // tsbtnGenReportTemp
            // 
            this.tsbtnGenReportTemp.Name = "tsbtnGenReportTemp";
            this.tsbtnGenReportTemp.Size = new System.Drawing.Size(23, 23);
            this.tsbtnGenReportTemp.Text = "";
            // 
            // tsbtnReportTemplateConfig1
            // 
            this.tsbtnReportTemplateConfig1.Name = "tsbtnReportTemplateConfig1";
            this.tsbtnReportTemplateConfig1.Size = new System.Drawing.Size(23, 23);
            this.tsbtnReportTemplateConfig1.Text = "";
            // 
            // tsbtnReportTemplateConfig2
            // 
            this.tsbtnReportTemplateConfig2.Name = "tsbtnReportTemplateConfig2";
            this.tsbtnReportTemplateConfig2.Size = new System.Drawing.Size(23, 23);
            this.tsbtnReportTemplateConfig2.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(617, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 24);
            this.label4.TabIndex = 22;
            this.label4.Text = "";
            // 
            // cbBillDateType
            // 
            this.cbBillDateType.MemberNotNull = false;
            this.cbBillDateType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.cbBillDateType.BorderSides = ZalveZa.UIControl.enBorderSides.All;
            this.cbBillDateType.TextFieldName = "DateTypeFieldName";
            this.cbBillDateType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbBillDateType.DateFormat = "";
            this.cbBillDateType.ListMemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Normal;
            this.cbBillDateType.ValueFieldName = "DateType";
            this.cbBillDateType.SummaryMode = false;
            this.cbBillDateType.ListColumns.Add("DateType");
            this.cbBillDateType.Location = new System.Drawing.Point(630, 3);
            this.cbBillDateType.Name = "cbBillDateType";
            this.cbBillDateType.ListCaptionIndex = 0;
            this.cbBillDateType.QueryID = 0;
            this.cbBillDateType.PromptButtonStyle = ZalveZa.UIControl.enPromptButtonType.List;
            this.cbBillDateType.ListFieldName = "DateType";
            this.cbBillDateType.ReadOnlyMode = false;
            this.cbBillDateType.DecimalDigits = 0;
            this.cbBillDateType.NotNull = false;
            this.cbBillDateType.Size = new System.Drawing.Size(75, 22);
            this.cbBillDateType.TabIndex = 32;
            this.cbBillDateType.Text = "";
            this.cbBillDateType.FieldName = "DateType";
            this.cbBillDateType.MemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Combo;
            this.cbBillDateType.ShortCutListEnabled = true;
            // 
            // btnFilterNew
            // 
            this.btnFilterNew.BackColor = System.Drawing.Color.Transparent;
            this.btnFilterNew.StyleName = "";
            this.btnFilterNew.ShowStyle = 1;
            this.btnFilterNew.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFilterNew.ToolStripStyle = false;
            this.btnFilterNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFilterNew.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterNew.Image")));
            this.btnFilterNew.DownImage = null;
            this.btnFilterNew.ListToolstripItems = null;
            this.btnFilterNew.Location = new System.Drawing.Point(983, 3);
            this.btnFilterNew.DropDownItems = null;
            this.btnFilterNew.Name = "btnFilterNew";
            this.btnFilterNew.Size = new System.Drawing.Size(85, 22);
            this.btnFilterNew.TabIndex = 1;
            this.btnFilterNew.UseVisualStyleBackColor = true;
            // 
            // btnBillTaxis
            // 
            this.btnBillTaxis.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnBillTaxis.BackColor = System.Drawing.Color.Transparent;
            this.btnBillTaxis.StyleName = "";
            this.btnBillTaxis.ShowStyle = 1;
            this.btnBillTaxis.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnBillTaxis.ToolStripStyle = false;
            this.btnBillTaxis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnBillTaxis.Image = ((System.Drawing.Image)(resources.GetObject("btnBillTaxis.Image")));
            this.btnBillTaxis.DownImage = null;
            this.btnBillTaxis.ListToolstripItems = null;
            this.btnBillTaxis.Location = new System.Drawing.Point(1154, 2);
            this.btnBillTaxis.DropDownItems = null;
            this.btnBillTaxis.Name = "btnBillTaxis";
            this.btnBillTaxis.Size = new System.Drawing.Size(85, 22);
            this.btnBillTaxis.TabIndex = 5;
            this.btnBillTaxis.UseVisualStyleBackColor = true;
            this.btnBillTaxis.Visible = false;
            // 
            // txtCustomer
            // 
            this.txtCustomer.MemberNotNull = false;
            this.txtCustomer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.txtCustomer.AllowMultiSelect = false;
            this.txtCustomer.AutoSelectAll = true;
            this.txtCustomer.DefaultValue = "";
            this.txtCustomer.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.txtCustomer.TextFieldName = "NCode";
            this.txtCustomer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.txtCustomer.ListShowCount = 6;
            this.txtCustomer.ListMemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Normal;
            this.txtCustomer.ValueFieldName = "NCodeItemID";
            this.txtCustomer.SummaryMode = false;
            this.txtCustomer.ListColumns.Add("NCode");
            this.txtCustomer.ListColumns.Add("NCodeName");
            this.txtCustomer.Location = new System.Drawing.Point(415, 4);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.ListCaptionIndex = 6;
            this.txtCustomer.ListAutoShow = true;
            this.txtCustomer.QueryID = 10003;
            this.txtCustomer.PromptButtonStyle = ZalveZa.UIControl.enPromptButtonType.Query;
            this.txtCustomer.ListFieldName = "NCodeName";
            this.txtCustomer.ListFilterEnabled = true;
            this.txtCustomer.ReadOnlyMode = false;
            this.txtCustomer.DecimalDigits = 0;
            this.txtCustomer.NotNull = false;
            this.txtCustomer.Size = new System.Drawing.Size(198, 20);
            this.txtCustomer.TabIndex = 30;
            this.txtCustomer.Text = "";
            this.txtCustomer.FieldName = "NCodeName";
            this.txtCustomer.EditorStyle = ZalveZa.Enums.EditorStyle.Default;
            this.txtCustomer.MemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Normal;
            this.txtCustomer.ShortCutListEnabled = true;
            // 
            // txtCustomBrand
            // 
            this.txtCustomBrand.MemberNotNull = false;
            this.txtCustomBrand.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.txtCustomBrand.AutoSelectAll = true;
            this.txtCustomBrand.DefaultValue = "";
            this.txtCustomBrand.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.txtCustomBrand.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.txtCustomBrand.DateFormat = "";
            this.txtCustomBrand.SummaryMode = false;
            this.txtCustomBrand.Location = new System.Drawing.Point(218, 5);
            this.txtCustomBrand.Name = "txtCustomBrand";
            this.txtCustomBrand.ListCaptionIndex = 0;
            this.txtCustomBrand.QueryID = 0;
            this.txtCustomBrand.ReadOnlyMode = false;
            this.txtCustomBrand.DecimalDigits = 0;
            this.txtCustomBrand.NotNull = false;
            this.txtCustomBrand.Size = new System.Drawing.Size(191, 18);
            this.txtCustomBrand.TabIndex = 23;
            this.txtCustomBrand.Text = "";
            this.txtCustomBrand.MemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Normal;
            this.txtCustomBrand.ShortCutListEnabled = true;
            // 
            // txtInvoiceName
            // 
            this.txtInvoiceName.MemberNotNull = false;
            this.txtInvoiceName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.txtInvoiceName.AutoSelectAll = true;
            this.txtInvoiceName.DefaultValue = "";
            this.txtInvoiceName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.txtInvoiceName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.txtInvoiceName.DateFormat = "";
            this.txtInvoiceName.SummaryMode = false;
            this.txtInvoiceName.Location = new System.Drawing.Point(2, 5);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.ListCaptionIndex = 0;
            this.txtInvoiceName.QueryID = 0;
            this.txtInvoiceName.ReadOnlyMode = false;
            this.txtInvoiceName.DecimalDigits = 0;
            this.txtInvoiceName.NotNull = false;
            this.txtInvoiceName.Size = new System.Drawing.Size(210, 18);
            this.txtInvoiceName.TabIndex = 23;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.MemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Normal;
            this.txtInvoiceName.ShortCutListEnabled = true;
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintNew.StyleName = "";
            this.btnPrintNew.ShowStyle = 1;
            this.btnPrintNew.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPrintNew.ToolStripStyle = true;
            this.btnPrintNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPrintNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintNew.Image")));
            this.btnPrintNew.DownImage = null;
            this.btnPrintNew.ListToolstripItems = null;
            this.btnPrintNew.Location = new System.Drawing.Point(1005, 30);
            this.btnPrintNew.DropDownItems = null;
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new System.Drawing.Size(85, 22);
            this.btnPrintNew.TabIndex = 0;
            this.btnPrintNew.UseVisualStyleBackColor = true;
            // 
            // txtBillDateFrom
            // 
            this.txtBillDateFrom.MemberNotNull = false;
            this.txtBillDateFrom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.txtBillDateFrom.BorderColor = System.Drawing.SystemColors.Highlight;
            this.txtBillDateFrom.DateFormat = "yyyy-MM-dd";
            this.txtBillDateFrom.SummaryMode = false;
            this.txtBillDateFrom.Location = new System.Drawing.Point(711, 3);
            this.txtBillDateFrom.Name = "txtBillDateFrom";
            this.txtBillDateFrom.ListCaptionIndex = 0;
            this.txtBillDateFrom.QueryID = 0;
            this.txtBillDateFrom.ReadOnlyMode = false;
            this.txtBillDateFrom.DecimalDigits = 0;
            this.txtBillDateFrom.NotNull = false;
            this.txtBillDateFrom.Size = new System.Drawing.Size(89, 22);
            this.txtBillDateFrom.TabIndex = 24;
            this.txtBillDateFrom.Text = "";
            this.txtBillDateFrom.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.Date;
            this.txtBillDateFrom.ShortCutListEnabled = true;
            // 
            // btnRefreshNew
            // 
            this.btnRefreshNew.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshNew.StyleName = "";
            this.btnRefreshNew.ShowStyle = 1;
            this.btnRefreshNew.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnRefreshNew.ToolStripStyle = false;
            this.btnRefreshNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnRefreshNew.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshNew.Image")));
            this.btnRefreshNew.DownImage = null;
            this.btnRefreshNew.ListToolstripItems = null;
            this.btnRefreshNew.Location = new System.Drawing.Point(924, 3);
            this.btnRefreshNew.DropDownItems = null;
            this.btnRefreshNew.Name = "btnRefreshNew";
            this.btnRefreshNew.Size = new System.Drawing.Size(85, 22);
            this.btnRefreshNew.TabIndex = 0;
            this.btnRefreshNew.UseVisualStyleBackColor = false;
            // 
            // txtBillDateTo
            // 
            this.txtBillDateTo.MemberNotNull = false;
            this.txtBillDateTo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.txtBillDateTo.AutoSelectAll = true;
            this.txtBillDateTo.DefaultValue = "";
            this.txtBillDateTo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(106)))), ((int)(((byte)(197)))));
            this.txtBillDateTo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtBillDateTo.DateFormat = "yyyy-MM-dd";
            this.txtBillDateTo.SummaryMode = false;
            this.txtBillDateTo.Location = new System.Drawing.Point(806, 3);
            this.txtBillDateTo.Name = "txtBillDateTo";
            this.txtBillDateTo.ListCaptionIndex = 0;
            this.txtBillDateTo.QueryID = 0;
            this.txtBillDateTo.ReadOnlyMode = false;
            this.txtBillDateTo.DecimalDigits = 0;
            this.txtBillDateTo.NotNull = false;
            this.txtBillDateTo.Size = new System.Drawing.Size(112, 22);
            this.txtBillDateTo.TabIndex = 25;
            this.txtBillDateTo.Text = "";
            this.txtBillDateTo.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.Date;
            this.txtBillDateTo.ShortCutListEnabled = true;
            // 
            // btnPreviewContinuouslyNew
            // 
            this.btnPreviewContinuouslyNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreviewContinuouslyNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPreviewContinuouslyNew.StyleName = "";
            this.btnPreviewContinuouslyNew.ShowStyle = 1;
            this.btnPreviewContinuouslyNew.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPreviewContinuouslyNew.ToolStripStyle = true;
            this.btnPreviewContinuouslyNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPreviewContinuouslyNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviewContinuouslyNew.Image")));
            this.btnPreviewContinuouslyNew.DownImage = null;
            this.btnPreviewContinuouslyNew.ListToolstripItems = null;
            this.btnPreviewContinuouslyNew.Location = new System.Drawing.Point(747, 23);
            this.btnPreviewContinuouslyNew.DropDownItems = null;
            this.btnPreviewContinuouslyNew.Name = "btnPreviewContinuouslyNew";
            this.btnPreviewContinuouslyNew.Size = new System.Drawing.Size(89, 22);
            this.btnPreviewContinuouslyNew.TabIndex = 6;
            this.btnPreviewContinuouslyNew.UseVisualStyleBackColor = true;
            this.btnPreviewContinuouslyNew.Visible = false;
            this.btnPreviewContinuouslyNew.Click += new System.EventHandler(this.btnPreviewContinuouslyNew_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(506, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(11, 12);
            this.label3.TabIndex = 15;
            this.label3.Text = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlMore);
            this.panel1.Controls.Add(this.pnlInOutStock);
            this.panel1.Controls.Add(this.pnlProduce);
            this.panel1.Controls.Add(this.pnlReceive);
            this.panel1.Controls.Add(this.pnlBill);
            this.panel1.Controls.Add(this.btnTurnLeft);
            this.panel1.Controls.Add(this.btnTurnRight);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1252, 84);
            this.panel1.TabIndex = 30;
            // 
            // pnlMore
            // 
            this.pnlMore.Controls.Add(this.tspnlMore);
            this.pnlMore.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMore.Location = new System.Drawing.Point(891, 0);
            this.pnlMore.Name = "pnlMore";
            this.pnlMore.Size = new System.Drawing.Size(254, 84);
            this.pnlMore.TabIndex = 27;
            // 
            // tspnlMore
            // 
            this.tspnlMore.BackColor = System.Drawing.Color.Transparent;
            this.tspnlMore.Controls.Add(this.btnSubmitToCalShow);
            this.tspnlMore.Controls.Add(this.btnPreviewNew);
            this.tspnlMore.Controls.Add(this.btnMore);
            this.tspnlMore.ShowCaption = false;
            this.tspnlMore.Location = new System.Drawing.Point(0, 0);
            this.tspnlMore.Name = "tspnlMore";
            this.tspnlMore.Caption = "";
            this.tspnlMore.Size = new System.Drawing.Size(254, 84);
            this.tspnlMore.TabIndex = 14;
            // 
            // btnSubmitToCalShow
            // 
            this.btnSubmitToCalShow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))));
            this.btnSubmitToCalShow.StyleName = "";
            this.btnSubmitToCalShow.ShowStyle = 2;
            this.btnSubmitToCalShow.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnSubmitToCalShow.ToolStripStyle = false;
            this.btnSubmitToCalShow.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSubmitToCalShow.ForeColor = System.Drawing.Color.Black;
            this.btnSubmitToCalShow.DownImage = null;
            this.btnSubmitToCalShow.ListToolstripItems = null;
            this.btnSubmitToCalShow.Location = new System.Drawing.Point(149, 27);
            this.btnSubmitToCalShow.DropDownItems = null;
            this.btnSubmitToCalShow.Name = "btnSubmitToCalShow";
            this.btnSubmitToCalShow.Size = new System.Drawing.Size(101, 22);
            this.btnSubmitToCalShow.TabIndex = 27;
            this.btnSubmitToCalShow.UseVisualStyleBackColor = false;
            // 
            // btnPreviewNew
            // 
            this.btnPreviewNew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))));
            this.btnPreviewNew.StyleName = "";
            this.btnPreviewNew.ShowStyle = 2;
            this.btnPreviewNew.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPreviewNew.ToolStripStyle = true;
            this.btnPreviewNew.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPreviewNew.ForeColor = System.Drawing.Color.Black;
            this.btnPreviewNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviewNew.Image")));
            this.btnPreviewNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPreviewNew.DownImage = null;
            this.btnPreviewNew.ListToolstripItems = null;
            this.btnPreviewNew.Location = new System.Drawing.Point(78, 27);
            this.btnPreviewNew.DropDownItems = null;
            this.btnPreviewNew.Name = "btnPreviewNew";
            this.btnPreviewNew.Size = new System.Drawing.Size(65, 22);
            this.btnPreviewNew.TabIndex = 1;
            this.btnPreviewNew.Text = "";
            this.btnPreviewNew.UseVisualStyleBackColor = false;
            // 
            // btnMore
            // 
            this.btnMore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))));
            this.btnMore.StyleName = "";
            this.btnMore.ShowStyle = 2;
            this.btnMore.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnMore.ToolStripStyle = true;
            this.btnMore.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMore.ForeColor = System.Drawing.Color.Black;
            this.btnMore.DownImage = null;
            this.btnMore.ListToolstripItems = new System.Windows.Forms.ToolStripButton[] {
            this.btnUnSubmitToCal,
            this.btnUnPlanned,
            this.btnUnInStock,
            this.btnUnOutStock,
            this.btnCancelNew,
            this.btnFieldShow1,
            this.btnMeterial,
            this.btnMeterialOptimizeInventory,
            this.btnBillCoding,
            this.btnCustomerSaleAmount,
            this.btnRegionSaleAmount};
            this.btnMore.Location = new System.Drawing.Point(7, 27);
            this.btnMore.DropDownItems = new ZalveZa.Controls.ERPToolStripMenuItem[] {
            this.btnMenuItems};
            this.btnMore.Name = "btnMore";
            this.btnMore.Size = new System.Drawing.Size(65, 22);
            this.btnMore.TabIndex = 19;
            this.btnMore.UseVisualStyleBackColor = false;
            // 
            // btnUnSubmitToCal
            // 
            this.btnUnSubmitToCal.Name = "btnUnSubmitToCal";
            this.btnUnSubmitToCal.Size = new System.Drawing.Size(23, 23);
            this.btnUnSubmitToCal.Text = "";
            // 
            // btnUnPlanned
            // 
            this.btnUnPlanned.Name = "btnUnPlanned";
            this.btnUnPlanned.Size = new System.Drawing.Size(23, 23);
            this.btnUnPlanned.Text = "";
            // 
            // btnCancelNew
            // 
            this.btnCancelNew.Name = "btnCancelNew";
            this.btnCancelNew.Size = new System.Drawing.Size(23, 23);
            this.btnCancelNew.Text = "";
            // 
            // btnFieldShow1
            // 
            this.btnFieldShow1.Name = "btnFieldShow1";
            this.btnFieldShow1.Size = new System.Drawing.Size(23, 23);
            // 
            // btnMeterial
            // 
            this.btnMeterial.Name = "btnMeterial";
            this.btnMeterial.Size = new System.Drawing.Size(23, 23);
            this.btnMeterial.Text = "";
            // 
            // btnBillCoding
            // 
            this.btnBillCoding.Name = "btnBillCoding";
            this.btnBillCoding.Size = new System.Drawing.Size(23, 23);
            this.btnBillCoding.Text = "";
            // 
            // btnCustomerSaleAmount
            // 
            this.btnCustomerSaleAmount.Name = "btnCustomerSaleAmount";
            this.btnCustomerSaleAmount.Size = new System.Drawing.Size(23, 23);
            this.btnCustomerSaleAmount.Text = "";
            // 
            // btnRegionSaleAmount
            // 
            this.btnRegionSaleAmount.Name = "btnRegionSaleAmount";
            this.btnRegionSaleAmount.Size = new System.Drawing.Size(23, 23);
            this.btnRegionSaleAmount.Text = "";
            // 
            // btnMenuItems
            // 
            this.btnMenuItems.Name = "btnMenuItems";
            this.btnMenuItems.Image = null;
            this.btnMenuItems.Size = new System.Drawing.Size(32, 19);
            this.btnMenuItems.Text = "";
            // 
            // btnMeterialOptimizeInventory
            // 
            this.btnMeterialOptimizeInventory.Name = "btnMeterialOptimizeInventory";
            this.btnMeterialOptimizeInventory.Size = new System.Drawing.Size(23, 23);
            this.btnMeterialOptimizeInventory.Text = "";
            // 
            // pnlInOutStock
            // 
            this.pnlInOutStock.Controls.Add(this.tspnlInOutStock);
            this.pnlInOutStock.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlInOutStock.Location = new System.Drawing.Point(656, 0);
            this.pnlInOutStock.Name = "pnlInOutStock";
            this.pnlInOutStock.Size = new System.Drawing.Size(235, 84);
            this.pnlInOutStock.TabIndex = 26;
            // 
            // tspnlInOutStock
            // 
            this.tspnlInOutStock.BackColor = System.Drawing.Color.Transparent;
            this.tspnlInOutStock.Controls.Add(this.btnSN);
            this.tspnlInOutStock.Controls.Add(this.btnInStock);
            this.tspnlInOutStock.Controls.Add(this.btnOutStock);
            this.tspnlInOutStock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tspnlInOutStock.ShowCaption = false;
            this.tspnlInOutStock.Location = new System.Drawing.Point(0, 0);
            this.tspnlInOutStock.Name = "tspnlInOutStock";
            this.tspnlInOutStock.Caption = "";
            this.tspnlInOutStock.Size = new System.Drawing.Size(235, 84);
            this.tspnlInOutStock.TabIndex = 14;
            // 
            // btnSN
            // 
            this.btnSN.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))));
            this.btnSN.StyleName = "";
            this.btnSN.ShowStyle = 2;
            this.btnSN.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnSN.ToolStripStyle = true;
            this.btnSN.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSN.ForeColor = System.Drawing.Color.Black;
            this.btnSN.DownImage = null;
            this.btnSN.ListToolstripItems = new System.Windows.Forms.ToolStripButton[] {
            this.btnGenSN,
            this.btnSNInStock,
            this.btnSNOutStock,
            this.btnClearSN,
            this.btnSpilt,
            this.btnSNSync,
            this.btnLocationSN,
            this.btnDriverSN,
            this.btnProduceSN};
            this.btnSN.Location = new System.Drawing.Point(163, 27);
            this.btnSN.DropDownItems = null;
            this.btnSN.Name = "btnSN";
            this.btnSN.Size = new System.Drawing.Size(65, 22);
            this.btnSN.TabIndex = 20;
            this.btnSN.UseVisualStyleBackColor = false;
            // 
            // btnGenSN
            // 
            this.btnGenSN.Name = "btnGenSN";
            this.btnGenSN.Size = new System.Drawing.Size(23, 23);
            this.btnGenSN.Text = "";
            // 
            // btnSNInStock
            // 
            this.btnSNInStock.Name = "btnSNInStock";
            this.btnSNInStock.Size = new System.Drawing.Size(23, 23);
            this.btnSNInStock.Text = "";
            // 
            // btnSNOutStock
            // 
            this.btnSNOutStock.Name = "btnSNOutStock";
            this.btnSNOutStock.Size = new System.Drawing.Size(23, 23);
            this.btnSNOutStock.Text = "";
            // 
            // btnClearSN
            // 
            this.btnClearSN.Name = "btnClearSN";
            this.btnClearSN.Size = new System.Drawing.Size(23, 23);
            this.btnClearSN.Text = "";
            // 
            // btnSpilt
            // 
            this.btnSpilt.Visible = false;
            this.btnSpilt.Name = "btnSpilt";
            this.btnSpilt.Size = new System.Drawing.Size(23, 23);
            this.btnSpilt.Text = "";
            // 
            // btnSNSync
            // 
            this.btnSNSync.Name = "btnSNSync";
            this.btnSNSync.Size = new System.Drawing.Size(23, 23);
            this.btnSNSync.Text = "";
            // 
            // btnLocationSN
            // 
            this.btnLocationSN.Name = "btnLocationSN";
            this.btnLocationSN.Size = new System.Drawing.Size(23, 23);
            this.btnLocationSN.Text = "";
            // 
            // btnDriverSN
            // 
            this.btnDriverSN.Name = "btnDriverSN";
            this.btnDriverSN.Size = new System.Drawing.Size(23, 23);
            this.btnDriverSN.Text = "";
            // 
            // btnProduceSN
            // 
            this.btnProduceSN.Name = "btnProduceSN";
            this.btnProduceSN.Size = new System.Drawing.Size(23, 23);
            this.btnProduceSN.Text = "";
            // 
            // btnInStock
            // 
            this.btnInStock.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))));
            this.btnInStock.StyleName = "";
            this.btnInStock.ShowStyle = 2;
            this.btnInStock.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnInStock.ToolStripStyle = false;
            this.btnInStock.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnInStock.ForeColor = System.Drawing.Color.Black;
            this.btnInStock.DownImage = null;
            this.btnInStock.ListToolstripItems = null;
            this.btnInStock.Location = new System.Drawing.Point(7, 26);
            this.btnInStock.DropDownItems = null;
            this.btnInStock.Name = "btnInStock";
            this.btnInStock.Size = new System.Drawing.Size(72, 22);
            this.btnInStock.TabIndex = 14;
            this.btnInStock.UseVisualStyleBackColor = false;
            // 
            // btnOutStock
            // 
            this.btnOutStock.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))));
            this.btnOutStock.StyleName = "";
            this.btnOutStock.ShowStyle = 2;
            this.btnOutStock.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnOutStock.ToolStripStyle = false;
            this.btnOutStock.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOutStock.ForeColor = System.Drawing.Color.Black;
            this.btnOutStock.DownImage = null;
            this.btnOutStock.ListToolstripItems = null;
            this.btnOutStock.Location = new System.Drawing.Point(85, 26);
            this.btnOutStock.DropDownItems = null;
            this.btnOutStock.Name = "btnOutStock";
            this.btnOutStock.Size = new System.Drawing.Size(72, 22);
            this.btnOutStock.TabIndex = 14;
            this.btnOutStock.UseVisualStyleBackColor = false;
            // 
            // pnlProduce
            // 
            this.pnlProduce.Controls.Add(this.tspnlProduce);
            this.pnlProduce.Controls.Add(this.label6);
            this.pnlProduce.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlProduce.Location = new System.Drawing.Point(418, 0);
            this.pnlProduce.Name = "pnlProduce";
            this.pnlProduce.Size = new System.Drawing.Size(238, 84);
            this.pnlProduce.TabIndex = 24;
            // 
            // tspnlProduce
            // 
            this.tspnlProduce.BackColor = System.Drawing.Color.Transparent;
            this.tspnlProduce.Controls.Add(this.btnMeterialOptimize);
            this.tspnlProduce.Controls.Add(this.btnPlanned);
            this.tspnlProduce.Controls.Add(this.btnPlannedFinish);
            this.tspnlProduce.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tspnlProduce.ShowCaption = false;
            this.tspnlProduce.Location = new System.Drawing.Point(0, 0);
            this.tspnlProduce.Name = "tspnlProduce";
            this.tspnlProduce.Caption = "";
            this.tspnlProduce.Size = new System.Drawing.Size(238, 84);
            this.tspnlProduce.TabIndex = 14;
            // 
            // btnMeterialOptimize
            // 
            this.btnMeterialOptimize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))));
            this.btnMeterialOptimize.StyleName = "";
            this.btnMeterialOptimize.ShowStyle = 2;
            this.btnMeterialOptimize.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnMeterialOptimize.ToolStripStyle = false;
            this.btnMeterialOptimize.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMeterialOptimize.ForeColor = System.Drawing.Color.Black;
            this.btnMeterialOptimize.DownImage = null;
            this.btnMeterialOptimize.ListToolstripItems = null;
            this.btnMeterialOptimize.Location = new System.Drawing.Point(6, 27);
            this.btnMeterialOptimize.DropDownItems = null;
            this.btnMeterialOptimize.Name = "btnMeterialOptimize";
            this.btnMeterialOptimize.Size = new System.Drawing.Size(72, 22);
            this.btnMeterialOptimize.TabIndex = 21;
            this.btnMeterialOptimize.UseVisualStyleBackColor = false;
            // 
            // btnPlanned
            // 
            this.btnPlanned.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))));
            this.btnPlanned.StyleName = "";
            this.btnPlanned.ShowStyle = 2;
            this.btnPlanned.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPlanned.ToolStripStyle = false;
            this.btnPlanned.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPlanned.ForeColor = System.Drawing.Color.Black;
            this.btnPlanned.DownImage = null;
            this.btnPlanned.ListToolstripItems = null;
            this.btnPlanned.Location = new System.Drawing.Point(84, 26);
            this.btnPlanned.DropDownItems = null;
            this.btnPlanned.Name = "btnPlanned";
            this.btnPlanned.Size = new System.Drawing.Size(72, 22);
            this.btnPlanned.TabIndex = 14;
            this.btnPlanned.UseVisualStyleBackColor = false;
            // 
            // btnPlannedFinish
            // 
            this.btnPlannedFinish.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))));
            this.btnPlannedFinish.StyleName = "";
            this.btnPlannedFinish.ShowStyle = 2;
            this.btnPlannedFinish.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPlannedFinish.ToolStripStyle = false;
            this.btnPlannedFinish.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPlannedFinish.ForeColor = System.Drawing.Color.Black;
            this.btnPlannedFinish.DownImage = null;
            this.btnPlannedFinish.ListToolstripItems = null;
            this.btnPlannedFinish.Location = new System.Drawing.Point(162, 27);
            this.btnPlannedFinish.DropDownItems = null;
            this.btnPlannedFinish.Name = "btnPlannedFinish";
            this.btnPlannedFinish.Size = new System.Drawing.Size(72, 22);
            this.btnPlannedFinish.TabIndex = 14;
            this.btnPlannedFinish.UseVisualStyleBackColor = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(234, 5);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(11, 24);
            this.label6.TabIndex = 18;
            this.label6.Text = "";
            // 
            // pnlReceive
            // 
            this.pnlReceive.Controls.Add(this.tspnlReceive);
            this.pnlReceive.Controls.Add(this.label5);
            this.pnlReceive.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlReceive.Location = new System.Drawing.Point(256, 0);
            this.pnlReceive.Name = "pnlReceive";
            this.pnlReceive.Size = new System.Drawing.Size(162, 84);
            this.pnlReceive.TabIndex = 25;
            // 
            // tspnlReceive
            // 
            this.tspnlReceive.BackColor = System.Drawing.Color.Transparent;
            this.tspnlReceive.Controls.Add(this.btnReveiceAmount);
            this.tspnlReceive.Controls.Add(this.btnShowReceiveNew);
            this.tspnlReceive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tspnlReceive.ShowCaption = false;
            this.tspnlReceive.Location = new System.Drawing.Point(0, 0);
            this.tspnlReceive.Name = "tspnlReceive";
            this.tspnlReceive.Caption = "";
            this.tspnlReceive.Size = new System.Drawing.Size(162, 84);
            this.tspnlReceive.TabIndex = 15;
            // 
            // btnReveiceAmount
            // 
            this.btnReveiceAmount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))));
            this.btnReveiceAmount.StyleName = "";
            this.btnReveiceAmount.ShowStyle = 2;
            this.btnReveiceAmount.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnReveiceAmount.ToolStripStyle = false;
            this.btnReveiceAmount.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReveiceAmount.ForeColor = System.Drawing.Color.Black;
            this.btnReveiceAmount.DownImage = null;
            this.btnReveiceAmount.ListToolstripItems = null;
            this.btnReveiceAmount.Location = new System.Drawing.Point(7, 27);
            this.btnReveiceAmount.DropDownItems = null;
            this.btnReveiceAmount.Name = "btnReveiceAmount";
            this.btnReveiceAmount.Size = new System.Drawing.Size(72, 22);
            this.btnReveiceAmount.TabIndex = 14;
            this.btnReveiceAmount.UseVisualStyleBackColor = false;
            // 
            // btnShowReceiveNew
            // 
            this.btnShowReceiveNew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))));
            this.btnShowReceiveNew.StyleName = "";
            this.btnShowReceiveNew.ShowStyle = 2;
            this.btnShowReceiveNew.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnShowReceiveNew.ToolStripStyle = false;
            this.btnShowReceiveNew.Font = new System.Drawing.Font("宋体", 10.5F);
            this.btnShowReceiveNew.ForeColor = System.Drawing.Color.Black;
            this.btnShowReceiveNew.DownImage = null;
            this.btnShowReceiveNew.ListToolstripItems = null;
            this.btnShowReceiveNew.Location = new System.Drawing.Point(84, 27);
            this.btnShowReceiveNew.DropDownItems = null;
            this.btnShowReceiveNew.Name = "btnShowReceiveNew";
            this.btnShowReceiveNew.Size = new System.Drawing.Size(72, 22);
            this.btnShowReceiveNew.TabIndex = 14;
            this.btnShowReceiveNew.UseVisualStyleBackColor = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(154, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(11, 24);
            this.label5.TabIndex = 17;
            this.label5.Text = "";
            // 
            // pnlBill
            // 
            this.pnlBill.Controls.Add(this.tspnlBillOperate);
            this.pnlBill.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlBill.Location = new System.Drawing.Point(0, 0);
            this.pnlBill.Name = "pnlBill";
            this.pnlBill.Size = new System.Drawing.Size(256, 84);
            this.pnlBill.TabIndex = 23;
            // 
            // tspnlBillOperate
            // 
            this.tspnlBillOperate.BackColor = System.Drawing.Color.Transparent;
            this.tspnlBillOperate.Controls.Add(this.btnOpenAddNew);
            this.tspnlBillOperate.Controls.Add(this.btnDeleteNew);
            this.tspnlBillOperate.Controls.Add(this.btnSubmitToCal);
            this.tspnlBillOperate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tspnlBillOperate.ShowCaption = false;
            this.tspnlBillOperate.Location = new System.Drawing.Point(0, 0);
            this.tspnlBillOperate.Name = "tspnlBillOperate";
            this.tspnlBillOperate.Caption = "";
            this.tspnlBillOperate.Size = new System.Drawing.Size(256, 84);
            this.tspnlBillOperate.TabIndex = 22;
            // 
            // btnOpenAddNew
            // 
            this.btnOpenAddNew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))));
            this.btnOpenAddNew.StyleName = "";
            this.btnOpenAddNew.ShowStyle = 2;
            this.btnOpenAddNew.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnOpenAddNew.ToolStripStyle = false;
            this.btnOpenAddNew.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenAddNew.ForeColor = System.Drawing.Color.Black;
            this.btnOpenAddNew.DownImage = null;
            this.btnOpenAddNew.ListToolstripItems = null;
            this.btnOpenAddNew.Location = new System.Drawing.Point(7, 26);
            this.btnOpenAddNew.DropDownItems = null;
            this.btnOpenAddNew.Name = "btnOpenAddNew";
            this.btnOpenAddNew.Size = new System.Drawing.Size(72, 22);
            this.btnOpenAddNew.TabIndex = 14;
            this.btnOpenAddNew.UseVisualStyleBackColor = false;
            // 
            // btnDeleteNew
            // 
            this.btnDeleteNew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))));
            this.btnDeleteNew.StyleName = "";
            this.btnDeleteNew.ShowStyle = 2;
            this.btnDeleteNew.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnDeleteNew.ToolStripStyle = false;
            this.btnDeleteNew.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDeleteNew.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteNew.DownImage = null;
            this.btnDeleteNew.ListToolstripItems = null;
            this.btnDeleteNew.Location = new System.Drawing.Point(85, 26);
            this.btnDeleteNew.DropDownItems = null;
            this.btnDeleteNew.Name = "btnDeleteNew";
            this.btnDeleteNew.Size = new System.Drawing.Size(72, 22);
            this.btnDeleteNew.TabIndex = 14;
            this.btnDeleteNew.UseVisualStyleBackColor = false;
            // 
            // btnSubmitToCal
            // 
            this.btnSubmitToCal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))));
            this.btnSubmitToCal.StyleName = "";
            this.btnSubmitToCal.ShowStyle = 2;
            this.btnSubmitToCal.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnSubmitToCal.ToolStripStyle = false;
            this.btnSubmitToCal.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSubmitToCal.ForeColor = System.Drawing.Color.Black;
            this.btnSubmitToCal.DownImage = null;
            this.btnSubmitToCal.ListToolstripItems = null;
            this.btnSubmitToCal.Location = new System.Drawing.Point(163, 27);
            this.btnSubmitToCal.DropDownItems = null;
            this.btnSubmitToCal.Name = "btnSubmitToCal";
            this.btnSubmitToCal.Size = new System.Drawing.Size(87, 22);
            this.btnSubmitToCal.TabIndex = 20;
            this.btnSubmitToCal.UseVisualStyleBackColor = false;
            // 
            // btnTurnLeft
            // 
            this.btnTurnLeft.Location = new System.Drawing.Point(0, -1);
            this.btnTurnLeft.Name = "btnTurnLeft";
            this.btnTurnLeft.Size = new System.Drawing.Size(12, 87);
            this.btnTurnLeft.TabIndex = 31;
            this.btnTurnLeft.Text = "";
            this.btnTurnLeft.Direction = ZalveZa.Controls.TurnDirection.Left;
            this.btnTurnLeft.UseVisualStyleBackColor = true;
            // 
            // btnTurnRight
            // 
            this.btnTurnRight.Location = new System.Drawing.Point(1231, -1);
            this.btnTurnRight.Name = "btnTurnRight";
            this.btnTurnRight.Size = new System.Drawing.Size(12, 87);
            this.btnTurnRight.TabIndex = 29;
            this.btnTurnRight.Direction = ZalveZa.Controls.TurnDirection.Right;
            this.btnTurnRight.UseVisualStyleBackColor = true;
            // 
            // txtpanel
            // 
            this.txtpanel.Controls.Add(this.tsDescription);
            this.txtpanel.Controls.Add(this.tsBillType);
            this.txtpanel.Controls.Add(this.tsGatheringStatus);
            this.txtpanel.Controls.Add(this.txtItemNCodeName);
            this.txtpanel.Controls.Add(this.txtCreatedBy);
            this.txtpanel.Controls.Add(this.tsButtonNew);
            this.txtpanel.Controls.Add(this.tsInvoiceDispatchStatus);
            this.txtpanel.Controls.Add(this.tsInvoiceInStockStatus);
            this.txtpanel.Location = new System.Drawing.Point(466, 322);
            this.txtpanel.Name = "txtpanel";
            this.txtpanel.Size = new System.Drawing.Size(298, 306);
            this.txtpanel.TabIndex = 13;
            // 
            // tsDescription
            // 
            this.tsDescription.MemberNotNull = false;
            this.tsDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.tsDescription.AllowMultiSelect = false;
            this.tsDescription.AutoSelectAll = true;
            this.tsDescription.DefaultValue = "";
            this.tsDescription.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.tsDescription.TextFieldName = "ItemNCode";
            this.tsDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsDescription.ListShowCount = 3;
            this.tsDescription.ValueFieldName = "ItemNCodeID";
            this.tsDescription.SummaryMode = false;
            this.tsDescription.Location = new System.Drawing.Point(20, 228);
            this.tsDescription.Name = "tsDescription";
            this.tsDescription.ListCaptionIndex = 3;
            this.tsDescription.QueryID = 0;
            this.tsDescription.ListFilterEnabled = true;
            this.tsDescription.ReadOnlyMode = false;
            this.tsDescription.DecimalDigits = 0;
            this.tsDescription.NotNull = false;
            this.tsDescription.Size = new System.Drawing.Size(246, 20);
            this.tsDescription.TabIndex = 36;
            this.tsDescription.Text = "";
            this.tsDescription.FieldName = "ItemNCodeName";
            this.tsDescription.EditorStyle = ZalveZa.Enums.EditorStyle.Default;
            this.tsDescription.MemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Normal;
            this.tsDescription.ShortCutListEnabled = true;
            // 
            // tsBillType
            // 
            this.tsBillType.MemberNotNull = false;
            this.tsBillType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.tsBillType.AutoSelectAll = true;
            this.tsBillType.DefaultValue = "";
            this.tsBillType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsBillType.TextFieldName = "ConstText";
            this.tsBillType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsBillType.DateFormat = "";
            this.tsBillType.ValueFieldName = "ConstValue";
            this.tsBillType.SummaryMode = false;
            this.tsBillType.Location = new System.Drawing.Point(20, 195);
            this.tsBillType.Name = "tsBillType";
            this.tsBillType.ListCaptionIndex = 0;
            this.tsBillType.QueryID = 0;
            this.tsBillType.PromptButtonStyle = ZalveZa.UIControl.enPromptButtonType.List;
            this.tsBillType.ReadOnlyMode = false;
            this.tsBillType.DecimalDigits = 0;
            this.tsBillType.NotNull = false;
            this.tsBillType.Size = new System.Drawing.Size(246, 20);
            this.tsBillType.TabIndex = 35;
            this.tsBillType.Text = "";
            this.tsBillType.FieldName = "ConstText";
            this.tsBillType.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
            this.tsBillType.MemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Normal;
            this.tsBillType.ShortCutListEnabled = true;
            // 
            // tsGatheringStatus
            // 
            this.tsGatheringStatus.MemberNotNull = false;
            this.tsGatheringStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.tsGatheringStatus.AutoSelectAll = true;
            this.tsGatheringStatus.DefaultValue = "";
            this.tsGatheringStatus.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsGatheringStatus.TextFieldName = "ConstText";
            this.tsGatheringStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsGatheringStatus.DateFormat = "";
            this.tsGatheringStatus.ValueFieldName = "ConstValue";
            this.tsGatheringStatus.SummaryMode = false;
            this.tsGatheringStatus.Location = new System.Drawing.Point(20, 96);
            this.tsGatheringStatus.Name = "tsGatheringStatus";
            this.tsGatheringStatus.ListCaptionIndex = 0;
            this.tsGatheringStatus.QueryID = 0;
            this.tsGatheringStatus.PromptButtonStyle = ZalveZa.UIControl.enPromptButtonType.List;
            this.tsGatheringStatus.ReadOnlyMode = false;
            this.tsGatheringStatus.DecimalDigits = 0;
            this.tsGatheringStatus.NotNull = false;
            this.tsGatheringStatus.Size = new System.Drawing.Size(246, 20);
            this.tsGatheringStatus.TabIndex = 34;
            this.tsGatheringStatus.Text = "";
            this.tsGatheringStatus.FieldName = "ConstText";
            this.tsGatheringStatus.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
            this.tsGatheringStatus.MemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Normal;
            this.tsGatheringStatus.ShortCutListEnabled = true;
            // 
            // txtItemNCodeName
            // 
            this.txtItemNCodeName.MemberNotNull = false;
            this.txtItemNCodeName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.txtItemNCodeName.AllowMultiSelect = false;
            this.txtItemNCodeName.AutoSelectAll = true;
            this.txtItemNCodeName.DefaultValue = "";
            this.txtItemNCodeName.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.txtItemNCodeName.TextFieldName = "ItemNCode";
            this.txtItemNCodeName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.txtItemNCodeName.ListShowCount = 3;
            this.txtItemNCodeName.ListMemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Normal;
            this.txtItemNCodeName.ValueFieldName = "ItemNCodeID";
            this.txtItemNCodeName.SummaryMode = false;
            this.txtItemNCodeName.Location = new System.Drawing.Point(20, 30);
            this.txtItemNCodeName.Name = "txtItemNCodeName";
            this.txtItemNCodeName.ListCaptionIndex = 3;
            this.txtItemNCodeName.ListAutoShow = true;
            this.txtItemNCodeName.QueryID = 10016;
            this.txtItemNCodeName.PromptButtonStyle = ZalveZa.UIControl.enPromptButtonType.Query;
            this.txtItemNCodeName.ListFieldName = "ItemNCodeName";
            this.txtItemNCodeName.ListFilterEnabled = true;
            this.txtItemNCodeName.ReadOnlyMode = false;
            this.txtItemNCodeName.DecimalDigits = 0;
            this.txtItemNCodeName.NotNull = false;
            this.txtItemNCodeName.Size = new System.Drawing.Size(246, 20);
            this.txtItemNCodeName.TabIndex = 32;
            this.txtItemNCodeName.Text = "";
            this.txtItemNCodeName.FieldName = "ItemNCodeName";
            this.txtItemNCodeName.EditorStyle = ZalveZa.Enums.EditorStyle.Default;
            this.txtItemNCodeName.MemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Normal;
            this.txtItemNCodeName.ShortCutListEnabled = true;
            // 
            // txtCreatedBy
            // 
            this.txtCreatedBy.MemberNotNull = false;
            this.txtCreatedBy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.txtCreatedBy.AllowMultiSelect = false;
            this.txtCreatedBy.AutoSelectAll = true;
            this.txtCreatedBy.DefaultValue = "";
            this.txtCreatedBy.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.txtCreatedBy.TextFieldName = "LoginNameCurr";
            this.txtCreatedBy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.txtCreatedBy.ListShowCount = 0;
            this.txtCreatedBy.ValueFieldName = "UserID";
            this.txtCreatedBy.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCreatedBy.SummaryMode = false;
            this.txtCreatedBy.Location = new System.Drawing.Point(20, 63);
            this.txtCreatedBy.Name = "txtCreatedBy";
            this.txtCreatedBy.ListCaptionIndex = 0;
            this.txtCreatedBy.ListAutoShow = true;
            this.txtCreatedBy.QueryID = 10036;
            this.txtCreatedBy.PromptButtonStyle = ZalveZa.UIControl.enPromptButtonType.Query;
            this.txtCreatedBy.ListFilterEnabled = true;
            this.txtCreatedBy.ReadOnlyMode = false;
            this.txtCreatedBy.DecimalDigits = 0;
            this.txtCreatedBy.NotNull = false;
            this.txtCreatedBy.Size = new System.Drawing.Size(246, 20);
            this.txtCreatedBy.TabIndex = 30;
            this.txtCreatedBy.Text = "";
            this.txtCreatedBy.FieldName = "LoginNameCurr";
            this.txtCreatedBy.EditorStyle = ZalveZa.Enums.EditorStyle.Default;
            this.txtCreatedBy.MemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Normal;
            this.txtCreatedBy.ShortCutListEnabled = true;
            // 
            // tsButtonNew
            // 
            this.tsButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.tsButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tsButtonNew.StyleName = "";
            this.tsButtonNew.ShowStyle = 2;
            this.tsButtonNew.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.tsButtonNew.ToolStripStyle = false;
            this.tsButtonNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsButtonNew.DownImage = null;
            this.tsButtonNew.ListToolstripItems = null;
            this.tsButtonNew.Location = new System.Drawing.Point(201, 267);
            this.tsButtonNew.DropDownItems = null;
            this.tsButtonNew.Name = "tsButtonNew";
            this.tsButtonNew.Size = new System.Drawing.Size(65, 22);
            this.tsButtonNew.TabIndex = 29;
            this.tsButtonNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsButtonNew.UseVisualStyleBackColor = true;
            this.tsButtonNew.Click += new System.EventHandler(this.tsButtonNew_Click);
            // 
            // tsInvoiceDispatchStatus
            // 
            this.tsInvoiceDispatchStatus.MemberNotNull = false;
            this.tsInvoiceDispatchStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.tsInvoiceDispatchStatus.AutoSelectAll = true;
            this.tsInvoiceDispatchStatus.DefaultValue = "";
            this.tsInvoiceDispatchStatus.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsInvoiceDispatchStatus.TextFieldName = "ConstText";
            this.tsInvoiceDispatchStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsInvoiceDispatchStatus.DateFormat = "";
            this.tsInvoiceDispatchStatus.ValueFieldName = "ConstValue";
            this.tsInvoiceDispatchStatus.SummaryMode = false;
            this.tsInvoiceDispatchStatus.Location = new System.Drawing.Point(20, 162);
            this.tsInvoiceDispatchStatus.Name = "tsInvoiceDispatchStatus";
            this.tsInvoiceDispatchStatus.ListCaptionIndex = 0;
            this.tsInvoiceDispatchStatus.QueryID = 0;
            this.tsInvoiceDispatchStatus.PromptButtonStyle = ZalveZa.UIControl.enPromptButtonType.List;
            this.tsInvoiceDispatchStatus.ReadOnlyMode = false;
            this.tsInvoiceDispatchStatus.DecimalDigits = 0;
            this.tsInvoiceDispatchStatus.NotNull = false;
            this.tsInvoiceDispatchStatus.Size = new System.Drawing.Size(246, 20);
            this.tsInvoiceDispatchStatus.TabIndex = 28;
            this.tsInvoiceDispatchStatus.Text = "";
            this.tsInvoiceDispatchStatus.FieldName = "ConstText";
            this.tsInvoiceDispatchStatus.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
            this.tsInvoiceDispatchStatus.MemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Normal;
            this.tsInvoiceDispatchStatus.ShortCutListEnabled = true;
            // 
            // tsInvoiceInStockStatus
            // 
            this.tsInvoiceInStockStatus.MemberNotNull = false;
            this.tsInvoiceInStockStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.tsInvoiceInStockStatus.AutoSelectAll = true;
            this.tsInvoiceInStockStatus.DefaultValue = "";
            this.tsInvoiceInStockStatus.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsInvoiceInStockStatus.TextFieldName = "ConstText";
            this.tsInvoiceInStockStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsInvoiceInStockStatus.DateFormat = "";
            this.tsInvoiceInStockStatus.ValueFieldName = "ConstValue";
            this.tsInvoiceInStockStatus.SummaryMode = false;
            this.tsInvoiceInStockStatus.Location = new System.Drawing.Point(20, 129);
            this.tsInvoiceInStockStatus.Name = "tsInvoiceInStockStatus";
            this.tsInvoiceInStockStatus.ListCaptionIndex = 0;
            this.tsInvoiceInStockStatus.QueryID = 0;
            this.tsInvoiceInStockStatus.PromptButtonStyle = ZalveZa.UIControl.enPromptButtonType.List;
            this.tsInvoiceInStockStatus.ReadOnlyMode = false;
            this.tsInvoiceInStockStatus.DecimalDigits = 0;
            this.tsInvoiceInStockStatus.NotNull = false;
            this.tsInvoiceInStockStatus.Size = new System.Drawing.Size(246, 20);
            this.tsInvoiceInStockStatus.TabIndex = 27;
            this.tsInvoiceInStockStatus.Text = "";
            this.tsInvoiceInStockStatus.FieldName = "ConstText";
            this.tsInvoiceInStockStatus.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
            this.tsInvoiceInStockStatus.MemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Normal;
            this.tsInvoiceInStockStatus.ShortCutListEnabled = true;
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new System.Drawing.Size(100, 21);
            // 
            // erpToolStripMenuItem4
            // 
            this.erpToolStripMenuItem4.Name = "erpToolStripMenuItem4";
            this.erpToolStripMenuItem4.Image = null;
            this.erpToolStripMenuItem4.Size = new System.Drawing.Size(196, 22);
            this.erpToolStripMenuItem4.Text = "";
            // 
            // erpToolStripMenuItem3
            // 
            this.erpToolStripMenuItem3.Name = "erpToolStripMenuItem3";
            this.erpToolStripMenuItem3.Image = null;
            this.erpToolStripMenuItem3.Size = new System.Drawing.Size(196, 22);
            this.erpToolStripMenuItem3.Text = "";
            // 
            // erpToolStripMenuItem2
            // 
            this.erpToolStripMenuItem2.Name = "erpToolStripMenuItem2";
            this.erpToolStripMenuItem2.Image = null;
            this.erpToolStripMenuItem2.Size = new System.Drawing.Size(196, 22);
            this.erpToolStripMenuItem2.Text = "";
            // 
            // erpToolStripMenuItem1
            // 
            this.erpToolStripMenuItem1.Name = "erpToolStripMenuItem1";
            this.erpToolStripMenuItem1.Image = null;
            this.erpToolStripMenuItem1.Size = new System.Drawing.Size(196, 22);
            this.erpToolStripMenuItem1.Text = "";
            // 
            // btnUnInStock
            // 
            this.btnUnInStock.Name = "btnUnInStock";
            this.btnUnInStock.Size = new System.Drawing.Size(23, 23);
            this.btnUnInStock.Text = "";
            // 
            // btnUnOutStock
            // 
            this.btnUnOutStock.Name = "btnUnOutStock";
            this.btnUnOutStock.Size = new System.Drawing.Size(23, 23);
            this.btnUnOutStock.Text = "";
            // 
            // SMInvoiceHeader4Simple_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtpanel);
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "SMInvoiceHeader4Simple_q";
            this.Size = new System.Drawing.Size(1252, 717);
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.Controls.SetChildIndex(this.txtpanel, 0);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.pnlButtonNew.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlOrderFilter.ResumeLayout(false);
            this.pnlOrderFilter.PerformLayout();
            this.pnlSalesBOMType.ResumeLayout(false);
            this.pnlSalesBOMType.PerformLayout();
            this.pnlCancel.ResumeLayout(false);
            this.pnlCancel.PerformLayout();
            this.pnlSalesStatus.ResumeLayout(false);
            this.pnlSalesStatus.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.tspnlMore.ResumeLayout(false);
            this.pnlInOutStock.ResumeLayout(false);
            this.tspnlInOutStock.ResumeLayout(false);
            this.pnlProduce.ResumeLayout(false);
            this.pnlProduce.PerformLayout();
            this.tspnlProduce.ResumeLayout(false);
            this.pnlReceive.ResumeLayout(false);
            this.pnlReceive.PerformLayout();
            this.tspnlReceive.ResumeLayout(false);
            this.pnlBill.ResumeLayout(false);
            this.tspnlBillOperate.ResumeLayout(false);
            this.txtpanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region 窗体变量定义

        /// <summary>
        /// Container passed to the TSAutoButtonPanel constructor so that the panel is registered
        /// with this form's component container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Docked at the top with height 149, holding panel1 (84 high, action buttons) and panel2
        /// (61 high, filters) stacked by top docking.
        /// </summary>
        private ZalveZa.Controls.TSAutoButtonPanel pnlButtonNew;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Its two left-docked children take 649 and 119 pixels, and pnlSalesBOMType fills what is
        /// left: 977 - 649 - 119 = 209, which matches that panel's size.
        /// </summary>
        private System.Windows.Forms.Panel pnlOrderFilter;
        private System.Windows.Forms.Panel pnlSalesBOMType;
        /// <summary>
        /// These three share pnlSalesBOMType as their parent, so WinForms makes them one exclusive
        /// group, separate from the rbtn group.
        /// </summary>
        private System.Windows.Forms.RadioButton Order_All;
        private System.Windows.Forms.RadioButton Order_Chuang;
        private System.Windows.Forms.RadioButton Order_Men;
        private System.Windows.Forms.Panel pnlCancel;
        private System.Windows.Forms.CheckBox cbIsShowCancelBill;
        private System.Windows.Forms.Panel pnlSalesStatus;
        /// <summary>
        /// The eleven left-docked radio buttons stack from the last one added, so rbtnWebOrder sits
        /// at x 0 and rbtnAll at x 602. The widths sum to the panel's 649: 71 + 9 × 59 + 47.
        /// </summary>
        private System.Windows.Forms.RadioButton rbtnAll;
        private System.Windows.Forms.RadioButton rbtnOutStock;
        private System.Windows.Forms.RadioButton rbtnInStock;
        private System.Windows.Forms.RadioButton rbtnUnInStock;
        private System.Windows.Forms.RadioButton rbtnProduced;
        private System.Windows.Forms.RadioButton rbtnProduting;
        private System.Windows.Forms.RadioButton rbtnUnPlanned;
        private System.Windows.Forms.RadioButton rbtnReceiveAll;
        private System.Windows.Forms.RadioButton rbtnUnReceiveAll;
        private System.Windows.Forms.RadioButton rbtnApprove;
        private System.Windows.Forms.RadioButton rbtnWebOrder;
        private ZalveZa.Controls.TSImageButtonNew btnFieldShow;
        /// <summary>
        /// Shows tsbtnGenReportTemp and the two template-config buttons as its drop-down list.
        /// </summary>
        private ZalveZa.Controls.TSImageButtonNew btnReportConfigNew;
        private System.Windows.Forms.ToolStripButton tsbtnGenReportTemp;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig1;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig2;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Combo editor whose value, list and field name are all "DateType".
        /// </summary>
        private ZalveZa.Controls.TSEditor cbBillDateType;
        private ZalveZa.Controls.TSImageButtonNew btnFilterNew;
        private ZalveZa.Controls.TSImageButtonNew btnBillTaxis;
        /// <summary>
        /// Query editor with QueryID 10003 that lists NCode and NCodeName and takes NCodeItemID as
        /// its value.
        /// </summary>
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtCustomer;
        private ZalveZa.Controls.TSEditor txtCustomBrand;
        private ZalveZa.Controls.TSEditor txtInvoiceName;
        private ZalveZa.Controls.TSImageButtonNew btnPrintNew;
        /// <summary>
        /// Together with txtBillDateTo, this takes a date in yyyy-MM-dd format.
        /// </summary>
        private ZalveZa.Controls.TSEditor txtBillDateFrom;
        private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;
        private ZalveZa.Controls.TSEditor txtBillDateTo;
        /// <summary>
        /// Hidden at design time, yet its Click handler is still wired.
        /// </summary>
        private ZalveZa.Controls.TSImageButtonNew btnPreviewContinuouslyNew;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlMore;
        private ZalveZa.Controls.TSButtonPanel tspnlMore;
        private ZalveZa.Controls.TSImageButtonNew btnSubmitToCalShow;
        private ZalveZa.Controls.TSImageButtonNew btnPreviewNew;
        /// <summary>
        /// Opens eleven tool-strip buttons, including btnUnInStock and btnUnOutStock declared at
        /// the end, plus btnMenuItems as a menu item.
        /// </summary>
        private ZalveZa.Controls.TSImageButtonNew btnMore;
        private System.Windows.Forms.ToolStripButton btnUnSubmitToCal;
        private System.Windows.Forms.ToolStripButton btnUnPlanned;
        private System.Windows.Forms.ToolStripButton btnCancelNew;
        private System.Windows.Forms.ToolStripButton btnFieldShow1;
        private System.Windows.Forms.ToolStripButton btnMeterial;
        private System.Windows.Forms.ToolStripButton btnMeterialOptimizeInventory;
        private System.Windows.Forms.ToolStripButton btnBillCoding;
        private System.Windows.Forms.ToolStripButton btnCustomerSaleAmount;
        private System.Windows.Forms.ToolStripButton btnRegionSaleAmount;
        private ZalveZa.Controls.ERPToolStripMenuItem btnMenuItems;
        private System.Windows.Forms.Panel pnlInOutStock;
        private ZalveZa.Controls.TSButtonPanel tspnlInOutStock;
        /// <summary>
        /// Lists nine SN tool-strip buttons, of which btnSpilt starts hidden.
        /// </summary>
        private ZalveZa.Controls.TSImageButtonNew btnSN;
        private System.Windows.Forms.ToolStripButton btnGenSN;
        private System.Windows.Forms.ToolStripButton btnSNInStock;
        private System.Windows.Forms.ToolStripButton btnSNOutStock;
        private System.Windows.Forms.ToolStripButton btnClearSN;
        private System.Windows.Forms.ToolStripButton btnSpilt;
        private System.Windows.Forms.ToolStripButton btnSNSync;
        private System.Windows.Forms.ToolStripButton btnLocationSN;
        private System.Windows.Forms.ToolStripButton btnDriverSN;
        private System.Windows.Forms.ToolStripButton btnProduceSN;
        private ZalveZa.Controls.TSImageButtonNew btnInStock;
        private ZalveZa.Controls.TSImageButtonNew btnOutStock;
        private System.Windows.Forms.Panel pnlProduce;
        private ZalveZa.Controls.TSButtonPanel tspnlProduce;
        private ZalveZa.Controls.TSImageButtonNew btnMeterialOptimize;
        private ZalveZa.Controls.TSImageButtonNew btnPlanned;
        private ZalveZa.Controls.TSImageButtonNew btnPlannedFinish;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel pnlReceive;
        private ZalveZa.Controls.TSButtonPanel tspnlReceive;
        private ZalveZa.Controls.TSImageButtonNew btnReveiceAmount;
        private ZalveZa.Controls.TSImageButtonNew btnShowReceiveNew;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel pnlBill;
        private ZalveZa.Controls.TSButtonPanel tspnlBillOperate;
        private ZalveZa.Controls.TSImageButtonNew btnOpenAddNew;
        private ZalveZa.Controls.TSImageButtonNew btnDeleteNew;
        private ZalveZa.Controls.TSImageButtonNew btnSubmitToCal;
        /// <summary>
        /// These 12-pixel buttons sit at the left and right edges of panel1, with Direction set to
        /// Left and Right.
        /// </summary>
        private ZalveZa.Controls.TSTurnButton btnTurnLeft;
        private ZalveZa.Controls.TSTurnButton btnTurnRight;
        /// <summary>
        /// Not docked; it is placed at (466, 322) on the form and holds the extra filter editors
        /// and tsButtonNew.
        /// </summary>
        private System.Windows.Forms.Panel txtpanel;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew tsDescription;
        /// <summary>
        /// This one and the other three status editors are list editors that show ConstText and
        /// take ConstValue.
        /// </summary>
        private ZalveZa.Controls.TSEditor tsBillType;
        private ZalveZa.Controls.TSEditor tsGatheringStatus;
        /// <summary>
        /// Query editor with QueryID 10016 that takes ItemNCodeID as its value.
        /// </summary>
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtItemNCodeName;
        /// <summary>
        /// Query editor with QueryID 10036 that shows LoginNameCurr and takes UserID as its value.
        /// </summary>
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtCreatedBy;
        private ZalveZa.Controls.TSImageButtonNew tsButtonNew;
        private ZalveZa.Controls.TSEditor tsInvoiceDispatchStatus;
        private ZalveZa.Controls.TSEditor tsInvoiceInStockStatus;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
        private ZalveZa.Controls.ERPToolStripMenuItem erpToolStripMenuItem4;
        private ZalveZa.Controls.ERPToolStripMenuItem erpToolStripMenuItem3;
        private ZalveZa.Controls.ERPToolStripMenuItem erpToolStripMenuItem2;
        private ZalveZa.Controls.ERPToolStripMenuItem erpToolStripMenuItem1;
        /// <summary>
        /// Appears in btnMore's drop-down list together with btnUnOutStock.
        /// </summary>
        private System.Windows.Forms.ToolStripButton btnUnInStock;
        private System.Windows.Forms.ToolStripButton btnUnOutStock;
        #endregion
    }
}
