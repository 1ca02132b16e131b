/*
 * Builds the page's toolbar, grids, editors and pictures and wires button clicks, suspending
 * layout until every control is configured.
 */
namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailGlassItem_b : ZalveZa.UIBase.UIPageBase
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMSalesOrderDetailGlassItem_b));
            this.toolStrip1 = new ZalveZa.Controls.ERPToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSeq1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnOpenAdd = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnAddSubmit = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnCopyDetail = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnDelete = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSeq2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAdjustPrice = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnInvoiceAdjustPrice = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnCalculate = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnMeterial = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSeq3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnGlassSerial = new ZalveZa.Controls.ERPToolButtonPerm();
            this.gbItemInfo = new System.Windows.Forms.GroupBox();
            this.tsItemInfo1 = new ZalveZa.SM.Controls.TSItemInfo();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtDetailCoding = new ZalveZa.Controls.TSEditor();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tscmParmPanel = new ZalveZa.SM.SLDraw.TSSMParmPanel();
            this.pnlArea = new System.Windows.Forms.Panel();
            this.gbBillPicture = new System.Windows.Forms.GroupBox();
            this.tsPicBill = new ZalveZa.UIControl.TSPicture();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.grdList = new ZalveZa.Controls.TSDataGridViewExt();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.grdSize = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtAAvgArea = new ZalveZa.Controls.TSEditor();
            this.txtFTotalArea = new ZalveZa.Controls.TSEditor();
            this.txtATotalArea = new ZalveZa.Controls.TSEditor();
            this.txtFAvgArea = new ZalveZa.Controls.TSEditor();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlProduct = new System.Windows.Forms.Panel();
            this.pbProduct = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnDrawGlass = new System.Windows.Forms.Button();
            this.btnProductImg = new System.Windows.Forms.Button();
            this.txtItemNCodeName = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.toolStrip1.SuspendLayout();
            this.gbItemInfo.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.pnlArea.SuspendLayout();
            this.gbBillPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsPicBill)).BeginInit();
            this.panel3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSize)).BeginInit();
            this.panel4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlProduct.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbProduct)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSeq1,
            this.btnOpenAdd,
            this.btnAddSubmit,
            this.btnCopyDetail,
            this.btnDelete,
            this.btnSeq2,
            this.btnAdjustPrice,
            this.btnInvoiceAdjustPrice,
            this.btnCalculate,
            this.btnMeterial,
            this.btnSeq3,
            this.btnGlassSerial});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(971, 35);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.ActTomail = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "关闭";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSeq1
            // 
            this.btnSeq1.Name = "btnSeq1";
            this.btnSeq1.Size = new System.Drawing.Size(6, 35);
            // 
            // btnOpenAdd
            // 
            this.btnOpenAdd.ActTomail = null;
            this.btnOpenAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenAdd.Image")));
            this.btnOpenAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpenAdd.Name = "btnOpenAdd";
            this.btnOpenAdd.Size = new System.Drawing.Size(57, 32);
            this.btnOpenAdd.Text = "相同比例";
            this.btnOpenAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOpenAdd.Click += new System.EventHandler(this.btnOpenAdd_Click);
            // 
            // btnAddSubmit
            // 
            this.btnAddSubmit.ActTomail = null;
            this.btnAddSubmit.Image = ((System.Drawing.Image)(resources.GetObject("btnAddSubmit.Image")));
            this.btnAddSubmit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddSubmit.Name = "btnAddSubmit";
            this.btnAddSubmit.Size = new System.Drawing.Size(57, 32);
            this.btnAddSubmit.Text = "保存";
            this.btnAddSubmit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAddSubmit.Click += new System.EventHandler(this.btnAddSubmit_Click);
            // 
            // btnCopyDetail
            // 
            this.btnCopyDetail.ActTomail = null;
            this.btnCopyDetail.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyDetail.Image")));
            this.btnCopyDetail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopyDetail.Name = "btnCopyDetail";
            this.btnCopyDetail.Size = new System.Drawing.Size(69, 32);
            this.btnCopyDetail.Text = "复制";
            this.btnCopyDetail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCopyDetail.Click += new System.EventHandler(this.btnCopyDetail_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.ActTomail = null;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(69, 32);
            this.btnDelete.Text = "清除图形";
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSeq2
            // 
            this.btnSeq2.Name = "btnSeq2";
            this.btnSeq2.Size = new System.Drawing.Size(6, 35);
            // 
            // btnAdjustPrice
            // 
            this.btnAdjustPrice.ActTomail = null;
            this.btnAdjustPrice.Image = ((System.Drawing.Image)(resources.GetObject("btnAdjustPrice.Image")));
            this.btnAdjustPrice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdjustPrice.Name = "btnAdjustPrice";
            this.btnAdjustPrice.Size = new System.Drawing.Size(57, 32);
            this.btnAdjustPrice.Text = "刷新";
            this.btnAdjustPrice.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAdjustPrice.Click += new System.EventHandler(this.btnAdjustPrice_Click);
            // 
            // btnInvoiceAdjustPrice
            // 
            this.btnInvoiceAdjustPrice.ActTomail = null;
            this.btnInvoiceAdjustPrice.Image = global::ZalveZa.SM.Properties.Resources.btnInvoiceAdjustPrice;
            this.btnInvoiceAdjustPrice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnInvoiceAdjustPrice.Name = "btnInvoiceAdjustPrice";
            this.btnInvoiceAdjustPrice.Size = new System.Drawing.Size(57, 32);
            this.btnInvoiceAdjustPrice.Text = "调整价格";
            this.btnInvoiceAdjustPrice.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnInvoiceAdjustPrice.Click += new System.EventHandler(this.btnInvoiceAdjustPrice_Click);
            // 
            // btnCalculate
            // 
            this.btnCalculate.ActTomail = null;
            this.btnCalculate.Image = ((System.Drawing.Image)(resources.GetObject("btnCalculate.Image")));
            this.btnCalculate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(57, 32);
            this.btnCalculate.Text = "计算";
            this.btnCalculate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // btnMeterial
            // 
            this.btnMeterial.ActTomail = null;
            this.btnMeterial.Image = ((System.Drawing.Image)(resources.GetObject("btnMeterial.Image")));
            this.btnMeterial.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMeterial.Name = "btnMeterial";
            this.btnMeterial.Size = new System.Drawing.Size(81, 32);
            this.btnMeterial.Text = "选择原片";
            this.btnMeterial.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnMeterial.Click += new System.EventHandler(this.btnMeterial_Click);
            // 
            // btnSeq3
            // 
            this.btnSeq3.Name = "btnSeq3";
            this.btnSeq3.Size = new System.Drawing.Size(6, 35);
            // 
            // btnGlassSerial
            // 
            this.btnGlassSerial.ActTomail = null;
            this.btnGlassSerial.Image = ((System.Drawing.Image)(resources.GetObject("btnGlassSerial.Image")));
            this.btnGlassSerial.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGlassSerial.Name = "btnGlassSerial";
            this.btnGlassSerial.Size = new System.Drawing.Size(81, 32);
            this.btnGlassSerial.Text = "成品序列";
            this.btnGlassSerial.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnGlassSerial.Click += new System.EventHandler(this.btnGlassSerial_Click);
            // 
            // gbItemInfo
            // 
            this.gbItemInfo.Controls.Add(this.tsItemInfo1);
            this.gbItemInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbItemInfo.Location = new System.Drawing.Point(0, 424);
            this.gbItemInfo.Name = "gbItemInfo";
            this.gbItemInfo.Size = new System.Drawing.Size(971, 183);
            this.gbItemInfo.TabIndex = 5;
            this.gbItemInfo.TabStop = false;
            this.gbItemInfo.Text = "项目信息";
            // 
            // tsItemInfo1
            // 
            this.tsItemInfo1.AddPrice = new decimal(new int[] { 0, 0, 0, 131072 });
            this.tsItemInfo1.AvgPrice = new decimal(new int[] { 0, 0, 0, 131072 });
            this.tsItemInfo1.Discount = new decimal(new int[] { 10000, 0, 0, 131072 });
            this.tsItemInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsItemInfo1.GlassCount = 0;
            this.tsItemInfo1.GlassTotalArea = new decimal(new int[] { 0, 0, 0, 131072 });
            this.tsItemInfo1.GlassUnitArea = new decimal(new int[] { 0, 0, 0, 131072 });
            this.tsItemInfo1.ItemCode = "";
            this.tsItemInfo1.ItemHeight = new decimal(new int[] { 0, 0, 0, 0 });
            this.tsItemInfo1.ItemPrice = new decimal(new int[] { 0, 0, 0, 131072 });
            this.tsItemInfo1.ItemQuantity = new decimal(new int[] { 1, 0, 0, 0 });
            this.tsItemInfo1.ItemReadOnly = false;
            this.tsItemInfo1.ItemVisible = true;
            this.tsItemInfo1.Items = null;
            this.tsItemInfo1.Location = new System.Drawing.Point(3, 17);
            this.tsItemInfo1.MinArea = new decimal(new int[] { 0, 0, 0, 0 });
            this.tsItemInfo1.MinDiscount = new decimal(new int[] { 10000, 0, 0, 131072 });
            this.tsItemInfo1.Name = "tsItemInfo1";
            this.tsItemInfo1.OrderModel = null;
            this.tsItemInfo1.Perimeter = new decimal(new int[] { 0, 0, 0, 0 });
            this.tsItemInfo1.PriceRate = new decimal(new int[] { 0, 0, 0, 131072 });
            this.tsItemInfo1.ProductName = "";
            this.tsItemInfo1.Remark = "";
            this.tsItemInfo1.RushRate = new decimal(new int[] { 0, 0, 0, 262144 });
            this.tsItemInfo1.SingleArea = new decimal(new int[] { 0, 0, 0, 131072 });
            this.tsItemInfo1.Size = new System.Drawing.Size(965, 163);
            this.tsItemInfo1.TabIndex = 0;
            this.tsItemInfo1.Text = "";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(0, 35);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(971, 33);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.Text = "label1";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtDetailCoding
            // 
            this.txtDetailCoding.AllowEmpty = false;
            this.txtDetailCoding.BackColor = System.Drawing.SystemColors.Window;
            this.txtDetailCoding.BorderVisible = true;
            this.txtDetailCoding.Caption = "";
            this.txtDetailCoding.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDetailCoding.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDetailCoding.FormatString = "";
            this.txtDetailCoding.IsRequired = false;
            this.txtDetailCoding.Location = new System.Drawing.Point(590, 44);
            this.txtDetailCoding.Name = "txtDetailCoding";
            this.txtDetailCoding.NumberDigits = 0;
            this.txtDetailCoding.PromptButtonIndex = 0;
            this.txtDetailCoding.ReadOnly = false;
            this.txtDetailCoding.RoundMode = 0;
            this.txtDetailCoding.ShowCaption = false;
            this.txtDetailCoding.Size = new System.Drawing.Size(194, 24);
            this.txtDetailCoding.TabIndex = 24;
            this.txtDetailCoding.Text = "txtDetailCoding";
            this.txtDetailCoding.TextMemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Decimal;
            this.txtDetailCoding.UseThemeStyle = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 68);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(971, 356);
            this.panel1.TabIndex = 25;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.tscmParmPanel);
            this.groupBox4.Controls.Add(this.pnlArea);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(411, 191);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(560, 165);
            this.groupBox4.TabIndex = 10;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "款号信息";
            // 
            // tscmParmPanel
            // 
            this.tscmParmPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tscmParmPanel.Location = new System.Drawing.Point(3, 17);
            this.tscmParmPanel.Name = "tscmParmPanel";
            this.tscmParmPanel.Size = new System.Drawing.Size(425, 145);
            this.tscmParmPanel.TabIndex = 0;
            // 
            // pnlArea
            // 
            this.pnlArea.Controls.Add(this.gbBillPicture);
            this.pnlArea.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlArea.Location = new System.Drawing.Point(428, 17);
            this.pnlArea.Name = "pnlArea";
            this.pnlArea.Size = new System.Drawing.Size(129, 145);
            this.pnlArea.TabIndex = 8;
            // 
            // gbBillPicture
            // 
            this.gbBillPicture.Controls.Add(this.tsPicBill);
            this.gbBillPicture.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbBillPicture.Location = new System.Drawing.Point(0, 0);
            this.gbBillPicture.Name = "gbBillPicture";
            this.gbBillPicture.Size = new System.Drawing.Size(129, 147);
            this.gbBillPicture.TabIndex = 4;
            this.gbBillPicture.TabStop = false;
            this.gbBillPicture.Text = "";
            // 
            // tsPicBill
            // 
            this.tsPicBill.AutoZoom = true;
            this.tsPicBill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsPicBill.EnableEdit = false;
            this.tsPicBill.Image = null;
            this.tsPicBill.ImagePath = "";
            this.tsPicBill.ImageReadOnly = false;
            this.tsPicBill.IsCenter = true;
            this.tsPicBill.LineWidth = 0;
            this.tsPicBill.Location = new System.Drawing.Point(3, 17);
            this.tsPicBill.Name = "tsPicBill";
            this.tsPicBill.ShowBorder = true;
            this.tsPicBill.ShowText = "";
            this.tsPicBill.Size = new System.Drawing.Size(123, 127);
            this.tsPicBill.TabIndex = 0;
            this.tsPicBill.TabStop = false;
            this.tsPicBill.ZoomRate = 100;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox3);
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(411, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(560, 191);
            this.panel3.TabIndex = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.grdList);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(132, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(428, 159);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "下料步骤 及 换刀算法";
            // 
            // grdList
            // 
            this.grdList.AllowUserToAddRows = false;
            this.grdList.ColumnHeader = true;
            this.grdList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdList.IsEditable = false;
            this.grdList.Location = new System.Drawing.Point(3, 17);
            this.grdList.Name = "grdList";
            this.grdList.ReadOnly = true;
            this.grdList.RowTemplate.Height = 23;
            this.grdList.Size = new System.Drawing.Size(422, 139);
            this.grdList.TabIndex = 6;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.grdSize);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(132, 159);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "";
            // 
            // grdSize
            // 
            this.grdSize.AllowUserToAddRows = false;
            this.grdSize.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSize.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            this.grdSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSize.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdSize.Location = new System.Drawing.Point(3, 17);
            this.grdSize.Name = "grdSize";
            this.grdSize.RowHeadersVisible = false;
            this.grdSize.RowTemplate.Height = 23;
            this.grdSize.Size = new System.Drawing.Size(126, 139);
            this.grdSize.TabIndex = 6;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "";
            this.dataGridViewTextBoxColumn1.Name = "";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 40;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "";
            this.dataGridViewTextBoxColumn2.Name = "";
            this.dataGridViewTextBoxColumn2.Width = 60;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.txtAAvgArea);
            this.panel4.Controls.Add(this.txtFTotalArea);
            this.panel4.Controls.Add(this.txtATotalArea);
            this.panel4.Controls.Add(this.txtFAvgArea);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 159);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(560, 32);
            this.panel4.TabIndex = 10;
            // 
            // txtAAvgArea
            // 
            this.txtAAvgArea.AllowEmpty = false;
            this.txtAAvgArea.BackColor = System.Drawing.SystemColors.Window;
            this.txtAAvgArea.BorderVisible = true;
            this.txtAAvgArea.Caption = "";
            this.txtAAvgArea.CaptionColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtAAvgArea.Font = new System.Drawing.Font("宋体", 9F);
            this.txtAAvgArea.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtAAvgArea.FormatString = "";
            this.txtAAvgArea.IsRequired = false;
            this.txtAAvgArea.Location = new System.Drawing.Point(415, 3);
            this.txtAAvgArea.Name = "txtAAvgArea";
            this.txtAAvgArea.NumberDigits = 0;
            this.txtAAvgArea.PromptButtonIndex = 0;
            this.txtAAvgArea.PromptVisible = true;
            this.txtAAvgArea.ReadOnly = false;
            this.txtAAvgArea.RoundMode = 0;
            this.txtAAvgArea.ShowCaption = false;
            this.txtAAvgArea.Size = new System.Drawing.Size(136, 24);
            this.txtAAvgArea.TabIndex = 28;
            this.txtAAvgArea.Text = "";
            this.txtAAvgArea.TextMemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Decimal;
            this.txtAAvgArea.UseThemeStyle = true;
            // 
            // txtFTotalArea
            // 
            this.txtFTotalArea.AllowEmpty = false;
            this.txtFTotalArea.BackColor = System.Drawing.SystemColors.Window;
            this.txtFTotalArea.BorderVisible = true;
            this.txtFTotalArea.Caption = "";
            this.txtFTotalArea.CaptionColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtFTotalArea.Font = new System.Drawing.Font("宋体", 9F);
            this.txtFTotalArea.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtFTotalArea.FormatString = "";
            this.txtFTotalArea.IsRequired = false;
            this.txtFTotalArea.Location = new System.Drawing.Point(6, 3);
            this.txtFTotalArea.Name = "txtFTotalArea";
            this.txtFTotalArea.NumberDigits = 0;
            this.txtFTotalArea.PromptButtonIndex = 0;
            this.txtFTotalArea.PromptVisible = true;
            this.txtFTotalArea.ReadOnly = false;
            this.txtFTotalArea.RoundMode = 0;
            this.txtFTotalArea.ShowCaption = false;
            this.txtFTotalArea.Size = new System.Drawing.Size(120, 24);
            this.txtFTotalArea.TabIndex = 25;
            this.txtFTotalArea.Text = "";
            this.txtFTotalArea.TextMemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Decimal;
            this.txtFTotalArea.UseThemeStyle = true;
            // 
            // txtATotalArea
            // 
            this.txtATotalArea.AllowEmpty = false;
            this.txtATotalArea.BackColor = System.Drawing.SystemColors.Window;
            this.txtATotalArea.BorderVisible = true;
            this.txtATotalArea.Caption = "";
            this.txtATotalArea.CaptionColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtATotalArea.Font = new System.Drawing.Font("宋体", 9F);
            this.txtATotalArea.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtATotalArea.FormatString = "";
            this.txtATotalArea.IsRequired = false;
            this.txtATotalArea.Location = new System.Drawing.Point(277, 3);
            this.txtATotalArea.Name = "txtATotalArea";
            this.txtATotalArea.NumberDigits = 0;
            this.txtATotalArea.PromptButtonIndex = 0;
            this.txtATotalArea.PromptVisible = true;
            this.txtATotalArea.ReadOnly = false;
            this.txtATotalArea.RoundMode = 0;
            this.txtATotalArea.ShowCaption = false;
            this.txtATotalArea.Size = new System.Drawing.Size(133, 24);
            this.txtATotalArea.TabIndex = 26;
            this.txtATotalArea.Text = "";
            this.txtATotalArea.TextMemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Decimal;
            this.txtATotalArea.UseThemeStyle = true;
            // 
            // txtFAvgArea
            // 
            this.txtFAvgArea.AllowEmpty = false;
            this.txtFAvgArea.BackColor = System.Drawing.SystemColors.Window;
            this.txtFAvgArea.BorderVisible = true;
            this.txtFAvgArea.Caption = "";
            this.txtFAvgArea.CaptionColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtFAvgArea.Font = new System.Drawing.Font("宋体", 9F);
            this.txtFAvgArea.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtFAvgArea.FormatString = "";
            this.txtFAvgArea.IsRequired = false;
            this.txtFAvgArea.Location = new System.Drawing.Point(132, 3);
            this.txtFAvgArea.Name = "txtFAvgArea";
            this.txtFAvgArea.NumberDigits = 0;
            this.txtFAvgArea.PromptButtonIndex = 0;
            this.txtFAvgArea.PromptVisible = true;
            this.txtFAvgArea.ReadOnly = false;
            this.txtFAvgArea.RoundMode = 0;
            this.txtFAvgArea.ShowCaption = false;
            this.txtFAvgArea.Size = new System.Drawing.Size(137, 24);
            this.txtFAvgArea.TabIndex = 27;
            this.txtFAvgArea.Text = "";
            this.txtFAvgArea.TextMemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Decimal;
            this.txtFAvgArea.UseThemeStyle = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pnlProduct);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(411, 356);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "图形操作";
            // 
            // pnlProduct
            // 
            this.pnlProduct.AutoScroll = true;
            this.pnlProduct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProduct.Controls.Add(this.pbProduct);
            this.pnlProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProduct.Location = new System.Drawing.Point(3, 46);
            this.pnlProduct.Name = "pnlProduct";
            this.pnlProduct.Size = new System.Drawing.Size(405, 307);
            this.pnlProduct.TabIndex = 7;
            // 
            // pbProduct
            // 
            this.pbProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbProduct.Image = ((System.Drawing.Image)(resources.GetObject("pbProduct.Image")));
            this.pbProduct.Location = new System.Drawing.Point(0, 0);
            this.pbProduct.Name = "pbProduct";
            this.pbProduct.Size = new System.Drawing.Size(403, 305);
            this.pbProduct.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbProduct.TabIndex = 6;
            this.pbProduct.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnDrawGlass);
            this.panel2.Controls.Add(this.btnProductImg);
            this.panel2.Controls.Add(this.txtItemNCodeName);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 17);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(405, 29);
            this.panel2.TabIndex = 0;
            // 
            // btnDrawGlass
            // 
            this.btnDrawGlass.Location = new System.Drawing.Point(324, 3);
            this.btnDrawGlass.Name = "btnDrawGlass";
            this.btnDrawGlass.Size = new System.Drawing.Size(75, 23);
            this.btnDrawGlass.TabIndex = 14;
            this.btnDrawGlass.Text = "";
            this.btnDrawGlass.UseVisualStyleBackColor = true;
            this.btnDrawGlass.Click += new System.EventHandler(this.btnDrawGlass_Click);
            // 
            // btnProductImg
            // 
            this.btnProductImg.Location = new System.Drawing.Point(243, 3);
            this.btnProductImg.Name = "btnProductImg";
            this.btnProductImg.Size = new System.Drawing.Size(75, 23);
            this.btnProductImg.TabIndex = 13;
            this.btnProductImg.Text = "";
            this.btnProductImg.UseVisualStyleBackColor = true;
            this.btnProductImg.Click += new System.EventHandler(this.btnProductImg_Click);
            // 
            // txtItemNCodeName
            // 
            this.txtItemNCodeName.AllowEmpty = false;
            this.txtItemNCodeName.AutoSelect = false;
            this.txtItemNCodeName.Caption = "";
            this.txtItemNCodeName.CaptionColor = System.Drawing.SystemColors.WindowText;
            this.txtItemNCodeName.DataField = "ItemNCode";
            this.txtItemNCodeName.DataSourceID = 1009;
            this.txtItemNCodeName.DataValueField = "ItemNCodeID";
            this.txtItemNCodeName.IsRequired = false;
            this.txtItemNCodeName.Location = new System.Drawing.Point(3, 3);
            this.txtItemNCodeName.Name = "txtItemNCodeName";
            this.txtItemNCodeName.NumberDigits = 3;
            this.txtItemNCodeName.PromptAutoFill = true;
            this.txtItemNCodeName.PromptButtonIndex = 10016;
            this.txtItemNCodeName.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.BsDic;
            this.txtItemNCodeName.ReadOnly = false;
            this.txtItemNCodeName.RoundMode = 0;
            this.txtItemNCodeName.ShowCaption = false;
            this.txtItemNCodeName.Size = new System.Drawing.Size(224, 18);
            this.txtItemNCodeName.TabIndex = 12;
            this.txtItemNCodeName.Text = "";
            this.txtItemNCodeName.TextField = "ItemNCodeName";
            this.txtItemNCodeName.TextStyle = ZalveZa.Enums.EditorStyle.None;
            this.txtItemNCodeName.UseThemeStyle = true;
            // 
            // SMSalesOrderDetailGlassItem_b
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtDetailCoding);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.gbItemInfo);
            this.Controls.Add(this.toolStrip1);
            this.Name = "SMSalesOrderDetailGlassItem_b";
            this.PageCaption = "";
            this.Size = new System.Drawing.Size(971, 607);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.gbItemInfo.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.pnlArea.ResumeLayout(false);
            this.gbBillPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsPicBill)).EndInit();
            this.panel3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSize)).EndInit();
            this.panel4.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.pnlProduct.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbProduct)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
