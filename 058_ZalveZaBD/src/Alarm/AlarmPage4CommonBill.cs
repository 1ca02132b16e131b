/*
 * A user control that edits two day-count alert settings and picks which users receive the alert.
 * SetAlarmConfigValue fills it from a config row, a table of named settings, a receiver view and a
 * user view. GetAlarmConfigValue and GetReceiverConfig then read the edits back as new DataTables.
 * The two check boxes decide what is editable: each one enables its own day box, and checking
 * either one unlocks the rate control and the receiver list.
 */
namespace ZalveZa.BD.Alarm
{
    using System; using System.Linq;

    using System.Data;
    using System.Windows.Forms;

    using ZalveZa.Helper;

    public partial class AlarmPage4CommonBill : UserControl
    {
        private long alarmID;

        public AlarmPage4CommonBill()
        {
            ApplyControlStyle(this);
            InitializeComponent();
            lvReceive.View = View.List;
            // Both check boxes share one handler, so toggling either re-evaluates the enabled
            // state from both of them.
            cbInceptBill1.CheckedChanged += new EventHandler(cbInceptBill1_CheckedChanged);
            cbInceptBill2.CheckedChanged += new EventHandler(cbInceptBill1_CheckedChanged);
        }

        #region private

        private void cbInceptBill1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // With nothing checked, the rate control turns read-only and the receiver list is
                // disabled.
                bool enabled = cbInceptBill1.Checked || cbInceptBill2.Checked;
                SetInputEnabled(enabled);
            }
            catch (Exception ex)
            {
                // Any exception is passed to WinFunction.DealWithError instead of escaping the
                // event.
                WinFunction.DealWithError(ex);
            }
        }

        private void SetInputEnabled(bool enabled)
        {
            txtDay1.Enabled = cbInceptBill1.Checked;
            txtDay2.Enabled = cbInceptBill2.Checked;
            // Each day box follows only its own check box, while the shared inputs follow the
            // combined flag.
            tsAlarmRateDay.ReadOnly = !enabled;
            lvReceive.Enabled = enabled;
        }

        #endregion

        #region 对外部公开的属性

        public string AlermConfigName_Ensure
        {
            get { return "Subscription_Ensure"; }
        }

        public string AlermConfigName_Version
        {
            get { return "Subscription_Version"; }
        }

        /// <summary>
        /// 【确保能用】是否启用授权的提示是否提供
        /// </summary>
        public bool AlarmStartUse_Ensure
        {
            get { return cbInceptBill1.Checked; }
            // Assigning a different value raises CheckedChanged, which refreshes the enabled state
            // of the inputs.
            set { cbInceptBill1.Checked = value; }
        }

        /// <summary>
        /// 【版本确保】是否启用授权的提示是否提供
        /// </summary>
        public bool AlarmStartUse_Version
        {
            get { return cbInceptBill2.Checked; }
            set { cbInceptBill2.Checked = value; }
        }

        /// <summary>
        /// 【确保能用】授权提示天数
        /// </summary>
        public string AlermConfigValue_Ensure
        {
            // TrimEnd removes only trailing whitespace, so leading spaces are kept.
            get { return txtDay1.Text.TrimEnd(); }
        }

        /// <summary>
        /// 【版本确保】授权提示天数
        /// </summary>
        public string AlermConfigValue_Version
        {
            get { return txtDay2.Text.TrimEnd(); }
        }

        public long AlarmID
        {
            get { return alarmID; }
            set { alarmID = value; }
        }

        public int AlarmRateByDayType
        {
            get { return tsAlarmRateDay.AlarmRateByDayType; }
        }

        public string AlarmDayRate
        {
            get { return tsAlarmRateDay.AlarmDayRate; }
        }

        public string AlarmTimePeriod
        {
            get { return tsAlarmRateDay.AlarmTimePeriod; }
        }

        public string AlarmDayStartTime
        {
            get { return tsAlarmRateDay.AlarmDayStartTime; }
        }

        public string AlarmDayEndTime
        {
            get { return tsAlarmRateDay.AlarmDayEndTime; }
        }

        #endregion

        #region Public Methods

        public void SetAlarmConfigValue(DataRow drConfig, DataTable dtObject, DataView dvReceiverConfig, DataView dvUser)
        {
            string alarmIdText = drConfig["AlarmID"].ToString();
            // Convert.ToInt64 throws when the AlarmID text is not a whole number.
            AlarmID = Convert.ToInt64(alarmIdText);
            tsAlarmRateDay.AlarmDayEndTime = drConfig["AlarmDayEndTime"].ToString();
            tsAlarmRateDay.AlarmDayRate = drConfig["AlarmDayRate"].ToString();
            tsAlarmRateDay.AlarmDayStartTime = drConfig["AlarmDayStartTime"].ToString();
            // The day type arrives as text and is converted, so a non-integer value throws here.
            tsAlarmRateDay.AlarmRateByDayType = Convert.ToInt32(drConfig["AlarmRateByDayType"].ToString());
            tsAlarmRateDay.AlarmTimePeriod = drConfig["AlarmTimePeriod"].ToString();

            // Only the two known setting names are used; other rows are ignored, and if a name
            // repeats, the last row wins.
            foreach (DataRow drObject in dtObject.Rows)
            {
                string configName = drObject["AlarmConfigName"].ToString().TrimEnd();
                if (configName.Equals("OverFlow_ProduceDate"))
                {
                    txtDay1.Text = drObject["AlarmConfigValue"].ToString();
                    cbInceptBill1.Checked = Convert.ToBoolean(drObject["AlarmStartUse"]);
                }
                else if (configName.Equals("OverFlow_RequireDate"))
                {
                    txtDay2.Text = drObject["AlarmConfigValue"].ToString();
                    cbInceptBill2.Checked = Convert.ToBoolean(drObject["AlarmStartUse"]);
                }
            }

            // BeginUpdate and EndUpdate hold back redrawing while the items are added; existing
            // items are not cleared first.
            lvReceive.BeginUpdate();
            foreach (DataRowView drvUser in dvUser)
            {
                ListViewItem item = new ListViewItem(drvUser["LoginNameCurr"].ToString());
                // The user row is kept in Tag because GetReceiverConfig reads UserID back from it.
                item.Tag = drvUser;

                // The filter is rebuilt for each user, so a non-empty result means that user is
                // configured for this alarm. The caller's view keeps the filter of the last user
                // afterwards.
                dvReceiverConfig.RowFilter = "AlarmID=" + alarmIdText + " and AlarmReceiveUserID=" + drvUser["UserID"].ToString();
                if (dvReceiverConfig.Count > 0)
                {
                    item.Checked = true;
                }
                lvReceive.Items.Add(item);
            }
            lvReceive.EndUpdate();

            // Called directly because setting Checked to its current value raises no
            // CheckedChanged event.
            SetInputEnabled(cbInceptBill1.Checked || cbInceptBill2.Checked);
        }

        public DataTable GetAlarmConfigValue()
        {
            // A day count is required only for an alert that is checked. An unchecked alert with a
            // blank box passes.
            if (cbInceptBill1.Checked && txtDay1.Text.TrimEnd() == "")
            {
                throw new Exception("[其他预警]所启用预警对应的天数不能为空!");
            }
            if (cbInceptBill2.Checked && txtDay2.Text.TrimEnd() == "")
            {
                throw new Exception("[其他预警]所启用预警对应的天数不能为空!");
            }

            DataTable dtObject = new DataTable();
            dtObject.Columns.Add("AlarmConfigName", typeof(string));
            dtObject.Columns.Add("AlarmStartUse", typeof(int));
            dtObject.Columns.Add("AlarmConfigValue", typeof(string));

            // Both setting rows are always returned, and a disabled alert is written with
            // AlarmStartUse 0. For example, box 1 checked with "30 " gives
            // ("OverFlow_ProduceDate", 1, "30").
            DataRow otherBillAlarmConfigDr = dtObject.NewRow();
            otherBillAlarmConfigDr["AlarmConfigName"] = "OverFlow_ProduceDate";
            otherBillAlarmConfigDr["AlarmStartUse"] = cbInceptBill1.Checked ? 1 : 0;
            otherBillAlarmConfigDr["AlarmConfigValue"] = txtDay1.Text.TrimEnd();
            dtObject.Rows.Add(otherBillAlarmConfigDr);

            otherBillAlarmConfigDr = dtObject.NewRow();
            otherBillAlarmConfigDr["AlarmConfigName"] = "OverFlow_RequireDate";
            otherBillAlarmConfigDr["AlarmStartUse"] = cbInceptBill2.Checked ? 1 : 0;
            otherBillAlarmConfigDr["AlarmConfigValue"] = txtDay2.Text.TrimEnd();
            dtObject.Rows.Add(otherBillAlarmConfigDr);

            // AcceptChanges marks the new rows as Unchanged rather than Added.
            dtObject.AcceptChanges();
            return dtObject;
        }

        public DataTable GetReceiverConfig()
        {
            DataTable dtReceiver = new DataTable();
            dtReceiver.Columns.Add("UserID", typeof(int));

            foreach (ListViewItem item in lvReceive.Items)
            {
                // Only checked users are returned, so an empty table means no receivers were
                // chosen.
                if (!item.Checked)
                    continue;

                DataRow drReceiver = dtReceiver.NewRow();
                DataRowView drvUser = item.Tag as DataRowView;
                drReceiver["UserID"] = drvUser["UserID"];
                dtReceiver.Rows.Add(drReceiver);
            }

            dtReceiver.AcceptChanges();
            return dtReceiver;
        }

        #endregion
    }
}
