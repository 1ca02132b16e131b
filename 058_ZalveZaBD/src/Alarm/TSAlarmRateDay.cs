/*
 * A WinForms user control for editing a daily alarm-rate schedule, offering a choice between one
 * calculation per day at a set time and a repeating cycle within a start-to-end window. Callers
 * read and write that choice through AlarmRateByDayType, and the four times as HH:mm picker text.
 * ReadOnly switches editing of the radio buttons and pickers on or off. The constructor must run
 * InitializeComponent first, because every property uses the controls it creates.
 */
using System.Windows.Forms;

namespace ZalveZa.BD.Alarm
{
    public class TSAlarmRateDay : UserControl
    {
        private int _intHashCode = 0;

        public TSAlarmRateDay()
        {
            this.InitializeComponent();
        }

        #region Method

        public bool ReadOnly
        {
            set
            {
                // The pickers are created disabled, so they stay uneditable until ReadOnly is set
                // to false. There is no getter.
                this.rbOncePerDay.Enabled = !value;
                this.rbTimeCycle.Enabled = !value;
                this.dtpStartTime.Enabled = !value;
                this.dtpEndTime.Enabled = !value;
                this.dtpTimeCycle.Enabled = !value;
                this.dtpOncePerDay.Enabled = !value;
            }
        }

