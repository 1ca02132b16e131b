/*
 * Shows the approval process for one invoice detail record in two stacked parts: a group box
 * docked at the top that holds the process control, and a notice control below it that fills the
 * remaining space. A caller passes a string dictionary to InitUI, which parses the "_PKeyValue"
 * entry into the invoice detail ID, queries the data service with that ID, and then gives the same
 * ID to both child controls. ReloadProcess later asks only the lower control to reload. Private
 * helpers turn raw database cells into display text or decimals, using a default for null, DBNull
 * and whitespace-only values. Listeners learn that work is finished through the ModifyBillFinish
 * event.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;

namespace ZalveZa.SM.ModifyBill
{
    /// <summary>
    /// 修改缘由主界面
    /// </summary>
    public class ModifyBillProcessInfo : UserControl
    {
        /// <summary>
        /// 修改完成事件
        /// </summary>
        public event EventHandler ModifyBillFinish;

        /// <summary>
        /// 发票详细ID
        /// </summary>
        private long _InvoiceDetailID;

        /// <summary>
        /// 发票ID
        /// </summary>
        private long _InvoiceID;

        /// <summary>
        /// 额外数据
        /// </summary>
        private StringDict _ExtraData;

        #region 界面设计内容

        /// <summary>
        /// 组件列表
        /// </summary>
        private IContainer components;
        /// <summary>
        /// 主界面容器
        /// </summary>
        private GroupBox gbMain;
        /// <summary>
        /// 修改缘由审批流程控件
        /// </summary>
        private ModifyBillProcessControl processControl;
        /// <summary>
        /// 修改缘由通知控件
        /// </summary>
        private ModifyBillApproveProcessControl modifyBillApproveProcessControl1; 
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public ModifyBillProcessInfo()
        {
            this.InitializeComponent();                                                 // 初始化界面
            this.ClientSizeChanged += new EventHandler(ModifyBillProcessInfo_ClientSizeChanged);        // 客户区大小改变事件
        }

        /// <summary>
        /// 重新载入流程信息
        /// </summary>
        public void ReloadProcess()
        {
            // The upper process control is not touched here, so only the notice control below it
            // refreshes.
            this.modifyBillApproveProcessControl1.ReLoadDate();             // 重新加载流程信息
        }

        /// <summary>
        /// 发票客户区大小改变事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">事件参数</param>
        void ModifyBillProcessInfo_ClientSizeChanged(object sender, EventArgs e)
        {
            // Any exception raised while handling a resize goes to WinFunction.DealWithError
            // instead of reaching the message loop.
            try
            {
                int iWidth = this.gbMain.Width;                         // 获取主界面宽度
            }
            catch (Exception er)
            {
                WinFunction.DealWithError(er);                                  // 处理异常
            }
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="objExtraData">界面初始化参数</param>
        internal void InitUI(StringDict objExtraData)
        {
            #region 更改订单
            string strKeyValue;
            // The whole dictionary is kept in _ExtraData, and the "_PKeyValue" entry must be
            // present for the next line.
            this._ExtraData = objExtraData;                                 // 额外数据为参数
            strKeyValue = objExtraData["_PKeyValue"];                       // 发票详细ID
            // Convert.ToInt64 turns "42" into 42 and a null string into 0, but throws
            // FormatException for non-numeric text such as "abc".
            this._InvoiceDetailID = Convert.ToInt64(strKeyValue);           // 发票详细ID
            // The returned view is not stored here, so only the query and its status check through
            // ParseDBReturn take effect.
            this.GetCurrentOrderRelationInvoiceInfo(Convert.ToInt64(strKeyValue));    // 根据发票详细ID获取发票信息
            // Both child controls receive the same ID, so they show the same record. The ID must
            // be parsed before these assignments.
            this.processControl.InvoiceDetailID = this._InvoiceDetailID;    // 修改缘由审批流程
            this.modifyBillApproveProcessControl1.InvoiceDetailID = this._InvoiceDetailID; // 修改缘由通知
            #endregion
        }

        /// <summary>
        /// 获取当前发票详细信息
        /// </summary>
        /// <param name="lInvoiceDetailID">发票详细ID</param>
        /// <returns></returns>
        private DataView GetCurrentOrderRelationInvoiceInfo(long lInvoiceDetailID)
        {
            int iServiceCode;
            enDataProxyError enError;
            string strErrorString;

            // GetOnePage receives these three values by ref and can replace them. They are then
            // passed together to ParseDBReturn.
            iServiceCode = 0;                               // 默认
            enError = (enDataProxyError)0;                  // 成功
            strErrorString = "";                            // 空白

            /* 根据发票详细ID查找其他表信息 */
            DataView dvOrderRelationInvoice = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1009900,
                "InvoiceDetailID= " + lInvoiceDetailID, ref iServiceCode, ref enError, ref strErrorString);

            // The filter is built by concatenation, so ID 42 gives "InvoiceDetailID= 42". The
            // status values go through ParseDBReturn before the view is returned.
            WinFunction.ParseDBReturn(iServiceCode, enError, strErrorString);    // 数据库返回

            return dvOrderRelationInvoice;
        }

        /// <summary>
        /// 获取当前发票信息
        /// </summary>
        /// <returns></returns>
        private DataView GetOrderRelationInvoiceInfo(long lInvoiceDetailID)
        {
            int iServiceCode;
            enDataProxyError enError;
            string strErrorString;

            iServiceCode = 0;                               // 默认
            enError = (enDataProxyError)0;                  // 成功
            strErrorString = "";                            // 空白

            /* 根据发票详细ID查找其他表信息 */
            DataView dvOrderRelationInvoice = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1000000,
                "InvoiceDetailID= " + lInvoiceDetailID, ref iServiceCode, ref enError, ref strErrorString);

            // This follows the same query path as GetCurrentOrderRelationInvoiceInfo. The only
            // difference is the numeric argument 1000000 in place of 1009900.
            WinFunction.ParseDBReturn(iServiceCode, enError, strErrorString);    // 数据库返回

            return dvOrderRelationInvoice;
        }

        /// <summary>
        /// 界面加载，触发修改完成事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">事件参数</param>
        private void ModifyBillProcessInfo_Load(object sender, EventArgs e)
        {
            try
            {
                // Raises ModifyBillFinish whenever this handler runs. Exceptions thrown by
                // listeners are routed to DealWithError.
                this.OnModifyBillFinish();                  // 触发修改完成事件
            }
            catch (Exception er)
            {
                WinFunction.DealWithError(er);              // 处理异常
            }
        }

        /// <summary>
        /// 字符串转义
        /// </summary>
        /// <param name="objStatus">待判断字符串</param>
        /// <returns></returns>
        private string GetItemMeaning(object objStatus)
        {
            bool boReturn;
            // Maps a cell to "是" or "否". Null, DBNull, whitespace-only text and text that
            // bool.TryParse rejects all give "否". TrimEnd with an empty array trims whitespace.
            // For example, "True" gives "是", while "false" and "1" both give "否".
            if (objStatus == null || objStatus == DBNull.Value)
            {
                return "否";                                // 显示--否
            }
            else if (objStatus.ToString().TrimEnd(new char[] { }) == "")
            {
                return "否";                                // 显示--否
            }
            else if (!bool.TryParse(objStatus.ToString(), out boReturn))
            {
                return "否";                                // 显示--否
            }

            if (boReturn)                                   // 如果Bool值为真
            {
                return "是";                                // 显示--是
            }
            else                                            // 其他情况
            {
                return "否";                                // 显示--否
            }
        }

        /// <summary>
        /// 状态翻译
        /// </summary>
        /// <param name="objStatus">需要转变的状态</param>
        /// <returns></returns>
        private string GetStatusName(object objStatus, params string[] strStatusName)
        {
            // Null, DBNull or whitespace-only input maps to the first name in the params array.
            // Any other value is converted with Convert.ToInt16 and used as an index, so 2 with
            // ("a","b","c") gives "c".
            if (objStatus == DBNull.Value || objStatus == null)
            {
                return strStatusName[0];                    // 未启用
            }


            // 如果状态为“”
            if (objStatus.ToString().TrimEnd(new char[] { }) == "")
            {                                               // 名字为“”
                return strStatusName[0];                    // 未启用
            }

            // A negative value, or one equal to or greater than the array's length, throws
            // IndexOutOfRangeException. Non-numeric text throws from Convert.ToInt16.
            return strStatusName[Convert.ToInt16(objStatus)];    // 返回状态名字
        }

        /// <summary>
        /// 数值转换
        /// </summary>
        /// <param name="objValue">待转换的值</param>
        /// <returns></returns>
        private decimal GetDecimalValue(object objValue)
        {
            decimal dbValue;
            // Empty inputs are replaced by 0 so they pass through the same TryParse, which uses
            // the current culture. For example, "12.5" returns 12.5, "" returns 0, and "abc" fails
            // to parse and also returns 0.
            if (objValue == null || objValue == DBNull.Value)    // 如果值为空
            {                                               // 值改为0
                objValue = 0;                               // 定义为0
            }
            else if (objValue.ToString().TrimEnd(new char[] { }) == "")     // 如果转换得到值为空
            {                                               // 值改为0
                objValue = 0;                               // 定义为0
            }

            if (decimal.TryParse(objValue.ToString(), out dbValue))    // 转换成功
            {
                return dbValue;                             // 返回数值
            }

            return 0;                                       // 转换失败返回0
        }

        /// <summary>
        /// 差额计算
        /// </summary>
        /// <param name="objCount">数量</param>
        /// <param name="objPrice">价格</param>
        /// <returns></returns>
        private decimal GetCount(object objCount, object objPrice)
        {
            decimal dbCount = 0.0M;
            decimal dbPrice = 0.0M;
            // Returns count minus price, counting each blank input as 0. For example, 10 and 3.5
            // give 6.5, and null and 3.5 give -3.5.
            if (objCount == null || objCount == DBNull.Value)    // 如果值为空
            {                                               // 为定义值
                dbCount = 0;                                // 默认
            }
            else if (objCount.ToString().TrimEnd(new char[] { }) == "")     // 如果转换得到值为空
            {                                               // 值改为0
                dbCount = 0;                                // 定义为0
            }
            else
            {
                // Unlike GetDecimalValue, non-numeric text here throws from Convert.ToDecimal
                // instead of becoming 0.
                dbCount = Convert.ToDecimal(objCount);      // 数量
            }

            if (objPrice == null || objPrice == DBNull.Value)    // 如果值为空
            {                                               // 为定义值
                dbPrice = 0;                                // 默认
            }
            else if (objPrice.ToString().TrimEnd(new char[] { }) == "")     // 如果转换得到值为空
            {                                               // 值改为0
                dbPrice = 0;                                // 定义为0
            }
            else
            {
                dbPrice = Convert.ToDecimal(objPrice);      // 数量价格
            }

            return dbCount - dbPrice;                       // 差额
        }

        /// <summary>
        /// 触发发票改变更多信息，界面联动
        /// </summary>
        protected virtual void OnModifyBillFinish()
        {
            // Listeners receive this control as sender and a new EventArgs. With no subscribers,
            // nothing happens.
            if (this.ModifyBillFinish != null)              // 如果触发了发票改变更多信息，界面联动事件
            {                                               // 执行
                this.ModifyBillFinish(this, new EventArgs());    // 由那个调用，传递什么参数
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is released only when disposing is true. base.Dispose runs
            // in both cases.
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成代码

        /// <summary>
        /// 初始化界面控件
        /// </summary>
        private void InitializeComponent()
        {
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.processControl = new ZalveZa.SM.ModifyBill.ModifyBillProcessControl();
            this.modifyBillApproveProcessControl1 = new ZalveZa.SM.ModifyBill.ModifyBillApproveProcessControl();
            this.gbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.processControl);
            this.gbMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(987, 63);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            this.gbMain.Text = "";
            // 
            // processControl
            // 
            this.processControl.Location = new System.Drawing.Point(6, 12);
            this.processControl.Name = "processControl";
            this.processControl.Size = new System.Drawing.Size(881, 45);
            this.processControl.TabIndex = 0;
            // 
            // modifyBillApproveProcessControl1
            // 
            this.modifyBillApproveProcessControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modifyBillApproveProcessControl1.InvoiceDetailID = 0L;
            this.modifyBillApproveProcessControl1.Location = new System.Drawing.Point(0, 63);
            this.modifyBillApproveProcessControl1.Name = "modifyBillApproveProcessControl1";
            this.modifyBillApproveProcessControl1.Size = new System.Drawing.Size(987, 57);
            this.modifyBillApproveProcessControl1.TabIndex = 1;
            // 
            // ModifyBillProcessInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.modifyBillApproveProcessControl1);
            this.Controls.Add(this.gbMain);
            this.Name = "ModifyBillProcessInfo";
            this.Size = new System.Drawing.Size(987, 120);
            this.gbMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
