/*
 * Provides an alarm settings page with three on/off and day-count pairs, a frequency sub-control
 * and a checkable list of receiving users. SetAlarmConfigValue fills the page from a config row,
 * per-item value rows and user and receiver views. GetAlarmConfigValue and GetReceiverConfig read
 * the edited state back as new tables. Whenever any checkbox changes, ReSetProperty enables each
 * day box with its own checkbox, and enables the frequency control and receiver list only while at
 * least one pair is on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Helper;

namespace ZalveZa.BD.Alarm
{
    public class AlarmPage4ReceiveAllBill : UserControl
    {
        #region 控件
        private System.ComponentModel.IContainer components = null;
        private GroupBox gbInceptBill;
        private Panel pnlTSAlarmRateDay;
        /// <summary>
        /// Holds the frequency settings; the Alarm* pass-through properties read it, and
        /// SetAlarmConfigValue writes it.
        /// </summary>
        private TSAlarmRateDay alarmRateByDay1;
        private Label label2;
        private CheckBox cbInceptBill1;
        private GroupBox gbReceiver;
        /// <summary>
        /// One checkable item per user, added by SetAlarmConfigValue; each item's Tag holds that
        /// user's DataRowView.
        /// </summary>
        private ListView lvReceiver;
        private Panel panel1;
        private TextBox txtDay1;
        private TextBox txtDay2;
        private Label label3;
        private CheckBox cbInceptBill2;
        private Label label4;
        private Label label1;
        private CheckBox cbInceptBill3;
        private Label label5;
        private TextBox txtDay3;
        private Label label6;
        #endregion

        #region 构造函数
        public AlarmPage4ReceiveAllBill()
        {
            // The handlers are attached after InitializeComponent so the checkboxes already exist.
            InitializeComponent();

            lvReceiver.View = View.List;//初始化接收者列表

            cbInceptBill1.CheckedChanged += new EventHandler(cb_CheckedChanged);
            cbInceptBill2.CheckedChanged += new EventHandler(cb_CheckedChanged);
            cbInceptBill3.CheckedChanged += new EventHandler(cb_CheckedChanged);
        }
        #endregion

        #region 上层调用的属性和方法
        /// <summary>
        /// 配置名
        /// </summary>
        public string AlermConfigName_Ensure
        {
            // A fixed name, independent of the page's current state.
            get { return "Subscription_Ensure"; }
        }

        public string AlermConfigName_Version
        {
            get { return "Subscription_Version"; }
        }

        /// <summary>
        /// 是否开启
        /// </summary>
        public bool AlarmStartUse_Ensure
        {
            // Setting this raises cb_CheckedChanged only when the value actually changes, which
            // refreshes the enabled states.
            get { return cbInceptBill1.Checked; }
            set { cbInceptBill1.Checked = value; }
        }
        public bool AlarmStartUse_Version
        {
            get { return cbInceptBill2.Checked; }
            set { cbInceptBill2.Checked = value; }
        }

        /// <summary>
        /// 配置值
        /// </summary>
        public string AlermConfigValue_Ensure
        {
            // Only trailing whitespace is removed, so " 5 " comes back as " 5".
            get { return txtDay1.Text.TrimEnd().TrimEnd(); }
        }
        public string AlermConfigValue_Version
        {
            get { return txtDay2.Text.TrimEnd().TrimEnd(); }
        }

        /// <summary>
        /// 更新用的AlarmID
        /// </summary>
        private long mlongAlarmID = 0;
        /// <summary>
        /// Filled by SetAlarmConfigValue from the config row and then used to match receiver rows;
        /// stays 0 until then.
        /// </summary>
        public long AlarmID
        {
            get { return mlongAlarmID; }
            set { mlongAlarmID = value; }
        }

        public int AlarmRateByDayType
        {
            // Reads the frequency control's current value, so edits made on the page are included.
            get { return this.alarmRateByDay1.AlarmRateByDayType; }

        }
        public string AlarmDayRate
        {
            get { return this.alarmRateByDay1.AlarmDayRate; }

        }
        public string AlarmTimePeriod
        {
            get { return this.alarmRateByDay1.AlarmTimePeriod; }

        }

        public string AlarmDayStartTime
        {
            get { return this.alarmRateByDay1.AlarmDayStartTime; }

        }
        public string AlarmDayEndTime
        {
            get { return this.alarmRateByDay1.AlarmDayEndTime; }

        }

        /// <summary>
        /// 设置预警配置值
        /// </summary>
        /// <param name="drConfig"></param>
        /// <param name="dtObject"></param>
        /// <param name="dvReceiverConfig"></param>
        /// <param name="dvUser"></param>
        public void SetAlarmConfigValue(DataRow drConfig, DataTable dtObject, DataView dvReceiverConfig, DataView dvUser)
        {
            //设置频率值
            alarmRateByDay1.AlarmDayEndTime = drConfig["AlarmDayEndTime"].ToString();
            // The frequency values are copied straight from the config row; only the type column
            // is converted to a number.
            alarmRateByDay1.AlarmDayRate = drConfig["AlarmDayRate"].ToString();
            alarmRateByDay1.AlarmDayStartTime = drConfig["AlarmDayStartTime"].ToString();
            // An empty or non-numeric value makes Convert.ToInt32 throw a FormatException, and the
            // rest of the page is then left unfilled.
            alarmRateByDay1.AlarmRateByDayType = Convert.ToInt32(drConfig["AlarmRateByDayType"].ToString());
            alarmRateByDay1.AlarmTimePeriod = drConfig["AlarmTimePeriod"].ToString();

            //设置checkbox值
            foreach (DataRow dr in dtObject.Rows)
            {
                // Trailing spaces are trimmed before matching, so a padded name still matches a
                // case.
                switch (dr["AlarmConfigName"].ToString().TrimEnd())
                {

                    // If the same name appears in several rows, the last row wins, because each
                    // row overwrites the pair.
                    case "UnGather_InStock":
                        txtDay1.Text = dr["AlarmConfigValue"].ToString();
                        cbInceptBill1.Checked = Convert.ToBoolean(dr["AlarmStartUse"]);
                        break;
                    case "UnGather_Require":
                        txtDay2.Text = dr["AlarmConfigValue"].ToString();
                        cbInceptBill2.Checked = Convert.ToBoolean(dr["AlarmStartUse"]);
                        break;
                    // Any name other than the two above fills the third pair, including
                    // "UnGather_OutStock", the name GetAlarmConfigValue writes for it.
                    default:
                        txtDay3.Text = dr["AlarmConfigValue"].ToString();
                        cbInceptBill3.Checked = Convert.ToBoolean(dr["AlarmStartUse"]);
                        break;
                }
            }



            // This must be set before the receiver loop, because the filter below is built from
            // it.
            mlongAlarmID = Convert.ToInt64(drConfig["AlarmID"].ToString());

            // BeginUpdate and EndUpdate stop the list from repainting after every added item.
            lvReceiver.BeginUpdate();
            foreach (DataRowView drv in dvUser)
            {
                // The caller's view is re-filtered once per user. For example, AlarmID 7 and
                // UserID 12 give "AlarmID=7 and AlarmReceiveUserID=12". The view keeps the last
                // user's filter after the loop ends.
                dvReceiverConfig.RowFilter =
                            "AlarmID=" + this.mlongAlarmID + " and AlarmReceiveUserID="
                             + drv["UserID"].ToString();

                ListViewItem lvitem = new ListViewItem(drv["LoginNameCurr"].ToString());
                // Any matching receiver row ticks the user. Users with no row are listed unticked.
                if (dvReceiverConfig.Count > 0)
                {
                    lvitem.Checked = true;
                }

                // Keeping the row view lets GetReceiverConfig read the UserID back without a
                // separate lookup.
                lvitem.Tag = drv;
                lvReceiver.Items.Add(lvitem);
            }
            lvReceiver.EndUpdate();

            // The explicit call is needed because CheckedChanged does not fire when a checkbox
            // already held the loaded value, so the enabled states could otherwise stay stale.
            bool b = cbInceptBill1.Checked
                    || cbInceptBill2.Checked
                    || cbInceptBill3.Checked;
            ReSetProperty(b);
        }

        /// <summary>
        /// 获取预警配置值
        /// </summary>
        /// <returns></returns>
        public DataTable GetAlarmConfigValue()
        {
            // Validation runs before any table is built. An enabled pair with blank or
            // whitespace-only day text throws, and nothing is returned. Disabled pairs may stay
            // blank.
            if (cbInceptBill1.Checked && txtDay1.Text.TrimEnd().TrimEnd() == "")
                throw new Exception("[订单完款]所启用预警对应的天数不能为空!");
            if (cbInceptBill2.Checked && txtDay2.Text.TrimEnd().TrimEnd() == "")
                throw new Exception("[订单完款]所启用预警对应的天数不能为空!");
            if (cbInceptBill3.Checked && txtDay3.Text.TrimEnd().TrimEnd() == "")
                throw new Exception("[订单完款]所启用预警对应的天数不能为空!");

            // The result always has exactly three rows in a fixed order (first, second, third
            // pair), whatever rows were loaded.
            DataTable dtAlermConfigValue = new DataTable();
            dtAlermConfigValue.Columns.Add("AlarmConfigName", typeof(string));
            dtAlermConfigValue.Columns.Add("AlarmStartUse", typeof(int));
            dtAlermConfigValue.Columns.Add("AlarmConfigValue", typeof(string));

            DataRow drConfigValue;

            drConfigValue = dtAlermConfigValue.NewRow();
            drConfigValue["AlarmConfigName"] = "UnGather_InStock";
            // The flag is stored as 1 or 0 rather than as a bool, to match the int column.
            drConfigValue["AlarmStartUse"] = cbInceptBill1.Checked ? 1 : 0;
            drConfigValue["AlarmConfigValue"] = txtDay1.Text.TrimEnd().TrimEnd();
            dtAlermConfigValue.Rows.Add(drConfigValue);

            drConfigValue = dtAlermConfigValue.NewRow();
            drConfigValue["AlarmConfigName"] = "UnGather_Require";
            drConfigValue["AlarmStartUse"] = cbInceptBill2.Checked ? 1 : 0;
            drConfigValue["AlarmConfigValue"] = txtDay2.Text.TrimEnd().TrimEnd();
            dtAlermConfigValue.Rows.Add(drConfigValue);

            drConfigValue = dtAlermConfigValue.NewRow();
            drConfigValue["AlarmConfigName"] = "UnGather_OutStock";
            drConfigValue["AlarmStartUse"] = cbInceptBill3.Checked ? 1 : 0;
            drConfigValue["AlarmConfigValue"] = txtDay3.Text.TrimEnd().TrimEnd();
            dtAlermConfigValue.Rows.Add(drConfigValue);

            // AcceptChanges leaves every row Unchanged, so code that looks for added rows will not
            // find these.
            dtAlermConfigValue.AcceptChanges();

            return dtAlermConfigValue;
        }

        /// <summary>
        /// 获取预警对应的接收者
        /// </summary>
        /// <returns></returns>
        public DataTable GetReceiverConfig()
        {
            // Holds only the ticked users. The table is empty but still has its column when nobody
            // is ticked or the list was never filled.
            DataTable dt = new DataTable();
            dt.Columns.Add("UserID", typeof(int));

            DataRow dr = null;
            foreach (ListViewItem lvitem in lvReceiver.Items)
            {
                if (!lvitem.Checked) continue;
                // Every item comes from SetAlarmConfigValue, so its Tag is the DataRowView stored
                // there.
                DataRowView drv = lvitem.Tag as DataRowView;

                dr = dt.NewRow();
                // The UserID value is converted to the int column type when it is assigned.
                dr["UserID"] = drv["UserID"];
                dt.Rows.Add(dr);
            }
            dt.AcceptChanges();

            return dt;
        }
        #endregion

        #region 事件
        /// <summary>
        /// checkbox状态改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same rule as at the end of SetAlarmConfigValue: the shared controls are enabled
                // when at least one pair is on.
                bool b = cbInceptBill1.Checked
                        || cbInceptBill2.Checked
                        || cbInceptBill3.Checked;
                // The try block passes any exception from the refresh to
                // WinFunction.DealWithError, so it does not escape the event.
                ReSetProperty(b);
            }
            catch (Exception ex) { WinFunction.DealWithError(ex); }
        }
        #endregion

        #region 私用方法
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. Child controls are disposed by
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 重置属性
        /// </summary>
        /// <param name="b"></param>
        private void ReSetProperty(bool b)
        {
            // Each day box follows only its own checkbox.
            txtDay2.Enabled = cbInceptBill2.Checked;
            txtDay3.Enabled = cbInceptBill3.Checked;
            txtDay1.Enabled = cbInceptBill1.Checked;
            // With every pair off, the frequency control becomes read-only and the receiver list
            // is disabled. Their values are kept, so they still come back through the getters.
            alarmRateByDay1.ReadOnly = !b;
            lvReceiver.Enabled = b;
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            this.gbInceptBill = new GroupBox();
            this.label4 = new Label();
            this.label1 = new Label();
            this.txtDay2 = new TextBox();
            this.label3 = new Label();
            this.cbInceptBill2 = new CheckBox();
            this.txtDay1 = new TextBox();
            this.label2 = new Label();
            this.cbInceptBill1 = new CheckBox();
            this.pnlTSAlarmRateDay = new Panel();
            this.alarmRateByDay1 = new TSAlarmRateDay();
            this.gbReceiver = new GroupBox();
            this.lvReceiver = new ListView();
            this.panel1 = new Panel();
            this.cbInceptBill3 = new CheckBox();
            this.label5 = new Label();
            this.txtDay3 = new TextBox();
            this.label6 = new Label();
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
            this.gbInceptBill.Controls.Add(this.label4);
            this.gbInceptBill.Controls.Add(this.label1);
            this.gbInceptBill.Controls.Add(this.txtDay2);
            this.gbInceptBill.Controls.Add(this.label3);
            this.gbInceptBill.Controls.Add(this.cbInceptBill2);
            this.gbInceptBill.Controls.Add(this.txtDay1);
            this.gbInceptBill.Controls.Add(this.label2);
            this.gbInceptBill.Controls.Add(this.cbInceptBill1);
            this.gbInceptBill.Dock = DockStyle.Top;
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
            this.label4.Location = new System.Drawing.Point(244, 59);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 12);
            this.label4.TabIndex = 18;
            this.label4.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(200, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 12);
            this.label1.TabIndex = 17;
            this.label1.Text = "";
            // 
            // txtDay2
            // 
            this.txtDay2.Location = new System.Drawing.Point(192, 54);
            this.txtDay2.Name = "txtDay2";
            this.txtDay2.Size = new System.Drawing.Size(46, 21);
            this.txtDay2.TabIndex = 16;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(37, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(149, 12);
            this.label3.TabIndex = 15;
            this.label3.Text = "";
            // 
            // cbInceptBill2
            // 
            this.cbInceptBill2.AutoSize = true;
            this.cbInceptBill2.Location = new System.Drawing.Point(15, 59);
            this.cbInceptBill2.Name = "cbInceptBill2";
            this.cbInceptBill2.Size = new System.Drawing.Size(15, 14);
            this.cbInceptBill2.TabIndex = 13;
            this.cbInceptBill2.UseVisualStyleBackColor = true;
            // 
            // txtDay1
            // 
            this.txtDay1.Location = new System.Drawing.Point(148, 20);
            this.txtDay1.Name = "txtDay1";
            this.txtDay1.Size = new System.Drawing.Size(46, 21);
            this.txtDay1.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "";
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
            this.pnlTSAlarmRateDay.Controls.Add(this.alarmRateByDay1);
            this.pnlTSAlarmRateDay.Dock = DockStyle.Fill;
            this.pnlTSAlarmRateDay.Location = new System.Drawing.Point(0, 90);
            this.pnlTSAlarmRateDay.Name = "pnlTSAlarmRateDay";
            this.pnlTSAlarmRateDay.Size = new System.Drawing.Size(614, 104);
            this.pnlTSAlarmRateDay.TabIndex = 1;
            // 
            // alarmRateByDay1
            // 
            this.alarmRateByDay1.AlarmDayEndTime = "12:46";
            this.alarmRateByDay1.AlarmDayRate = "12:46";
            this.alarmRateByDay1.AlarmDayStartTime = "12:46";
            this.alarmRateByDay1.AlarmRateByDayType = 0;
            this.alarmRateByDay1.AlarmTimePeriod = "12:46";
            this.alarmRateByDay1.Dock = DockStyle.Fill;
            this.alarmRateByDay1.Location = new System.Drawing.Point(0, 0);
            this.alarmRateByDay1.Name = "gbTSAlarmRateDay";
            this.alarmRateByDay1.Size = new System.Drawing.Size(614, 104);
            this.alarmRateByDay1.TabIndex = 0;
            // 
            // gbReceiver
            // 
            this.gbReceiver.Controls.Add(this.lvReceiver);
            this.gbReceiver.Dock = DockStyle.Right;
            this.gbReceiver.Location = new System.Drawing.Point(614, 0);
            this.gbReceiver.Name = "gbReceiver";
            this.gbReceiver.Size = new System.Drawing.Size(162, 194);
            this.gbReceiver.TabIndex = 2;
            this.gbReceiver.TabStop = false;
            this.gbReceiver.Text = "";
            // 
            // lvReceiver
            // 
            this.lvReceiver.BorderStyle = BorderStyle.FixedSingle;
            this.lvReceiver.CheckBoxes = true;
            this.lvReceiver.Dock = DockStyle.Fill;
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
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(614, 194);
            this.panel1.TabIndex = 3;
            // 
            // cbInceptBill3
            // 
            this.cbInceptBill3.AutoSize = true;
            this.cbInceptBill3.Location = new System.Drawing.Point(338, 26);
            this.cbInceptBill3.Name = "cbInceptBill3";
            this.cbInceptBill3.Size = new System.Drawing.Size(15, 14);
            this.cbInceptBill3.TabIndex = 30;
            this.cbInceptBill3.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(502, 28);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(101, 12);
            this.label5.TabIndex = 29;
            this.label5.Text = "";
            // 
            // txtDay3
            // 
            this.txtDay3.Location = new System.Drawing.Point(450, 23);
            this.txtDay3.Name = "txtDay3";
            this.txtDay3.Size = new System.Drawing.Size(46, 21);
            this.txtDay3.TabIndex = 28;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(360, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 27;
            this.label6.Text = "";
            // 
            // AlarmPage4ReceiveAllBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gbReceiver);
            this.Name = "AlarmPage4ReceiveAllBill";
            this.Size = new System.Drawing.Size(776, 194);
            this.gbInceptBill.ResumeLayout(false);
            this.gbInceptBill.PerformLayout();
            this.pnlTSAlarmRateDay.ResumeLayout(false);
            this.gbReceiver.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
