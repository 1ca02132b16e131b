/*
 * Shows and edits the order-receipt alarm settings: two enable checkboxes, each with its own value
 * box, a shared schedule control, and a checkable list of receiving users. SetAlarmConfigValue
 * fills the controls from a config row, per-item rows and user views. GetAlarmConfigValue and
 * GetReceiverConfig read the edited state back into new tables. The two checkboxes share one
 * handler, and the schedule and receiver list are enabled only while at least one of them is
 * checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.BD.Alarm
{
    public partial class AlarmPage4ReceiveBill : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbInceptBill;
        private System.Windows.Forms.Panel pnlTSAlarmRateDay;
        /// <summary>
        /// Holds the alarm schedule; the AlarmDay*, AlarmTimePeriod and AlarmRateByDayType
        /// properties below read straight from it.
        /// </summary>
        private TSAlarmRateDay tsAlarmRateDay;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkUseReceiveBill1;
        private System.Windows.Forms.GroupBox gbReceiver;
        private System.Windows.Forms.ListView lvReceiver;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtReceiveBill1;
        private System.Windows.Forms.TextBox txtReceiveBill2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkUseReceiveBill2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;

        public AlarmPage4ReceiveBill()
        {
            // Runs before InitializeComponent, so at this point every child control field is still
            // null.
            initBusiness(this);
            InitializeComponent();
            this.lvReceiver.View = View.List;
            // Both checkboxes share one handler, because the enabled state of the shared controls
            // depends on both of them together.
            this.chkUseReceiveBill1.CheckedChanged += new EventHandler(this.chkUse_CheckedChanged);
            this.chkUseReceiveBill2.CheckedChanged += new EventHandler(this.chkUse_CheckedChanged);
        }

        private void chkUse_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool isUse = this.chkUseReceiveBill1.Checked || this.chkUseReceiveBill2.Checked;

                SetControlEnabled(isUse);
            }
            catch (Exception ex)
            {
                // Errors are handed to the shared handler rather than thrown out of the UI event.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Each text box follows only its own checkbox, while the schedule and receiver list follow
        /// the combined flag in isUse.
        /// </summary>
        private void SetControlEnabled(bool isUse)
        {
            this.txtReceiveBill1.Enabled = this.chkUseReceiveBill1.Checked;
            this.txtReceiveBill2.Enabled = this.chkUseReceiveBill2.Checked;
            this.tsAlarmRateDay.ReadOnly = !isUse;
            this.lvReceiver.Enabled = isUse;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void SetAlarmConfigValue(DataRow drConfig,
            DataTable dtObject, DataView dvReceiverConfig, DataView dvUser)
        {
            string alarmID = drConfig["AlarmID"].ToString();
            // Convert.ToInt64 throws if AlarmID is not numeric, and the text form is kept for the
            // row filter built below.
            this.AlarmID = Convert.ToInt64(alarmID);

            this.tsAlarmRateDay.AlarmDayEndTime = drConfig["AlarmDayEndTime"].ToString();
            this.tsAlarmRateDay.AlarmDayRate = drConfig["AlarmDayRate"].ToString();
            this.tsAlarmRateDay.AlarmDayStartTime = drConfig["AlarmDayStartTime"].ToString();
            this.tsAlarmRateDay.AlarmRateByDayType = Convert.ToInt32(drConfig["AlarmRateByDayType"].ToString());
            this.tsAlarmRateDay.AlarmTimePeriod = drConfig["AlarmTimePeriod"].ToString();

            foreach (DataRow drObject in dtObject.Rows)
            {
                // Rows named Subscription_Ensure fill the first pair of controls; any other row
                // fills the second pair, and a later row overwrites an earlier one.
                if (drObject["AlarmConfigName"].ToString().TrimEnd()
                    .Equals("Subscription_Ensure"))
                {
                    this.txtReceiveBill1.Text = drObject["AlarmConfigValue"].ToString();
                    // Setting Checked raises CheckedChanged only when the value changes, so this
                    // may or may not run the enable logic.
                    this.chkUseReceiveBill1.Checked = Convert.ToBoolean(
                        drObject["AlarmStartUse"]);

                    continue;
                }

                this.txtReceiveBill2.Text = drObject["AlarmConfigValue"].ToString();
                this.chkUseReceiveBill2.Checked = Convert.ToBoolean(
                    drObject["AlarmStartUse"]);
            }

            this.lvReceiver.BeginUpdate();
            foreach (DataRowView dr in dvUser)
            {
                ListViewItem lvi = new ListViewItem(dr["LoginNameCurr"].ToString());
                // The DataRowView is kept in Tag so GetReceiverConfig can read UserID back from
                // checked items.
                lvi.Tag = dr;

                // For example, alarmID "7" and UserID 12 give "AlarmID=7 and
                // AlarmReceiveUserID=12". The filter stays set on the caller's view after this
                // method returns.
                dvReceiverConfig.RowFilter = "AlarmID=" + alarmID
                    + " and AlarmReceiveUserID=" + dr["UserID"].ToString();

                if (dvReceiverConfig.Count > 0)
                {
                    lvi.Checked = true;
                }

                this.lvReceiver.Items.Add(lvi);
            }

            this.lvReceiver.EndUpdate();

            // Applied explicitly because setting a checkbox to the value it already holds raises
            // no event.
            SetControlEnabled(this.chkUseReceiveBill1.Checked || this.chkUseReceiveBill2.Checked);
        }

        //收集-----------------------------------------------------
        public DataTable GetAlarmConfigValue()
        {
            // Only trailing whitespace is removed, which is enough to turn an all-blank entry into
            // "". The value is not checked for being numeric.
            if (this.chkUseReceiveBill1.Checked
                && this.txtReceiveBill1.Text.TrimEnd().TrimEnd() == "")
            {
                throw new Exception("[订单收订]所启用预警对应的天数不能为空!");
            }

            if (this.chkUseReceiveBill2.Checked
                && this.txtReceiveBill2.Text.TrimEnd().TrimEnd() == "")
            {
                throw new Exception("[订单收订]所启用预警对应的天数不能为空!");
            }

            // Always two rows, Ensure first and Version second, with AlarmStartUse as 1 or 0 and
            // the same names SetAlarmConfigValue matches on.
            DataTable dtRet = new DataTable();
            dtRet.Columns.Add("AlarmConfigName", typeof(string));
            dtRet.Columns.Add("AlarmStartUse", typeof(int));
            dtRet.Columns.Add("AlarmConfigValue", typeof(string));

            DataRow dr = default(DataRow);

            dr = dtRet.NewRow();
            dr["AlarmConfigName"] = "Subscription_Ensure";
            dr["AlarmStartUse"] = this.chkUseReceiveBill1.Checked ? 1 : 0;
            dr["AlarmConfigValue"] = this.txtReceiveBill1.Text.TrimEnd();
            dtRet.Rows.Add(dr);

            dr = dtRet.NewRow();
            dr["AlarmConfigName"] = "Subscription_Version";
            dr["AlarmStartUse"] = this.chkUseReceiveBill2.Checked ? 1 : 0;
            dr["AlarmConfigValue"] = this.txtReceiveBill2.Text.TrimEnd();
            dtRet.Rows.Add(dr);

            // Marks the new rows as Unchanged, so RowState gives no sign that they were added.
            dtRet.AcceptChanges();

            return dtRet;
        }

        /// <summary>
        /// Adds one row per checked user, in list order; if no user is checked, the table is
        /// returned empty.
        /// </summary>
        public DataTable GetReceiverConfig()
        {
            DataTable dtRet = new DataTable();
            dtRet.Columns.Add("UserID", typeof(int));

            foreach (ListViewItem lvi in this.lvReceiver.Items)
            {
                if (!lvi.Checked)
                {
                    continue;
                }

                DataRow dr = default(DataRow);
                dr = dtRet.NewRow();
                DataRowView drv = lvi.Tag as DataRowView;

                // The value comes from the user view row stored in Tag and is converted to the
                // column's int type on assignment.
                dr["UserID"] = drv["UserID"];
                dtRet.Rows.Add(dr);
            }

            dtRet.AcceptChanges();

            return dtRet;
        }

        /// <summary>
        /// These name constants match the strings used in SetAlarmConfigValue and
        /// GetAlarmConfigValue.
        /// </summary>
        public string AlermConfigName_Ensure
        {
            get { return "Subscription_Ensure"; }
        }
        public string AlermConfigName_Version
        {
            get { return "Subscription_Version"; }
        }
        /// <summary>
        /// Setting these raises the shared CheckedChanged handler when the value changes.
        /// </summary>
        public bool AlarmStartUse_Ensure
        {
            get { return this.chkUseReceiveBill1.Checked; }
            set { this.chkUseReceiveBill1.Checked = value; }
        }
        public bool AlarmStartUse_Version
        {
            get { return this.chkUseReceiveBill2.Checked; }
            set { this.chkUseReceiveBill2.Checked = value; }
        }
        public string AlermConfigValue_Ensure
        {
            get { return this.txtReceiveBill1.Text.TrimEnd(); }
        }
        public string AlermConfigValue_Version
        {
            get { return this.txtReceiveBill2.Text.TrimEnd(); }
        }

        /// <summary>
        /// Set from the config row in SetAlarmConfigValue; it is not read anywhere else in this
        /// class.
        /// </summary>
        private long alarmID;
        public long AlarmID
        {
            get { return alarmID; }
            set { alarmID = value; }
        }

        public int AlarmRateByDayType
        {
            get { return this.tsAlarmRateDay.AlarmRateByDayType; }
        }

        public string AlarmDayRate
        {
            get { return this.tsAlarmRateDay.AlarmDayRate; }
        }

        public string AlarmTimePeriod
        {
            get { return this.tsAlarmRateDay.AlarmTimePeriod; }
        }

        public string AlarmDayStartTime
        {
            get { return this.tsAlarmRateDay.AlarmDayStartTime; }
        }

        public string AlarmDayEndTime
        {
            get { return this.tsAlarmRateDay.AlarmDayEndTime; }
        }

        /// <summary>
        /// The controls' Name values ("txtDay1", "cbInceptBill1", "lvReceive" and others) differ
        /// from the field names, so any lookup by Name must use these strings.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbInceptBill = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtReceiveBill2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkUseReceiveBill2 = new System.Windows.Forms.CheckBox();
            this.txtReceiveBill1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkUseReceiveBill1 = new System.Windows.Forms.CheckBox();
            this.pnlTSAlarmRateDay = new System.Windows.Forms.Panel();
            this.tsAlarmRateDay = new TSAlarmRateDay();
            this.gbReceiver = new System.Windows.Forms.GroupBox();
            this.lvReceiver = new System.Windows.Forms.ListView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbInceptBill.SuspendLayout();
            this.pnlTSAlarmRateDay.SuspendLayout();
            this.gbReceiver.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbInceptBill
            // 
            this.gbInceptBill.Controls.Add(this.label4);
            this.gbInceptBill.Controls.Add(this.label1);
            this.gbInceptBill.Controls.Add(this.txtReceiveBill2);
            this.gbInceptBill.Controls.Add(this.label3);
            this.gbInceptBill.Controls.Add(this.chkUseReceiveBill2);
            this.gbInceptBill.Controls.Add(this.txtReceiveBill1);
            this.gbInceptBill.Controls.Add(this.label2);
            this.gbInceptBill.Controls.Add(this.chkUseReceiveBill1);
            this.gbInceptBill.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbInceptBill.Location = new System.Drawing.Point(0, 0);
            this.gbInceptBill.Name = "gbInceptBill";
            this.gbInceptBill.Size = new System.Drawing.Size(614, 90);
            this.gbInceptBill.TabIndex = 0;
            this.gbInceptBill.TabStop = false;
            this.gbInceptBill.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(37, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 18;
            this.label4.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 17;
            this.label1.Text = "";
            // 
            // txtReceiveBill2
            // 
            this.txtReceiveBill2.Location = new System.Drawing.Point(108, 55);
            this.txtReceiveBill2.Name = "txtDay2";
            this.txtReceiveBill2.Size = new System.Drawing.Size(46, 21);
            this.txtReceiveBill2.TabIndex = 16;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(160, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(197, 12);
            this.label3.TabIndex = 15;
            this.label3.Text = "";
            // 
            // chkUseReceiveBill2
            // 
            this.chkUseReceiveBill2.AutoSize = true;
            this.chkUseReceiveBill2.Location = new System.Drawing.Point(15, 59);
            this.chkUseReceiveBill2.Name = "cbInceptBill2";
            this.chkUseReceiveBill2.Size = new System.Drawing.Size(15, 14);
            this.chkUseReceiveBill2.TabIndex = 13;
            this.chkUseReceiveBill2.UseVisualStyleBackColor = true;
            // 
            // txtReceiveBill1
            // 
            this.txtReceiveBill1.Location = new System.Drawing.Point(108, 23);
            this.txtReceiveBill1.Name = "txtDay1";
            this.txtReceiveBill1.Size = new System.Drawing.Size(46, 21);
            this.txtReceiveBill1.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(160, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(197, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "";
            // 
            // chkUseReceiveBill1
            // 
            this.chkUseReceiveBill1.AutoSize = true;
            this.chkUseReceiveBill1.Location = new System.Drawing.Point(16, 26);
            this.chkUseReceiveBill1.Name = "cbInceptBill1";
            this.chkUseReceiveBill1.Size = new System.Drawing.Size(15, 14);
            this.chkUseReceiveBill1.TabIndex = 8;
            this.chkUseReceiveBill1.UseVisualStyleBackColor = true;
            // 
            // pnlTSAlarmRateDay
            // 
            this.pnlTSAlarmRateDay.Controls.Add(this.tsAlarmRateDay);
            this.pnlTSAlarmRateDay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTSAlarmRateDay.Location = new System.Drawing.Point(0, 90);
            this.pnlTSAlarmRateDay.Name = "pnlTSAlarmRateDay";
            this.pnlTSAlarmRateDay.Size = new System.Drawing.Size(614, 104);
            this.pnlTSAlarmRateDay.TabIndex = 1;
            // 
            // tsAlarmRateDay
            // 
            this.tsAlarmRateDay.AlarmDayEndTime = "12:46";
            this.tsAlarmRateDay.AlarmDayRate = "12:46";
            this.tsAlarmRateDay.AlarmDayStartTime = "12:46";
            this.tsAlarmRateDay.AlarmRateByDayType = 0;
            this.tsAlarmRateDay.AlarmTimePeriod = "12:46";
            this.tsAlarmRateDay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsAlarmRateDay.Location = new System.Drawing.Point(0, 0);
            this.tsAlarmRateDay.Name = "gbTSAlarmRateDay";
            this.tsAlarmRateDay.Size = new System.Drawing.Size(614, 104);
            this.tsAlarmRateDay.TabIndex = 0;
            // 
            // gbReceiver
            // 
            this.gbReceiver.Controls.Add(this.lvReceiver);
            this.gbReceiver.Dock = System.Windows.Forms.DockStyle.Right;
            this.gbReceiver.Location = new System.Drawing.Point(614, 0);
            this.gbReceiver.Name = "gbReceiver";
            this.gbReceiver.Size = new System.Drawing.Size(162, 194);
            this.gbReceiver.TabIndex = 2;
            this.gbReceiver.TabStop = false;
            this.gbReceiver.Text = "";
            // 
            // lvReceiver
            // 
            this.lvReceiver.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvReceiver.CheckBoxes = true;
            this.lvReceiver.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvReceiver.Location = new System.Drawing.Point(3, 17);
            this.lvReceiver.Name = "lvReceive";
            this.lvReceiver.Size = new System.Drawing.Size(156, 174);
            this.lvReceiver.TabIndex = 0;
            this.lvReceiver.UseCompatibleStateImageBehavior = false;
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
            // AlarmPage4ReceiveBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gbReceiver);
            this.Name = "AlarmPage4ReceiveBill";
            this.Size = new System.Drawing.Size(776, 194);
            this.gbInceptBill.ResumeLayout(false);
            this.gbInceptBill.PerformLayout();
            this.pnlTSAlarmRateDay.ResumeLayout(false);
            this.gbReceiver.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
