namespace ZalveZa.BD.SLDoorGlass
{
    partial class frmFBSetting
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFBSetting));
            this.cbLRContainFB = new System.Windows.Forms.CheckBox();
            this.cbBUContainFB = new System.Windows.Forms.CheckBox();
            this.cbHTContainFB = new System.Windows.Forms.CheckBox();
            this.cbSTContainFB = new System.Windows.Forms.CheckBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsBtnClose = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbLRContainFB
            // 
            this.cbLRContainFB.AutoSize = true;
            this.cbLRContainFB.Location = new System.Drawing.Point(42, 37);
            this.cbLRContainFB.Name = "cbLRContainFB";
            this.cbLRContainFB.Size = new System.Drawing.Size(150, 16);
            this.cbLRContainFB.TabIndex = 6;
            this.cbLRContainFB.Text = "门扇用前身尺寸备注生产";
            this.cbLRContainFB.UseVisualStyleBackColor = true;
            // 
            // cbBUContainFB
            // 
            this.cbBUContainFB.AutoSize = true;
            this.cbBUContainFB.Location = new System.Drawing.Point(42, 68);
            this.cbBUContainFB.Name = "cbBUContainFB";
            this.cbBUContainFB.Size = new System.Drawing.Size(150, 16);
            this.cbBUContainFB.TabIndex = 7;
            this.cbBUContainFB.Text = "玻挂用前身尺寸备注生产";
            this.cbBUContainFB.UseVisualStyleBackColor = true;
            // 
            // cbHTContainFB
            // 
            this.cbHTContainFB.AutoSize = true;
            this.cbHTContainFB.Location = new System.Drawing.Point(42, 99);
            this.cbHTContainFB.Name = "cbHTContainFB";
            this.cbHTContainFB.Size = new System.Drawing.Size(138, 16);
            this.cbHTContainFB.TabIndex = 8;
            this.cbHTContainFB.Text = "怀包用前身尺寸炒单";
            this.cbHTContainFB.UseVisualStyleBackColor = true;
            // 
            // cbSTContainFB
            // 
            this.cbSTContainFB.AutoSize = true;
            this.cbSTContainFB.Location = new System.Drawing.Point(42, 131);
            this.cbSTContainFB.Name = "cbSTContainFB";
            this.cbSTContainFB.Size = new System.Drawing.Size(138, 16);
            this.cbSTContainFB.TabIndex = 9;
            this.cbSTContainFB.Text = "てチ用前身尺寸炒单";
            this.cbSTContainFB.UseVisualStyleBackColor = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnClose,
            this.btnSave});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(223, 25);
            this.toolStrip1.TabIndex = 10;
            this.toolStrip1.Text = "";
            // 
            // tsBtnClose
            // 
            this.tsBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.tsBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnClose.Name = "btnClose";
            this.tsBtnClose.Size = new System.Drawing.Size(33, 22);
            this.tsBtnClose.Text = "";
            this.tsBtnClose.Click += new System.EventHandler(this.tsBtnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(33, 22);
            this.btnSave.Text = "";
            this.btnSave.Click += new System.EventHandler(this.tsBtnSave_Click);
            // 
            // frmFBSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.cbSTContainFB);
            this.Controls.Add(this.cbHTContainFB);
            this.Controls.Add(this.cbBUContainFB);
            this.Controls.Add(this.cbLRContainFB);
            this.Name = "frmFBSetting";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(223, 153);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbLRContainFB;
        private System.Windows.Forms.CheckBox cbBUContainFB;
        private System.Windows.Forms.CheckBox cbHTContainFB;
        private System.Windows.Forms.CheckBox cbSTContainFB;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsBtnClose;
        private System.Windows.Forms.ToolStripButton btnSave;
    }
}
