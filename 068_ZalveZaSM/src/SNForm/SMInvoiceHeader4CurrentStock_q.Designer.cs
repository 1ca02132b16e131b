namespace ZalveZa.SM.SNForm
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using ZalveZa.Controls;
    using ZalveZa.Styles;
    using ZalveZa.UIControl;

    public partial class SMInvoiceHeader4CurrentStock_q
    {
        // Methods
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SMInvoiceHeader4CurrentStock_q));
            this.toolStrip1 = new ZalveZa.Controls.ERPToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.tabControl1 = new TabControl();
            this.tpStock = new TabPage();
            this.groupBox2 = new GroupBox();
            this.grdStock = new TSDataGridViewExt();
            this.groupBox1 = new GroupBox();
            this.txtCustomerNCodeName = new TSEditor();
            this.panel1 = new Panel();
            this.btnFilter = new Button();
            this.txtDetailCoding = new TSEditor();
            this.txtInvoiceName = new TSEditor();
            this.tpLocation = new TabPage();
            this.tpInvoiceCurrentStockStatus = new TabPage();
            this.groupBox3 = new GroupBox();
            this.groupBox5 = new GroupBox();
            this.grdStockLocation = new TSDataGridViewExt();
            this.grdInvoiceCurrentStock = new TSDataGridViewExt();
            this.groupBox4 = new GroupBox();
            this.txtInStockTimeTo = new TSEditor();
            this.txtInStockTime = new TSEditor();
            this.txtLocationName = new TSEditor();
            this.panel2 = new Panel();
            this.btnFilter2 = new Button();
            this.txtCustomBrand2 = new TSEditor();
            this.txtInvoiceName2 = new TSEditor();
            this.toolTipStock = new ToolTip(this.components);
            this.btnConfig = new ZalveZa.Controls.ERPToolButtonPerm();
            this.toolStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpStock.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize) this.grdStock).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tpLocation.SuspendLayout();
            this.tpInvoiceCurrentStockStatus.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((ISupportInitialize) this.grdStockLocation).BeginInit();
            ((ISupportInitialize) this.grdInvoiceCurrentStock).BeginInit();
            this.groupBox4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnConfig});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(861, 35);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "btnClose";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_ButtonClick);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpStock);
            this.tabControl1.Controls.Add(this.tpLocation);
            this.tabControl1.Controls.Add(this.tpInvoiceCurrentStockStatus);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 35);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(861, 362);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tpStock
            // 
            this.tpStock.Controls.Add(this.groupBox2);
            this.tpStock.Controls.Add(this.groupBox1);
            this.tpStock.Location = new System.Drawing.Point(4, 22);
            this.tpStock.Name = "tabPage1";
            this.tpStock.Padding = new System.Windows.Forms.Padding(3);
            this.tpStock.Size = new System.Drawing.Size(853, 336);
            this.tpStock.TabIndex = 0;
            this.tpStock.Text = "当前库存明细";
            this.tpStock.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.grdStock);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 59);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(847, 274);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "";
            // 
            // grdStock
            // 
            this.grdStock.AllowUserToDeleteRows = false;
            this.grdStock.AllowUserToOrderColumns = true;
            this.grdStock.CanPaste = true;
            ((ZalveZa.UIControl.TSDataGridView)this.grdStock).ColumnNotDisplayQuickFilter = ((System.Collections.Generic.List<string>)(resources.GetObject("grdStock.ColumnNotDisplayQuickFilter")));
            this.grdStock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdStock.IncludeNCodeForbidden = false;
            this.grdStock.Location = new System.Drawing.Point(3, 17);
            this.grdStock.Name = "grdStock";
            this.grdStock.ReadOnly = true;
            this.grdStock.RowTemplate.Height = 23;
            this.grdStock.Size = new System.Drawing.Size(841, 254);
            this.grdStock.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtCustomerNCodeName);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.txtDetailCoding);
            this.groupBox1.Controls.Add(this.txtInvoiceName);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(847, 56);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // txtCustomerNCodeName
            // 
            this.txtCustomerNCodeName.AlwaysPromptItemModel = false;
            this.txtCustomerNCodeName.CanBeEmpty = true;
            this.txtCustomerNCodeName.Caption = "";
            this.txtCustomerNCodeName.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.txtCustomerNCodeName.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtCustomerNCodeName.FormatString = "";
            this.txtCustomerNCodeName.IncludeNCodeForbidden = false;
            this.txtCustomerNCodeName.Location = new System.Drawing.Point(415, 20);
            this.txtCustomerNCodeName.Name = "txtCustomerNCodeName";
            this.txtCustomerNCodeName.NCodeClassID = 0;
            this.txtCustomerNCodeName.PromptBizObjID = 0;
            this.txtCustomerNCodeName.ResetInputPromptDataNextTime = false;
            this.txtCustomerNCodeName.SelectionStart = 0;
            this.txtCustomerNCodeName.ShowImageBox = false;
            this.txtCustomerNCodeName.Size = new System.Drawing.Size(178, 22);
            this.txtCustomerNCodeName.TabIndex = 27;
            this.txtCustomerNCodeName.Text = "";
            this.txtCustomerNCodeName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtCustomerNCodeName.WordWrap = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnFilter);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(765, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(79, 36);
            this.panel1.TabIndex = 26;
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(3, 6);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(75, 23);
            this.btnFilter.TabIndex = 25;
            this.btnFilter.Text = "查询";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // txtDetailCoding
            // 
            this.txtDetailCoding.AlwaysPromptItemModel = false;
            this.txtDetailCoding.CanBeEmpty = true;
            this.txtDetailCoding.Caption = "";
            this.txtDetailCoding.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.txtDetailCoding.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtDetailCoding.FormatString = "";
            this.txtDetailCoding.IncludeNCodeForbidden = false;
            this.txtDetailCoding.Location = new System.Drawing.Point(210, 20);
            this.txtDetailCoding.Name = "txtDetailCoding";
            this.txtDetailCoding.NCodeClassID = 0;
            this.txtDetailCoding.PromptBizObjID = 0;
            this.txtDetailCoding.ResetInputPromptDataNextTime = false;
            this.txtDetailCoding.SelectionStart = 0;
            this.txtDetailCoding.ShowImageBox = false;
            this.txtDetailCoding.Size = new System.Drawing.Size(178, 22);
            this.txtDetailCoding.TabIndex = 23;
            this.txtDetailCoding.Text = "";
            this.txtDetailCoding.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtDetailCoding.WordWrap = true;
            // 
            // txtInvoiceName
            // 
            this.txtInvoiceName.AlwaysPromptItemModel = false;
            this.txtInvoiceName.CanBeEmpty = true;
            this.txtInvoiceName.Caption = "";
            this.txtInvoiceName.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.txtInvoiceName.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtInvoiceName.FormatString = "";
            this.txtInvoiceName.IncludeNCodeForbidden = false;
            this.txtInvoiceName.Location = new System.Drawing.Point(6, 20);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.NCodeClassID = 0;
            this.txtInvoiceName.PromptBizObjID = 0;
            this.txtInvoiceName.ResetInputPromptDataNextTime = false;
            this.txtInvoiceName.SelectionStart = 0;
            this.txtInvoiceName.ShowImageBox = false;
            this.txtInvoiceName.Size = new System.Drawing.Size(185, 22);
            this.txtInvoiceName.TabIndex = 24;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtInvoiceName.WordWrap = true;
            // 
            // tpLocation
            // 
            this.tpLocation.Controls.Add(this.groupBox3);
            this.tpLocation.Controls.Add(this.groupBox4);
            this.tpLocation.Location = new System.Drawing.Point(4, 22);
            this.tpLocation.Name = "tpLocation";
            this.tpLocation.Padding = new System.Windows.Forms.Padding(3);
            this.tpLocation.Size = new System.Drawing.Size(853, 336);
            this.tpLocation.TabIndex = 1;
            this.tpLocation.Text = "当前库存";
            this.tpLocation.UseVisualStyleBackColor = true;
            // 
            // tpInvoiceCurrentStockStatus
            // 
            this.tpInvoiceCurrentStockStatus.Controls.Add(this.groupBox5);
            this.tpInvoiceCurrentStockStatus.Location = new System.Drawing.Point(4, 22);
            this.tpInvoiceCurrentStockStatus.Name = "tpInvoiceCurrentStockStatus";
            this.tpInvoiceCurrentStockStatus.Padding = new System.Windows.Forms.Padding(3);
            this.tpInvoiceCurrentStockStatus.Size = new System.Drawing.Size(853, 336);
            this.tpInvoiceCurrentStockStatus.TabIndex = 2;
            this.tpInvoiceCurrentStockStatus.Text = "库存状态";
            this.tpInvoiceCurrentStockStatus.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.grdStockLocation);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(3, 59);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(847, 274);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "";
            // 
            // grdStockLocation
            // 
            this.grdStockLocation.AllowUserToDeleteRows = false;
            this.grdStockLocation.AllowUserToOrderColumns = true;
            this.grdStockLocation.CanPaste = true;
            ((ZalveZa.UIControl.TSDataGridView)this.grdStockLocation).ColumnNotDisplayQuickFilter = ((System.Collections.Generic.List<string>)(resources.GetObject("grdStockLocation.ColumnNotDisplayQuickFilter")));
            this.grdStockLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdStockLocation.IncludeNCodeForbidden = false;
            this.grdStockLocation.Location = new System.Drawing.Point(3, 17);
            this.grdStockLocation.Name = "grdStockLocation";
            this.grdStockLocation.ReadOnly = true;
            this.grdStockLocation.RowTemplate.Height = 23;
            this.grdStockLocation.Size = new System.Drawing.Size(841, 254);
            this.grdStockLocation.TabIndex = 3;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtInStockTimeTo);
            this.groupBox4.Controls.Add(this.txtInStockTime);
            this.groupBox4.Controls.Add(this.txtLocationName);
            this.groupBox4.Controls.Add(this.panel2);
            this.groupBox4.Controls.Add(this.txtCustomBrand2);
            this.groupBox4.Controls.Add(this.txtInvoiceName2);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Location = new System.Drawing.Point(3, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(847, 56);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "1";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.grdInvoiceCurrentStock);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox5.Location = new System.Drawing.Point(3, 59);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(847, 274);
            this.groupBox5.TabIndex = 7;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "";
            // 
            // grdInvoiceCurrentStock
            // 
            this.grdInvoiceCurrentStock.AllowUserToDeleteRows = false;
            this.grdInvoiceCurrentStock.AllowUserToOrderColumns = true;
            this.grdInvoiceCurrentStock.CanPaste = true;
            this.grdInvoiceCurrentStock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdInvoiceCurrentStock.IncludeNCodeForbidden = false;
            this.grdInvoiceCurrentStock.Location = new System.Drawing.Point(3, 17);
            this.grdInvoiceCurrentStock.Name = "grdInvoiceCurrentStock";
            this.grdInvoiceCurrentStock.ReadOnly = true;
            this.grdInvoiceCurrentStock.RowTemplate.Height = 23;
            this.grdInvoiceCurrentStock.Size = new System.Drawing.Size(841, 254);
            this.grdInvoiceCurrentStock.TabIndex = 3;
            // 
            // txtInStockTimeTo
            // 
            this.txtInStockTimeTo.AlwaysPromptItemModel = false;
            this.txtInStockTimeTo.CanBeEmpty = true;
            this.txtInStockTimeTo.Caption = "";
            this.txtInStockTimeTo.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtInStockTimeTo.FormatString = "";
            this.txtInStockTimeTo.IncludeNCodeForbidden = false;
            this.txtInStockTimeTo.Location = new System.Drawing.Point(633, 20);
            this.txtInStockTimeTo.Name = "txtInStockTimeTo";
            this.txtInStockTimeTo.NCodeClassID = 0;
            this.txtInStockTimeTo.PromptBizObjID = 0;
            this.txtInStockTimeTo.ResetInputPromptDataNextTime = false;
            this.txtInStockTimeTo.SelectionStart = 0;
            this.txtInStockTimeTo.ShowImageBox = false;
            this.txtInStockTimeTo.Size = new System.Drawing.Size(129, 22);
            this.txtInStockTimeTo.TabIndex = 29;
            this.txtInStockTimeTo.Text = "";
            this.txtInStockTimeTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTime;
            this.txtInStockTimeTo.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtInStockTimeTo.WordWrap = true;
            // 
            // txtInStockTime
            // 
            this.txtInStockTime.AlwaysPromptItemModel = false;
            this.txtInStockTime.CanBeEmpty = true;
            this.txtInStockTime.Caption = "";
            this.txtInStockTime.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtInStockTime.FormatString = "";
            this.txtInStockTime.IncludeNCodeForbidden = false;
            this.txtInStockTime.Location = new System.Drawing.Point(471, 20);
            this.txtInStockTime.Name = "txtInStockTime";
            this.txtInStockTime.NCodeClassID = 0;
            this.txtInStockTime.PromptBizObjID = 0;
            this.txtInStockTime.ResetInputPromptDataNextTime = false;
            this.txtInStockTime.SelectionStart = 0;
            this.txtInStockTime.ShowImageBox = false;
            this.txtInStockTime.Size = new System.Drawing.Size(154, 22);
            this.txtInStockTime.TabIndex = 28;
            this.txtInStockTime.Text = "";
            this.txtInStockTime.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTime;
            this.txtInStockTime.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtInStockTime.WordWrap = true;
            // 
            // txtLocationName
            // 
            this.txtLocationName.AlwaysPromptItemModel = false;
            this.txtLocationName.CanBeEmpty = true;
            this.txtLocationName.Caption = "";
            this.txtLocationName.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.txtLocationName.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtLocationName.FormatString = "";
            this.txtLocationName.IncludeNCodeForbidden = false;
            this.txtLocationName.Location = new System.Drawing.Point(6, 20);
            this.txtLocationName.Name = "txtLocationName";
            this.txtLocationName.NCodeClassID = 0;
            this.txtLocationName.PromptBizObjID = 0;
            this.txtLocationName.ResetInputPromptDataNextTime = false;
            this.txtLocationName.SelectionStart = 0;
            this.txtLocationName.ShowImageBox = false;
            this.txtLocationName.Size = new System.Drawing.Size(123, 22);
            this.txtLocationName.TabIndex = 27;
            this.txtLocationName.Text = "";
            this.txtLocationName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtLocationName.WordWrap = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnFilter2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(765, 17);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(79, 36);
            this.panel2.TabIndex = 26;
            // 
            // btnFilter2
            // 
            this.btnFilter2.Location = new System.Drawing.Point(3, 6);
            this.btnFilter2.Name = "btnFilter2";
            this.btnFilter2.Size = new System.Drawing.Size(75, 23);
            this.btnFilter2.TabIndex = 25;
            this.btnFilter2.Text = "查询";
            this.btnFilter2.UseVisualStyleBackColor = true;
            this.btnFilter2.Click += new System.EventHandler(this.btnFilter2_Click);
            // 
            // txtCustomBrand2
            // 
            this.txtCustomBrand2.AlwaysPromptItemModel = false;
            this.txtCustomBrand2.CanBeEmpty = true;
            this.txtCustomBrand2.Caption = "";
            this.txtCustomBrand2.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.txtCustomBrand2.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtCustomBrand2.FormatString = "";
            this.txtCustomBrand2.IncludeNCodeForbidden = false;
            this.txtCustomBrand2.Location = new System.Drawing.Point(311, 20);
            this.txtCustomBrand2.Name = "txtCustomBrand2";
            this.txtCustomBrand2.NCodeClassID = 0;
            this.txtCustomBrand2.PromptBizObjID = 0;
            this.txtCustomBrand2.ResetInputPromptDataNextTime = false;
            this.txtCustomBrand2.SelectionStart = 0;
            this.txtCustomBrand2.ShowImageBox = false;
            this.txtCustomBrand2.Size = new System.Drawing.Size(154, 22);
            this.txtCustomBrand2.TabIndex = 23;
            this.txtCustomBrand2.Text = "";
            this.txtCustomBrand2.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtCustomBrand2.WordWrap = true;
            // 
            // txtInvoiceName2
            // 
            this.txtInvoiceName2.AlwaysPromptItemModel = false;
            this.txtInvoiceName2.CanBeEmpty = true;
            this.txtInvoiceName2.Caption = "";
            this.txtInvoiceName2.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.txtInvoiceName2.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtInvoiceName2.FormatString = "";
            this.txtInvoiceName2.IncludeNCodeForbidden = false;
            this.txtInvoiceName2.Location = new System.Drawing.Point(144, 20);
            this.txtInvoiceName2.Name = "txtInvoiceName2";
            this.txtInvoiceName2.NCodeClassID = 0;
            this.txtInvoiceName2.PromptBizObjID = 0;
            this.txtInvoiceName2.ResetInputPromptDataNextTime = false;
            this.txtInvoiceName2.SelectionStart = 0;
            this.txtInvoiceName2.ShowImageBox = false;
            this.txtInvoiceName2.Size = new System.Drawing.Size(161, 22);
            this.txtInvoiceName2.TabIndex = 24;
            this.txtInvoiceName2.Text = "";
            this.txtInvoiceName2.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtInvoiceName2.WordWrap = true;
            // 
            // btnConfig
            // 
            this.btnConfig.ButtonOperationCode = null;
            this.btnConfig.ImageTransparentColor = Color.Magenta;
            this.btnConfig.Name = "btnGridSet";
            this.btnConfig.Size = new System.Drawing.Size(33, 32);
            this.btnConfig.Text = "btnGridSet";
            this.btnConfig.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // SMInvoiceHeader4CurrentStock_q
            // 
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "SMInvoiceHeader4CurrentStock_q";
            this.PageTitle = "当前库存查询";
            this.Size = new Size(861, 397);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tpStock.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((ISupportInitialize) this.grdStock).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tpLocation.ResumeLayout(false);
            this.tpInvoiceCurrentStockStatus.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            ((ISupportInitialize) this.grdStockLocation).EndInit();
            ((ISupportInitialize) this.grdInvoiceCurrentStock).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
