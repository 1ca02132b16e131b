/*
 * Extends the shared query page for invoice history prices. It narrows each query with an extra
 * filter and adds one editable grid column for each parameter flagged for history-price tracking.
 * It then fills those columns with each row's stored parameter values. OnGetResultConfigData loads
 * the parameter list into mdvConcernParm, and OnHandleQueryResult iterates it, so configuration
 * must happen first. Both methods name the column '<BOMDoorParmID>_ID', which links the config
 * rows to the data columns, and the btnSave action hands saving to the result object.
 */
namespace ZalveZa.BD.Presentation
{
    using System;
    using ZalveZa.BD.Adapter;
    using System.Collections.Generic;
    using System.Data;
    using ZalveZa.Presentation;

    /// <summary>
    ///   客户历史价格查询类
    /// </summary>
    public class BDInvoiceHistoryPrice_Query : PresentationQuery
    {
        public BDInvoiceHistoryPrice_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        ///   筛选条件
        /// </summary>
        public string CriteriaFilter { get; set; }

        /// <summary>
        ///   查询结果处理类
        /// </summary>
        private BDInvoiceHistoryPrice_Result result;

        /// <summary>
        ///   参数ID与参数名称
        /// </summary>
        internal Dictionary<long, string> mdictParmName;

        /// <summary>
        ///   需要查看的参数
        /// </summary>
        private DataView mdvConcernParm;

        /// <summary>
        ///   参数ID与参数信息
        /// </summary>
        internal Dictionary<long, DataRow> mdictParmInfo = new Dictionary<long, DataRow>();

        /// <summary>
        ///   执行查询前事件
        /// </summary>
        /// <param name="e">事件变量</param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strCriteria = e.FieldsCriteria;
            string strCriteriaGrid = e.GridCriteria;
            int intPageIndex = e.ToPageIndex;
            bool blnFirstPage = e.ToFirstPage;
            bool blnLastPage = e.ToLastPage;

            // Joins the grid criteria and CriteriaFilter with 'and' only when both are non-empty:
            // grid 'A=1' and filter 'B=2' give 'A=1 and B=2', while an empty grid criteria yields
            // just the filter.
            if (strCriteriaGrid != "" && this.CriteriaFilter != "")
            {
                strCriteriaGrid += " and ";
            }

            strCriteriaGrid += this.CriteriaFilter;

            // A new args object is built because only the grid criteria changed; the field
            // criteria and paging flags are passed through as received.
            base.OnPerformQuery(new PerformQueryEventArgs(strCriteria, strCriteriaGrid, intPageIndex,
                blnFirstPage, blnLastPage));
        }

        /// <summary>
        ///   响应工具条的自定义功能按钮
        /// </summary>
        /// <param name="strAction">Action名称</param>
        protected override void CustomAction(string strAction)
        {
            // The result object is taken from AdapterResult once and cached; if AdapterResult is
            // not a BDInvoiceHistoryPrice_Result the cast yields null.
            if (this.result == null)
            {
                this.result = this.AdapterResult as BDInvoiceHistoryPrice_Result;
            }

            // The base toolbar handling runs before the save submit below.
            base.CustomAction(strAction);

            if (strAction == "btnSave")
            {
                this.result.HistoryPriceSubmit();
            }
        }

        /// <summary>
        ///   处理查询结果事件
        /// </summary>
        /// <param name="args">事件变量</param>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            // The name map is rebuilt for every result so it matches the current concern
            // parameters; Add below throws if the same BOMDoorParmID appears twice.
            mdictParmName = new Dictionary<long, string>();
            DataView dvResult = args.ResultData;
            List<DataColumn> pDataColumn = args.AggregateAddColumns;

            // DataColumnCollection.Add throws if a column named _IsEdit already exists on this
            // table.
            dvResult.Table.Columns.Add("_IsEdit", typeof(bool));

            // Collects every HistoryPriceID into a comma list, e.g. rows 7 and 9 give '7,9', so
            // one batched lookup replaces a query per row.
            string IDs = "";
            foreach (DataRowView drvData in dvResult)
            {
                if (IDs != "")
                {
                    IDs = IDs + ",";
                }
                IDs = IDs + drvData["HistoryPriceID"].ToString();
            }

            // Each concern parameter gets a string column '<BOMDoorParmID>_ID', and the column is
            // registered in the aggregate-added list only when it is newly created.
            foreach (DataRowView drvParm in this.mdvConcernParm)
            {
                if (pDataColumn == null)
                {
                    pDataColumn = new List<DataColumn>();
                }
                string strColumnName = drvParm["BOMDoorParmID"].ToString().TrimEnd() + "_ID";
                if (!dvResult.Table.Columns.Contains(strColumnName))
                {
                    pDataColumn.Add(dvResult.Table.Columns.Add(strColumnName, typeof(string)));
                }
                mdictParmName.Add(Convert.ToInt64(drvParm["BOMDoorParmID"]), drvParm["BOMParmName"].ToString().TrimEnd());
            }

