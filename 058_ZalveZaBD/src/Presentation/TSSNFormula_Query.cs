/*
 * Turns one door BOM header's wide record into one editable grid row per component kind, and turns
 * the edited rows back into one wide row for a stored procedure. OnPerformQuery limits the query
 * to the header id from the page parameters. OnHandleQueryResult pivots the returned columns into
 * rows. CustomAction reads the rows back from the adapter, keyed by SNFieldName. All three depend
 * on column names built from a prefix such as Fram, Fan or Glass followed by SNFormula, SNValue or
 * SNMulValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;

namespace ZalveZa.BD.Presentation
{
    public class TSSNFormula_Query : ZalveZa.Presentation.PresentationQuery
    {
        public TSSNFormula_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Keeps the field criteria and paging settings but replaces the grid criteria in every
        /// case. For example, a header id of 42 gives the filter "BOMDoorHeaderID=42".
        /// </summary>
        protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        {
            string strFieldss = e.FieldsCriteria;
            string strWhere = e.GridCriteria;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;

            // An empty parameter gives BOMDoorHeaderID=0. A value that is not a number makes
            // Convert.ToInt64 throw a FormatException.
            if (PageParms["BOMDoorHeaderID"] != "")
            {
                long dID = Convert.ToInt64(PageParms["BOMDoorHeaderID"]);
                strWhere = "BOMDoorHeaderID="+dID;
            }
            else
            {
                strWhere = "BOMDoorHeaderID=0";
            }

            PerformQueryEventArgs pqe = new PerformQueryEventArgs(strFieldss,strWhere,toPageIndex,toFirstPage,toLastPage);
            base.OnPerformQuery(pqe);
            return;
        }


        /// <summary>
        /// Replaces the raw result with a six-column table that has one row per SNFormula column,
        /// so the grid shows component kinds as rows rather than columns.
        /// </summary>
        protected override void OnHandleQueryResult(ZalveZa.Presentation.HandleQueryResultEventArgs args)
        {
            DataView dv = (DataView)args.ResultData;
            DataTable dt = new DataTable();
            dt.Columns.Add("SNTemp", typeof(string));
            dt.Columns.Add("SNFieldName", typeof(string));
            dt.Columns.Add("SNFieldCaption", typeof(string));
            dt.Columns.Add("SNFormula", typeof(string));
            dt.Columns.Add("SNValue", typeof(int));
            dt.Columns.Add("SNMulValue", typeof(int));

            //新加临时字段
            foreach (DataColumn dc in dv.Table.Columns)
            {
                string strSNFieldName = dc.ColumnName;
                // Only columns that end in SNFormula become rows. Removing that suffix gives the
                // prefix, so GlassSNFormula becomes SNTemp "Glass".
                if (!strSNFieldName.EndsWith("SNFormula"))
                {
                    continue;
                }

                DataRow dr = dt.NewRow();
                dr["SNFieldName"] = strSNFieldName;
                string strSNTemp = strSNFieldName.Replace("SNFormula", "");
                dr["SNTemp"] = strSNTemp;
                // A prefix that is not one of the seven listed cases leaves SNFieldCaption as
                // DBNull, but the row is still added.
                switch (strSNTemp)
                {
                    case "Fram":
                        dr["SNFieldCaption"] = "框";
                        break;
                    case "Fan":
                        dr["SNFieldCaption"] = "扇";
                        break;
                    case "Glass":
                        dr["SNFieldCaption"] = "玻璃";
                        break;
                    case "Board":
                        dr["SNFieldCaption"] = "板材";
                        break;
                    case "Waist":
                        dr["SNFieldCaption"] = "腰头";
                        break;
                    case "Fitting":
                        dr["SNFieldCaption"] = "配件";
                        break;
                    case "Other":
                        dr["SNFieldCaption"] = "其他";
                        break;
                }
                dt.Rows.Add(dr);
            }
            // Marks the built rows as unchanged, so later grid edits are tracked against this
            // state.
            dt.AcceptChanges();

            //计算表达式赋值
            if (dv.Count > 0)
            {
                // Only the first result row, dv[0], supplies values. When the query returns no
                // rows, SNValue, SNFormula and SNMulValue stay DBNull.
                foreach (DataRow dr in dt.Rows)
                {
                    string strSNTemp = dr["SNTemp"].ToString();
                    if (dv.Table.Columns.Contains(strSNTemp + "SNValue"))
                    {
                        dr["SNValue"] = dv[0][strSNTemp + "SNValue"];
                    }

                    // Requires a matching SNMulValue column whenever the SNFormula column exists.
                    // Otherwise the indexer throws.
                    if (dv.Table.Columns.Contains(strSNTemp + "SNFormula"))
                    {
                        dr["SNFormula"] = dv[0][strSNTemp + "SNFormula"];
                        dr["SNMulValue"] = dv[0][strSNTemp + "SNMulValue"];
                    }
                }
            }

            // Binds the grid to the pivoted view before the base class handles the result.
            args.ResultData = dt.DefaultView;
            base.OnHandleQueryResult(args);
        }

        /// <summary>
        /// The base class handles every action first; only btnSaveAndCalculate goes further. This
        /// path reverses the pivot, turning one row per kind back into one wide row.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
            if (strAction != "btnSaveAndCalculate")
            {
                return;
            }

            // The wide table has one formula, value and multiplier column per kind. This code
            // fills only BOMDoorHeaderID and the formula and multiplier columns, so ItemNCodeID
            // and the SNValue columns are DBNull when the table is sent.
            DataTable dt = new DataTable();
            dt.Columns.Add("ItemNCodeID", typeof(Int64));
            dt.Columns.Add("BOMDoorHeaderID", typeof(Int64));
            dt.Columns.Add("FramSNFormula", typeof(string));
            dt.Columns.Add("FanSNFormula", typeof(string));
            dt.Columns.Add("GlassSNFormula", typeof(string));
            dt.Columns.Add("BoardSNFormula", typeof(string));
            dt.Columns.Add("WaistSNFormula", typeof(string));
            dt.Columns.Add("FittingSNFormula", typeof(string));
            dt.Columns.Add("OtherSNFormula", typeof(string));
            dt.Columns.Add("FramSNValue", typeof(int));
            dt.Columns.Add("FanSNValue", typeof(int));
            dt.Columns.Add("GlassSNValue", typeof(int));
            dt.Columns.Add("BoardSNValue", typeof(int));
            dt.Columns.Add("WaistSNValue", typeof(int));
            dt.Columns.Add("FittingSNValue", typeof(int));
            dt.Columns.Add("OtherSNValue", typeof(int));
            dt.Columns.Add("FramSNMulValue", typeof(int));
            dt.Columns.Add("FanSNMulValue", typeof(int));
            dt.Columns.Add("GlassSNMulValue", typeof(int));
            dt.Columns.Add("BoardSNMulValue", typeof(int));
            dt.Columns.Add("WaistSNMulValue", typeof(int));
            dt.Columns.Add("FittingSNMulValue", typeof(int));
            dt.Columns.Add("OtherSNMulValue", typeof(int));

            ZalveZa.IAdapter.IAdapterResult adptRslt = (ZalveZa.IAdapter.IAdapterResult)base.AdapterResult;
            // Reads the rows the adapter currently holds for the grid, not the raw record returned
            // by the query.
            DataView dvSource = (DataView)adptRslt.ReadDataSource();

            Dictionary<string, DataRowView> ds = new Dictionary<string, DataRowView>();
            foreach (DataRowView drv in dvSource)
            {
                // Add throws on a duplicate SNFieldName. Each name appears once here because the
                // pivot built one row per column.
                ds.Add(drv["SNFieldName"].ToString(), drv);
            }

            DataRow dr = dt.NewRow();
            dr["BOMDoorHeaderID"] = PageParms["BOMDoorHeaderID"];
            // The dictionary indexer throws KeyNotFoundException if any of the seven rows is
            // missing. So the queried record must contain all seven SNFormula columns.
            dr["FramSNFormula"] = ds["FramSNFormula"]["SNFormula"];
            dr["FanSNFormula"] = ds["FanSNFormula"]["SNFormula"];
            dr["GlassSNFormula"] = ds["GlassSNFormula"]["SNFormula"];
            dr["BoardSNFormula"] = ds["BoardSNFormula"]["SNFormula"];
            dr["WaistSNFormula"] = ds["WaistSNFormula"]["SNFormula"];
            dr["FittingSNFormula"] = ds["FittingSNFormula"]["SNFormula"];
            dr["OtherSNFormula"] = ds["OtherSNFormula"]["SNFormula"];
            dr["FramSNMulValue"] = ds["FramSNFormula"]["SNMulValue"];
            dr["FanSNMulValue"] = ds["FanSNFormula"]["SNMulValue"];
            dr["GlassSNMulValue"] = ds["GlassSNFormula"]["SNMulValue"];
            dr["BoardSNMulValue"] = ds["BoardSNFormula"]["SNMulValue"];
            dr["WaistSNMulValue"] = ds["WaistSNFormula"]["SNMulValue"];
            dr["FittingSNMulValue"] = ds["FittingSNFormula"]["SNMulValue"];
            dr["OtherSNMulValue"] = ds["OtherSNFormula"]["SNMulValue"];

            dt.Rows.Add(dr);
            dt.AcceptChanges();
            DataView dvResult = null;
            DataSet dsResult = null;
            // Sends the one-row table to the stored procedure identified by this number. dvResult
            // and dsResult are passed by ref but not read afterwards.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1011600, dt, ref dvResult, ref dsResult);
        }
    }
}
