/*
 * Three query pages built on the shared presentation base classes. The item-location page
 * overrides two hooks. Its delete action sends the grid's selected rows as a table to a
 * stored-procedure call and then re-runs the query. Its report hook cuts the report's first table
 * down to the selected ItemLocationID values and attaches image bytes from the barcode helper to
 * each kept row. The other two pages share one query override that joins a CustomerCriteria page
 * parameter onto the grid criteria before handing off to the base query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using System.Data;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.IAdapter;
using ZalveZa.BarcodeLib;

namespace ZalveZa.BD.Presentation
{
    /// <summary>
    /// 库位查询。
    /// </summary>
    public class BDItemLocation_Query : PresentationQueryPerm
    {
        public BDItemLocation_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// 批量删除方法
        /// </summary>
        /// <param name="strAction"></param>
        protected override void CustomAction(string strAction)
        {
            // The base action runs for every action first; only btnDelete goes on to the delete
            // logic below.
            base.CustomAction(strAction);
            if (strAction != "btnDelete")
            {
                return;
            }
            List<DataRow> query_result_rows;
            query_result_rows = this.AdapterResult.ReadSelectedLine();
            if (query_result_rows.Count == 0)
            {
                WinFunction.ShowNormalMessage("请选择需要删除的数据行！");
                return;
            }
            DataTable query_owner_table = query_result_rows[0].Table;

            // Clone copies only the schema, so the delete table has the grid's columns; ImportRow
            // then copies each selected row into it without moving it out of the grid's table.
            DataTable dtDelete = query_owner_table.Clone();
            //把行加入
            foreach (DataRow drItem in query_result_rows )
            {
                dtDelete.ImportRow(drItem);
            }



            DataSet dataSet = null;
            DataView dataView = null;
            // The selected rows go to stored-procedure call 1021602 as a table; the returned view
            // and set are not read, and the query is re-run so the grid reflects the rows after
            // the call.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1021602, dtDelete, ref dataView, ref dataSet);
            this.PerformQuery();
        }
        /// <summary>
        /// 打印库位二维码
        /// </summary>
        /// <param name="args"></param>
        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            base.OnRequestReportArgsReady(args);
            List<DataRow> query_result_rows;
            //获取打印的ID,
            query_result_rows = this.AdapterResult.ReadSelectedLine();
            if (query_result_rows.Count == 0)
            {
                WinFunction.ShowNormalMessage("请选择需要打印的数据行！");
                return;
            }
            // Rows with a null ItemLocationID are skipped here, so no report row can be matched
            // through them.
            List<long> lstPrintId = new List<long>();
            long dtID;
            foreach (DataRow drItem in query_result_rows)
            {
                if (drItem["ItemLocationID"] == System.DBNull.Value)
                {
                    continue;
                }
                dtID = Convert.ToInt64(drItem["ItemLocationID"]);
                lstPrintId.Add(dtID);
            }
            DataTable dt =  args.DataSource.Tables[0];
            // The column is added only when missing, so printing again over the same table does
            // not fail on a duplicate column.
            if (!dt.Columns.Contains("LocationSNCodeByte"))//添加列
            {
                dt.Columns.Add("LocationSNCodeByte",typeof(byte[]));
            }
            int iMount = dt.Rows.Count;
            int i = 0;
            DataRow drRow;
            long lItemLocationID;
            string sDrValue;
            byte[] byTmp=null;
            // The index is advanced by hand because rows are removed in place: after RemoveAt(i)
            // the next row moves into slot i, so i stays and iMount shrinks. Example: IDs 5, 6, 7
            // with only 7 selected, 5 is removed (i=0, iMount=2), 6 is removed (i=0, iMount=1), 7
            // is kept, i becomes 1 and the loop ends.
            while (i < iMount)
            {
                drRow = dt.Rows[i];
                // Rows with no ItemLocationID are kept in the report and get no image bytes.
                if (drRow["ItemLocationID"] == System.DBNull.Value)
                {
                    i++;
                    continue;
                }
                lItemLocationID = Convert.ToInt64(drRow["ItemLocationID"]);
                if (!lstPrintId.Contains(lItemLocationID))//判断行列是否为需要打印的行
                {
                    dt.Rows.RemoveAt(i);//删除行
                    iMount--;//因为删除行后，移动了
                    continue;
                }
                // TrimEnd with an empty array trims trailing whitespace; a blank code leaves
                // LocationSNCodeByte unset for that row.
                sDrValue = drRow["LocationSNCode"].ToString().TrimEnd(new char[] { });
                if (sDrValue != "")
                {
                    byTmp = ZalveZa.BarcodeLib.Helper.GetBarImageBaseByte(sDrValue);//获得二维码图片的字节
                    drRow["LocationSNCodeByte"] = byTmp;
                }
                i++;
            }
        }
    }

    /// <summary>
    /// 物料套系样品退货类。
    /// </summary>
    public class BDMeterialSeriesReturn_Query : PresentationQuery
    {
        public BDMeterialSeriesReturn_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// 查询方法。
        /// </summary>
        /// <param name="e">传入查询参数。</param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fields_where = e.FieldsCriteria;
            string grid_criteria = e.GridCriteria;
            // The page parameter is appended with " and " only when grid criteria already has
            // text: grid "A=1" with CustomerCriteria "B=2" gives "A=1 and B=2", and an empty grid
            // criterion gives just "B=2". Field criteria and paging flags pass through unchanged.
            if (PageParms.ContainsKey("CustomerCriteria") && PageParms["CustomerCriteria"] != "")
            {
                if (grid_criteria != "")
                {
                    grid_criteria = grid_criteria + " and ";
                }
                grid_criteria = grid_criteria + PageParms["CustomerCriteria"];
            }
            base.OnPerformQuery(new PerformQueryEventArgs(fields_where, grid_criteria, e.ToPageIndex, e.ToFirstPage, e.ToLastPage));
        }
    }

    /// <summary>
    /// 物料制造单流水查询。
    /// </summary>
    public class BDMMItenBaseAllReturn_Query : PresentationQuery
    {
        public BDMMItenBaseAllReturn_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// 查询方法。
        /// </summary>
        /// <param name="e">传入查询参数。</param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fields_where = e.FieldsCriteria;

            string grid_criteria = e.GridCriteria;
            // Same merge as the sample-return page: a non-empty CustomerCriteria is joined to the
            // grid criteria with " and ", or used alone if the grid criteria is empty.
            if (PageParms.ContainsKey("CustomerCriteria") && PageParms["CustomerCriteria"] != "")
            {
                if (grid_criteria != "")
                {
                    grid_criteria = grid_criteria + " and ";
                }
                grid_criteria = grid_criteria + PageParms["CustomerCriteria"];
            }
            base.OnPerformQuery(new PerformQueryEventArgs(fields_where, grid_criteria, e.ToPageIndex, e.ToFirstPage, e.ToLastPage));
        }
    }
}
