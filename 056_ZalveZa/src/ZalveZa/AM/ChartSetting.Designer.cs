namespace ZalveZa.AM
{
    partial class ChartSetting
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartSetting));
            this.erpToolStrip1 = new ZalveZa.Controls.ERPToolStrip();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.rbtnPie = new System.Windows.Forms.RadioButton();
            this.rbtnColumn = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtCollectName = new ZalveZa.Controls.TSEditor();
            this.cbCollect = new ZalveZa.UIControl.TSCheckBox();
            this.txtThreshold = new ZalveZa.Controls.TSEditor();
            this.txtPieSignStyle = new ZalveZa.Controls.TSEditor();
            this.txtPieStyle = new ZalveZa.Controls.TSEditor();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtColumnNum = new ZalveZa.Controls.TSEditor();
            this.txtColumnWay = new ZalveZa.Controls.TSEditor();
            this.txtColumnStyle = new ZalveZa.Controls.TSEditor();
            this.erpToolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // erpToolStrip1
            // 
            this.erpToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSave});
            this.erpToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.erpToolStrip1.Name = "erpToolStrip1";
            this.erpToolStrip1.Size = new System.Drawing.Size(510, 25);
            this.erpToolStrip1.TabIndex = 0;
            this.erpToolStrip1.Text = "erpToolStrip1";
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(49, 22);
            this.btnSave.Text = "保存";
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(49, 22);
            this.btnClose.Text = "关闭";
            // 
            // rbtnPie
            // 
            this.rbtnPie.AutoSize = true;
            this.rbtnPie.Location = new System.Drawing.Point(22, 77);
            this.rbtnPie.Name = "rbtnPie";
            this.rbtnPie.Size = new System.Drawing.Size(59, 16);
            this.rbtnPie.TabIndex = 1;
            this.rbtnPie.Text = "饼图";
            this.rbtnPie.UseVisualStyleBackColor = true;
            // 
            // rbtnColumn
            // 
            this.rbtnColumn.AutoSize = true;
            this.rbtnColumn.Location = new System.Drawing.Point(22, 191);
            this.rbtnColumn.Name = "rbtnColumn";
            this.rbtnColumn.Size = new System.Drawing.Size(59, 16);
            this.rbtnColumn.TabIndex = 1;
            this.rbtnColumn.Text = "柱形";
            this.rbtnColumn.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtPieSignStyle);
            this.groupBox1.Controls.Add(this.txtPieStyle);
            this.groupBox1.Controls.Add(this.cbCollect);
            this.groupBox1.Controls.Add(this.txtCollectName);
            this.groupBox1.Controls.Add(this.txtThreshold);
            this.groupBox1.Location = new System.Drawing.Point(87, 28);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(405, 117);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // txtCollectName
            // 
            this.txtCollectName.CanBeEmpty = true;
            this.txtCollectName.Caption = "";
            this.txtCollectName.IncludeNCodeForbidden = false;
            this.txtCollectName.Location = new System.Drawing.Point(14, 78);
            this.txtCollectName.Name = "txtCollectName";
            this.txtCollectName.NCodeClassID = 0;
            this.txtCollectName.PopupManageButtonVisible = false;
            this.txtCollectName.PromptBizObjID = 0;
            this.txtCollectName.ResetInputPromptDataNextTime = false;
            this.txtCollectName.SelectionStart = 0;
            this.txtCollectName.Size = new System.Drawing.Size(149, 23);
            this.txtCollectName.TabIndex = 2;
            this.txtCollectName.Text = "";
            // 
            // cbCollect
            // 
            this.cbCollect.Caption = "";
            this.cbCollect.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.cbCollect.CaptionValidation = "";
            this.cbCollect.Checked = false;
            this.cbCollect.Location = new System.Drawing.Point(14, 20);
            this.cbCollect.Name = "cbCollect";
            this.cbCollect.ReadOnly = false;
            this.cbCollect.Size = new System.Drawing.Size(75, 23);
            this.cbCollect.TabIndex = 3;
            this.cbCollect.Value4DB = 0;
            // 
            // txtThreshold
            // 
            this.txtThreshold.CanBeEmpty = true;
            this.txtThreshold.Caption = "";
            this.txtThreshold.IncludeNCodeForbidden = false;
            this.txtThreshold.Location = new System.Drawing.Point(14, 49);
            this.txtThreshold.Name = "txtThreshold";
            this.txtThreshold.NCodeClassID = 0;
            this.txtThreshold.PopupManageButtonVisible = false;
            this.txtThreshold.PromptBizObjID = 0;
            this.txtThreshold.ResetInputPromptDataNextTime = false;
            this.txtThreshold.SelectionStart = 0;
            this.txtThreshold.Size = new System.Drawing.Size(149, 23);
            this.txtThreshold.TabIndex = 1;
            this.txtThreshold.Text = "";
            this.txtThreshold.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
            // 
            // txtPieSignStyle
            // 
            this.txtPieSignStyle.CanBeEmpty = true;
            this.txtPieSignStyle.Caption = "";
            this.txtPieSignStyle.IncludeNCodeForbidden = false;
            this.txtPieSignStyle.Location = new System.Drawing.Point(192, 20);
            this.txtPieSignStyle.Name = "txtPieSignStyle";
            this.txtPieSignStyle.NCodeClassID = 0;
            this.txtPieSignStyle.PopupManageButtonVisible = false;
            this.txtPieSignStyle.PromptBizObjID = 0;
            this.txtPieSignStyle.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.txtPieSignStyle.ResetInputPromptDataNextTime = false;
            this.txtPieSignStyle.SelectionStart = 0;
            this.txtPieSignStyle.Size = new System.Drawing.Size(200, 23);
            this.txtPieSignStyle.TabIndex = 5;
            this.txtPieSignStyle.Text = "";
            this.txtPieSignStyle.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
            // 
            // txtPieStyle
            // 
            this.txtPieStyle.CanBeEmpty = true;
            this.txtPieStyle.Caption = "";
            this.txtPieStyle.IncludeNCodeForbidden = false;
            this.txtPieStyle.Location = new System.Drawing.Point(192, 49);
            this.txtPieStyle.Name = "txtPieStyle";
            this.txtPieStyle.NCodeClassID = 0;
            this.txtPieStyle.PopupManageButtonVisible = false;
            this.txtPieStyle.PromptBizObjID = 0;
            this.txtPieStyle.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.txtPieStyle.ResetInputPromptDataNextTime = false;
            this.txtPieStyle.SelectionStart = 0;
            this.txtPieStyle.Size = new System.Drawing.Size(200, 23);
            this.txtPieStyle.TabIndex = 4;
            this.txtPieStyle.Text = "";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtColumnStyle);
            this.groupBox2.Controls.Add(this.txtColumnWay);
            this.groupBox2.Controls.Add(this.txtColumnNum);
            this.groupBox2.Location = new System.Drawing.Point(87, 151);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(405, 117);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "";
            // 
            // txtColumnNum
            // 
            this.txtColumnNum.CanBeEmpty = true;
            this.txtColumnNum.Caption = "";
            this.txtColumnNum.IncludeNCodeForbidden = false;
            this.txtColumnNum.Location = new System.Drawing.Point(14, 20);
            this.txtColumnNum.Name = "txtColumnNum";
            this.txtColumnNum.NCodeClassID = 0;
            this.txtColumnNum.PopupManageButtonVisible = false;
            this.txtColumnNum.PromptBizObjID = 0;
            this.txtColumnNum.ResetInputPromptDataNextTime = false;
            this.txtColumnNum.SelectionStart = 0;
            this.txtColumnNum.Size = new System.Drawing.Size(222, 23);
            this.txtColumnNum.TabIndex = 0;
            this.txtColumnNum.Text = "";
            this.txtColumnNum.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
            // 
            // txtColumnWay
            // 
            this.txtColumnWay.CanBeEmpty = true;
            this.txtColumnWay.Caption = "";
            this.txtColumnWay.IncludeNCodeForbidden = false;
            this.txtColumnWay.Location = new System.Drawing.Point(14, 50);
            this.txtColumnWay.Name = "txtColumnWay";
            this.txtColumnWay.NCodeClassID = 0;
            this.txtColumnWay.PopupManageButtonVisible = false;
            this.txtColumnWay.PromptBizObjID = 0;
            this.txtColumnWay.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.txtColumnWay.ResetInputPromptDataNextTime = false;
            this.txtColumnWay.SelectionStart = 0;
            this.txtColumnWay.Size = new System.Drawing.Size(222, 23);
            this.txtColumnWay.TabIndex = 1;
            this.txtColumnWay.Text = "";
            this.txtColumnWay.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
            // 
            // txtColumnStyle
            // 
            this.txtColumnStyle.CanBeEmpty = true;
            this.txtColumnStyle.Caption = "";
            this.txtColumnStyle.IncludeNCodeForbidden = false;
            this.txtColumnStyle.Location = new System.Drawing.Point(14, 80);
            this.txtColumnStyle.Name = "txtColumnStyle";
            this.txtColumnStyle.NCodeClassID = 0;
            this.txtColumnStyle.PopupManageButtonVisible = false;
            this.txtColumnStyle.PromptBizObjID = 0;
            this.txtColumnStyle.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.txtColumnStyle.ResetInputPromptDataNextTime = false;
            this.txtColumnStyle.SelectionStart = 0;
            this.txtColumnStyle.Size = new System.Drawing.Size(222, 23);
            this.txtColumnStyle.TabIndex = 2;
            this.txtColumnStyle.Text = "";
            // 
            // ChartSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.rbtnColumn);
            this.Controls.Add(this.rbtnPie);
            this.Controls.Add(this.erpToolStrip1);
            this.Name = "ChartSetting";
            this.PageTitle = "ChartSetting";
            this.Size = new System.Drawing.Size(510, 288);
            this.erpToolStrip1.ResumeLayout(false);
            this.erpToolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalveZa.Controls.ERPToolStrip erpToolStrip1;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.RadioButton rbtnPie;
        private System.Windows.Forms.RadioButton rbtnColumn;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private ZalveZa.Controls.TSEditor txtCollectName;
        private ZalveZa.UIControl.TSCheckBox cbCollect;
        private ZalveZa.Controls.TSEditor txtThreshold;
        private ZalveZa.Controls.TSEditor txtPieSignStyle;
        private ZalveZa.Controls.TSEditor txtPieStyle;
        private ZalveZa.Controls.TSEditor txtColumnNum;
        private ZalveZa.Controls.TSEditor txtColumnWay;
        private ZalveZa.Controls.TSEditor txtColumnStyle;
    }
}
