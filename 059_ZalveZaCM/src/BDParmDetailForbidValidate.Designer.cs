namespace ZalveZa.CM
{
    partial class BDParmDetailForbidValidate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ColumnHeader gclParmCode;
        private System.Windows.Forms.ColumnHeader gclGroupName;
        private System.Windows.Forms.ColumnHeader gclPara;
        private System.Windows.Forms.ColumnHeader GCL_Operator;
        private System.Windows.Forms.ListView lvParm;
        private System.Windows.Forms.Label lbMessage;
        private System.Windows.Forms.CheckBox cbBatch;
        private System.Windows.Forms.ColumnHeader gclRemark;


        #region Base code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvParm = new System.Windows.Forms.ListView();
            this.gclRemark = new System.Windows.Forms.ColumnHeader();
            this.gclParmCode = new System.Windows.Forms.ColumnHeader();
            this.gclGroupName = new System.Windows.Forms.ColumnHeader();
            this.GCL_Operator = new System.Windows.Forms.ColumnHeader();
            this.gclPara = new System.Windows.Forms.ColumnHeader();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.lbMessage = new System.Windows.Forms.Label();
            this.cbBatch = new System.Windows.Forms.CheckBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvParm
            // 
            this.lvParm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvParm.CheckBoxes = true;
            this.lvParm.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.gclRemark,
            this.gclParmCode,
            this.gclGroupName,
            this.GCL_Operator,
            this.gclPara});
            this.lvParm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvParm.FullRowSelect = true;
            this.lvParm.Location = new System.Drawing.Point(0, 78);
            this.lvParm.Name = "lvParm";
            this.lvParm.Size = new System.Drawing.Size(815, 368);
            this.lvParm.TabIndex = 0;
            this.lvParm.UseCompatibleStateImageBehavior = false;
            this.lvParm.View = System.Windows.Forms.View.Details;
            // 
            // gclRemark
            // 
            this.gclRemark.Text = "";
            this.gclRemark.Width = 63;
            // 
            // gclParmCode
            // 
            this.gclParmCode.Text = "名称";
            // 
            // gclGroupName
            // 
            this.gclGroupName.Text = "代码";
            this.gclGroupName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.gclGroupName.Width = 100;
            // 
            // GCL_Operator
            // 
            this.GCL_Operator.Text = "引用数";
            this.GCL_Operator.Width = 80;
            // 
            // gclPara
            // 
            this.gclPara.Text = "引用";
            this.gclPara.Width = 500;
            // 
            // btnClose
            // 
            this.btnClose.Image = global::ZalveZa.Properties.Resources.btnClose;
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = global::ZalveZa.Properties.Resources.btnForbid;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(57, 32);
            this.btnSave.Text = "禁用";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSave});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(815, 35);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // lbMessage
            // 
            this.lbMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbMessage.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMessage.ForeColor = System.Drawing.Color.Maroon;
            this.lbMessage.Location = new System.Drawing.Point(0, 35);
            this.lbMessage.Name = "label1";
            this.lbMessage.Size = new System.Drawing.Size(815, 43);
            this.lbMessage.TabIndex = 3;
            this.lbMessage.Text = "禁用后，该项将不允许被引用。确定禁用?";
            // 
            // cbBatch
            // 
            this.cbBatch.AutoSize = true;
            this.cbBatch.Location = new System.Drawing.Point(8, 80);
            this.cbBatch.Name = "cbBatch";
            this.cbBatch.Size = new System.Drawing.Size(15, 14);
            this.cbBatch.TabIndex = 2;
            this.cbBatch.UseVisualStyleBackColor = true;
            // 
            // BDParmDetailForbidValidate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbBatch);
            this.Controls.Add(this.lvParm);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.toolStrip1);
            this.Name = "BDParmDetailForbidValidate";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(815, 446);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
