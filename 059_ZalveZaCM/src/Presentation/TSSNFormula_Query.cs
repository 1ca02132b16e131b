/*
 * Runs the page query filtered to the door BOM header given in the page parameters. It then turns
 * the single wide result row into one row per SN formula column. On a save-and-calculate action it
 * folds those rows back into one wide row and sends it to a stored procedure. All three overrides
 * rely on PageParms["BOMDoorHeaderID"] and on column names built as a prefix plus SNFormula or
 * SNValue. CustomAction reads the rows that OnHandleQueryResult built, so a query must have run
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalveZa.Presentation;
using System.Windows.Forms;
using CYSAREX.DWPUB.Contants;
using System.Data;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon.HelperCenter;
using ZalveZa.PageCommon;

namespace ZalveZa.CM.Presentation
{
    public partial class TSSNFormula_Query : PresentationQuery
    {
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            var fieldsCriteria=(string)e.FieldsCriteria;
            var gridCriteria = (string)e.GridCriteria;
            var toPageIndex = e.ToPageIndex;
            var toFirstPage = e.ToFirstPage;
            var toLastPage = e.ToLastPage;
            // An empty parameter becomes header id 0, so the query then filters on
            // BOMDoorHeaderID=0 instead of failing in Convert.ToInt64.
            long _bomDoorHeaderID = PageParms["BOMDoorHeaderID"] == "" ? 0 : Convert.ToInt64(PageParms["BOMDoorHeaderID"]);

            // Any grid criteria passed in are discarded; the grid is always filtered only by the
            // door header id.
            gridCriteria = "BOMDoorHeaderID="+_bomDoorHeaderID;
            base.OnPerformQuery(new PerformQueryEventArgs(fieldsCriteria, gridCriteria, toPageIndex, toFirstPage, toLastPage));
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            DataView dvSource = args.ResultData;

            #region 处理SN值表
            // The result grid shows this table, not the query's columns: one row per SN category
            // with its formula and integer value.
            DataTable dtSourceValue = new DataTable();
            dtSourceValue.Columns.Add("SNTemp", typeof(string));
            dtSourceValue.Columns.Add("SNFieldName", typeof(string));
            dtSourceValue.Columns.Add("SNFieldCaption", typeof(string));
            dtSourceValue.Columns.Add("SNFormula", typeof(string));
            dtSourceValue.Columns.Add("SNValue", typeof(int));

            // Each column ending in SNFormula yields one row; for example, GlassSNFormula gives
            // SNTemp "Glass" and SNFieldName "GlassSNFormula".
            foreach (DataColumn col in dvSource.Table.Columns)
            {
                string colName = (string)col.ColumnName;
                string temp=null;
                if (colName.EndsWith("SNFormula"))
                {
                    temp = colName.Replace("SNFormula","");

                    DataRow newRow = dtSourceValue.NewRow();
                    // Only the seven listed prefixes get a caption; any other prefix still gets a
                    // row, but its caption stays unset.
                    switch (temp.ToString())
                    {
                        case "Glass":
                            newRow["SNFieldCaption"] = "玻璃";
                            break;
                        case "Fram":
                            newRow["SNFieldCaption"] = "框";
                            break;
                        case "Fitting":
                            newRow["SNFieldCaption"] = "配件";
                            break;
                        case "Waist":
                            newRow["SNFieldCaption"] = "腰头";
                            break;
                        case "Fan":
                            newRow["SNFieldCaption"] = "扇";
                            break;
                        case "Board":
                            newRow["SNFieldCaption"] = "板材";
                            break;
                        case "Other":
                            newRow["SNFieldCaption"] = "其他";
                            break;
                    }
                    newRow["SNFieldName"] = colName;

                    newRow["SNTemp"] = temp;
                    dtSourceValue.Rows.Add(newRow);
                }
            }

            // Accepting changes marks the built rows as unchanged before values are copied in.
            dtSourceValue.AcceptChanges();

            // Values come only from the first result row; if the query returned no rows, the
            // formula and value cells stay empty.
            if (args.ResultData.Count > 0)
            {
                foreach (DataRow dr in dtSourceValue.Rows)
                {
                    string str = (string)dr["SNTemp"].ToString();

                    // A prefix without a matching SNValue column leaves SNValue empty instead of
                    // throwing on a missing column.
                    if (dvSource.Table.Columns.Contains(str + "SNValue"))
                    {
                        dr["SNValue"] = dvSource[0][str + "SNValue"];
                    }

                    if (dvSource.Table.Columns.Contains(str + "SNFormula"))
                    {
                        dr["SNFormula"] = dvSource[0][str + "SNFormula"];
                    }
                }
            }
            #endregion

            // Swapping ResultData before the base call makes the base display the reshaped table.
            args.ResultData = dtSourceValue.DefaultView;

            base.OnHandleQueryResult(args);
        }

        protected override void CustomAction(string strAction)
        {
            // The base action runs first for every action; the extra work below happens only for
            // btnSaveAndCalculate.
            base.CustomAction(strAction);

            DataTable dtSNValueCommit = new DataTable();
            if (strAction == "btnSaveAndCalculate")
            {
                dtSNValueCommit.Columns.Add("ItemNCodeID", typeof(long));
                dtSNValueCommit.Columns.Add("BOMDoorHeaderID", typeof(long));

                dtSNValueCommit.Columns.Add("FramSNFormula", typeof(string));
                dtSNValueCommit.Columns.Add("FanSNFormula", typeof(string));
                dtSNValueCommit.Columns.Add("GlassSNFormula", typeof(string));
                dtSNValueCommit.Columns.Add("BoardSNFormula", typeof(string));
                dtSNValueCommit.Columns.Add("WaistSNFormula", typeof(string));
                dtSNValueCommit.Columns.Add("FittingSNFormula", typeof(string));
                dtSNValueCommit.Columns.Add("OtherSNFormula", typeof(string));

                dtSNValueCommit.Columns.Add("FramSNValue", typeof(int));
                dtSNValueCommit.Columns.Add("FanSNValue", typeof(int));
                dtSNValueCommit.Columns.Add("GlassSNValue", typeof(int));
                dtSNValueCommit.Columns.Add("BoardSNValue", typeof(int));
                dtSNValueCommit.Columns.Add("WaistSNValue", typeof(int));
                dtSNValueCommit.Columns.Add("FittingSNValue", typeof(int));
                dtSNValueCommit.Columns.Add("OtherSNValue", typeof(int));

                Dictionary<string, DataRowView> dicSNFormula = new Dictionary<string, DataRowView>();
                // Keys are SNFieldName values, which came from distinct column names, so each key
                // appears once.
                foreach (DataRowView item in AdapterResult.ReadDataSource())
                {
                    dicSNFormula.Add(item["SNFieldName"].ToString(), item);
                }

                DataRow drNewRow = dtSNValueCommit.NewRow();

                drNewRow["BOMDoorHeaderID"] = PageParms["BOMDoorHeaderID"];
                // Each lookup requires that the query produced a row for that category; a missing
                // one throws KeyNotFoundException before anything is sent.
                drNewRow["FramSNFormula"] = dicSNFormula["FramSNFormula"]["SNFormula"];
                drNewRow["FanSNFormula"] = dicSNFormula["FanSNFormula"]["SNFormula"];
                drNewRow["GlassSNFormula"] = dicSNFormula["GlassSNFormula"]["SNFormula"];
                drNewRow["BoardSNFormula"] = dicSNFormula["BoardSNFormula"]["SNFormula"];
                drNewRow["WaistSNFormula"] = dicSNFormula["WaistSNFormula"]["SNFormula"];
                drNewRow["FittingSNFormula"] = dicSNFormula["FittingSNFormula"]["SNFormula"];
                drNewRow["OtherSNFormula"] = dicSNFormula["OtherSNFormula"]["SNFormula"];

                dtSNValueCommit.Rows.Add(drNewRow);
                dtSNValueCommit.AcceptChanges();

                int ResultID = 1011600;
                DataView dvSource = null;
                DataSet dsReport = null;

                // The one-row table goes to the stored procedure selected by this result id; the
                // views returned through the ref parameters are not used here.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(ResultID, dtSNValueCommit, ref dvSource, ref dsReport);
            }
        }
    }
}
