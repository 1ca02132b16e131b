/*
 * Limits a query page to the rows of one PutMeterialHeaderNo and lets the user either return the
 * grid rows to the caller or save them. OnPerformQuery adds the header filter to the incoming
 * criteria, keeps the adapter result that CustomAction later reads, and passes the new criteria to
 * the base query. On save, the grid rows are wrapped in a one-row table, sent to a
 * stored-procedure call, and the query is run again.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.PT.Adapter;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.PT.Presentation
{
    /// <summary>
    /// Query Class
    /// </summary>
    public partial class PTPutMeterialOtherCost_Query : PresentationQuery
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // The cast gives null if the adapter result is another type, which is why CustomAction
            // checks for null before reading it.
            _dtaResult = this.AdapterResult as PTPutMeterialOtherCost_Result;

            string strCondition_Header = e.FieldsCriteria;
            string strCondition_Grid = e.GridCriteria;

            long headerNo;
            // For example, "15" with field criteria "A=1" gives "A=1 and PutMeterialHeaderNo=15".
            if (_strHeaderNo != "" && long.TryParse(_strHeaderNo, out headerNo))
            {
                if (strCondition_Header != "")
                    strCondition_Header += " and ";
                strCondition_Header += String.Format("PutMeterialHeaderNo={0}", headerNo);
            }
            else
            {
                if (strCondition_Header != "")
                    strCondition_Header += " and ";
                // "0=1" is never true, so an empty or non-numeric header number returns no rows.
                strCondition_Header += "0=1";
            }

            PerformQueryEventArgs qe = new PerformQueryEventArgs(
                strCondition_Header,
                strCondition_Grid,
                e.ToPageIndex,
                e.ToFirstPage,
                e.ToLastPage);

            base.OnPerformQuery(qe);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);

            if (strAction == "btnCloseGet")
            {
                // With no captured result, the caller gets an empty table.
                dtSelectedResult = new DataTable();
                if (_dtaResult != null)
                    dtSelectedResult = ((DataView)_dtaResult.ReadDataSource()).ToTable();
                dtSelectedResult = dtSelectedResult.Copy();

                _strReturnAction = "btnCloseGet";
                base.CloseUIPage();
            }
            else if (strAction == "btnSave")
            {
                DataTable dtGirdResult = new DataTable();
                if (_dtaResult != null)
                    dtGirdResult = ((DataView)_dtaResult.ReadDataSource()).ToTable();

                DataTable dtSave = new DataTable();
                // The whole grid table goes into one object-typed cell, so the save call gets the
                // rows and the header number in a single row.
                dtSave.Columns.Add("dtOtherCost", typeof(object));
                if (_strHeaderNo != "")
                    dtSave.Columns.Add("PutMeterialHeaderNo", typeof(Int64));

                DataRow dr = dtSave.NewRow();

                //將明細傳回AP
                dr["dtOtherCost"] = dtGirdResult;

                if (_strHeaderNo != "")
                {
                    //將單號傳回AP
                    dr["PutMeterialHeaderNo"] = Convert.ToInt64(_strHeaderNo);
                }

                dtSave.Rows.Add(dr);
                dtSave.AcceptChanges();

                DataView dvResult = null;
                DataSet dsResult = null;
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(2007800, dtSave, ref dvResult, ref dsResult);

                // Runs the query again so the grid shows the data after the save.
                PerformQuery();
            }
        }
    }
}
