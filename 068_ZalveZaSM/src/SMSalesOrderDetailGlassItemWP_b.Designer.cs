namespace ZalveZa.SM
{
    partial class SMSalesOrderDetailGlassItemWP_b
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMSalesOrderDetailGlassItemWP_b));
            this.pnlAll = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.txtFittingItemNCodeID = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtItemNCodeName = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtDetailCoding = new ZalveZa.Controls.TSEditor();
            this.pnlDraw = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlButtom = new System.Windows.Forms.Panel();
            this.gbItemInfo = new System.Windows.Forms.GroupBox();
            this.ItemInfo = new ZalveZa.SM.Controls.TSItemInfo();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSeq2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnFirst = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnPrevious = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnNext = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnLast = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnOpenAdd = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnAddSubmit = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnDelete = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnCalculate = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnMeterial = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSeq1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAdjustPrice = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnAdjustPriceNew = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnInvoiceAdjustPrice = new ZalveZa.Controls.ERPToolButtonPerm();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBeginModify = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnCancelModify = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSaveModify = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnModifyApply = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnFinishProduct = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnUnApplyModify = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnCopyDetail = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnOutStockProduct = new System.Windows.Forms.ToolStripButton();
            this.btnBillPicture = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnRenderView = new ZalveZa.Controls.ERPToolButtonPerm();
            this.pnlAll.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlButtom.SuspendLayout();
            this.gbItemInfo.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAll
            // 
            this.pnlAll.Controls.Add(this.pnlMain);
            this.pnlAll.Controls.Add(this.pnlButtom);
            this.pnlAll.Controls.Add(this.toolStrip1);
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(0, 0);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new System.Drawing.Size(995, 582);
            this.pnlAll.TabIndex = 0;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.txtFittingItemNCodeID);
            this.pnlMain.Controls.Add(this.txtItemNCodeName);
            this.pnlMain.Controls.Add(this.txtDetailCoding);
            this.pnlMain.Controls.Add(this.pnlDraw);
            this.pnlMain.Controls.Add(this.lblTitle);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 35);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(995, 384);
            this.pnlMain.TabIndex = 1;
            // 
            // txtFittingItemNCodeID
            // 
            this.txtFittingItemNCodeID.AllowFullScreenEdit = false;
            this.txtFittingItemNCodeID.BackColor = System.Drawing.SystemColors.Control;
            this.txtFittingItemNCodeID.ButtonType = ZalveZa.UIControl.enPromptButtonType.Copy;
            this.txtFittingItemNCodeID.DefaultValue = "";
            this.txtFittingItemNCodeID.EditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtFittingItemNCodeID.EveryValueKey = "";
            this.txtFittingItemNCodeID.Location = new System.Drawing.Point(556, 9);
            this.txtFittingItemNCodeID.LUEExtendShowDesWidth = 0;
            this.txtFittingItemNCodeID.MemberName = "ItemNCodeID";
            this.txtFittingItemNCodeID.Multiline = false;
            this.txtFittingItemNCodeID.Name = "txtFittingItemNCodeID";
            this.txtFittingItemNCodeID.ReadOnly = false;
            this.txtFittingItemNCodeID.ShowDescription = true;
            this.txtFittingItemNCodeID.Size = new System.Drawing.Size(224, 18);
            this.txtFittingItemNCodeID.TabIndex = 27;
            this.txtFittingItemNCodeID.TextVisible = false;
            // 
            // txtItemNCodeName
            // 
            this.txtItemNCodeName.AllowFullScreenEdit = false;
            this.txtItemNCodeName.BackColor = System.Drawing.SystemColors.Control;
            this.txtItemNCodeName.ButtonType = ZalveZa.UIControl.enPromptButtonType.Copy;
            this.txtItemNCodeName.DefaultValue = "";
            this.txtItemNCodeName.EditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtItemNCodeName.EveryValueKey = "";
            this.txtItemNCodeName.Location = new System.Drawing.Point(13, 9);
            this.txtItemNCodeName.LUEExtendShowDesWidth = 0;
            this.txtItemNCodeName.MemberName = "ItemNCodeID";
            this.txtItemNCodeName.Multiline = false;
            this.txtItemNCodeName.Name = "txtItemNCodeName";
            this.txtItemNCodeName.ReadOnly = false;
            this.txtItemNCodeName.ShowDescription = true;
            this.txtItemNCodeName.Size = new System.Drawing.Size(402, 18);
            this.txtItemNCodeName.TabIndex = 26;
            this.txtItemNCodeName.TextVisible = false;
            // 
            // txtDetailCoding
            // 
            this.txtDetailCoding.AllowFullScreenEdit = false;
            this.txtDetailCoding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDetailCoding.BackColor = System.Drawing.SystemColors.Control;
            this.txtDetailCoding.DefaultValue = "";
            this.txtDetailCoding.EveryValueKey = "";
            this.txtDetailCoding.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDetailCoding.Location = new System.Drawing.Point(783, 3);
            this.txtDetailCoding.LUEExtendShowDesWidth = 0;
            this.txtDetailCoding.LUEFieldCount = 0;
            this.txtDetailCoding.MemberType = ZalveZa.UIControl.enTSTextBoxMemberType.String;
            this.txtDetailCoding.Multiline = false;
            this.txtDetailCoding.Name = "txtDetailCoding";
            this.txtDetailCoding.NullText = "";
            this.txtDetailCoding.ReadOnly = false;
            this.txtDetailCoding.ShowDescription = true;
            this.txtDetailCoding.Size = new System.Drawing.Size(201, 24);
            this.txtDetailCoding.TabIndex = 27;
            this.txtDetailCoding.TextVisible = false;
            // 
            // pnlDraw
            // 
            this.pnlDraw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDraw.Location = new System.Drawing.Point(0, 33);
            this.pnlDraw.Name = "pnlDraw";
            this.pnlDraw.Size = new System.Drawing.Size(995, 351);
            this.pnlDraw.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(995, 33);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "入单完成详情";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlButtom
            // 
            this.pnlButtom.Controls.Add(this.gbItemInfo);
            this.pnlButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtom.Location = new System.Drawing.Point(0, 419);
            this.pnlButtom.Name = "pnlButtom";
            this.pnlButtom.Size = new System.Drawing.Size(995, 163);
            this.pnlButtom.TabIndex = 2;
            // 
            // gbItemInfo
            // 
            this.gbItemInfo.Controls.Add(this.ItemInfo);
            this.gbItemInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbItemInfo.Location = new System.Drawing.Point(0, 0);
            this.gbItemInfo.Name = "gbItemInfo";
            this.gbItemInfo.Size = new System.Drawing.Size(995, 163);
            this.gbItemInfo.TabIndex = 1;
            this.gbItemInfo.TabStop = false;
            // 
            // ItemInfo
            // 
            this.ItemInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ItemInfo.Location = new System.Drawing.Point(3, 17);
            this.ItemInfo.Name = "ItemInfo";
            this.ItemInfo.Size = new System.Drawing.Size(989, 143);
            this.ItemInfo.TabIndex = 1;
            this.ItemInfo.UnitQty = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.ItemInfo.Value = null;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSeq2,
            this.btnFirst,
            this.btnPrevious,
            this.btnNext,
            this.btnLast,
            this.btnOpenAdd,
            this.btnAddSubmit,
            this.btnDelete,
            this.btnCalculate,
            this.btnMeterial,
            this.btnSeq1,
            this.btnAdjustPrice,
            this.btnAdjustPriceNew,
            this.btnInvoiceAdjustPrice,
            this.toolStripSeparator1,
            this.btnBeginModify,
            this.btnCancelModify,
            this.btnSaveModify,
            this.btnModifyApply,
            this.btnFinishProduct,
            this.btnUnApplyModify,
            this.btnCopyDetail,
            this.btnOutStockProduct,
            this.btnBillPicture,
            this.btnRenderView});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(995, 35);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "退出F10";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSeq2
            // 
            this.btnSeq2.Name = "btnSeq2";
            this.btnSeq2.Size = new System.Drawing.Size(6, 35);
            // 
            // btnFirst
            // 
            this.btnFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFirst.Image = ((System.Drawing.Image)(resources.GetObject("btnFirst.Image")));
            this.btnFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(23, 32);
            // 
            // btnPrevious
            // 
            this.btnPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevious.Image")));
            this.btnPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(23, 32);
            this.btnPrevious.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnNext
            // 
            this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(23, 32);
            // 
            // btnLast
            // 
            this.btnLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLast.Image = ((System.Drawing.Image)(resources.GetObject("btnLast.Image")));
            this.btnLast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(23, 32);
            // 
            // btnOpenAdd
            // 
            this.btnOpenAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenAdd.Image")));
            this.btnOpenAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpenAdd.Name = "btnOpenAdd";
            this.btnOpenAdd.Size = new System.Drawing.Size(81, 32);
            this.btnOpenAdd.Text = "打开新增";
            this.btnOpenAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOpenAdd.Click += new System.EventHandler(this.btnOpenAdd_Click);
            // 
            // btnAddSubmit
            // 
            this.btnAddSubmit.Image = ((System.Drawing.Image)(resources.GetObject("btnAddSubmit.Image")));
            this.btnAddSubmit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddSubmit.Name = "btnAddSubmit";
            this.btnAddSubmit.Size = new System.Drawing.Size(57, 32);
            this.btnAddSubmit.Text = "确认F9";
            this.btnAddSubmit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAddSubmit.Click += new System.EventHandler(this.btnAddSubmit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(69, 32);
            this.btnDelete.Text = "删除F8";
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCalculate
            // 
            this.btnCalculate.Image = ((System.Drawing.Image)(resources.GetObject("btnCalculate.Image")));
            this.btnCalculate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(57, 32);
            this.btnCalculate.Text = "重算F2";
            this.btnCalculate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // btnMeterial
            // 
            this.btnMeterial.Image = ((System.Drawing.Image)(resources.GetObject("btnMeterial.Image")));
            this.btnMeterial.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMeterial.Name = "btnMeterial";
            this.btnMeterial.Size = new System.Drawing.Size(81, 32);
            this.btnMeterial.Text = "选择辅材F7";
            this.btnMeterial.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnMeterial.Click += new System.EventHandler(this.btnMeterial_Click);
            // 
            // btnSeq1
            // 
            this.btnSeq1.Name = "btnSeq1";
            this.btnSeq1.Size = new System.Drawing.Size(6, 35);
            // 
            // btnAdjustPrice
            // 
            this.btnAdjustPrice.Image = ((System.Drawing.Image)(resources.GetObject("btnAdjustPrice.Image")));
            this.btnAdjustPrice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdjustPrice.Name = "btnAdjustPrice";
            this.btnAdjustPrice.Size = new System.Drawing.Size(57, 32);
            this.btnAdjustPrice.Text = "调平销售价";
            this.btnAdjustPrice.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAdjustPrice.Click += new System.EventHandler(this.btnAdjustPrice_Click);
            // 
            // btnAdjustPriceNew
            // 
            this.btnAdjustPriceNew.Image = ((System.Drawing.Image)(resources.GetObject("btnAdjustPriceNew.Image")));
            this.btnAdjustPriceNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdjustPriceNew.Name = "btnAdjustPriceNew";
            this.btnAdjustPriceNew.Size = new System.Drawing.Size(69, 32);
            this.btnAdjustPriceNew.Text = "调整价";
            this.btnAdjustPriceNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAdjustPriceNew.Click += new System.EventHandler(this.btnAdjustPriceNew_Click);
            // 
            // btnInvoiceAdjustPrice
            // 
            this.btnInvoiceAdjustPrice.Image = ((System.Drawing.Image)(resources.GetObject("btnInvoiceAdjustPrice.Image")));
            this.btnInvoiceAdjustPrice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnInvoiceAdjustPrice.Name = "btnInvoiceAdjustPrice";
            this.btnInvoiceAdjustPrice.Size = new System.Drawing.Size(57, 32);
            this.btnInvoiceAdjustPrice.Text = "发票调整价";
            this.btnInvoiceAdjustPrice.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnInvoiceAdjustPrice.Click += new System.EventHandler(this.btnInvoiceAdjustPrice_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
            // 
            // btnBeginModify
            // 
            this.btnBeginModify.Image = ((System.Drawing.Image)(resources.GetObject("btnBeginModify.Image")));
            this.btnBeginModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBeginModify.Name = "btnBeginModify";
            this.btnBeginModify.Size = new System.Drawing.Size(57, 32);
            this.btnBeginModify.Text = "改单申请";
            this.btnBeginModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBeginModify.Click += new System.EventHandler(this.btnBeginModify_Click);
            // 
            // btnCancelModify
            // 
            this.btnCancelModify.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelModify.Image")));
            this.btnCancelModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancelModify.Name = "btnCancelModify";
            this.btnCancelModify.Size = new System.Drawing.Size(57, 32);
            this.btnCancelModify.Text = "取消F3";
            this.btnCancelModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCancelModify.Click += new System.EventHandler(this.btnCancelModify_Click);
            // 
            // btnSaveModify
            // 
            this.btnSaveModify.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveModify.Image")));
            this.btnSaveModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveModify.Name = "btnSaveModify";
            this.btnSaveModify.Size = new System.Drawing.Size(57, 32);
            this.btnSaveModify.Text = "保存F12";
            this.btnSaveModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSaveModify.Click += new System.EventHandler(this.btnSaveModify_Click);
            // 
            // btnModifyApply
            // 
            this.btnModifyApply.Image = ((System.Drawing.Image)(resources.GetObject("btnModifyApply.Image")));
            this.btnModifyApply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnModifyApply.Name = "btnModifyApply";
            this.btnModifyApply.Size = new System.Drawing.Size(81, 32);
            this.btnModifyApply.Text = "改单申请";
            this.btnModifyApply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnModifyApply.Click += new System.EventHandler(this.btnModifyApply_Click);
            // 
            // btnFinishProduct
            // 
            this.btnFinishProduct.Image = ((System.Drawing.Image)(resources.GetObject("btnFinishProduct.Image")));
            this.btnFinishProduct.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFinishProduct.Name = "btnFinishProduct";
            this.btnFinishProduct.Size = new System.Drawing.Size(81, 32);
            this.btnFinishProduct.Text = "加工完成F5";
            this.btnFinishProduct.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFinishProduct.Click += new System.EventHandler(this.btnFinishProduct_Click);
            // 
            // btnUnApplyModify
            // 
            this.btnUnApplyModify.Image = ((System.Drawing.Image)(resources.GetObject("btnUnApplyModify.Image")));
            this.btnUnApplyModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUnApplyModify.Name = "btnUnApplyModify";
            this.btnUnApplyModify.Size = new System.Drawing.Size(81, 32);
            this.btnUnApplyModify.Text = "取消申请";
            this.btnUnApplyModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnUnApplyModify.Click += new System.EventHandler(this.btnUnApplyModify_Click);
            // 
            // btnCopyDetail
            // 
            this.btnCopyDetail.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyDetail.Image")));
            this.btnCopyDetail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopyDetail.Name = "btnCopyDetail";
            this.btnCopyDetail.Size = new System.Drawing.Size(93, 32);
            this.btnCopyDetail.Text = "复制F4";
            this.btnCopyDetail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCopyDetail.Click += new System.EventHandler(this.btnCopyDetail_Click);
            // 
            // btnOutStockProduct
            // 
            this.btnOutStockProduct.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOutStockProduct.Name = "btnOutStockProduct";
            this.btnOutStockProduct.Size = new System.Drawing.Size(93, 16);
            this.btnOutStockProduct.Text = "同色出库F6";
            this.btnOutStockProduct.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOutStockProduct.Visible = false;
            // 
            // btnBillPicture
            // 
            this.btnBillPicture.Image = ((System.Drawing.Image)(resources.GetObject("btnBillPicture.Image")));
            this.btnBillPicture.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBillPicture.Name = "btnBillPicture";
            this.btnBillPicture.Size = new System.Drawing.Size(57, 32);
            this.btnBillPicture.Text = "单据图片";
            this.btnBillPicture.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBillPicture.Click += new System.EventHandler(this.btnBillPicture_Click);
            // 
            // btnRenderView
            // 
            this.btnRenderView.Image = ((System.Drawing.Image)(resources.GetObject("btnRenderView.Image")));
            this.btnRenderView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRenderView.Name = "btnRenderView";
            this.btnRenderView.Size = new System.Drawing.Size(45, 32);
            this.btnRenderView.Text = "渲染";
            this.btnRenderView.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // SMSalesOrderDetailGlassItemWP_b
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.pnlAll);
            this.Name = "SMSalesOrderDetailGlassItemWP_b";
            this.ClientSize = new System.Drawing.Size(995, 582);
            this.pnlAll.ResumeLayout(false);
            this.pnlAll.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlButtom.ResumeLayout(false);
            this.gbItemInfo.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlAll;
        private System.Windows.Forms.Panel pnlMain;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtFittingItemNCodeID;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtItemNCodeName;
        private ZalveZa.Controls.TSEditor txtDetailCoding;
        private System.Windows.Forms.Panel pnlDraw;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlButtom;
        private System.Windows.Forms.GroupBox gbItemInfo;
        private Controls.TSItemInfo ItemInfo;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private System.Windows.Forms.ToolStripSeparator btnSeq2;
        private ZalveZa.Controls.ERPToolButtonPerm btnFirst;
        private ZalveZa.Controls.ERPToolButtonPerm btnPrevious;
        private ZalveZa.Controls.ERPToolButtonPerm btnNext;
        private ZalveZa.Controls.ERPToolButtonPerm btnLast;
        private ZalveZa.Controls.ERPToolButtonPerm btnOpenAdd;
        private ZalveZa.Controls.ERPToolButtonPerm btnAddSubmit;
        private ZalveZa.Controls.ERPToolButtonPerm btnDelete;
        private ZalveZa.Controls.ERPToolButtonPerm btnCalculate;
        private ZalveZa.Controls.ERPToolButtonPerm btnMeterial;
        private System.Windows.Forms.ToolStripSeparator btnSeq1;
        private ZalveZa.Controls.ERPToolButtonPerm btnAdjustPrice;
        private ZalveZa.Controls.ERPToolButtonPerm btnAdjustPriceNew;
        private ZalveZa.Controls.ERPToolButtonPerm btnInvoiceAdjustPrice;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private ZalveZa.Controls.ERPToolButtonPerm btnBeginModify;
        private ZalveZa.Controls.ERPToolButtonPerm btnCancelModify;
        private ZalveZa.Controls.ERPToolButtonPerm btnSaveModify;
        private ZalveZa.Controls.ERPToolButtonPerm btnModifyApply;
        private ZalveZa.Controls.ERPToolButtonPerm btnFinishProduct;
        private ZalveZa.Controls.ERPToolButtonPerm btnUnApplyModify;
        private ZalveZa.Controls.ERPToolButtonPerm btnCopyDetail;
        private System.Windows.Forms.ToolStripButton btnOutStockProduct;
        private ZalveZa.Controls.ERPToolButtonPerm btnBillPicture;
        private ZalveZa.Controls.ERPToolButtonPerm btnRenderView;

    }
}
