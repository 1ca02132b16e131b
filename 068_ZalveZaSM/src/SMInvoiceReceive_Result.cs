/*
 * Backs the grid of invoice-receipt rows, where each row is keyed by an invoice number or an
 * other-receipt number and carries an original-currency real receive amount. GetDetails loads the
 * rows by query for receive types 1 and 9. SetAmount pushes an amount from outside into the
 * matching row. CheckAmount validates the grid before saving by comparing each row with a sibling
 * detail result that it reaches through the parent presentation. ReceiveType should be set before
 * CheckAmount, because it decides how an over-receipt warning is handled.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZalveZa.Adapter;
using System.Windows.Forms;
using ZalveZa.Data;
using ZalveZa.Helper;
using System.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Presentation;
namespace ZalveZa.SM
{
    /// <summary>
    /// 销售发票收款单详细
    /// </summary>
    public partial class SMInvoiceReceive_Result : ItemWithAttributePage_PermResult
    {
        /// <summary>
        /// Passes the grid to the base page; grdMain used below refers to it.
        /// </summary>
        public SMInvoiceReceive_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        #region 接口方法
        //设置金额
        public void SetAmount(long lngInvoiceNo, long lngOtherReceiveNo, int ReceiveDetailType, decimal decAmount)
        {
            //关闭金额合计修改
            if (mBUserChangeAmount)
                mBUserChangeAmount = false;

            // mBUserChangeAmount is cleared while the amount is written. It is set to true
            // afterwards in every case, even if it was false on entry.
            foreach (DataGridViewRow row in grdMain.Rows)
            {
                //发票
                if (row.Cells["InvoiceNo"].Value != null && row.Cells["InvoiceNo"].Value != DBNull.Value &&
                    Convert.ToInt64(row.Cells["InvoiceNo"].Value) == lngInvoiceNo)
                {
                    // Within a row the invoice key is tested before the receipt key. Only the
                    // first matching row is updated, because the loop breaks.
                    row.Cells["OriginalRealReceiveAmount"].Value = decAmount;
                    break;
                }

                //收款单
                if (row.Cells["OtherReceiveNo"].Value != null && row.Cells["OtherReceiveNo"].Value != DBNull.Value &&
                    Convert.ToInt64(row.Cells["OtherReceiveNo"].Value) == lngOtherReceiveNo)
                {
                    row.Cells["OriginalRealReceiveAmount"].Value = decAmount;
                    break;
                }
            }
            //绑定金额合计修改
            mBUserChangeAmount = true;
        }

        /// <summary>
        /// 发票data view
        /// </summary>
        /// <param name="strInvoiceNos">发票号</param>
        /// <param name="strOtherReceiveNos">收款单号</param>
        /// <returns>发票data view</returns>
        public DataView GetDetails(string strInvoiceNos, string strOtherReceiveNos, int ReceiveType)
        {
            // The locals receive the query status through ref parameters and must be initialised
            // before DirectQuery is called.
            int iRet;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError;
            string strErrMsg;
            int iRecordCount;
            string strFormatSql;
            // Types 1 and 9 share one query. Any other type returns null without querying, so
            // callers must handle null.
            switch(ReceiveType){
                case 1:
                case 9:
                    iRet = 0;
                    strErrMsg = "";
                    enDataProxyError = 0;
                    iRecordCount = 0;
                    // Both number lists are inserted into the SQL text as given; for example
                    // "12,13" fills the first placeholder.
                    strFormatSql = string.Format(SMInvoiceReceive_ResultSQL.strDetailQueryBySalesReceiveSQL, strInvoiceNos, strOtherReceiveNos);
                    break;
                default:
                    return null;
            }

            DataView dvMain = WSSynCaller.DirectQuery(strFormatSql, "",
               ref iRet, ref enDataProxyError, ref strErrMsg, ref iRecordCount);

            // The status returned by the query is handed to ParseDBReturn before the view is
            // returned.
            WinFunction.ParseDBReturn(iRet, enDataProxyError, strErrMsg);

            return dvMain;
        }

        /// <summary>
        /// Stores the value that CheckAmount switches on. It has no effect on GetDetails, which
        /// takes its type as a parameter.
        /// </summary>
        public int ReceiveType
        {
            get { return mReceiveType; }
            set { mReceiveType = value; }
        }

        //检查金额
        public void CheckAmount(ref string strMsg, ref bool bPass)
        {
            // Starts out passing with an empty message; the later steps can only fail the check or
            // fill the message.
            bPass = true;
            strMsg = string.Empty;

            // The detail result is looked up once from the parent presentation's child at index 1
            // and cached for later calls.
            if (mdetailResult == null)
                mdetailResult = ((PresentationQuery)((PresentationEdit)((PresentationQuery)this.Presentation).ParentPresentation).PresentationChildren[1]).AdapterResult
                    as SMInvoiceReceiveDetailSourceDetail_Result;

            // CheckRealAmount fills strMsg with the source invoice lines whose received plus real
            // amounts exceed the tax-inclusive amount.
            mdetailResult.CheckRealAmount(ref strMsg, mReceiveType);

            if (!string.IsNullOrEmpty(strMsg))
            {
                //根据界面状态做处理
                switch (mReceiveType)
                {
                    // For types 1 and 2 the user may accept the excess. On Yes the message is
                    // cleared and the row comparison still runs.
                    case 1://销售
                    case 2:
                        {
                            DialogResult oResult = WinFunction.ShowConfirmMessage("以下源发票行号的已收金额和实收金额之和大于含税金额：\n" + strMsg + "是否继续保存？");
                            strMsg = string.Empty;
                            if (oResult != DialogResult.Yes)
                            {
                                bPass = false;
                                return;
                            }
                            break;
                        }
                    // For type 9 any excess fails at once, and strMsg keeps the line list for the
                    // caller.
                    case 9://完工入库
                        {
                            bPass = false;
                            return;
                        }
                    // Other types continue and leave strMsg unchanged, so it may be returned even
                    // while bPass is still true.
                    default:
                        break;
                }
            }

            long lngInvoiceNo;
            long lngOtherReceiveNo;
            int iReceiveDetailType = 0;
            decimal decAmount;
            System.Text.StringBuilder oStringBuilder = new StringBuilder();
            foreach (DataGridViewRow row in grdMain.Rows)
            {
                // Rows with neither key, or with no detail type, are skipped.
                if ((row.Cells["InvoiceNo"].Value == null || row.Cells["InvoiceNo"].Value == DBNull.Value) &&
                    (row.Cells["OtherReceiveNo"].Value == null || row.Cells["OtherReceiveNo"].Value == DBNull.Value))
                    continue;

                if (row.Cells["ReceiveDetailType"].Value == null || row.Cells["ReceiveDetailType"].Value == DBNull.Value)
                    continue;

                //发票
                if (row.Cells["InvoiceNo"].Value != DBNull.Value)
                    lngInvoiceNo = Convert.ToInt64(row.Cells["InvoiceNo"].Value);
                else
                    lngInvoiceNo = default(long);

                //收款单
                if (row.Cells["OtherReceiveNo"].Value != DBNull.Value)
                    lngOtherReceiveNo = Convert.ToInt64(row.Cells["OtherReceiveNo"].Value);
                else
                    lngOtherReceiveNo = default(long);

                // A key that is null but not DBNull is converted by Convert to 0.
                iReceiveDetailType = Convert.ToInt32(row.Cells["ReceiveDetailType"].Value);

                System.Nullable<decimal> decGetAmount = mdetailResult.GetAmount(lngInvoiceNo, 
                    lngOtherReceiveNo, iReceiveDetailType);

                //原币实收金额
                if (row.Cells["OriginalRealReceiveAmount"].Value != DBNull.Value)
                    decAmount = Convert.ToDecimal(row.Cells["OriginalRealReceiveAmount"].Value);
                else
                    decAmount = default(decimal);

                // Only rows for which the detail result gives a value are compared. A difference
                // adds the row's InvoiceName followed by a comma.
                if ((decGetAmount.HasValue)
                    && (decAmount != decGetAmount.Value))
                    oStringBuilder.Append(row.Cells["InvoiceName"].Value + ",");
            }

            if (oStringBuilder.Length > 0)
            {
                // Drops the trailing comma: "A,B," becomes "A,B". That list replaces any earlier
                // message and fails the check.
                oStringBuilder.Remove(oStringBuilder.Length - 1, 1);
                bPass = false;
                strMsg = string.Format("{0}", oStringBuilder);
            }
        }

        /// <summary>
        /// 清理选择集合
        /// </summary>
        public void ClearSelection()
        {
            // Clears only the grid's visual selection; the row data stays as it is.
            grdMain.ClearSelection();
        }
        #endregion
    }
}
