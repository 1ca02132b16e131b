/*
 * Handles the MultiSubmit action of a settlement-code list form. It joins the codes of rows whose
 * SettlementSeleted value is "1" into one comma-separated string and stores it under the
 * POSManagerSettlement config key. The string travels in a one-row "IN" table passed to
 * WSSynCaller.Execute with request number 108, and the returned status goes to
 * WinFunction.ParseDBReturn. When no row is selected nothing is sent, but the form still closes
 * through CloseAfterInput. Exceptions from any step go to WinFunction.DealWithError.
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
    public partial class SBConfigPOSManagerSettlement_Query : PresentationQuery
    {
        public override void PerformAction(string strAction)
        {
            // The base action runs first for every action, so MultiSubmit only adds its steps
            // after the base handling.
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
                        // Only a flag that reads exactly "1" counts, and trailing spaces on each
                        // code are trimmed, so selected codes "12 " and "7" build "12,7,".
                        if (dv[index]["SettlementSeleted"].ToString() == "1")
                        {
                            Sbuinion.Append(dv[index]["SettlementNCodeID"].ToString().TrimEnd());
                            Sbuinion.Append(",");
                        }
                    }
                    if (Sbuinion.ToString() != "")
                    {
                        // Drops the trailing comma the loop leaves, turning "12,7," into "12,7".
                        Sbuinion.Remove(Sbuinion.Length - 1, 1);

                        DataTable dt = new System.Data.DataTable("IN");
                        dt.Columns.Add("SessionID", typeof(System.Int64));
                        dt.Columns.Add("LoginName", typeof(System.String));
                        dt.Columns.Add("LockerID", typeof(System.Int64));
                        dt.Columns.Add("ConfigKey", typeof(System.String));
                        dt.Columns.Add("ConfigValue", typeof(System.String));
                        dt.Columns.Add("ConfigSort", typeof(System.Int32));

                        DataRow dr = null;

                        // Only ConfigKey, ConfigValue and ConfigSort are filled, so SessionID,
                        // LoginName and LockerID stay DBNull in the row that is sent.
                        dr = dt.NewRow();
                        dr["ConfigKey"] = "POSManagerSettlement";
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

                        WSSynCaller.Execute(108, dt, "", ref result, ref ds, ref intReturn, ref enError, ref strMessage, ref intAfNum);

                        WinFunction.ParseDBReturn(intReturn, enError, strMessage);
                    }
                    // This is reached whether or not a save was sent, so an empty selection simply
                    // closes the form, while an exception thrown earlier skips the close.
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
