/*
 * Provides a Windows Forms control where the user picks one of seven rounding modes for a sales
 * price and a discounted amount. The choice is kept in a server-side setting under the key
 * SMRoundConfig, and the control computes rounded values on request. DealWithBeginRoundType loads
 * the stored mode into the combo box. After that, each selection change writes the new index back
 * and raises TSTSRoundAmountCheckChanged so a host can recompute. GetRoundPrice and GetRoundAmount
 * read the current combo index, return the rounded value, and leave the rounding difference in
 * RoundPrice or RoundAmount until ResetRound clears both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using ZalveZa.UIControl;
namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// 金额取整控件
    /// </summary>
    public class TSRoundAmount : UserControl
    {
        /// <summary>
        /// Holds the difference between the rounded and the unrounded amount from the latest
        /// GetRoundAmount call, not the rounded amount itself.
        /// </summary>
        private decimal _roundAmount;
        /// <summary>
        /// Holds the difference between the rounded and the unrounded price from the latest
        /// GetRoundPrice call.
        /// </summary>
        private decimal _roundPrice;

        /// <summary>
        /// 金额改变事件
        /// </summary>
        public event EventHandler TSTSRoundAmountCheckChanged;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TSRoundAmount()
        {
            InitializeComponent();
            // The handler is attached after InitializeComponent because the combo box only exists
            // from then on. Because it is already attached, the SelectedIndex assignment in
            // SetInitValue can run it, which saves the value back and raises the event.
            cbRoundType.SelectedIndexChanged += new System.EventHandler(this.cbRoundType_SelectedIndexChanged);
        }
        /// <summary>
        /// 最开始从配置中读取进行初始化开单控件
        /// </summary>
        internal void DealWithBeginRoundType()
        {
            SetInitValue();
        }

        /// <summary>
        /// 获取舍入的价格
        /// </summary>
        internal decimal RoundPrice
        {
            get { return _roundPrice; }

            set { _roundPrice = value; }
        }

        /// <summary>
        /// 获取舍入的总额
        /// </summary>
        internal decimal RoundAmount
        {
            get { return _roundAmount; }
            set { _roundAmount = value; }
        }

        /// <summary>
        /// 清除上一个物品的取整差额
        /// </summary>
        internal void ResetRound()
        {
            // Both differences go back to zero so that the next item does not carry over a stale
            // difference.
            _roundPrice = 0;
            _roundAmount = 0;
        }

        #region --取整方式的选择--

        private void cbRoundType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int iSMRoundConfig = cbRoundType.SelectedIndex;

                // The new index is saved before listeners are notified. If the save throws, the
                // catch below reports the error and the event is not raised.
                SaveConfigValue(iSMRoundConfig);

                OnTSTSRoundAmountCheckChanged();
            }
            catch (Exception exp)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        /// 重算
        /// </summary>
        private void lblReflesh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                OnTSTSRoundAmountCheckChanged();
            }
            catch (Exception exp)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exp);
            }
        }
        /// <summary>
        /// 取整方式说明界面
        /// </summary>
        private void lkHelper_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The helper control gets a reference to its popup container, presumably so it can
                // close itself.
                TSRoundAmountHelper helper = new TSRoundAmountHelper();
                TSPopupContainer popContainer = new TSPopupContainer(this,helper);
                helper.BackColor = System.Drawing.Color.White;
                helper.mPopup = popContainer;

                // Converts the control's top-left corner to screen coordinates so the popup opens
                // just below the control's left edge.
                System.Drawing.Point pt = this.PointToScreen(new System.Drawing.Point(0, 0));
                popContainer.Show(new System.Drawing.Point(pt.X, pt.Y + this.Height));
            }
            catch (Exception exp)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exp);
            }
        }
        #endregion

        #region --配置相关--

        /// <summary>
        /// 从SMRoundConfig中取值
        /// </summary>
        /// <param name="iSMRoundConfig"></param>
        protected void GetConfigValue(out int iSMRoundConfig)
        {
            #region --构建请求的DataTable--
            DataTable dtIn = new DataTable("IN");
            dtIn.Columns.Add("SessionID", typeof(long));
            dtIn.Columns.Add("LoginName", typeof(string));
            dtIn.Columns.Add("ConfigKey", typeof(string));
            dtIn.Columns.Add("ConfigValue", typeof(string));
            dtIn.Columns.Add("ConfigSort", typeof(short));
            DataRow dr = dtIn.NewRow();
            // SessionID and LoginName are left unset in this request, so only the key and a sort
            // value of 0 are sent.
            dr["ConfigSort"] = 0;
            dr["ConfigKey"] = "SMRoundConfig";
            dtIn.Rows.Add(dr);
            dtIn.AcceptChanges();
            #endregion
            DataView dv = null;
            DataSet ds = null;
            int iRet = 0;
            CYSAREX.Data.Contants.enDataProxyError proxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string strError = "";
            int iCount = 0;
            ZalveZa.Data.WSSynCaller.Execute(109, dtIn, "", ref dv, ref ds, ref iRet, ref proxyError, ref strError, ref iCount);
            // The return code is checked before the result set is read.
            ZalveZa.Helper.WinFunction.ParseDBReturn(iRet, proxyError, strError);
            // Mode 0, the default entry, is used when the reply holds no table or no rows.
            iSMRoundConfig = 0;//默认值
            if (ds.Tables.Count <= 0 || ds.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            // The reply column name carries an @ prefix, unlike the request column. The stored
            // text must parse as an integer from 0 to 6, because SetInitValue assigns it directly
            // to SelectedIndex.
            iSMRoundConfig = Convert.ToInt32(ds.Tables[0].Rows[0]["@ConfigValue"].ToString());
            return;
        }

        /// <summary>
        /// 将开单取整方式配置到数据库中
        /// </summary>
        /// <param name="iSMRoundConfig"></param>
        protected void SaveConfigValue(int iSMRoundConfig)
        {
            #region --构建请求的DataTable--
            DataTable dtIn = new DataTable("IN");
            dtIn.Columns.Add("SessionID", typeof(long));
            dtIn.Columns.Add("LoginName", typeof(string));
            dtIn.Columns.Add("ConfigKey", typeof(string));
            dtIn.Columns.Add("ConfigValue", typeof(string));
            dtIn.Columns.Add("ConfigSort", typeof(short));
            DataRow dr = dtIn.NewRow();
            dr["ConfigSort"] = 0;
            dr["ConfigKey"] = "SMRoundConfig";
            // The integer is stored into the string-typed ConfigValue column and converted on
            // assignment.
            dr["ConfigValue"] = iSMRoundConfig;
            dtIn.Rows.Add(dr);
            dtIn.AcceptChanges();
            #endregion
            DataView dv = null;
            DataSet ds = null;
            int iRet = 0;
            CYSAREX.Data.Contants.enDataProxyError proxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string strError = "";
            int iCount = 0;
            ZalveZa.Data.WSSynCaller.Execute(108, dtIn, "", ref dv, ref ds, ref iRet, ref proxyError, ref strError, ref iCount);
            ZalveZa.Helper.WinFunction.ParseDBReturn(iRet, proxyError, strError);
            return;
        }
        #endregion

        /// <summary>
        /// 触发OnTSTSRoundAmountCheckChanged
        /// </summary>
        protected virtual void OnTSTSRoundAmountCheckChanged()
        {
            // With no subscribers the call does nothing.
            if (TSTSRoundAmountCheckChanged != null)
                TSTSRoundAmountCheckChanged(this, new EventArgs());
        }

        /// <summary>
        /// 获取取整后的折后金额
        /// </summary>
        /// <param name="price">折后金额</param>
        /// <param name="roundPrice">取整后折后金额</param>
        /// <param name="iRpundType">取整类型</param>
        internal void GetRoundAmount(decimal price, out decimal roundPrice, out  int iRpundType)
        {
            // The mode is read from the combo box on every call, and the same index is also
            // returned to the caller. An index of -1 or a price-only mode falls to the default
            // branch and leaves the amount unchanged.
            iRpundType = cbRoundType.SelectedIndex;
            switch (iRpundType)
            {
                case 2://折后金额取整
                case 3://最大折后金额
                    roundPrice = RoundWithFour(price, 0);
                    break;
                case 4://单价和折后金额向上取整
                    roundPrice = Math.Ceiling(price);
                    break;
                case 6://单价和折后金额都向下取整
                    // Rounds toward negative infinity, so negatives move down, e.g. -2.7
                    // becomes -3.
                    roundPrice = Math.Floor(price);
                    break;
                default:
                    roundPrice = price;
                    break;
            }
            // For example, in mode 2 an amount of 12.6 becomes 13 and RoundAmount becomes 0.4. In
            // mode 6 the same amount becomes 12 and RoundAmount becomes -0.6.
            RoundAmount = roundPrice - price;
        }

        /// <summary>
        /// 获取取整后的销售单价
        /// </summary>
        /// <param name="price">销售单价</param>
        /// <param name="roundPrice">取整后销售单价</param>
        /// <param name="iRpundType">取整类型</param>
        internal void GetRoundPrice(decimal price, out decimal roundPrice, out  int iRpundType)
        {
            iRpundType = cbRoundType.SelectedIndex;
            switch (iRpundType)
            {
                case 1://单价取整
                    roundPrice = RoundWithFour(price, 0);
                    break;
                case 3://最大折后金额，取整后较大时才采用
                    {
                        decimal maxPrice = RoundWithFour(price, 0);
                        // The price is raised but never lowered: 7.6 becomes 8, while 7.3 stays
                        // 7.3 because 7 would be smaller.
                        roundPrice = maxPrice > price ? maxPrice : price;
                    }
                    break;
                case 4://单价和折后金额向上取整
                    roundPrice = Math.Ceiling(price);
                    break;
                case 5://单价向下取整
                case 6://单价和折后金额都向下取整
                    // Same rounding as the amount case: 3.9 becomes 3 and -3.9 becomes -4.
                    roundPrice = Math.Floor(price);
                    break;
                default:
                    roundPrice = price;
                    break;
            }
            // For example, in mode 1 a price of 5.5 becomes 6 and RoundPrice becomes 0.5.
            RoundPrice = roundPrice - price;
        }

        /// <summary>
        /// 双向取舍
        /// </summary>
        /// <param name="price"></param>
        /// <param name="iLength">小数点保留位是0位，比如0.5四舍五入</param>
        /// <returns></returns>
        private decimal RoundWithFour(decimal price, int iLength)
        {
            // The sign is removed first and restored at the end, so halves round away from zero.
            // For example, -2.5 becomes 3 and then -3.
            bool isNegtive = false;
            if (price < 0)
            {
                isNegtive = true;
                price = -price;
            }
            int iMultiple = 1;
            // The factor is 10 to the power iLength, which is 1 for the calls in this class that
            // pass 0.
            for (int i = 0; i < iLength; i++)
            {
                iMultiple *= 10;
            }
            // Math.Round on decimal rounds halves to even by default, so 2.5 would give 2. Adding
            // 0.000001 after scaling turns 2.5 into 2.500001, which rounds to 3. With iLength 2,
            // 1.235 scales to 123.5, rounds to 124 and returns 1.24.
            price = Math.Round(price * iMultiple + 0.000001m, 0) / iMultiple;
            return isNegtive ? -price : price;
        }
        /// <summary>
        /// 设置初始值
        /// </summary>
        private void SetInitValue()
        {
            int iSMRoundConfig;
            GetConfigValue(out iSMRoundConfig);//从管理端配置文件中，获取开单取整类型
            // An out-of-range stored value makes this assignment throw, and DealWithBeginRoundType
            // does not catch it.
            cbRoundType.SelectedIndex = iSMRoundConfig;
        }

        #region --组件设计器生成的代码--

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.LinkLabel lblReflesh;
        /// <summary>
        /// The order of the items added in InitializeComponent defines indices 0 to 6. These
        /// indices are used by both switch statements and saved as the setting, so reordering the
        /// list changes what stored values mean.
        /// </summary>
        private System.Windows.Forms.ComboBox cbRoundType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel lkHelper;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The child controls are released
            // through the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblReflesh = new System.Windows.Forms.LinkLabel();
            this.cbRoundType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lkHelper = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblReflesh
            // 
            this.lblReflesh.AutoSize = true;
            this.lblReflesh.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblReflesh.Location = new System.Drawing.Point(182, 6);
            this.lblReflesh.Name = "lblReflesh";
            this.lblReflesh.Size = new System.Drawing.Size(29, 12);
            this.lblReflesh.TabIndex = 2;
            this.lblReflesh.TabStop = true;
            this.lblReflesh.Text = "重算";
            this.lblReflesh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblReflesh_LinkClicked);
            // 
            // cbRoundType
            // 
            this.cbRoundType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRoundType.FormattingEnabled = true;
            this.cbRoundType.Items.AddRange(new object[] {
            "缺省",
            "销售单价取整",
            "折后金额取整",
            "最大折后金额",
            "单价和折后金额向上取整",
            "单价向下取整",
            "单价和折后金额向下取整"});
            this.cbRoundType.Location = new System.Drawing.Point(26, 0);
            this.cbRoundType.Name = "cbRoundType";
            this.cbRoundType.Size = new System.Drawing.Size(154, 20);
            this.cbRoundType.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(-2, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "取整";
            // 
            // lkHelper
            // 
            this.lkHelper.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkHelper.Location = new System.Drawing.Point(210, 5);
            this.lkHelper.Name = "lkHelper";
            this.lkHelper.Size = new System.Drawing.Size(17, 15);
            this.lkHelper.TabIndex = 7;
            this.lkHelper.TabStop = true;
            this.lkHelper.Text = "？";
            this.lkHelper.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkHelper_LinkClicked);
            // 
            // TSRoundAmount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lkHelper);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbRoundType);
            this.Controls.Add(this.lblReflesh);
            this.Name = "TSRoundAmount";
            this.Size = new System.Drawing.Size(223, 25);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
