/*
 * A user control for editing in-stock alarm settings: two day-count settings, each with its own
 * enable checkbox, a rate and time schedule held by the embedded TSAlarmRateDay control, and a
 * checked list of users who receive the alarm. SetAlarmConfigValue fills everything from a config
 * row, the per-setting rows, a receiver view and a user view. GetAlarmConfigValue and
 * GetReceiverConfig read the edits back into new DataTables. Checkbox changes and loading both
 * pass through SetReadOnly, so the inputs, receiver list and schedule can be edited only while a
 * setting is enabled.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.Constants;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.Helper;
using ZENROVIO.Base;
using CYSAREX.DWPUB.CommandMgr;
using ZENROVIO.ProxyCall;
using System.Collections.Generic;

namespace ZalveZa.BD.Alarm
{
    public partial class AlarmPage4InStockBill : UserControl
    {
        public AlarmPage4InStockBill()
        {
            // InitializeComponent has to run first because the handlers below attach to controls
            // it creates.
            InitializeComponent();

            //设置ListView样式
            lvReceive.View = View.List;

            // Both checkboxes share one handler, so the editable state is worked out from the pair
            // together.
            cbInceptBill1.CheckedChanged += cbSpecial_CheckedChanged;

            cbInceptBill2.CheckedChanged += cbSpecial_CheckedChanged;
        }

        private void cbSpecial_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Example: first unchecked and second checked gives true, so the receiver list and
                // schedule stay editable.
                bool readOnlyDayRate = (cbInceptBill1.Checked || cbInceptBill2.Checked);
                SetReadOnly(readOnlyDayRate);
            }
            catch (Exception ex)
            {
                // Errors are reported through WinFunction instead of escaping the event handler.
                WinFunction.DealWithError(ex);
            }
        }

        #region 获取返回系统预警规则取值

        private long alramID = 0;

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
            // TrimEnd removes only trailing whitespace, so leading spaces stay in the returned
            // value.
            get { return txtDay1.Text.TrimEnd().TrimEnd(); }
        }

        public string AlermConfigValue_Version
        {
            get { return txtDay2.Text.TrimEnd().TrimEnd(); }
        }

        #region 新增属性
        
        //预警规则ID标识
        public long AlarmID
        {
            // Set by SetAlarmConfigValue from the config row's AlarmID column.
            set { alramID = value;}
            get { return alramID;}
        }

        /// <summary>
        /// These read-only properties pass through the embedded schedule control, whose values are
        /// written in SetAlarmConfigValue.
        /// </summary>
        public int AlarmRateByDayType
        {
            get { return gbTSAlarmRateDay.AlarmRateByDayType; }
        }

        public string AlarmDayRate
        {
            get { return gbTSAlarmRateDay.AlarmDayRate; }
        }

        public string AlarmTimePeriod
        {
            get { return gbTSAlarmRateDay.AlarmTimePeriod; }
        }

        public string AlarmDayStartTime
        {
            get { return gbTSAlarmRateDay.AlarmDayStartTime; }
        }

        public string AlarmDayEndTime
        {
            get { return gbTSAlarmRateDay.AlarmDayEndTime; }
        }

        #endregion

        public void SetAlarmConfigValue(DataRow drConfig, DataTable dtObject, DataView dvReceiverConfig, DataView dvUser)
        {
            string alarmConfigID = drConfig["AlarmID"].ToString();

            #region 给新增控件赋值

            // Convert.ToInt64 throws if AlarmID is not numeric; the same string is also used in
            // the receiver row filter below.
            this.AlarmID = Convert.ToInt64(alarmConfigID);

            this.gbTSAlarmRateDay.AlarmDayEndTime = drConfig["AlarmDayEndTime"].ToString();
            this.gbTSAlarmRateDay.AlarmDayRate = drConfig["AlarmDayRate"].ToString();
            this.gbTSAlarmRateDay.AlarmDayStartTime = drConfig["AlarmDayStartTime"].ToString();
            // The value is parsed through its string form, so anything that is not an integer
            // throws.
            this.gbTSAlarmRateDay.AlarmRateByDayType = Convert.ToInt32(drConfig["AlarmRateByDayType"].ToString());
            this.gbTSAlarmRateDay.AlarmTimePeriod = drConfig["AlarmTimePeriod"].ToString();
            
            #endregion

            foreach (DataRow drAlarmConfig in dtObject.Rows)
            {
                // A row whose name, with trailing spaces trimmed, equals "InStock_Require" fills
                // the first pair; every other row fills the second pair, so when there are several
                // such rows the last one wins.
                if (drAlarmConfig["AlarmConfigName"].ToString().TrimEnd().Equals("InStock_Require"))
                {
                    txtDay1.Text = drAlarmConfig["AlarmConfigValue"].ToString();
                    // Setting Checked raises CheckedChanged only when the value actually changes,
                    // and that runs SetReadOnly.
                    cbInceptBill1.Checked = Convert.ToBoolean(drAlarmConfig["AlarmStartUse"]);
                }
                else
                {
                    txtDay2.Text = drAlarmConfig["AlarmConfigValue"].ToString();
                    cbInceptBill2.Checked = Convert.ToBoolean(drAlarmConfig["AlarmStartUse"]);
                }
            }

            // BeginUpdate and EndUpdate suspend repainting while the items are added.
            lvReceive.BeginUpdate();

            foreach (DataRowView drUser in dvUser)
            {
                ListViewItem liReceiver = new ListViewItem(drUser["LoginNameCurr"].ToString());
                // The Tag keeps the user's DataRowView so GetReceiverConfig can read UserID back
                // from it.
                liReceiver.Tag = drUser;

                // The filter is replaced for each user. Example: AlarmID 5 and UserID 12 give
                // "AlarmID=5 and AlarmReceiveUserID=12". Any match checks the item, and after the
                // loop the view stays filtered to the last user.
                dvReceiverConfig.RowFilter = "AlarmID=" +  alarmConfigID + " and AlarmReceiveUserID=" + drUser["UserID"].ToString();

                if (dvReceiverConfig.Count > 0)
                {
                    liReceiver.Checked = true;
                }

                // Items are appended without clearing the list, so a second call lists the users
                // again.
                lvReceive.Items.Add(liReceiver);
            }

            lvReceive.EndUpdate();

            // Needed because the checkbox events do not fire when the loaded values equal the
            // current ones.
            SetReadOnly(cbInceptBill1.Checked || cbInceptBill2.Checked);
        }

        public DataTable GetAlarmConfigValue()
        {
            // Only enabled settings are validated; a disabled setting may have a blank day count.
            if (cbInceptBill1.Checked)
            {
                if (txtDay1.Text.TrimEnd().TrimEnd().Equals(""))
                {
                    throw new Exception("[生产入库]所启用预警对应的天数不能为空!");
                }
            }

            if (cbInceptBill2.Checked)
            {
                if (txtDay2.Text.TrimEnd().TrimEnd().Equals(""))
                {
                    throw new Exception("[生产入库]所启用预警对应的天数不能为空!");
                }
            }

            // The result always has two rows in a fixed order: InStock_Require, then
            // InStock_Planned.
            DataTable dtResult = new DataTable();
            DataRow drNew;

            dtResult.Columns.Add("AlarmConfigName", typeof(string));
            dtResult.Columns.Add("AlarmStartUse", typeof(int));
            dtResult.Columns.Add("AlarmConfigValue", typeof(string));

            drNew = dtResult.NewRow();
            drNew["AlarmConfigName"] = "InStock_Require";
            drNew["AlarmConfigValue"] = txtDay1.Text.TrimEnd().TrimEnd();
            // The flag is stored as 1 or 0 in an int column, while loading reads it with
            // Convert.ToBoolean.
            drNew["AlarmStartUse"] = cbInceptBill1.Checked ? 1 : 0;
            dtResult.Rows.Add(drNew);

            drNew = dtResult.NewRow();
            drNew["AlarmConfigName"] = "InStock_Planned";
            drNew["AlarmConfigValue"] = txtDay2.Text.TrimEnd().TrimEnd();
            drNew["AlarmStartUse"] = cbInceptBill2.Checked ? 1 : 0;
            dtResult.Rows.Add(drNew);

            // AcceptChanges marks the new rows Unchanged rather than Added.
            dtResult.AcceptChanges();

            return dtResult;
        }

        public DataTable GetReceiverConfig()
        {
            DataTable dtResult = new DataTable();
            dtResult.Columns.Add("UserID", typeof(int));
            DataRow drNew;

            // Only checked items produce rows; if none are checked, the table is empty but still
            // has its UserID column.
            foreach (ListViewItem liReceiver in lvReceive.Items)
            {
                if (!liReceiver.Checked)
                {
                    continue;
                }

                DataRowView drUser = liReceiver.Tag as DataRowView;

                drNew = dtResult.NewRow();
                drNew["UserID"] = drUser["UserID"];

                dtResult.Rows.Add(drNew);
            }

            dtResult.AcceptChanges();

            return dtResult;
        }

        #endregion

        /// <summary>
        /// 设置确定和预先提醒是否设置了启用，对提醒也读写权限
        /// </summary>
        /// <param name="enabled">是否有预警已启用</param>
        private void SetReadOnly(bool enabled)
        {
            // Each text box follows its own checkbox, while the list and schedule follow the
            // combined flag that is passed in.
            txtDay1.Enabled = cbInceptBill1.Checked;
            txtDay2.Enabled = cbInceptBill2.Checked;
            lvReceive.Enabled = enabled;
            this.gbTSAlarmRateDay.ReadOnly = !enabled;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null-conditional call covers the case where no designer components were
                // created.
                components?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
