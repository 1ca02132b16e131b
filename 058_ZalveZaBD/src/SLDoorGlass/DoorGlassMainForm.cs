/*
 * Edits the settings of a series chosen in a tree, shows its materials, and saves and recalculates
 * them. OnLoad builds the material query first, then fills the tree, then subscribes to selection
 * changes. Each selection stores the chosen row in m_CurrSeriesRow and fills the series panel,
 * material grid, option controls, header parameters and formula view. btnSave_Click saves each
 * part in turn, runs a calculation procedure keyed by the row's BOMDoorHeaderID and refreshes the
 * formula view. Most dialog buttons read their IDs from m_CurrSeriesRow, so they need a prior
 * selection.
 */
using System;
using System.Windows.Forms;
using System.Data;

using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.BD.Presentation;
using ZalveZa.BD.Adapter;


namespace ZalveZa.BD.SLDoorGlass
{
    public partial class DoorGlassMainForm : ZalveZa.UIBase.UIPageBase
    {

        /// <summary>
        /// Sets the page title from the "_PageTitle" entry of pageParm; a missing key gives an
        /// empty title instead of a KeyNotFoundException.
        /// </summary>
        public DoorGlassMainForm(ZalveZa.BaseType.StringDict pageParm)
        {
            InitializeComponent();
            this.BackColor = System.Drawing.Color.White;

            if (pageParm.ContainsKey("_PageTitle"))
            {
                this.PageTitle = pageParm["_PageTitle"];
            }
            else
            {
                this.PageTitle = "";
            }
        }

        #region 控件初始化

        /// <summary>
        /// Null until the first tree selection, then the DataRow of the chosen series. The dialog
        /// buttons and SaveSeriesParam read IDs from it, and SaveSeriesParam writes the edited
        /// values back into it.
        /// </summary>
        private DataRow m_CurrSeriesRow;  //当前选择的行

        #region 初始化窗口
        /// <summary>
        /// Owns contextMenuStrip1, which is created with it below, so Dispose releases the menu
        /// through this container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private TSFactorySeries_tv tsFactorySeries_tv1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Splitter splitter3;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Splitter splitter4;
        private System.Windows.Forms.Splitter splitter5;
        private ZalveZa.BD.SLDoorGlass.SLFactory.SLFactoryCollection slFactoryCollection1;
        private System.Windows.Forms.ComboBox cbFixYT;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbFanYT;
        private System.Windows.Forms.CheckBox cbIsContainShaShan;
        private System.Windows.Forms.CheckBox cFixedConvert;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnSave;
        private ZalveZa.BD.SLDoorGlass.SLParam.TSHeaderParam tsHeaderParam1;
        private System.Windows.Forms.TabControl tcRelevance;
        private System.Windows.Forms.TabPage tpMaterial;
        private ZalveZa.Controls.TSDataGridViewExt grdMaterial;
        private System.Windows.Forms.TabPage tpSNFormula;
        private ZalveZa.BD.Controls.TSSNFormula tssnFormula1;
        private System.Windows.Forms.Panel pnlSNFormulaCtrl;
        private System.Windows.Forms.Label lblDescript;
        private System.Windows.Forms.CheckBox cbIsContainShaShanFrame;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbPushMeterial;
        private System.Windows.Forms.Button btnWoodSetting;
        private System.Windows.Forms.Button btnTLCSetting;
        private System.Windows.Forms.Button btnCollectionRelationFormula;
        private System.Windows.Forms.Button btnStructSeries;
        private System.Windows.Forms.Button btnSeriesUnit;
        private System.Windows.Forms.CheckBox cActivityConvert;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiMSAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmiMSDelete;
        private System.Windows.Forms.ToolStripMenuItem tsmiMSEdit;
        private System.Windows.Forms.Button btnFengBan;
        private System.Windows.Forms.Button btnConUnionSetting;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtGlassLayerDiffQty;
        private System.Windows.Forms.CheckBox cbLockShowType;
        #endregion

