namespace ZalveZa.SM.SNForm
{
    partial class SNOutStockPlanNew
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.cbFrame = new System.Windows.Forms.CheckBox();
            this.cbFan = new System.Windows.Forms.CheckBox();
            this.cbGlass = new System.Windows.Forms.CheckBox();
            this.cbFitting = new System.Windows.Forms.CheckBox();
            this.cbWaist = new System.Windows.Forms.CheckBox();
            this.cbBoard = new System.Windows.Forms.CheckBox();
            this.cbOther = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblFrameSN = new System.Windows.Forms.Label();
            this.lblFanSN = new System.Windows.Forms.Label();
            this.lblGlassSN = new System.Windows.Forms.Label();
            this.lblFittingSN = new System.Windows.Forms.Label();
            this.lblWaistSN = new System.Windows.Forms.Label();
            this.lblBoardSN = new System.Windows.Forms.Label();
            this.lblOtherSN = new System.Windows.Forms.Label();
            this.lblPlanOtherSN = new System.Windows.Forms.Label();
            this.lblPlanBoardSN = new System.Windows.Forms.Label();
            this.lblPlanWaistSN = new System.Windows.Forms.Label();
            this.lblPlanFittingSN = new System.Windows.Forms.Label();
            this.lblPlanGlassSN = new System.Windows.Forms.Label();
            this.lblPlanFanSN = new System.Windows.Forms.Label();
            this.lblPlanFrameSN = new System.Windows.Forms.Label();
            this.lblUnPlanOtherSN = new System.Windows.Forms.Label();
            this.lblUnPlanBoardSN = new System.Windows.Forms.Label();
            this.lblUnPlanWaistSN = new System.Windows.Forms.Label();
            this.lblUnPlanFittingSN = new System.Windows.Forms.Label();
            this.lblUnPlanGlassSN = new System.Windows.Forms.Label();
            this.lblUnPlanFanSN = new System.Windows.Forms.Label();
            this.lblUnPlanFrameSN = new System.Windows.Forms.Label();
            this.txtFrame = new System.Windows.Forms.TextBox();
            this.txtFan = new System.Windows.Forms.TextBox();
            this.txtGlass = new System.Windows.Forms.TextBox();
            this.txtFitting = new System.Windows.Forms.TextBox();
            this.txtWaist = new System.Windows.Forms.TextBox();
            this.txtBoard = new System.Windows.Forms.TextBox();
            this.txtOther = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // cbFrame
            // 
            this.cbFrame.AutoSize = true;
            this.cbFrame.Location = new System.Drawing.Point(10, 36);
            this.cbFrame.Name = "cbFrame";
            this.cbFrame.Size = new System.Drawing.Size(48, 16);
            this.cbFrame.TabIndex = 0;
            this.cbFrame.Text = "门框";
            this.cbFrame.UseVisualStyleBackColor = true;
            // 
            // cbFan
            // 
            this.cbFan.AutoSize = true;
            this.cbFan.Location = new System.Drawing.Point(10, 67);
            this.cbFan.Name = "cbFan";
            this.cbFan.Size = new System.Drawing.Size(48, 16);
            this.cbFan.TabIndex = 1;
            this.cbFan.Text = "门扇";
            this.cbFan.UseVisualStyleBackColor = true;
            // 
            // cbGlass
            // 
            this.cbGlass.AutoSize = true;
            this.cbGlass.Location = new System.Drawing.Point(10, 100);
            this.cbGlass.Name = "cbGlass";
            this.cbGlass.Size = new System.Drawing.Size(48, 16);
            this.cbGlass.TabIndex = 2;
            this.cbGlass.Text = "玻璃";
            this.cbGlass.UseVisualStyleBackColor = true;
            // 
            // cbFitting
            // 
            this.cbFitting.AutoSize = true;
            this.cbFitting.Location = new System.Drawing.Point(10, 131);
            this.cbFitting.Name = "cbFitting";
            this.cbFitting.Size = new System.Drawing.Size(48, 16);
            this.cbFitting.TabIndex = 3;
            this.cbFitting.Text = "配件";
            this.cbFitting.UseVisualStyleBackColor = true;
            // 
            // cbWaist
            // 
            this.cbWaist.AutoSize = true;
            this.cbWaist.Location = new System.Drawing.Point(10, 160);
            this.cbWaist.Name = "cbWaist";
            this.cbWaist.Size = new System.Drawing.Size(48, 16);
            this.cbWaist.TabIndex = 4;
            this.cbWaist.Text = "腰头";
            this.cbWaist.UseVisualStyleBackColor = true;
            // 
            // cbBoard
            // 
            this.cbBoard.AutoSize = true;
            this.cbBoard.Location = new System.Drawing.Point(10, 189);
            this.cbBoard.Name = "cbBoard";
            this.cbBoard.Size = new System.Drawing.Size(48, 16);
            this.cbBoard.TabIndex = 5;
            this.cbBoard.Text = "板材";
            this.cbBoard.UseVisualStyleBackColor = true;
            // 
            // cbOther
            // 
            this.cbOther.AutoSize = true;
            this.cbOther.Location = new System.Drawing.Point(10, 218);
            this.cbOther.Name = "cbOther";
            this.cbOther.Size = new System.Drawing.Size(48, 16);
            this.cbOther.TabIndex = 6;
            this.cbOther.Text = "其他";
            this.cbOther.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "选择";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(66, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 26);
            this.label2.TabIndex = 8;
            this.label2.Text = "标签总数";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(103, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 32);
            this.label3.TabIndex = 9;
            this.label3.Text = "已安排发货数";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(160, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 32);
            this.label4.TabIndex = 10;
            this.label4.Text = "未安排发货数";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(223, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 32);
            this.label5.TabIndex = 11;
            this.label5.Text = "安排发货数";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFrameSN
            // 
            this.lblFrameSN.AutoSize = true;
            this.lblFrameSN.Location = new System.Drawing.Point(74, 35);
            this.lblFrameSN.Name = "lblFrameSN";
            this.lblFrameSN.Size = new System.Drawing.Size(11, 12);
            this.lblFrameSN.TabIndex = 12;
            this.lblFrameSN.Text = "0";
            // 
            // lblFanSN
            // 
            this.lblFanSN.AutoSize = true;
            this.lblFanSN.Location = new System.Drawing.Point(74, 68);
            this.lblFanSN.Name = "lblFanSN";
            this.lblFanSN.Size = new System.Drawing.Size(11, 12);
            this.lblFanSN.TabIndex = 13;
            this.lblFanSN.Text = "0";
            // 
            // lblGlassSN
            // 
            this.lblGlassSN.AutoSize = true;
            this.lblGlassSN.Location = new System.Drawing.Point(74, 99);
            this.lblGlassSN.Name = "lblGlassSN";
            this.lblGlassSN.Size = new System.Drawing.Size(11, 12);
            this.lblGlassSN.TabIndex = 14;
            this.lblGlassSN.Text = "0";
            // 
            // lblFittingSN
            // 
            this.lblFittingSN.AutoSize = true;
            this.lblFittingSN.Location = new System.Drawing.Point(74, 130);
            this.lblFittingSN.Name = "lblFittingSN";
            this.lblFittingSN.Size = new System.Drawing.Size(11, 12);
            this.lblFittingSN.TabIndex = 15;
            this.lblFittingSN.Text = "0";
            // 
            // lblWaistSN
            // 
            this.lblWaistSN.AutoSize = true;
            this.lblWaistSN.Location = new System.Drawing.Point(74, 161);
            this.lblWaistSN.Name = "lblWaistSN";
            this.lblWaistSN.Size = new System.Drawing.Size(11, 12);
            this.lblWaistSN.TabIndex = 16;
            this.lblWaistSN.Text = "0";
            // 
            // lblBoardSN
            // 
            this.lblBoardSN.AutoSize = true;
            this.lblBoardSN.Location = new System.Drawing.Point(74, 188);
            this.lblBoardSN.Name = "lblBoardSN";
            this.lblBoardSN.Size = new System.Drawing.Size(11, 12);
            this.lblBoardSN.TabIndex = 17;
            this.lblBoardSN.Text = "0";
            // 
            // lblOtherSN
            // 
            this.lblOtherSN.AutoSize = true;
            this.lblOtherSN.Location = new System.Drawing.Point(74, 217);
            this.lblOtherSN.Name = "lblOtherSN";
            this.lblOtherSN.Size = new System.Drawing.Size(11, 12);
            this.lblOtherSN.TabIndex = 18;
            this.lblOtherSN.Text = "0";
            // 
            // lblPlanOtherSN
            // 
            this.lblPlanOtherSN.AutoSize = true;
            this.lblPlanOtherSN.Location = new System.Drawing.Point(121, 217);
            this.lblPlanOtherSN.Name = "lblPlanOtherSN";
            this.lblPlanOtherSN.Size = new System.Drawing.Size(11, 12);
            this.lblPlanOtherSN.TabIndex = 25;
            this.lblPlanOtherSN.Text = "0";
            // 
            // lblPlanBoardSN
            // 
            this.lblPlanBoardSN.AutoSize = true;
            this.lblPlanBoardSN.Location = new System.Drawing.Point(121, 188);
            this.lblPlanBoardSN.Name = "lblPlanBoardSN";
            this.lblPlanBoardSN.Size = new System.Drawing.Size(11, 12);
            this.lblPlanBoardSN.TabIndex = 24;
            this.lblPlanBoardSN.Text = "0";
            // 
            // lblPlanWaistSN
            // 
            this.lblPlanWaistSN.AutoSize = true;
            this.lblPlanWaistSN.Location = new System.Drawing.Point(121, 161);
            this.lblPlanWaistSN.Name = "lblPlanWaistSN";
            this.lblPlanWaistSN.Size = new System.Drawing.Size(11, 12);
            this.lblPlanWaistSN.TabIndex = 23;
            this.lblPlanWaistSN.Text = "0";
            // 
            // lblPlanFittingSN
            // 
            this.lblPlanFittingSN.AutoSize = true;
            this.lblPlanFittingSN.Location = new System.Drawing.Point(121, 130);
            this.lblPlanFittingSN.Name = "lblPlanFittingSN";
            this.lblPlanFittingSN.Size = new System.Drawing.Size(11, 12);
            this.lblPlanFittingSN.TabIndex = 22;
            this.lblPlanFittingSN.Text = "0";
            // 
            // lblPlanGlassSN
            // 
            this.lblPlanGlassSN.AutoSize = true;
            this.lblPlanGlassSN.Location = new System.Drawing.Point(121, 99);
            this.lblPlanGlassSN.Name = "lblPlanGlassSN";
            this.lblPlanGlassSN.Size = new System.Drawing.Size(11, 12);
            this.lblPlanGlassSN.TabIndex = 21;
            this.lblPlanGlassSN.Text = "0";
            // 
            // lblPlanFanSN
            // 
            this.lblPlanFanSN.AutoSize = true;
            this.lblPlanFanSN.Location = new System.Drawing.Point(121, 68);
            this.lblPlanFanSN.Name = "lblPlanFanSN";
            this.lblPlanFanSN.Size = new System.Drawing.Size(11, 12);
            this.lblPlanFanSN.TabIndex = 20;
            this.lblPlanFanSN.Text = "0";
            // 
            // lblPlanFrameSN
            // 
            this.lblPlanFrameSN.AutoSize = true;
            this.lblPlanFrameSN.Location = new System.Drawing.Point(121, 35);
            this.lblPlanFrameSN.Name = "lblPlanFrameSN";
            this.lblPlanFrameSN.Size = new System.Drawing.Size(11, 12);
            this.lblPlanFrameSN.TabIndex = 19;
            this.lblPlanFrameSN.Text = "0";
            // 
            // lblUnPlanOtherSN
            // 
            this.lblUnPlanOtherSN.AutoSize = true;
            this.lblUnPlanOtherSN.Location = new System.Drawing.Point(179, 217);
            this.lblUnPlanOtherSN.Name = "lblUnPlanOtherSN";
            this.lblUnPlanOtherSN.Size = new System.Drawing.Size(11, 12);
            this.lblUnPlanOtherSN.TabIndex = 32;
            this.lblUnPlanOtherSN.Text = "0";
            // 
            // lblUnPlanBoardSN
            // 
            this.lblUnPlanBoardSN.AutoSize = true;
            this.lblUnPlanBoardSN.Location = new System.Drawing.Point(179, 188);
            this.lblUnPlanBoardSN.Name = "lblUnPlanBoardSN";
            this.lblUnPlanBoardSN.Size = new System.Drawing.Size(11, 12);
            this.lblUnPlanBoardSN.TabIndex = 31;
            this.lblUnPlanBoardSN.Text = "0";
            // 
            // lblUnPlanWaistSN
            // 
            this.lblUnPlanWaistSN.AutoSize = true;
            this.lblUnPlanWaistSN.Location = new System.Drawing.Point(179, 161);
            this.lblUnPlanWaistSN.Name = "lblUnPlanWaistSN";
            this.lblUnPlanWaistSN.Size = new System.Drawing.Size(11, 12);
            this.lblUnPlanWaistSN.TabIndex = 30;
            this.lblUnPlanWaistSN.Text = "0";
            // 
            // lblUnPlanFittingSN
            // 
            this.lblUnPlanFittingSN.AutoSize = true;
            this.lblUnPlanFittingSN.Location = new System.Drawing.Point(179, 130);
            this.lblUnPlanFittingSN.Name = "lblUnPlanFittingSN";
            this.lblUnPlanFittingSN.Size = new System.Drawing.Size(11, 12);
            this.lblUnPlanFittingSN.TabIndex = 29;
            this.lblUnPlanFittingSN.Text = "0";
            // 
            // lblUnPlanGlassSN
            // 
            this.lblUnPlanGlassSN.AutoSize = true;
            this.lblUnPlanGlassSN.Location = new System.Drawing.Point(179, 99);
            this.lblUnPlanGlassSN.Name = "lblUnPlanGlassSN";
            this.lblUnPlanGlassSN.Size = new System.Drawing.Size(11, 12);
            this.lblUnPlanGlassSN.TabIndex = 28;
            this.lblUnPlanGlassSN.Text = "0";
            // 
            // lblUnPlanFanSN
            // 
            this.lblUnPlanFanSN.AutoSize = true;
            this.lblUnPlanFanSN.Location = new System.Drawing.Point(179, 68);
            this.lblUnPlanFanSN.Name = "lblUnPlanFanSN";
            this.lblUnPlanFanSN.Size = new System.Drawing.Size(11, 12);
            this.lblUnPlanFanSN.TabIndex = 27;
            this.lblUnPlanFanSN.Text = "0";
            // 
            // lblUnPlanFrameSN
            // 
            this.lblUnPlanFrameSN.AutoSize = true;
            this.lblUnPlanFrameSN.Location = new System.Drawing.Point(179, 35);
            this.lblUnPlanFrameSN.Name = "lblUnPlanFrameSN";
            this.lblUnPlanFrameSN.Size = new System.Drawing.Size(11, 12);
            this.lblUnPlanFrameSN.TabIndex = 26;
            this.lblUnPlanFrameSN.Text = "0";
            // 
            // txtFrame
            // 
            this.txtFrame.Location = new System.Drawing.Point(234, 31);
            this.txtFrame.Name = "txtFrame";
            this.txtFrame.Size = new System.Drawing.Size(42, 21);
            this.txtFrame.TabIndex = 33;
            // 
            // txtFan
            // 
            this.txtFan.Location = new System.Drawing.Point(234, 65);
            this.txtFan.Name = "txtFan";
            this.txtFan.Size = new System.Drawing.Size(42, 21);
            this.txtFan.TabIndex = 34;
            // 
            // txtGlass
            // 
            this.txtGlass.Location = new System.Drawing.Point(234, 98);
            this.txtGlass.Name = "txtGlass";
            this.txtGlass.Size = new System.Drawing.Size(42, 21);
            this.txtGlass.TabIndex = 35;
            // 
            // txtFitting
            // 
            this.txtFitting.Location = new System.Drawing.Point(234, 127);
            this.txtFitting.Name = "txtFitting";
            this.txtFitting.Size = new System.Drawing.Size(42, 21);
            this.txtFitting.TabIndex = 36;
            // 
            // txtWaist
            // 
            this.txtWaist.Location = new System.Drawing.Point(234, 158);
            this.txtWaist.Name = "txtWaist";
            this.txtWaist.Size = new System.Drawing.Size(42, 21);
            this.txtWaist.TabIndex = 37;
            // 
            // txtBoard
            // 
            this.txtBoard.Location = new System.Drawing.Point(234, 185);
            this.txtBoard.Name = "txtBoard";
            this.txtBoard.Size = new System.Drawing.Size(42, 21);
            this.txtBoard.TabIndex = 38;
            // 
            // txtOther
            // 
            this.txtOther.Location = new System.Drawing.Point(234, 214);
            this.txtOther.Name = "txtOther";
            this.txtOther.Size = new System.Drawing.Size(42, 21);
            this.txtOther.TabIndex = 39;
            // 
            // SNOutStockPlanNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtOther);
            this.Controls.Add(this.txtBoard);
            this.Controls.Add(this.txtWaist);
            this.Controls.Add(this.txtFitting);
            this.Controls.Add(this.txtGlass);
            this.Controls.Add(this.txtFan);
            this.Controls.Add(this.txtFrame);
            this.Controls.Add(this.lblUnPlanOtherSN);
            this.Controls.Add(this.lblUnPlanBoardSN);
            this.Controls.Add(this.lblUnPlanWaistSN);
            this.Controls.Add(this.lblUnPlanFittingSN);
            this.Controls.Add(this.lblUnPlanGlassSN);
            this.Controls.Add(this.lblUnPlanFanSN);
            this.Controls.Add(this.lblUnPlanFrameSN);
            this.Controls.Add(this.lblPlanOtherSN);
            this.Controls.Add(this.lblPlanBoardSN);
            this.Controls.Add(this.lblPlanWaistSN);
            this.Controls.Add(this.lblPlanFittingSN);
            this.Controls.Add(this.lblPlanGlassSN);
            this.Controls.Add(this.lblPlanFanSN);
            this.Controls.Add(this.lblPlanFrameSN);
            this.Controls.Add(this.lblOtherSN);
            this.Controls.Add(this.lblBoardSN);
            this.Controls.Add(this.lblWaistSN);
            this.Controls.Add(this.lblFittingSN);
            this.Controls.Add(this.lblGlassSN);
            this.Controls.Add(this.lblFanSN);
            this.Controls.Add(this.lblFrameSN);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbOther);
            this.Controls.Add(this.cbBoard);
            this.Controls.Add(this.cbWaist);
            this.Controls.Add(this.cbFitting);
            this.Controls.Add(this.cbGlass);
            this.Controls.Add(this.cbFan);
            this.Controls.Add(this.cbFrame);
            this.Name = "SNOutStockPlanNew";
            this.Size = new System.Drawing.Size(292, 243);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
