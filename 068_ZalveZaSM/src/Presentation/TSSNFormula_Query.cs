/*
 * Shows and saves a set of formula settings that are stored as one wide database row but edited as
 * one grid row per category. OnPerformQuery limits the query to the BOMDoorHeaderID page
 * parameter. OnHandleQueryResult turns that single result row into a narrow table keyed by field
 * name. CustomAction reads the edited grid back, folds it into one wide row again and passes it to
 * a stored procedure. The save depends on the grid still holding the rows that OnHandleQueryResult
 * built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Presentation;
using CYSAREX.DWPUB.Contants;
using ZalveZa.PageCommon;

namespace ZalveZa.SM.Presentation
{
    public class TSSNFormula_Query : PresentationQuery
    {
        public TSSNFormula_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// The incoming grid criteria are discarded and replaced, so the grid always shows only the
        /// current header's data. Field criteria and the page index pass through unchanged.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldsCriteria = (string)e.FieldsCriteria;
            string gridCriteria = (string)e.GridCriteria;
            int toPageIndex = e.ToPageIndex;
            bool needCount = e.ToFirstPage;
            bool needData = e.ToLastPage;
            // An empty parameter gives key 0, so the filter becomes "BOMDoorHeaderID=0". A value
            // of "42" gives "BOMDoorHeaderID=42". A non-numeric value makes Convert.ToInt64 throw.
            long key = PageParms["BOMDoorHeaderID"] != "" ? Convert.ToInt64(PageParms["BOMDoorHeaderID"]) : 0;
            gridCriteria = "BOMDoorHeaderID=" + key;
            base.OnPerformQuery(new PerformQueryEventArgs(fieldsCriteria, gridCriteria, toPageIndex, needCount, needData));
        }

        /// <summary>
        /// Every source column whose name ends in "SNFormula" becomes one output row. Its formula,
        /// value and multiplier are then copied from the first source row, so a result of several
        /// rows still yields one value set.
        /// </summary>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            DataView dataview = args.ResultData;
            DataTable datatable = new DataTable();
            datatable.Columns.Add("SNTemp", typeof(string));
            datatable.Columns.Add("SNFieldName", typeof(string));
            datatable.Columns.Add("SNFieldCaption", typeof(string));
            datatable.Columns.Add("SNFormula", typeof(string));
            // The output schema is fixed. CustomAction later reads SNFieldName, SNFormula and
            // SNMulValue from these rows by name.
            datatable.Columns.Add("SNValue", typeof(int));
            datatable.Columns.Add("SNMulValue", typeof(int));

            foreach (DataColumn dc in dataview.Table.Columns)
            {
                string value = dc.ColumnName;
                if (!value.EndsWith("SNFormula"))
                {
                    continue;
                }
                DataRow datarow = datatable.NewRow();
                datarow["SNFieldName"] = value;
                // Replace removes every "SNFormula" in the name, not just the suffix.
                // "FanSNFormula" gives "Fan", which later builds the lookup names "FanSNValue" and
                // "FanSNMulValue".
                string SNTemp = value.Replace("SNFormula", "");
                datarow["SNTemp"] = SNTemp;
                // Only these seven prefixes get a caption. Any other prefix still gets a row, but
                // its SNFieldCaption is left null.
                if (SNTemp.Equals("Fan"))
                {
                    datarow["SNFieldCaption"] = "扇";
                }
                else if (SNTemp.Equals("Fram"))
                {
                    datarow["SNFieldCaption"] = "框";
                }
                else if (SNTemp.Equals("Waist"))
                {
                    datarow["SNFieldCaption"] = "腰头";
                }
                else if (SNTemp.Equals("Board"))
                {
                    datarow["SNFieldCaption"] = "板材";
                }
                else if (SNTemp.Equals("Glass"))
                {
                    datarow["SNFieldCaption"] = "玻璃";
                }
                else if (SNTemp.Equals("Fitting"))
                {
                    datarow["SNFieldCaption"] = "配件";
                }
                else if (SNTemp.Equals("Other"))
                {
                    datarow["SNFieldCaption"] = "其他";
                }
                datatable.Rows.Add(datarow);
            }
            datatable.AcceptChanges();

            // When the query returns no rows, the table keeps one row per formula column with
            // names and captions but no values.
            if (dataview.Count > 0)
            {
                foreach (DataRow datarow in datatable.Rows)
                {
                    string value = datarow["SNTemp"].ToString();
                    // Each companion column is checked before it is read, so a prefix with a
                    // formula column but no value or multiplier column leaves that cell empty
                    // instead of failing.
                    if (dataview.Table.Columns.Contains(value + "SNValue"))
                    {
                        datarow["SNValue"] = dataview[0][value + "SNValue"];
                    }
                    if (dataview.Table.Columns.Contains(value + "SNFormula"))
                    {
                        datarow["SNFormula"] = dataview[0][value + "SNFormula"];
                    }
                    if (dataview.Table.Columns.Contains(value + "SNMulValue"))
                    {
                        datarow["SNMulValue"] = dataview[0][value + "SNMulValue"];
                    }
                }
            }

            // The pivoted view replaces the raw result, so the grid and later
            // AdapterResult.ReadDataSource see one row per category.
            args.ResultData = datatable.DefaultView;
            base.OnHandleQueryResult(args);
        }

        /// <summary>
        /// The base action runs first for every action name. The save only happens for
        /// "btnSaveAndCalculate".
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
            if (strAction == "btnSaveAndCalculate")
            {
                // 保存数据
                DataTable datatable = new DataTable();
                datatable.Columns.Add("ItemNCodeID", typeof(long));
                datatable.Columns.Add("BOMDoorHeaderID", typeof(long));
                datatable.Columns.Add("FramSNFormula", typeof(string));
                datatable.Columns.Add("FanSNFormula", typeof(string));
                datatable.Columns.Add("GlassSNFormula", typeof(string));
                datatable.Columns.Add("BoardSNFormula", typeof(string));
                datatable.Columns.Add("WaistSNFormula", typeof(string));
                datatable.Columns.Add("FittingSNFormula", typeof(string));
                datatable.Columns.Add("OtherSNFormula", typeof(string));
                datatable.Columns.Add("FramSNValue", typeof(int));
                datatable.Columns.Add("FanSNValue", typeof(int));
                datatable.Columns.Add("GlassSNValue", typeof(int));
                datatable.Columns.Add("BoardSNValue", typeof(int));
                datatable.Columns.Add("WaistSNValue", typeof(int));
                datatable.Columns.Add("FittingSNValue", typeof(int));
                datatable.Columns.Add("OtherSNValue", typeof(int));
                datatable.Columns.Add("FramSNMulValue", typeof(int));
                datatable.Columns.Add("FanSNMulValue", typeof(int));
                datatable.Columns.Add("GlassSNMulValue", typeof(int));
                datatable.Columns.Add("BoardSNMulValue", typeof(int));
                datatable.Columns.Add("WaistSNMulValue", typeof(int));
                datatable.Columns.Add("FittingSNMulValue", typeof(int));
                datatable.Columns.Add("OtherSNMulValue", typeof(int));

                // The grid data is cast to DataView and read as the per-category rows built in
                // OnHandleQueryResult.
                DataView checkview = (DataView)AdapterResult.ReadDataSource();
                Dictionary<string, DataRowView> dic = new Dictionary<string, DataRowView>();
                foreach (DataRowView dr in checkview)
                {
                    // Dictionary.Add throws if two grid rows share an SNFieldName.
                    dic.Add(dr["SNFieldName"].ToString(), dr);
                }
                DataRow row = datatable.NewRow();
                // The raw page parameter string is stored in a long column. DataRow converts it on
                // assignment, and a non-numeric value throws.
                row["BOMDoorHeaderID"] = PageParms["BOMDoorHeaderID"];

                // Each indexer throws KeyNotFoundException if its category row is missing from the
                // grid. All seven categories must be present before saving.
                row["FramSNFormula"] = dic["FramSNFormula"]["SNFormula"];
                row["FanSNFormula"] = dic["FanSNFormula"]["SNFormula"];
                row["GlassSNFormula"] = dic["GlassSNFormula"]["SNFormula"];
                row["BoardSNFormula"] = dic["BoardSNFormula"]["SNFormula"];
                row["WaistSNFormula"] = dic["WaistSNFormula"]["SNFormula"];
                row["FittingSNFormula"] = dic["FittingSNFormula"]["SNFormula"];
                row["OtherSNFormula"] = dic["OtherSNFormula"]["SNFormula"];

                // The multiplier for each category is read from the same row as its formula, the
                // one keyed by its SNFormula name.
                row["FramSNMulValue"] = dic["FramSNFormula"]["SNMulValue"];
                row["FanSNMulValue"] = dic["FanSNFormula"]["SNMulValue"];
                row["GlassSNMulValue"] = dic["GlassSNFormula"]["SNMulValue"];
                row["BoardSNMulValue"] = dic["BoardSNFormula"]["SNMulValue"];
                row["WaistSNMulValue"] = dic["WaistSNFormula"]["SNMulValue"];
                row["FittingSNMulValue"] = dic["FittingSNFormula"]["SNMulValue"];
                row["OtherSNMulValue"] = dic["OtherSNFormula"]["SNMulValue"];

                datatable.Rows.Add(row);
                // AcceptChanges leaves the single row in the Unchanged state before the table is
                // handed to the procedure.
                datatable.AcceptChanges();

                // 保存公式
                DataView retView = null;
                DataSet dataSet = null;
                // The one-row wide table is passed to stored procedure 1011600, with two result
                // holders passed by reference.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1011600, datatable, ref retView, ref dataSet);
            }
        }
    }
}
