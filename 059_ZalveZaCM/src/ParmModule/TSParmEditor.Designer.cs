namespace ZalveZa.CM.ParmModule
{
    partial class TSParmEditor
    {
        /// <summary> - 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> - 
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

        /// <summary> - 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.lblSetting = new System.Windows.Forms.Label();
            this.btnChoose = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsMenu
            // 
            this.cmsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsEdit,
            this.tsDelete,
            this.btnChoose});
            this.cmsMenu.Name = "cmsMenu";
            this.cmsMenu.Size = new System.Drawing.Size(153, 92);
            // 
            // tsEdit
            // 
            this.tsEdit.Name = "tsEdit";
            this.tsEdit.Size = new System.Drawing.Size(152, 22);
            this.tsEdit.Text = "";
            this.tsEdit.Click += new System.EventHandler(this.tsEdit_Click);
            // 
            // tsDelete
            // 
            this.tsDelete.Name = "tsDelete";
            this.tsDelete.Size = new System.Drawing.Size(152, 22);
            this.tsDelete.Text = "";
            this.tsDelete.Click += new System.EventHandler(this.tsDelete_Click);
            // 
            // lblSetting
            // 
            this.lblSetting.Location = new System.Drawing.Point(180, 18);
            this.lblSetting.Name = "lblSetting";
            this.lblSetting.Size = new System.Drawing.Size(29, 21);
            this.lblSetting.TabIndex = 3;
            this.lblSetting.Text = "";
            // 
            // btnChoose
            // 
            this.btnChoose.Name = "btnChoose";
            this.btnChoose.Size = new System.Drawing.Size(152, 22);
            this.btnChoose.Text = "";
            this.btnChoose.Click += new System.EventHandler(this.btnChoose_Click);
            // 
            // TSParmEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lblSetting);
            this.Name = "TSParmEditor";
            this.Size = new System.Drawing.Size(212, 63);
            this.cmsMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem tsDelete;
        private System.Windows.Forms.ContextMenuStrip cmsMenu;
        private System.Windows.Forms.ToolStripMenuItem tsEdit;
        private System.Windows.Forms.Label lblSetting;
        private System.Windows.Forms.ToolStripMenuItem btnChoose;
    }
}
