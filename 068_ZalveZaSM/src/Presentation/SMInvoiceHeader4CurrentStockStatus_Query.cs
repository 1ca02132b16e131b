/*
 * Runs a paged query limited to a date range, then turns the returned rows into per-invoice-detail
 * stock status. OnPerformQuery adds an OutStockTime range, built from two criteria editors, to the
 * field criteria and passes the paging arguments on unchanged. OnHandleQueryResult adds count
 * columns to the result table and puts a 1 in the column that matches each row's SNCodeType. It
 * also gathers one text line per row into DictSNDesc. The table then goes to a grouping helper
 * keyed on InvoiceDetailID and ItemNCodeName, and each grouped row gets a total, an InStockStatus
 * and a CurrentInvoiceQty before its view replaces the result data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.AppStyleResource;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.SLDBAction;
using CYSAREX.DWPUB.Contants;
using ZalveZa.IAdapter;

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeader4CurrentStockStatus_Query : PresentationQueryPerm
    {
        public SMInvoiceHeader4CurrentStockStatus_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string sqlFieldsCriteria = e.FieldsCriteria;
            string sqlGridCriteria = e.GridCriteria;
            int intToPageIndex = e.ToPageIndex;
            bool blnToFirstPage = e.ToFirstPage;
            bool blnToLastPage = e.ToLastPage;

            /*拼出出库的开始时间和结束时间①*/
            DateTime outstockTimeFrom = Convert.ToDateTime(((IAdapterCriteria)AdapterCriteria).GetEditorValue("InStockTime"));
            string strOutstockTimeFrom = outstockTimeFrom.ToShortDateString();
            DateTime outstockTimeTo = Convert.ToDateTime(((IAdapterCriteria)AdapterCriteria).GetEditorValue("InStockTimeTo"));
            // One day is added and the bound is compared with '<', so the whole "to" day is
            // included whatever its time. A "to" value on day D becomes '< D+1', and with "from"
            // on day D the result covers all of that one day.
            string strOutstockTimeTo = outstockTimeTo.AddDays(1).ToShortDateString();

            // " and " is added only when criteria already exist, so the condition never starts
            // with a dangling "and". The dates are placed inside the SQL text as short date
            // strings, so their format follows the current culture.
            sqlFieldsCriteria = sqlFieldsCriteria + (sqlFieldsCriteria == "" ? "" : " and ") + string.Format("OutStockTime>='{0}' and OutStockTime<'{1}'", strOutstockTimeFrom, strOutstockTimeTo);
            /*拼出出库的开始时间和结束时间*/

            base.OnPerformQuery(new PerformQueryEventArgs(sqlFieldsCriteria, sqlGridCriteria, intToPageIndex, blnToFirstPage, blnToLastPage));
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);

            // The dictionary is rebuilt on every result, so descriptions from an earlier query
            // never carry over.
            DictSNDesc = new Dictionary<string, string>();

            DataView DataViewPlanQty = (DataView)args.ResultData;

            // The new columns are added to the view's underlying table, so every row, including
            // rows the view filters out, gets them. Each starts as DBNull until it is set below.
            DataViewPlanQty.Table.Columns.Add("CurrentFramInStockPlanQty", typeof(int));
            DataViewPlanQty.Table.Columns.Add("CurrentFanInStockPlanQty", typeof(int));
            DataViewPlanQty.Table.Columns.Add("CurrentGlassInStockPlanQty", typeof(int));
            DataViewPlanQty.Table.Columns.Add("CurrentFittingInStockPlanQty", typeof(int));
            DataViewPlanQty.Table.Columns.Add("CurrentWaistInStockPlanQty", typeof(int));
            DataViewPlanQty.Table.Columns.Add("CurrentBoardInStockPlanQty", typeof(int));
            DataViewPlanQty.Table.Columns.Add("CurrentOtherInStockPlanQty", typeof(int));
            DataViewPlanQty.Table.Columns.Add("SNInStockQty", typeof(int)); //当前入库数量
            DataViewPlanQty.Table.Columns.Add("CurrentInvoiceQty", typeof(decimal));//根据条码数 以及权重计算得出的当前出库数 

            foreach (DataRowView drv in DataViewPlanQty)
            {
                string SNName = drv["SNName"].ToString();

                // A DBNull InStockTime gives an empty time text instead of throwing in
                // Convert.ToDateTime.
                DateTime InStockTime;
                string fullInStockTime;
                if (drv["InStockTime"] == DBNull.Value)
                    fullInStockTime = "";
                else
                {
                    InStockTime = Convert.ToDateTime(drv["InStockTime"]);
                    fullInStockTime = InStockTime.ToString("yyyy-MM-dd HH:mm");
                }
                string time = fullInStockTime;

                #region 计算出库计划；
                string InvoiceDetailID = drv["InvoiceDetailID"].ToString().Trim();

                int SNCodeType = Convert.ToInt32(drv["SNCodeType"]);
                // Exactly one flag column per row is set to 1, chosen by SNCodeType 0 to 6. Any
                // other value leaves all seven flags DBNull, and such a row then counts as 0 in
                // the total below.
                if (SNCodeType == 0)
                {
                    drv["CurrentFramInStockPlanQty"] = 1;//当前出库计划（Frm分片）
                }
                else if (SNCodeType == 1)
                {
                    drv["CurrentFanInStockPlanQty"] = 1;//当前出库计划（Fan分片）
                }
                else if (SNCodeType == 2)
                {
                    drv["CurrentGlassInStockPlanQty"] = 1;//当前出库计划（Gls分片）
                }
                else if (SNCodeType == 3)
                {
                    drv["CurrentWaistInStockPlanQty"] = 1;//当前出库计划（Wai分片）
                }
                else if (SNCodeType == 4)
                {
                    drv["CurrentBoardInStockPlanQty"] = 1;//当前出库计划（Brd分片）
                }
                else if (SNCodeType == 5)
                {
                    drv["CurrentFittingInStockPlanQty"] = 1;//当前出库计划（Ftg分片）
                }
                else if (SNCodeType == 6)
                {
                    drv["CurrentOtherInStockPlanQty"] = 1;//当前出库计划（Oth分片）
                }
                #endregion

                // The key joins the detail ID and the code type, for example "D1-2", so each
                // detail keeps a separate description for each code type.
                string InvoiceDetailID_SNCodeType = InvoiceDetailID + "-" + SNCodeType;

                if (!DictSNDesc.ContainsKey(InvoiceDetailID_SNCodeType))
                {
                    DictSNDesc.Add(InvoiceDetailID_SNCodeType, "");
                }
                // A newline is added only before the second and later entries, so each key holds
                // lines of the form "SNName 入库日期：time" with no leading break.
                if (DictSNDesc[InvoiceDetailID_SNCodeType] != "")
                {
                    DictSNDesc[InvoiceDetailID_SNCodeType] = DictSNDesc[InvoiceDetailID_SNCodeType] + "\n";
                }
                DictSNDesc[InvoiceDetailID_SNCodeType] = DictSNDesc[InvoiceDetailID_SNCodeType] + SNName + " 入库日期：" + time;
            }

            //用于分组的列和用于分片数量合并的列
            ZalveZa.PageCommon.PageCommonHelper.DividingColumnComputeRows dividingComputeRows = new ZalveZa.PageCommon.PageCommonHelper.DividingColumnComputeRows(DataViewPlanQty.Table);
            // The seven flag columns are the ones whose values the helper works with. The loop
            // below reads them from each result row and treats DBNull as 0.
            dividingComputeRows.SetComputeColumn(new string[] { "CurrentFramInStockPlanQty", "CurrentFanInStockPlanQty", "CurrentGlassInStockPlanQty", "CurrentWaistInStockPlanQty", "CurrentBoardInStockPlanQty", "CurrentFittingInStockPlanQty", "CurrentOtherInStockPlanQty" });
            dividingComputeRows.SetDividingColumn(new string[] { "InvoiceDetailID", "ItemNCodeName" });

            DataTable dt_Result = dividingComputeRows.GetComputeResult();

            foreach (DataRow dr in dt_Result.Rows)
            {
                // The total is the sum of the seven flags after grouping, with DBNull counted as
                // 0.
                int intQty = Convert.ToInt32(dr["CurrentFramInStockPlanQty"] == DBNull.Value ? 0 : dr["CurrentFramInStockPlanQty"])
                    + Convert.ToInt32(dr["CurrentFanInStockPlanQty"] == DBNull.Value ? 0 : dr["CurrentFanInStockPlanQty"])
                    + Convert.ToInt32(dr["CurrentGlassInStockPlanQty"] == DBNull.Value ? 0 : dr["CurrentGlassInStockPlanQty"])
                    + Convert.ToInt32(dr["CurrentWaistInStockPlanQty"] == DBNull.Value ? 0 : dr["CurrentWaistInStockPlanQty"])
                    + Convert.ToInt32(dr["CurrentBoardInStockPlanQty"] == DBNull.Value ? 0 : dr["CurrentBoardInStockPlanQty"])
                    + Convert.ToInt32(dr["CurrentFittingInStockPlanQty"] == DBNull.Value ? 0 : dr["CurrentFittingInStockPlanQty"])
                    + Convert.ToInt32(dr["CurrentOtherInStockPlanQty"] == DBNull.Value ? 0 : dr["CurrentOtherInStockPlanQty"]);

                dr["SNInStockQty"] = intQty;

                int snQty = Convert.ToInt32(dr["SNQty"] == DBNull.Value ? 0 : dr["SNQty"]);
                int dic = (intQty - snQty);
                // Status 0 is set when nothing was counted but SNQty is not zero. Otherwise the
                // status is 2 when the count reaches or exceeds SNQty, including when both are 0,
                // and 1 when it falls short.
                if (intQty == 0 && snQty != 0)
                {
                    dr["InStockStatus"] = 0;
                }
                else
                {
                    if (dic >= 0)
                        dr["InStockStatus"] = 2;
                    else
                        dr["InStockStatus"] = 1;
                }

                int invoiceQty = Convert.ToInt32(dr["InvoiceQty"] == DBNull.Value ? 0 : dr["InvoiceQty"]);
                // An InvoiceQty of 0 or DBNull gives 0 and skips the division below.
                if (invoiceQty == 0)
                {
                    dr["CurrentInvoiceQty"] = 0;
                }
                else
                {
                    decimal dlrate = Convert.ToDecimal(snQty) / Convert.ToDecimal(invoiceQty);
                    // dic < 0 means snQty > intQty ≥ 0, so dlrate is positive here and 1/dlrate
                    // cannot divide by zero. Example: SNQty 10, InvoiceQty 5 gives rate 2 and a
                    // unit of 0.50. With 4 counted, the result is 4 × 0.50 = 2.00. The unit is
                    // rounded to 2 places first, so SNQty 3 against InvoiceQty 1 gives a unit of
                    // 0.33.
                    if (dic < 0)
                    {
                        decimal unitInvoiceQty = Convert.ToDecimal(Math.Round(Convert.ToDecimal(1) / dlrate, 2));
                        dr["CurrentInvoiceQty"] = (decimal)intQty * unitInvoiceQty;
                    }
                    else
                    {
                        // When the count meets SNQty, the full InvoiceQty is used.
                        dr["CurrentInvoiceQty"] = invoiceQty;
                    }
                }
            }

            // The grouped table's view replaces the original result, so whatever consumes the
            // result receives the computed columns.
            args.ResultData = dt_Result.DefaultView;
        }

    }
}
