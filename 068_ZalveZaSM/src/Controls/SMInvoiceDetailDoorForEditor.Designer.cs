using System;
namespace ZalveZa.SM.Controls
{
    partial class SMInvoiceDetailDoorForEditor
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlDescriptionLong = new System.Windows.Forms.Panel();
            this.txtMoreDescription = new System.Windows.Forms.RichTextBox();
            this.btnImport = new System.Windows.Forms.Button();
            this.lblDetail = new System.Windows.Forms.Label();
            this.tlpMain = new AutoPanel();
            this.txtOutStockTime = new ZalveZa.Controls.TSEditor();
            this.txtOutStockBy = new ZalveZa.Controls.TSEditor();
            this.txtInStockTime = new ZalveZa.Controls.TSEditor();
            this.txtInStockBy = new ZalveZa.Controls.TSEditor();
            this.txtReturnTime = new ZalveZa.Controls.TSEditor();
            this.txtApproveTime = new ZalveZa.Controls.TSEditor();
            this.txtTotalAmount = new ZalveZa.Controls.TSEditor();
            this.txtReturnBy = new ZalveZa.Controls.TSEditor();
            this.txtApproveBy = new ZalveZa.Controls.TSEditor();
            this.txtProduceTime = new ZalveZa.Controls.TSEditor();
            this.txtCreateTime = new ZalveZa.Controls.TSEditor();
            this.txtOriginalRealReceiveAmount = new ZalveZa.Controls.TSEditor();
            this.txtCreateBy = new ZalveZa.Controls.TSEditor();
            this.txtUnReceived = new ZalveZa.Controls.TSEditor();
            this.txtProduceBy = new ZalveZa.Controls.TSEditor();
            this.txtReceiveDesc = new ZalveZa.Controls.TSEditor();
            this.pnlDescriptionLong.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "label1";
            this.lblTitle.Size = new System.Drawing.Size(947, 20);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "更多说明";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlDescriptionLong
            // 
            this.pnlDescriptionLong.Controls.Add(this.txtMoreDescription);
            this.pnlDescriptionLong.Controls.Add(this.btnImport);
            this.pnlDescriptionLong.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDescriptionLong.Location = new System.Drawing.Point(0, 20);
            this.pnlDescriptionLong.Name = "pnlDescriptionLong";
            this.pnlDescriptionLong.Size = new System.Drawing.Size(947, 61);
            this.pnlDescriptionLong.TabIndex = 1;
            // 
            // txtMoreDescription
            // 
            this.txtMoreDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMoreDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMoreDescription.Location = new System.Drawing.Point(0, 0);
            this.txtMoreDescription.Name = "txtMoreDescription";
            this.txtMoreDescription.Size = new System.Drawing.Size(909, 61);
            this.txtMoreDescription.TabIndex = 2;
            this.txtMoreDescription.Text = "";
            // 
            // btnImport
            // 
            this.btnImport.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnImport.Location = new System.Drawing.Point(909, 0);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(38, 61);
            this.btnImport.TabIndex = 3;
            this.btnImport.Text = "引用摘要";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // lblDetail
            // 
            this.lblDetail.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDetail.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDetail.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblDetail.Location = new System.Drawing.Point(0, 81);
            this.lblDetail.Name = "label2";
            this.lblDetail.Size = new System.Drawing.Size(947, 20);
            this.lblDetail.TabIndex = 2;
            this.lblDetail.Text = "其他信息";
            this.lblDetail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpMain
            // 
            this.tlpMain.Controls.Add(this.txtOutStockTime);
            this.tlpMain.Controls.Add(this.txtOutStockBy);
            this.tlpMain.Controls.Add(this.txtInStockTime);
            this.tlpMain.Controls.Add(this.txtInStockBy);
            this.tlpMain.Controls.Add(this.txtReturnTime);
            this.tlpMain.Controls.Add(this.txtApproveTime);
            this.tlpMain.Controls.Add(this.txtTotalAmount);
            this.tlpMain.Controls.Add(this.txtReturnBy);
            this.tlpMain.Controls.Add(this.txtApproveBy);
            this.tlpMain.Controls.Add(this.txtProduceTime);
            this.tlpMain.Controls.Add(this.txtCreateTime);
            this.tlpMain.Controls.Add(this.txtOriginalRealReceiveAmount);
            this.tlpMain.Controls.Add(this.txtCreateBy);
            this.tlpMain.Controls.Add(this.txtUnReceived);
            this.tlpMain.Controls.Add(this.txtProduceBy);
            this.tlpMain.Controls.Add(this.txtReceiveDesc);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 101);
            this.tlpMain.Name = "pnlMoreInfo";
            this.tlpMain.Size = new System.Drawing.Size(947, 85);
            this.tlpMain.TabIndex = 3;
            // 
            // txtOutStockTime
            // 
            this.txtOutStockTime.Caption = "最近出库时间";
            this.txtOutStockTime.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.txtOutStockTime.IncludeNCodeForbidden = false;
            this.txtOutStockTime.Location = new System.Drawing.Point(779, 56);
            this.txtOutStockTime.Name = "txtOutStockTime";
            this.txtOutStockTime.NCodeClassID = 0;
            this.txtOutStockTime.PromptBizObjID = 0;
            this.txtOutStockTime.ReadOnly = true;
            this.txtOutStockTime.ResetInputPromptDataNextTime = false;
            this.txtOutStockTime.SelectionStart = 0;
            this.txtOutStockTime.ShowImageBox = false;
            this.txtOutStockTime.Size = new System.Drawing.Size(141, 23);
            this.txtOutStockTime.TabIndex = 27;
            this.txtOutStockTime.Text = "";
            this.txtOutStockTime.WordWrap = true;
            // 
            // txtOutStockBy
            // 
            this.txtOutStockBy.Caption = "最近出库人";
            this.txtOutStockBy.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.txtOutStockBy.IncludeNCodeForbidden = false;
            this.txtOutStockBy.Location = new System.Drawing.Point(632, 58);
            this.txtOutStockBy.Name = "txtOutStockBy";
            this.txtOutStockBy.NCodeClassID = 0;
            this.txtOutStockBy.PromptBizObjID = 0;
            this.txtOutStockBy.ReadOnly = true;
            this.txtOutStockBy.ResetInputPromptDataNextTime = false;
            this.txtOutStockBy.SelectionStart = 0;
            this.txtOutStockBy.ShowImageBox = false;
            this.txtOutStockBy.Size = new System.Drawing.Size(141, 23);
            this.txtOutStockBy.TabIndex = 26;
            this.txtOutStockBy.Text = "";
            this.txtOutStockBy.WordWrap = true;
            // 
            // txtInStockTime
            // 
            this.txtInStockTime.Caption = "最近入库时间";
            this.txtInStockTime.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.txtInStockTime.IncludeNCodeForbidden = false;
            this.txtInStockTime.Location = new System.Drawing.Point(499, 56);
            this.txtInStockTime.Name = "txtInStockTime";
            this.txtInStockTime.NCodeClassID = 0;
            this.txtInStockTime.PromptBizObjID = 0;
            this.txtInStockTime.ReadOnly = true;
            this.txtInStockTime.ResetInputPromptDataNextTime = false;
            this.txtInStockTime.SelectionStart = 0;
            this.txtInStockTime.ShowImageBox = false;
            this.txtInStockTime.Size = new System.Drawing.Size(141, 23);
            this.txtInStockTime.TabIndex = 25;
            this.txtInStockTime.Text = "";
            this.txtInStockTime.WordWrap = true;
            // 
            // txtInStockBy
            // 
            this.txtInStockBy.Caption = "最近入库人";
            this.txtInStockBy.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.txtInStockBy.IncludeNCodeForbidden = false;
            this.txtInStockBy.Location = new System.Drawing.Point(352, 55);
            this.txtInStockBy.Name = "txtInStockBy";
            this.txtInStockBy.NCodeClassID = 0;
            this.txtInStockBy.PromptBizObjID = 0;
            this.txtInStockBy.ReadOnly = true;
            this.txtInStockBy.ResetInputPromptDataNextTime = false;
            this.txtInStockBy.SelectionStart = 0;
            this.txtInStockBy.ShowImageBox = false;
            this.txtInStockBy.Size = new System.Drawing.Size(141, 23);
            this.txtInStockBy.TabIndex = 24;
            this.txtInStockBy.Text = "";
            this.txtInStockBy.WordWrap = true;
            // 
            // txtReturnTime
            // 
            this.txtReturnTime.Caption = "确认时间";
            this.txtReturnTime.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.txtReturnTime.IncludeNCodeForbidden = false;
            this.txtReturnTime.Location = new System.Drawing.Point(772, 31);
            this.txtReturnTime.Name = "txtReturnTime";
            this.txtReturnTime.NCodeClassID = 0;
            this.txtReturnTime.PromptBizObjID = 0;
            this.txtReturnTime.ReadOnly = true;
            this.txtReturnTime.ResetInputPromptDataNextTime = false;
            this.txtReturnTime.SelectionStart = 0;
            this.txtReturnTime.ShowImageBox = false;
            this.txtReturnTime.Size = new System.Drawing.Size(128, 23);
            this.txtReturnTime.TabIndex = 23;
            this.txtReturnTime.Text = "";
            this.txtReturnTime.WordWrap = true;
            // 
            // txtApproveTime
            // 
            this.txtApproveTime.Caption = "审核时间";
            this.txtApproveTime.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.txtApproveTime.IncludeNCodeForbidden = false;
            this.txtApproveTime.Location = new System.Drawing.Point(468, 29);
            this.txtApproveTime.Name = "txtApproveTime";
            this.txtApproveTime.NCodeClassID = 0;
            this.txtApproveTime.PromptBizObjID = 0;
            this.txtApproveTime.ReadOnly = true;
            this.txtApproveTime.ResetInputPromptDataNextTime = false;
            this.txtApproveTime.SelectionStart = 0;
            this.txtApproveTime.ShowImageBox = false;
            this.txtApproveTime.Size = new System.Drawing.Size(172, 23);
            this.txtApproveTime.TabIndex = 16;
            this.txtApproveTime.Text = "";
            this.txtApproveTime.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.ObjByEditor;
            this.txtApproveTime.WordWrap = true;
            // 
            // txtTotalAmount
            // 
            this.txtTotalAmount.Caption = "应收金额";
            this.txtTotalAmount.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.txtTotalAmount.IncludeNCodeForbidden = false;
            this.txtTotalAmount.Location = new System.Drawing.Point(15, 2);
            this.txtTotalAmount.Name = "txtTotalAmount";
            this.txtTotalAmount.NCodeClassID = 0;
            this.txtTotalAmount.PromptBizObjID = 0;
            this.txtTotalAmount.ReadOnly = true;
            this.txtTotalAmount.ResetInputPromptDataNextTime = false;
            this.txtTotalAmount.SelectionStart = 0;
            this.txtTotalAmount.ShowImageBox = false;
            this.txtTotalAmount.Size = new System.Drawing.Size(172, 23);
            this.txtTotalAmount.TabIndex = 19;
            this.txtTotalAmount.Text = "";
            this.txtTotalAmount.WordWrap = true;
            // 
            // txtReturnBy
            // 
            this.txtReturnBy.Caption = "回传确认人";
            this.txtReturnBy.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.txtReturnBy.IncludeNCodeForbidden = false;
            this.txtReturnBy.Location = new System.Drawing.Point(646, 31);
            this.txtReturnBy.Name = "txtReturnBy";
            this.txtReturnBy.NCodeClassID = 0;
            this.txtReturnBy.PromptBizObjID = 0;
            this.txtReturnBy.ReadOnly = true;
            this.txtReturnBy.ResetInputPromptDataNextTime = false;
            this.txtReturnBy.SelectionStart = 0;
            this.txtReturnBy.ShowImageBox = false;
            this.txtReturnBy.Size = new System.Drawing.Size(122, 23);
            this.txtReturnBy.TabIndex = 14;
            this.txtReturnBy.Text = "";
            this.txtReturnBy.WordWrap = true;
            // 
            // txtApproveBy
            // 
            this.txtApproveBy.Caption = "审单人";
            this.txtApproveBy.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.txtApproveBy.IncludeNCodeForbidden = false;
            this.txtApproveBy.Location = new System.Drawing.Point(303, 27);
            this.txtApproveBy.Name = "txtApproveBy";
            this.txtApproveBy.NCodeClassID = 0;
            this.txtApproveBy.PromptBizObjID = 0;
            this.txtApproveBy.ReadOnly = true;
            this.txtApproveBy.ResetInputPromptDataNextTime = false;
            this.txtApproveBy.SelectionStart = 0;
            this.txtApproveBy.ShowImageBox = false;
            this.txtApproveBy.Size = new System.Drawing.Size(146, 23);
            this.txtApproveBy.TabIndex = 13;
            this.txtApproveBy.Text = "";
            this.txtApproveBy.WordWrap = true;
            // 
            // txtProduceTime
            // 
            this.txtProduceTime.Caption = "允许生产时间";
            this.txtProduceTime.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.txtProduceTime.IncludeNCodeForbidden = false;
            this.txtProduceTime.Location = new System.Drawing.Point(12, 56);
            this.txtProduceTime.Name = "txtProduceTime";
            this.txtProduceTime.NCodeClassID = 0;
            this.txtProduceTime.PromptBizObjID = 0;
            this.txtProduceTime.ReadOnly = true;
            this.txtProduceTime.ResetInputPromptDataNextTime = false;
            this.txtProduceTime.SelectionStart = 0;
            this.txtProduceTime.ShowImageBox = false;
            this.txtProduceTime.Size = new System.Drawing.Size(126, 23);
            this.txtProduceTime.TabIndex = 18;
            this.txtProduceTime.Text = "";
            this.txtProduceTime.WordWrap = true;
            // 
            // txtCreateTime
            // 
            this.txtCreateTime.Caption = "制单时间";
            this.txtCreateTime.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.txtCreateTime.IncludeNCodeForbidden = false;
            this.txtCreateTime.Location = new System.Drawing.Point(150, 27);
            this.txtCreateTime.Name = "txtCreateTime";
            this.txtCreateTime.NCodeClassID = 0;
            this.txtCreateTime.PromptBizObjID = 0;
            this.txtCreateTime.ReadOnly = true;
            this.txtCreateTime.ResetInputPromptDataNextTime = false;
            this.txtCreateTime.SelectionStart = 0;
            this.txtCreateTime.ShowImageBox = false;
            this.txtCreateTime.Size = new System.Drawing.Size(147, 23);
            this.txtCreateTime.TabIndex = 15;
            this.txtCreateTime.Text = "";
            this.txtCreateTime.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.ObjByEditor;
            this.txtCreateTime.WordWrap = true;
            // 
            // txtOriginalRealReceiveAmount
            // 
            this.txtOriginalRealReceiveAmount.Caption = "已收金额";
            this.txtOriginalRealReceiveAmount.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.txtOriginalRealReceiveAmount.IncludeNCodeForbidden = false;
            this.txtOriginalRealReceiveAmount.Location = new System.Drawing.Point(213, 2);
            this.txtOriginalRealReceiveAmount.Name = "txtOriginalRealReceiveAmount";
            this.txtOriginalRealReceiveAmount.NCodeClassID = 0;
            this.txtOriginalRealReceiveAmount.PromptBizObjID = 0;
            this.txtOriginalRealReceiveAmount.ReadOnly = true;
            this.txtOriginalRealReceiveAmount.ResetInputPromptDataNextTime = false;
            this.txtOriginalRealReceiveAmount.SelectionStart = 0;
            this.txtOriginalRealReceiveAmount.ShowImageBox = false;
            this.txtOriginalRealReceiveAmount.Size = new System.Drawing.Size(172, 23);
            this.txtOriginalRealReceiveAmount.TabIndex = 20;
            this.txtOriginalRealReceiveAmount.Text = "";
            this.txtOriginalRealReceiveAmount.WordWrap = true;
            // 
            // txtCreateBy
            // 
            this.txtCreateBy.Caption = "制单人";
            this.txtCreateBy.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.txtCreateBy.IncludeNCodeForbidden = false;
            this.txtCreateBy.Location = new System.Drawing.Point(15, 29);
            this.txtCreateBy.Name = "txtCreateBy";
            this.txtCreateBy.NCodeClassID = 0;
            this.txtCreateBy.PromptBizObjID = 0;
            this.txtCreateBy.ReadOnly = true;
            this.txtCreateBy.ResetInputPromptDataNextTime = false;
            this.txtCreateBy.SelectionStart = 0;
            this.txtCreateBy.ShowImageBox = false;
            this.txtCreateBy.Size = new System.Drawing.Size(129, 23);
            this.txtCreateBy.TabIndex = 12;
            this.txtCreateBy.Text = "";
            this.txtCreateBy.WordWrap = true;
            // 
            // txtUnReceived
            // 
            this.txtUnReceived.Caption = "未收金额";
            this.txtUnReceived.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.txtUnReceived.IncludeNCodeForbidden = false;
            this.txtUnReceived.Location = new System.Drawing.Point(391, 2);
            this.txtUnReceived.Name = "txtUnReceived";
            this.txtUnReceived.NCodeClassID = 0;
            this.txtUnReceived.PromptBizObjID = 0;
            this.txtUnReceived.ReadOnly = true;
            this.txtUnReceived.ResetInputPromptDataNextTime = false;
            this.txtUnReceived.SelectionStart = 0;
            this.txtUnReceived.ShowImageBox = false;
            this.txtUnReceived.Size = new System.Drawing.Size(172, 23);
            this.txtUnReceived.TabIndex = 21;
            this.txtUnReceived.Text = "";
            this.txtUnReceived.WordWrap = true;
            // 
            // txtProduceBy
            // 
            this.txtProduceBy.Caption = "允许生产人";
            this.txtProduceBy.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.txtProduceBy.IncludeNCodeForbidden = false;
            this.txtProduceBy.Location = new System.Drawing.Point(190, 56);
            this.txtProduceBy.Name = "txtProduceBy";
            this.txtProduceBy.NCodeClassID = 0;
            this.txtProduceBy.PromptBizObjID = 0;
            this.txtProduceBy.ReadOnly = true;
            this.txtProduceBy.ResetInputPromptDataNextTime = false;
            this.txtProduceBy.SelectionStart = 0;
            this.txtProduceBy.ShowImageBox = false;
            this.txtProduceBy.Size = new System.Drawing.Size(126, 23);
            this.txtProduceBy.TabIndex = 17;
            this.txtProduceBy.Text = "";
            this.txtProduceBy.WordWrap = true;
            // 
            // txtReceiveDesc
            // 
            this.txtReceiveDesc.Caption = "收款备注";
            this.txtReceiveDesc.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.txtReceiveDesc.IncludeNCodeForbidden = false;
            this.txtReceiveDesc.Location = new System.Drawing.Point(576, 2);
            this.txtReceiveDesc.Name = "txtReceiveDesc";
            this.txtReceiveDesc.NCodeClassID = 0;
            this.txtReceiveDesc.PromptBizObjID = 0;
            this.txtReceiveDesc.ReadOnly = true;
            this.txtReceiveDesc.ResetInputPromptDataNextTime = false;
            this.txtReceiveDesc.SelectionStart = 0;
            this.txtReceiveDesc.ShowImageBox = false;
            this.txtReceiveDesc.Size = new System.Drawing.Size(343, 23);
            this.txtReceiveDesc.TabIndex = 22;
            this.txtReceiveDesc.Text = "";
            this.txtReceiveDesc.WordWrap = true;
            // 
            // SMInvoiceDetailDoorForEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.lblDetail);
            this.Controls.Add(this.pnlDescriptionLong);
            this.Controls.Add(this.lblTitle);
            this.Name = "SMInvoiceDetailDoorForEditor";
            this.Size = new System.Drawing.Size(947, 186);
            this.pnlDescriptionLong.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblDetail;
        private System.Windows.Forms.Panel pnlDescriptionLong;
        private System.Windows.Forms.RichTextBox txtMoreDescription;
        private System.Windows.Forms.Button btnImport;
        private AutoPanel tlpMain;
        private ZalveZa.Controls.TSEditor txtCreateBy;
        private ZalveZa.Controls.TSEditor txtOutStockBy;
        private ZalveZa.Controls.TSEditor txtOriginalRealReceiveAmount;
        private ZalveZa.Controls.TSEditor txtCreateTime;
        private ZalveZa.Controls.TSEditor txtApproveTime;
        private ZalveZa.Controls.TSEditor txtApproveBy;
        private ZalveZa.Controls.TSEditor txtReceiveDesc;
        private ZalveZa.Controls.TSEditor txtUnReceived;
        private ZalveZa.Controls.TSEditor txtTotalAmount;
        private ZalveZa.Controls.TSEditor txtProduceTime;
        private ZalveZa.Controls.TSEditor txtProduceBy;
        private ZalveZa.Controls.TSEditor txtReturnBy;
        private ZalveZa.Controls.TSEditor txtReturnTime;
        private ZalveZa.Controls.TSEditor txtOutStockTime;
        private ZalveZa.Controls.TSEditor txtInStockBy;
        private ZalveZa.Controls.TSEditor txtInStockTime;


    }
}
