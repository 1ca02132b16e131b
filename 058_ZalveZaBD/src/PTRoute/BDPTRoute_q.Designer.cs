namespace ZalveZa.BD.PTRoute
{
    partial class BDPTRoute_q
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
            this.gbRoute = new System.Windows.Forms.GroupBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tsLeftTree = new ZalveZa.BD.Controls.TSLeftNCodePage();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAddTo = new System.Windows.Forms.Button();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.gbWorkProcedure = new System.Windows.Forms.GroupBox();
            this.grdWorkProcedure = new ZalveZa.Controls.TSDataGridViewExt();
            this.btnDeviceSetting = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gbRoute.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbWorkProcedure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdWorkProcedure)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.BDPTRoute_q_Paint);
            // 
            // gbRoute
            // 
            this.gbRoute.Controls.Add(this.splitter1);
            this.gbRoute.Controls.Add(this.tsLeftTree);
            this.gbRoute.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbRoute.Location = new System.Drawing.Point(0, 0);
            this.gbRoute.Name = "gbRoute";
            this.gbRoute.Size = new System.Drawing.Size(396, 465);
            this.gbRoute.TabIndex = 13;
            this.gbRoute.TabStop = false;
            this.gbRoute.Text = "";
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(247, 17);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 445);
            this.splitter1.TabIndex = 14;
            this.splitter1.TabStop = false;
            // 
            // tsLeftTree
            // 
            this.tsLeftTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.tsLeftTree.Location = new System.Drawing.Point(3, 17);
            this.tsLeftTree.Name = "tsLeftTree";
            this.tsLeftTree.Size = new System.Drawing.Size(244, 445);
            this.tsLeftTree.TabIndex = 13;
            this.tsLeftTree.TSDVTreeViewDataSource = null;
            this.tsLeftTree.TSNCodeClassID = "2024";
            this.tsLeftTree.TSNodeText_ColumnName = "NCodeName";
            this.tsLeftTree.TSTopNCodeTitle = "生产路线";
            this.tsLeftTree.TSTreeKeyName = "NCodeItemID";
            this.tsLeftTree.TSTreeParentKeyName = "ParentNCodeItemID";
            this.tsLeftTree.TSViewID = 98299;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.gbRoute);
            this.pnlMain.Controls.Add(this.panel1);
            this.pnlMain.Controls.Add(this.splitter2);
            this.pnlMain.Controls.Add(this.gbWorkProcedure);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 84);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(793, 465);
            this.pnlMain.TabIndex = 14;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAddTo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(396, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(70, 465);
            this.panel1.TabIndex = 16;
            // 
            // btnAddTo
            // 
            this.btnAddTo.Location = new System.Drawing.Point(5, 197);
            this.btnAddTo.Name = "btnAddTo";
            this.btnAddTo.Size = new System.Drawing.Size(59, 23);
            this.btnAddTo.TabIndex = 0;
            this.btnAddTo.Text = "添加到";
            this.btnAddTo.UseVisualStyleBackColor = true;
            this.btnAddTo.Click += new System.EventHandler(this.btnAddTo_Click);
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter2.Location = new System.Drawing.Point(466, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 465);
            this.splitter2.TabIndex = 15;
            this.splitter2.TabStop = false;
            // 
            // gbWorkProcedure
            // 
            this.gbWorkProcedure.Controls.Add(this.grdWorkProcedure);
            this.gbWorkProcedure.Controls.Add(this.panel2);
            this.gbWorkProcedure.Dock = System.Windows.Forms.DockStyle.Right;
            this.gbWorkProcedure.Location = new System.Drawing.Point(469, 0);
            this.gbWorkProcedure.Name = "gbWorkProcedure";
            this.gbWorkProcedure.Size = new System.Drawing.Size(324, 465);
            this.gbWorkProcedure.TabIndex = 14;
            this.gbWorkProcedure.TabStop = false;
            this.gbWorkProcedure.Text = "工序列表";
            // 
            // grdWorkProcedure
            // 
            this.grdWorkProcedure.AllowUserToDeleteRows = false;
            this.grdWorkProcedure.AllowUserToOrderColumns = true;
            this.grdWorkProcedure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdWorkProcedure.IncludeNCodeForbidden = false;
            this.grdWorkProcedure.Location = new System.Drawing.Point(3, 52);
            this.grdWorkProcedure.Name = "grdWorkProcedure";
            this.grdWorkProcedure.ReadOnly = true;
            this.grdWorkProcedure.RowTemplate.Height = 23;
            this.grdWorkProcedure.Size = new System.Drawing.Size(318, 410);
            this.grdWorkProcedure.TabIndex = 2;
            // 
            // btnDeviceSetting
            // 
            this.btnDeviceSetting.Location = new System.Drawing.Point(3, 3);
            this.btnDeviceSetting.Name = "btnDeviceSetting";
            this.btnDeviceSetting.Size = new System.Drawing.Size(150, 23);
            this.btnDeviceSetting.TabIndex = 3;
            this.btnDeviceSetting.Text = "设备配置";
            this.btnDeviceSetting.UseVisualStyleBackColor = true;
            this.btnDeviceSetting.Click += new System.EventHandler(this.btnDeviceSetting_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnDeviceSetting);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 17);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(318, 35);
            this.panel2.TabIndex = 4;
            // 
            // BDPTRoute_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "BDPTRoute_q";
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.gbRoute.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.gbWorkProcedure.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdWorkProcedure)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ZalveZa.BD.Controls.TSLeftNCodePage tsLeftTree;
        private System.Windows.Forms.GroupBox gbRoute;
        private System.Windows.Forms.GroupBox gbWorkProcedure;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlMain;
        private ZalveZa.Controls.TSDataGridViewExt grdWorkProcedure;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnAddTo;
        private System.Windows.Forms.Button btnDeviceSetting;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Splitter splitter2;
    }
}
