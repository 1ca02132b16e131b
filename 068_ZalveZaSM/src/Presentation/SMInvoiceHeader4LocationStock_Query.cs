using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeader4LocationStock_Query : PresentationQueryPerm
    {
        public SMInvoiceHeader4LocationStock_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Adds a fixed stock filter to whatever the user entered, then rebuilds the query
        /// arguments so the paging flags pass through unchanged.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            var sCondition = (string)e.FieldsCriteria;
            var sFilter = (string)e.GridCriteria;
            var iToPageIndex = e.ToPageIndex;
            var bToFirstPage = e.ToFirstPage;
            var bToLastPage = e.ToLastPage;
            // The " and " joiner is added only when the user already gave criteria, so an empty
            // condition never starts with "and".
            sCondition = sCondition + (sCondition == "" ? "" : " and ") + "SNStatus=3 and SNOuStockStatus<2";
            // CriteriaFilter is appended only when non-empty; appending it blank would leave a
            // trailing "and".
            if (CriteriaFilter != "")
            {
                sCondition = sCondition + " and " + CriteriaFilter;
            }

            base.OnPerformQuery(new PerformQueryEventArgs(sCondition, sFilter, iToPageIndex, bToFirstPage, bToLastPage));
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);
            // The dictionary is rebuilt on every result, so descriptions from an earlier query or
            // page never carry over.
            DictSNDesc = new Dictionary<string, string>();

            DataView dv = (DataView)args.ResultData;
            // The count columns are added to the result table before the loop because the switch
            // writes into them by name.
            dv.Table.Columns.Add("CurrentFramInStockPlanQty", typeof(int));
            dv.Table.Columns.Add("CurrentFanInStockPlanQty", typeof(int));
            dv.Table.Columns.Add("CurrentGlassInStockPlanQty", typeof(int));
            dv.Table.Columns.Add("CurrentFittingInStockPlanQty", typeof(int));
            dv.Table.Columns.Add("CurrentWaistInStockPlanQty", typeof(int));
            dv.Table.Columns.Add("CurrentBoardInStockPlanQty", typeof(int));
            dv.Table.Columns.Add("CurrentOtherInStockPlanQty", typeof(int));

            foreach (DataRowView tempView in dv)
            {
                string sSNName = tempView["SNName"].ToString();
                string nodeInstockTime = tempView["InStockTime"] != Convert.DBNull ? Convert.ToDateTime(tempView["InStockTime"]).ToString("yyyy-MM-dd HH:mm") : "";
                string sItemLocationNCodeName = tempView["ItemLocationNCodeName"].ToString();
                string sBrandType = tempView["CustomBrand"].ToString();
                int iSNCodeType = Convert.ToInt32(tempView["SNCodeType"]);
                // Each row is one part, so exactly one column gets 1 and the others stay DBNull; a
                // code type outside 0 to 6 adds to no count.
                switch (iSNCodeType)
                {
                    case 0:
                        tempView["CurrentFramInStockPlanQty"] = 1;
                        break;
                    case 1:
                        tempView["CurrentFanInStockPlanQty"] = 1;
                        break;
                    case 2:
                        // 统计玻璃库存数
                        tempView["CurrentGlassInStockPlanQty"] = 1;
                        break;
                    case 3:
                        // 统计腰线库存数
                        tempView["CurrentWaistInStockPlanQty"] = 1;
                        break;
                    case 4:
                        // 统计板材库存数
                        tempView["CurrentBoardInStockPlanQty"] = 1;
                        break;
                    case 5:
                        //配件
                        tempView["CurrentFittingInStockPlanQty"] = 1;
                        break;
                    case 6:
                        // 统计其它显示的库存数
                        tempView["CurrentOtherInStockPlanQty"] = 1;
                        break;
                }

                // The key joins location, brand and code type, so parts sharing all three share
                // one description. For example, "A01-X-2" gathers every glass part at location A01
                // with brand X.
                string uniqueDic = sItemLocationNCodeName + "-" + sBrandType + "-" + iSNCodeType;
                if (!DictSNDesc.ContainsKey(uniqueDic))
                {
                    DictSNDesc.Add(uniqueDic, "");
                }

                // A line break goes in only before the second and later entries, so the text has
                // no leading blank line.
                if (DictSNDesc[uniqueDic] != "")
                {
                    DictSNDesc[uniqueDic] = DictSNDesc[uniqueDic] + "\n";
                }
                // An empty stock-in time still writes the label, followed by nothing.
                DictSNDesc[uniqueDic] = DictSNDesc[uniqueDic] + sSNName + " 入库日期：" + nodeInstockTime;
            }

            var dividingColumnComputeRows = new ZalveZa.PageCommon.PageCommonHelper.DividingColumnComputeRows(dv.Table);
            // 标注需要统计的字段
            dividingColumnComputeRows.SetComputeColumn(new string[] { "CurrentFramInStockPlanQty", "CurrentFanInStockPlanQty", "CurrentGlassInStockPlanQty", "CurrentWaistInStockPlanQty", "CurrentBoardInStockPlanQty", "CurrentFittingInStockPlanQty", "CurrentOtherInStockPlanQty" });
            // Rows are grouped by location, invoice, brand and item, and the 1s in the count
            // columns are summed per group.
            dividingColumnComputeRows.SetDividingColumn(new string[] { "ItemLocationNCodeName", "InvoiceName", "CustomBrand", "ItemNCodeName" });

            // The grouped result replaces the per-part rows that base.OnPerformQuery returned.
            args.ResultData = dividingColumnComputeRows.GetComputeResult().DefaultView;
        }
    }
}
