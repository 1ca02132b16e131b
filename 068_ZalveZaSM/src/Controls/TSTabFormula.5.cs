/*
 * Builds the layout of a formula user control whose TabControl fills the whole control with nine
 * pages, most holding one read-only grid docked to fill the page. The constant-piece page pairs
 * its grid with a right-docked panel whose input, condition and button group boxes all start
 * hidden. Layout is suspended and each grid's BeginInit runs before any property is set, then
 * undone in the same pairing at the end.
 */
namespace ZalveZa.SM.Controls
{
    public partial class TSTabFormula : System.Windows.Forms.UserControl
    {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tbFormula = new System.Windows.Forms.TabControl();
            this.tpMeterial = new System.Windows.Forms.TabPage();
            this.grdMeterial = new ZalveZa.Controls.TSDataGridViewExt();
            this.tpGlass = new System.Windows.Forms.TabPage();
            this.grdGlass = new ZalveZa.Controls.TSDataGridViewExt();
            this.tpOther = new System.Windows.Forms.TabPage();
            this.grdOther = new ZalveZa.Controls.TSDataGridViewExt();
            this.tpGTFormula = new System.Windows.Forms.TabPage();
            this.grdGTFormula = new ZalveZa.Controls.TSDataGridViewExt();
            this.tpSpecial = new System.Windows.Forms.TabPage();
            this.grdSpecial = new ZalveZa.Controls.TSDataGridViewExt();
            this.tbFomulaPiece = new System.Windows.Forms.TabPage();
            this.grdFormulaPiece = new ZalveZa.Controls.TSDataGridViewExt();
            this.tbSteelImage = new System.Windows.Forms.TabPage();
            this.tbSNFormula = new System.Windows.Forms.TabPage();
            this.tssnFormula = new TSSNFormula();
            this.tbFomulaConstantPiece = new System.Windows.Forms.TabPage();
            this.grdFormulaPiece2 = new ZalveZa.Controls.TSDataGridViewExt();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.gbxMainRightTop = new System.Windows.Forms.GroupBox();
            this.gBoxInput = new System.Windows.Forms.GroupBox();
            this.txtFormula = new System.Windows.Forms.TextBox();
            this.gBoxFormula = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtElseValue = new System.Windows.Forms.TextBox();
            this.grdFormula = new ZalveZa.Controls.TSDataGridViewExt();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnApplyToOther = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tsDataGridViewExt1 = new ZalveZa.Controls.TSDataGridViewExt();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tsDataGridViewExt2 = new ZalveZa.Controls.TSDataGridViewExt();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tsDataGridViewExt3 = new ZalveZa.Controls.TSDataGridViewExt();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tsDataGridViewExt4 = new ZalveZa.Controls.TSDataGridViewExt();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tsDataGridViewExt5 = new ZalveZa.Controls.TSDataGridViewExt();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tsDataGridViewExt6 = new ZalveZa.Controls.TSDataGridViewExt();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.tssnFormula1 = new TSSNFormula();
            this.tbFormula.SuspendLayout();
            this.tpMeterial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMeterial)).BeginInit();
            this.tpGlass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdGlass)).BeginInit();
            this.tpOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOther)).BeginInit();
            this.tpGTFormula.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdGTFormula)).BeginInit();
            this.tpSpecial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSpecial)).BeginInit();
            this.tbFomulaPiece.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFormulaPiece)).BeginInit();
            this.tbSNFormula.SuspendLayout();
            this.tbFomulaConstantPiece.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFormulaPiece2)).BeginInit();
            this.pnlRight.SuspendLayout();
            this.gbxMainRightTop.SuspendLayout();
            this.gBoxInput.SuspendLayout();
            this.gBoxFormula.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFormula)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsDataGridViewExt1)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsDataGridViewExt2)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsDataGridViewExt3)).BeginInit();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsDataGridViewExt4)).BeginInit();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsDataGridViewExt5)).BeginInit();
            this.tabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsDataGridViewExt6)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbFormula
            // 
            this.tbFormula.AllowDrop = true;
            this.tbFormula.Controls.Add(this.tpMeterial);
            this.tbFormula.Controls.Add(this.tpGlass);
            this.tbFormula.Controls.Add(this.tpOther);
            this.tbFormula.Controls.Add(this.tpGTFormula);
            this.tbFormula.Controls.Add(this.tpSpecial);
            this.tbFormula.Controls.Add(this.tbFomulaPiece);
            this.tbFormula.Controls.Add(this.tbSteelImage);
            this.tbFormula.Controls.Add(this.tbSNFormula);
            this.tbFormula.Controls.Add(this.tbFomulaConstantPiece);
            this.tbFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbFormula.Location = new System.Drawing.Point(0, 0);
            this.tbFormula.Name = "tbFormula";
            this.tbFormula.SelectedIndex = 0;
            this.tbFormula.Size = new System.Drawing.Size(828, 288);
            this.tbFormula.TabIndex = 7;
            // 
            // tpMeterial
            // 
            this.tpMeterial.Controls.Add(this.grdMeterial);
            this.tpMeterial.Location = new System.Drawing.Point(4, 22);
            this.tpMeterial.Name = "tpMeterial";
            this.tpMeterial.Padding = new System.Windows.Forms.Padding(3);
            this.tpMeterial.Size = new System.Drawing.Size(820, 262);
            this.tpMeterial.TabIndex = 0;
            this.tpMeterial.Text = "铝材(型材)";
            this.tpMeterial.UseVisualStyleBackColor = true;
            // 
            // grdMeterial
            // 
            this.grdMeterial.AllowUserToAddRows = false;
            this.grdMeterial.AllowUserToOrderColumns = true;
            this.grdMeterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMeterial.IsAllwaysEnable = false;
            this.grdMeterial.Location = new System.Drawing.Point(3, 3);
            this.grdMeterial.Name = "grdMeterial";
            this.grdMeterial.ReadOnly = true;
            this.grdMeterial.RowTemplate.Height = 23;
            this.grdMeterial.Size = new System.Drawing.Size(814, 256);
            this.grdMeterial.TabIndex = 1;
            // 
            // tpGlass
            // 
            this.tpGlass.Controls.Add(this.grdGlass);
            this.tpGlass.Location = new System.Drawing.Point(4, 22);
            this.tpGlass.Name = "tpGlass";
            this.tpGlass.Padding = new System.Windows.Forms.Padding(3);
            this.tpGlass.Size = new System.Drawing.Size(820, 262);
            this.tpGlass.TabIndex = 1;
            this.tpGlass.Text = "玻璃(板材)";
            this.tpGlass.UseVisualStyleBackColor = true;
            // 
            // grdGlass
            // 
            this.grdGlass.AllowUserToAddRows = false;
            this.grdGlass.AllowUserToOrderColumns = true;
            this.grdGlass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdGlass.IsAllwaysEnable = false;
            this.grdGlass.Location = new System.Drawing.Point(3, 3);
            this.grdGlass.Name = "grdGlass";
            this.grdGlass.ReadOnly = true;
            this.grdGlass.RowTemplate.Height = 23;
            this.grdGlass.Size = new System.Drawing.Size(814, 256);
            this.grdGlass.TabIndex = 2;
            // 
            // tpOther
            // 
            this.tpOther.Controls.Add(this.grdOther);
            this.tpOther.Location = new System.Drawing.Point(4, 22);
            this.tpOther.Name = "tpOther";
            this.tpOther.Size = new System.Drawing.Size(820, 262);
            this.tpOther.TabIndex = 2;
            this.tpOther.Text = "其他材料";
            this.tpOther.UseVisualStyleBackColor = true;
            // 
            // grdOther
            // 
            this.grdOther.AllowUserToAddRows = false;
            this.grdOther.AllowUserToOrderColumns = true;
            this.grdOther.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOther.IsAllwaysEnable = false;
            this.grdOther.Location = new System.Drawing.Point(0, 0);
            this.grdOther.Name = "grdOther";
            this.grdOther.ReadOnly = true;
            this.grdOther.RowTemplate.Height = 23;
            this.grdOther.Size = new System.Drawing.Size(820, 262);
            this.grdOther.TabIndex = 2;
            // 
            // tpGTFormula
            // 
            this.tpGTFormula.Controls.Add(this.grdGTFormula);
            this.tpGTFormula.Location = new System.Drawing.Point(4, 22);
            this.tpGTFormula.Name = "tpGTFormula";
            this.tpGTFormula.Padding = new System.Windows.Forms.Padding(3);
            this.tpGTFormula.Size = new System.Drawing.Size(820, 262);
            this.tpGTFormula.TabIndex = 5;
            this.tpGTFormula.Text = "格条材料";
            this.tpGTFormula.UseVisualStyleBackColor = true;
            // 
            // grdGTFormula
            // 
            this.grdGTFormula.AllowUserToAddRows = false;
            this.grdGTFormula.AllowUserToOrderColumns = true;
            this.grdGTFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdGTFormula.IsAllwaysEnable = false;
            this.grdGTFormula.Location = new System.Drawing.Point(3, 3);
            this.grdGTFormula.Name = "grdGTFormula";
            this.grdGTFormula.ReadOnly = true;
            this.grdGTFormula.RowTemplate.Height = 23;
            this.grdGTFormula.Size = new System.Drawing.Size(814, 256);
            this.grdGTFormula.TabIndex = 3;
            // 
            // tpSpecial
            // 
            this.tpSpecial.Controls.Add(this.grdSpecial);
            this.tpSpecial.Location = new System.Drawing.Point(4, 22);
            this.tpSpecial.Name = "tpSpecial";
            this.tpSpecial.Size = new System.Drawing.Size(820, 262);
            this.tpSpecial.TabIndex = 3;
            this.tpSpecial.Text = "订单特殊物料";
            this.tpSpecial.UseVisualStyleBackColor = true;
            // 
            // grdSpecial
            // 
            this.grdSpecial.AllowUserToAddRows = false;
            this.grdSpecial.AllowUserToOrderColumns = true;
            this.grdSpecial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSpecial.IsAllwaysEnable = false;
            this.grdSpecial.Location = new System.Drawing.Point(0, 0);
            this.grdSpecial.Name = "grdSpecial";
            this.grdSpecial.ReadOnly = true;
            this.grdSpecial.RowTemplate.Height = 23;
            this.grdSpecial.Size = new System.Drawing.Size(820, 262);
            this.grdSpecial.TabIndex = 0;
            // 
            // tbFomulaPiece
            // 
            this.tbFomulaPiece.Controls.Add(this.grdFormulaPiece);
            this.tbFomulaPiece.Location = new System.Drawing.Point(4, 22);
            this.tbFomulaPiece.Name = "tbFomulaPiece";
            this.tbFomulaPiece.Padding = new System.Windows.Forms.Padding(3);
            this.tbFomulaPiece.Size = new System.Drawing.Size(820, 262);
            this.tbFomulaPiece.TabIndex = 4;
            this.tbFomulaPiece.Text = "公式块";
            this.tbFomulaPiece.UseVisualStyleBackColor = true;
            // 
            // grdFormulaPiece
            // 
            this.grdFormulaPiece.AllowUserToAddRows = false;
            this.grdFormulaPiece.AllowUserToOrderColumns = true;
            this.grdFormulaPiece.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFormulaPiece.IsAllwaysEnable = false;
            this.grdFormulaPiece.Location = new System.Drawing.Point(3, 3);
            this.grdFormulaPiece.Name = "grdFormulaPiece";
            this.grdFormulaPiece.ReadOnly = true;
            this.grdFormulaPiece.RowTemplate.Height = 23;
            this.grdFormulaPiece.Size = new System.Drawing.Size(814, 256);
            this.grdFormulaPiece.TabIndex = 1;
            // 
            // tbSteelImage
            // 
            this.tbSteelImage.Location = new System.Drawing.Point(4, 22);
            this.tbSteelImage.Name = "tbSteelImage";
            this.tbSteelImage.Padding = new System.Windows.Forms.Padding(3);
            this.tbSteelImage.Size = new System.Drawing.Size(820, 262);
            this.tbSteelImage.TabIndex = 6;
            this.tbSteelImage.Text = "图示标尺";
            this.tbSteelImage.UseVisualStyleBackColor = true;
            // 
            // tbSNFormula
            // 
            this.tbSNFormula.Controls.Add(this.tssnFormula);
            this.tbSNFormula.Location = new System.Drawing.Point(4, 22);
            this.tbSNFormula.Name = "tbSNFormula";
            this.tbSNFormula.Size = new System.Drawing.Size(820, 262);
            this.tbSNFormula.TabIndex = 7;
            this.tbSNFormula.Text = "标签公式";
            this.tbSNFormula.UseVisualStyleBackColor = true;
            // 
            // tssnFormula
            // 
            this.tssnFormula.Dock = System.Windows.Forms.DockStyle.Left;
            this.tssnFormula.Location = new System.Drawing.Point(0, 0);
            this.tssnFormula.Name = "tssnFormula";
            this.tssnFormula.Size = new System.Drawing.Size(329, 262);
            this.tssnFormula.TabIndex = 1;
            // 
            // tbFomulaConstantPiece
            // 
            this.tbFomulaConstantPiece.Controls.Add(this.grdFormulaPiece2);
            this.tbFomulaConstantPiece.Controls.Add(this.pnlRight);
            this.tbFomulaConstantPiece.Location = new System.Drawing.Point(4, 22);
            this.tbFomulaConstantPiece.Name = "tbFomulaConstantPiece";
            this.tbFomulaConstantPiece.Padding = new System.Windows.Forms.Padding(3);
            this.tbFomulaConstantPiece.Size = new System.Drawing.Size(820, 262);
            this.tbFomulaConstantPiece.TabIndex = 8;
            this.tbFomulaConstantPiece.Text = "公式块和常量设置";
            this.tbFomulaConstantPiece.UseVisualStyleBackColor = true;
            // 
            // grdFormulaPiece2
            // 
            this.grdFormulaPiece2.AllowUserToAddRows = false;
            this.grdFormulaPiece2.AllowUserToOrderColumns = true;
            this.grdFormulaPiece2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFormulaPiece2.IsAllwaysEnable = false;
            this.grdFormulaPiece2.Location = new System.Drawing.Point(3, 3);
            this.grdFormulaPiece2.Name = "grdFormulaPiece2";
            this.grdFormulaPiece2.ReadOnly = true;
            this.grdFormulaPiece2.RowTemplate.Height = 23;
            this.grdFormulaPiece2.Size = new System.Drawing.Size(464, 256);
            this.grdFormulaPiece2.TabIndex = 4;
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.gbxMainRightTop);
            this.pnlRight.Controls.Add(this.groupBox1);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(467, 3);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(350, 256);
            this.pnlRight.TabIndex = 3;
            // 
            // gbxMainRightTop
            // 
            this.gbxMainRightTop.Controls.Add(this.gBoxInput);
            this.gbxMainRightTop.Controls.Add(this.gBoxFormula);
            this.gbxMainRightTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxMainRightTop.Location = new System.Drawing.Point(0, 0);
            this.gbxMainRightTop.Name = "gbxMainRightTop";
            this.gbxMainRightTop.Size = new System.Drawing.Size(350, 195);
            this.gbxMainRightTop.TabIndex = 1;
            this.gbxMainRightTop.TabStop = false;
            // 
            // gBoxInput
            // 
            this.gBoxInput.Controls.Add(this.txtFormula);
            this.gBoxInput.Location = new System.Drawing.Point(6, 3);
            this.gBoxInput.Name = "gBoxInput";
            this.gBoxInput.Size = new System.Drawing.Size(62, 42);
            this.gBoxInput.TabIndex = 7;
            this.gBoxInput.TabStop = false;
            this.gBoxInput.Text = "手工输公式";
            this.gBoxInput.Visible = false;
            // 
            // txtFormula
            // 
            this.txtFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFormula.Location = new System.Drawing.Point(3, 17);
            this.txtFormula.Multiline = true;
            this.txtFormula.Name = "txtFormula";
            this.txtFormula.Size = new System.Drawing.Size(56, 22);
            this.txtFormula.TabIndex = 0;
            this.txtFormula.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // gBoxFormula
            // 
            this.gBoxFormula.Controls.Add(this.groupBox5);
            this.gBoxFormula.Controls.Add(this.grdFormula);
            this.gBoxFormula.Location = new System.Drawing.Point(82, 20);
            this.gBoxFormula.Name = "gBoxFormula";
            this.gBoxFormula.Size = new System.Drawing.Size(248, 158);
            this.gBoxFormula.TabIndex = 6;
            this.gBoxFormula.TabStop = false;
            this.gBoxFormula.Text = "条件公式";
            this.gBoxFormula.Visible = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.txtElseValue);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox5.Location = new System.Drawing.Point(3, 102);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(242, 53);
            this.groupBox5.TabIndex = 6;
            this.groupBox5.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(72, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "以上条件都不符合则值为";
            // 
            // txtElseValue
            // 
            this.txtElseValue.Location = new System.Drawing.Point(221, 22);
            this.txtElseValue.Name = "txtElseValue";
            this.txtElseValue.Size = new System.Drawing.Size(100, 21);
            this.txtElseValue.TabIndex = 0;
            // 
            // grdFormula
            // 
            this.grdFormula.AllowUserToAddRows = false;
            this.grdFormula.AllowUserToOrderColumns = true;
            this.grdFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFormula.IsAllwaysEnable = false;
            this.grdFormula.Location = new System.Drawing.Point(3, 17);
            this.grdFormula.Name = "grdFormula";
            this.grdFormula.ReadOnly = true;
            this.grdFormula.RowTemplate.Height = 23;
            this.grdFormula.Size = new System.Drawing.Size(242, 138);
            this.grdFormula.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Controls.Add(this.btnApplyToOther);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 195);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(350, 61);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(173, 19);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(62, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // btnApplyToOther
            // 
            this.btnApplyToOther.Location = new System.Drawing.Point(56, 19);
            this.btnApplyToOther.Name = "btnApplyToOther";
            this.btnApplyToOther.Size = new System.Drawing.Size(111, 23);
            this.btnApplyToOther.TabIndex = 1;
            this.btnApplyToOther.Text = "应用至其他产品";
            this.btnApplyToOther.UseVisualStyleBackColor = true;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tsDataGridViewExt1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(820, 262);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "铝材(型材)";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tsDataGridViewExt1
            // 
            this.tsDataGridViewExt1.AllowUserToAddRows = false;
            this.tsDataGridViewExt1.AllowUserToOrderColumns = true;
            this.tsDataGridViewExt1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsDataGridViewExt1.IsAllwaysEnable = false;
            this.tsDataGridViewExt1.Location = new System.Drawing.Point(3, 3);
            this.tsDataGridViewExt1.Name = "tsDataGridViewExt1";
            this.tsDataGridViewExt1.ReadOnly = true;
            this.tsDataGridViewExt1.RowTemplate.Height = 23;
            this.tsDataGridViewExt1.Size = new System.Drawing.Size(814, 256);
            this.tsDataGridViewExt1.TabIndex = 1;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tsDataGridViewExt2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(820, 262);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "玻璃(板材)";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tsDataGridViewExt2
            // 
            this.tsDataGridViewExt2.AllowUserToAddRows = false;
            this.tsDataGridViewExt2.AllowUserToOrderColumns = true;
            this.tsDataGridViewExt2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsDataGridViewExt2.IsAllwaysEnable = false;
            this.tsDataGridViewExt2.Location = new System.Drawing.Point(3, 3);
            this.tsDataGridViewExt2.Name = "tsDataGridViewExt2";
            this.tsDataGridViewExt2.ReadOnly = true;
            this.tsDataGridViewExt2.RowTemplate.Height = 23;
            this.tsDataGridViewExt2.Size = new System.Drawing.Size(814, 256);
            this.tsDataGridViewExt2.TabIndex = 2;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.tsDataGridViewExt3);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(820, 262);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "其他材料";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tsDataGridViewExt3
            // 
            this.tsDataGridViewExt3.AllowUserToAddRows = false;
            this.tsDataGridViewExt3.AllowUserToOrderColumns = true;
            this.tsDataGridViewExt3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsDataGridViewExt3.IsAllwaysEnable = false;
            this.tsDataGridViewExt3.Location = new System.Drawing.Point(0, 0);
            this.tsDataGridViewExt3.Name = "tsDataGridViewExt3";
            this.tsDataGridViewExt3.ReadOnly = true;
            this.tsDataGridViewExt3.RowTemplate.Height = 23;
            this.tsDataGridViewExt3.Size = new System.Drawing.Size(820, 262);
            this.tsDataGridViewExt3.TabIndex = 2;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.tsDataGridViewExt4);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(820, 262);
            this.tabPage4.TabIndex = 5;
            this.tabPage4.Text = "格条材料";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tsDataGridViewExt4
            // 
            this.tsDataGridViewExt4.AllowUserToAddRows = false;
            this.tsDataGridViewExt4.AllowUserToOrderColumns = true;
            this.tsDataGridViewExt4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsDataGridViewExt4.IsAllwaysEnable = false;
            this.tsDataGridViewExt4.Location = new System.Drawing.Point(3, 3);
            this.tsDataGridViewExt4.Name = "tsDataGridViewExt4";
            this.tsDataGridViewExt4.ReadOnly = true;
            this.tsDataGridViewExt4.RowTemplate.Height = 23;
            this.tsDataGridViewExt4.Size = new System.Drawing.Size(814, 256);
            this.tsDataGridViewExt4.TabIndex = 3;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.tsDataGridViewExt5);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(820, 262);
            this.tabPage5.TabIndex = 3;
            this.tabPage5.Text = "订单特殊物料";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tsDataGridViewExt5
            // 
            this.tsDataGridViewExt5.AllowUserToAddRows = false;
            this.tsDataGridViewExt5.AllowUserToOrderColumns = true;
            this.tsDataGridViewExt5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsDataGridViewExt5.IsAllwaysEnable = false;
            this.tsDataGridViewExt5.Location = new System.Drawing.Point(0, 0);
            this.tsDataGridViewExt5.Name = "tsDataGridViewExt5";
            this.tsDataGridViewExt5.ReadOnly = true;
            this.tsDataGridViewExt5.RowTemplate.Height = 23;
            this.tsDataGridViewExt5.Size = new System.Drawing.Size(820, 262);
            this.tsDataGridViewExt5.TabIndex = 0;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.tsDataGridViewExt6);
            this.tabPage6.Controls.Add(this.panel1);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(820, 262);
            this.tabPage6.TabIndex = 4;
            this.tabPage6.Text = "公式块";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // tsDataGridViewExt6
            // 
            this.tsDataGridViewExt6.AllowUserToAddRows = false;
            this.tsDataGridViewExt6.AllowUserToOrderColumns = true;
            this.tsDataGridViewExt6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsDataGridViewExt6.IsAllwaysEnable = false;
            this.tsDataGridViewExt6.Location = new System.Drawing.Point(3, 3);
            this.tsDataGridViewExt6.Name = "tsDataGridViewExt6";
            this.tsDataGridViewExt6.ReadOnly = true;
            this.tsDataGridViewExt6.RowTemplate.Height = 23;
            this.tsDataGridViewExt6.Size = new System.Drawing.Size(511, 256);
            this.tsDataGridViewExt6.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(514, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(303, 256);
            this.panel1.TabIndex = 2;
            this.panel1.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(303, 195);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "groupBox2";
            // 
            // groupBox3
            // 
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox3.Location = new System.Drawing.Point(0, 195);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(303, 61);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            // 
            // tabPage7
            // 
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(820, 262);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "图示标尺";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.tssnFormula1);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(820, 262);
            this.tabPage8.TabIndex = 7;
            this.tabPage8.Text = "标签公式";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // tssnFormula1
            // 
            this.tssnFormula1.Dock = System.Windows.Forms.DockStyle.Left;
            this.tssnFormula1.Location = new System.Drawing.Point(0, 0);
            this.tssnFormula1.Name = "tssnFormula1";
            this.tssnFormula1.Size = new System.Drawing.Size(329, 262);
            this.tssnFormula1.TabIndex = 1;
            // 
            // TSTabFormula
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbFormula);
            this.Name = "TSTabFormula";
            this.Size = new System.Drawing.Size(828, 288);
            this.tbFormula.ResumeLayout(false);
            this.tpMeterial.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMeterial)).EndInit();
            this.tpGlass.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdGlass)).EndInit();
            this.tpOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdOther)).EndInit();
            this.tpGTFormula.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdGTFormula)).EndInit();
            this.tpSpecial.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSpecial)).EndInit();
            this.tbFomulaPiece.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFormulaPiece)).EndInit();
            this.tbSNFormula.ResumeLayout(false);
            this.tbFomulaConstantPiece.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFormulaPiece2)).EndInit();
            this.pnlRight.ResumeLayout(false);
            this.gbxMainRightTop.ResumeLayout(false);
            this.gBoxInput.ResumeLayout(false);
            this.gBoxInput.PerformLayout();
            this.gBoxFormula.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFormula)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsDataGridViewExt1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsDataGridViewExt2)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsDataGridViewExt3)).EndInit();
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsDataGridViewExt4)).EndInit();
            this.tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsDataGridViewExt5)).EndInit();
            this.tabPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsDataGridViewExt6)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region 控件声明变量
        /// <summary>
        /// Page order follows the Controls.Add order, not TabIndex: tpGTFormula has TabIndex 5 yet
        /// is the fourth page.
        /// </summary>
        private System.Windows.Forms.TabControl tbFormula;
        private System.Windows.Forms.TabPage tpMeterial;
        private ZalveZa.Controls.TSDataGridViewExt grdMeterial;
        private System.Windows.Forms.TabPage tpGlass;
        private ZalveZa.Controls.TSDataGridViewExt grdGlass;
        private System.Windows.Forms.TabPage tpOther;
        private ZalveZa.Controls.TSDataGridViewExt grdOther;
        private System.Windows.Forms.TabPage tpGTFormula;
        private ZalveZa.Controls.TSDataGridViewExt grdGTFormula;
        private System.Windows.Forms.TabPage tpSpecial;
        private ZalveZa.Controls.TSDataGridViewExt grdSpecial;
        private System.Windows.Forms.TabPage tbFomulaPiece;
        private ZalveZa.Controls.TSDataGridViewExt grdFormulaPiece;
        private System.Windows.Forms.TabPage tbSteelImage;
        private System.Windows.Forms.TabPage tbSNFormula;
        /// <summary>
        /// Docked left at a width of 329, leaving the rest of its page empty.
        /// </summary>
        private TSSNFormula tssnFormula;
        private System.Windows.Forms.TabPage tbFomulaConstantPiece;
        /// <summary>
        /// Fills what pnlRight leaves: 814 inner width minus 350 gives the 464 set here.
        /// </summary>
        private ZalveZa.Controls.TSDataGridViewExt grdFormulaPiece2;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.GroupBox gbxMainRightTop;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TabPage tabPage1;
        private ZalveZa.Controls.TSDataGridViewExt tsDataGridViewExt1;
        private System.Windows.Forms.TabPage tabPage2;
        private ZalveZa.Controls.TSDataGridViewExt tsDataGridViewExt2;
        private System.Windows.Forms.TabPage tabPage3;
        private ZalveZa.Controls.TSDataGridViewExt tsDataGridViewExt3;
        private System.Windows.Forms.TabPage tabPage4;
        private ZalveZa.Controls.TSDataGridViewExt tsDataGridViewExt4;
        private System.Windows.Forms.TabPage tabPage5;
        /// <summary>
        /// Internal rather than private, so other code in the assembly can reach this grid.
        /// </summary>
        internal ZalveZa.Controls.TSDataGridViewExt tsDataGridViewExt5;
        private System.Windows.Forms.TabPage tabPage6;
        private ZalveZa.Controls.TSDataGridViewExt tsDataGridViewExt6;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.TabPage tabPage8;
        private TSSNFormula tssnFormula1;
        /// <summary>
        /// Internal, and placed inside gBoxFormula, which starts hidden.
        /// </summary>
        internal ZalveZa.Controls.TSDataGridViewExt grdFormula;

        private System.Windows.Forms.GroupBox gBoxFormula;
        private System.Windows.Forms.GroupBox gBoxInput;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnApplyToOther;
        private System.Windows.Forms.Button btnSave;
        /// <summary>
        /// Each edit raises txt_TextChanged.
        /// </summary>
        private System.Windows.Forms.TextBox txtFormula;
        /// <summary>
        /// Sits beside label1 in groupBox5, docked to the bottom of the condition box.
        /// </summary>
        private System.Windows.Forms.TextBox txtElseValue;
        private System.Windows.Forms.GroupBox groupBox5;
        #endregion
    }
}
