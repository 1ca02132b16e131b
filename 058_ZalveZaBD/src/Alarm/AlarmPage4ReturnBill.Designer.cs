namespace ZalveZa.BD.Alarm
{
    partial class AlarmPage4ReturnBill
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
            this.gbInceptBill = new System.Windows.Forms.GroupBox();
            this.cbInceptBill3 = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDay3 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtDay2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbInceptBill2 = new System.Windows.Forms.CheckBox();
            this.txtDay1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbInceptBill1 = new System.Windows.Forms.CheckBox();
            this.pnlTSAlarmRateDay = new System.Windows.Forms.Panel();
            this.gbTSAlarmRateDay = new TSAlarmRateDay();
            this.gbReceiver = new System.Windows.Forms.GroupBox();
            this.lvReceive = new System.Windows.Forms.ListView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbInceptBill.SuspendLayout();
            this.pnlTSAlarmRateDay.SuspendLayout();
            this.gbReceiver.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbInceptBill
            // 
            this.gbInceptBill.Controls.Add(this.cbInceptBill3);
            this.gbInceptBill.Controls.Add(this.label5);
            this.gbInceptBill.Controls.Add(this.txtDay3);
            this.gbInceptBill.Controls.Add(this.label6);
            this.gbInceptBill.Controls.Add(this.txtDay2);
            this.gbInceptBill.Controls.Add(this.label3);
            this.gbInceptBill.Controls.Add(this.label4);
            this.gbInceptBill.Controls.Add(this.cbInceptBill2);
            this.gbInceptBill.Controls.Add(this.txtDay1);
            this.gbInceptBill.Controls.Add(this.label2);
            this.gbInceptBill.Controls.Add(this.label1);
            this.gbInceptBill.Controls.Add(this.cbInceptBill1);
            this.gbInceptBill.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbInceptBill.Location = new System.Drawing.Point(0, 0);
            this.gbInceptBill.Name = "gbInceptBill";
            this.gbInceptBill.Size = new System.Drawing.Size(614, 90);
            this.gbInceptBill.TabIndex = 0;
            this.gbInceptBill.TabStop = false;
            this.gbInceptBill.Text = "";
            // 
            // cbInceptBill3
            // 
            this.cbInceptBill3.AutoSize = true;
            this.cbInceptBill3.Location = new System.Drawing.Point(15, 59);
            this.cbInceptBill3.Name = "cbInceptBill3";
            this.cbInceptBill3.Size = new System.Drawing.Size(15, 14);
            this.cbInceptBill3.TabIndex = 26;
            this.cbInceptBill3.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(179, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(125, 12);
            this.label5.TabIndex = 25;
            this.label5.Text = "";
            // 
            // txtDay3
            // 
            this.txtDay3.Location = new System.Drawing.Point(127, 56);
            this.txtDay3.Name = "txtDay3";
            this.txtDay3.Size = new System.Drawing.Size(46, 21);
            this.txtDay3.TabIndex = 24;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(37, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 23;
            this.label6.Text = "";
            // 
            // txtDay2
            // 
            this.txtDay2.Location = new System.Drawing.Point(425, 19);
            this.txtDay2.Name = "txtDay2";
            this.txtDay2.Size = new System.Drawing.Size(46, 21);
            this.txtDay2.TabIndex = 16;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(477, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 12);
            this.label3.TabIndex = 15;
            this.label3.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(335, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 14;
            this.label4.Text = "";
            // 
            // cbInceptBill2
            // 
            this.cbInceptBill2.AutoSize = true;
            this.cbInceptBill2.Location = new System.Drawing.Point(314, 25);
            this.cbInceptBill2.Name = "cbInceptBill2";
            this.cbInceptBill2.Size = new System.Drawing.Size(15, 14);
            this.cbInceptBill2.TabIndex = 13;
            this.cbInceptBill2.UseVisualStyleBackColor = true;
            // 
            // txtDay1
            // 
            this.txtDay1.Location = new System.Drawing.Point(127, 20);
            this.txtDay1.Name = "txtDay1";
            this.txtDay1.Size = new System.Drawing.Size(46, 21);
            this.txtDay1.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(179, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "";
            // 
            // cbInceptBill1
            // 
            this.cbInceptBill1.AutoSize = true;
            this.cbInceptBill1.Location = new System.Drawing.Point(15, 26);
            this.cbInceptBill1.Name = "cbInceptBill1";
            this.cbInceptBill1.Size = new System.Drawing.Size(15, 14);
            this.cbInceptBill1.TabIndex = 8;
            this.cbInceptBill1.UseVisualStyleBackColor = true;
            // 
            // pnlTSAlarmRateDay
            // 
            this.pnlTSAlarmRateDay.Controls.Add(this.gbTSAlarmRateDay);
            this.pnlTSAlarmRateDay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTSAlarmRateDay.Location = new System.Drawing.Point(0, 90);
            this.pnlTSAlarmRateDay.Name = "pnlTSAlarmRateDay";
            this.pnlTSAlarmRateDay.Size = new System.Drawing.Size(614, 104);
            this.pnlTSAlarmRateDay.TabIndex = 1;
            // 
            // gbTSAlarmRateDay
            // 
            this.gbTSAlarmRateDay.AlarmDayEndTime = "12:46";
            this.gbTSAlarmRateDay.AlarmDayRate = "12:46";
            this.gbTSAlarmRateDay.AlarmDayStartTime = "12:46";
            this.gbTSAlarmRateDay.AlarmRateByDayType = 0;
            this.gbTSAlarmRateDay.AlarmTimePeriod = "12:46";
            this.gbTSAlarmRateDay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbTSAlarmRateDay.Location = new System.Drawing.Point(0, 0);
            this.gbTSAlarmRateDay.Name = "gbTSAlarmRateDay";
            this.gbTSAlarmRateDay.Size = new System.Drawing.Size(614, 104);
            this.gbTSAlarmRateDay.TabIndex = 0;
            // 
            // gbReceiver
            // 
            this.gbReceiver.Controls.Add(this.lvReceive);
            this.gbReceiver.Dock = System.Windows.Forms.DockStyle.Right;
            this.gbReceiver.Location = new System.Drawing.Point(614, 0);
            this.gbReceiver.Name = "gbReceiver";
            this.gbReceiver.Size = new System.Drawing.Size(162, 194);
            this.gbReceiver.TabIndex = 2;
            this.gbReceiver.TabStop = false;
            this.gbReceiver.Text = "";
            // 
            // lvReceive
            // 
            this.lvReceive.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvReceive.CheckBoxes = true;
            this.lvReceive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvReceive.Location = new System.Drawing.Point(3, 17);
            this.lvReceive.Name = "lvReceive";
            this.lvReceive.Size = new System.Drawing.Size(156, 174);
            this.lvReceive.TabIndex = 0;
            this.lvReceive.UseCompatibleStateImageBehavior = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlTSAlarmRateDay);
            this.panel1.Controls.Add(this.gbInceptBill);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(614, 194);
            this.panel1.TabIndex = 3;
            // 
            // AlarmPage4ReturnBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gbReceiver);
            this.Name = "AlarmPage4ReturnBill";
            this.Size = new System.Drawing.Size(776, 194);
            this.gbInceptBill.ResumeLayout(false);
            this.gbInceptBill.PerformLayout();
            this.pnlTSAlarmRateDay.ResumeLayout(false);
            this.gbReceiver.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.GroupBox gbInceptBill;
        private System.Windows.Forms.Panel pnlTSAlarmRateDay;
        private TSAlarmRateDay gbTSAlarmRateDay;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbInceptBill1;
        private System.Windows.Forms.GroupBox gbReceiver;
        private System.Windows.Forms.ListView lvReceive;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtDay1;
        private System.Windows.Forms.TextBox txtDay2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox cbInceptBill2;
        private System.Windows.Forms.CheckBox cbInceptBill3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtDay3;
        private System.Windows.Forms.Label label6;
    }
}
