/*
 * Handles MultiSubmit for a settlement-code list. Codes of rows flagged "1" are joined with commas
 * and stored under the POSUpdatableSettlement config key through WSSynCaller.Execute with request
 * 108. The result is then checked by WinFunction.ParseDBReturn, and the form closes through
 * CloseAfterInput. The request is sent even when no row is selected, so the stored value then
 * becomes an empty string. Exceptions are routed to WinFunction.DealWithError, and any exception
 * thrown before the close skips it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using ZalveZa.Presentation;
using CYSAREX.Data.Contants;
using ZalveZa.Common;
using CYSAREX.TSException;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Cache;
using CYSAREX.TSRunTimeException;
using ZalveZa.SBBase.Adapter;

namespace ZalveZa.SBBase.Presentation
{
    public partial class SBConfigPOSUpdatableSettlement_Query : PresentationQuery
    {
        public override void PerformAction(string strAction)
        {
            base.PerformAction(strAction);

            try
            {
                #region "保存关闭"
                if ("MultiSubmit" == strAction)
                {
                    DataView dv = (DataView)this.AdapterResult.ReadDataSource();
                    StringBuilder Sbuinion = new StringBuilder();
                    for (int index = 0; index < dv.Count; index++)
                    {
                        // A row counts only when its flag's text is exactly "1". Codes are trimmed
                        // at the end, so "12 " and "7" give "12,7,".
                        if (dv[index]["SettlementSeleted"].ToString() == "1")
                        {
                            Sbuinion.Append(dv[index]["SettlementNCodeID"].ToString().TrimEnd());
                            Sbuinion.Append(",");
                        }
                    }
                    if (Sbuinion.ToString() != "")
                    {
                        // The trailing comma is removed only when something was appended. An empty
                        // builder stays empty and is still saved below.
                        Sbuinion.Remove(Sbuinion.Length - 1, 1);
                    }

                    // One-row parameter table with the same column layout as the request expects;
                    // only the config columns are filled, the session and locker columns stay
                    // DBNull.
                    DataTable dt = new System.Data.DataTable("IN");
                    dt.Columns.Add("SessionID", typeof(System.Int64));
                    dt.Columns.Add("LoginName", typeof(System.String));
                    dt.Columns.Add("LockerID", typeof(System.Int64));
                    dt.Columns.Add("ConfigKey", typeof(System.String));
                    dt.Columns.Add("ConfigValue", typeof(System.String));
                    dt.Columns.Add("ConfigSort", typeof(System.Int32));

                    DataRow dr = null;

                    dr = dt.NewRow();
                    dr["ConfigKey"] = "POSUpdatableSettlement";
                    dr["ConfigValue"] = Sbuinion.ToString();
                    dr["ConfigSort"] = 0;
                    dt.Rows.Add(dr);
                    dt.AcceptChanges();

                    int intReturn = 0;
                    enDataProxyError enError = enDataProxyError.None;
                    string strMessage = string.Empty;

                    DataView result = null;
                    DataSet ds = null;
                    int intAfNum = 0;
                    // Sent unconditionally, even with an empty ConfigValue, which replaces the
                    // stored list with nothing.
                    WSSynCaller.Execute(108, dt, "", ref result, ref ds, ref intReturn, ref enError, ref strMessage, ref intAfNum);

                    WinFunction.ParseDBReturn(intReturn, enError, strMessage);

                    // Closes only after ParseDBReturn has returned without an exception.
                    this.PerformAction("CloseAfterInput");
                }
                #endregion

            }
            catch (Exception e)
            {
                //本方法用于错误处理，在抛出一次Exception之后建议用return返回，而不用break跳出。
                WinFunction.DealWithError(e);
            }
        }
    }
}
