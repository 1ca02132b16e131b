using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Enums;
using ZalveZa.UIControl;

namespace ZalveZa.SM
{
    partial class SMInvoiceReceiveAmountNew_q

    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMInvoiceReceiveAmountNew_q));
            this.pnlButtonNew = new System.Windows.Forms.Panel();
            this.btnQuerys = new ZalveZa.Controls.TSImageButtonNew();
            this.txtBillDateFrom = new ZalveZa.Controls.TSEditor();
            this.txtBillDateTo = new ZalveZa.Controls.TSEditor();
            this.txtCustomer = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.pnlButtonNew.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(853, 47);
            // 
            // pnlButton
            // 
            this.pnlButton.Size = new System.Drawing.Size(853, 40);
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.btnQuerys);
            this.pnlButtonNew.Controls.Add(this.txtBillDateFrom);
            this.pnlButtonNew.Controls.Add(this.txtBillDateTo);
            this.pnlButtonNew.Controls.Add(this.txtCustomer);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 87);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(853, 40);
            this.pnlButtonNew.TabIndex = 13;
            // 
            // btnQuerys
            // 
            this.btnQuerys.BackColor = System.Drawing.Color.Transparent;
            this.btnQuerys.ButtomText = "";
            this.btnQuerys.ButtonStyle = 1;
            this.btnQuerys.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnQuerys.DropDown = false;
            this.btnQuerys.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnQuerys.Image = ((System.Drawing.Image)(resources.GetObject("btnQuerys.Image")));
            this.btnQuerys.ItemCollection = null;
            this.btnQuerys.Items = null;
            this.btnQuerys.Location = new System.Drawing.Point(524, 9);
            this.btnQuerys.MenuItems = null;
            this.btnQuerys.Name = "btnQuerys";
            this.btnQuerys.Size = new System.Drawing.Size(85, 22);
            this.btnQuerys.TabIndex = 37;
            this.btnQuerys.UseVisualStyleBackColor = false;
            // 
            // txtBillDateFrom
            // 
            this.txtBillDateFrom.AlwaysPromptItemModel = false;
            this.txtBillDateFrom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(223)))), ((int)(((byte)(240)))));
            this.txtBillDateFrom.CanBeEmpty = true;
            this.txtBillDateFrom.Caption = "";
            this.txtBillDateFrom.CaptionForeColor = System.Drawing.Color.Black;
            this.txtBillDateFrom.FormatString = "yyyy-MM-dd";
            this.txtBillDateFrom.IncludeNCodeForbidden = false;
            this.txtBillDateFrom.Location = new System.Drawing.Point(241, 9);
            this.txtBillDateFrom.Name = "txtBillDateFrom";
            this.txtBillDateFrom.NCodeClassID = 0;
            this.txtBillDateFrom.PromptBizObjID = 0;
            this.txtBillDateFrom.ResetInputPromptDataNextTime = false;
            this.txtBillDateFrom.SelectionStart = 0;
            this.txtBillDateFrom.ShowImageBox = false;
            this.txtBillDateFrom.Size = new System.Drawing.Size(149, 22);
            this.txtBillDateFrom.TabIndex = 35;
            this.txtBillDateFrom.Text = "";
            this.txtBillDateFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Time;
            this.txtBillDateFrom.WordWrap = true;
            // 
            // txtBillDateTo
            // 
            this.txtBillDateTo.AlwaysPromptItemModel = false;
            this.txtBillDateTo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(223)))), ((int)(((byte)(240)))));
            this.txtBillDateTo.CanBeEmpty = true;
            this.txtBillDateTo.Caption = "";
            this.txtBillDateTo.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(106)))), ((int)(((byte)(197)))));
            this.txtBillDateTo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBillDateTo.FormatString = "yyyy-MM-dd";
            this.txtBillDateTo.IncludeNCodeForbidden = false;
            this.txtBillDateTo.Location = new System.Drawing.Point(396, 9);
            this.txtBillDateTo.Name = "txtBillDateTo";
            this.txtBillDateTo.NCodeClassID = 0;
            this.txtBillDateTo.PromptBizObjID = 0;
            this.txtBillDateTo.ResetInputPromptDataNextTime = false;
            this.txtBillDateTo.SelectionStart = 0;
            this.txtBillDateTo.ShowImageBox = false;
            this.txtBillDateTo.Size = new System.Drawing.Size(109, 22);
            this.txtBillDateTo.TabIndex = 36;
            this.txtBillDateTo.Text = "";
            this.txtBillDateTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Time;
            this.txtBillDateTo.WordWrap = true;
            // 
            // txtCustomer
            // 
            this.txtCustomer.AlwaysPromptItemModel = false;
            this.txtCustomer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(223)))), ((int)(((byte)(240)))));
            this.txtCustomer.CaculateCanEdit = false;
            this.txtCustomer.CanBeEmpty = true;
            this.txtCustomer.Caption = "";
            this.txtCustomer.CaptionForeColor = System.Drawing.Color.Black;
            this.txtCustomer.CodeColumnName = "NCode";
            this.txtCustomer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.txtCustomer.fTVNCodeClassID = 6;
            this.txtCustomer.IDColumnName = "NCodeItemID";
            this.txtCustomer.IncludeNCodeForbidden = false;
            this.txtCustomer.ListColumns.Add("NCode");
            this.txtCustomer.ListColumns.Add("NCodeName");
            this.txtCustomer.Location = new System.Drawing.Point(16, 10);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.NCodeClassID = 6;
            this.txtCustomer.PopupManageButtonVisible = true;
            this.txtCustomer.PromptBizObjID = 10003;
            this.txtCustomer.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.XP_Choose;
            this.txtCustomer.PromptReturnField = "NCodeName";
            this.txtCustomer.PromptStepAllowNotExists = true;
            this.txtCustomer.ResetInputPromptDataNextTime = false;
            this.txtCustomer.SelectionStart = 0;
            this.txtCustomer.ShowImageBox = false;
            this.txtCustomer.Size = new System.Drawing.Size(198, 20);
            this.txtCustomer.TabIndex = 34;
            this.txtCustomer.Text = "";
            this.txtCustomer.TextColumnName = "NCodeName";
            this.txtCustomer.TSEditorStyle = ZalveZa.Enums.EditorStyle.XP_Style;
            this.txtCustomer.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtCustomer.WordWrap = true;
            // 
            // SMInvoiceReceiveAmountNew_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "SMInvoiceReceiveAmountNew_q";
            this.Size = new System.Drawing.Size(853, 549);
            this.Load += new System.EventHandler(this.SMInvoiceReceiveAmountNew_q_Load);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.pnlButtonNew.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        //自动启动器产生的ControlTS型字段
        private System.Windows.Forms.Panel pnlButtonNew;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtCustomer;
        private TSImageButtonNew btnQuerys;
        private TSEditor txtBillDateFrom;
        private TSEditor txtBillDateTo;

    }
}
