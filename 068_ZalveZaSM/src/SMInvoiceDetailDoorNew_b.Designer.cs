using System.Collections.Generic;
using ZalveZa.UIBase;

namespace ZalveZa.SM
{
    public partial class SMInvoiceDetailDoorNew_b : UIBill, ZalveZa.IUI.IPlugin
    {
        #region Variable Defination
        private Dictionary<string, object> _PassValue;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlBottom_T;
        private System.Windows.Forms.Panel pnlGrdMain;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.PictureBox picEmergent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lklSourceInvoiceName;
        private System.Windows.Forms.Panel pnlRepaire;
        private System.Drawing.Printing.PrintDocument printDocument;
        #endregion
        #region Property
        public Dictionary<string, object> PassValue
        {
            get { return _PassValue; }
            set { _PassValue = value; }
        }
        #endregion
        #region Win Form Designer generated code
        private ZalveZa.SM.Presentation.SMInvoiceDetailDoor_Bill billPage;

        #region 窗体控件

        /// <summary>
        /// 对窗体控件的初始化
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlBottom_T = new System.Windows.Forms.Panel();
            this.pnlGrdMain = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.picEmergent = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lklSourceInvoiceName = new System.Windows.Forms.LinkLabel();
            this.pnlRepaire = new System.Windows.Forms.Panel();
            this.pnlTitle.SuspendLayout();
            this.pnlPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlGrdMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEmergent)).BeginInit();
            this.pnlRepaire.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            this.pnlButton.Size = new System.Drawing.Size(901, 40);
            // 
            // pnlFields
            // 
            this.pnlFields.Size = new System.Drawing.Size(885, 25);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.pnlRepaire);
            this.pnlTitle.Controls.Add(this.picEmergent);
            this.pnlTitle.Location = new System.Drawing.Point(0, 40);
            this.pnlTitle.Size = new System.Drawing.Size(901, 44);
            this.pnlTitle.Controls.SetChildIndex(this.lblTitle, 0);
            this.pnlTitle.Controls.SetChildIndex(this.picStatus, 0);
            this.pnlTitle.Controls.SetChildIndex(this.picEmergent, 0);
            this.pnlTitle.Controls.SetChildIndex(this.pnlRepaire, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(400, 12);
            // 
            // pnlPage
            // 
            this.pnlPage.Controls.Add(this.pnlGrdMain);
            this.pnlPage.Controls.Add(this.pnlBottom);
            this.pnlPage.Location = new System.Drawing.Point(0, 84);
            this.pnlPage.Size = new System.Drawing.Size(901, 665);
            this.pnlPage.Controls.SetChildIndex(this.pnlBottom, 0);
            this.pnlPage.Controls.SetChildIndex(this.pnlFields, 0);
            this.pnlPage.Controls.SetChildIndex(this.lblMiddle, 0);
            this.pnlPage.Controls.SetChildIndex(this.pnlGrdMain, 0);
            // 
            // lblMiddle
            // 
            this.lblMiddle.Size = new System.Drawing.Size(885, 5);
            // 
            // picStatus
            // 
            this.picStatus.Location = new System.Drawing.Point(430, 0);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlBottom_T);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(8, 461);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(885, 196);
            this.pnlBottom.TabIndex = 11;
            // 
            // pnlBottom_T
            // 
            this.pnlBottom_T.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom_T.Location = new System.Drawing.Point(0, 0);
            this.pnlBottom_T.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.pnlBottom_T.Name = "pnlBottom_T";
            this.pnlBottom_T.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.pnlBottom_T.Size = new System.Drawing.Size(885, 196);
            this.pnlBottom_T.TabIndex = 0;
            // 
            // pnlGrdMain
            // 
            this.pnlGrdMain.Controls.Add(this.splitter1);
            this.pnlGrdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrdMain.Location = new System.Drawing.Point(8, 30);
            this.pnlGrdMain.Name = "pnlGrdMain";
            this.pnlGrdMain.Size = new System.Drawing.Size(885, 431);
            this.pnlGrdMain.TabIndex = 12;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(882, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 431);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // picEmergent
            // 
            this.picEmergent.Location = new System.Drawing.Point(300, 3);
            this.picEmergent.Name = "picEmergent";
            this.picEmergent.Size = new System.Drawing.Size(100, 30);
            this.picEmergent.TabIndex = 6;
            this.picEmergent.TabStop = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 12F);
            this.label1.Location = new System.Drawing.Point(3, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 20);
            this.label1.TabIndex = 7;
            this.label1.Text = "";
            // 
            // lklSourceInvoiceName
            // 
            this.lklSourceInvoiceName.AutoSize = true;
            this.lklSourceInvoiceName.Font = new System.Drawing.Font("宋体", 12F);
            this.lklSourceInvoiceName.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lklSourceInvoiceName.Location = new System.Drawing.Point(92, 12);
            this.lklSourceInvoiceName.Name = "lklSourceInvoiceName";
            this.lklSourceInvoiceName.Size = new System.Drawing.Size(40, 16);
            this.lklSourceInvoiceName.TabIndex = 8;
            this.lklSourceInvoiceName.TabStop = true;
            this.lklSourceInvoiceName.Text = "";
            this.lklSourceInvoiceName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklSourceInvoiceName_LinkClicked);
            // 
            // pnlRepaire
            // 
            this.pnlRepaire.Controls.Add(this.label1);
            this.pnlRepaire.Controls.Add(this.lklSourceInvoiceName);
            this.pnlRepaire.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRepaire.Location = new System.Drawing.Point(620, 0);
            this.pnlRepaire.Name = "pnlRepaire";
            this.pnlRepaire.Size = new System.Drawing.Size(281, 44);
            this.pnlRepaire.TabIndex = 9;
            // 
            // SMInvoiceDetailDoorNew_b
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SMInvoiceDetailDoorNew_b";
            this.Size = new System.Drawing.Size(901, 749);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlGrdMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picEmergent)).EndInit();
            this.pnlRepaire.ResumeLayout(false);
            this.pnlRepaire.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
