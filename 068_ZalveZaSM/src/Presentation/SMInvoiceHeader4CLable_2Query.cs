/*
 * Label query page over serial-number rows: OnPerformQuery limits the result to the SN codes in
 * strSNCodeCollection, and CustomAction handles the delete button by passing checked rows to a
 * stored procedure. The checked rows come from the adapter result, which is cached in labelResult
 * the first time an action runs. Each selected row is sent on its own, so the procedure runs once
 * per row.
 */
namespace ZalveZa.SM.Presentation
{
    #region 引用

    using System;
    using System.Collections.Generic;
    using System.Data;
    using ZalveZa.BaseType;
    using ZalveZa.Helper;
    using ZalveZa.Plugin;
    using ZalveZa.PageCommon;
    using ZalveZa.Presentation;
    using ZalveZa.SM.Adapter;
    using NPOI.SS.UserModel;
    using NPOI.HSSF.UserModel;
    using NPOI.XSSF.UserModel;

    #endregion 引用

    /// <summary>
    /// SM_InvoiceHeader
    /// </summary>
    public partial class SMInvoiceHeader4CLable_2Query : PresentationQuery
    {
        public SMInvoiceHeader4CLable_2Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        private SMInvoiceHeader4CLable_2Resul labelResult;

        /// <summary>
        /// 执行基础表载入事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // strSNCodeCollection is inserted into the IN list exactly as written, so its text
            // must already form a valid SQL value list; for example, 'A1','A2' gives SNCode in
            // ('A1','A2').
            string inClause = "";
            if (strSNCodeCollection != "")
            {
                inClause = "  SNCode in (" + strSNCodeCollection + ")";
            }
            if (inClause == "")
            {
                // With no codes, the criterion 1<>1 is false for every row, so the query returns
                // nothing instead of every row.
                inClause = "1<>1";
            }
            e.FieldsCriteria = inClause;
            e.GridCriteria = "";
            base.OnPerformQuery(e);
        }

        #region 自定义操作

        /// <summary>
        /// 自定义操作
        /// </summary>
        /// <param name="strAction"></param>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);

            if (this.labelResult == null)
            {
                this.labelResult = this.AdapterResult as SMInvoiceHeader4CLable_2Resul;
            }

            List<DataRow> checkedRows = this.labelResult.ReadSelectedLine();

            List<DataRow> selRows = this.labelResult.ReadSelectedCheckBox();

            // The empty-selection check comes before the action check, so any action, not only
            // btnDelete, shows this error when no checkbox is ticked.
            if (selRows.Count <= 0)
            {
                WinFunction.ShowErrorMessage("请选择有效的数据行！");
                return;
            }

            // Every action other than btnDelete ends here, after the base handling and the
            // selection check.
            if (strAction != "btnDelete")
            {
                return;
            }

            DataTable detailSNCodeTable = new DataTable();

            if (!detailSNCodeTable.Columns.Contains("SNID"))
                detailSNCodeTable.Columns.Add("SNID", typeof(long));
            if (!detailSNCodeTable.Columns.Contains("SNCode"))
                detailSNCodeTable.Columns.Add("SNCode", typeof(string));

            DataView resultView = null;
            DataSet resultSet = null;
            string strSID = null;
            DataRow checkedRow;
            string strSNCode = null;
            foreach (var cr in selRows)
            {
                // The table is cleared on each pass, so every ExecuteSP call receives exactly one
                // row: the row for the current selection.
                detailSNCodeTable.Rows.Clear();
                checkedRow = detailSNCodeTable.NewRow();
                strSID = "";
                strSNCode = "";
                // A null or blank SNID or SNCode is replaced by a single space; otherwise the
                // value is used with its trailing whitespace trimmed.
                if (cr["SNID"] != DBNull.Value && (cr["SNID"].ToString()).TrimEnd() != "")
                {
                    strSID = (cr["SNID"].ToString()).TrimEnd();
                }
                else
                {
                    strSID = " ";
                }
                if (cr["SNCode"] != DBNull.Value && (cr["SNCode"].ToString()).TrimEnd() != "")
                {
                    strSNCode = (cr["SNCode"].ToString()).TrimEnd();
                }
                else
                {
                    strSNCode = " ";
                }
                checkedRow["SNID"] = Convert.ToInt32(strSID);
                checkedRow["SNCode"] = Convert.ToString(strSNCode);
                detailSNCodeTable.Rows.Add(checkedRow);

                // AcceptChanges marks the new row as Unchanged before the table is handed to
                // ExecuteSP.
                detailSNCodeTable.AcceptChanges();
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1107502, detailSNCodeTable, ref resultView, ref resultSet);
            }
        }
        #endregion 自定义操作
    }
}
