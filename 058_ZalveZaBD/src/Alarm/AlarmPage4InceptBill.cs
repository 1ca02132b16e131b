/*
 * Edits the "InseptOrder" alarm's settings. SetAlarmConfigValue loads a config row, the matching
 * object row and a user list into the enable checkbox, day text box, schedule control and checked
 * receiver list. GetAlarmConfigValue and GetReceiverConfig read the edited state back as new
 * DataTables. The enable checkbox drives SetReadOnly both on load and through its CheckedChanged
 * handler, so the day box, receiver list and schedule control can be edited only while it is
 * checked. Each receiver item keeps its source DataRowView in Tag, which is how GetReceiverConfig
 * gets back the UserID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Helper;

namespace ZalveZa.BD.Alarm
{
    /// <summary>
    /// 预警接单单据页
    /// </summary>
    public partial class AlarmPage4InceptBill : UserControl
    {
        #region   构造函数

        /// <summary>
        /// 预警接单构造函数
        /// </summary>
        public AlarmPage4InceptBill()
        {
            InitUIManager();
            // The checkbox and list view are created here, so wiring CheckedChanged and setting
            // the list view mode must come after this call.
            InitializeComponent();

            //监听‘启用’复选框的选中状态
            cbInceptBill1.CheckedChanged += new EventHandler(cbInceptBill1_CheckedChanged);

            //设置默认
            lvReceive.View = View.List;
        }

        #region  listener

        /// <summary>
        /// Runs on each real toggle, including when SetAlarmConfigValue assigns a Checked value
        /// that differs from the current one.
        /// </summary>
        void cbInceptBill1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SetReadOnly(cbInceptBill1.Checked);                       
            }
            catch (Exception ex)
            {

                // Errors raised by SetReadOnly go to WinFunction.DealWithError instead of leaving
                // the event handler.
                WinFunction.DealWithError(ex);
            }
        }

        #endregion
      

        #endregion

        #region   属性

        /// <summary>
        /// 预警定义名称
        /// </summary>
        public string AlermConfigName
        {
            // Fixed name; it is the same AlarmConfigName that SetAlarmConfigValue looks for and
            // GetAlarmConfigValue writes.
            get { return "InseptOrder"; }
        }

        private long _AlarmID;

        /// <summary>
        /// 预警身份ID
        /// </summary>
        public long AlarmID
        {
            get { return _AlarmID; }
            set { _AlarmID = value; }
        }        

        /// <summary>
        /// 预警日控制
        /// </summary>
        public int AlarmRateByDayType
        {
            // The schedule getters read straight from tSAlarmRateDay1, so they return what was
            // loaded or what the user has edited since.
            get { return this.tSAlarmRateDay1.AlarmRateByDayType; }
        }

        /// <summary>
        /// 预警日控制
        /// </summary>
        public string AlarmDayRate
        {
            get { return this.tSAlarmRateDay1.AlarmDayRate; }
        }

        /// <summary>
        /// 时间段
        /// </summary>
        public string AlarmTimePeriod
        {
            get { return this.tSAlarmRateDay1.AlarmTimePeriod; }            
        }

        /// <summary>
        /// 开始日
        /// </summary>
        public string AlarmDayStartTime
        {
            get { return this.tSAlarmRateDay1.AlarmDayStartTime; }            
        }

        /// <summary>
        /// 结束日
        /// </summary>
        public string AlarmDayEndTime
        {
            get { return this.tSAlarmRateDay1.AlarmDayEndTime; }            
        }

        /// <summary>
        /// 预警类型 (接单间隔 AlarmConfigValue)
        /// </summary>
        public string AlermConfigValue
        {
            // Only trailing whitespace is removed; leading spaces stay in the returned value.
            get { return this.txtDay.Text.TrimEnd().TrimEnd(); }
        }

        /// <summary>
        /// “启用”状态
        /// </summary>
        public bool AlarmStartUse
        {
            get { return cbInceptBill1.Checked; }
            set { cbInceptBill1.Checked = value; }
        }

        #endregion

        #region   配置值和接收人方法

        /// <summary>
        /// 设置预警配置值
        /// </summary>
        /// <param name="drConfig"></param>
        public void SetAlarmConfigValue(DataRow drConfig, DataTable dtObject, DataView dvReceiverConfig, DataView dvUser)
        {

            string cfgID = drConfig["AlarmID"].ToString(); //配置ID

            // Convert.ToInt64 throws if the AlarmID text is not numeric, for example the empty
            // string that a DBNull value gives from ToString.
            this.AlarmID = Convert.ToInt64(cfgID);            

            this.tSAlarmRateDay1.AlarmDayEndTime = drConfig["AlarmDayEndTime"].ToString();
            this.tSAlarmRateDay1.AlarmDayRate = drConfig["AlarmDayRate"].ToString();
            this.tSAlarmRateDay1.AlarmDayStartTime = drConfig["AlarmDayStartTime"].ToString();
            this.tSAlarmRateDay1.AlarmRateByDayType = Convert.ToInt32(drConfig["AlarmRateByDayType"].ToString());
            this.tSAlarmRateDay1.AlarmTimePeriod = drConfig["AlarmTimePeriod"].ToString();

            // Every object row is scanned and rows with other names are ignored; if several rows
            // carry the name, the last one wins, and if none do, txtDay and the checkbox keep
            // their previous values.
            foreach (DataRow drObject in dtObject.Rows)
            {
                string cfgName = drObject["AlarmConfigName"].ToString().TrimEnd(); //配置名称                
                if (cfgName.Equals("InseptOrder"))
                {
                    //预警预设值
                    txtDay.Text = drObject["AlarmConfigValue"].ToString();

                    //启用状态
                    cbInceptBill1.Checked = Convert.ToBoolean(drObject["AlarmStartUse"]);
                }
            }          

            //设置界面只读属性
            SetReadOnly(cbInceptBill1.Checked);

            #region  员工
            // BeginUpdate and EndUpdate stop repainting while items are added. Existing items are
            // not cleared, so each call appends the user list again.
            this.lvReceive.BeginUpdate();

            //员工列表赋值
            foreach (DataRowView rv in dvUser)
            {
                ListViewItem item = new ListViewItem(rv["LoginNameCurr"].ToString());

                //存储员工ID
                item.Tag = rv;

                //配置匹配员工列表
                dvReceiverConfig.RowFilter = "AlarmID=" + cfgID + " and AlarmReceiveUserID=" + rv["UserID"].ToString();

                // A user is pre-checked when the filtered receiver view has any row for this alarm
                // and user. For example, AlarmID 5 and UserID 12 matching one row gives Count 1.
                // The last filter stays applied on the caller's view after the loop.
                if (dvReceiverConfig.Count > 0)                
                {
                    item.Checked = true;                    
                }

                this.lvReceive.Items.Add(item);
            }

            this.lvReceive.EndUpdate();
            #endregion
        }
        #endregion     

        #region   预警配置

        /// <summary>
        /// 获取预警配置
        /// </summary>
        /// <returns></returns>
        public DataTable GetAlarmConfigValue()
        {
            DataTable dtData = new DataTable();

            // The day value is required only while the alarm is enabled; a disabled alarm can be
            // returned with an empty value.
            if (this.cbInceptBill1.Checked && this.txtDay.Text.TrimEnd().TrimEnd().Equals(""))
            {
                throw new Exception("[订单接单]所启用预警对应的天数不能为空!");
            }

            dtData = new DataTable();
            dtData.Columns.Add("AlarmConfigName", typeof(string));
            // The enable state is stored as the integer 1 or 0 rather than as a bool.
            dtData.Columns.Add("AlarmStartUse", typeof(Int32));
            dtData.Columns.Add("AlarmConfigValue", typeof(string));

            DataRow dr = dtData.NewRow();
            dr["AlarmConfigName"] = "InseptOrder";
            dr["AlarmConfigValue"] = this.txtDay.Text.TrimEnd();
            dr["AlarmStartUse"] = this.cbInceptBill1.Checked ? 1 : 0;

            dtData.Rows.Add(dr);
            // AcceptChanges marks the new row Unchanged, so callers receive it without a pending
            // Added state.
            dtData.AcceptChanges();
            
            return dtData;
        }
        #endregion

        #region   接收人配置

        /// <summary>
        /// 获取负责人
        /// </summary>
        /// <returns></returns>
        public DataTable GetReceiverConfig()
        {
            DataTable dtData = new DataTable();

            dtData.Columns.Add("UserID", typeof(Int32));

            // Only checked items produce rows. With none checked, the result is an empty table
            // that has just the UserID column.
            foreach (ListViewItem item in this.lvReceive.Items)
            {
                if (!item.Checked) continue;

                DataRowView rv = item.Tag as DataRowView;

                DataRow dr = dtData.NewRow();
                // The UserID comes from the DataRowView that SetAlarmConfigValue stored in the
                // item's Tag.
                dr["UserID"] = rv["UserID"];
                dtData.Rows.Add(dr);
            }

            dtData.AcceptChanges();

            return dtData;
        }
        #endregion

        /// <summary>
        /// 设置界面只读属性
        /// </summary>
        private void SetReadOnly(bool bRead)
        {
            //开始继续预警
            if(bRead)
            {
                // Enabled follows the flag, so true enables the day box and receiver list. The
                // schedule control's ReadOnly is set to the inverse, which makes it editable only
                // while the alarm is enabled.
                txtDay.Enabled = true;     //预警的数量

                //员工预警单
                this.lvReceive.Enabled = true;

                this.tSAlarmRateDay1.ReadOnly = !bRead;      //反转将时间段设置成只读                
            }
            else
            {
                txtDay.Enabled = false;     //预警的数量

                //员工预警单
                this.lvReceive.Enabled = false;

                this.tSAlarmRateDay1.ReadOnly = !bRead;      //反转将时间段设置成只读                
            }
        }
    }
}
