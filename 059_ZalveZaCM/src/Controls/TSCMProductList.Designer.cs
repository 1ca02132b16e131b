namespace ZalveZa.CM.Controls
{
    partial class TSCMProductList
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSCMProductList));
            this.pnlAll = new System.Windows.Forms.Panel();
            this.pnlProductList = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnSelectAll = new ZalveZa.Controls.TSImageButtonNew();
            this.btnDelSelect = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlAll.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAll
            // 
            this.pnlAll.Controls.Add(this.pnlProductList);
            this.pnlAll.Controls.Add(this.pnlTop);
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(0, 0);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new System.Drawing.Size(729, 482);
            this.pnlAll.TabIndex = 0;
            // 
            // pnlProductList
            // 
            this.pnlProductList.AutoScroll = true;
            this.pnlProductList.BackColor = System.Drawing.Color.White;
            this.pnlProductList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProductList.Location = new System.Drawing.Point(0, 34);
            this.pnlProductList.Name = "pnlProductList";
            this.pnlProductList.Size = new System.Drawing.Size(729, 448);
            this.pnlProductList.TabIndex = 1;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnDelSelect);
            this.pnlTop.Controls.Add(this.btnSelectAll);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(729, 34);
            this.pnlTop.TabIndex = 0;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectAll.ButtomText = "全选";
            this.btnSelectAll.ButtonStyle = 1;
            this.btnSelectAll.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnSelectAll.DropDown = false;
            this.btnSelectAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectAll.Image")));
            this.btnSelectAll.ItemCollection = null;
            this.btnSelectAll.Items = null;
            this.btnSelectAll.Location = new System.Drawing.Point(12, 5);
            this.btnSelectAll.MenuItems = null;
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(85, 22);
            this.btnSelectAll.TabIndex = 27;
            this.btnSelectAll.Text = "tsImageButtonNew1";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            // 
            // btnDelSelect
            // 
            this.btnDelSelect.BackColor = System.Drawing.Color.Transparent;
            this.btnDelSelect.ButtomText = "删除所选";
            this.btnDelSelect.ButtonStyle = 1;
            this.btnDelSelect.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnDelSelect.DropDown = false;
            this.btnDelSelect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnDelSelect.Image = ((System.Drawing.Image)(resources.GetObject("btnDelSelect.Image")));
            this.btnDelSelect.ItemCollection = null;
            this.btnDelSelect.Items = null;
            this.btnDelSelect.Location = new System.Drawing.Point(103, 5);
            this.btnDelSelect.MenuItems = null;
            this.btnDelSelect.Name = "btnDelSelect";
            this.btnDelSelect.Size = new System.Drawing.Size(85, 22);
            this.btnDelSelect.TabIndex = 29;
            this.btnDelSelect.Text = "tsImageButtonNew1";
            this.btnDelSelect.UseVisualStyleBackColor = true;
            // 
            // TSCMProductList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAll);
            this.Name = "TSCMProductList";
            this.Size = new System.Drawing.Size(729, 482);
            this.pnlAll.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel pnlAll;
        private System.Windows.Forms.Panel pnlProductList;
        private System.Windows.Forms.Panel pnlTop;
        private ZalveZa.Controls.TSImageButtonNew btnSelectAll;
        private ZalveZa.Controls.TSImageButtonNew btnDelSelect;
    }
}