        /// <summary>
        /// Builds the layout. WinForms docks the last-added child first, so groupBox1 takes the
        /// left edge, splitter1 sits beside it, panel4 takes the top strip and panel1 fills the
        /// rest. Changing the order of the Controls.Add calls changes the layout. Inside panel3,
        /// tsHeaderParam1 docks left, then groupBox5, and tcRelevance fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tsFactorySeries_tv1 = new ZalveZa.BD.SLDoorGlass.TSFactorySeries_tv();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.slFactoryCollection1 = new ZalveZa.BD.SLDoorGlass.SLFactory.SLFactoryCollection();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tcRelevance = new System.Windows.Forms.TabControl();
            this.tpMaterial = new System.Windows.Forms.TabPage();
            this.grdMaterial = new ZalveZa.Controls.TSDataGridViewExt();
            this.tpSNFormula = new System.Windows.Forms.TabPage();
            this.tssnFormula1 = new ZalveZa.BD.Controls.TSSNFormula();
            this.pnlSNFormulaCtrl = new System.Windows.Forms.Panel();
            this.lblDescript = new System.Windows.Forms.Label();
            this.splitter5 = new System.Windows.Forms.Splitter();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtGlassLayerDiffQty = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnWoodSetting = new System.Windows.Forms.Button();
            this.btnTLCSetting = new System.Windows.Forms.Button();
            this.btnFengBan = new System.Windows.Forms.Button();
            this.cbPushMeterial = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbIsContainShaShanFrame = new System.Windows.Forms.CheckBox();
            this.cbIsContainShaShan = new System.Windows.Forms.CheckBox();
            this.cActivityConvert = new System.Windows.Forms.CheckBox();
            this.cFixedConvert = new System.Windows.Forms.CheckBox();
            this.cbFanYT = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbFixYT = new System.Windows.Forms.ComboBox();
            this.splitter4 = new System.Windows.Forms.Splitter();
            this.tsHeaderParam1 = new ZalveZa.BD.SLDoorGlass.SLParam.TSHeaderParam();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnConUnionSetting = new System.Windows.Forms.Button();
            this.btnCollectionRelationFormula = new System.Windows.Forms.Button();
            this.btnStructSeries = new System.Windows.Forms.Button();
            this.btnSeriesUnit = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiMSAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMSEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMSDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cbLockShowType = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tcRelevance.SuspendLayout();
            this.tpMaterial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMaterial)).BeginInit();
            this.tpSNFormula.SuspendLayout();
            this.pnlSNFormulaCtrl.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tsFactorySeries_tv1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(227, 558);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // tsFactorySeries_tv1
            // 
            this.tsFactorySeries_tv1.CheckBoxes = false;
            this.tsFactorySeries_tv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsFactorySeries_tv1.Location = new System.Drawing.Point(3, 17);
            this.tsFactorySeries_tv1.Name = "tsFactorySeries_tv1";
            this.tsFactorySeries_tv1.Size = new System.Drawing.Size(221, 538);
            this.tsFactorySeries_tv1.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(227, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 558);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.splitter3);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(230, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(788, 518);
            this.panel1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.splitter2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(788, 258);
            this.panel2.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.slFactoryCollection1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(785, 258);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "";
            // 
            // slFactoryCollection1
            // 
            this.slFactoryCollection1.AutoScroll = true;
            this.slFactoryCollection1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slFactoryCollection1.Location = new System.Drawing.Point(3, 17);
            this.slFactoryCollection1.Name = "slFactoryCollection1";
            this.slFactoryCollection1.Size = new System.Drawing.Size(779, 238);
            this.slFactoryCollection1.TabIndex = 0;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter2.Location = new System.Drawing.Point(785, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 258);
            this.splitter2.TabIndex = 3;
            this.splitter2.TabStop = false;
            // 
            // splitter3
            // 
            this.splitter3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter3.Location = new System.Drawing.Point(0, 258);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(788, 3);
            this.splitter3.TabIndex = 2;
            this.splitter3.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tcRelevance);
            this.panel3.Controls.Add(this.splitter5);
            this.panel3.Controls.Add(this.groupBox5);
            this.panel3.Controls.Add(this.splitter4);
            this.panel3.Controls.Add(this.tsHeaderParam1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 261);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(788, 257);
            this.panel3.TabIndex = 3;
            // 
            // tcRelevance
            // 
            this.tcRelevance.AllowDrop = true;
            this.tcRelevance.Controls.Add(this.tpMaterial);
            this.tcRelevance.Controls.Add(this.tpSNFormula);
            this.tcRelevance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcRelevance.Location = new System.Drawing.Point(581, 0);
            this.tcRelevance.Name = "tcRelevance";
            this.tcRelevance.SelectedIndex = 0;
            this.tcRelevance.Size = new System.Drawing.Size(207, 257);
            this.tcRelevance.TabIndex = 5;
            // 
            // tpMaterial
            // 
            this.tpMaterial.Controls.Add(this.grdMaterial);
            this.tpMaterial.Location = new System.Drawing.Point(4, 22);
            this.tpMaterial.Name = "tpMaterial";
            this.tpMaterial.Padding = new System.Windows.Forms.Padding(3);
            this.tpMaterial.Size = new System.Drawing.Size(199, 231);
            this.tpMaterial.TabIndex = 0;
            this.tpMaterial.Text = "材料信息";
            this.tpMaterial.UseVisualStyleBackColor = true;
            // 
            // grdMaterial
            // 
            this.grdMaterial.AllowUserToDeleteRows = false;
            this.grdMaterial.AllowUserToOrderColumns = true;
            this.grdMaterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMaterial.IncludeNCodeForbidden = false;
            this.grdMaterial.Location = new System.Drawing.Point(3, 3);
            this.grdMaterial.Name = "grdMaterial";
            this.grdMaterial.ReadOnly = true;
            this.grdMaterial.RowTemplate.Height = 23;
            this.grdMaterial.Size = new System.Drawing.Size(193, 225);
            this.grdMaterial.TabIndex = 4;
            // 
            // tpSNFormula
            // 
            this.tpSNFormula.Controls.Add(this.tssnFormula1);
            this.tpSNFormula.Controls.Add(this.pnlSNFormulaCtrl);
            this.tpSNFormula.Location = new System.Drawing.Point(4, 22);
            this.tpSNFormula.Name = "tpSNFormula";
            this.tpSNFormula.Padding = new System.Windows.Forms.Padding(3);
            this.tpSNFormula.Size = new System.Drawing.Size(199, 231);
            this.tpSNFormula.TabIndex = 1;
            this.tpSNFormula.Text = "拉框式算法";
            this.tpSNFormula.UseVisualStyleBackColor = true;
            // 
            // tssnFormula1
            // 
            this.tssnFormula1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tssnFormula1.Location = new System.Drawing.Point(3, 22);
            this.tssnFormula1.Name = "tssnFormula1";
            this.tssnFormula1.Size = new System.Drawing.Size(193, 206);
            this.tssnFormula1.TabIndex = 0;
            // 
            // pnlSNFormulaCtrl
            // 
            this.pnlSNFormulaCtrl.Controls.Add(this.lblDescript);
            this.pnlSNFormulaCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSNFormulaCtrl.Location = new System.Drawing.Point(3, 3);
            this.pnlSNFormulaCtrl.Name = "pnlSNFormulaCtrl";
            this.pnlSNFormulaCtrl.Size = new System.Drawing.Size(193, 19);
            this.pnlSNFormulaCtrl.TabIndex = 1;
            // 
            // lblDescript
            // 
            this.lblDescript.AutoSize = true;
            this.lblDescript.Location = new System.Drawing.Point(5, 4);
            this.lblDescript.Name = "lblDescript";
            this.lblDescript.Size = new System.Drawing.Size(455, 12);
            this.lblDescript.TabIndex = 0;
            this.lblDescript.Text = "";
            // 
            // splitter5
            // 
            this.splitter5.Location = new System.Drawing.Point(578, 0);
            this.splitter5.Name = "splitter5";
            this.splitter5.Size = new System.Drawing.Size(3, 257);
            this.splitter5.TabIndex = 3;
            this.splitter5.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cbLockShowType);
            this.groupBox5.Controls.Add(this.txtGlassLayerDiffQty);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.btnWoodSetting);
            this.groupBox5.Controls.Add(this.btnTLCSetting);
            this.groupBox5.Controls.Add(this.btnFengBan);
            this.groupBox5.Controls.Add(this.cbPushMeterial);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.groupBox3);
            this.groupBox5.Controls.Add(this.cActivityConvert);
            this.groupBox5.Controls.Add(this.cFixedConvert);
            this.groupBox5.Controls.Add(this.cbFanYT);
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.cbFixYT);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox5.Location = new System.Drawing.Point(273, 0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(305, 257);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "";
            // 
            // txtGlassLayerDiffQty
            // 
            this.txtGlassLayerDiffQty.Location = new System.Drawing.Point(114, 108);
            this.txtGlassLayerDiffQty.Name = "txtGlassLayerDiffQty";
            this.txtGlassLayerDiffQty.Size = new System.Drawing.Size(141, 21);
            this.txtGlassLayerDiffQty.TabIndex = 13;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 111);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 12);
            this.label4.TabIndex = 12;
            this.label4.Text = "2倍铝壁厚与玻璃之差";
            // 
            // btnWoodSetting
            // 
            this.btnWoodSetting.Location = new System.Drawing.Point(168, 219);
            this.btnWoodSetting.Name = "btnWoodSetting";
            this.btnWoodSetting.Size = new System.Drawing.Size(75, 23);
            this.btnWoodSetting.TabIndex = 11;
            this.btnWoodSetting.Text = "木盖参数";
            this.btnWoodSetting.UseVisualStyleBackColor = true;
            this.btnWoodSetting.Click += new System.EventHandler(this.btnWoodSetting_Click);
            // 
            // btnTLCSetting
            // 
            this.btnTLCSetting.Location = new System.Drawing.Point(87, 219);
            this.btnTLCSetting.Name = "btnTLCSetting";
            this.btnTLCSetting.Size = new System.Drawing.Size(75, 23);
            this.btnTLCSetting.TabIndex = 10;
            this.btnTLCSetting.Text = "拉网算法";
            this.btnTLCSetting.UseVisualStyleBackColor = true;
            this.btnTLCSetting.Click += new System.EventHandler(this.btnTLCSetting_Click);
            // 
            // btnFengBan
            // 
            this.btnFengBan.Location = new System.Drawing.Point(6, 219);
            this.btnFengBan.Name = "btnFengBan";
            this.btnFengBan.Size = new System.Drawing.Size(75, 23);
            this.btnFengBan.TabIndex = 9;
            this.btnFengBan.Text = "";
            this.btnFengBan.UseVisualStyleBackColor = true;
            this.btnFengBan.Click += new System.EventHandler(this.btnFengBan_Click);
            // 
            // cbPushMeterial
            // 
            this.cbPushMeterial.FormattingEnabled = true;
            this.cbPushMeterial.Items.AddRange(new object[] {
            "无",
            "45°切法",
            "90°竖包横",
            "90°横包竖"});
            this.cbPushMeterial.Location = new System.Drawing.Point(78, 82);
            this.cbPushMeterial.Name = "cbPushMeterial";
            this.cbPushMeterial.Size = new System.Drawing.Size(177, 20);
            this.cbPushMeterial.TabIndex = 8;
            this.cbPushMeterial.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "有杆推拉属性";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbIsContainShaShanFrame);
            this.groupBox3.Controls.Add(this.cbIsContainShaShan);
            this.groupBox3.Location = new System.Drawing.Point(6, 154);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(293, 37);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            // 
            // cbIsContainShaShanFrame
            // 
            this.cbIsContainShaShanFrame.AutoSize = true;
            this.cbIsContainShaShanFrame.Location = new System.Drawing.Point(137, 14);
            this.cbIsContainShaShanFrame.Name = "cbIsContainShaShanFrame";
            this.cbIsContainShaShanFrame.Size = new System.Drawing.Size(150, 16);
            this.cbIsContainShaShanFrame.TabIndex = 9;
            this.cbIsContainShaShanFrame.Text = "含纱窗框铝合计";
            this.cbIsContainShaShanFrame.UseVisualStyleBackColor = true;
            // 
            // cbIsContainShaShan
            // 
            this.cbIsContainShaShan.AutoSize = true;
            this.cbIsContainShaShan.Location = new System.Drawing.Point(3, 15);
            this.cbIsContainShaShan.Name = "cbIsContainShaShan";
            this.cbIsContainShaShan.Size = new System.Drawing.Size(114, 16);
            this.cbIsContainShaShan.TabIndex = 8;
            this.cbIsContainShaShan.Text = "含内开纱窗";
            this.cbIsContainShaShan.UseVisualStyleBackColor = true;
            // 
            // cActivityConvert
            // 
            this.cActivityConvert.AutoSize = true;
            this.cActivityConvert.Location = new System.Drawing.Point(135, 135);
            this.cActivityConvert.Name = "cActivityConvert";
            this.cActivityConvert.Size = new System.Drawing.Size(120, 16);
            this.cActivityConvert.TabIndex = 6;
            this.cActivityConvert.Text = "活动区转换线装饰";
            this.cActivityConvert.UseVisualStyleBackColor = true;
            // 
            // cFixedConvert
            // 
            this.cFixedConvert.AutoSize = true;
            this.cFixedConvert.Location = new System.Drawing.Point(9, 135);
            this.cFixedConvert.Name = "cFixedConvert";
            this.cFixedConvert.Size = new System.Drawing.Size(120, 16);
            this.cFixedConvert.TabIndex = 5;
            this.cFixedConvert.Text = "固定区转换线装饰";
            this.cFixedConvert.UseVisualStyleBackColor = true;
            // 
            // cbFanYT
            // 
            this.cbFanYT.FormattingEnabled = true;
            this.cbFanYT.Items.AddRange(new object[] {
            "无",
            "45°切法",
            "90°竖包横",
            "90°横包竖"});
            this.cbFanYT.Location = new System.Drawing.Point(78, 54);
            this.cbFanYT.Name = "cbFanYT";
            this.cbFanYT.Size = new System.Drawing.Size(177, 20);
            this.cbFanYT.TabIndex = 3;
            this.cbFanYT.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "风幕沿条";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "定幕沿条";
            // 
            // cbFixYT
            // 
            this.cbFixYT.FormattingEnabled = true;
            this.cbFixYT.Items.AddRange(new object[] {
            "无",
            "45°切法",
            "90°竖包横",
            "90°横包竖"});
            this.cbFixYT.Location = new System.Drawing.Point(78, 24);
            this.cbFixYT.Name = "cbFixYT";
            this.cbFixYT.Size = new System.Drawing.Size(177, 20);
            this.cbFixYT.TabIndex = 0;
            this.cbFixYT.Text = "";
            // 
            // splitter4
            // 
            this.splitter4.Location = new System.Drawing.Point(270, 0);
            this.splitter4.Name = "splitter4";
            this.splitter4.Size = new System.Drawing.Size(3, 257);
            this.splitter4.TabIndex = 1;
            this.splitter4.TabStop = false;
            // 
            // tsHeaderParam1
            // 
            this.tsHeaderParam1.Dock = System.Windows.Forms.DockStyle.Left;
            this.tsHeaderParam1.Location = new System.Drawing.Point(0, 0);
            this.tsHeaderParam1.Name = "tsHeaderParam1";
            this.tsHeaderParam1.Size = new System.Drawing.Size(270, 257);
            this.tsHeaderParam1.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnConUnionSetting);
            this.panel4.Controls.Add(this.btnCollectionRelationFormula);
            this.panel4.Controls.Add(this.btnStructSeries);
            this.panel4.Controls.Add(this.btnSeriesUnit);
            this.panel4.Controls.Add(this.btnSave);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(230, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(788, 40);
            this.panel4.TabIndex = 3;
            // 
            // btnConUnionSetting
            // 
            this.btnConUnionSetting.Location = new System.Drawing.Point(491, 11);
            this.btnConUnionSetting.Name = "btnConUnionSetting";
            this.btnConUnionSetting.Size = new System.Drawing.Size(111, 23);
            this.btnConUnionSetting.TabIndex = 4;
            this.btnConUnionSetting.Text = "副框合计算法";
            this.btnConUnionSetting.UseVisualStyleBackColor = true;
            this.btnConUnionSetting.Click += new System.EventHandler(this.btnConUnionSetting_Click);
            // 
            // btnCollectionRelationFormula
            // 
            this.btnCollectionRelationFormula.Location = new System.Drawing.Point(382, 11);
            this.btnCollectionRelationFormula.Name = "btnCollectionRelationFormula";
            this.btnCollectionRelationFormula.Size = new System.Drawing.Size(93, 23);
            this.btnCollectionRelationFormula.TabIndex = 3;
            this.btnCollectionRelationFormula.Text = "组合引用公式";
            this.btnCollectionRelationFormula.UseVisualStyleBackColor = true;
            this.btnCollectionRelationFormula.Click += new System.EventHandler(this.btnCollectionRelationFormula_Click);
            // 
            // btnStructSeries
            // 
            this.btnStructSeries.Location = new System.Drawing.Point(280, 11);
            this.btnStructSeries.Name = "btnStructSeries";
            this.btnStructSeries.Size = new System.Drawing.Size(93, 23);
            this.btnStructSeries.TabIndex = 2;
            this.btnStructSeries.Text = "系统系列关系";
            this.btnStructSeries.UseVisualStyleBackColor = true;
            this.btnStructSeries.Click += new System.EventHandler(this.btnStructSeries_Click);
            // 
            // btnSeriesUnit
            // 
            this.btnSeriesUnit.Location = new System.Drawing.Point(177, 11);
            this.btnSeriesUnit.Name = "btnSeriesUnit";
            this.btnSeriesUnit.Size = new System.Drawing.Size(94, 23);
            this.btnSeriesUnit.TabIndex = 1;
            this.btnSeriesUnit.Text = "系列极限单支";
            this.btnSeriesUnit.UseVisualStyleBackColor = true;
            this.btnSeriesUnit.Click += new System.EventHandler(this.btnSeriesUnit_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(15, 11);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(153, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "保存并计算";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiMSAdd,
            this.tsmiMSEdit,
            this.tsmiMSDelete});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(143, 70);
            // 
            // tsmiMSAdd
            // 
            this.tsmiMSAdd.Name = "btnMSAdd";
            this.tsmiMSAdd.Size = new System.Drawing.Size(142, 22);
            this.tsmiMSAdd.Text = "添加材料";
            // 
            // tsmiMSEdit
            // 
            this.tsmiMSEdit.Name = "btnMSEdit";
            this.tsmiMSEdit.Size = new System.Drawing.Size(142, 22);
            this.tsmiMSEdit.Text = "修改材料";
            // 
            // tsmiMSDelete
            // 
            this.tsmiMSDelete.Name = "btnMSDelete";
            this.tsmiMSDelete.Size = new System.Drawing.Size(142, 22);
            this.tsmiMSDelete.Text = "删除材料";
            // 
            // cbLockShowType
            // 
            this.cbLockShowType.AutoSize = true;
            this.cbLockShowType.Location = new System.Drawing.Point(9, 197);
            this.cbLockShowType.Name = "cbLockShowType";
            this.cbLockShowType.Size = new System.Drawing.Size(96, 16);
            this.cbLockShowType.TabIndex = 14;
            this.cbLockShowType.Text = "锁骨下槽作图";
            this.cbLockShowType.UseVisualStyleBackColor = true;
            // 
            // DoorGlassMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.groupBox1);
            this.Name = "DoorGlassMainForm";
            this.Size = new System.Drawing.Size(1018, 558);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tcRelevance.ResumeLayout(false);
            this.tpMaterial.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMaterial)).EndInit();
            this.tpSNFormula.ResumeLayout(false);
            this.pnlSNFormulaCtrl.ResumeLayout(false);
            this.pnlSNFormulaCtrl.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region 窗体初始化

        /// <summary>
        /// Raises the page-ready event only after the base class has prepared the page.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }

        /// <summary>
        /// The material query must exist before any selection, because the selection handler sets
        /// its parameters. The handler is attached only after TSBuildTreeView, so selection events
        /// raised while the tree is built do not reach it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            GetMaterialByFactorySeries();
            tsFactorySeries_tv1.TSBuildTreeView();
            tsFactorySeries_tv1.TSSelectedFactorySeriesChanged += new ZalveZa.BD.SLDoorGlass.Args.TSSelectedFactorySeriesHandler(DoorGlassMainForm_TSSelectedFactorySeriesChanged);

        }

        #region 树状图选择节点时更改对应信息

        /// <summary>
        /// 描述：选择型材系列时，加载型材系列信息、材料信息、铝设置参数、门窗参数和组合引用公式。
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        void DoorGlassMainForm_TSSelectedFactorySeriesChanged(object e, Args.TSSelectedFactorySeriesArgs o)
        {
            // Any failure, such as a DBNull in a column read with Convert, goes to DealWithError.
            // Controls already filled before the failure keep their new values.
            try
            {
                // 型材系列信息
                slFactoryCollection1.BindSLFactory(o.FactorySeriesID);

                // 材料信息
                mMaterialQuery.PageParms["FactorySeriesID"] = o.FactorySeriesID.ToString();
                // Reruns the query with the new FactorySeriesID. It also passes that ID to
                // mMaterialManager, which html_UIOpenResult must already have created.
                mMaterialQuery.PerformQuery4Refresh();
                mMaterialManager.lFactorySeriesID = o.FactorySeriesID;

                //铝设置参数
                m_CurrSeriesRow = o.DRSelected;
                // Convert.ToInt16 throws on DBNull, so these columns must be filled. Each value
                // becomes a SelectedIndex below: each combo has four items, so only 0 to 3 (or -1
                // to clear) are accepted.
                short iFixedYTType = Convert.ToInt16(m_CurrSeriesRow["FixedYTType"]);
                short iFanYTType = Convert.ToInt16(m_CurrSeriesRow["FanYTType"]);
                short iPushMeterialType = Convert.ToInt16(m_CurrSeriesRow["PushMeterialType"]);
                bool bIsFixedConvert = Convert.ToBoolean(m_CurrSeriesRow["IsFixedConvert"]);
                bool bIsActivityConvert = Convert.ToBoolean(m_CurrSeriesRow["IsActivityConvert"]);
                bool bIsContainShaShan = Convert.ToBoolean(m_CurrSeriesRow["IsContainShaShan"]);

                // TryParse tolerates DBNull: its ToString() is "", the parse fails and the value
                // stays 0. For example, a NULL GlassLayerDiffQty shows as "0".
                int iGlassLayerDiffQty = 0;
                int.TryParse(m_CurrSeriesRow["GlassLayerDiffQty"].ToString(), out iGlassLayerDiffQty);

                int iLockShowType = 0;
                int.TryParse(m_CurrSeriesRow["LockShowType"].ToString(), out iLockShowType);

                cbFixYT.SelectedIndex = iFixedYTType;
                cbFanYT.SelectedIndex = iFanYTType;
                cbPushMeterial.SelectedIndex = iPushMeterialType;
                cFixedConvert.Checked = bIsFixedConvert;
                cActivityConvert.Checked = bIsActivityConvert;
                cbIsContainShaShan.Checked = bIsContainShaShan;
                this.txtGlassLayerDiffQty.Text = iGlassLayerDiffQty.ToString();
                // Any nonzero stored value checks the box. SaveSeriesParam writes back only 1 or
                // 0, so a stored 2 becomes 1 after saving.
                cbLockShowType.Checked = iLockShowType == 0 ? false : true;

                // IsContainShaShanFrame comes from a separate view query, not from the selected
                // row. Only the first returned row is used. When the query returns no rows, the
                // checkbox keeps the previous series' state.
                DataView dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1102100, "FactorySeriesID=" + o.FactorySeriesID);
                if (dv.Count > 0)
                {
                    DataRowView dr = (DataRowView)dv[0];
                    cbIsContainShaShanFrame.Checked = Convert.ToBoolean(dr["IsContainShaShanFrame"]);
                }

                #region 门窗参数赋值
                // Both the header parameters and the formula view are keyed by BOMDoorHeaderID. A
                // DBNull there throws and stops the formula load.
                tsHeaderParam1.BOMDoorHeaderID = Convert.ToInt64(m_CurrSeriesRow["BOMDoorHeaderID"]);
                #endregion

                //组合引用公式
                tssnFormula1.InitSNFormulaQuery_Load(Convert.ToInt64(m_CurrSeriesRow["BOMDoorHeaderID"]));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region  创建材料查询
        /// <summary>
        /// 描述：创建材料查询并按配置打开。
        /// </summary>
        private void GetMaterialByFactorySeries()
        {
            // The _BizObjID entry selects what the material query opens. The form's Controls
            // collection is passed in with it.
            StringDict pageParm = new StringDict();
            pageParm.Add("_BizObjID", "11039");
            mMaterialQuery = new MaterialManager_Query(pageParm, this.Controls);

            // The result handler is attached before OpenByConfig, so it is in place when the open
            // reports its result.
            mMaterialQuery.UIOpenResult += new UIOpenResultEventHandler(html_UIOpenResult);
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                // The developer configuration menu is attached to the material grid only when the
                // application settings allow it.
                mMaterialQuery.CreateDevConfigMenu(new Control[] { this.grdMaterial });
            }

            mMaterialQuery.OpenByConfig();
        }

        #endregion
        #endregion

        #region 描述： 查询材料信息

        /// <summary>
        /// Runs when the material query opens. It creates the result adapter bound to grdMaterial
        /// and returns it through e.ResultAdapter. This is the only place shown that assigns
        /// mMaterialManager.
        /// </summary>
        void html_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                mMaterialManager = new MaterialManager_Result(grdMaterial);
                e.ResultAdapter = mMaterialManager;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 按钮响应事件

        #region 拉网算法

        /// <summary>
        /// 描述：弹出拉网算法窗口。
        /// </summary>
        private void btnTLCSetting_Click(object sender, EventArgs e)
        {
            try
            {
                // Needs both a selected row and a non-null FactorySeriesID, because the dialog is
                // built from that ID. Otherwise the user is asked to select a series.
                if (m_CurrSeriesRow != null && m_CurrSeriesRow["FactorySeriesID"] != System.DBNull.Value)
                {
                    RequestPage.ShowDialogPage(new frmTLCSetting(Convert.ToInt64(m_CurrSeriesRow["FactorySeriesID"])));
                }
                else
                {
                    WinFunction.ShowNormalMessage("请选择型材系列！");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 封板参数

        /// <summary>
        /// 描述：弹出封板参数窗口。
        /// </summary>
        private void btnFengBan_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the same guard as btnTLCSetting_Click and passes FactorySeriesID to the FB
                // settings dialog.
                if (m_CurrSeriesRow != null && m_CurrSeriesRow["FactorySeriesID"] != System.DBNull.Value)
                {
                    RequestPage.ShowDialogPage(new frmFBSetting(Convert.ToInt64(m_CurrSeriesRow["FactorySeriesID"])));
                }
                else
                {
                    WinFunction.ShowNormalMessage("请选择型材系列！");
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 木盖参数

        /// <summary>
        /// 描述：弹出木盖参数窗口。
        /// </summary>
        private void btnWoodSetting_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the same guard and passes FactorySeriesID to the wood settings dialog.
                if (m_CurrSeriesRow != null && m_CurrSeriesRow["FactorySeriesID"] != System.DBNull.Value)
                {
                    RequestPage.ShowDialogPage(new frmWoodSetting(Convert.ToInt64(m_CurrSeriesRow["FactorySeriesID"])));
                }
                else
                {
                    WinFunction.ShowNormalMessage("请选择型材系列！");
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 系列极限单支


        /// <summary>
        /// Unlike the three settings buttons, this does nothing at all, with no message, when no
        /// series is selected.
        /// </summary>
        private void btnSeriesUnit_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_CurrSeriesRow != null)
                {
                    // A NULL DoorStructSeriesID or FactorySeriesID is passed as 0 rather than
                    // rejected. In the second line the boxed int 0 converts to 0L.
                    long lSeriesUnitID=m_CurrSeriesRow["DoorStructSeriesID"] == System.DBNull.Value ? 0 : Convert.ToInt64(m_CurrSeriesRow["DoorStructSeriesID"]);
                    long lFactorySeriesID = Convert.ToInt64(m_CurrSeriesRow["FactorySeriesID"] == System.DBNull.Value ? 0 : m_CurrSeriesRow["FactorySeriesID"]);
                    RequestPage.ShowDialogPage(new ZalveZa.SLDBAction.Controls.SLSeriesUnit.frmSLSeriesUnit(lSeriesUnitID, lFactorySeriesID));

                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        #endregion

        #region 系统系列关系

        /// <summary>
        /// 描述：弹出系统系列关系设置窗口。
        /// </summary>
        private void btnStructSeries_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_CurrSeriesRow != null)
                {
                    // The same null-to-0 mapping as in btnSeriesUnit_Click.
                    long lSeriesUnitID = m_CurrSeriesRow["DoorStructSeriesID"] == System.DBNull.Value ? 0 : Convert.ToInt64(m_CurrSeriesRow["DoorStructSeriesID"]);
                    long lFactorySeriesID = Convert.ToInt64(m_CurrSeriesRow["FactorySeriesID"] == System.DBNull.Value ? 0 : m_CurrSeriesRow["FactorySeriesID"]);

                    // The page is requested by an array: a leading identifier followed by
                    // name/value pairs carrying both IDs as strings.
                    ZalveZa.IUI.IPageApp page = RequestPage.GetPageByURLParams(new string[] { "44012", "DoorStructSeriesID", lSeriesUnitID.ToString()
                        , "FactorySeriesID", lFactorySeriesID.ToString() });
                    RequestPage.ShowDialogPage(page);
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }



        }

        #endregion

        #region 组合引用公式
        private void btnCollectionRelationFormula_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_CurrSeriesRow != null)
                {
                    // The same null-to-0 mapping as in btnSeriesUnit_Click.
                    long lSeriesUnitID = m_CurrSeriesRow["DoorStructSeriesID"] == System.DBNull.Value ? 0 : Convert.ToInt64(m_CurrSeriesRow["DoorStructSeriesID"]);
                    long lFactorySeriesID = Convert.ToInt64(m_CurrSeriesRow["FactorySeriesID"] == System.DBNull.Value ? 0 : m_CurrSeriesRow["FactorySeriesID"]);

                    // The same array layout, with an extra _BizObjID pair placed before the two ID
                    // pairs.
                    ZalveZa.IUI.IPageApp page = RequestPage.GetPageByURLParams(new string[] { "44013", "_BizObjID", "11909", "FactorySeriesID", lFactorySeriesID.ToString()
                        , "DoorStructSeriesID", lSeriesUnitID.ToString() });
                    RequestPage.ShowDialogPage(page);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 副框合计算法

        /// <summary>
        /// 描述：弹出副框合并方式信息窗口。
        /// </summary>
        private void btnConUnionSetting_Click(object sender, EventArgs e)
        {
            try
            {
                // This button does not depend on the selected series. The dialog gets only a
                // _BizObjID parameter.
                StringDict pageParm = new StringDict();
                pageParm.Add ("_BizObjID","11905");
                RequestPage.ShowDialogPage(new frmConUnionSetting(pageParm));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        #endregion

        #region 析构
        /// <summary>
        /// Disposes the component container, and with it the context menu, only on explicit
        /// disposal, then lets the base class release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 添加材料
        private void btnAdd_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region 保存

        /// <summary>
        /// 描述：点击该按钮保存型材系列、铝设置参数、门窗参数和组合引用公式，并计算铝算法材料关系。
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The steps run in order. An exception at any step skips all later ones, including the
            // calculation and the success message, but earlier saves are not undone.
            try
            {
                #region 保存铝算法材料信息
                slFactoryCollection1.PerformSave();
                #endregion

                #region 铝设置参数
                // Returns without saving when no series has been selected.
                SaveSeriesParam();
                #endregion

                #region 门窗参数和组合关系引用公式
                tsHeaderParam1.PerformSaveAllParmInfo();

                // Runs the named action on the material query between saving the header parameters
                // and submitting the formulas.
                mMaterialQuery.PerformAction("计算准备");

                tssnFormula1.SubmitSNFormula();
                #endregion

                #region 计算铝算法材料关系
                // Builds a one-row table as input to the calculation procedure. Only
                // BOMDoorHeaderID is filled; SessionID and LoginName stay DBNull.
                DataTable dt = new DataTable();
                dt.Columns.Add("BOMDoorHeaderID", typeof(long));     //BOMDoorHeaderID
                dt.Columns.Add("SessionID", typeof(long));   //sessionid
                dt.Columns.Add("LoginName", typeof(string));  //登录名

                DataRow dr = dt.NewRow();
                dr["BOMDoorHeaderID"] = Convert.ToInt64(m_CurrSeriesRow["BOMDoorHeaderID"]);
                dt.Rows.Add(dr);
                // AcceptChanges marks the row as Unchanged before it is handed to ExecuteSP.
                dt.AcceptChanges();

                DataView outView = null;
                DataSet outDataSet = null;
                // The output view and data set are passed by ref but not read afterwards.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001600, dt, ref outView, ref outDataSet);
                #endregion

                // Requeries the formula view so it shows the results of the calculation that just
                // ran.
                tssnFormula1.QuerySNFormula();

                WinFunction.ShowNormalMessage("保存并计算成功");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 描述：保存当前型材系列的铝设置参数。
        /// </summary>
        private void SaveSeriesParam()
        {
            if (m_CurrSeriesRow == null)
            {
                return;
            }

            // Builds a one-row table whose columns name the series settings, as input to procedure
            // 1102101.
            DataTable dt = new DataTable();

            #region 设置铝设置参数dt的列

            dt.Columns.Add("FactorySeriesID", typeof(long));         //FactorySeriesID
            dt.Columns.Add("FactorySeriesName", typeof(string));   //FactorySeriesName
            dt.Columns.Add("DoorStructSeriesID", typeof(long));     //DoorStructSeriesID
            dt.Columns.Add("FixedYTType", typeof(int));    //FixedYTType
            dt.Columns.Add("FanYTType", typeof(int));   //FanYTType
            dt.Columns.Add("PushMeterialType", typeof(int));  //PushMeterialType
            dt.Columns.Add("IsFixedConvert", typeof(bool));    //IsFixedConvert
            dt.Columns.Add("IsActivityConvert", typeof(bool));     //IsActivityConvert
            dt.Columns.Add("IsFrameContainWood", typeof(bool));   //IsFrameContainWood
            dt.Columns.Add("IsFanContainWood", typeof(bool));     //IsFanContainWood
            dt.Columns.Add("IsYTContainWood", typeof(bool));      //IsYTContainWood
            dt.Columns.Add("IsShaShanContainWood", typeof(bool));   //IsShaShanContainWood
            dt.Columns.Add("IsContainShaShanFrame", typeof(bool));  //IsContainShaShanFrame
            dt.Columns.Add("IsContainShaShan", typeof(bool));    //IsContainShaShan
            dt.Columns.Add("GlassLayerDiffQty", typeof(decimal));  //GlassLayerDiffQty
            dt.Columns.Add("LockShowType", typeof(int));     //LockShowType
            dt.Columns.Add("FrameWidth", typeof(decimal));      //FrameWidth
            dt.Columns.Add("StickWidth", typeof(decimal));     //StickWidth

            #endregion

            // The IsFrameContainWood, IsFanContainWood, IsYTContainWood and IsShaShanContainWood
            // columns are never assigned, so they are sent as DBNull.
            DataRow dr = dt.NewRow();

            #region 型材系列信息

            dr["FactorySeriesID"] = m_CurrSeriesRow["FactorySeriesID"];
            dr["FactorySeriesName"] = m_CurrSeriesRow["FactorySeriesName"];
            dr["DoorStructSeriesID"] = m_CurrSeriesRow["DoorStructSeriesID"];

            // Each chained assignment first stores the control value in m_CurrSeriesRow, then
            // copies that value into dr. The cached row then matches what was sent. An empty combo
            // selection gives -1.
            dr["FixedYTType"] = m_CurrSeriesRow["FixedYTType"] = cbFixYT.SelectedIndex;
            dr["FanYTType"] = m_CurrSeriesRow["FanYTType"] = cbFanYT.SelectedIndex;
            dr["PushMeterialType"] = m_CurrSeriesRow["PushMeterialType"] = cbPushMeterial.SelectedIndex;
            dr["IsFixedConvert"] = m_CurrSeriesRow["IsFixedConvert"] = cFixedConvert.Checked;
            dr["IsActivityConvert"] = m_CurrSeriesRow["IsActivityConvert"] = cActivityConvert.Checked;
            // Written only to dr, because the selection handler loads this flag from a separate
            // view query, not from the cached row.
            dr["IsContainShaShanFrame"] = cbIsContainShaShanFrame.Checked;
            dr["IsContainShaShan"] = m_CurrSeriesRow["IsContainShaShan"] = cbIsContainShaShan.Checked;
            // The raw text is stored as-is, and the decimal column of dr must convert it.
            // Non-numeric text throws after the earlier lines have already updated
            // m_CurrSeriesRow, and btnSave_Click reports the error.
            dr["GlassLayerDiffQty"] = m_CurrSeriesRow["GlassLayerDiffQty"] = this.txtGlassLayerDiffQty.Text;
            dr["LockShowType"] = m_CurrSeriesRow["LockShowType"] = cbLockShowType.Checked ? 1 : 0;

            // FrameWidth and StickWidth have no controls on this form; they are copied unchanged
            // from the cached row.
            dr["FrameWidth"] = m_CurrSeriesRow["FrameWidth"];
            dr["StickWidth"] = m_CurrSeriesRow["StickWidth"];

            #endregion

            dt.Rows.Add(dr);

            DataView outView = null;
            DataSet outDataSet = null;
            // Sends the one-row table to procedure 1102101; its output arguments are not used.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1102101, dt, ref outView, ref outDataSet);
        }

        #endregion
        #endregion
        }
}
