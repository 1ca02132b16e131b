namespace ZalveZa.SM.MaterialConfig
{
    partial class BDMaterialConfig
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDMaterialConfig));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.pnlButtonNew = new System.Windows.Forms.Panel();
            this.tsImagebtnWidnPressure = new ZalveZa.Controls.TSImageButtonNew();
            this.btnOutputExcel = new ZalveZa.Controls.TSImageButtonNew();
            this.btnImportImg = new ZalveZa.Controls.TSImageButtonNew();
            this.btnProduction = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
            this.btnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBillTaxis = new ZalveZa.Controls.TSImageButtonNew();
            this.lineShape1 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnFilterNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlHelper = new ZalveZa.Controls.TSButtonPanel();
            this.btnHelperButton = new ZalveZa.Controls.TSImageButtonNew();
            this.tsButtonPanel1 = new ZalveZa.Controls.TSButtonPanel();
            this.btnImport = new ZalveZa.Controls.TSImageButtonNew();
            this.btnExportExcel = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillOperate = new ZalveZa.Controls.TSButtonPanel();
            this.btnSafe = new ZalveZa.Controls.TSImageButtonNew();
            this.btnMove = new ZalveZa.Controls.TSImageButtonNew();
            this.btnUnForbidNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnForbidNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnDeleteNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnSaveNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlButtonNew.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.pnlHelper.SuspendLayout();
            this.tsButtonPanel1.SuspendLayout();
            this.pnlBillOperate.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 89);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1194, 523);
            this.pnlMain.TabIndex = 8;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "Excel(*.xls,*.xlsx)|*.xls;*.xlsx";
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.tsImagebtnWidnPressure);
            this.pnlButtonNew.Controls.Add(this.btnOutputExcel);
            this.pnlButtonNew.Controls.Add(this.btnImportImg);
            this.pnlButtonNew.Controls.Add(this.btnProduction);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Controls.Add(this.pnlHelper);
            this.pnlButtonNew.Controls.Add(this.tsButtonPanel1);
            this.pnlButtonNew.Controls.Add(this.pnlBillOperate);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 0);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(1194, 89);
            this.pnlButtonNew.TabIndex = 4;
            // 
            // tsImagebtnWidnPressure
            // 
            this.tsImagebtnWidnPressure.BackColor = System.Drawing.Color.Transparent;
            this.tsImagebtnWidnPressure.ButtomText = "抗风压参数设置";
            this.tsImagebtnWidnPressure.ButtonStyle = 1;
            this.tsImagebtnWidnPressure.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.tsImagebtnWidnPressure.DropDown = false;
            this.tsImagebtnWidnPressure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsImagebtnWidnPressure.Image = ((System.Drawing.Image)(resources.GetObject("tsImagebtnWidnPressure.Image")));
            this.tsImagebtnWidnPressure.ItemCollection = null;
            this.tsImagebtnWidnPressure.Items = null;
            this.tsImagebtnWidnPressure.Location = new System.Drawing.Point(973, 58);
            this.tsImagebtnWidnPressure.MenuItems = null;
            this.tsImagebtnWidnPressure.Name = "tsImagebtnWidnPressure";
            this.tsImagebtnWidnPressure.Size = new System.Drawing.Size(121, 22);
            this.tsImagebtnWidnPressure.TabIndex = 14;
            this.tsImagebtnWidnPressure.Text = "tsImageButtonNew1";
            this.tsImagebtnWidnPressure.UseVisualStyleBackColor = true;
            this.tsImagebtnWidnPressure.Click += new System.EventHandler(this.tsImagebtnWidnPressure_Click);
            // 
            // btnOutputExcel
            // 
            this.btnOutputExcel.BackColor = System.Drawing.Color.Transparent;
            this.btnOutputExcel.ButtomText = "内容导出excel";
            this.btnOutputExcel.ButtonStyle = 1;
            this.btnOutputExcel.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnOutputExcel.DropDown = false;
            this.btnOutputExcel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnOutputExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnOutputExcel.Image")));
            this.btnOutputExcel.ItemCollection = null;
            this.btnOutputExcel.Items = null;
            this.btnOutputExcel.Location = new System.Drawing.Point(858, 58);
            this.btnOutputExcel.MenuItems = null;
            this.btnOutputExcel.Name = "btnOutputExcel";
            this.btnOutputExcel.Size = new System.Drawing.Size(115, 22);
            this.btnOutputExcel.TabIndex = 13;
            this.btnOutputExcel.Text = "btnOutputExcel";
            this.btnOutputExcel.UseVisualStyleBackColor = true;
            this.btnOutputExcel.Click += new System.EventHandler(this.btnOutputExcel_Click);
            // 
            // btnImportImg
            // 
            this.btnImportImg.BackColor = System.Drawing.Color.Transparent;
            this.btnImportImg.ButtomText = "批量导入图片";
            this.btnImportImg.ButtonStyle = 1;
            this.btnImportImg.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnImportImg.DropDown = false;
            this.btnImportImg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnImportImg.Image = ((System.Drawing.Image)(resources.GetObject("btnImportImg.Image")));
            this.btnImportImg.ItemCollection = null;
            this.btnImportImg.Items = null;
            this.btnImportImg.Location = new System.Drawing.Point(858, 30);
            this.btnImportImg.MenuItems = null;
            this.btnImportImg.Name = "btnImportImg";
            this.btnImportImg.Size = new System.Drawing.Size(109, 22);
            this.btnImportImg.TabIndex = 13;
            this.btnImportImg.Text = "tsImageButtonNew1";
            this.btnImportImg.UseVisualStyleBackColor = true;
            this.btnImportImg.Click += new System.EventHandler(this.btnImportImg_Click);
            // 
            // btnProduction
            // 
            this.btnProduction.BackColor = System.Drawing.Color.Transparent;
            this.btnProduction.ButtomText = "可生产数量表";
            this.btnProduction.ButtonStyle = 1;
            this.btnProduction.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnProduction.DropDown = false;
            this.btnProduction.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnProduction.Image = ((System.Drawing.Image)(resources.GetObject("btnProduction.Image")));
            this.btnProduction.ItemCollection = null;
            this.btnProduction.Items = null;
            this.btnProduction.Location = new System.Drawing.Point(858, 2);
            this.btnProduction.MenuItems = null;
            this.btnProduction.Name = "btnProduction";
            this.btnProduction.Size = new System.Drawing.Size(109, 22);
            this.btnProduction.TabIndex = 12;
            this.btnProduction.Text = "tsImageButtonNew1";
            this.btnProduction.UseVisualStyleBackColor = true;
            this.btnProduction.Click += new System.EventHandler(this.btnProduction_Click);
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
            this.pnlQuery.Location = new System.Drawing.Point(3, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelText = "订单序时簿操作";
            this.pnlQuery.Size = new System.Drawing.Size(206, 81);
            this.pnlQuery.TabIndex = 8;
            // 
            // btnFieldShow
            // 
            this.btnFieldShow.BackColor = System.Drawing.Color.Transparent;
            this.btnFieldShow.ButtomText = "表格设置";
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
            this.btnBillTaxis.ButtomText = "单据排序";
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
            this.btnFilterNew.ButtomText = "高级过滤";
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
            this.btnRefreshNew.ButtomText = "刷新";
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
            // pnlHelper
            // 
            this.pnlHelper.BackColor = System.Drawing.Color.Transparent;
            this.pnlHelper.Controls.Add(this.btnHelperButton);
            this.pnlHelper.IsMouseEnter = false;
            this.pnlHelper.Location = new System.Drawing.Point(794, 2);
            this.pnlHelper.Name = "pnlHelper";
            this.pnlHelper.PanelText = "帮助中心";
            this.pnlHelper.Size = new System.Drawing.Size(58, 81);
            this.pnlHelper.TabIndex = 6;
            this.pnlHelper.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlHelper_Paint);
            // 
            // btnHelperButton
            // 
            this.btnHelperButton.BackColor = System.Drawing.Color.Transparent;
            this.btnHelperButton.ButtomText = "视频教程";
            this.btnHelperButton.ButtonStyle = 0;
            this.btnHelperButton.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnHelperButton.DropDown = true;
            this.btnHelperButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnHelperButton.Image = ((System.Drawing.Image)(resources.GetObject("btnHelperButton.Image")));
            this.btnHelperButton.ItemCollection = null;
            this.btnHelperButton.Items = null;
            this.btnHelperButton.Location = new System.Drawing.Point(-1, 2);
            this.btnHelperButton.MenuItems = null;
            this.btnHelperButton.Name = "btnHelperButton";
            this.btnHelperButton.Size = new System.Drawing.Size(58, 58);
            this.btnHelperButton.TabIndex = 0;
            this.btnHelperButton.UseVisualStyleBackColor = true;
            // 
            // tsButtonPanel1
            // 
            this.tsButtonPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tsButtonPanel1.Controls.Add(this.btnImport);
            this.tsButtonPanel1.Controls.Add(this.btnExportExcel);
            this.tsButtonPanel1.IsMouseEnter = false;
            this.tsButtonPanel1.Location = new System.Drawing.Point(570, 2);
            this.tsButtonPanel1.Name = "tsButtonPanel1";
            this.tsButtonPanel1.PanelText = "快速导入基础资料";
            this.tsButtonPanel1.Size = new System.Drawing.Size(221, 81);
            this.tsButtonPanel1.TabIndex = 7;
            // 
            // btnImport
            // 
            this.btnImport.BackColor = System.Drawing.Color.Transparent;
            this.btnImport.ButtomText = "从Excel中导入原材料";
            this.btnImport.ButtonStyle = 0;
            this.btnImport.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnImport.DropDown = false;
            this.btnImport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnImport.Image = ((System.Drawing.Image)(resources.GetObject("btnImport.Image")));
            this.btnImport.ItemCollection = null;
            this.btnImport.Items = null;
            this.btnImport.Location = new System.Drawing.Point(95, 1);
            this.btnImport.MenuItems = null;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(126, 58);
            this.btnImport.TabIndex = 5;
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.BackColor = System.Drawing.Color.Transparent;
            this.btnExportExcel.ButtomText = "生成导入模板";
            this.btnExportExcel.ButtonStyle = 0;
            this.btnExportExcel.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnExportExcel.DropDown = false;
            this.btnExportExcel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnExportExcel.Image")));
            this.btnExportExcel.ItemCollection = null;
            this.btnExportExcel.Items = null;
            this.btnExportExcel.Location = new System.Drawing.Point(4, 3);
            this.btnExportExcel.MenuItems = null;
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(83, 58);
            this.btnExportExcel.TabIndex = 1;
            this.btnExportExcel.UseVisualStyleBackColor = true;
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // pnlBillOperate
            // 
            this.pnlBillOperate.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillOperate.Controls.Add(this.btnSafe);
            this.pnlBillOperate.Controls.Add(this.btnMove);
            this.pnlBillOperate.Controls.Add(this.btnUnForbidNew);
            this.pnlBillOperate.Controls.Add(this.btnForbidNew);
            this.pnlBillOperate.Controls.Add(this.btnDeleteNew);
            this.pnlBillOperate.Controls.Add(this.btnSaveNew);
            this.pnlBillOperate.IsMouseEnter = false;
            this.pnlBillOperate.Location = new System.Drawing.Point(212, 2);
            this.pnlBillOperate.Name = "pnlBillOperate";
            this.pnlBillOperate.PanelText = "订单操作";
            this.pnlBillOperate.Size = new System.Drawing.Size(355, 81);
            this.pnlBillOperate.TabIndex = 2;
            // 
            // btnSafe
            // 
            this.btnSafe.BackColor = System.Drawing.Color.Transparent;
            this.btnSafe.ButtomText = "动态安全库存";
            this.btnSafe.ButtonStyle = 0;
            this.btnSafe.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnSafe.DropDown = false;
            this.btnSafe.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnSafe.Image = ((System.Drawing.Image)(resources.GetObject("btnSafe.Image")));
            this.btnSafe.ItemCollection = null;
            this.btnSafe.Items = null;
            this.btnSafe.Location = new System.Drawing.Point(274, 2);
            this.btnSafe.MenuItems = null;
            this.btnSafe.Name = "btnSafe";
            this.btnSafe.Size = new System.Drawing.Size(83, 58);
            this.btnSafe.TabIndex = 6;
            this.btnSafe.Text = "tsImageButtonNew1";
            this.btnSafe.UseVisualStyleBackColor = true;
            this.btnSafe.Click += new System.EventHandler(this.btnSafe_Click);
            // 
            // btnMove
            // 
            this.btnMove.BackColor = System.Drawing.Color.Transparent;
            this.btnMove.ButtomText = "移动";
            this.btnMove.ButtonStyle = 0;
            this.btnMove.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnMove.DropDown = false;
            this.btnMove.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnMove.Image = ((System.Drawing.Image)(resources.GetObject("btnMove.Image")));
            this.btnMove.ItemCollection = null;
            this.btnMove.Items = null;
            this.btnMove.Location = new System.Drawing.Point(231, 3);
            this.btnMove.MenuItems = null;
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new System.Drawing.Size(48, 58);
            this.btnMove.TabIndex = 5;
            this.btnMove.Text = "tsImageButtonNew1";
            this.btnMove.UseVisualStyleBackColor = true;
            this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
            // 
            // btnUnForbidNew
            // 
            this.btnUnForbidNew.BackColor = System.Drawing.Color.Transparent;
            this.btnUnForbidNew.ButtomText = "取消禁用";
            this.btnUnForbidNew.ButtonStyle = 0;
            this.btnUnForbidNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnUnForbidNew.DropDown = false;
            this.btnUnForbidNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnUnForbidNew.Image = ((System.Drawing.Image)(resources.GetObject("btnUnForbidNew.Image")));
            this.btnUnForbidNew.ItemCollection = null;
            this.btnUnForbidNew.Items = null;
            this.btnUnForbidNew.Location = new System.Drawing.Point(165, 3);
            this.btnUnForbidNew.MenuItems = null;
            this.btnUnForbidNew.Name = "btnUnForbidNew";
            this.btnUnForbidNew.Size = new System.Drawing.Size(58, 58);
            this.btnUnForbidNew.TabIndex = 4;
            this.btnUnForbidNew.Text = "tsImageButtonNew1";
            this.btnUnForbidNew.UseVisualStyleBackColor = true;
            // 
            // btnForbidNew
            // 
            this.btnForbidNew.BackColor = System.Drawing.Color.Transparent;
            this.btnForbidNew.ButtomText = "禁用";
            this.btnForbidNew.ButtonStyle = 0;
            this.btnForbidNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnForbidNew.DropDown = false;
            this.btnForbidNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnForbidNew.Image = ((System.Drawing.Image)(resources.GetObject("btnForbidNew.Image")));
            this.btnForbidNew.ItemCollection = null;
            this.btnForbidNew.Items = null;
            this.btnForbidNew.Location = new System.Drawing.Point(111, 3);
            this.btnForbidNew.MenuItems = null;
            this.btnForbidNew.Name = "btnForbidNew";
            this.btnForbidNew.Size = new System.Drawing.Size(48, 58);
            this.btnForbidNew.TabIndex = 3;
            this.btnForbidNew.Text = "tsImageButtonNew1";
            this.btnForbidNew.UseVisualStyleBackColor = true;
            // 
            // btnDeleteNew
            // 
            this.btnDeleteNew.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteNew.ButtomText = "删除";
            this.btnDeleteNew.ButtonStyle = 0;
            this.btnDeleteNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnDeleteNew.DropDown = false;
            this.btnDeleteNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnDeleteNew.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteNew.Image")));
            this.btnDeleteNew.ItemCollection = null;
            this.btnDeleteNew.Items = null;
            this.btnDeleteNew.Location = new System.Drawing.Point(58, 3);
            this.btnDeleteNew.MenuItems = null;
            this.btnDeleteNew.Name = "btnDeleteNew";
            this.btnDeleteNew.Size = new System.Drawing.Size(48, 58);
            this.btnDeleteNew.TabIndex = 2;
            this.btnDeleteNew.UseVisualStyleBackColor = true;
            // 
            // btnSaveNew
            // 
            this.btnSaveNew.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveNew.ButtomText = "保存";
            this.btnSaveNew.ButtonStyle = 0;
            this.btnSaveNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnSaveNew.DropDown = false;
            this.btnSaveNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnSaveNew.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveNew.Image")));
            this.btnSaveNew.ItemCollection = null;
            this.btnSaveNew.Items = null;
            this.btnSaveNew.Location = new System.Drawing.Point(4, 3);
            this.btnSaveNew.MenuItems = null;
            this.btnSaveNew.Name = "btnSaveNew";
            this.btnSaveNew.Size = new System.Drawing.Size(48, 58);
            this.btnSaveNew.TabIndex = 1;
            this.btnSaveNew.UseVisualStyleBackColor = true;
            // 
            // BDMaterialConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "BDMaterialConfig";
            this.PageTitle = "原材料";
            this.Size = new System.Drawing.Size(1194, 612);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.pnlHelper.ResumeLayout(false);
            this.tsButtonPanel1.ResumeLayout(false);
            this.pnlBillOperate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel pnlButtonNew;
        private ZalveZa.Controls.TSButtonPanel pnlHelper;
        private ZalveZa.Controls.TSImageButtonNew btnHelperButton;
        private System.Windows.Forms.Panel pnlMain;
        private ZalveZa.Controls.TSButtonPanel pnlQuery;
        private ZalveZa.Controls.TSButtonPanel pnlBillOperate;
        private ZalveZa.Controls.TSImageButtonNew btnForbidNew;
        private ZalveZa.Controls.TSImageButtonNew btnUnForbidNew;
        private ZalveZa.Controls.TSImageButtonNew btnSaveNew;
        private ZalveZa.Controls.TSImageButtonNew btnDeleteNew;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private ZalveZa.Controls.TSImageButtonNew btnImport;
        private ZalveZa.Controls.TSImageButtonNew btnMove;
        private ZalveZa.Controls.TSImageButtonNew btnImportImg;
        private ZalveZa.Controls.TSImageButtonNew btnSafe;
        private ZalveZa.Controls.TSImageButtonNew btnExportExcel;
        private ZalveZa.Controls.TSImageButtonNew btnFieldShow;
        private ZalveZa.Controls.TSImageButtonNew btnBillTaxis;
        private ZalveZa.Controls.TSDoubleLineShape lineShape1;
        private ZalveZa.Controls.TSImageButtonNew btnFilterNew;
        private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;
        private ZalveZa.Controls.TSImageButtonNew btnProduction;
        private ZalveZa.Controls.TSImageButtonNew btnOutputExcel;
        private ZalveZa.Controls.TSButtonPanel tsButtonPanel1;
        private ZalveZa.Controls.TSImageButtonNew tsImagebtnWidnPressure;

    }
}
