namespace ZalveZa.SM.SNForm
{
    partial class SNOutStockBill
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
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtFitting = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtBoard = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtGlass = new System.Windows.Forms.TextBox();
            this.txtWaist = new System.Windows.Forms.TextBox();
            this.txtFan = new System.Windows.Forms.TextBox();
            this.txtFram = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtOther = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lblDefaultFram = new System.Windows.Forms.Label();
            this.lblDefaultFan = new System.Windows.Forms.Label();
            this.lblDefaultWaist = new System.Windows.Forms.Label();
            this.lblDefaultGlass = new System.Windows.Forms.Label();
            this.lblDefaultBoard = new System.Windows.Forms.Label();
            this.lblDefaultFitting = new System.Windows.Forms.Label();
            this.lblDefaultOther = new System.Windows.Forms.Label();
            this.btnInStock = new System.Windows.Forms.Button();
            this.lblOtherOutStock = new System.Windows.Forms.Label();
            this.lblFittingOutStock = new System.Windows.Forms.Label();
            this.lblBoardOutStock = new System.Windows.Forms.Label();
            this.lblGlassOutStock = new System.Windows.Forms.Label();
            this.lblWaistOutStock = new System.Windows.Forms.Label();
            this.lblFanOutStock = new System.Windows.Forms.Label();
            this.lblFramOutStock = new System.Windows.Forms.Label();
            this.lblTotalOutStock = new System.Windows.Forms.Label();
            this.lblTotalSNQty = new System.Windows.Forms.Label();
            this.lblTotalCurrentOutStock = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label10 = new System.Windows.Forms.Label();
            this.rbInStockDescription = new System.Windows.Forms.RichTextBox();
            this.lblTotalInStock = new System.Windows.Forms.Label();
            this.lblOtherInStock = new System.Windows.Forms.Label();
            this.lblFittingInStock = new System.Windows.Forms.Label();
            this.lblBoardInStock = new System.Windows.Forms.Label();
            this.lblGlassInStock = new System.Windows.Forms.Label();
            this.lblWaistInStock = new System.Windows.Forms.Label();
            this.lblFanInStock = new System.Windows.Forms.Label();
            this.lblFramInStock = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 193);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 41;
            this.label8.Text = "合计：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 148);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 37;
            this.label6.Text = "配件";
            // 
            // txtFitting
            // 
            this.txtFitting.Location = new System.Drawing.Point(163, 144);
            this.txtFitting.Name = "txtFitting";
            this.txtFitting.Size = new System.Drawing.Size(41, 21);
            this.txtFitting.TabIndex = 36;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 125);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 35;
            this.label5.Text = "板材";
            // 
            // txtBoard
            // 
            this.txtBoard.Location = new System.Drawing.Point(163, 121);
            this.txtBoard.Name = "txtBoard";
            this.txtBoard.Size = new System.Drawing.Size(41, 21);
            this.txtBoard.TabIndex = 34;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 33;
            this.label4.Text = "玻璃";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 32;
            this.label3.Text = "腰头";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 31;
            this.label2.Text = "门扇";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 30;
            this.label1.Text = "门框";
            // 
            // txtGlass
            // 
            this.txtGlass.Location = new System.Drawing.Point(163, 98);
            this.txtGlass.Name = "txtGlass";
            this.txtGlass.Size = new System.Drawing.Size(41, 21);
            this.txtGlass.TabIndex = 29;
            // 
            // txtWaist
            // 
            this.txtWaist.Location = new System.Drawing.Point(163, 75);
            this.txtWaist.Name = "txtWaist";
            this.txtWaist.Size = new System.Drawing.Size(41, 21);
            this.txtWaist.TabIndex = 28;
            // 
            // txtFan
            // 
            this.txtFan.Location = new System.Drawing.Point(163, 52);
            this.txtFan.Name = "txtFan";
            this.txtFan.Size = new System.Drawing.Size(41, 21);
            this.txtFan.TabIndex = 27;
            // 
            // txtFram
            // 
            this.txtFram.Location = new System.Drawing.Point(163, 29);
            this.txtFram.Name = "txtFram";
            this.txtFram.Size = new System.Drawing.Size(41, 21);
            this.txtFram.TabIndex = 26;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 171);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 46;
            this.label9.Text = "其他";
            // 
            // txtOther
            // 
            this.txtOther.Location = new System.Drawing.Point(163, 167);
            this.txtOther.Name = "txtOther";
            this.txtOther.Size = new System.Drawing.Size(41, 21);
            this.txtOther.TabIndex = 45;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(209, 12);
            this.label7.TabIndex = 47;
            this.label7.Text = "标签类型|标签数|已入|已出|本次出库";
            // 
            // lblDefaultFram
            // 
            this.lblDefaultFram.AutoSize = true;
            this.lblDefaultFram.Location = new System.Drawing.Point(64, 33);
            this.lblDefaultFram.Name = "lblDefaultFram";
            this.lblDefaultFram.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultFram.TabIndex = 48;
            this.lblDefaultFram.Text = "0";
            // 
            // lblDefaultFan
            // 
            this.lblDefaultFan.AutoSize = true;
            this.lblDefaultFan.Location = new System.Drawing.Point(64, 56);
            this.lblDefaultFan.Name = "lblDefaultFan";
            this.lblDefaultFan.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultFan.TabIndex = 49;
            this.lblDefaultFan.Text = "0";
            // 
            // lblDefaultWaist
            // 
            this.lblDefaultWaist.AutoSize = true;
            this.lblDefaultWaist.Location = new System.Drawing.Point(64, 79);
            this.lblDefaultWaist.Name = "lblDefaultWaist";
            this.lblDefaultWaist.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultWaist.TabIndex = 50;
            this.lblDefaultWaist.Text = "0";
            // 
            // lblDefaultGlass
            // 
            this.lblDefaultGlass.AutoSize = true;
            this.lblDefaultGlass.Location = new System.Drawing.Point(64, 102);
            this.lblDefaultGlass.Name = "lblDefaultGlass";
            this.lblDefaultGlass.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultGlass.TabIndex = 51;
            this.lblDefaultGlass.Text = "0";
            // 
            // lblDefaultBoard
            // 
            this.lblDefaultBoard.AutoSize = true;
            this.lblDefaultBoard.Location = new System.Drawing.Point(64, 125);
            this.lblDefaultBoard.Name = "lblDefaultBoard";
            this.lblDefaultBoard.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultBoard.TabIndex = 52;
            this.lblDefaultBoard.Text = "0";
            // 
            // lblDefaultFitting
            // 
            this.lblDefaultFitting.AutoSize = true;
            this.lblDefaultFitting.Location = new System.Drawing.Point(64, 148);
            this.lblDefaultFitting.Name = "lblDefaultFitting";
            this.lblDefaultFitting.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultFitting.TabIndex = 53;
            this.lblDefaultFitting.Text = "0";
            // 
            // lblDefaultOther
            // 
            this.lblDefaultOther.AutoSize = true;
            this.lblDefaultOther.Location = new System.Drawing.Point(64, 171);
            this.lblDefaultOther.Name = "lblDefaultOther";
            this.lblDefaultOther.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultOther.TabIndex = 54;
            this.lblDefaultOther.Text = "0";
            // 
            // btnInStock
            // 
            this.btnInStock.Location = new System.Drawing.Point(66, 348);
            this.btnInStock.Name = "button1";
            this.btnInStock.Size = new System.Drawing.Size(70, 23);
            this.btnInStock.TabIndex = 55;
            this.btnInStock.Text = "确认出库";
            this.btnInStock.UseVisualStyleBackColor = true;
            this.btnInStock.Click += new System.EventHandler(this.btnInStock_Click);
            // 
            // lblOtherOutStock
            // 
            this.lblOtherOutStock.AutoSize = true;
            this.lblOtherOutStock.Location = new System.Drawing.Point(135, 171);
            this.lblOtherOutStock.Name = "lblOtherOutStock";
            this.lblOtherOutStock.Size = new System.Drawing.Size(11, 12);
            this.lblOtherOutStock.TabIndex = 62;
            this.lblOtherOutStock.Text = "0";
            // 
            // lblFittingOutStock
            // 
            this.lblFittingOutStock.AutoSize = true;
            this.lblFittingOutStock.Location = new System.Drawing.Point(135, 148);
            this.lblFittingOutStock.Name = "lblFittingOutStock";
            this.lblFittingOutStock.Size = new System.Drawing.Size(11, 12);
            this.lblFittingOutStock.TabIndex = 61;
            this.lblFittingOutStock.Text = "0";
            // 
            // lblBoardOutStock
            // 
            this.lblBoardOutStock.AutoSize = true;
            this.lblBoardOutStock.Location = new System.Drawing.Point(135, 125);
            this.lblBoardOutStock.Name = "lblBoardOutStock";
            this.lblBoardOutStock.Size = new System.Drawing.Size(11, 12);
            this.lblBoardOutStock.TabIndex = 60;
            this.lblBoardOutStock.Text = "0";
            // 
            // lblGlassOutStock
            // 
            this.lblGlassOutStock.AutoSize = true;
            this.lblGlassOutStock.Location = new System.Drawing.Point(135, 102);
            this.lblGlassOutStock.Name = "lblGlassOutStock";
            this.lblGlassOutStock.Size = new System.Drawing.Size(11, 12);
            this.lblGlassOutStock.TabIndex = 59;
            this.lblGlassOutStock.Text = "0";
            // 
            // lblWaistOutStock
            // 
            this.lblWaistOutStock.AutoSize = true;
            this.lblWaistOutStock.Location = new System.Drawing.Point(135, 79);
            this.lblWaistOutStock.Name = "lblWaistOutStock";
            this.lblWaistOutStock.Size = new System.Drawing.Size(11, 12);
            this.lblWaistOutStock.TabIndex = 58;
            this.lblWaistOutStock.Text = "0";
            // 
            // lblFanOutStock
            // 
            this.lblFanOutStock.AutoSize = true;
            this.lblFanOutStock.Location = new System.Drawing.Point(135, 56);
            this.lblFanOutStock.Name = "lblFanOutStock";
            this.lblFanOutStock.Size = new System.Drawing.Size(11, 12);
            this.lblFanOutStock.TabIndex = 57;
            this.lblFanOutStock.Text = "0";
            // 
            // lblFramOutStock
            // 
            this.lblFramOutStock.AutoSize = true;
            this.lblFramOutStock.Location = new System.Drawing.Point(135, 33);
            this.lblFramOutStock.Name = "lblFramOutStock";
            this.lblFramOutStock.Size = new System.Drawing.Size(11, 12);
            this.lblFramOutStock.TabIndex = 56;
            this.lblFramOutStock.Text = "0";
            // 
            // lblTotalOutStock
            // 
            this.lblTotalOutStock.AutoSize = true;
            this.lblTotalOutStock.Location = new System.Drawing.Point(135, 193);
            this.lblTotalOutStock.Name = "lblTotalOutStock";
            this.lblTotalOutStock.Size = new System.Drawing.Size(11, 12);
            this.lblTotalOutStock.TabIndex = 64;
            this.lblTotalOutStock.Text = "0";
            // 
            // lblTotalSNQty
            // 
            this.lblTotalSNQty.AutoSize = true;
            this.lblTotalSNQty.Location = new System.Drawing.Point(64, 193);
            this.lblTotalSNQty.Name = "lblTotalSNQty";
            this.lblTotalSNQty.Size = new System.Drawing.Size(11, 12);
            this.lblTotalSNQty.TabIndex = 65;
            this.lblTotalSNQty.Text = "0";
            // 
            // lblTotalCurrentOutStock
            // 
            this.lblTotalCurrentOutStock.AutoSize = true;
            this.lblTotalCurrentOutStock.Location = new System.Drawing.Point(163, 193);
            this.lblTotalCurrentOutStock.Name = "lblTotalCurrentOutStock";
            this.lblTotalCurrentOutStock.Size = new System.Drawing.Size(11, 12);
            this.lblTotalCurrentOutStock.TabIndex = 66;
            this.lblTotalCurrentOutStock.Text = "0";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new System.Drawing.Font("宋体", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel1.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.linkLabel1.Location = new System.Drawing.Point(186, 2);
            this.linkLabel1.Name = "lkClosed";
            this.linkLabel1.Size = new System.Drawing.Size(27, 11);
            this.linkLabel1.TabIndex = 67;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "关闭";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 218);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 68;
            this.label10.Text = "出库备注";
            // 
            // rbInStockDescription
            // 
            this.rbInStockDescription.Location = new System.Drawing.Point(13, 233);
            this.rbInStockDescription.Name = "rbInStockDescription";
            this.rbInStockDescription.Size = new System.Drawing.Size(191, 109);
            this.rbInStockDescription.TabIndex = 69;
            this.rbInStockDescription.Text = "";
            // 
            // lblTotalInStock
            // 
            this.lblTotalInStock.AutoSize = true;
            this.lblTotalInStock.Location = new System.Drawing.Point(104, 193);
            this.lblTotalInStock.Name = "lblTotalInStock";
            this.lblTotalInStock.Size = new System.Drawing.Size(11, 12);
            this.lblTotalInStock.TabIndex = 77;
            this.lblTotalInStock.Text = "0";
            // 
            // lblOtherInStock
            // 
            this.lblOtherInStock.AutoSize = true;
            this.lblOtherInStock.Location = new System.Drawing.Point(104, 171);
            this.lblOtherInStock.Name = "lblOtherInStock";
            this.lblOtherInStock.Size = new System.Drawing.Size(11, 12);
            this.lblOtherInStock.TabIndex = 76;
            this.lblOtherInStock.Text = "0";
            // 
            // lblFittingInStock
            // 
            this.lblFittingInStock.AutoSize = true;
            this.lblFittingInStock.Location = new System.Drawing.Point(104, 148);
            this.lblFittingInStock.Name = "lblFittingInStock";
            this.lblFittingInStock.Size = new System.Drawing.Size(11, 12);
            this.lblFittingInStock.TabIndex = 75;
            this.lblFittingInStock.Text = "0";
            // 
            // lblBoardInStock
            // 
            this.lblBoardInStock.AutoSize = true;
            this.lblBoardInStock.Location = new System.Drawing.Point(104, 125);
            this.lblBoardInStock.Name = "lblBoardInStock";
            this.lblBoardInStock.Size = new System.Drawing.Size(11, 12);
            this.lblBoardInStock.TabIndex = 74;
            this.lblBoardInStock.Text = "0";
            // 
            // lblGlassInStock
            // 
            this.lblGlassInStock.AutoSize = true;
            this.lblGlassInStock.Location = new System.Drawing.Point(104, 102);
            this.lblGlassInStock.Name = "lblGlassInStock";
            this.lblGlassInStock.Size = new System.Drawing.Size(11, 12);
            this.lblGlassInStock.TabIndex = 73;
            this.lblGlassInStock.Text = "0";
            // 
            // lblWaistInStock
            // 
            this.lblWaistInStock.AutoSize = true;
            this.lblWaistInStock.Location = new System.Drawing.Point(104, 79);
            this.lblWaistInStock.Name = "lblWaistInStock";
            this.lblWaistInStock.Size = new System.Drawing.Size(11, 12);
            this.lblWaistInStock.TabIndex = 72;
            this.lblWaistInStock.Text = "0";
            // 
            // lblFanInStock
            // 
            this.lblFanInStock.AutoSize = true;
            this.lblFanInStock.Location = new System.Drawing.Point(104, 56);
            this.lblFanInStock.Name = "lblFanInStock";
            this.lblFanInStock.Size = new System.Drawing.Size(11, 12);
            this.lblFanInStock.TabIndex = 71;
            this.lblFanInStock.Text = "0";
            // 
            // lblFramInStock
            // 
            this.lblFramInStock.AutoSize = true;
            this.lblFramInStock.Location = new System.Drawing.Point(104, 33);
            this.lblFramInStock.Name = "lblFramInStock";
            this.lblFramInStock.Size = new System.Drawing.Size(11, 12);
            this.lblFramInStock.TabIndex = 70;
            this.lblFramInStock.Text = "0";
            // 
            // SNOutStockBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTotalInStock);
            this.Controls.Add(this.lblOtherInStock);
            this.Controls.Add(this.lblFittingInStock);
            this.Controls.Add(this.lblBoardInStock);
            this.Controls.Add(this.lblGlassInStock);
            this.Controls.Add(this.lblWaistInStock);
            this.Controls.Add(this.lblFanInStock);
            this.Controls.Add(this.lblFramInStock);
            this.Controls.Add(this.rbInStockDescription);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.lblTotalCurrentOutStock);
            this.Controls.Add(this.lblTotalSNQty);
            this.Controls.Add(this.lblTotalOutStock);
            this.Controls.Add(this.lblOtherOutStock);
            this.Controls.Add(this.lblFittingOutStock);
            this.Controls.Add(this.lblBoardOutStock);
            this.Controls.Add(this.lblGlassOutStock);
            this.Controls.Add(this.lblWaistOutStock);
            this.Controls.Add(this.lblFanOutStock);
            this.Controls.Add(this.lblFramOutStock);
            this.Controls.Add(this.btnInStock);
            this.Controls.Add(this.lblDefaultOther);
            this.Controls.Add(this.lblDefaultFitting);
            this.Controls.Add(this.lblDefaultBoard);
            this.Controls.Add(this.lblDefaultGlass);
            this.Controls.Add(this.lblDefaultWaist);
            this.Controls.Add(this.lblDefaultFan);
            this.Controls.Add(this.lblDefaultFram);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtOther);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtFitting);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtBoard);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtGlass);
            this.Controls.Add(this.txtWaist);
            this.Controls.Add(this.txtFan);
            this.Controls.Add(this.txtFram);
            this.Name = "SNOutStockBill";
            this.Size = new System.Drawing.Size(213, 375);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtFitting;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtBoard;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtGlass;
        private System.Windows.Forms.TextBox txtWaist;
        private System.Windows.Forms.TextBox txtFan;
        private System.Windows.Forms.TextBox txtFram;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtOther;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblDefaultFram;
        private System.Windows.Forms.Label lblDefaultFan;
        private System.Windows.Forms.Label lblDefaultWaist;
        private System.Windows.Forms.Label lblDefaultGlass;
        private System.Windows.Forms.Label lblDefaultBoard;
        private System.Windows.Forms.Label lblDefaultFitting;
        private System.Windows.Forms.Label lblDefaultOther;
        private System.Windows.Forms.Button btnInStock;
        private System.Windows.Forms.Label lblOtherOutStock;
        private System.Windows.Forms.Label lblFittingOutStock;
        private System.Windows.Forms.Label lblBoardOutStock;
        private System.Windows.Forms.Label lblGlassOutStock;
        private System.Windows.Forms.Label lblWaistOutStock;
        private System.Windows.Forms.Label lblFanOutStock;
        private System.Windows.Forms.Label lblFramOutStock;
        private System.Windows.Forms.Label lblTotalOutStock;
        private System.Windows.Forms.Label lblTotalSNQty;
        private System.Windows.Forms.Label lblTotalCurrentOutStock;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RichTextBox rbInStockDescription;
        private System.Windows.Forms.Label lblTotalInStock;
        private System.Windows.Forms.Label lblOtherInStock;
        private System.Windows.Forms.Label lblFittingInStock;
        private System.Windows.Forms.Label lblBoardInStock;
        private System.Windows.Forms.Label lblGlassInStock;
        private System.Windows.Forms.Label lblWaistInStock;
        private System.Windows.Forms.Label lblFanInStock;
        private System.Windows.Forms.Label lblFramInStock;
    }
}
