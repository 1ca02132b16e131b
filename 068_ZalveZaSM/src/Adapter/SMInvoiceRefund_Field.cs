/*
 * Edit panel for a sales refund header. It finds the customer and receive amount editors once they
 * exist and exposes their values as numbers, giving zero when a value is empty. On a field status
 * change it reads the amount passed in the page parameters and, in "_Add" status, fills the
 * receive amount with it. When values are read into the data row, it makes sure three columns
 * exist and writes ReceiveType 9 and the negated receive amount into two of them.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Helper;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 销售退款列表框
    /// </summary>
    public class SMInvoiceRefund_Field : AdapterFieldPanel
    {
        public SMInvoiceRefund_Field(global::System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }
        /// <summary>
        /// 客户编码编辑器
        /// </summary>
        private ITSEditor txtCustomerNCodeID;

        /// <summary>
        /// 收款金额编辑器
        /// </summary>
        private ITSEditor txtOriginalReceiveAmount;

        /// <summary>
        /// 来自收款的应退金额
        /// </summary>
        private decimal refundAmount;

        /// <summary>
        /// 编辑器初始化的时候
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            // Both getters below return zero if an editor was not found, but the
            // OriginalReceiveAmount setter needs its editor to be present.
            this.txtCustomerNCodeID = (ITSEditor)this.GetEditor("CustomerNCodeID");
            this.txtOriginalReceiveAmount = (ITSEditor)this.GetEditor("OriginalReceiveAmount");
        }

        /// <summary>
        /// 客户编码
        /// </summary>
        internal long CustomerNCodeID
        {
            get
            {
                // DBNull, an empty string or text that is only trailing white space all count as
                // no customer and give 0. TrimEnd with an empty array trims white space.
                if (this.txtCustomerNCodeID != null && this.txtCustomerNCodeID.Value4DB != DBNull.Value && this.txtCustomerNCodeID.Value4DB.ToString().TrimEnd(new char[0]) != "")
                {
                    return Convert.ToInt64(this.txtCustomerNCodeID.Value4DB);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 收款金额
        /// </summary>
        internal decimal OriginalReceiveAmount
        {
            get
            {
                if (this.txtOriginalReceiveAmount != null && this.txtOriginalReceiveAmount.Value4DB != DBNull.Value && this.txtOriginalReceiveAmount.Value4DB.ToString().TrimEnd(new char[0]) != "")
                {
                    return Convert.ToDecimal(this.txtOriginalReceiveAmount.Value4DB);
                }
                else
                {
                    return decimal.Zero;
                }
            }
            set
            {
                this.txtOriginalReceiveAmount.Value4DB = value;
            }
        }

        /// <summary>
        /// 字段改变时的操作
        /// </summary>
        /// <param name="e">改变状态</param>
        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
        {
            base.OnChangeFieldsStatus(e);
            this.ReadRefundAmount();
            // Only add mode copies the amount. If the page was not opened from a receipt,
            // refundAmount keeps its earlier value, or zero if it was never set.
            if (e.PageStatus == "_Add")
            {
                this.OriginalReceiveAmount = this.refundAmount;
            }
        }

        /// <summary>
        /// 从页面参数读取应退金额
        /// </summary>
        private void ReadRefundAmount()
        {
            if (this.PageParms.ContainsKey("IsFromReceive"))
            {
                // The flag goes through Convert.ToByte, so it has to be numeric, for example 1 for
                // true or 0 for false. Only a nonzero value reads OriginalShouldRefundAmount.
                if (Convert.ToBoolean(Convert.ToByte(this.PageParms["IsFromReceive"])))
                {
                    //读取并赋值
                    this.refundAmount = Convert.ToDecimal(this.PageParms["OriginalShouldRefundAmount"]);
                }
            }
        }

        /// <summary>
        /// 读取字段值
        /// </summary>
        /// <param name="e">读取事件参数</param>
        protected override void OnReadFieldsValue(ReadFieldsValueEventArgs e)
        {
            base.OnReadFieldsValue(e);

            System.Data.DataRow drR = e.DataRecord as System.Data.DataRow;
            // The missing columns are added first so that writing to them by name does not fail on
            // a table without them.
            if (!drR.Table.Columns.Contains("ReceiveType"))
            {
                drR.Table.Columns.Add("ReceiveType", typeof(int));
            }
            drR["ReceiveType"] = 9;
            if (!drR.Table.Columns.Contains("OriginalDiscountAmount"))
            {
                drR.Table.Columns.Add("OriginalDiscountAmount", typeof(decimal));
            }
            // Both amount columns get the negated editor value, so a receive amount of 100 is
            // stored as -100 in OriginalDiscountAmount and in OriginalReceiveAmount.
            drR["OriginalDiscountAmount"] = -this.OriginalReceiveAmount;
            if (!drR.Table.Columns.Contains("OriginalReceiveAmount"))
            {
                drR.Table.Columns.Add("OriginalReceiveAmount", typeof(decimal));
            }
            drR["OriginalReceiveAmount"] = -this.OriginalReceiveAmount;
        }
    }
}
