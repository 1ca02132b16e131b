namespace ZalveZa.SM.AdjustPriceProject
{
    partial class AdjustPriceProjectManager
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdjustPriceProjectManager));
            this.pnlAll = new System.Windows.Forms.Panel();
            this.spcLR = new System.Windows.Forms.SplitContainer();
            this.spcTree = new System.Windows.Forms.SplitContainer();
            this.gbProject = new System.Windows.Forms.GroupBox();
            this.tvProject = new System.Windows.Forms.TreeView();
            this.gbProduct = new System.Windows.Forms.GroupBox();
            this.tvProduct = new System.Windows.Forms.TreeView();
            this.spcUD = new System.Windows.Forms.SplitContainer();
            this.pnlParms = new System.Windows.Forms.Panel();
            this.spcParms = new System.Windows.Forms.SplitContainer();
            this.gpParms = new System.Windows.Forms.GroupBox();
            this.llBatchAddParms = new System.Windows.Forms.LinkLabel();
            this.grdParms = new ZalveZa.Controls.TSDataGridViewExt();
            this.gpBOMDoorFormula = new System.Windows.Forms.GroupBox();
            this.llAddBOMDoorFormula = new System.Windows.Forms.LinkLabel();
            this.grdBOMDoorFormula = new ZalveZa.Controls.TSDataGridViewExt();
            this.gpFixParm = new System.Windows.Forms.GroupBox();
            this.txtCreditLevelNCodeID = new ZalveZa.Controls.TSEditor();
            this.txtProductClassification = new ZalveZa.Controls.TSEditor();
            this.txtCustomerRegionNCodeName = new ZalveZa.Controls.TSEditor();
            this.txtProductName = new ZalveZa.Controls.TSEditor();
            this.txtCustomerName = new ZalveZa.Controls.TSEditor();
            this.txtPriceAreaQty = new ZalveZa.Controls.TSEditor();
            this.txtDoorFanQty = new ZalveZa.Controls.TSEditor();
            this.pnlFormula = new System.Windows.Forms.Panel();
            this.gpAdjustPriceItemFormula = new System.Windows.Forms.GroupBox();
            this.grdAdjustPriceItemFormula = new ZalveZa.Controls.TSDataGridViewExt();
            this.chkIsShowZeroAdjustPriceItem = new System.Windows.Forms.CheckBox();
            this.pnlPriceFormula = new System.Windows.Forms.Panel();
            this.txtDiscountFormulaValue = new ZalveZa.Controls.TSEditor();
            this.txtMeterialDiscountFormulaValue = new ZalveZa.Controls.TSEditor();
            this.txtDiscountFormula = new ZalveZa.Controls.TSEditor();
            this.txtMeterialDiscountFormula = new ZalveZa.Controls.TSEditor();
            this.chkIsForbidEditPrice = new System.Windows.Forms.CheckBox();
            this.txtPriceFormulaValue = new ZalveZa.Controls.TSEditor();
            this.txtPriceFormula = new ZalveZa.Controls.TSEditor();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnCal = new System.Windows.Forms.ToolStripButton();
            this.cmsProjectTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmAddProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCopyProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDelProject = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcLR)).BeginInit();
            this.spcLR.Panel1.SuspendLayout();
            this.spcLR.Panel2.SuspendLayout();
            this.spcLR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcTree)).BeginInit();
            this.spcTree.Panel1.SuspendLayout();
            this.spcTree.Panel2.SuspendLayout();
            this.spcTree.SuspendLayout();
            this.gbProject.SuspendLayout();
            this.gbProduct.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcUD)).BeginInit();
            this.spcUD.Panel1.SuspendLayout();
            this.spcUD.Panel2.SuspendLayout();
            this.spcUD.SuspendLayout();
            this.pnlParms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcParms)).BeginInit();
            this.spcParms.Panel1.SuspendLayout();
            this.spcParms.Panel2.SuspendLayout();
            this.spcParms.SuspendLayout();
            this.gpParms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdParms)).BeginInit();
            this.gpBOMDoorFormula.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBOMDoorFormula)).BeginInit();
            this.gpFixParm.SuspendLayout();
            this.pnlFormula.SuspendLayout();
            this.gpAdjustPriceItemFormula.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAdjustPriceItemFormula)).BeginInit();
            this.pnlPriceFormula.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.cmsProjectTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAll
            // 
            this.pnlAll.Controls.Add(this.spcLR);
            this.pnlAll.Controls.Add(this.toolStrip1);
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(0, 0);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new System.Drawing.Size(1189, 654);
            this.pnlAll.TabIndex = 0;
            // 
            // spcLR
            // 
            this.spcLR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcLR.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcLR.Location = new System.Drawing.Point(0, 35);
            this.spcLR.Name = "spcLR";
            // 
            // spcLR.Panel1
            // 
            this.spcLR.Panel1.Controls.Add(this.spcTree);
            this.spcLR.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // spcLR.Panel2
            // 
            this.spcLR.Panel2.Controls.Add(this.spcUD);
            this.spcLR.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.spcLR.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.spcLR.Size = new System.Drawing.Size(1189, 619);
            this.spcLR.SplitterDistance = 228;
            this.spcLR.TabIndex = 0;
            // 
            // spcTree
            // 
            this.spcTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcTree.Location = new System.Drawing.Point(0, 0);
            this.spcTree.Name = "spcTree";
            this.spcTree.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcTree.Panel1
            // 
            this.spcTree.Panel1.Controls.Add(this.gbProject);
            // 
            // spcTree.Panel2
            // 
            this.spcTree.Panel2.Controls.Add(this.gbProduct);
            this.spcTree.Size = new System.Drawing.Size(228, 619);
            this.spcTree.SplitterDistance = 187;
            this.spcTree.TabIndex = 8;
            // 
            // gbProject
            // 
            this.gbProject.Controls.Add(this.tvProject);
            this.gbProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbProject.Location = new System.Drawing.Point(0, 0);
            this.gbProject.Name = "gbProject";
            this.gbProject.Size = new System.Drawing.Size(228, 187);
            this.gbProject.TabIndex = 7;
            this.gbProject.TabStop = false;
            this.gbProject.Text = "计价方案";
            // 
            // tvProject
            // 
            this.tvProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvProject.Location = new System.Drawing.Point(3, 17);
            this.tvProject.Name = "tvProject";
            this.tvProject.Size = new System.Drawing.Size(222, 167);
            this.tvProject.TabIndex = 0;
            // 
            // gbProduct
            // 
            this.gbProduct.Controls.Add(this.tvProduct);
            this.gbProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbProduct.Location = new System.Drawing.Point(0, 0);
            this.gbProduct.Name = "gbProduct";
            this.gbProduct.Size = new System.Drawing.Size(228, 428);
            this.gbProduct.TabIndex = 7;
            this.gbProduct.TabStop = false;
            this.gbProduct.Text = "产品";
            // 
            // tvProduct
            // 
            this.tvProduct.CheckBoxes = true;
            this.tvProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvProduct.Location = new System.Drawing.Point(3, 17);
            this.tvProduct.Name = "tvProduct";
            this.tvProduct.Size = new System.Drawing.Size(222, 408);
            this.tvProduct.TabIndex = 7;
            // 
            // spcUD
            // 
            this.spcUD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcUD.Location = new System.Drawing.Point(0, 0);
            this.spcUD.Name = "spcUD";
            this.spcUD.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcUD.Panel1
            // 
            this.spcUD.Panel1.Controls.Add(this.pnlParms);
            this.spcUD.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // spcUD.Panel2
            // 
            this.spcUD.Panel2.Controls.Add(this.pnlFormula);
            this.spcUD.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.spcUD.Size = new System.Drawing.Size(957, 619);
            this.spcUD.SplitterDistance = 299;
            this.spcUD.TabIndex = 0;
            // 
            // pnlParms
            // 
            this.pnlParms.Controls.Add(this.spcParms);
            this.pnlParms.Controls.Add(this.gpFixParm);
            this.pnlParms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParms.Location = new System.Drawing.Point(0, 0);
            this.pnlParms.Name = "pnlParms";
            this.pnlParms.Size = new System.Drawing.Size(957, 299);
            this.pnlParms.TabIndex = 0;
            // 
            // spcParms
            // 
            this.spcParms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcParms.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcParms.Location = new System.Drawing.Point(0, 68);
            this.spcParms.Name = "spcParms";
            // 
            // spcParms.Panel1
            // 
            this.spcParms.Panel1.Controls.Add(this.gpParms);
            this.spcParms.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // spcParms.Panel2
            // 
            this.spcParms.Panel2.Controls.Add(this.gpBOMDoorFormula);
            this.spcParms.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.spcParms.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.spcParms.Size = new System.Drawing.Size(957, 231);
            this.spcParms.SplitterDistance = 308;
            this.spcParms.TabIndex = 1;
            // 
            // gpParms
            // 
            this.gpParms.Controls.Add(this.llBatchAddParms);
            this.gpParms.Controls.Add(this.grdParms);
            this.gpParms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpParms.Location = new System.Drawing.Point(0, 0);
            this.gpParms.Name = "gpParms";
            this.gpParms.Size = new System.Drawing.Size(308, 231);
            this.gpParms.TabIndex = 6;
            this.gpParms.TabStop = false;
            this.gpParms.Text = "下单参数模拟值";
            // 
            // llBatchAddParms
            // 
            this.llBatchAddParms.AutoSize = true;
            this.llBatchAddParms.Location = new System.Drawing.Point(114, 1);
            this.llBatchAddParms.Name = "llBatchAddParms";
            this.llBatchAddParms.Size = new System.Drawing.Size(77, 12);
            this.llBatchAddParms.TabIndex = 6;
            this.llBatchAddParms.TabStop = true;
            this.llBatchAddParms.Text = "批量添加参数";
            // 
            // grdParms
            // 
            this.grdParms.AddNoColumn = true;
            this.grdParms.AllowUserToAddRows = false;
            this.grdParms.AllowUserToOrderColumns = true;
            this.grdParms.ColumnHeadersHeight = 15;
            this.grdParms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdParms.EnableHeadersVisualStyles = false;
            this.grdParms.Location = new System.Drawing.Point(3, 17);
            this.grdParms.Name = "grdParms";
            this.grdParms.ReadOnly = true;
            this.grdParms.RowHeadersVisible = false;
            this.grdParms.RowTemplate.Height = 23;
            this.grdParms.Size = new System.Drawing.Size(302, 211);
            this.grdParms.TabIndex = 5;
            this.grdParms.TableName = "";
            // 
            // gpBOMDoorFormula
            // 
            this.gpBOMDoorFormula.Controls.Add(this.llAddBOMDoorFormula);
            this.gpBOMDoorFormula.Controls.Add(this.grdBOMDoorFormula);
            this.gpBOMDoorFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpBOMDoorFormula.Location = new System.Drawing.Point(0, 0);
            this.gpBOMDoorFormula.Name = "gpBOMDoorFormula";
            this.gpBOMDoorFormula.Size = new System.Drawing.Size(645, 231);
            this.gpBOMDoorFormula.TabIndex = 6;
            this.gpBOMDoorFormula.TabStop = false;
            this.gpBOMDoorFormula.Text = "公式块";
            // 
            // llAddBOMDoorFormula
            // 
            this.llAddBOMDoorFormula.AutoSize = true;
            this.llAddBOMDoorFormula.Location = new System.Drawing.Point(81, 2);
            this.llAddBOMDoorFormula.Name = "llAddBOMDoorFormula";
            this.llAddBOMDoorFormula.Size = new System.Drawing.Size(65, 12);
            this.llAddBOMDoorFormula.TabIndex = 6;
            this.llAddBOMDoorFormula.TabStop = true;
            this.llAddBOMDoorFormula.Text = "添加公式块";
            // 
            // grdBOMDoorFormula
            // 
            this.grdBOMDoorFormula.AddNoColumn = true;
            this.grdBOMDoorFormula.AllowUserToAddRows = false;
            this.grdBOMDoorFormula.AllowUserToOrderColumns = true;
            this.grdBOMDoorFormula.ColumnHeadersHeight = 15;
            this.grdBOMDoorFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdBOMDoorFormula.EnableHeadersVisualStyles = false;
            this.grdBOMDoorFormula.Location = new System.Drawing.Point(3, 17);
            this.grdBOMDoorFormula.Name = "grdBOMDoorFormula";
            this.grdBOMDoorFormula.ReadOnly = true;
            this.grdBOMDoorFormula.RowHeadersVisible = false;
            this.grdBOMDoorFormula.RowTemplate.Height = 23;
            this.grdBOMDoorFormula.Size = new System.Drawing.Size(639, 211);
            this.grdBOMDoorFormula.TabIndex = 5;
            this.grdBOMDoorFormula.TableName = "";
            // 
            // gpFixParm
            // 
            this.gpFixParm.Controls.Add(this.txtCreditLevelNCodeID);
            this.gpFixParm.Controls.Add(this.txtProductClassification);
            this.gpFixParm.Controls.Add(this.txtCustomerRegionNCodeName);
            this.gpFixParm.Controls.Add(this.txtProductName);
            this.gpFixParm.Controls.Add(this.txtCustomerName);
            this.gpFixParm.Controls.Add(this.txtPriceAreaQty);
            this.gpFixParm.Controls.Add(this.txtDoorFanQty);
            this.gpFixParm.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpFixParm.Location = new System.Drawing.Point(0, 0);
            this.gpFixParm.Name = "gpFixParm";
            this.gpFixParm.Size = new System.Drawing.Size(957, 68);
            this.gpFixParm.TabIndex = 43;
            this.gpFixParm.TabStop = false;
            this.gpFixParm.Text = "下单参数模拟值";
            // 
            // txtCreditLevelNCodeID
            // 
            this.txtCreditLevelNCodeID.AllowNullOrEmptyText = false;
            this.txtCreditLevelNCodeID.AllowSpace = true;
            this.txtCreditLevelNCodeID.Caption = "客户等级名称(KHDJ)";
            this.txtCreditLevelNCodeID.CodeType = "NCode";
            this.txtCreditLevelNCodeID.EditType = ZalveZa.UIControl.enTSTextBoxMemberType.TextBox;
            this.txtCreditLevelNCodeID.IDField = "NCodeItemID";
            this.txtCreditLevelNCodeID.IsLike = false;
            this.txtCreditLevelNCodeID.Location = new System.Drawing.Point(495, 39);
            this.txtCreditLevelNCodeID.Name = "txtCreditLevelNCodeID";
            this.txtCreditLevelNCodeID.NCodeID = 2064;
            this.txtCreditLevelNCodeID.NCodeRelationID = 303;
            this.txtCreditLevelNCodeID.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.NCode;
            this.txtCreditLevelNCodeID.PromptField = "NCodeName";
            this.txtCreditLevelNCodeID.SaveSqlValue = false;
            this.txtCreditLevelNCodeID.ScaleDigits = 0;
            this.txtCreditLevelNCodeID.SelectAllOnEnter = false;
            this.txtCreditLevelNCodeID.Size = new System.Drawing.Size(241, 25);
            this.txtCreditLevelNCodeID.TabIndex = 45;
            this.txtCreditLevelNCodeID.Text = "";
            this.txtCreditLevelNCodeID.TextField = "NCodeName";
            this.txtCreditLevelNCodeID.UseCaption = true;
            // 
            // txtProductClassification
            // 
            this.txtProductClassification.AllowNullOrEmptyText = false;
            this.txtProductClassification.AllowSpace = true;
            this.txtProductClassification.Caption = "产品类别全称(CPLB)";
            this.txtProductClassification.IsLike = false;
            this.txtProductClassification.Location = new System.Drawing.Point(347, 12);
            this.txtProductClassification.Name = "txtProductClassification";
            this.txtProductClassification.NCodeID = 0;
            this.txtProductClassification.NCodeRelationID = 0;
            this.txtProductClassification.SaveSqlValue = false;
            this.txtProductClassification.ScaleDigits = 0;
            this.txtProductClassification.SelectAllOnEnter = false;
            this.txtProductClassification.Size = new System.Drawing.Size(389, 25);
            this.txtProductClassification.TabIndex = 44;
            this.txtProductClassification.Text = "";
            this.txtProductClassification.TextBoxType = ZalveZa.UIControl.enTSTextBoxMemberType.TextBox;
            this.txtProductClassification.UseCaption = true;
            // 
            // txtCustomerRegionNCodeName
            // 
            this.txtCustomerRegionNCodeName.AllowNullOrEmptyText = false;
            this.txtCustomerRegionNCodeName.AllowSpace = true;
            this.txtCustomerRegionNCodeName.Caption = "客户区域全称(KHQY)";
            this.txtCustomerRegionNCodeName.IsLike = false;
            this.txtCustomerRegionNCodeName.Location = new System.Drawing.Point(203, 37);
            this.txtCustomerRegionNCodeName.Name = "txtCustomerRegionNCodeName";
            this.txtCustomerRegionNCodeName.NCodeID = 0;
            this.txtCustomerRegionNCodeName.NCodeRelationID = 0;
            this.txtCustomerRegionNCodeName.SaveSqlValue = false;
            this.txtCustomerRegionNCodeName.ScaleDigits = 0;
            this.txtCustomerRegionNCodeName.SelectAllOnEnter = false;
            this.txtCustomerRegionNCodeName.Size = new System.Drawing.Size(286, 25);
            this.txtCustomerRegionNCodeName.TabIndex = 43;
            this.txtCustomerRegionNCodeName.Text = "";
            this.txtCustomerRegionNCodeName.TextBoxType = ZalveZa.UIControl.enTSTextBoxMemberType.TextBox;
            this.txtCustomerRegionNCodeName.UseCaption = true;
            // 
            // txtProductName
            // 
            this.txtProductName.AllowNullOrEmptyText = false;
            this.txtProductName.AllowSpace = true;
            this.txtProductName.Caption = "产品名称(CPMC)";
            this.txtProductName.IsLike = false;
            this.txtProductName.Location = new System.Drawing.Point(6, 12);
            this.txtProductName.Name = "txtProductName";
            this.txtProductName.NCodeID = 0;
            this.txtProductName.NCodeRelationID = 0;
            this.txtProductName.SaveSqlValue = false;
            this.txtProductName.ScaleDigits = 0;
            this.txtProductName.SelectAllOnEnter = false;
            this.txtProductName.Size = new System.Drawing.Size(324, 25);
            this.txtProductName.TabIndex = 39;
            this.txtProductName.Text = "";
            this.txtProductName.TextBoxType = ZalveZa.UIControl.enTSTextBoxMemberType.TextBox;
            this.txtProductName.UseCaption = true;
            // 
            // txtCustomerName
            // 
            this.txtCustomerName.AllowNullOrEmptyText = false;
            this.txtCustomerName.AllowSpace = true;
            this.txtCustomerName.Caption = "客户名称(KHMC)";
            this.txtCustomerName.IsLike = false;
            this.txtCustomerName.Location = new System.Drawing.Point(6, 39);
            this.txtCustomerName.Name = "txtCustomerName";
            this.txtCustomerName.NCodeID = 0;
            this.txtCustomerName.NCodeRelationID = 0;
            this.txtCustomerName.SaveSqlValue = false;
            this.txtCustomerName.ScaleDigits = 0;
            this.txtCustomerName.SelectAllOnEnter = false;
            this.txtCustomerName.Size = new System.Drawing.Size(185, 25);
            this.txtCustomerName.TabIndex = 42;
            this.txtCustomerName.Text = "";
            this.txtCustomerName.TextBoxType = ZalveZa.UIControl.enTSTextBoxMemberType.TextBox;
            this.txtCustomerName.UseCaption = true;
            // 
            // txtPriceAreaQty
            // 
            this.txtPriceAreaQty.AllowNullOrEmptyText = false;
            this.txtPriceAreaQty.AllowSpace = true;
            this.txtPriceAreaQty.Caption = "计价面积(JJMJ)";
            this.txtPriceAreaQty.DefaultValue = "";
            this.txtPriceAreaQty.IsLike = false;
            this.txtPriceAreaQty.Location = new System.Drawing.Point(742, 39);
            this.txtPriceAreaQty.Name = "txtPriceAreaQty";
            this.txtPriceAreaQty.NCodeID = 0;
            this.txtPriceAreaQty.NCodeRelationID = 0;
            this.txtPriceAreaQty.SaveSqlValue = false;
            this.txtPriceAreaQty.ScaleDigits = 0;
            this.txtPriceAreaQty.SelectAllOnEnter = false;
            this.txtPriceAreaQty.Size = new System.Drawing.Size(209, 25);
            this.txtPriceAreaQty.TabIndex = 40;
            this.txtPriceAreaQty.Text = "";
            this.txtPriceAreaQty.TextBoxType = ZalveZa.UIControl.enTSTextBoxMemberType.TextBox;
            this.txtPriceAreaQty.UseCaption = true;
            // 
            // txtDoorFanQty
            // 
            this.txtDoorFanQty.AllowNullOrEmptyText = false;
            this.txtDoorFanQty.AllowSpace = true;
            this.txtDoorFanQty.Caption = "产品扇数(CPSS)";
            this.txtDoorFanQty.DefaultValue = "";
            this.txtDoorFanQty.IsLike = false;
            this.txtDoorFanQty.Location = new System.Drawing.Point(742, 12);
            this.txtDoorFanQty.Name = "txtDoorFanQty";
            this.txtDoorFanQty.NCodeID = 0;
            this.txtDoorFanQty.NCodeRelationID = 0;
            this.txtDoorFanQty.SaveSqlValue = false;
            this.txtDoorFanQty.ScaleDigits = 0;
            this.txtDoorFanQty.SelectAllOnEnter = false;
            this.txtDoorFanQty.Size = new System.Drawing.Size(209, 25);
            this.txtDoorFanQty.TabIndex = 41;
            this.txtDoorFanQty.Text = "";
            this.txtDoorFanQty.TextBoxType = ZalveZa.UIControl.enTSTextBoxMemberType.TextBox;
            this.txtDoorFanQty.UseCaption = true;
            // 
            // pnlFormula
            // 
            this.pnlFormula.Controls.Add(this.gpAdjustPriceItemFormula);
            this.pnlFormula.Controls.Add(this.pnlPriceFormula);
            this.pnlFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFormula.Location = new System.Drawing.Point(0, 0);
            this.pnlFormula.Name = "pnlFormula";
            this.pnlFormula.Size = new System.Drawing.Size(957, 316);
            this.pnlFormula.TabIndex = 0;
            // 
            // gpAdjustPriceItemFormula
            // 
            this.gpAdjustPriceItemFormula.Controls.Add(this.grdAdjustPriceItemFormula);
            this.gpAdjustPriceItemFormula.Controls.Add(this.chkIsShowZeroAdjustPriceItem);
            this.gpAdjustPriceItemFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpAdjustPriceItemFormula.Location = new System.Drawing.Point(0, 0);
            this.gpAdjustPriceItemFormula.Name = "gpAdjustPriceItemFormula";
            this.gpAdjustPriceItemFormula.Size = new System.Drawing.Size(957, 243);
            this.gpAdjustPriceItemFormula.TabIndex = 7;
            this.gpAdjustPriceItemFormula.TabStop = false;
            this.gpAdjustPriceItemFormula.Text = "计价项目";
            // 
            // grdAdjustPriceItemFormula
            // 
            this.grdAdjustPriceItemFormula.AddNoColumn = true;
            this.grdAdjustPriceItemFormula.AllowUserToAddRows = false;
            this.grdAdjustPriceItemFormula.AllowUserToOrderColumns = true;
            this.grdAdjustPriceItemFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAdjustPriceItemFormula.EnableHeadersVisualStyles = false;
            this.grdAdjustPriceItemFormula.Location = new System.Drawing.Point(3, 17);
            this.grdAdjustPriceItemFormula.Name = "grdAdjustPriceItemFormula";
            this.grdAdjustPriceItemFormula.ReadOnly = true;
            this.grdAdjustPriceItemFormula.RowHeadersVisible = false;
            this.grdAdjustPriceItemFormula.RowTemplate.Height = 23;
            this.grdAdjustPriceItemFormula.Size = new System.Drawing.Size(951, 223);
            this.grdAdjustPriceItemFormula.TabIndex = 6;
            this.grdAdjustPriceItemFormula.TableName = "";
            // 
            // chkIsShowZeroAdjustPriceItem
            // 
            this.chkIsShowZeroAdjustPriceItem.AutoSize = true;
            this.chkIsShowZeroAdjustPriceItem.Location = new System.Drawing.Point(83, -1);
            this.chkIsShowZeroAdjustPriceItem.Name = "chkIsShowZeroAdjustPriceItem";
            this.chkIsShowZeroAdjustPriceItem.Size = new System.Drawing.Size(162, 16);
            this.chkIsShowZeroAdjustPriceItem.TabIndex = 43;
            this.chkIsShowZeroAdjustPriceItem.Text = "是否显示计价结果为0项目";
            this.chkIsShowZeroAdjustPriceItem.UseVisualStyleBackColor = true;
            // 
            // pnlPriceFormula
            // 
            this.pnlPriceFormula.Controls.Add(this.txtDiscountFormulaValue);
            this.pnlPriceFormula.Controls.Add(this.txtMeterialDiscountFormulaValue);
            this.pnlPriceFormula.Controls.Add(this.txtDiscountFormula);
            this.pnlPriceFormula.Controls.Add(this.txtMeterialDiscountFormula);
            this.pnlPriceFormula.Controls.Add(this.chkIsForbidEditPrice);
            this.pnlPriceFormula.Controls.Add(this.txtPriceFormulaValue);
            this.pnlPriceFormula.Controls.Add(this.txtPriceFormula);
            this.pnlPriceFormula.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPriceFormula.Location = new System.Drawing.Point(0, 243);
            this.pnlPriceFormula.Name = "pnlPriceFormula";
            this.pnlPriceFormula.Size = new System.Drawing.Size(957, 73);
            this.pnlPriceFormula.TabIndex = 0;
            // 
            // txtDiscountFormulaValue
            // 
            this.txtDiscountFormulaValue.AllowNullOrEmptyText = false;
            this.txtDiscountFormulaValue.AllowSpace = true;
            this.txtDiscountFormulaValue.Caption = "整套门折扣公式模拟值";
            this.txtDiscountFormulaValue.IsLike = false;
            this.txtDiscountFormulaValue.Location = new System.Drawing.Point(670, 37);
            this.txtDiscountFormulaValue.Name = "txtDiscountFormulaValue";
            this.txtDiscountFormulaValue.NCodeID = 0;
            this.txtDiscountFormulaValue.NCodeRelationID = 0;
            this.txtDiscountFormulaValue.ReadOnly = true;
            this.txtDiscountFormulaValue.SaveSqlValue = false;
            this.txtDiscountFormulaValue.ScaleDigits = 0;
            this.txtDiscountFormulaValue.SelectAllOnEnter = false;
            this.txtDiscountFormulaValue.Size = new System.Drawing.Size(231, 25);
            this.txtDiscountFormulaValue.TabIndex = 47;
            this.txtDiscountFormulaValue.Text = "";
            this.txtDiscountFormulaValue.TextBoxType = ZalveZa.UIControl.enTSTextBoxMemberType.TextBox;
            this.txtDiscountFormulaValue.UseCaption = true;
            // 
            // txtMeterialDiscountFormulaValue
            // 
            this.txtMeterialDiscountFormulaValue.AllowNullOrEmptyText = false;
            this.txtMeterialDiscountFormulaValue.AllowSpace = true;
            this.txtMeterialDiscountFormulaValue.Caption = "材料打折公式模拟值";
            this.txtMeterialDiscountFormulaValue.IsLike = false;
            this.txtMeterialDiscountFormulaValue.Location = new System.Drawing.Point(413, 37);
            this.txtMeterialDiscountFormulaValue.Name = "txtMeterialDiscountFormulaValue";
            this.txtMeterialDiscountFormulaValue.NCodeID = 0;
            this.txtMeterialDiscountFormulaValue.NCodeRelationID = 0;
            this.txtMeterialDiscountFormulaValue.ReadOnly = true;
            this.txtMeterialDiscountFormulaValue.SaveSqlValue = false;
            this.txtMeterialDiscountFormulaValue.ScaleDigits = 0;
            this.txtMeterialDiscountFormulaValue.SelectAllOnEnter = false;
            this.txtMeterialDiscountFormulaValue.Size = new System.Drawing.Size(225, 25);
            this.txtMeterialDiscountFormulaValue.TabIndex = 46;
            this.txtMeterialDiscountFormulaValue.Text = "";
            this.txtMeterialDiscountFormulaValue.TextBoxType = ZalveZa.UIControl.enTSTextBoxMemberType.TextBox;
            this.txtMeterialDiscountFormulaValue.UseCaption = true;
            // 
            // txtDiscountFormula
            // 
            this.txtDiscountFormula.AllowNullOrEmptyText = false;
            this.txtDiscountFormula.AllowSpace = true;
            this.txtDiscountFormula.Caption = "整套门折扣公式(%)";
            this.txtDiscountFormula.IsLike = false;
            this.txtDiscountFormula.Location = new System.Drawing.Point(640, 6);
            this.txtDiscountFormula.Name = "txtDiscountFormula";
            this.txtDiscountFormula.NCodeID = 0;
            this.txtDiscountFormula.NCodeRelationID = 0;
            this.txtDiscountFormula.SaveSqlValue = false;
            this.txtDiscountFormula.ScaleDigits = 0;
            this.txtDiscountFormula.SelectAllOnEnter = false;
            this.txtDiscountFormula.Size = new System.Drawing.Size(313, 25);
            this.txtDiscountFormula.TabIndex = 45;
            this.txtDiscountFormula.Text = "";
            this.txtDiscountFormula.TextBoxType = ZalveZa.UIControl.enTSTextBoxMemberType.TextBox;
            this.txtDiscountFormula.UseCaption = true;
            // 
            // txtMeterialDiscountFormula
            // 
            this.txtMeterialDiscountFormula.AllowNullOrEmptyText = false;
            this.txtMeterialDiscountFormula.AllowSpace = true;
            this.txtMeterialDiscountFormula.Caption = "材料打折公式(%)";
            this.txtMeterialDiscountFormula.IsLike = false;
            this.txtMeterialDiscountFormula.Location = new System.Drawing.Point(325, 6);
            this.txtMeterialDiscountFormula.Name = "txtMeterialDiscountFormula";
            this.txtMeterialDiscountFormula.NCodeID = 0;
            this.txtMeterialDiscountFormula.NCodeRelationID = 0;
            this.txtMeterialDiscountFormula.SaveSqlValue = false;
            this.txtMeterialDiscountFormula.ScaleDigits = 0;
            this.txtMeterialDiscountFormula.SelectAllOnEnter = false;
            this.txtMeterialDiscountFormula.Size = new System.Drawing.Size(313, 25);
            this.txtMeterialDiscountFormula.TabIndex = 44;
            this.txtMeterialDiscountFormula.Text = "";
            this.txtMeterialDiscountFormula.TextBoxType = ZalveZa.UIControl.enTSTextBoxMemberType.TextBox;
            this.txtMeterialDiscountFormula.UseCaption = true;
            // 
            // chkIsForbidEditPrice
            // 
            this.chkIsForbidEditPrice.AutoSize = true;
            this.chkIsForbidEditPrice.Location = new System.Drawing.Point(5, 37);
            this.chkIsForbidEditPrice.Name = "chkIsForbidEditPrice";
            this.chkIsForbidEditPrice.Size = new System.Drawing.Size(120, 16);
            this.chkIsForbidEditPrice.TabIndex = 42;
            this.chkIsForbidEditPrice.Text = "是否禁止修改单价";
            this.chkIsForbidEditPrice.UseVisualStyleBackColor = true;
            // 
            // txtPriceFormulaValue
            // 
            this.txtPriceFormulaValue.AllowNullOrEmptyText = false;
            this.txtPriceFormulaValue.AllowSpace = true;
            this.txtPriceFormulaValue.Caption = "材料单价公式模拟值";
            this.txtPriceFormulaValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.txtPriceFormulaValue.IsLike = false;
            this.txtPriceFormulaValue.Location = new System.Drawing.Point(139, 37);
            this.txtPriceFormulaValue.Name = "txtPriceFormulaValue";
            this.txtPriceFormulaValue.NCodeID = 0;
            this.txtPriceFormulaValue.NCodeRelationID = 0;
            this.txtPriceFormulaValue.ReadOnly = true;
            this.txtPriceFormulaValue.SaveSqlValue = false;
            this.txtPriceFormulaValue.ScaleDigits = 0;
            this.txtPriceFormulaValue.SelectAllOnEnter = false;
            this.txtPriceFormulaValue.Size = new System.Drawing.Size(253, 25);
            this.txtPriceFormulaValue.TabIndex = 41;
            this.txtPriceFormulaValue.Text = "";
            this.txtPriceFormulaValue.TextBoxType = ZalveZa.UIControl.enTSTextBoxMemberType.TextBox;
            this.txtPriceFormulaValue.UseCaption = true;
            // 
            // txtPriceFormula
            // 
            this.txtPriceFormula.AllowNullOrEmptyText = false;
            this.txtPriceFormula.AllowSpace = true;
            this.txtPriceFormula.Caption = "材料单价公式";
            this.txtPriceFormula.IsLike = false;
            this.txtPriceFormula.Location = new System.Drawing.Point(2, 6);
            this.txtPriceFormula.Name = "txtPriceFormula";
            this.txtPriceFormula.NCodeID = 0;
            this.txtPriceFormula.NCodeRelationID = 0;
            this.txtPriceFormula.SaveSqlValue = false;
            this.txtPriceFormula.ScaleDigits = 0;
            this.txtPriceFormula.SelectAllOnEnter = false;
            this.txtPriceFormula.Size = new System.Drawing.Size(313, 25);
            this.txtPriceFormula.TabIndex = 40;
            this.txtPriceFormula.Text = "";
            this.txtPriceFormula.TextBoxType = ZalveZa.UIControl.enTSTextBoxMemberType.TextBox;
            this.txtPriceFormula.UseCaption = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnCal});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1189, 35);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.FunctionCode = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "关闭";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnCal
            // 
            this.btnCal.Image = ((System.Drawing.Image)(resources.GetObject("btnCal.Image")));
            this.btnCal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCal.Name = "btnCal";
            this.btnCal.Size = new System.Drawing.Size(93, 32);
            this.btnCal.Text = "保存并模拟计算";
            this.btnCal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // cmsProjectTree
            // 
            this.cmsProjectTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAddProject,
            this.tsmEditProject,
            this.tsmCopyProject,
            this.tsmDelProject});
            this.cmsProjectTree.Name = "cmsProjectTree";
            this.cmsProjectTree.Size = new System.Drawing.Size(119, 92);
            // 
            // tsmAddProject
            // 
            this.tsmAddProject.Name = "tsmAddProject";
            this.tsmAddProject.Size = new System.Drawing.Size(118, 22);
            this.tsmAddProject.Text = "添加方案";
            // 
            // tsmEditProject
            // 
            this.tsmEditProject.Name = "tsmEditProject";
            this.tsmEditProject.Size = new System.Drawing.Size(118, 22);
            this.tsmEditProject.Text = "修改方案";
            // 
            // tsmCopyProject
            // 
            this.tsmCopyProject.Name = "tsmCopyProject";
            this.tsmCopyProject.Size = new System.Drawing.Size(118, 22);
            this.tsmCopyProject.Text = "复制方案";
            // 
            // tsmDelProject
            // 
            this.tsmDelProject.Name = "tsmDelProject";
            this.tsmDelProject.Size = new System.Drawing.Size(118, 22);
            this.tsmDelProject.Text = "删除方案";
            // 
            // AdjustPriceProjectManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAll);
            this.DoubleBuffered = true;
            this.Name = "AdjustPriceProjectManager";
            this.Text = "订单计价项目管理";
            this.ClientSize = new System.Drawing.Size(1189, 654);
            this.pnlAll.ResumeLayout(false);
            this.pnlAll.PerformLayout();
            this.spcLR.Panel1.ResumeLayout(false);
            this.spcLR.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcLR)).EndInit();
            this.spcLR.ResumeLayout(false);
            this.spcTree.Panel1.ResumeLayout(false);
            this.spcTree.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcTree)).EndInit();
            this.spcTree.ResumeLayout(false);
            this.gbProject.ResumeLayout(false);
            this.gbProduct.ResumeLayout(false);
            this.spcUD.Panel1.ResumeLayout(false);
            this.spcUD.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcUD)).EndInit();
            this.spcUD.ResumeLayout(false);
            this.pnlParms.ResumeLayout(false);
            this.spcParms.Panel1.ResumeLayout(false);
            this.spcParms.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcParms)).EndInit();
            this.spcParms.ResumeLayout(false);
            this.gpParms.ResumeLayout(false);
            this.gpParms.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdParms)).EndInit();
            this.gpBOMDoorFormula.ResumeLayout(false);
            this.gpBOMDoorFormula.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBOMDoorFormula)).EndInit();
            this.gpFixParm.ResumeLayout(false);
            this.pnlFormula.ResumeLayout(false);
            this.gpAdjustPriceItemFormula.ResumeLayout(false);
            this.gpAdjustPriceItemFormula.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAdjustPriceItemFormula)).EndInit();
            this.pnlPriceFormula.ResumeLayout(false);
            this.pnlPriceFormula.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.cmsProjectTree.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private System.Windows.Forms.ToolStripButton btnCal;
        private System.Windows.Forms.ContextMenuStrip cmsProjectTree;
        private System.Windows.Forms.ToolStripMenuItem tsmCopyProject;
        private System.Windows.Forms.ToolStripMenuItem tsmAddProject;
        private System.Windows.Forms.ToolStripMenuItem tsmEditProject;
        private System.Windows.Forms.ToolStripMenuItem tsmDelProject;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Panel pnlParms;
        private System.Windows.Forms.SplitContainer spcLR;
        private System.Windows.Forms.SplitContainer spcTree;
        private System.Windows.Forms.TreeView tvProduct;
        private System.Windows.Forms.SplitContainer spcUD;
        private System.Windows.Forms.GroupBox gbProduct;
        private System.Windows.Forms.GroupBox gbProject;
        private System.Windows.Forms.GroupBox gpBOMDoorFormula;
        private System.Windows.Forms.GroupBox gpAdjustPriceItemFormula;
        private System.Windows.Forms.Panel pnlAll;
        private System.Windows.Forms.GroupBox gpParms;
        private System.Windows.Forms.TreeView tvProject;
        private System.Windows.Forms.LinkLabel llAddBOMDoorFormula;
        private System.Windows.Forms.GroupBox gpFixParm;
        private System.Windows.Forms.SplitContainer spcParms;
        private System.Windows.Forms.Panel pnlFormula;
        private ZalveZa.Controls.TSEditor txtDiscountFormula;
        private ZalveZa.Controls.TSEditor txtPriceFormula;
        private ZalveZa.Controls.TSEditor txtDiscountFormulaValue;
        private ZalveZa.Controls.TSEditor txtPriceFormulaValue;
        private ZalveZa.Controls.TSDataGridViewExt grdParms;
        private ZalveZa.Controls.TSEditor txtMeterialDiscountFormula;
        private ZalveZa.Controls.TSEditor txtMeterialDiscountFormulaValue;
        private ZalveZa.Controls.TSEditor txtCustomerRegionNCodeName;
        private ZalveZa.Controls.TSEditor txtCreditLevelNCodeID;
        private ZalveZa.Controls.TSEditor txtProductName;
        private ZalveZa.Controls.TSEditor txtProductClassification;
        private ZalveZa.Controls.TSEditor txtCustomerName;
        private System.Windows.Forms.Panel pnlPriceFormula;
        private ZalveZa.Controls.TSDataGridViewExt grdAdjustPriceItemFormula;
        private ZalveZa.Controls.TSDataGridViewExt grdBOMDoorFormula;
        private System.Windows.Forms.CheckBox chkIsShowZeroAdjustPriceItem;
        private System.Windows.Forms.CheckBox chkIsForbidEditPrice;
        private System.Windows.Forms.LinkLabel llBatchAddParms;
        private ZalveZa.Controls.TSEditor txtDoorFanQty;
        private ZalveZa.Controls.TSEditor txtPriceAreaQty;
    }
}
