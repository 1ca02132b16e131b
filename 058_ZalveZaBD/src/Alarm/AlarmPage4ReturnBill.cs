/*
 * A user control for editing three related alarm options, each a checkbox paired with a day-count
 * text box, plus a rate/time sub-control and a checkable list of receiving users.
 * SetAlarmConfigValue fills the controls from the caller's rows, and GetAlarmConfigValue and
 * GetReceiverConfig read them back into new tables for the caller to store. Any change to one of
 * the three checkboxes reruns SetEnabledReceiver. That method enables each day box from its own
 * checkbox, and enables the receiver list and rate sub-control while at least one option is
 * checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Helper;

namespace ZalveZa.BD.Alarm
{
    public partial class AlarmPage4ReturnBill : UserControl
    {
        public AlarmPage4ReturnBill()
        {
            InitializePage(this);
            InitializeComponent();
            lvReceive.View = View.List;
            // All three checkboxes share one handler, so any toggle recomputes enablement for the
            // whole page.
            cbInceptBill1.CheckedChanged += new EventHandler(cbInceptBill_CheckedChanged);
            cbInceptBill2.CheckedChanged += new EventHandler(cbInceptBill_CheckedChanged);
            cbInceptBill3.CheckedChanged += new EventHandler(cbInceptBill_CheckedChanged);
        }

        #region 属性

        /// <summary>
        /// 预警配置的名称
        /// </summary>
        public string AlermConfigName_Ensure
        {
            // Returns a fixed string; it is not read from any row or control.
            get { return "Subscription_Ensure"; }
        }

        /// <summary>
        /// 预警配置的名称
        /// </summary>
        public string AlermConfigName_Version
        {
            get { return "Subscription_Version"; }
        }

        /// <summary>
        /// 预警配置是否可用手工确认
        /// </summary>
        public bool AlarmStartUse_Ensure
        {
            // Reads and writes the checkbox directly, so setting it raises CheckedChanged and
            // updates enablement.
            get { return cbInceptBill1.Checked; }
            set { cbInceptBill1.Checked = value; }
        }

        /// <summary>
        /// 预警配置是否可用于版本过期
        /// </summary>
        public bool AlarmStartUse_Version
        {
            get { return cbInceptBill2.Checked; }
            set { cbInceptBill2.Checked = value; }
        }

        /// <summary>
        /// 手工确认以前的天数
        /// </summary>
        public string AlermConfigValue_Ensure
        {
            // Only trailing whitespace is removed; the result may be an empty string.
            get { return txtDay1.Text.TrimEnd().TrimEnd(); }
        }

        /// <summary>
        /// 版本过期以前的天数
        /// </summary>
        public string AlermConfigValue_Version
        {
            get { return txtDay2.Text.TrimEnd().TrimEnd(); }
        }


        /// <summary>
        /// 预警的ID
        /// </summary>
        public long AlarmID { get; set; }


        /// <summary>
        ///时效的计算方式
        /// </summary>
        public int AlarmRateByDayType
        {
            // This and the following properties pass through to the sub-control, whose values are
            // set only in SetAlarmConfigValue.
            get { return gbTSAlarmRateDay.AlarmRateByDayType; }
        }


        /// <summary>
        ///天数计算得到的时效比率
        /// </summary>
        public string AlarmDayRate
        {
            get { return gbTSAlarmRateDay.AlarmDayRate; }
        }


        /// <summary>
        ///小时计算期间
        /// </summary>
        public string AlarmTimePeriod
        {
            get { return gbTSAlarmRateDay.AlarmTimePeriod; }
        }


        /// <summary>
        ///小时计算起始时间
        /// </summary>
        public string AlarmDayStartTime
        {
            get { return gbTSAlarmRateDay.AlarmDayStartTime; }
        }


        /// <summary>
        ///小时计算结束时间
        /// </summary>
        public string AlarmDayEndTime
        {
            get { return gbTSAlarmRateDay.AlarmDayEndTime; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 显示预警配置的值
        /// </summary>
        public void SetAlarmConfigValue(DataRow drConfig, DataTable dtObject, DataView dvReceiverConfig, DataView dvUser)
        {
            string _strAlarmID = null;
            // Rows are matched on the trimmed AlarmConfigName: "ReturnOrder" fills the first pair,
            // "ReturnOrder_Create" the second, and any other name the third, so the last such row
            // wins.
            foreach (DataRow dr in dtObject.Rows)
            {
                if (dr["AlarmConfigName"].ToString().TrimEnd().TrimEnd().Equals("ReturnOrder"))
                {
                    txtDay1.Text = dr["AlarmConfigValue"].ToString();
                    // Setting Checked here fires the shared handler once per changed row.
                    cbInceptBill1.Checked = Convert.ToBoolean(dr["AlarmStartUse"]);
                }
                else
                    if (dr["AlarmConfigName"].ToString().TrimEnd().TrimEnd().Equals("ReturnOrder_Create"))
                {
                    txtDay2.Text = dr["AlarmConfigValue"].ToString();
                    cbInceptBill2.Checked = Convert.ToBoolean(dr["AlarmStartUse"]);
                }
                else
                {
                    txtDay3.Text = dr["AlarmConfigValue"].ToString();
                    cbInceptBill3.Checked = Convert.ToBoolean(dr["AlarmStartUse"]);
                }
            }


            //显示计算预警的配置
            _strAlarmID = drConfig["AlarmID"].ToString();
            // AlarmID must parse as a long; the string form is kept for building the row filter
            // below.
            AlarmID = Convert.ToInt64(_strAlarmID);
            gbTSAlarmRateDay.AlarmRateByDayType = Convert.ToInt32(drConfig["AlarmRateByDayType"].ToString());
            gbTSAlarmRateDay.AlarmDayRate = drConfig["AlarmDayRate"].ToString();
            gbTSAlarmRateDay.AlarmTimePeriod = drConfig["AlarmTimePeriod"].ToString();
            gbTSAlarmRateDay.AlarmDayStartTime = drConfig["AlarmDayStartTime"].ToString();
            gbTSAlarmRateDay.AlarmDayEndTime = drConfig["AlarmDayEndTime"].ToString();


            // BeginUpdate defers repainting while items are appended; existing items are not
            // cleared first.
            lvReceive.BeginUpdate();
            // One item per user in dvUser, labelled with LoginNameCurr.
            foreach (DataRowView dr_ReceiverConfig in dvUser)
            {
                ListViewItem item = new ListViewItem(dr_ReceiverConfig["LoginNameCurr"].ToString());

                // The caller's view filter is overwritten for each user and stays on the last one
                // afterwards. Example: AlarmID 5 and UserID 12 give "AlarmID=5 and
                // AlarmReceiveUserID=12".
                dvReceiverConfig.RowFilter = "AlarmID=" + _strAlarmID + " and AlarmReceiveUserID=" + dr_ReceiverConfig["UserID"].ToString();

                if (dvReceiverConfig.Count > 0)
                {
                    item.Checked = true;
                }

                // The row view is kept so GetReceiverConfig can read UserID back from checked
                // items.
                item.Tag = dr_ReceiverConfig;

                lvReceive.Items.Add(item);
            }
            lvReceive.EndUpdate();


            // Explicit sync, because CheckedChanged does not fire when the loaded values equal the
            // current ones.
            SetEnabledReceiver(cbInceptBill1.Checked || cbInceptBill2.Checked || cbInceptBill3.Checked);
        }


        /// <summary>
        /// 从界面获取预警配置的值
        /// </summary>
        public DataTable GetAlarmConfigValue()
        {
            // Builds exactly three rows in a fixed order, storing each checkbox as 1 or 0.
            DataTable dt = new DataTable();

            dt.Columns.Add("AlarmConfigName", typeof(string));
            dt.Columns.Add("AlarmStartUse", typeof(int));
            dt.Columns.Add("AlarmConfigValue", typeof(string));



            DataRow dr;

            dr = dt.NewRow();
            dr["AlarmConfigName"] = "ReturnOrder";
            dr["AlarmConfigValue"] = txtDay1.Text.TrimEnd().TrimEnd();
            dr["AlarmStartUse"] = cbInceptBill1.Checked ? 1 : 0;
            dt.Rows.Add(dr);


            dr = dt.NewRow();
            dr["AlarmConfigName"] = "ReturnOrder_Create";
            dr["AlarmConfigValue"] = txtDay2.Text.TrimEnd().TrimEnd();
            dr["AlarmStartUse"] = cbInceptBill2.Checked ? 1 : 0;
            dt.Rows.Add(dr);



            dr = dt.NewRow();
            dr["AlarmConfigName"] = "ReturnOrder_FaxTimes";
            dr["AlarmConfigValue"] = txtDay3.Text.TrimEnd().TrimEnd();
            dr["AlarmStartUse"] = cbInceptBill3.Checked ? 1 : 0;
            dt.Rows.Add(dr);

            // AcceptChanges leaves every row in the Unchanged state, so the rows no longer show as
            // Added.
            dt.AcceptChanges();


            // Validation runs after the table is built; any checked option with blank day text
            // throws, and no table is returned. Example: box 2 checked with txtDay2 "  " trims to
            // "" and throws. Only blankness is checked, not whether the text is a number.
            if ((cbInceptBill1.Checked && txtDay1.Text.TrimEnd().TrimEnd() == "")
                || (cbInceptBill2.Checked && txtDay2.Text.TrimEnd().TrimEnd() == "")
                || (cbInceptBill3.Checked && txtDay3.Text.TrimEnd().TrimEnd() == ""))
                throw new Exception("[订单回传]所启用预警对应的天数不能为空!");

            return dt;
        }


        /// <summary>
        /// 预警的接收者
        /// </summary>
        public DataTable GetReceiverConfig()
        {
            DataTable dt = null;
            dt = new DataTable();

            dt.Columns.Add("UserID", typeof(int));

            // Only checked items become rows, so the result is empty when no user is checked.
            foreach (ListViewItem item in lvReceive.Items)
            {
                DataRow row;
                DataRowView value;
                if (item.Checked)
                {
                    row = dt.NewRow();

                    // Items come from SetAlarmConfigValue, which tags each with a DataRowView.
                    value = item.Tag as DataRowView;

                    row["UserID"] = value["UserID"];

                    dt.Rows.Add(row);
                }
            }

            dt.AcceptChanges();

            return dt;
        }


        private void cbInceptBill_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool enabled = cbInceptBill1.Checked || cbInceptBill2.Checked || cbInceptBill3.Checked;
                SetEnabledReceiver(enabled);
            }
            catch (Exception ex)
            {
                // Errors are handed to WinFunction.DealWithError rather than leaving the event
                // handler.
                WinFunction.DealWithError(ex);
            }
        }


        /// <summary>
        /// Each day box follows its own checkbox, while the shared controls follow enabled.
        /// Example: with only box 3 checked, txtDay3 is enabled, txtDay1 and txtDay2 are disabled,
        /// and the list and sub-control stay usable.
        /// </summary>
        private void SetEnabledReceiver(bool enabled)
        {
            txtDay1.Enabled = cbInceptBill1.Checked;
            txtDay2.Enabled = cbInceptBill2.Checked;
            txtDay3.Enabled = cbInceptBill3.Checked;
            gbTSAlarmRateDay.ReadOnly = !enabled;
            lvReceive.Enabled = enabled;
        }

        #endregion
    }
}
