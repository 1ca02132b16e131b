namespace ZalveZa.SM.MaterialConfig
{
	partial class ItemCompanyQuery
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary> 
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.grdItemSet = new ZalveZa.Controls.TSDataGridViewExt();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnFilter = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.grdItemSet)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grdItemSet
			// 
			this.grdItemSet.AllowUserToDeleteRows = false;
			this.grdItemSet.AllowUserToOrderColumns = true;
			this.grdItemSet.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdItemSet.IncludeNCodeForbidden = false;
			this.grdItemSet.Location = new System.Drawing.Point(0, 0);
			this.grdItemSet.Name = "grdItemSet";
			this.grdItemSet.ReadOnly = true;
			this.grdItemSet.RowTemplate.Height = 23;
			this.grdItemSet.Size = new System.Drawing.Size(750, 498);
			this.grdItemSet.TabIndex = 3;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnFilter);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 498);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(750, 37);
			this.panel1.TabIndex = 4;
			// 
			// btnFilter
			// 
			this.btnFilter.Location = new System.Drawing.Point(7, 7);
			this.btnFilter.Name = "btnFilter";
			this.btnFilter.Size = new System.Drawing.Size(75, 23);
			this.btnFilter.TabIndex = 0;
			this.btnFilter.Text = "表格设置";
			this.btnFilter.UseVisualStyleBackColor = true;
			this.btnFilter.Click += new System.EventHandler(this.btn_Click);
			// 
			// ItemCompanyQuery
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.grdItemSet);
			this.Controls.Add(this.panel1);
			this.Name = "ItemCompanyQuery";
			this.Size = new System.Drawing.Size(750, 535);
			((System.ComponentModel.ISupportInitialize)(this.grdItemSet)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

        }

		#endregion
        private ZalveZa.Controls.TSDataGridViewExt grdItemSet;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnFilter;
	}
}
