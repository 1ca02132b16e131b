namespace ZalveZa.IM
{
    partial class IMBalStockValue_q
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IMBalStockValue_q));
            this.label1 = new System.Windows.Forms.Label();
            this.lblTotalAmount = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblMarketAmount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblDiffAmount = new System.Windows.Forms.Label();
            this.tbStockValue = new System.Windows.Forms.TabControl();
            this.tpMeterial = new System.Windows.Forms.TabPage();
            this.pnlLoading = new System.Windows.Forms.Panel();
            this.lblLoadText = new System.Windows.Forms.Label();
            this.grdMeterial = new ZalveZa.Controls.TSDataGridViewExt();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tpGlass = new System.Windows.Forms.TabPage();
            this.grdGlass = new ZalveZa.Controls.TSDataGridViewExt();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblTotalGlassAmount = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tpFitting = new System.Windows.Forms.TabPage();
            this.grdFitting = new ZalveZa.Controls.TSDataGridViewExt();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblTotalFittingAmount = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnFilter = new System.Windows.Forms.ToolStripButton();
            this.btnCalculateMeterial = new System.Windows.Forms.ToolStripButton();
            this.btnCalculateGlass = new System.Windows.Forms.ToolStripButton();
            this.btnCalculateFitting = new System.Windows.Forms.ToolStripButton();
            this.btnNotPriceStockBill = new System.Windows.Forms.ToolStripButton();
            this.tmrLoadingUpdate = new System.Windows.Forms.Timer(this.components);
            this.tbStockValue.SuspendLayout();
            this.tpMeterial.SuspendLayout();
            this.pnlLoading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMeterial)).BeginInit();
            this.panel2.SuspendLayout();
            this.tpGlass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdGlass)).BeginInit();
            this.panel3.SuspendLayout();
            this.tpFitting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFitting)).BeginInit();
            this.panel4.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(14, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 14);
            this.label1.TabIndex = 3;
            this.label1.Text = "";
            // 
            // lblTotalAmount
            // 
            this.lblTotalAmount.AutoSize = true;
            this.lblTotalAmount.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lblTotalAmount.ForeColor = System.Drawing.Color.Black;
            this.lblTotalAmount.Location = new System.Drawing.Point(147, 9);
            this.lblTotalAmount.Name = "lblTotalAmount";
            this.lblTotalAmount.Size = new System.Drawing.Size(31, 14);
            this.lblTotalAmount.TabIndex = 4;
            this.lblTotalAmount.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(261, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(127, 14);
            this.label2.TabIndex = 5;
            this.label2.Text = "";
            // 
            // lblMarketAmount
            // 
            this.lblMarketAmount.AutoSize = true;
            this.lblMarketAmount.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lblMarketAmount.ForeColor = System.Drawing.Color.Black;
            this.lblMarketAmount.Location = new System.Drawing.Point(394, 9);
            this.lblMarketAmount.Name = "lblMarketAmount";
            this.lblMarketAmount.Size = new System.Drawing.Size(31, 14);
            this.lblMarketAmount.TabIndex = 6;
            this.lblMarketAmount.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(515, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 14);
            this.label3.TabIndex = 7;
            this.label3.Text = "";
            // 
            // lblDiffAmount
            // 
            this.lblDiffAmount.AutoSize = true;
            this.lblDiffAmount.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lblDiffAmount.ForeColor = System.Drawing.Color.Black;
            this.lblDiffAmount.Location = new System.Drawing.Point(618, 9);
            this.lblDiffAmount.Name = "lblDiffAmount";
            this.lblDiffAmount.Size = new System.Drawing.Size(31, 14);
            this.lblDiffAmount.TabIndex = 8;
            this.lblDiffAmount.Text = "";
            // 
            // tbStockValue
            // 
            this.tbStockValue.Controls.Add(this.tpMeterial);
            this.tbStockValue.Controls.Add(this.tpGlass);
            this.tbStockValue.Controls.Add(this.tpFitting);
            this.tbStockValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbStockValue.Location = new System.Drawing.Point(0, 35);
            this.tbStockValue.Name = "tbStockValue";
            this.tbStockValue.SelectedIndex = 0;
            this.tbStockValue.Size = new System.Drawing.Size(942, 514);
            this.tbStockValue.TabIndex = 0;
            // 
            // tpMeterial
            // 
            this.tpMeterial.Controls.Add(this.grdMeterial);
            this.tpMeterial.Controls.Add(this.panel2);
            this.tpMeterial.Location = new System.Drawing.Point(4, 22);
            this.tpMeterial.Name = "tpMeterial";
            this.tpMeterial.Padding = new System.Windows.Forms.Padding(3);
            this.tpMeterial.Size = new System.Drawing.Size(934, 488);
            this.tpMeterial.TabIndex = 0;
            this.tpMeterial.Text = "";
            this.tpMeterial.UseVisualStyleBackColor = true;
            // 
            // pnlLoading
            // 
            this.pnlLoading.Controls.Add(this.lblLoadText);
            this.pnlLoading.Location = new System.Drawing.Point(345, 228);
            this.pnlLoading.Name = "pnlLoading";
            this.pnlLoading.Size = new System.Drawing.Size(241, 49);
            this.pnlLoading.TabIndex = 10;
            this.pnlLoading.Visible = false;
            // 
            // lblLoadText
            // 
            this.lblLoadText.AutoSize = true;
            this.lblLoadText.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLoadText.Location = new System.Drawing.Point(30, 19);
            this.lblLoadText.Name = "lblLoadText";
            this.lblLoadText.Size = new System.Drawing.Size(67, 14);
            this.lblLoadText.TabIndex = 0;
            this.lblLoadText.Text = "";
            // 
            // grdMeterial
            // 
            this.grdMeterial.AllowUserToDeleteRows = false;
            this.grdMeterial.AllowUserToOrderColumns = true;
            this.grdMeterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMeterial.IncludeNCodeForbidden = false;
            this.grdMeterial.Location = new System.Drawing.Point(3, 35);
            this.grdMeterial.Name = "grdMeterial";
            this.grdMeterial.ReadOnly = true;
            this.grdMeterial.RowTemplate.Height = 23;
            this.grdMeterial.Size = new System.Drawing.Size(928, 450);
            this.grdMeterial.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.lblTotalAmount);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.lblMarketAmount);
            this.panel2.Controls.Add(this.lblDiffAmount);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(928, 32);
            this.panel2.TabIndex = 9;
            // 
            // tpGlass
            // 
            this.tpGlass.Controls.Add(this.grdGlass);
            this.tpGlass.Controls.Add(this.panel3);
            this.tpGlass.Location = new System.Drawing.Point(4, 22);
            this.tpGlass.Name = "tpGlass";
            this.tpGlass.Padding = new System.Windows.Forms.Padding(3);
            this.tpGlass.Size = new System.Drawing.Size(934, 488);
            this.tpGlass.TabIndex = 1;
            this.tpGlass.Text = "";
            this.tpGlass.UseVisualStyleBackColor = true;
            // 
            // grdGlass
            // 
            this.grdGlass.AllowUserToDeleteRows = false;
            this.grdGlass.AllowUserToOrderColumns = true;
            this.grdGlass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdGlass.IncludeNCodeForbidden = false;
            this.grdGlass.Location = new System.Drawing.Point(3, 35);
            this.grdGlass.Name = "grdGlass";
            this.grdGlass.ReadOnly = true;
            this.grdGlass.RowTemplate.Height = 23;
            this.grdGlass.Size = new System.Drawing.Size(928, 450);
            this.grdGlass.TabIndex = 4;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblTotalGlassAmount);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(928, 32);
            this.panel3.TabIndex = 10;
            // 
            // lblTotalGlassAmount
            // 
            this.lblTotalGlassAmount.AutoSize = true;
            this.lblTotalGlassAmount.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lblTotalGlassAmount.ForeColor = System.Drawing.Color.Black;
            this.lblTotalGlassAmount.Location = new System.Drawing.Point(147, 9);
            this.lblTotalGlassAmount.Name = "lblTotalGlassAmount";
            this.lblTotalGlassAmount.Size = new System.Drawing.Size(31, 14);
            this.lblTotalGlassAmount.TabIndex = 4;
            this.lblTotalGlassAmount.Text = "";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(14, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(127, 14);
            this.label6.TabIndex = 3;
            this.label6.Text = "";
            // 
            // tpFitting
            // 
            this.tpFitting.Controls.Add(this.grdFitting);
            this.tpFitting.Controls.Add(this.panel4);
            this.tpFitting.Location = new System.Drawing.Point(4, 22);
            this.tpFitting.Name = "tpFitting";
            this.tpFitting.Size = new System.Drawing.Size(934, 488);
            this.tpFitting.TabIndex = 2;
            this.tpFitting.Text = "";
            this.tpFitting.UseVisualStyleBackColor = true;
            // 
            // grdFitting
            // 
            this.grdFitting.AllowUserToDeleteRows = false;
            this.grdFitting.AllowUserToOrderColumns = true;
            this.grdFitting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFitting.IncludeNCodeForbidden = false;
            this.grdFitting.Location = new System.Drawing.Point(0, 32);
            this.grdFitting.Name = "grdFitting";
            this.grdFitting.ReadOnly = true;
            this.grdFitting.RowTemplate.Height = 23;
            this.grdFitting.Size = new System.Drawing.Size(934, 456);
            this.grdFitting.TabIndex = 5;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblTotalFittingAmount);
            this.panel4.Controls.Add(this.label12);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(934, 32);
            this.panel4.TabIndex = 11;
            // 
            // lblTotalFittingAmount
            // 
            this.lblTotalFittingAmount.AutoSize = true;
            this.lblTotalFittingAmount.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lblTotalFittingAmount.ForeColor = System.Drawing.Color.Black;
            this.lblTotalFittingAmount.Location = new System.Drawing.Point(147, 9);
            this.lblTotalFittingAmount.Name = "lblTotalFittingAmount";
            this.lblTotalFittingAmount.Size = new System.Drawing.Size(31, 14);
            this.lblTotalFittingAmount.TabIndex = 4;
            this.lblTotalFittingAmount.Text = "";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(14, 9);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(127, 14);
            this.label12.TabIndex = 3;
            this.label12.Text = "";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnFilter,
            this.btnCalculateMeterial,
            this.btnCalculateGlass,
            this.btnCalculateFitting,
            this.btnNotPriceStockBill});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(942, 35);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.tsb_Click);
            // 
            // btnFilter
            // 
            this.btnFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnFilter.Image")));
            this.btnFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(57, 32);
            this.btnFilter.Text = "";
            this.btnFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFilter.Click += new System.EventHandler(this.btnReCalculate_Click);
            // 
            // btnCalculateMeterial
            // 
            this.btnCalculateMeterial.Image = ((System.Drawing.Image)(resources.GetObject("btnCalculateMeterial.Image")));
            this.btnCalculateMeterial.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCalculateMeterial.Name = "btnCalculateMeterial";
            this.btnCalculateMeterial.Size = new System.Drawing.Size(189, 32);
            this.btnCalculateMeterial.Text = "";
            this.btnCalculateMeterial.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCalculateMeterial.Click += new System.EventHandler(this.btn_ReCalculateMeterail_Click);
            // 
            // btnCalculateGlass
            // 
            this.btnCalculateGlass.Image = ((System.Drawing.Image)(resources.GetObject("btnCalculateGlass.Image")));
            this.btnCalculateGlass.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCalculateGlass.Name = "btnCalculateGlass";
            this.btnCalculateGlass.Size = new System.Drawing.Size(189, 32);
            this.btnCalculateGlass.Text = "";
            this.btnCalculateGlass.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCalculateGlass.Click += new System.EventHandler(this.btn_ReCalculateGlass_Click);
            // 
            // btnCalculateFitting
            // 
            this.btnCalculateFitting.Image = ((System.Drawing.Image)(resources.GetObject("btnCalculateFitting.Image")));
            this.btnCalculateFitting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCalculateFitting.Name = "btnCalculateFitting";
            this.btnCalculateFitting.Size = new System.Drawing.Size(189, 32);
            this.btnCalculateFitting.Text = "";
            this.btnCalculateFitting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCalculateFitting.Click += new System.EventHandler(this.btn_ReCalculateFitting_Click);
            // 
            // btnNotPriceStockBill
            // 
            this.btnNotPriceStockBill.Image = ((System.Drawing.Image)(resources.GetObject("btnNotPriceStockBill.Image")));
            this.btnNotPriceStockBill.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNotPriceStockBill.Name = "btnNotPriceStockBill";
            this.btnNotPriceStockBill.Size = new System.Drawing.Size(117, 32);
            this.btnNotPriceStockBill.Text = "";
            this.btnNotPriceStockBill.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNotPriceStockBill.Click += new System.EventHandler(this.btnNotPriceStockBill_Click);
            // 
            // tmrLoadingUpdate
            // 
            this.tmrLoadingUpdate.Tick += new System.EventHandler(this.tmrLoadingUpdate_Tick);
            // 
            // IMBalStockValue_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlLoading);
            this.Controls.Add(this.tbStockValue);
            this.Controls.Add(this.toolStrip1);
            this.Name = "IMBalStockValue_q";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(942, 549);
            this.tbStockValue.ResumeLayout(false);
            this.tpMeterial.ResumeLayout(false);
            this.pnlLoading.ResumeLayout(false);
            this.pnlLoading.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMeterial)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tpGlass.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdGlass)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tpFitting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFitting)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblTotalAmount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblMarketAmount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblDiffAmount;
        private System.Windows.Forms.TabControl tbStockValue;
        private System.Windows.Forms.TabPage tpMeterial;
        private System.Windows.Forms.TabPage tpGlass;
        private System.Windows.Forms.TabPage tpFitting;
        private ZalveZa.Controls.TSDataGridViewExt grdMeterial;
        private ZalveZa.Controls.TSDataGridViewExt grdGlass;
        private ZalveZa.Controls.TSDataGridViewExt grdFitting;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnCalculateFitting;
        private System.Windows.Forms.ToolStripButton btnCalculateMeterial;
        private System.Windows.Forms.ToolStripButton btnCalculateGlass;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblTotalGlassAmount;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label lblTotalFittingAmount;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ToolStripButton btnNotPriceStockBill;
        private System.Windows.Forms.ToolStripButton btnFilter;
        private System.Windows.Forms.Panel pnlLoading;
        private System.Windows.Forms.Label lblLoadText;
        private System.Windows.Forms.Timer tmrLoadingUpdate;
    }
}
