/*
 * Adds grid columns for a sales report whose result set has per-sales-type columns named
 * prefix_code, and fills in their totals. ConfigureGridColumns loads code names from a server view
 * and copies the InvoiceAmount column configuration for each underscore column that has no
 * configuration yet. It captions each new column with the matching code name under a header taken
 * from its prefix, then regroups and renumbers the header rows. After the base binding,
 * OnGridSetDataSource sets each underscore column in the summary row to the sum of the ordinary
 * rows. Both methods work on the shared ResultConfigTable and the result DataView.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using PE = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.AM.Adapter
{
    /// <summary>
    /// 区间销售类型统计结果(通用)
    /// </summary>
    public class CustomerSalesType4Month_Result : AdapterResultGrid
    {
        public CustomerSalesType4Month_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
        }

        internal void ConfigureGridColumns(DataView dv)
        {
            DataTable dt = base.ResultConfigTable;
            //销售类型
            Dictionary<string, string> NCodeList = new Dictionary<string, string>();
            DataRowCollection rows;
            // Loads item id and name pairs for code class 1007 from view 30300; when ids repeat,
            // the first name is kept.
            rows = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30300, "NCodeItemID, NCodeName", "NCodeClassID = 1007 ").ToTable().Rows;
            foreach (DataRow row in rows)
            {
                //获得销售类型编号与销售名称
                string ncodeid = row["NCodeItemID"].ToString();
                string ncodename = row["NCodeName"].ToString();
                if (!NCodeList.ContainsKey(ncodeid))
                    NCodeList.Add(ncodeid, ncodename);
            }

            //新增列以金额列的配置为模板
            DataRow[] templateRows = dt.Select(string.Format("FieldName = '{0}'", "InvoiceAmount"));
            int wid = 80;

            //获取最后一列的ShowSeq
            object o = dt.Compute("max(ShowSeq)", "Visible=1");
            int fildshowseq;
            // Numbering resumes from the largest ShowSeq among visible rows, or from 0 when no row
            // is visible.
            if (o != System.DBNull.Value)
                fildshowseq = Convert.ToInt32(o);
            else
                fildshowseq = 0;

            //为结果中含有下划线的列（如：Qty_P1）增加配置行
            foreach (DataColumn column in dv.Table.Columns)
            {
                string fldname = column.ColumnName;
                // Columns that are already configured, or that have no underscore, keep their
                // existing settings.
                if (dt.Select("FieldName = '" + fldname + "'").Length != 0)
                    continue;
                if (!fldname.Contains("_"))
                    continue;

                // For example, Qty_P1 gives header Qty and looks up code P1; with more underscores
                // only the first two parts are used, and an unknown code gets the fallback
                // caption.
                string[] arr = fldname.Split(new char[] { '_' });
                string topfldname = arr[0];
                string fldcapname = arr[1];

                string fldcaption = "无销售类型";
                if (NCodeList.ContainsKey(fldcapname))
                    fldcaption = NCodeList[fldcapname];

                DataRow newrow = dt.NewRow();
                // All other settings are copied from the first InvoiceAmount row, so that
                // configuration row must exist or this index throws.
                newrow.ItemArray = templateRows[0].ItemArray;
                newrow["FieldName"] = fldname;
                newrow["RealFieldName"] = fldname;
                newrow["Visible"] = 1;
                //设置列宽
                newrow["Width"] = wid;
                newrow["UpperHeaderText"] = topfldname;
                newrow["FieldCaption"] = fldcaption;
                dt.Rows.Add(newrow);
            }

            //新行(按标题排序时，同一组放到一起)
            DataRow[] rs = dt.Select("UpperHeaderText <> ''", "UpperHeaderText");
            for (int i = 0; i < rs.Length; i++)
            {
                DataRow newrow = rs[i];

                //结果中不存在的列不显示
                string fldname = newrow["FieldName"].ToString();
                // Configured header columns that are missing from this result are hidden rather
                // than removed.
                if (!dv.Table.Columns.Contains(fldname))
                    newrow["Visible"] = 0;

                //计算显示顺序
                newrow["ShowSeq"] = fildshowseq;
                fildshowseq++;
            }
            // Commits the added and edited configuration rows so the table is left with no pending
            // changes.
            dt.AcceptChanges();
        }

        /// <summary>
        /// 设置表格数据(通用)
        /// </summary>
        /// <param name="dvResult"></param>
        /// <param name="iToPageIndex"></param>
        /// <param name="iPageTotalCount"></param>
        /// <param name="lstAggregateAddColumns"></param>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, System.Collections.Generic.List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            DataTable dtResult = dvResult.Table;
            #region 为区间的每列计算合计行
            // Totals are recalculated only when the result has a _RowType column and a row marked
            // 9999; only the first such row receives them.
            if (!dtResult.Columns.Contains("_RowType"))
            {
                return;
            }
            DataRow[] drs = dtResult.Select("_RowType=9999");

            if (drs.Length == 0)
            {
                return;
            }

            DataRow drSummary = drs[0];
            for (int i = 0; i < dtResult.Columns.Count; i++)
            {
                string sColumnName = dtResult.Columns[i].ColumnName.Trim();
                //小计
                if (sColumnName.Contains("_") && sColumnName != "_RowType")
                {
                    decimal dSum = 0;
                    //计算数值，遍历每一行
                    for (int k = 0; k < dvResult.Count; k++)
                    {
                        // Only rows with a blank _RowType are summed, and DBNull converts to an
                        // empty string so those rows count too. Subtotal and summary rows are
                        // skipped, and the loop runs over the view, so only rows visible through
                        // its filter are added.
                        if (dvResult[k]["_RowType"].ToString().Trim() == "")
                        {
                            // DBNull cells count as 0, so values 5, null and 7 give 12; a
                            // non-numeric value throws, since this method has no catch.
                            dSum += dvResult[k][sColumnName] == System.DBNull.Value ? 0 : System.Convert.ToDecimal(dvResult[k][sColumnName]);

                        }
                    }
                    drSummary[sColumnName] = dSum;
                }
            }
            #endregion
        }
    }
}
