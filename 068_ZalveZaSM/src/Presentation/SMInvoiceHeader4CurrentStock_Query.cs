/*
 * Narrows an invoice-detail query to details that have serial numbers currently in stock, then
 * adds per-category counts of those serial numbers to each result row. OnPerformQuery loads the
 * in-stock serial view into _inStockSNView and turns its distinct InvoiceDetailID values into an
 * "in (...)" filter. OnHandleQueryResult reuses that same view, so it depends on OnPerformQuery
 * having run first for the current query. Counts are tallied in ZJDBal objects keyed by
 * InvoiceDetailID, and each id's serial rows are also copied into DictSNSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using System.Data;

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeader4CurrentStock_Query : PresentationQueryPerm
    {
        public SMInvoiceHeader4CurrentStock_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        //库存中的SN
        private DataView _inStockSNView;

        /// <summary>
        /// Builds the final field filter from the incoming criteria, the in-stock detail IDs and
        /// CriteriaFilter, then hands it to the base query with the paging arguments unchanged.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            //disk-05-0-Query设置过滤条件

            string extableFilter = (string)e.FieldsCriteria;
            string gridCriteria = (string)e.GridCriteria;
            int toPageIndex = e.ToPageIndex;
            bool isToFirstPage = e.ToFirstPage;
            bool isToLastPage = e.ToLastPage;

            //disk-05-0-Q设置要查询的表，视图1013300中字段SNStatus=3表示库存中的SN
            _inStockSNView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, "InvoiceDetailID,SNName,ItemLocationNCodeName,InStockTime", "SNStatus=3 and SNOuStockStatus<2");
            // idlist only removes duplicates while filter2 collects the IDs comma-separated, e.g.
            // rows with IDs 5, 7, 5 give "5,7"; List.Contains is a linear scan, so cost grows with
            // the square of the distinct ID count.
            List<long> idlist = new List<long>();
            string filter2 = "";
            foreach (DataRowView dv in _inStockSNView)
            {
                long id = Convert.ToInt64(dv["InvoiceDetailID"]);
                if (!idlist.Contains(id))
                {
                    idlist.Add(id);
                    filter2 = filter2 + (filter2 == "" ? "" : ",");
                    filter2 = filter2 + id.ToString();
                }
            }
            // With no in-stock serials, "0=1" replaces any incoming criteria so the query returns
            // no rows rather than an unfiltered result; an empty "in ()" list would not be valid
            // SQL.
            if(filter2=="")
                extableFilter = "0=1";
            else
                extableFilter = extableFilter + (extableFilter == "" ? "" : " and ") + "InvoiceDetailID in (" + filter2 + ")";
            // extableFilter is never empty at this point, so the leading " and " always joins two
            // conditions.
            if (CriteriaFilter != "")
            {
                extableFilter = extableFilter + " and " + CriteriaFilter;
            }
            base.OnPerformQuery(new PerformQueryEventArgs(extableFilter, gridCriteria, toPageIndex, isToFirstPage, isToLastPage));
        }


        /// <summary>
        /// Lets the base class handle the result first, then adds seven int columns, tallies
        /// in-stock serials per detail from _inStockSNView and writes the counts into matching
        /// rows.
        /// </summary>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);

            // Columns are added to the view's underlying table; adding a name that already exists
            // throws DuplicateNameException, so this expects a fresh result table on each call.
            DataView datatable = (DataView)args.ResultData;
            //把表datatable中增加加字段/列
            datatable.Table.Columns.Add("CurrentFramInStockPlanQty", typeof(int));//边框数量
            datatable.Table.Columns.Add("CurrentFanInStockPlanQty", typeof(int));//芯板数量
            datatable.Table.Columns.Add("CurrentGlassInStockPlanQty", typeof(int));
            datatable.Table.Columns.Add("CurrentFittingInStockPlanQty", typeof(int));
            datatable.Table.Columns.Add("CurrentWaistInStockPlanQty", typeof(int));//腰线数量
            datatable.Table.Columns.Add("CurrentBoardInStockPlanQty", typeof(int));
            datatable.Table.Columns.Add("CurrentOtherInStockPlanQty", typeof(int));//其他数量


            // dict gets an entry for every detail ID found in the view, and DictSNSource is
            // replaced on every call.
            Dictionary<long, ZJDBal> dict = new Dictionary<long, ZJDBal>();
            DictSNSource = new Dictionary<long, DataTable>();
            foreach (DataRowView row in _inStockSNView)
            {
                long id = Convert.ToInt64(row["InvoiceDetailID"]);
                if (!dict.ContainsKey(id))
                {
                    dict.Add(id, new ZJDBal());
                }
                // TrimEnd with an empty char array trims trailing whitespace.
                string snname = row["SNName"].ToString().TrimEnd(new char[0]);

                #region source                
                if (!DictSNSource.ContainsKey(id))
                {
                    // Clone copies only the schema, so each id's table starts empty with the four
                    // selected columns before ImportRow copies the current row in.
                    var valuesource = _inStockSNView.Table.Clone();
                    valuesource.ImportRow(row.Row);
                    DictSNSource.Add(id, valuesource);
                }
                else
                {
                    DictSNSource[id].ImportRow(row.Row);
                }
                #endregion

                // The order of the letter tests decides the category: the first match wins, so a
                // name containing both "Z" and "G" counts only as a frame, and the tests are
                // case-sensitive.
                if (snname.Contains("Z"))
                {
                    dict[id].FramInStockPlanqty++;
                }
                else if (snname.Contains("Q"))
                {
                    dict[id].FanInStockPlanqty++;
                }
                else if (snname.Contains("G"))
                {
                    dict[id].GlassInStockPlanqty++;
                }
                else if (snname.Contains("B"))
                {
                    dict[id].BoardInStockPlanqty++;
                }
                else if (snname.Contains("F"))
                {
                    dict[id].FittingInStockPlanqty++;
                }
                else if (snname.Contains(""))
                {
                    dict[id].OtherInStockPlanqty++;
                }
                else if (snname.Contains("Y"))
                {
                    dict[id].WainInStockPlanqty++;
                }
            }

            // Rows whose ID has no in-stock serial keep DBNull in the added columns.
            foreach (DataRowView row in datatable)
            {
                long id = Convert.ToInt64(row["InvoiceDetailID"]);
                if (dict.ContainsKey(id))
                {
                    row["CurrentFittingInStockPlanQty"] = dict[id].FittingInStockPlanqty;
                    row["CurrentBoardInStockPlanQty"] = dict[id].BoardInStockPlanqty;
                    row["CurrentGlassInStockPlanQty"] = dict[id].GlassInStockPlanqty;
                    row["CurrentWaistInStockPlanQty"] = dict[id].WainInStockPlanqty;//腰线数量
                    row["CurrentFramInStockPlanQty"] = dict[id].FramInStockPlanqty;//边框数量
                    row["CurrentFanInStockPlanQty"] = dict[id].FanInStockPlanqty;//芯板数量
                    row["CurrentOtherInStockPlanQty"] = dict[id].OtherInStockPlanqty;
                }

            }
        }

        #region class for cal impacted records
        /// <summary>
        /// Mutable counter holder, one per InvoiceDetailID, with every category starting at zero.
        /// </summary>
        private class ZJDBal
        {
            public int FittingInStockPlanqty { get; set; }
            public int BoardInStockPlanqty { get; set; }
            public int GlassInStockPlanqty { get; set; }
            public int WainInStockPlanqty { get; set; }//腰线数量
            public int FramInStockPlanqty { get; set; }//边框数量  

            public int FanInStockPlanqty { get; set; }//芯板数量
            public int OtherInStockPlanqty { get; set; }

		}
        #endregion
    }
}
