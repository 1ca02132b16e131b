namespace ZalveZa.BD {
  partial class BDWebOrderForbidItem {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDWebOrderForbidItem));
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
      this.btnSave = new ZalveZa.Controls.ERPToolButtonPerm();
      this.pnlTips = new System.Windows.Forms.Panel();
      this.label1 = new System.Windows.Forms.Label();
      this.pnlMain = new System.Windows.Forms.Panel();
      this.tabMain = new System.Windows.Forms.TabControl();
      this.tpItemProperty = new System.Windows.Forms.TabPage();
      this.tpItem = new System.Windows.Forms.TabPage();
      this.tvProduct = new System.Windows.Forms.TreeView();
      this.mtvList = new System.Windows.Forms.TreeView();
      this.toolStrip1.SuspendLayout();
      this.pnlTips.SuspendLayout();
      this.pnlMain.SuspendLayout();
      this.tabMain.SuspendLayout();
      this.tpItemProperty.SuspendLayout();
      this.tpItem.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStrip1
      // 
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSave});
      this.toolStrip1.Location = new System.Drawing.Point(0, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.Size = new System.Drawing.Size(441, 35);
      this.toolStrip1.TabIndex = 7;
      this.toolStrip1.Text = "";
      // 
      // btnClose
      // 
      this.btnClose.ButtonOperationCode = null;
      this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
      this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(33, 32);
      this.btnClose.Text = "";
      this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // 
      // btnSave
      // 
      this.btnSave.ButtonOperationCode = null;
      this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
      this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(33, 32);
      this.btnSave.Text = "";
      this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // 
      // pnlTips
      // 
      this.pnlTips.Controls.Add(this.label1);
      this.pnlTips.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTips.Location = new System.Drawing.Point(0, 35);
      this.pnlTips.Name = "pnlTips";
      this.pnlTips.Size = new System.Drawing.Size(441, 61);
      this.pnlTips.TabIndex = 8;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(4, 4);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(353, 48);
      this.label1.TabIndex = 0;
      this.label1.Text = "";
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add(this.tabMain);
      this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlMain.Location = new System.Drawing.Point(0, 96);
      this.pnlMain.Name = "pnlMain";
      this.pnlMain.Size = new System.Drawing.Size(441, 521);
      this.pnlMain.TabIndex = 9;
      // 
      // tabMain
      // 
      this.tabMain.Controls.Add(this.tpItemProperty);
      this.tabMain.Controls.Add(this.tpItem);
      this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabMain.Location = new System.Drawing.Point(0, 0);
      this.tabMain.Name = "tabMain";
      this.tabMain.SelectedIndex = 0;
      this.tabMain.Size = new System.Drawing.Size(441, 521);
      this.tabMain.TabIndex = 0;
      // 
      // tpItemProperty
      // 
      this.tpItemProperty.Controls.Add(this.mtvList);
      this.tpItemProperty.Location = new System.Drawing.Point(4, 22);
      this.tpItemProperty.Name = "tpItemProperty";
      this.tpItemProperty.Padding = new System.Windows.Forms.Padding(3);
      this.tpItemProperty.Size = new System.Drawing.Size(433, 495);
      this.tpItemProperty.TabIndex = 0;
      this.tpItemProperty.Text = "";
      this.tpItemProperty.UseVisualStyleBackColor = true;
      // 
      // tpItem
      // 
      this.tpItem.Controls.Add(this.tvProduct);
      this.tpItem.Location = new System.Drawing.Point(4, 22);
      this.tpItem.Name = "tpItem";
      this.tpItem.Padding = new System.Windows.Forms.Padding(3);
      this.tpItem.Size = new System.Drawing.Size(433, 495);
      this.tpItem.TabIndex = 1;
      this.tpItem.Text = "";
      this.tpItem.UseVisualStyleBackColor = true;
      // 
      // tvProduct
      // 
      this.tvProduct.CheckBoxes = true;
      this.tvProduct.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tvProduct.Location = new System.Drawing.Point(3, 3);
      this.tvProduct.Name = "tvProduct";
      this.tvProduct.Size = new System.Drawing.Size(427, 489);
      this.tvProduct.TabIndex = 9;
      // 
      // mtvList
      // 
      this.mtvList.CheckBoxes = true;
      this.mtvList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mtvList.Location = new System.Drawing.Point(3, 3);
      this.mtvList.Name = "mtvList";
      this.mtvList.Size = new System.Drawing.Size(427, 489);
      this.mtvList.TabIndex = 10;
      // 
      // BDWebOrderForbidItem
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlMain);
      this.Controls.Add(this.pnlTips);
      this.Controls.Add(this.toolStrip1);
      this.Name = "BDWebOrderForbidItem";
      this.Size = new System.Drawing.Size(441, 617);
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.pnlTips.ResumeLayout(false);
      this.pnlTips.PerformLayout();
      this.pnlMain.ResumeLayout(false);
      this.tabMain.ResumeLayout(false);
      this.tpItemProperty.ResumeLayout(false);
      this.tpItem.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.ToolStrip toolStrip1;
    private ZalveZa.Controls.ERPToolButtonPerm btnClose;
    private ZalveZa.Controls.ERPToolButtonPerm btnSave;
    private System.Windows.Forms.Panel pnlTips;
    private System.Windows.Forms.Panel pnlMain;
    private System.Windows.Forms.TabControl tabMain;
    private System.Windows.Forms.TabPage tpItemProperty;
    private System.Windows.Forms.TabPage tpItem;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TreeView tvProduct;
    private System.Windows.Forms.TreeView mtvList;
  }
}
