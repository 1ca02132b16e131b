namespace ZalveZa.WP.Controls.NewFormulaModule
{
    partial class frmFormulaCopy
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFormulaCopy));
            this.gvwFormula = new ZalveZa.UIControl.TSDataGridView();
            this.tBtnQuery = new System.Windows.Forms.ToolStripButton();
            this.tBtnCopy = new System.Windows.Forms.ToolStripButton();
            this.iLstLink = new System.Windows.Forms.ImageList(this.components);
            this.tLstTool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvwFormula)).BeginInit();
            this.SuspendLayout();
            // 
            // tLstTool
            // 
            this.tLstTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tBtnQuery,
            this.tBtnCopy});
            // 
            // DgvLink
            // 
            this.DgvLink.AllowDrop = false;
            this.DgvLink.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;
            this.DgvLink.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.DgvLink.ColumnHeadersHorizontalScrollBarPolicy = System.Windows.Forms.ScrollBarPolicy.Never;
            this.DgvLink.ColumnHeadersScrollBarNonBlankArea = ZalveZa.UIBase.enTSScrollableBlankArea.FillingWithGridBackColor;
            this.DgvLink.ColumnHeadersScrollBarPolicy = ZalveZa.UIBase.enTSScrollBarPolicy.ManualDisplay;
            this.DgvLink.ColumnHeadersVerticalScrollBarPolicy = System.Windows.Forms.ScrollBarPolicy.Never;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F);
            this.DgvLink.DefaultCellStyle = dataGridViewCellStyle2;
            this.DgvLink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvLink.IsDynamicVirtualMode = true;
            this.DgvLink.Location = new System.Drawing.Point(0, 25);
            this.DgvLink.ReadOnly = true;
            this.DgvLink.RowHeadersWidth = 27;
            this.DgvLink.ShowCellTipOnElided = false;
            this.DgvLink.Size = new System.Drawing.Size(255, 1);
            this.DgvLink.TabIndex = 1;
            // 
            // gvwFormula
            // 
            this.gvwFormula.AllowUserToAddRows = false;
            this.gvwFormula.AllowUserToDeleteRows = false;
            this.gvwFormula.AllowUserToResizeRows = false;
            this.gvwFormula.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;
            this.gvwFormula.ColumnHeadersHorizontalScrollBarPolicy = System.Windows.Forms.ScrollBarPolicy.Never;
            this.gvwFormula.ColumnHeadersScrollBarNonBlankArea = ZalveZa.UIBase.enTSScrollableBlankArea.FillingWithGridBackColor;
            this.gvwFormula.ColumnHeadersScrollBarPolicy = ZalveZa.UIBase.enTSScrollBarPolicy.ManualDisplay;
            this.gvwFormula.ColumnHeadersVerticalScrollBarPolicy = System.Windows.Forms.ScrollBarPolicy.Never;
            this.gvwFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvwFormula.IsDynamicVirtualMode = true;
            this.gvwFormula.Location = new System.Drawing.Point(0, 25);
            this.gvwFormula.MultiSelect = false;
            this.gvwFormula.Name = "gvwFormula";
            this.gvwFormula.ReadOnly = true;
            this.gvwFormula.RowHeadersWidth = 27;
            this.gvwFormula.RowTemplate.Height = 23;
            this.gvwFormula.ShowCellTipOnElided = false;
            this.gvwFormula.Size = new System.Drawing.Size(582, 360);
            this.gvwFormula.TabIndex = 0;
            // 
            // tBtnQuery
            // 
            this.tBtnQuery.Image = ((System.Drawing.Image)(resources.GetObject("tBtnQuery.Image")));
            this.tBtnQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnQuery.Name = "tBtnQuery";
            this.tBtnQuery.Size = new System.Drawing.Size(48, 22);
            this.tBtnQuery.Text = "查询";
            this.tBtnQuery.Click += new System.EventHandler(this.QueryClick);
            // 
            // tBtnCopy
            // 
            this.tBtnCopy.Image = ((System.Drawing.Image)(resources.GetObject("tBtnCopy.Image")));
            this.tBtnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnCopy.Name = "tBtnCopy";
            this.tBtnCopy.Size = new System.Drawing.Size(48, 22);
            this.tBtnCopy.Text = "保存";
            this.tBtnCopy.Click += new System.EventHandler(this.CopyClick);
            // 
            // iLstLink
            // 
            this.iLstLink.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iLstLink.ImageStream")));
            this.iLstLink.TransparentColor = System.Drawing.Color.Transparent;
            this.iLstLink.Images.SetKeyName(0, "Query.bmp");
            this.iLstLink.Images.SetKeyName(1, "New.bmp");
            this.iLstLink.Images.SetKeyName(2, "Save.bmp");
            this.iLstLink.Images.SetKeyName(3, "Print.bmp");
            this.iLstLink.Images.SetKeyName(4, "Exit.bmp");
            this.iLstLink.Images.SetKeyName(5, "Modify.bmp");
            this.iLstLink.Images.SetKeyName(6, "MES.bmp");
            // 
            // frmFormulaCopy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 385);
            this.Controls.Add(this.gvwFormula);
            this.Controls.Add(this.DgvLink);
            this.Font = new System.Drawing.Font("宋体", 9F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmFormulaCopy";
            this.SaveMode = ZalveZa.UIBase.enuSaveMode.TopRight;
            this.Text = "公式复制";
            this.tLstTool.ResumeLayout(false);
            this.tLstTool.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvwFormula)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ZalveZa.UIControl.TSDataGridView gvwFormula;
        private System.Windows.Forms.ToolStripButton tBtnQuery;
        private System.Windows.Forms.ToolStripButton tBtnCopy;
        private System.Windows.Forms.ImageList iLstLink;
    }
}
