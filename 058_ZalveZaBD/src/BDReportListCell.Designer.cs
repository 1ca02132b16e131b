namespace ZalveZa.BD
{
    partial class BDReportListCell
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlReportImg;
        private System.Windows.Forms.Panel pnlReportName;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Button btnApplyTo;
        private System.Windows.Forms.Button btnControl;
        private System.Windows.Forms.Label lblReportName;
        private System.Windows.Forms.Panel pnlControl;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnUpdateParms;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.Panel pnlApplyTo;
        private System.Windows.Forms.Button btnInvoice;
        private System.Windows.Forms.PictureBox imgReport;
        private System.Windows.Forms.Button btnReturn;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnInStock;
        private System.Windows.Forms.Button btnAllBill;
        private System.Windows.Forms.Button btnDispatch;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel pnlOpenDesign;
        private System.Windows.Forms.LinkLabel llbOpenDesign;
        private System.Windows.Forms.Button btnGathering;
        private System.Windows.Forms.Button btnSubscription;
        private System.Windows.Forms.Button btnSaleOrder;

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDReportListCell));
            this.pnlReportImg = new System.Windows.Forms.Panel();
            this.pnlOpenDesign = new System.Windows.Forms.Panel();
            this.llbOpenDesign = new System.Windows.Forms.LinkLabel();
            this.imgReport = new System.Windows.Forms.PictureBox();
            this.pnlReportName = new System.Windows.Forms.Panel();
            this.lblReportName = new System.Windows.Forms.Label();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnApplyTo = new System.Windows.Forms.Button();
            this.btnControl = new System.Windows.Forms.Button();
            this.pnlControl = new System.Windows.Forms.Panel();
            this.btnUpdateParms = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.pnlApplyTo = new System.Windows.Forms.Panel();
            this.btnGathering = new System.Windows.Forms.Button();
            this.btnSubscription = new System.Windows.Forms.Button();
            this.btnSaleOrder = new System.Windows.Forms.Button();
            this.btnAllBill = new System.Windows.Forms.Button();
            this.btnDispatch = new System.Windows.Forms.Button();
            this.btnInStock = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnReturn = new System.Windows.Forms.Button();
            this.btnInvoice = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlReportImg.SuspendLayout();
            this.pnlOpenDesign.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgReport)).BeginInit();
            this.pnlReportName.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.pnlControl.SuspendLayout();
            this.pnlApplyTo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlReportImg
            // 
            this.pnlReportImg.Controls.Add(this.pnlOpenDesign);
            this.pnlReportImg.Controls.Add(this.imgReport);
            this.pnlReportImg.Location = new System.Drawing.Point(7, 3);
            this.pnlReportImg.Name = "pnlReportImg";
            this.pnlReportImg.Size = new System.Drawing.Size(150, 84);
            this.pnlReportImg.TabIndex = 0;
            // 
            // pnlOpenDesign
            // 
            this.pnlOpenDesign.Controls.Add(this.llbOpenDesign);
            this.pnlOpenDesign.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlOpenDesign.Location = new System.Drawing.Point(89, 5);
            this.pnlOpenDesign.Name = "pnlOpenDesign";
            this.pnlOpenDesign.Size = new System.Drawing.Size(53, 14);
            this.pnlOpenDesign.TabIndex = 1;
            this.pnlOpenDesign.Visible = false;
            // 
            // llbOpenDesign
            // 
            this.llbOpenDesign.AutoSize = true;
            this.llbOpenDesign.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.llbOpenDesign.Location = new System.Drawing.Point(0, 2);
            this.llbOpenDesign.Name = "llbOpenDesign";
            this.llbOpenDesign.Size = new System.Drawing.Size(53, 12);
            this.llbOpenDesign.TabIndex = 0;
            this.llbOpenDesign.TabStop = true;
            this.llbOpenDesign.Text = "";
            // 
            // imgReport
            // 
            this.imgReport.Image = ((System.Drawing.Image)(resources.GetObject("imgReport.Image")));
            this.imgReport.Location = new System.Drawing.Point(-1, -1);
            this.imgReport.Name = "imgReport";
            this.imgReport.Size = new System.Drawing.Size(150, 84);
            this.imgReport.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imgReport.TabIndex = 0;
            this.imgReport.TabStop = false;
            // 
            // pnlReportName
            // 
            this.pnlReportName.Controls.Add(this.lblReportName);
            this.pnlReportName.Location = new System.Drawing.Point(7, 87);
            this.pnlReportName.Name = "pnlReportName";
            this.pnlReportName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlReportName.Size = new System.Drawing.Size(150, 27);
            this.pnlReportName.TabIndex = 1;
            // 
            // lblReportName
            // 
            this.lblReportName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblReportName.Font = new System.Drawing.Font("宋体", 10F);
            this.lblReportName.Location = new System.Drawing.Point(0, 0);
            this.lblReportName.Name = "lblReportName";
            this.lblReportName.Size = new System.Drawing.Size(150, 27);
            this.lblReportName.TabIndex = 3;
            this.lblReportName.Text = "";
            this.lblReportName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnApplyTo);
            this.pnlButton.Controls.Add(this.btnControl);
            this.pnlButton.Location = new System.Drawing.Point(7, 114);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(150, 28);
            this.pnlButton.TabIndex = 2;
            // 
            // btnApplyTo
            // 
            this.btnApplyTo.Location = new System.Drawing.Point(52, 3);
            this.btnApplyTo.Name = "btnApplyTo";
            this.btnApplyTo.Size = new System.Drawing.Size(95, 23);
            this.btnApplyTo.TabIndex = 4;
            this.btnApplyTo.Text = "";
            this.btnApplyTo.UseVisualStyleBackColor = true;
            // 
            // btnControl
            // 
            this.btnControl.Location = new System.Drawing.Point(3, 3);
            this.btnControl.Name = "btnControl";
            this.btnControl.Size = new System.Drawing.Size(48, 23);
            this.btnControl.TabIndex = 3;
            this.btnControl.Text = "";
            this.btnControl.UseVisualStyleBackColor = true;
            // 
            // pnlControl
            // 
            this.pnlControl.Controls.Add(this.btnUpdateParms);
            this.pnlControl.Controls.Add(this.btnEdit);
            this.pnlControl.Controls.Add(this.btnCopy);
            this.pnlControl.Controls.Add(this.btnDel);
            this.pnlControl.Location = new System.Drawing.Point(7, 20);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(55, 95);
            this.pnlControl.TabIndex = 0;
            this.pnlControl.Visible = false;
            // 
            // btnUpdateParms
            // 
            this.btnUpdateParms.Location = new System.Drawing.Point(4, 62);
            this.btnUpdateParms.Name = "btnUpdateParms";
            this.btnUpdateParms.Size = new System.Drawing.Size(48, 32);
            this.btnUpdateParms.TabIndex = 3;
            this.btnUpdateParms.Text = "";
            this.btnUpdateParms.UseVisualStyleBackColor = true;
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(4, 42);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(48, 20);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "";
            this.btnEdit.UseVisualStyleBackColor = true;
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(4, 21);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(48, 21);
            this.btnCopy.TabIndex = 1;
            this.btnCopy.Text = "";
            this.btnCopy.UseVisualStyleBackColor = true;
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(4, 1);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(48, 20);
            this.btnDel.TabIndex = 0;
            this.btnDel.Text = "";
            this.btnDel.UseVisualStyleBackColor = true;
            // 
            // pnlApplyTo
            // 
            this.pnlApplyTo.Controls.Add(this.btnGathering);
            this.pnlApplyTo.Controls.Add(this.btnSubscription);
            this.pnlApplyTo.Controls.Add(this.btnSaleOrder);
            this.pnlApplyTo.Controls.Add(this.btnAllBill);
            this.pnlApplyTo.Controls.Add(this.btnDispatch);
            this.pnlApplyTo.Controls.Add(this.btnInStock);
            this.pnlApplyTo.Controls.Add(this.btnPrint);
            this.pnlApplyTo.Controls.Add(this.btnReturn);
            this.pnlApplyTo.Controls.Add(this.btnInvoice);
            this.pnlApplyTo.Location = new System.Drawing.Point(7, 141);
            this.pnlApplyTo.Name = "pnlApplyTo";
            this.pnlApplyTo.Size = new System.Drawing.Size(150, 117);
            this.pnlApplyTo.TabIndex = 3;
            this.pnlApplyTo.Visible = false;
            // 
            // btnGathering
            // 
            this.btnGathering.Location = new System.Drawing.Point(76, 71);
            this.btnGathering.Name = "btnGathering";
            this.btnGathering.Size = new System.Drawing.Size(73, 23);
            this.btnGathering.TabIndex = 6;
            this.btnGathering.Text = "";
            this.btnGathering.UseVisualStyleBackColor = true;
            // 
            // btnSubscription
            // 
            this.btnSubscription.Location = new System.Drawing.Point(3, 49);
            this.btnSubscription.Name = "btnSubscription";
            this.btnSubscription.Size = new System.Drawing.Size(73, 23);
            this.btnSubscription.TabIndex = 3;
            this.btnSubscription.Text = "";
            this.btnSubscription.UseVisualStyleBackColor = true;
            // 
            // btnSaleOrder
            // 
            this.btnSaleOrder.Location = new System.Drawing.Point(4, 1);
            this.btnSaleOrder.Name = "btnSaleOrder";
            this.btnSaleOrder.Size = new System.Drawing.Size(146, 23);
            this.btnSaleOrder.TabIndex = 0;
            this.btnSaleOrder.Text = "";
            this.btnSaleOrder.UseVisualStyleBackColor = true;
            // 
            // btnAllBill
            // 
            this.btnAllBill.Location = new System.Drawing.Point(76, 94);
            this.btnAllBill.Name = "btnAllBill";
            this.btnAllBill.Size = new System.Drawing.Size(73, 23);
            this.btnAllBill.TabIndex = 8;
            this.btnAllBill.Text = "";
            this.btnAllBill.UseVisualStyleBackColor = true;
            // 
            // btnDispatch
            // 
            this.btnDispatch.Location = new System.Drawing.Point(3, 94);
            this.btnDispatch.Name = "btnDispatch";
            this.btnDispatch.Size = new System.Drawing.Size(73, 23);
            this.btnDispatch.TabIndex = 7;
            this.btnDispatch.Text = "";
            this.btnDispatch.UseVisualStyleBackColor = true;
            // 
            // btnInStock
            // 
            this.btnInStock.Location = new System.Drawing.Point(3, 71);
            this.btnInStock.Name = "btnInStock";
            this.btnInStock.Size = new System.Drawing.Size(73, 23);
            this.btnInStock.TabIndex = 5;
            this.btnInStock.Text = "";
            this.btnInStock.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(76, 49);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(73, 23);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Text = "";
            this.btnPrint.UseVisualStyleBackColor = true;
            // 
            // btnReturn
            // 
            this.btnReturn.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReturn.Location = new System.Drawing.Point(76, 25);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(73, 23);
            this.btnReturn.TabIndex = 2;
            this.btnReturn.Text = "";
            this.btnReturn.UseVisualStyleBackColor = true;
            // 
            // btnInvoice
            // 
            this.btnInvoice.Location = new System.Drawing.Point(3, 25);
            this.btnInvoice.Name = "btnInvoice";
            this.btnInvoice.Size = new System.Drawing.Size(73, 23);
            this.btnInvoice.TabIndex = 1;
            this.btnInvoice.Text = "";
            this.btnInvoice.UseVisualStyleBackColor = true;
            // 
            // toolTip1
            // 
            this.toolTip1.BackColor = System.Drawing.SystemColors.HighlightText;
            // 
            // BDReportListCell
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(238, 243, 249);
            this.Controls.Add(this.pnlControl);
            this.Controls.Add(this.pnlApplyTo);
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.pnlReportImg);
            this.Controls.Add(this.pnlReportName);
            this.Name = "BDReportListCell";
            this.Size = new System.Drawing.Size(165, 140);
            this.pnlReportImg.ResumeLayout(false);
            this.pnlOpenDesign.ResumeLayout(false);
            this.pnlOpenDesign.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgReport)).EndInit();
            this.pnlReportName.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.pnlControl.ResumeLayout(false);
            this.pnlApplyTo.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
