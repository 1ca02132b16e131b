namespace ZalveZa.BD.Alarm
{
    partial class AlarmPage4InceptBill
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
            this.gbInceptBill = new System.Windows.Forms.GroupBox();
            this.txtDay = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbInceptBill1 = new System.Windows.Forms.CheckBox();
            this.pnlTSAlarmRateDay = new System.Windows.Forms.Panel();
            this.tSAlarmRateDay1 = new TSAlarmRateDay();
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
            this.gbInceptBill.Controls.Add(this.txtDay);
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
            // txtDay
            // 
            this.txtDay.Location = new System.Drawing.Point(148, 34);
            this.txtDay.Name = "txtDay";
            this.txtDay.Size = new System.Drawing.Size(46, 21);
            this.txtDay.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(200, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "";
            // 
            // cbInceptBill1
            // 
            this.cbInceptBill1.AutoSize = true;
            this.cbInceptBill1.Location = new System.Drawing.Point(15, 41);
            this.cbInceptBill1.Name = "cbInceptBill1";
            this.cbInceptBill1.Size = new System.Drawing.Size(15, 14);
            this.cbInceptBill1.TabIndex = 8;
            this.cbInceptBill1.UseVisualStyleBackColor = true;
            // 
            // pnlTSAlarmRateDay
            // 
            this.pnlTSAlarmRateDay.Controls.Add(this.tSAlarmRateDay1);
            this.pnlTSAlarmRateDay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTSAlarmRateDay.Location = new System.Drawing.Point(0, 90);
            this.pnlTSAlarmRateDay.Name = "pnlTSAlarmRateDay";
            this.pnlTSAlarmRateDay.Size = new System.Drawing.Size(614, 104);
            this.pnlTSAlarmRateDay.TabIndex = 1;
            // 
            // tSAlarmRateDay1
            // 
            this.tSAlarmRateDay1.AlarmDayEndTime = "12:46";
            this.tSAlarmRateDay1.AlarmDayRate = "12:46";
            this.tSAlarmRateDay1.AlarmDayStartTime = "12:46";
            this.tSAlarmRateDay1.AlarmRateByDayType = 0;
            this.tSAlarmRateDay1.AlarmTimePeriod = "12:46";
            this.tSAlarmRateDay1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tSAlarmRateDay1.Location = new System.Drawing.Point(0, 0);
            this.tSAlarmRateDay1.Name = "gbTSAlarmRateDay";
            this.tSAlarmRateDay1.Size = new System.Drawing.Size(614, 104);
            this.tSAlarmRateDay1.TabIndex = 0;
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
            // AlarmPage4InceptBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gbReceiver);
            this.Name = "AlarmPage4InceptBill";
            this.Size = new System.Drawing.Size(776, 194);
            this.gbInceptBill.ResumeLayout(false);
            this.gbInceptBill.PerformLayout();
            this.pnlTSAlarmRateDay.ResumeLayout(false);
            this.gbReceiver.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbInceptBill;
        private System.Windows.Forms.Panel pnlTSAlarmRateDay;
        private TSAlarmRateDay tSAlarmRateDay1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbInceptBill1;
        private System.Windows.Forms.GroupBox gbReceiver;
        private System.Windows.Forms.ListView lvReceive;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtDay;
    }
}