        /// <summary>
        ///     获取天报警率类型
        /// </summary>
        public int AlarmRateByDayType
        {
            get
            {
                // Both radio buttons sit in the same group box, so exactly one stays checked. Any
                // state other than once-per-day reads as 1.
                if (this.rbOncePerDay.Checked)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            set
            {
                // Only 0 selects once-per-day. Any other value, such as 5 or -1, selects the cycle
                // button, so reading it back gives 1, not the value that was written.
                switch (value)
                {
                    case 0:
                        this.rbOncePerDay.Checked = true;
                        break;
                    default:
                        this.rbTimeCycle.Checked = true;
                        break;
                }
            }
        }

        public string AlarmDayRate
        {
            get { return this.dtpOncePerDay.Text; }
            // The getter returns the picker's HH:mm rendering, so a set of "08:30" reads back as
            // "08:30".
            set { this.dtpOncePerDay.Text = value; }
        }

        public string AlarmTimePeriod
        {
            get { return this.dtpTimeCycle.Text; }
            set { this.dtpTimeCycle.Text = value; }
        }

        public string AlarmDayStartTime
        {
            get { return this.dtpStartTime.Text; }
            set { this.dtpStartTime.Text = value; }
        }

        public string AlarmDayEndTime
        {
            get { return this.dtpEndTime.Text; }
            set { this.dtpEndTime.Text = value; }
        }

        #endregion

        /// <summary>
        ///     清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">
        ///     如果应释放托管资源，为 true；否则为 false。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        ///     设计器支持所需的方法 - 不要
        ///     使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.gbRateDay = new System.Windows.Forms.GroupBox();
            this.rbOncePerDay = new System.Windows.Forms.RadioButton();
            this.dtpOncePerDay = new System.Windows.Forms.DateTimePicker();
            this.lbPer = new System.Windows.Forms.Label();
            this.lbAgan = new System.Windows.Forms.Label();
            this.rbTimeCycle = new System.Windows.Forms.RadioButton();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.lbTo = new System.Windows.Forms.Label();
            this.lbOnce = new System.Windows.Forms.Label();
            this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
            this.dtpTimeCycle = new System.Windows.Forms.DateTimePicker();
            this.gbRateDay.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbRateDay
            // 
            this.gbRateDay.Controls.Add(this.lbOnce);
            this.gbRateDay.Controls.Add(this.lbPer);
            this.gbRateDay.Controls.Add(this.dtpOncePerDay);
            this.gbRateDay.Controls.Add(this.dtpEndTime);
            this.gbRateDay.Controls.Add(this.dtpStartTime);
            this.gbRateDay.Controls.Add(this.dtpTimeCycle);
            this.gbRateDay.Controls.Add(this.lbAgan);
            this.gbRateDay.Controls.Add(this.lbTo);
            this.gbRateDay.Controls.Add(this.rbTimeCycle);
            this.gbRateDay.Controls.Add(this.rbOncePerDay);
            this.gbRateDay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbRateDay.Location = new System.Drawing.Point(0, 0);
            this.gbRateDay.Name = "gbRateDay";
            this.gbRateDay.Size = new System.Drawing.Size(597, 94);
            this.gbRateDay.TabIndex = 0;
            this.gbRateDay.TabStop = false;
            this.gbRateDay.Text = "";
            // 
            // rbOncePerDay
            // 
            this.rbOncePerDay.AutoSize = true;
            this.rbOncePerDay.Checked = true;
            this.rbOncePerDay.Location = new System.Drawing.Point(11, 25);
            this.rbOncePerDay.Name = "rbOncePerDay";
            this.rbOncePerDay.Size = new System.Drawing.Size(119, 16);
            this.rbOncePerDay.TabIndex = 12;
            this.rbOncePerDay.TabStop = true;
            this.rbOncePerDay.Text = "";
            this.rbOncePerDay.UseVisualStyleBackColor = true;
            // 
            // dtpOncePerDay
            // 
            this.dtpOncePerDay.CustomFormat = "HH:mm";
            this.dtpOncePerDay.Enabled = false;
            this.dtpOncePerDay.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpOncePerDay.Location = new System.Drawing.Point(136, 23);
            this.dtpOncePerDay.Name = "dtpOncePerDay";
            this.dtpOncePerDay.ShowUpDown = true;
            this.dtpOncePerDay.Size = new System.Drawing.Size(70, 21);
            this.dtpOncePerDay.TabIndex = 19;
            // 
            // lbPer
            // 
            this.lbPer.AutoSize = true;
            this.lbPer.Location = new System.Drawing.Point(212, 27);
            this.lbPer.Name = "label1";
            this.lbPer.Size = new System.Drawing.Size(113, 12);
            this.lbPer.TabIndex = 20;
            this.lbPer.Text = "时";
            // 
            // lbAgan
            // 
            this.lbAgan.AutoSize = true;
            this.lbAgan.Location = new System.Drawing.Point(234, 63);
            this.lbAgan.Name = "label7";
            this.lbAgan.Size = new System.Drawing.Size(125, 12);
            this.lbAgan.TabIndex = 15;
            this.lbAgan.Text = "计算一次报警率。";
            // 
            // rbTimeCycle
            // 
            this.rbTimeCycle.AutoSize = true;
            this.rbTimeCycle.Location = new System.Drawing.Point(11, 61);
            this.rbTimeCycle.Name = "rbTimeCycle";
            this.rbTimeCycle.Size = new System.Drawing.Size(35, 16);
            this.rbTimeCycle.TabIndex = 13;
            this.rbTimeCycle.TabStop = true;
            this.rbTimeCycle.Text = "";
            this.rbTimeCycle.UseVisualStyleBackColor = true;
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.CustomFormat = "HH:mm";
            this.dtpStartTime.Enabled = false;
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new System.Drawing.Point(52, 59);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.ShowUpDown = true;
            this.dtpStartTime.Size = new System.Drawing.Size(70, 21);
            this.dtpStartTime.TabIndex = 17;
            // 
            // lbTo
            // 
            this.lbTo.AutoSize = true;
            this.lbTo.Location = new System.Drawing.Point(131, 63);
            this.lbTo.Name = "label6";
            this.lbTo.Size = new System.Drawing.Size(17, 12);
            this.lbTo.TabIndex = 14;
            this.lbTo.Text = "到";
            // 
            // lbOnce
            // 
            this.lbOnce.AutoSize = true;
            this.lbOnce.Location = new System.Drawing.Point(439, 63);
            this.lbOnce.Name = "label2";
            this.lbOnce.Size = new System.Drawing.Size(137, 12);
            this.lbOnce.TabIndex = 21;
            this.lbOnce.Text = "计算一次报警率，循环";
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.CustomFormat = "HH:mm";
            this.dtpEndTime.Enabled = false;
            this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndTime.Location = new System.Drawing.Point(158, 59);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.ShowUpDown = true;
            this.dtpEndTime.Size = new System.Drawing.Size(70, 21);
            this.dtpEndTime.TabIndex = 18;
            // 
            // dtpTimeCycle
            // 
            this.dtpTimeCycle.CustomFormat = "HH:mm";
            this.dtpTimeCycle.Enabled = false;
            this.dtpTimeCycle.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTimeCycle.Location = new System.Drawing.Point(363, 59);
            this.dtpTimeCycle.Name = "dtpTimeCycle";
            this.dtpTimeCycle.ShowUpDown = true;
            this.dtpTimeCycle.Size = new System.Drawing.Size(70, 21);
            this.dtpTimeCycle.TabIndex = 16;
            // 
            // TSAlarmRateDay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbRateDay);
            this.Name = "TSAlarmRateDay";
            this.Size = new System.Drawing.Size(597, 94);
            this.gbRateDay.ResumeLayout(false);
            this.gbRateDay.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        ///     必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox gbRateDay;
        private System.Windows.Forms.DateTimePicker dtpOncePerDay;
        private System.Windows.Forms.DateTimePicker dtpEndTime;
        private System.Windows.Forms.DateTimePicker dtpStartTime;
        private System.Windows.Forms.DateTimePicker dtpTimeCycle;
        private System.Windows.Forms.Label lbPer;
        private System.Windows.Forms.Label lbTo;
        private System.Windows.Forms.RadioButton rbOncePerDay;
        private System.Windows.Forms.RadioButton rbTimeCycle;
        private System.Windows.Forms.Label lbAgan;
        private System.Windows.Forms.Label lbOnce;

        #endregion
    }
}
