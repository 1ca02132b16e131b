namespace ZalveZa.SM
{
    partial class frmEditItem
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tsBillParmPanelEx1 = new ZalveZa.SM.ParmModule.TSBillParmPanelEx();
            this.splitterExt1 = new ZalveZa.SM.Controls.SplitterExt(this.components);
            this.btnClose = new System.Windows.Forms.Button();
            this.tsMovePanel1 = new ZalveZa.UIControl.TSMovePanel();
            this.splitterExtFormuleParm = new ZalveZa.SM.Controls.SplitterExt(this.components);
            this.tabControlMain = new ZalveZa.WP.Controls.NewFormulaModule.NewFormulaModuleMain();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMovePanel1.Panel.SuspendLayout();
            this.tsMovePanel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsBillParmPanelEx1
            // 
            this.tsBillParmPanelEx1.BackColor = System.Drawing.Color.Transparent;
            this.tsBillParmPanelEx1.CurrentGroupIndex = -1;
            this.tsBillParmPanelEx1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tsBillParmPanelEx1.DataSource = null;
            this.tsBillParmPanelEx1.IsApproved = false;
            this.tsBillParmPanelEx1.ListSchemeColumnSetting = null;
            this.tsBillParmPanelEx1.Location = new System.Drawing.Point(1, 0);
            this.tsBillParmPanelEx1.Name = "tsBillParmPanelEx1";
            this.tsBillParmPanelEx1.PerformanceAdvanced = null;
            this.tsBillParmPanelEx1.RowFooterCount = 0;
            this.tsBillParmPanelEx1.RowLength = 3;
            this.tsBillParmPanelEx1.RowLineWidth = 1;
            this.tsBillParmPanelEx1.RowMaster = 2;
            this.tsBillParmPanelEx1.RowMinHeight = 24;
            this.tsBillParmPanelEx1.RowMovePanel = 1;
            this.tsBillParmPanelEx1.RowMovePanelColCount = 3;
            this.tsBillParmPanelEx1.RowMovePanelColGroupCount = 3;
            this.tsBillParmPanelEx1.RowMovePanelColWidth = 600;
            this.tsBillParmPanelEx1.RowMovePanelHeaderLabelWidth = 100;
            this.tsBillParmPanelEx1.RowMovePanelRowHeight = 30;
            this.tsBillParmPanelEx1.RowMovePanelRowLength = 1;
            this.tsBillParmPanelEx1.RowMovePanelRowSpace = 1;
            this.tsBillParmPanelEx1.RowMovePanelTextLimit = 0;
            this.tsBillParmPanelEx1.RowMovePanelTitlePadding = 10;
            this.tsBillParmPanelEx1.SchemeCode = "#24";
            this.tsBillParmPanelEx1.SchemeID = ((long)(2))
        ;
            this.tsBillParmPanelEx1.Size = new System.Drawing.Size(529, 211);
            this.tsBillParmPanelEx1.Summary = null;
            this.tsBillParmPanelEx1.TabIndex = 0;
            this.tsBillParmPanelEx1.Title = null;
            this.tsBillParmPanelEx1.TSPanelParmHeightChanged += new ZalveZa.SM.ParmModule.TSBillParmPanelEx.TSPanelParmHeightChangedEventHandler(this.tsBillParmPanelEx1_TSPanelParmHeightChanged_1);
            // 
            // splitterExt1
            // 
            this.splitterExt1.ButtonBackColor = System.Drawing.Color.White;
            this.splitterExt1.ButtonFont = null;
            this.splitterExt1.ButtonForeColor = System.Drawing.Color.White;
            this.splitterExt1.ButtonText = "Parm";
            this.splitterExt1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterExt1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.splitterExt1.Location = new System.Drawing.Point(0, 211);
            this.splitterExt1.Name = "splitterExt1";
            this.splitterExt1.ShowControl = this.tsBillParmPanelEx1;
            this.splitterExt1.Size = new System.Drawing.Size(530, 16);
            this.splitterExt1.TabIndex = 5;
            this.splitterExt1.Text = "splitterExt1";
            this.splitterExt1.VisibleButtonText = false;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.White;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnClose.Location = new System.Drawing.Point(497, 1);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(26, 18);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "O";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tsMovePanel1
            // 
            this.tsMovePanel1.BackColor = System.Drawing.Color.White;
            // 
            // tsMovePanel1.Panel
            // 
            this.tsMovePanel1.Panel.AutoSize = true;
            this.tsMovePanel1.Panel.Controls.Add(this.tabControlMain);
            this.tsMovePanel1.Panel.Controls.Add(this.splitterExtFormuleParm);
            this.tsMovePanel1.Panel.Controls.Add(this.btnClose);
            this.tsMovePanel1.Panel.Controls.Add(this.tsBillParmPanelEx1);
            this.tsMovePanel1.Panel.Controls.Add(this.splitterExt1);
            this.tsMovePanel1.Panel.SizeChanged += new System.EventHandler(this.panelMovePanel_SizeChanged);
            this.tsMovePanel1.Panel.BackColor = System.Drawing.Color.White;
            this.tsMovePanel1.Title = "参数调整";
            this.tsMovePanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelMovePanel_MouseDown);
            // 
            // splitterExtFormuleParm
            // 
            this.splitterExtFormuleParm.ButtonBackColor = System.Drawing.Color.White;
            this.splitterExtFormuleParm.ButtonFont = null;
            this.splitterExtFormuleParm.ButtonForeColor = System.Drawing.Color.White;
            this.splitterExtFormuleParm.ButtonText = "配置调整";
            this.splitterExtFormuleParm.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterExtFormuleParm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.splitterExtFormuleParm.Location = new System.Drawing.Point(0, 280);
            this.splitterExtFormuleParm.Name = "splitterExtFormuleParm";
            this.splitterExtFormuleParm.ShowControl = this.tabControlMain;
            this.splitterExtFormuleParm.Size = new System.Drawing.Size(530, 16);
            this.splitterExtFormuleParm.TabIndex = 9;
            this.splitterExtFormuleParm.Text = "splitterExt2";
            this.splitterExtFormuleParm.VisibleButtonText = true;
            // 
            // tabControlMain
            // 
            this.tabControlMain.ContextMenuStrip = this.contextMenuStrip1;
            this.tabControlMain.Location = new System.Drawing.Point(1, 296);
            this.tabControlMain.MasterRowYLocation = 37;
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.PiecePartID = ((long)(0));
            this.tabControlMain.Size = new System.Drawing.Size(526, 44);
            this.tabControlMain.TabIndex = 0;
            this.tabControlMain.DataRowChange2 += new System.EventHandler(this.tabControl1_DataRowChange2);
            this.tabControlMain.DataRowChange += new System.EventHandler(this.tabControl1_DataRowChange);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRefresh});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(115, 26);
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Name = "mnuRefresh";
            this.mnuRefresh.Size = new System.Drawing.Size(114, 22);
            this.mnuRefresh.Text = "刷新";
            this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
            // 
            // frmEditItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 276);
            this.ControlBox = false;
            this.Controls.Add(this.tsMovePanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.FormFontAutoSize = true;
            this.Name = "frmEditItem";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.tsMovePanel1.Panel.ResumeLayout(false);
            this.tsMovePanel1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private Controls.SplitterExt splitterExt1;
        private ParmModule.TSBillParmPanelEx tsBillParmPanelEx1;
        private UIControl.TSMovePanel tsMovePanel1;
        private Controls.SplitterExt splitterExtFormuleParm;
        private WP.Controls.NewFormulaModule.NewFormulaModuleMain tabControlMain;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuRefresh;  

    }
}
