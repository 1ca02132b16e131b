/*
 * Edits one alarm's settings: three day-based rules, a schedule held by tsAlarmRateDay, and a
 * checkable list of users who receive the alarm. SetAlarmConfigValue fills the controls from the
 * caller's rows and views. GetAlarmConfigValue and GetReceiverConfig read the edited state back as
 * new tables. The three rule checkboxes are the shared state: whenever any of them changes, and
 * once more at the end of loading, SetInputReadOnly recomputes which inputs can be edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Constants;
using ZalveZa.Helper;
using NetReusables;
using FastReport.Dialog;
using FastReport;
using ZalveZa.TF;
using ZalveZa.PageCommon;
using ZalveZa.AppShop;
using BarcodeLib;
using ZENROVIO;
using ReportUtil=ZalveZa.Helper.ReportUtil;
using ZENROVIO.BaseHelper;
using ZENROVIO.BD;
using ZalveZa.SLDBActionEnv;

namespace ZalveZa.BD.Alarm
{
    /// <summary>
    /// 预警设置——订单发货
    /// </summary>
    public partial class AlarmPage4OutStockBill : UserControl
    {
        /// <summary>
        /// Backing field for AlarmID; it stays 0 until SetAlarmConfigValue parses the config row.
        /// </summary>
        long _AlarmID = 0;

        public AlarmPage4OutStockBill()
        {
            InitializeComponent();
            lvReceive.View = System.Windows.Forms.View.List;
            // All three checkboxes share one handler, so toggling any one of them recomputes
            // enablement from the states of all three.
            cbInceptBill1.CheckedChanged += new EventHandler(cbInceptBillCheckedChange);
            cbInceptBill2.CheckedChanged += new EventHandler(cbInceptBillCheckedChange);
            cbInceptBill3.CheckedChanged += new EventHandler(cbInceptBillCheckedChange);
        }

        void cbInceptBillCheckedChange(object sender, EventArgs e)
        {
            try
            {
                // blResult is true when at least one rule is checked. For example, rule 1 off,
                // rule 2 off and rule 3 on gives true, so the schedule and receiver list stay
                // editable.
                bool blResult = cbInceptBill1.Checked;
                if (cbInceptBill1.Checked == false)
                {
                    blResult = cbInceptBill2.Checked || cbInceptBill3.Checked;
                }
                SetInputReadOnly(blResult);
            }
            catch(Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 呈现值
        /// </summary>
        public void SetAlarmConfigValue(DataRow drConfig, DataTable dtObject, DataView dvReceiverConfig, DataView dvUser)
        {
            string AlarmIDCurr = drConfig["AlarmID"].ToString();
            // Convert.ToInt64 throws if the column is not numeric. The original string is kept so
            // it can be spliced into the receiver filter below.
            AlarmID = Convert.ToInt64(AlarmIDCurr);

            tsAlarmRateDay.AlarmDayEndTime = drConfig["AlarmDayEndTime"].ToString();
            tsAlarmRateDay.AlarmDayRate = drConfig["AlarmDayRate"].ToString();
            tsAlarmRateDay.AlarmDayStartTime = drConfig["AlarmDayStartTime"].ToString();
            tsAlarmRateDay.AlarmRateByDayType = Convert.ToInt32(drConfig["AlarmRateByDayType"].ToString());
            tsAlarmRateDay.AlarmTimePeriod = drConfig["AlarmTimePeriod"].ToString();

            //预警启用
            foreach (DataRow drItem in dtObject.Rows)
            {
                // Trailing spaces are stripped before comparing, so padded names still match the
                // two literals.
                string AlarmConfigName = drItem["AlarmConfigName"].ToString().TrimEnd();
                if (AlarmConfigName == "OutStock_Gather")
                {
                    txtDay1.Text = drItem["AlarmConfigValue"].ToString();
                    // Assigning Checked raises CheckedChanged only when the value actually
                    // differs, and that runs the shared handler.
                    cbInceptBill1.Checked = Convert.ToBoolean(drItem["AlarmStartUse"]);
                }
                else if (AlarmConfigName == "OutStock_InStock")
                {
                    txtDay2.Text = drItem["AlarmConfigValue"].ToString();
                    cbInceptBill2.Checked = Convert.ToBoolean(drItem["AlarmStartUse"]);
                }
                else
                {
                    // Every name other than the two above lands in the third slot. When several
                    // rows map to the same slot, the last one read wins.
                    txtDay3.Text = drItem["AlarmConfigValue"].ToString();
                    cbInceptBill3.Checked = Convert.ToBoolean(drItem["AlarmStartUse"]);
                }
            }

            // BeginUpdate and EndUpdate suppress repainting while the items are added one by one.
            lvReceive.BeginUpdate();
            foreach (DataRowView drItem in dvUser)
            {
                ListViewItem item = new ListViewItem(drItem["LoginNameCurr"].ToString());
                // The user's row is kept on the item so that GetReceiverConfig can read UserID
                // back from it.
                item.Tag = drItem;
                // This replaces the filter on the caller's view, for example "AlarmID=5 and
                // AlarmReceiveUserID=12". A match means this user is already a receiver. The view
                // stays filtered to the last user after the loop.
                dvReceiverConfig.RowFilter = "AlarmID=" + AlarmIDCurr + " and AlarmReceiveUserID=" + drItem["UserID"].ToString();
                if (dvReceiverConfig.Count > 0)
                {
                    item.Checked = true;
                }
                lvReceive.Items.Add(item);
            }
            lvReceive.EndUpdate();

            // Enablement is recomputed here because setting Checked raises no event when the value
            // was already equal to the loaded one.
            bool blResult = cbInceptBill1.Checked;
            if (cbInceptBill1.Checked == false)
            {
                blResult = cbInceptBill2.Checked || cbInceptBill3.Checked;
            }
            SetInputReadOnly(blResult);
        }

        /// <summary>
        /// 取得值
        /// </summary>
        public DataTable GetAlarmConfigValue()
        {
            DataTable dtResult;

            // Each enabled rule must have a non-blank day value. The first failure throws and no
            // table is built. The text is not checked for being numeric.
            if (cbInceptBill1.Checked == true)
            {
                if (txtDay1.Text.TrimEnd().TrimEnd() == "")
                {
                    throw new Exception("[订单发货]所启用预警对应的天数不能为空!");
                }
            }
            if (cbInceptBill2.Checked == true)
            {
                if (txtDay2.Text.TrimEnd().TrimEnd() == "")
                {
                    throw new Exception("[订单发货]所启用预警对应的天数不能为空!");
                }
            }
            if (cbInceptBill3.Checked == true)
            {
                if (txtDay3.Text.TrimEnd().TrimEnd() == "")
                {
                    throw new Exception("[订单发货]所启用预警对应的天数不能为空!");
                }
            }

            // The result always holds three rows in the fixed order OutStock_Gather,
            // OutStock_InStock, OutStock_Require. Disabled rules still carry their text. Only
            // trailing spaces are removed.
            dtResult = new DataTable();
            dtResult.Columns.Add("AlarmConfigName", typeof(string));
            dtResult.Columns.Add("AlarmStartUse", typeof(int));
            dtResult.Columns.Add("AlarmConfigValue", typeof(string));

            DataRow drResult = dtResult.NewRow();
            drResult["AlarmConfigName"] = "OutStock_Gather";
            drResult["AlarmStartUse"] = cbInceptBill1.Checked ? 1 : 0;
            drResult["AlarmConfigValue"] = txtDay1.Text.TrimEnd();
            dtResult.Rows.Add(drResult);

            drResult = dtResult.NewRow();
            drResult["AlarmConfigName"] = "OutStock_InStock";
            drResult["AlarmStartUse"] = cbInceptBill2.Checked ? 1 : 0;
            drResult["AlarmConfigValue"] = txtDay2.Text.TrimEnd();
            dtResult.Rows.Add(drResult);

            drResult = dtResult.NewRow();
            drResult["AlarmConfigName"] = "OutStock_Require";
            drResult["AlarmStartUse"] = cbInceptBill3.Checked ? 1 : 0;
            drResult["AlarmConfigValue"] = txtDay3.Text.TrimEnd();
            dtResult.Rows.Add(drResult);

            // AcceptChanges leaves every row in the Unchanged state instead of Added.
            dtResult.AcceptChanges();
            return dtResult;
        }

        /// <summary>
        /// 取得值
        /// </summary>
        public DataTable GetReceiverConfig()
        {
            // Produces one UserID row per checked list item, taking the ID from the row stored in
            // the item's Tag. With nothing checked, the table has the column but no rows.
            DataTable dtResult = new DataTable();
            DataRow drResult;
            dtResult.Columns.Add("UserID", typeof(int));
            foreach (ListViewItem item in lvReceive.Items)
            {
                if (!item.Checked)
                {
                    continue;
                }
                DataRowView drTag = item.Tag as DataRowView;
                drResult = dtResult.NewRow();
                drResult["UserID"] = drTag["UserID"];
                dtResult.Rows.Add(drResult);
            }
            dtResult.AcceptChanges();
            return dtResult;
        }

        /// <summary>
        /// These two names are fixed strings that do not appear in the rows built by
        /// GetAlarmConfigValue.
        /// </summary>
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
        /// This maps onto the first rule's checkbox, so setting it raises CheckedChanged and
        /// updates enablement.
        /// </summary>
        public bool AlarmStartUse_Ensure
        {
            get
            {
                return cbInceptBill1.Checked;
            }
            set
            {
                cbInceptBill1.Checked = value;
            }
        }

        /// <summary>
        /// This maps onto the second rule's checkbox and behaves the same as AlarmStartUse_Ensure.
        /// </summary>
        public bool AlarmStartUse_Version
        {
            get
            {
                return cbInceptBill2.Checked;
            }
            set
            {
                cbInceptBill2.Checked = value;
            }
        }

        /// <summary>
        /// Returns the first rule's day text with trailing spaces removed and no blank check.
        /// </summary>
        public string AlermConfigValue_Ensure
        {
            get
            {
                return txtDay1.Text.TrimEnd().TrimEnd();
            }
        }

        public string AlermConfigValue_Version
        {
            get
            {
                return txtDay2.Text.TrimEnd().TrimEnd();
            }
        }

        public Int64 AlarmID
        {
            get
            {
                return _AlarmID;
            }
            set
            {
                _AlarmID = value;
            }
        }

        /// <summary>
        /// 预警比例算法
        /// </summary>
        public int AlarmRateByDayType
        {
            // These schedule values pass straight through to tsAlarmRateDay. This control only
            // writes them in SetAlarmConfigValue.
            get
            {
                return this.tsAlarmRateDay.AlarmRateByDayType;
            }
        }

        public string AlarmDayRate
        {
            get
            {
                return this.tsAlarmRateDay.AlarmDayRate;
            }
        }

        public string AlarmTimePeriod
        {
            get
            {
                return this.tsAlarmRateDay.AlarmTimePeriod;
            }
        }

        public string AlarmDayStartTime
        {
            get
            {
                return this.tsAlarmRateDay.AlarmDayStartTime;
            }
        }

        public string AlarmDayEndTime
        {
            get
            {
                return this.tsAlarmRateDay.AlarmDayEndTime;
            }
        }

        #region 呈现值

        #region 扩展功能

        /// <summary>
        /// Each day box follows its own checkbox, independent of isUse. isUse controls only the
        /// schedule and the receiver list. For example, with only rule 2 checked, txtDay2 is
        /// enabled, txtDay1 and txtDay3 are disabled, and the schedule and receivers stay editable.
        /// </summary>
        private void SetInputReadOnly(bool isUse)
        {
            txtDay1.Enabled = cbInceptBill1.Checked;
            txtDay2.Enabled = cbInceptBill2.Checked;
            txtDay3.Enabled = cbInceptBill3.Checked;

            tsAlarmRateDay.ReadOnly = !isUse;

            lvReceive.Enabled = isUse;
        }
        #endregion

        #endregion
    }
}