            // With no result rows the parameter lookup is skipped, which also avoids an empty 'in
            // ()' clause.
            if (IDs != "")
            {
                DataView dvParmValues = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1006201, "HistoryPriceID in (" + IDs + ")");
                foreach (DataRowView drvData in dvResult)
                {
                    // RowFilter narrows the batched values to the current row; a value is copied
                    // only if a column for its parameter exists, so values of parameters not
                    // flagged for history price are dropped.
                    dvParmValues.RowFilter = "HistoryPriceID=" + drvData["HistoryPriceID"].ToString();
                    foreach (DataRowView drvChildData in dvParmValues)
                    {
                        string strParmName = drvChildData["BOMDoorParmID"].ToString();
                        if (dvResult.Table.Columns.Contains(strParmName + "_ID"))
                        {
                            drvData[strParmName + "_ID"] = drvChildData["DivParmValue"];
                        }
                    }
                }
            }

            // Base handling runs after the extra columns are filled, so it sees the complete data.
            base.OnHandleQueryResult(args);
        }

        /// <summary>
        ///   预处理查询出的结果配置事件
        /// </summary>
        /// <param name="args">事件参数</param>
        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            // Reloads the concern parameters on every configuration pass, and OnHandleQueryResult
            // later reads this same view.
            mdvConcernParm = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34900, "IsConcernHistoryPrice=1");

            base.OnGetResultConfigData(args);

            if (this.mdvConcernParm.Count > 0)
            {
                DataTable dtResultConfig = args.ResultConfigData;

                // Added parameter columns start at the ShowSeq of HistoryDescription1, or at 0
                // when that field is absent.
                int intShowSeq = 0;
                DataRow[] drDescInfo = dtResultConfig.Select("FieldName='HistoryDescription1'");
                if (drDescInfo.Length != 0)
                {
                    intShowSeq = Convert.ToInt32(drDescInfo[0]["ShowSeq"]);
                }

                // Points the ItemNCodeID column at its separate name, code and ID columns.
                DataRow[] drNoInfo = dtResultConfig.Select("FieldName='ItemNCodeID'");
                if (drNoInfo.Length != 0)
                {
                    drNoInfo[0]["TSTextColumnName"] = "ItemNCodeName";
                    drNoInfo[0]["TSCodeColumnName"] = "ItemNCode";
                    drNoInfo[0]["TSIDColumnName"] = "ItemNCodeID";
                }

                for (int intParmCount = 0; intParmCount < this.mdvConcernParm.Count; intParmCount++)
                {
                    DataRowView drvParm = this.mdvConcernParm[intParmCount];
                    string strFieldName = drvParm["BOMDoorParmID"] + "_ID";

                    // Only parameters without an existing config row are added, so a column
                    // already in the stored configuration keeps its settings.
                    if (dtResultConfig.Select("FieldName='" + strFieldName + "'").Length == 0)
                    {
                        long lngParmNo = Convert.ToInt64(drvParm["BOMDoorParmID"]);
                        // Incrementing first and then storing intShowSeq - 1 gives consecutive
                        // sequences: with HistoryDescription1 at ShowSeq 5, the first added
                        // parameter gets 5 and the second gets 6.
                        intShowSeq++;
                        // mdictParmInfo keeps its entries across calls, and ContainsKey stops
                        // repeated configuration passes from adding a duplicate key.
                        if (!mdictParmInfo.ContainsKey(lngParmNo))
                        {
                            mdictParmInfo.Add(lngParmNo, drvParm.Row);
                        }

                        DataRow drtmpColumn = dtResultConfig.NewRow();

                        drtmpColumn["FieldName"] = strFieldName;
                        drtmpColumn["FieldCaption"] = drvParm["BOMParmName"].ToString().TrimEnd();
                        drtmpColumn["ShowSeq"] = intShowSeq - 1;
                        drtmpColumn["UpperHeaderText"] = "参数";
                        drtmpColumn["Visible"] = 1;
                        drtmpColumn["Visibility"] = 1;
                        drtmpColumn["DataType"] = "t_nDesc";
                        drtmpColumn["ColumnNeedSum"] = 0;
                        drtmpColumn["Frozen"] = 0;
                        drtmpColumn["CanBeEmpty"] = 1;
                        drtmpColumn["ReadOnly"] = 0;

                        drtmpColumn["ReadOnly_VersionDone"] = 0;
                        drtmpColumn["ReadOnly_Approved"] = 0;
                        drtmpColumn["ReadOnly_Completed"] = 0;
                        drtmpColumn["ReadOnly_Canceled"] = 0;

                        drtmpColumn["TextBoxReadOnly"] = 0;
                        drtmpColumn["IsAlternatingColumn"] = 0;
                        drtmpColumn["AlternatingSameHide"] = 0;
                        drtmpColumn["PrintDisplay"] = 0;
                        drtmpColumn["IsTotalTextField"] = 0;
                        drtmpColumn["IsGroupField"] = 0;
                        drtmpColumn["HasPrompt"] = 0;
                        drtmpColumn["Width"] = 80;

                        // Control types 2 and 4 get a prompt lookup on business object 303
                        // returning NCodeName; other types keep the HasPrompt 0 set above.
                        if (drvParm["ControlType"].ToString().Equals("2")
                            || drvParm["ControlType"].ToString().Equals("4"))
                        {
                            drtmpColumn["HasPrompt"] = 1;
                            drtmpColumn["PromptBizObjID"] = 303;
                            drtmpColumn["PromptReturnField"] = "NCodeName";
                        }

                        dtResultConfig.Rows.Add(drtmpColumn);
                    }
                }
            }
        }
    }
}
