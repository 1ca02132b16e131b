namespace ZalveZa.PageCommon.MTOptimize
{
    partial class frmSDOptimize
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSDOptimize));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.grdLast = new System.Windows.Forms.DataGridView();
            this.LItemNCodeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LItemLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LItemColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LItemQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LItemNCodeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.grdRemain = new System.Windows.Forms.DataGridView();
            this.RItemNCodeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RItemLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RItemColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RItemQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RItemNCodeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.grdProgram = new System.Windows.Forms.DataGridView();
            this.PItemNCodeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PItemLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PItemColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CuttingProgram = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PItemQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeterialRemainLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.optimizeSetting1 = new ZalveZa.PageCommon.MTOptimize.OptimizeSetting();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnOptimize = new System.Windows.Forms.ToolStripButton();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.grdList = new System.Windows.Forms.DataGridView();
            this.ItemNCodeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemNCodeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnImport = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLast)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRemain)).BeginInit();
            this.panel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdProgram)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.grdLast);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(235, 304);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // grdLast
            // 
            this.grdLast.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdLast.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LItemNCodeName,
            this.LItemLength,
            this.LItemColor,
            this.LItemQty,
            this.LItemNCodeID});
            this.grdLast.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdLast.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdLast.Location = new System.Drawing.Point(3, 17);
            this.grdLast.Name = "grdLast";
            this.grdLast.RowHeadersVisible = false;
            this.grdLast.RowTemplate.Height = 23;
            this.grdLast.Size = new System.Drawing.Size(229, 284);
            this.grdLast.TabIndex = 2;
            // 
            // LItemNCodeName
            // 
            this.LItemNCodeName.DataPropertyName = "ItemNCodeName";
            this.LItemNCodeName.HeaderText = "铝材型号";
            this.LItemNCodeName.Name = "LItemNCodeName";
            this.LItemNCodeName.Width = 60;
            // 
            // LItemLength
            // 
            this.LItemLength.DataPropertyName = "ItemLength";
            this.LItemLength.HeaderText = "长度";
            this.LItemLength.Name = "LItemLength";
            this.LItemLength.Width = 55;
            // 
            // LItemColor
            // 
            this.LItemColor.DataPropertyName = "ItemColor";
            this.LItemColor.FillWeight = 60F;
            this.LItemColor.HeaderText = "颜色";
            this.LItemColor.Name = "LItemColor";
            this.LItemColor.Width = 55;
            // 
            // LItemQty
            // 
            this.LItemQty.DataPropertyName = "ItemQty";
            this.LItemQty.HeaderText = "数量";
            this.LItemQty.Name = "LItemQty";
            this.LItemQty.Width = 55;
            // 
            // LItemNCodeID
            // 
            this.LItemNCodeID.DataPropertyName = "ItemNCodeID";
            this.LItemNCodeID.Name = "LItemNCodeID";
            this.LItemNCodeID.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(234, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(235, 525);
            this.panel1.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 304);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(235, 3);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.grdRemain);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox2.Location = new System.Drawing.Point(0, 307);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(235, 218);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            // 
            // grdRemain
            // 
            this.grdRemain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdRemain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RItemNCodeName,
            this.RItemLength,
            this.RItemColor,
            this.RItemQty,
            this.RItemNCodeID});
            this.grdRemain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdRemain.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdRemain.Location = new System.Drawing.Point(3, 17);
            this.grdRemain.Name = "grdRemain";
            this.grdRemain.RowHeadersVisible = false;
            this.grdRemain.RowTemplate.Height = 23;
            this.grdRemain.Size = new System.Drawing.Size(229, 198);
            this.grdRemain.TabIndex = 2;
            // 
            // RItemNCodeName
            // 
            this.RItemNCodeName.DataPropertyName = "ItemNCodeName";
            this.RItemNCodeName.HeaderText = "铝材型号";
            this.RItemNCodeName.Name = "RItemNCodeName";
            this.RItemNCodeName.Width = 60;
            // 
            // RItemLength
            // 
            this.RItemLength.DataPropertyName = "ItemLength";
            this.RItemLength.HeaderText = "长度";
            this.RItemLength.Name = "RItemLength";
            this.RItemLength.Width = 55;
            // 
            // RItemColor
            // 
            this.RItemColor.DataPropertyName = "ItemColor";
            this.RItemColor.FillWeight = 60F;
            this.RItemColor.HeaderText = "颜色";
            this.RItemColor.Name = "RItemColor";
            this.RItemColor.Width = 55;
            // 
            // RItemQty
            // 
            this.RItemQty.DataPropertyName = "ItemQty";
            this.RItemQty.HeaderText = "数量";
            this.RItemQty.Name = "RItemQty";
            this.RItemQty.Width = 55;
            // 
            // RItemNCodeID
            // 
            this.RItemNCodeID.DataPropertyName = "ItemNCodeID";
            this.RItemNCodeID.HeaderText = "物料ID";
            this.RItemNCodeID.Name = "RItemNCodeID";
            this.RItemNCodeID.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Controls.Add(this.optimizeSetting1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(472, 35);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(556, 525);
            this.panel2.TabIndex = 4;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.grdProgram);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 162);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(556, 363);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            // 
            // grdProgram
            // 
            this.grdProgram.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdProgram.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PItemNCodeName,
            this.PItemLength,
            this.PItemColor,
            this.CuttingProgram,
            this.PItemQty,
            this.MeterialRemainLength});
            this.grdProgram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdProgram.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdProgram.Location = new System.Drawing.Point(3, 17);
            this.grdProgram.Name = "grdProgram";
            this.grdProgram.RowTemplate.Height = 23;
            this.grdProgram.Size = new System.Drawing.Size(550, 343);
            this.grdProgram.TabIndex = 1;
            // 
            // PItemNCodeName
            // 
            this.PItemNCodeName.DataPropertyName = "PItemNCodeName";
            this.PItemNCodeName.HeaderText = "铝材型号";
            this.PItemNCodeName.Name = "PItemNCodeName";
            this.PItemNCodeName.Width = 80;
            // 
            // PItemLength
            // 
            this.PItemLength.DataPropertyName = "PItemLength";
            this.PItemLength.HeaderText = "长度";
            this.PItemLength.Name = "PItemLength";
            this.PItemLength.Width = 55;
            // 
            // PItemColor
            // 
            this.PItemColor.DataPropertyName = "PItemColor";
            this.PItemColor.FillWeight = 60F;
            this.PItemColor.HeaderText = "颜色";
            this.PItemColor.Name = "PItemColor";
            this.PItemColor.Width = 55;
            // 
            // CuttingProgram
            // 
            this.CuttingProgram.DataPropertyName = "CuttingProgram";
            this.CuttingProgram.HeaderText = "切割方案";
            this.CuttingProgram.Name = "CuttingProgram";
            this.CuttingProgram.Width = 200;
            // 
            // PItemQty
            // 
            this.PItemQty.DataPropertyName = "PItemQty";
            this.PItemQty.HeaderText = "数量";
            this.PItemQty.Name = "PItemQty";
            this.PItemQty.Width = 55;
            // 
            // MeterialRemainLength
            // 
            this.MeterialRemainLength.DataPropertyName = "MeterialRemainLength";
            this.MeterialRemainLength.HeaderText = "材料剩余长度";
            this.MeterialRemainLength.Name = "MeterialRemainLength";
            // 
            // optimizeSetting1
            // 
            this.optimizeSetting1.ConsiderLenStep = false;
            this.optimizeSetting1.ConsiderStock = true;
            this.optimizeSetting1.CuttingSew = 0;
            this.optimizeSetting1.Dock = System.Windows.Forms.DockStyle.Top;
            this.optimizeSetting1.Location = new System.Drawing.Point(0, 0);
            this.optimizeSetting1.MeasureRange = "";
            this.optimizeSetting1.Name = "optimizeSetting1";
            this.optimizeSetting1.OptimizeRange = "";
            this.optimizeSetting1.RegularRuler = 100;
            this.optimizeSetting1.RejectLenght = 0;
            this.optimizeSetting1.Size = new System.Drawing.Size(556, 162);
            this.optimizeSetting1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnOptimize});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1028, 35);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "Close";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOptimize
            // 
            this.btnOptimize.Image = ((System.Drawing.Image)(resources.GetObject("btnOptimize.Image")));
            this.btnOptimize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOptimize.Name = "btnOptimize";
            this.btnOptimize.Size = new System.Drawing.Size(57, 32);
            this.btnOptimize.Text = "计算";
            this.btnOptimize.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOptimize.Click += new System.EventHandler(this.btnOptimize_Click);
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point(469, 35);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 525);
            this.splitter2.TabIndex = 6;
            this.splitter2.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.grdList);
            this.groupBox4.Controls.Add(this.panel3);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox4.Location = new System.Drawing.Point(0, 35);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(234, 525);
            this.groupBox4.TabIndex = 7;
            this.groupBox4.TabStop = false;
            // 
            // grdList
            // 
            this.grdList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ItemNCodeName,
            this.ItemLength,
            this.ItemColor,
            this.ItemQty,
            this.ItemNCodeID});
            this.grdList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdList.Location = new System.Drawing.Point(3, 50);
            this.grdList.Name = "grdList";
            this.grdList.RowHeadersVisible = false;
            this.grdList.RowTemplate.Height = 23;
            this.grdList.Size = new System.Drawing.Size(228, 472);
            this.grdList.TabIndex = 1;
            // 
            // ItemNCodeName
            // 
            this.ItemNCodeName.DataPropertyName = "ItemNCodeName";
            this.ItemNCodeName.HeaderText = "铝材型号";
            this.ItemNCodeName.Name = "ItemNCodeName";
            this.ItemNCodeName.Width = 60;
            // 
            // ItemLength
            // 
            this.ItemLength.DataPropertyName = "ItemLength";
            this.ItemLength.HeaderText = "长度";
            this.ItemLength.Name = "ItemLength";
            this.ItemLength.Width = 55;
            // 
            // ItemColor
            // 
            this.ItemColor.DataPropertyName = "ItemColor";
            this.ItemColor.FillWeight = 60F;
            this.ItemColor.HeaderText = "颜色";
            this.ItemColor.Name = "ItemColor";
            this.ItemColor.Width = 55;
            // 
            // ItemQty
            // 
            this.ItemQty.DataPropertyName = "ItemQty";
            this.ItemQty.HeaderText = "数量";
            this.ItemQty.Name = "ItemQty";
            this.ItemQty.Width = 55;
            // 
            // ItemNCodeID
            // 
            this.ItemNCodeID.DataPropertyName = "ItemNCodeID";
            this.ItemNCodeID.Name = "ItemNCodeID";
            this.ItemNCodeID.Visible = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnImport);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(3, 17);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(228, 33);
            this.panel3.TabIndex = 2;
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(9, 3);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(118, 23);
            this.btnImport.TabIndex = 0;
            this.btnImport.Text = "导入";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // frmSDOptimize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1028, 560);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmSDOptimize";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmSDOptimize";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdLast)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdRemain)).EndInit();
            this.panel2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdProgram)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel2;
        private PageCommon.MTOptimize.OptimizeSetting optimizeSetting1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.DataGridView grdProgram;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnOptimize;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.DataGridView grdList;
        private System.Windows.Forms.DataGridView grdLast;
        private System.Windows.Forms.DataGridView grdRemain;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemNCodeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemColor;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemNCodeID;
        private System.Windows.Forms.DataGridViewTextBoxColumn LItemNCodeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn LItemLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn LItemColor;
        private System.Windows.Forms.DataGridViewTextBoxColumn LItemQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn LItemNCodeID;
        private System.Windows.Forms.DataGridViewTextBoxColumn RItemNCodeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn RItemLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn RItemColor;
        private System.Windows.Forms.DataGridViewTextBoxColumn RItemQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn RItemNCodeID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PItemNCodeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn PItemLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn PItemColor;
        private System.Windows.Forms.DataGridViewTextBoxColumn PItemQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeterialRemainLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn CuttingProgram;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
