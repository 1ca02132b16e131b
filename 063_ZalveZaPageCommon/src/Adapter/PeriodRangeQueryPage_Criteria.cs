#region script
/* 描述: 专门用于实现财务系统按期间范围查询(年和月) 
*/
#endregion

using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.UIControl;
using ZalveZa.Adapter;
using ZalveZa.Constants;
using ZalveZa.Data;
using ZalveZa.Helper;

using CYSAREX.DWPUB.Contants;
using ZalveZa.GA;

namespace ZalveZa.PageCommon.Adapter
{
    /// <summary>
    /// 按期间范围查询(年和月) 
    /// </summary>
    public class PeriodRangeQueryPage_Criteria : ItemAttribQueryPage_Criteria
    {
        public PeriodRangeQueryPage_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        // 财年起始
        private ITSEditor editFiscalYear = null;
        // 财年截止
        private ITSEditor editFiscalYearTo = null;
        // 期间起始
        private ITSEditor editFiscalPeriod = null;
        // 期间截止
        private ITSEditor editFiscalPeriodTo = null;


        /// <summary>
        /// 编辑器创建后回调的方法
        /// </summary>
        protected override void OnEditorCreated()
        {
            // Runs after the base has built the editors. The four range editors are looked up by
            // name, and PrepareCriteria reads their Text, so the criteria layout must define
            // FiscalYear, FiscalYearTo, FiscalPeriod and FiscalPeriodTo.
            base.OnEditorCreated();
            editFiscalYear = (ITSEditor)GetEditor("FiscalYear");
            editFiscalYearTo = (ITSEditor)GetEditor("FiscalYearTo");
            editFiscalPeriod = (ITSEditor)GetEditor("FiscalPeriod");
            editFiscalPeriodTo = (ITSEditor)GetEditor("FiscalPeriodTo");
        }

        /// <summary>
        /// 期间范围查询的日期字段
        /// </summary>
        public string DateQueryFieldName { get; set; }

        /// <summary>
        /// 准备查询条件用参数
        /// </summary>
        /// <param name="strFieldsCriteria">字段查询条件</param>
        /// <param name="strGridCriteria">表格查询条件</param>
        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)// virtual
        {
            // DateQueryFieldName is the column written into the range filter below, so it has to
            // be set before the query runs.
            if (string.IsNullOrEmpty(DateQueryFieldName))
            {
                WinFunction.DevErrorPrompt("必须指定期间范围查询的日期字段。");
            }

            // The base fills both criteria strings first. This method only appends to
            // strGridCriteria and leaves strFieldsCriteria as the base set it.
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);

            // Convert.ToInt32 on a string throws FormatException for empty or non-numeric text, so
            // each of the four editors needs an integer value here.
            int FiscalYearFrom = Convert.ToInt32(editFiscalYear.Text);
            int FiscalPeriodFrom = Convert.ToInt32(editFiscalPeriod.Text);
            int FiscalYearTo = Convert.ToInt32(editFiscalYearTo.Text);
            int FiscalPeriodTo = Convert.ToInt32(editFiscalPeriodTo.Text);
            string strDateFrom = "";
            string strLessThanDate = "";

            //从数据库中读取查询条件
            DataTable inParamTable = new DataTable("IN");
            // Only the four fiscal columns are filled in the single row. SessionID, LoginName and
            // the three date columns stay DBNull in the request.
            inParamTable.Columns.Add("SessionID", typeof(long));//SessionID
            inParamTable.Columns.Add("LoginName", typeof(string));
            inParamTable.Columns.Add("FiscalYearFrom", typeof(int));//财年起始数
            inParamTable.Columns.Add("FiscalPeriodFrom", typeof(int));//期间起始数
            inParamTable.Columns.Add("FiscalYearTo", typeof(int));//财年截止数
            inParamTable.Columns.Add("FiscalPeriodTo", typeof(int));//期间截止数
            inParamTable.Columns.Add("DateFrom", typeof(DateTime));//日期起始数
            inParamTable.Columns.Add("DateTo", typeof(DateTime));//日期截止数
            inParamTable.Columns.Add("LessThanDate", typeof(DateTime));

            DataRow insertRow = inParamTable.NewRow();
            insertRow["FiscalYearFrom"] = FiscalYearFrom;
            insertRow["FiscalPeriodFrom"] = FiscalPeriodFrom;
            insertRow["FiscalYearTo"] = FiscalYearTo;
            insertRow["FiscalPeriodTo"] = FiscalPeriodTo;
            inParamTable.Rows.Add(insertRow);
            inParamTable.AcceptChanges();

            int iRes = 0;
            CYSAREX.Data.Contants.enDataProxyError dbError = default(CYSAREX.Data.Contants.enDataProxyError);
            string strDataProxyErrMsg = "";
            int iSessionID = 0;
            DataView dvInfo = null;
            DataSet dsOut = null;

            // Passes the one-row parameter table to WSSynCaller.Execute with code 32110 and
            // receives the status values and the result view through the ref arguments.
            ZalveZa.Data.WSSynCaller.Execute(32110, inParamTable, "", ref dvInfo, ref dsOut, ref iRes, ref dbError, ref strDataProxyErrMsg, ref iSessionID);

            WinFunction.ParseDBReturn(iRes, dbError, strDataProxyErrMsg);
            // Any nonzero result, non-default error code or non-empty message counts as failure.
            // In that case no dates are read, and the grid filter stays as the base built it.
            if (iRes != 0 || dbError != default(CYSAREX.Data.Contants.enDataProxyError) || strDataProxyErrMsg != "")
            {
                WinFunction.ShowErrorMessage(strDataProxyErrMsg);
            }
            else
            {
                if (dvInfo != null && dvInfo.Count > 0)
                {
                    // Only the first returned row is used. Its @DateFrom and @LessThanDate values
                    // are taken as text with trailing whitespace removed, since TrimEnd with an
                    // empty array trims whitespace.
                    strDateFrom = dvInfo[0]["@DateFrom"].ToString().TrimEnd(new Char[0]);
                    dvInfo[0]["@DateTo"].ToString().TrimEnd(new Char[0]);
                    strLessThanDate = dvInfo[0]["@LessThanDate"].ToString().TrimEnd(new Char[0]);
                }
            }

            // Both bounds must be present. The range is half-open, with the start included and the
            // end excluded. Example: field F, base grid criteria "X = 1", and bounds A and B give
            // "X = 1 and ( F >= 'A' and F < 'B' )".
            if (strDateFrom != "" && strLessThanDate != "")
            {
                if (strGridCriteria != "")
                {
                    strGridCriteria = strGridCriteria + " and ";
                }
                strGridCriteria = strGridCriteria + string.Format("( {0} >= '{1}' and {0} < '{2}' )", DateQueryFieldName, strDateFrom, strLessThanDate);
            }
            return;
        }

    }
}
