/*
 * Two stateless helpers for serial-number (SN) handling on invoice details. One sends the invoice
 * detail ID to a stored procedure and returns its yes/no answer on whether SN codes should be
 * generated. The other runs a direct SQL query for SN codes on the same invoice detail that are
 * linked to out-stock details other than the given one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ZalveZa.SM.SNForm
{
    public static class SNManagerHelper
    {
        /// <summary>
        /// 验证是否需要生成SN码
        /// </summary>
        /// <param name="InvoiceDetailID"></param>
        /// <returns></returns>
        public static bool VerifyIfCreateSNCode(long InvoiceDetailID)
        {
            // The procedure gets its parameters as a one-row table whose column names match them;
            // IsCreateSN is declared but left unset in the row.
            DataTable dtp = new DataTable();
            dtp.Columns.Add("InvoiceDetailID", typeof(long));
            dtp.Columns.Add("IsCreateSN", typeof(bool));

            DataRow drp = dtp.NewRow();
            drp["InvoiceDetailID"] = InvoiceDetailID;
            dtp.Rows.Add(drp);
            dtp.AcceptChanges();

            DataView dvp = null;
            DataSet dsp = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1013302, dtp, ref dvp, ref dsp);
            // The answer is read from column "@IsCreateSN" of the first returned row; if no table
            // or row comes back, the method returns false.
            if (dsp.Tables.Count > 0 && dsp.Tables[0].Rows.Count > 0)
            {
                return Convert.ToBoolean(dsp.Tables[0].Rows[0]["@IsCreateSN"]);
            }

            return false;
        }


        //[方法说明]：
        //1，由于领料可选择指定其他领料单的明细，所以需要根据发票明细进行限定拉取另外领料的SN列表
        /// <summary>
        /// 获取其他领料的SN列表
        /// </summary>
        /// <param name="lInvoiceDetailID"></param>
        /// <param name="lOutStockDetailID"></param>
        /// <returns></returns>
        public static List<string> GetOtherOutStockDetailSN(long lInvoiceDetailID, long lOutStockDetailID)
        {
            // The inner join yields one row per link, so a code tied to several other out-stock
            // details appears once for each link.
            string strSql = string.Format(@"
select SNCode
from dbo.IMSN sn
inner join dbo.SMInvoiceOutStockDetailSN dsn on
    dsn.SNID = sn.SNID
where sn.InvoiceDetailID = {0} and dsn.OutStockDetailID <> {1}
", lInvoiceDetailID, lOutStockDetailID);

            int intError = 0;
            CYSAREX.Data.Contants.enDataProxyError dataProxy = CYSAREX.Data.Contants.enDataProxyError.None;
            string strDataType = "";
            int intEffectedRow = 0;
            DataView dv = ZalveZa.Data.WSSynCaller.DirectCall(strSql, string.Empty, ref intError, ref dataProxy, ref strDataType, ref intEffectedRow);
            ZalveZa.Helper.WinFunction.ParseDBReturn(intError, dataProxy, strDataType);

            List<string> lstSNCode = new List<string>();

            if (dv != null && dv.Count > 0)
            {
                foreach(DataRow dr in dv.Table.Rows)
                {
                    // Codes are trimmed, but duplicates and empty strings are kept.
                    string strSNCode = dr["SNCode"].ToString().Trim();

                    lstSNCode.Add(strSNCode);
                }
            }

            return lstSNCode;
        }
    }
}
