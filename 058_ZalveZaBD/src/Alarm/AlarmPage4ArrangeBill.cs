/*
 * Edits one alarm's settings: four enable checkboxes, each paired with a day-count text box, plus
 * a rate/time sub-control and a checkable list of receiving users. SetAlarmConfigValue fills the
 * controls from a config row, a table of name/value rows and two user views, and stores the alarm
 * id that later filters receivers. GetAlarmConfigValue and GetReceiverConfig read the controls
 * back into new tables whose names and columns match what the load step reads. Enabling follows
 * one rule, applied both by the shared CheckedChanged handler and at the end of loading: each text
 * box follows its own checkbox, and the rate control and list are editable only while at least one
 * checkbox is checked.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Helper;

namespace ZalveZa.BD.Alarm
{
    public partial class AlarmPage4ArrangeBill : UserControl
    {
        /// <summary>
        /// Stays 0 until SetAlarmConfigValue assigns it; the load step needs it to build the
        /// receiver row filter.
        /// </summary>
        private long m_AlarmID;

        public AlarmPage4ArrangeBill()
            : base()
        {
            InitializeComponent();

            // All four checkboxes share one handler, so toggling any of them recomputes the
            // enabled state of every dependent control.
            this.cbInceptBill1.CheckedChanged += new EventHandler(this.cbInceptBill_CheckedChanged);
            this.cbInceptBill2.CheckedChanged += new EventHandler(cbInceptBill_CheckedChanged);
            this.cbInceptBill3.CheckedChanged += new EventHandler(cbInceptBill_CheckedChanged);
            this.cbInceptBill4.CheckedChanged += new EventHandler(cbInceptBill_CheckedChanged);
            this.lvReceive.View = View.List;
        }

        /// <summary>
        /// Reads all four boxes, not just the sender. For example, unchecking box 2 while box 3 is
        /// checked disables txtDay2 but keeps the rate control and receiver list editable. Errors
        /// go to WinFunction.DealWithError instead of escaping the event.
        /// </summary>
        void cbInceptBill_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool isEnable =
                    (this.cbInceptBill1.Checked ||
                    this.cbInceptBill2.Checked ||
                    this.cbInceptBill3.Checked ||
                    this.cbInceptBill4.Checked);
                this.SetControlEnable(isEnable);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        public void SetAlarmConfigValue(DataRow drConfig, DataTable dtObject, DataView dvReceiverConfig, System.Data.DataView dvUser)
        {
            // A null or non-numeric AlarmID makes the conversion throw before any control is
            // filled.
            this.AlarmID = Convert.ToInt64(drConfig["AlarmID"].ToString());

            this.gbTSAlarmRateDay.AlarmDayEndTime = drConfig["AlarmDayEndTime"].ToString();
            this.gbTSAlarmRateDay.AlarmDayRate = drConfig["AlarmDayRate"].ToString();
            this.gbTSAlarmRateDay.AlarmDayStartTime = drConfig["AlarmDayStartTime"].ToString();
            // Like the AlarmID conversion, this throws on a DBNull or non-numeric value.
            this.gbTSAlarmRateDay.AlarmRateByDayType = Convert.ToInt32(drConfig["AlarmRateByDayType"].ToString());
            this.gbTSAlarmRateDay.AlarmTimePeriod = drConfig["AlarmTimePeriod"].ToString();

            string alermConfigName;
            foreach (DataRow dr in dtObject.Rows)
            {
                // TrimEnd with an empty array strips trailing whitespace, so names padded by
                // fixed-width columns still match.
                alermConfigName = dr["AlarmConfigName"].ToString().TrimEnd(new char[0]);
                if (alermConfigName.Equals("Arrange_Receive"))
                {
                    // Convert.ToBoolean accepts a bool or a number, where nonzero means true; the
                    // save step writes 1 or 0.
                    this.cbInceptBill1.Checked = Convert.ToBoolean(dr["AlarmStartUse"]);
                    this.txtDay1.Text = dr["AlarmConfigValue"].ToString();
                }
                else if (alermConfigName.Equals("Arrange_VersionDone"))
                {
                    this.cbInceptBill2.Checked = Convert.ToBoolean(dr["AlarmStartUse"]);
                    this.txtDay2.Text = dr["AlarmConfigValue"].ToString();
                }
                else if (alermConfigName.Equals("Arrange_Approve"))
                {
                    this.cbInceptBill3.Checked = Convert.ToBoolean(dr["AlarmStartUse"]);
                    this.txtDay3.Text = dr["AlarmConfigValue"].ToString();
                }
                else
                {
                    // Any name other than the three above, including the Arrange_AllowProduce row
                    // the save step writes, fills the fourth pair. If several such rows exist, the
                    // last one wins.
                    this.cbInceptBill4.Checked = Convert.ToBoolean(dr["AlarmStartUse"]);
                    this.txtDay4.Text = dr["AlarmConfigValue"].ToString();
                }
            }

            // Repainting is suspended until EndUpdate. Existing items are not cleared, so each
            // call appends one item per user.
            this.lvReceive.BeginUpdate();

            foreach (DataRowView drv in dvUser)
            {
                ListViewItem item = new ListViewItem(drv["LoginNameCurr"].ToString());
                // The row is kept on the item so GetReceiverConfig can read UserID back from
                // checked items.
                item.Tag = drv;
                // For example, AlarmID 7 and UserID 12 give "AlarmID=7 and AlarmReceiveUserID=12";
                // any match marks the user as a receiver. The filter stays set on the caller's
                // view afterwards.
                dvReceiverConfig.RowFilter = "AlarmID=" + AlarmID + " and AlarmReceiveUserID=" + drv["UserID"].ToString();
                if (dvReceiverConfig.Count > 0)
                {
                    item.Checked = true;
                }
                this.lvReceive.Items.Add(item);
            }

            this.lvReceive.EndUpdate();

            // Setting Checked above also fired the shared handler, but this call applies the rule
            // once more after every box and the list are loaded.
            this.SetControlEnable(
                this.cbInceptBill1.Checked ||
                this.cbInceptBill2.Checked ||
                this.cbInceptBill3.Checked ||
                this.cbInceptBill4.Checked);
        }

        public DataTable GetAlarmConfigValue()
        {
            DataTable dtOut;
            DataRow drAlarmConfig;

            #region 预警参数值
            // Only checked thresholds must be non-blank after trailing whitespace is trimmed; the
            // content is not checked as a number. All four checks use the same message, so the
            // caller cannot tell which box failed.
            if (this.cbInceptBill1.Checked && (this.txtDay1.Text.TrimEnd(new char[0]).TrimEnd(new char[0])) == "")
            {
                throw new Exception("[算料派单]所启用预警对应的天数不能为空!");
            }
            if (this.cbInceptBill2.Checked && (this.txtDay2.Text.TrimEnd(new char[0]).TrimEnd(new char[0])) == "")
            {
                throw new Exception("[算料派单]所启用预警对应的天数不能为空!");
            }
            if (this.cbInceptBill3.Checked && (this.txtDay3.Text.TrimEnd(new char[0]).TrimEnd(new char[0])) == "")
            {
                throw new Exception("[算料派单]所启用预警对应的天数不能为空!");
            }
            if (this.cbInceptBill4.Checked && (this.txtDay4.Text.TrimEnd(new char[0]).TrimEnd(new char[0])) == "")
            {
                throw new Exception("[算料派单]所启用预警对应的天数不能为空!");
            }
            dtOut = new DataTable();

            dtOut.Columns.Add("AlarmConfigName", typeof(string));
            // Stored as 1 or 0 rather than bool; the load step converts it back with
            // Convert.ToBoolean.
            dtOut.Columns.Add("AlarmStartUse", typeof(int));
            dtOut.Columns.Add("AlarmConfigValue", typeof(string));

            drAlarmConfig = dtOut.NewRow();
            drAlarmConfig["AlarmConfigName"] = "Arrange_Receive";
            drAlarmConfig["AlarmStartUse"] = this.cbInceptBill1.Checked ? 1 : 0;
            drAlarmConfig["AlarmConfigValue"] = this.txtDay1.Text.TrimEnd(new char[0]);
            dtOut.Rows.Add(drAlarmConfig);

            drAlarmConfig = dtOut.NewRow();
            drAlarmConfig["AlarmConfigName"] = "Arrange_VersionDone";
            drAlarmConfig["AlarmStartUse"] = this.cbInceptBill2.Checked ? 1 : 0;
            drAlarmConfig["AlarmConfigValue"] = this.txtDay2.Text.TrimEnd(new char[0]);
            dtOut.Rows.Add(drAlarmConfig);

            drAlarmConfig = dtOut.NewRow();
            drAlarmConfig["AlarmConfigName"] = "Arrange_Approve";
            drAlarmConfig["AlarmStartUse"] = this.cbInceptBill3.Checked ? 1 : 0;
            drAlarmConfig["AlarmConfigValue"] = this.txtDay3.Text.TrimEnd(new char[0]);
            dtOut.Rows.Add(drAlarmConfig);

            drAlarmConfig = dtOut.NewRow();
            // The load step has no named case for this row and reaches the fourth pair through its
            // else branch.
            drAlarmConfig["AlarmConfigName"] = "Arrange_AllowProduce";
            drAlarmConfig["AlarmStartUse"] = this.cbInceptBill4.Checked ? 1 : 0;
            drAlarmConfig["AlarmConfigValue"] = this.txtDay4.Text.TrimEnd(new char[0]);
            dtOut.Rows.Add(drAlarmConfig);

            // Marks every row Unchanged, so consumers that look for Added rows will not see them.
            dtOut.AcceptChanges();
            #endregion

            return dtOut;
        }

        /// <summary>
        /// Adds one UserID row per checked item and returns an empty table when none are checked.
        /// It relies on each item's Tag being the DataRowView set during loading.
        /// </summary>
        public DataTable GetReceiverConfig()
        {
            DataTable dtReceiver;
            DataRow dr;
            DataRowView drv;
            dtReceiver = new DataTable();
            dtReceiver.Columns.Add("UserID", typeof(int));
            foreach (ListViewItem item in this.lvReceive.Items)
            {
                if (item.Checked)
                {
                    dr = dtReceiver.NewRow();
                    drv = item.Tag as DataRowView;
                    dr["UserID"] = drv["UserID"];
                    dtReceiver.Rows.Add(dr);
                }
            }
            dtReceiver.AcceptChanges();
            return dtReceiver;
        }

        #region Property
        public string AlermConfigName_Ensure 
        {
            get
            {
                return "Subscription_Ensure";
            }
        }

        public string AlermConfigName_Version
        {
            get
            {
                return "Subscription_Version";
            }
        }

        /// <summary>
        /// Wraps the first checkbox, the one loaded from and saved as Arrange_Receive.
        /// </summary>
        public bool AlarmStartUse_Ensure
        {
            get { return this.cbInceptBill1.Checked; }
            set { this.cbInceptBill1.Checked = value; }
        }

        /// <summary>
        /// Wraps the second checkbox, the Arrange_VersionDone pair.
        /// </summary>
        public bool AlarmStartUse_Version
        {
            get { return this.cbInceptBill2.Checked; }
            set { this.cbInceptBill2.Checked = value; }
        }

        /// <summary>
        /// Trimmed the same way as the value written by GetAlarmConfigValue.
        /// </summary>
        public string AlermConfigValue_Ensure
        {
            get
            {
                return this.txtDay1.Text.TrimEnd(new char[0]);
            }
        }

        public string AlermConfigValue_Version
        {
            get
            {
                return this.txtDay2.Text.TrimEnd(new char[0]);
            }
        }

        public long AlarmID
        {
            get { return this.m_AlarmID; }
            set { this.m_AlarmID = value; }
        }

        /// <summary>
        /// This and the following read-only properties pass through the sub-control's current
        /// values, including user edits since loading.
        /// </summary>
        public int AlarmRateByDayType
        {
            get
            {
                return this.gbTSAlarmRateDay.AlarmRateByDayType;
            }
        }

        public string AlarmDayRate
        {
            get
            {
                return this.gbTSAlarmRateDay.AlarmDayRate;
            }
        }

        public string AlarmTimePeriod
        {
            get
            {
                return this.gbTSAlarmRateDay.AlarmTimePeriod;
            }
        }

        public string AlarmDayStartTime
        {
            get
            {
                return this.gbTSAlarmRateDay.AlarmDayStartTime;
            }
        }

        public string AlarmDayEndTime
        {
            get
            {
                return this.gbTSAlarmRateDay.AlarmDayEndTime;
            }
        }
        #endregion

        /// <summary>
        /// The argument governs only the rate control and the receiver list; each text box follows
        /// its own checkbox. For example, with value true and only box 3 checked, txtDay3 is
        /// enabled, the other text boxes are disabled, and the rate control and list are editable.
        /// </summary>
        private void SetControlEnable(bool value)
        {
            this.txtDay1.Enabled = cbInceptBill1.Checked;
            this.txtDay2.Enabled = cbInceptBill2.Checked;
            this.txtDay3.Enabled = cbInceptBill3.Checked;
            this.txtDay4.Enabled = cbInceptBill4.Checked;
            this.gbTSAlarmRateDay.ReadOnly = !value;
            this.lvReceive.Enabled = value;
        }
    }
}
