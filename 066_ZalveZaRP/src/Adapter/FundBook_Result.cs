/*
 * Before the result grid binds its data, this adds an opening-balance row and carries balances
 * onto marked rows. OnGridSetDataSource reads the year, period and account from FundBook_Criteria
 * and sends them as a one-row input table through WSSynCaller.Execute. It takes the prior-period
 * amounts from the single row that comes back. It then inserts the opening row at the top of the
 * result table, fills the marked rows and hands the changed view to the base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Common;
using ZalveZa.Data;
using ZalveZa.Adapter;
using ZalveZa.Helper;

namespace ZalveZa.RP.Adapter
{
    public class FundBook_Result: AdapterResultGrid
    {
        public FundBook_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            decimal pDecBalanceAmount = 0;
            decimal pDecBaseBalanceAmount = 0;
            decimal pDecOldBalanceAmount = 0;
            decimal pDecOldBaseBalanceAmount = 0;
            Int64 pInt64FiscalYear = 0;
            Int64 pInt64FiscalPeriod = 0;
            DataTable dtResult = dvResult.Table;
            // The as-cast gives null when the criteria adapter is some other type, and the next
            // lines use it at once, so this adapter works only with FundBook_Criteria.
            FundBook_Criteria CConditionSet = Presentation.AdapterCriteria as FundBook_Criteria;
            pInt64FiscalPeriod = Convert.ToInt64(CConditionSet.FiscalPeriod);
            pInt64FiscalYear = Convert.ToInt64(CConditionSet.FiscalYear);
            Int64 pInt64AccountNCodeID = CConditionSet.AccountNCodeID;
            int TotalCount = 0;
            enDataProxyError pError = 0;
            string pMessage = "";
            int pUserOID = 0;
            //表头信息
            DataView pDvInput = null;
            DataSet dsOutput = null;
            int iSPID = 120044;
            DataTable dtInput = new DataTable("IN");
            dtInput.Columns.Add("SessionID", typeof(Int64));
            dtInput.Columns.Add("LoginName", typeof(string));
            dtInput.Columns.Add("FiscalYear", typeof(Int32));
            dtInput.Columns.Add("FiscalPeriod", typeof(Int32));
            dtInput.Columns.Add("AccountNCodeID", typeof(Int64));
            dtInput.Columns.Add("Type", typeof(int));
            // SessionID and LoginName are declared but left unset, so they are sent as DBNull.
            DataRow rowInput = dtInput.NewRow();
            rowInput["FiscalYear"] = pInt64FiscalYear;
            rowInput["FiscalPeriod"] = pInt64FiscalPeriod;
            rowInput["AccountNCodeID"] = pInt64AccountNCodeID;
            rowInput["Type"] = "1";  //资金日报折沪币统计期初余额
            dtInput.Rows.Add(rowInput);
            dtInput.AcceptChanges();
            WSSynCaller.Execute(iSPID, dtInput, "", ref pDvInput, ref dsOutput, ref TotalCount, ref pError, ref pMessage, ref pUserOID);
            WinFunction.ParseDBReturn(TotalCount, pError, pMessage);
            // The opening amounts stay 0 unless exactly one row comes back; the @-prefixed names
            // are columns of that returned row.
            if (pDvInput.Count == 1) 
            {
                pDecOldBalanceAmount = Convert.ToDecimal(pDvInput.Table.Rows[0]["@PrePeriodAmount"]);
                pDecOldBaseBalanceAmount = Convert.ToDecimal(pDvInput.Table.Rows[0]["@BasePrePeriodAmount"]);       
            }
            //初始化期初余额，需要赋值为0
            DataRow rowOnTopBeginBalance = dtResult.NewRow();
            rowOnTopBeginBalance["FiscalYearPeriod"] = "期初余额";
            rowOnTopBeginBalance["BalanceAmount"] = pDecOldBalanceAmount;
            rowOnTopBeginBalance["BaseBalanceAmount"] = pDecOldBaseBalanceAmount;
            // Inserting at index 0 shifts the fetched rows down, so the loop starts at 1 and can
            // always read row i - 1.
            dtResult.Rows.InsertAt(rowOnTopBeginBalance, 0);
            // Only rows with a non-empty _RowType change, and there are none if the column is
            // absent. Take an opening balance of 100, an unmarked row 1 holding 150 and a marked
            // row 2: row 2 gets 150. When the previous row holds DBNull, the last carried value is
            // used again.
            for (int i = 1; i < dtResult.Rows.Count; i++)
            {
                if (dtResult.Columns.Contains("_RowType") && dtResult.Rows[i]["_RowType"].ToString() != "")
                {
                    if (dtResult.Rows[i - 1]["BalanceAmount"] != DBNull.Value)
                    {
                        pDecBalanceAmount = Convert.ToDecimal(dtResult.Rows[i - 1]["BalanceAmount"]);
                    }
                    if (dtResult.Rows[i - 1]["BaseBalanceAmount"] != DBNull.Value)
                    {
                        pDecBaseBalanceAmount = Convert.ToDecimal(dtResult.Rows[i - 1]["BaseBalanceAmount"]);
                    }
                    dtResult.Rows[i]["BalanceAmount"] = pDecBalanceAmount;
                    dtResult.Rows[i]["BaseBalanceAmount"] = pDecBaseBalanceAmount;
                }
            }
            
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }
    }
}
