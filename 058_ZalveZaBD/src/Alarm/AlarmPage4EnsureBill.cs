/*
 * A WinForms user control that edits two alarm settings, each made of a checkbox and a day-count
 * text box, plus a shared rate and time panel and a checkable list of receiving users.
 * SetAlarmConfigValue fills every control from a config row, a table of per-setting rows and two
 * data views. GetAlarmConfigValue and GetReceiverConfig read the controls back into new
 * DataTables. Both checkboxes feed one handler that enables or disables the text boxes, the panel
 * and the user list, and loading ends by applying the same enabling.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Helper;

namespace ZalveZa.BD.Alarm
{
    public class AlarmPage4EnsureBill : UserControl
    {
        #region Variables
        /// <summary>
        /// Holds 0 until SetAlarmConfigValue or the AlarmID setter assigns it.
        /// </summary>
        private long _AlarmID = 0;

        #endregion

        public AlarmPage4EnsureBill()
        {
            InitializeComponent();
            this.lvReceive.View = View.List;
            // Both checkboxes share one handler, so toggling either one re-evaluates the enabled
            // state of every dependent control.
            this.cbInceptBill1.CheckedChanged += new EventHandler(cbInceptBill_CheckedChanged);
            this.cbInceptBill2.CheckedChanged += new EventHandler(cbInceptBill_CheckedChanged);
        }

        #region Event
        private void cbInceptBill_CheckedChanged(object e, EventArgs o)
        {
            try
            {
                // True when at least one alarm is on; for example, box 1 checked and box 2
                // unchecked makes the panel editable and the list enabled, while txtDay2 stays
                // disabled.
                bool bUse = this.cbInceptBill1.Checked || this.cbInceptBill2.Checked;
                FunVsableChanged(bUse);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region Public Function
        public string AlermConfigName_Ensure
        {
            get { return "Subscription_Ensure"; }
        }
        public string AlermConfigName_Version
        {
            get { return "Subscription_Version"; }
        }
        public bool AlarmStartUse_Ensure
        {
            get { return cbInceptBill1.Checked; }
            set { cbInceptBill1.Checked = value; }
        }
        public bool AlarmStartUse_Version
        {
            get { return cbInceptBill2.Checked; }
            set { cbInceptBill2.Checked = value; }
        }
        public string AlermConfigValue_Ensure
        {
            // TrimEnd strips only trailing whitespace, so leading spaces stay in the returned
            // value.
            get { return this.txtDay1.Text.TrimEnd(); }
        }
        public string AlermConfigValue_Version
        {
            get { return this.txtDay2.Text.TrimEnd(); }
        }
        public long AlarmID
        {
            get { return _AlarmID; }
            set { _AlarmID = value; }
        }
        public int AlarmRateByDayType
        {
            get
            {
                // These getters pass straight through to the embedded TSAlarmRateDay panel.
                return this.pnlTSAlarmRateDay.AlarmRateByDayType;
            }
        }
        public string AlarmDayRate
        {
            get
            {
                return (string)this.pnlTSAlarmRateDay.AlarmDayRate;
            }
        }
        public string AlarmTimePeriod
        {
            get
            {
                return (string)this.pnlTSAlarmRateDay.AlarmTimePeriod;
            }
        }
        public string AlarmDayStartTime
        {
            get
            {
                return (string)this.pnlTSAlarmRateDay.AlarmDayStartTime;
            }
        }
        public string AlarmDayEndTime
        {
            get
            {
                return (string)this.pnlTSAlarmRateDay.AlarmDayEndTime;
            }
        }
        #endregion

        #region Private Function
        /// <summary>
        /// Each text box follows its own checkbox, while the panel and the receiver list follow
        /// bshow, the combined state of both.
        /// </summary>
        private void FunVsableChanged(bool bshow)
        {
            this.txtDay1.Enabled = cbInceptBill1.Checked;
            this.txtDay2.Enabled = cbInceptBill2.Checked;
            this.pnlTSAlarmRateDay.ReadOnly = !bshow;
            this.lvReceive.Enabled = bshow;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        //注意: 以下过程是 Windows 窗体设计器所必需的
        //可使用 Windows 窗体设计器对它进行修改。
        //不要使用代码编辑器修改它。
        private void InitializeComponent()
        {
            this.gbInceptBill = new System.Windows.Forms.GroupBox();
            this.txtDay1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbInceptBill1 = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlTSAlarmRateDay = new ZalveZa.BD.Alarm.TSAlarmRateDay();
            this.gbReceiver = new System.Windows.Forms.GroupBox();
            this.lvReceive = new System.Windows.Forms.ListView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDay2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbInceptBill2 = new System.Windows.Forms.CheckBox();
            this.gbInceptBill.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gbReceiver.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbInceptBill
            // 
            this.gbInceptBill.Controls.Add(this.label4);
            this.gbInceptBill.Controls.Add(this.txtDay2);
            this.gbInceptBill.Controls.Add(this.label3);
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
            // txtDay1
            // 
            this.txtDay1.Location = new System.Drawing.Point(132, 21);
            this.txtDay1.Name = "txtDay1";
            this.txtDay1.Size = new System.Drawing.Size(46, 21);
            this.txtDay1.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(184, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(137, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "的营业网点启用预警天数";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "[订单确认]预警: ";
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
            // panel2
            // 
            this.panel2.Controls.Add(this.pnlTSAlarmRateDay);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 90);
            this.panel2.Name = "pnlTSAlarmRateDay";
            this.panel2.Size = new System.Drawing.Size(614, 104);
            this.panel2.TabIndex = 1;
            // 
            // pnlTSAlarmRateDay
            // 
            this.pnlTSAlarmRateDay.AlarmDayEndTime = "12:46";
            this.pnlTSAlarmRateDay.AlarmDayRate = "12:46";
            this.pnlTSAlarmRateDay.AlarmDayStartTime = "12:46";
            this.pnlTSAlarmRateDay.AlarmRateByDayType = 0;
            this.pnlTSAlarmRateDay.AlarmTimePeriod = "12:46";
            this.pnlTSAlarmRateDay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTSAlarmRateDay.Location = new System.Drawing.Point(0, 0);
            this.pnlTSAlarmRateDay.Name = "gbTSAlarmRateDay";
            this.pnlTSAlarmRateDay.Size = new System.Drawing.Size(614, 104);
            this.pnlTSAlarmRateDay.TabIndex = 0;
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
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.gbInceptBill);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(614, 194);
            this.panel1.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(184, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(137, 12);
            this.label4.TabIndex = 22;
            this.label4.Text = "的营业网点启用预警天数";
            // 
            // txtDay2
            // 
            this.txtDay2.Location = new System.Drawing.Point(132, 56);
            this.txtDay2.Name = "txtDay2";
            this.txtDay2.Size = new System.Drawing.Size(46, 21);
            this.txtDay2.TabIndex = 21;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(37, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 20;
            this.label3.Text = "[订单确认]预警: ";
            // 
            // cbInceptBill2
            // 
            this.cbInceptBill2.AutoSize = true;
            this.cbInceptBill2.Location = new System.Drawing.Point(15, 59);
            this.cbInceptBill2.Name = "cbInceptBill2";
            this.cbInceptBill2.Size = new System.Drawing.Size(15, 14);
            this.cbInceptBill2.TabIndex = 19;
            this.cbInceptBill2.UseVisualStyleBackColor = true;
            // 
            // AlarmPage4EnsureBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gbReceiver);
            this.Name = "AlarmPage4EnsureBill";
            this.Size = new System.Drawing.Size(776, 194);
            this.gbInceptBill.ResumeLayout(false);
            this.gbInceptBill.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.gbReceiver.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

         }





        #region Designer

        private GroupBox gbInceptBill;
        private Panel panel2;
        private TSAlarmRateDay pnlTSAlarmRateDay;
        private Label label2;
        private Label label1;
        private CheckBox cbInceptBill1;
        private GroupBox gbReceiver;
        private ListView lvReceive;
        private Panel panel1;
        private TextBox txtDay1;
        private Label label4;
        private TextBox txtDay2;
        private Label label3;
        private CheckBox cbInceptBill2;
        #endregion

        public void SetAlarmConfigValue(DataRow drConfig, DataTable dtObject, DataView dvReceiverConfig, DataView dvUser)
        {
            // The string form of the ID is kept because it is also spliced into the receiver
            // RowFilter further down.
            string strAlarmID = drConfig["AlarmID"].ToString();
            this.AlarmID = Convert.ToInt64(strAlarmID);

            //预警天数(回显)
            this.pnlTSAlarmRateDay.AlarmDayEndTime = drConfig["AlarmDayEndTime"].ToString();
            this.pnlTSAlarmRateDay.AlarmDayRate = drConfig["AlarmDayRate"].ToString();
            this.pnlTSAlarmRateDay.AlarmDayStartTime = drConfig["AlarmDayStartTime"].ToString();
            // The value goes through its string form, so an empty or non-numeric cell throws a
            // FormatException here.
            this.pnlTSAlarmRateDay.AlarmRateByDayType = Convert.ToInt32(drConfig["AlarmRateByDayType"].ToString());
            this.pnlTSAlarmRateDay.AlarmTimePeriod = drConfig["AlarmTimePeriod"].ToString();

            #region 独立循环AlarmConfig所包含的数据
            // Only a row named "EnsureOrder", after trailing spaces are trimmed, fills the first
            // pair; every other row fills the second pair, so the last such row wins.
            // Convert.ToBoolean throws for DBNull.
            foreach (DataRow drSource in dtObject.Rows)
            {
                if (drSource["AlarmConfigName"].ToString().TrimEnd().Equals("EnsureOrder"))
                {
                    this.txtDay1.Text = drSource["AlarmConfigValue"].ToString();
                    this.cbInceptBill1.Checked = Convert.ToBoolean(drSource["AlarmStartUse"]);
                    continue;
                }

                this.txtDay2.Text = drSource["AlarmConfigValue"].ToString();
                this.cbInceptBill2.Checked = Convert.ToBoolean(drSource["AlarmStartUse"]);
            }
            #endregion

            // BeginUpdate and EndUpdate suppress repainting while items are added. Existing items
            // are not cleared, so each call appends one item per user.
            this.lvReceive.BeginUpdate();
            #region 有接收者用户的，全部遍历
            foreach (DataRowView drView in dvUser)
            {
                ListViewItem item = new ListViewItem(drView["LoginNameCurr"].ToString());
                // The whole DataRowView is kept so that GetReceiverConfig can read UserID from the
                // checked items later.
                item.Tag = drView;
                // With AlarmID 5 and UserID 12, the filter is "AlarmID=5 and
                // AlarmReceiveUserID=12", and any match marks that user as a receiver. The filter
                // is overwritten for each user and stays set on the caller's view afterwards.
                dvReceiverConfig.RowFilter = "AlarmID=" + strAlarmID + " and AlarmReceiveUserID=" + drView["UserID"].ToString();
                //判断为checked
                if (dvReceiverConfig.Count > 0)
                {
                    item.Checked = true;
                }
                this.lvReceive.Items.Add(item);
            }
            #endregion
            this.lvReceive.EndUpdate();

            // Needed because CheckedChanged fires only when a value actually changes, so a load
            // that leaves both boxes unchanged would otherwise skip the enabling.
            FunVsableChanged(this.cbInceptBill1.Checked || this.cbInceptBill2.Checked);
        }

        public DataTable GetAlarmConfigValue()
        {
            // Validation runs before anything is built, so a checked alarm with a blank day count
            // aborts the read with a message for the user.
            if (this.cbInceptBill1.Checked && this.txtDay1.Text.TrimEnd().TrimEnd() == "")
            {
                throw new Exception("[订单确认]所启用预警对应的天数不能为空!");
            }
            if (this.cbInceptBill2.Checked && this.txtDay2.Text.TrimEnd().TrimEnd() == "")
            {
                throw new Exception("[订单确认]所启用预警对应的天数不能为空!");
            }

            // The result always holds exactly two rows in a fixed order, with AlarmStartUse stored
            // as 1 or 0.
            DataTable dtSource = new DataTable();
            DataRow drSource;
            dtSource.Columns.Add("AlarmConfigName", typeof(string));
            dtSource.Columns.Add("AlarmStartUse", typeof(int));
            dtSource.Columns.Add("AlarmConfigValue", typeof(string));


            drSource = dtSource.NewRow();
            drSource["AlarmConfigName"] = "EnsureOrder";
            drSource["AlarmStartUse"] = this.cbInceptBill1.Checked ? 1 : 0;
            drSource["AlarmConfigValue"] = this.txtDay1.Text.TrimEnd();

            dtSource.Rows.Add(drSource);


            drSource = dtSource.NewRow();
            drSource["AlarmConfigName"] = "EnsrueOrder_Approce";
            drSource["AlarmStartUse"] = this.cbInceptBill2.Checked ? 1 : 0;
            drSource["AlarmConfigValue"] = this.txtDay2.Text.TrimEnd();

            dtSource.Rows.Add(drSource);

            // AcceptChanges leaves the rows Unchanged rather than Added for whoever consumes the
            // table.
            dtSource.AcceptChanges();

            return dtSource;
        }

        public DataTable GetReceiverConfig()
        {
            DataTable dtSource = new DataTable();
            DataRow drSource;

            #region 初始化DataRow
            dtSource.Columns.Add("UserID", typeof(int));
            #endregion
            // Only checked items produce rows, so an empty selection returns a table with just the
            // UserID column and no rows.
            foreach (ListViewItem item in this.lvReceive.Items)
            {
                if (item.Checked == false) continue;
                drSource = dtSource.NewRow();
                DataRowView drView = item.Tag as DataRowView;
                drSource["UserID"] = drView["UserID"];
                dtSource.Rows.Add(drSource);
            }

            dtSource.AcceptChanges();
            return dtSource;
        }
    }
}
