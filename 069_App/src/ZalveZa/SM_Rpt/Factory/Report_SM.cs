/*
 * Builds the report-template dropdown for a business object and then fills the report data for the
 * template the user picked. GetReportTemplateTypes adds (template ID, display name) pairs to the
 * args list, using one table for requests from an edit page and another for all other requests.
 * PepareReport works on the same kind of args object in a fixed order. First, a config row with a
 * ReportInfoID or BizObjID 99999 reloads the main table by InvoiceNo and switches the request to
 * 99999. Next it adds barcode image bytes when the main table has an InvoiceSNCode column. Last,
 * it switches on the template ID to hand the args to a builder.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.PageCommon.FastReportTool;
using ZalveZa.PageCommon.FastReportTool.FRHelper;
using ZalveZa.PageCommon;
using ZalveZa.Report.ReportCommonTool;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.SM_Rpt.Factory
{
    /// <summary>
    /// Static-only class with two entry points. Neither returns a value; both change the args
    /// object passed in, so callers read the results back from that object.
    /// </summary>
    public class Report_SM
    {
        /// <summary>
        /// 返回实际要显示在下拉框控件中的报表模板类型列表
        /// 每种业务对象对应的模板类型是不一样的
        /// 因此，要在此处进行判断
        /// </summary>
        public static void GetReportTemplateTypes(RequestReportTemplateTypeArgs e)
        {
            // Requests from an edit page are answered from this table alone. The return after the
            // switch keeps them from also receiving the list-page templates below.
            if (e.ReportIsFromEditPage)
            {
                // A BizObjID with no case adds nothing, so the caller's list stays exactly as it
                // was passed in.
                switch (e.BizObjID)
                {
                    // Only the numeric ID in each pair reaches PepareReport's switch; the Chinese
                    // name is just the text shown to the user. Mixing the plain IDs 200, 201 and
                    // 114 with the FR_ and FR40_ entries is harmless, because every one of these
                    // IDs has its own case in the edit-page dispatch.
                    case 10000:
                        e.ReportTemplateTypes.Add(new ReportTemplateType(200, "客户订单"));
                        e.ReportTemplateTypes.Add(new ReportTemplateType(201, "客户订单(含参数图)"));
                        e.ReportTemplateTypes.Add(new ReportTemplateType(114, "客户订单(含算料结果)"));
                        e.ReportTemplateTypes.Add(new ReportTemplateType(551, "FR_客户订单"));
                        e.ReportTemplateTypes.Add(new ReportTemplateType(553, "FR_客户订单(含图片)"));
                        e.ReportTemplateTypes.Add(new ReportTemplateType(552, "FR_客户订单(含算料结果)"));
                        e.ReportTemplateTypes.Add(new ReportTemplateType(554, "FR40_客户订单(含图片)"));
                        e.ReportTemplateTypes.Add(new ReportTemplateType(555, "FR40_客户订单"));
                        break;
                    case 10016:
                        e.ReportTemplateTypes.Add(new ReportTemplateType(601, "产品公式"));
                        break;
                    // These five business object IDs share the single template 701. PepareReport
                    // handles 701 the same way in both of its branches.
                    case 10143:
                    case 10148:
                    case 10177:
                    case 10183:
                    case 11101:
                        e.ReportTemplateTypes.Add(new ReportTemplateType(701, "FR_库存单(含铝锭价和喷涂费)"));
                        break;
                    // On an edit page, 99999 offers only the three FR_ customer order templates.
                    // PepareReport sends each of them to its merged builder, because it sets
                    // isMerged whenever BizObjID is 99999.
                    case 99999:
                        e.ReportTemplateTypes.Add(new ReportTemplateType(551, "FR_客户订单"));
                        e.ReportTemplateTypes.Add(new ReportTemplateType(553, "FR_客户订单(含图片)"));
                        e.ReportTemplateTypes.Add(new ReportTemplateType(552, "FR_客户订单(含算料结果)"));
                        break;
                    default:
                        break;
                }
                // Returning here matters: without it an edit-page request whose ID also appears
                // below would get both template lists.
                return;
            }

            // Template table for requests that are not from an edit page. The entries reach the
            // dropdown list in the order of the Add calls.
            switch (e.BizObjID)
            {
                // 10004 offers one template, 751, which the list-page dispatch sends to its own
                // prepare class.
                case 10004:
                    e.ReportTemplateTypes.Add(new ReportTemplateType(751, "FR40_含制单人信息"));
                    break;
                // 10006 and 10007 share the longest list. It mixes plain templates in the 100–113
                // range with FR_ (500-series) and FR40_ (524–527) versions of similar reports.
                case 10006:
                case 10007:
                    e.ReportTemplateTypes.Add(new ReportTemplateType(100, "生产单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(109, "生产单(不含图片)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(104, "生产单(分数据源)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(102, "成品标签"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(101, "子物料标签"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(103, "生产总单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(105, "钢化玻璃采购单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(106, "非钢化玻璃采购单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(107, "强化玻璃采购单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(108, "生产单纵向"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(111, "成品标签(条码)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(112, "生产单(结构描述纵向显示)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(113, "子物料(玻璃)标签"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(500, "FR_生产单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(509, "FR_生产单(不含图片)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(504, "FR_生产单(分数据源)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(502, "FR_成品标签"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(501, "FR_子物料标签"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(503, "FR_生产总单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(511, "FR_成品标签(条码)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(512, "FR_生产单(结构描述纵向显示)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(513, "FR_子物料(玻璃)标签"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(514, "FR_在库成品条码"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(515, "FR_型材优化(单张订单优化)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(516, "FR_型材优化(合并订单优化)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(519, "FR_型材优化(单张订单优化-断桥分解)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(517, "FR_工序条码标签"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(508, "FR_子物料标签(含图片)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(518, "FR_生产单(结构描述纵向显示)_不含图片"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(520, "FR_拆分型材后的算料结果"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(524, "FR40_生产单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(525, "FR40_生产单(不含图片)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(526, "FR40_成品标签(条码)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(527, "FR40_子物料标签"));
                    break;
                // 10008 offers only template 800.
                case 10008:
                    e.ReportTemplateTypes.Add(new ReportTemplateType(800, "FR40_带订单明细"));
                    break;
                // Five delivery-related IDs share this list. Template 502 also appears in the
                // 10006/10007 and 11916 lists, so all of them reach the same label builder in
                // PepareReport.
                case 10009:
                case 10041:
                case 10042:
                case 10043:
                case 10135:
                    e.ReportTemplateTypes.Add(new ReportTemplateType(300, "送货单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(301, "信封(每个客户一张)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(502, "FR_成品标签"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(571, "FR_送货单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(573, "FR_送货单(含图片)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(572, "FR_信封(每个客户一张)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(574, "FR40_送货单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(575, "FR40_送货单(含图片)"));
                    break;
                // For 10035, template 552 takes a route of its own in the list-page dispatch: when
                // the request is not merged, BizObjID 10035 is checked before the general 552
                // builder is used.
                case 10035:
                    e.ReportTemplateTypes.Add(new ReportTemplateType(552, "FR_客户订单(含算料结果)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(556, "FR40_客户订单(含算料结果)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(557, "FR40_客户订单(含算料结果不含图)"));
                    break;
                // 10039 and 20011 offer only the two FR40 templates 524 and 525, which share one
                // builder that receives the ID.
                case 10039:
                case 20011:
                    e.ReportTemplateTypes.Add(new ReportTemplateType(524, "FR40_生产单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(525, "FR40_生产单(不含图片)"));
                    break;
                // 10222, 10224 and 20050 get only the two FR40 delivery templates, 574 and 575.
                case 10222:
                case 10224:
                case 20050:
                    e.ReportTemplateTypes.Add(new ReportTemplateType(574, "FR40_送货单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(575, "FR40_送货单(含图片)"));
                    break;
                // 10248 offers 521, 528 and 529, and each has a separate case below.
                case 10248:
                    e.ReportTemplateTypes.Add(new ReportTemplateType(521, "FR_优化结果分型材数据"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(528, "FR40_材料预算表"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(529, "FR40_带算料结果排序"));
                    break;
                // 11916 offers FR_ and FR40_ templates much like the 10006/10007 list, without the
                // plain 100-range ones and with 523 added.
                case 11916:
                    e.ReportTemplateTypes.Add(new ReportTemplateType(500, "FR_生产单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(509, "FR_生产单(不含图片)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(504, "FR_生产单(分数据源)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(502, "FR_成品标签"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(501, "FR_子物料标签"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(503, "FR_生产总单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(511, "FR_成品标签(条码)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(523, "FR_成品标签(条码_不含图片)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(512, "FR_生产单(结构描述纵向显示)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(513, "FR_子物料(玻璃)标签"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(514, "FR_在库成品条码"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(515, "FR_型材优化(单张订单优化)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(516, "FR_型材优化(合并订单优化)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(519, "FR_型材优化(单张订单优化-断桥分解)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(517, "FR_工序条码标签"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(508, "FR_子物料标签(含图片)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(518, "FR_生产单(结构描述纵向显示)_不含图片"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(524, "FR40_生产单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(525, "FR40_生产单(不含图片)"));
                    break;
                // 99999 combines templates offered under several other IDs. PepareReport treats
                // 99999 as merged, so the isMerged-guarded templates 522 and 530 offered here are
                // handled under this ID.
                case 99999:
                    e.ReportTemplateTypes.Add(new ReportTemplateType(551, "FR_客户订单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(553, "FR_客户订单(含图片)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(552, "FR_客户订单(含算料结果)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(500, "FR_生产单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(509, "FR_生产单(不含图片)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(504, "FR_生产单(分数据源)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(502, "FR_成品标签"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(501, "FR_子物料标签"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(503, "FR_生产总单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(511, "FR_成品标签(条码)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(512, "FR_生产单(结构描述纵向显示)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(513, "FR_子物料(玻璃)标签"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(514, "FR_在库成品条码"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(502, "FR_成品标签"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(571, "FR_送货单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(573, "FR_送货单(含图片)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(572, "FR_信封(每个客户一张)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(515, "FR_型材优化(单张订单优化)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(516, "FR_型材优化(合并订单优化)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(517, "FR_工序条码标签"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(508, "FR_子物料标签(含图片)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(518, "FR_生产单(结构描述纵向显示)_不含图片"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(522, "FR_算料版型材优化单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(524, "FR40_生产单"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(525, "FR40_生产单(不含图片)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(554, "FR40_客户订单(含图片)"));
                    e.ReportTemplateTypes.Add(new ReportTemplateType(530, "FR40_算料版型材优化结果清单"));
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// 准备要使用的报表模板数据源
        /// </summary>
        public static void PepareReport(RequestReportArgs e)
        {
            // The config arrives as an object and is cast to DataRow. A null config passes through
            // the cast and makes hasReportInfo false. hasReportInfo is true only when the row
            // exists and its ReportInfoID is not DBNull.
            DataRow templateConfig = (DataRow)e.ReportTemplateConfig;
            bool hasReportInfo = templateConfig != null && templateConfig["ReportInfoID"] != DBNull.Value;

            // This block runs for the 99999 ID or for any template row with a ReportInfoID. In
            // both cases it ends by forcing BizObjID to 99999, so the dispatch below treats the
            // request as merged.
            if (e.BizObjID == 99999 || hasReportInfo)
            {
                if (hasReportInfo)
                {
                    Convert.ToInt64(templateConfig["ReportInfoID"]);
                }

                // The main table is reloaded only when a master record row is present. Otherwise
                // the tables already in DataSource are kept and only renamed below.
                if (e.MTRecordDR != null)
                {
                    DataTable mainTable = e.DataSource.Tables[0];
                    // An empty main table skips the query, because building an empty IN () list is
                    // avoided.
                    if (mainTable.Rows.Count > 0)
                    {
                        // Builds a comma-separated list of quoted invoice numbers with apostrophes
                        // doubled. For example, rows "A1" and "O'B" give 'A1','O''B'.
                        string invoiceNos = "";
                        for (int i = 0; i < mainTable.Rows.Count; i++)
                        {
                            string invoiceNo = mainTable.Rows[i]["InvoiceNo"].ToString().Replace("'", "''");
                            if (invoiceNos != "")
                            {
                                invoiceNos = invoiceNos + ",";
                            }
                            invoiceNos = invoiceNos + "'" + invoiceNo + "'";
                        }

                        // The filter is passed as text and the result is cast to DataView. The
                        // numeric first argument is passed through as it stands.
                        DataView view = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000, "InvoiceNo in (" + invoiceNos + ")");
                        // Clearing the tables drops every table that was in DataSource, including
                        // any beyond index 0. Only a copy of the query result remains.
                        e.DataSource.Tables.Clear();
                        e.DataSource.Tables.Add(view.ToTable());
                        // Setting MTRecordDR to null marks that the data has already been replaced
                        // from the query.
                        e.MTRecordDR = null;
                    }
                }

                // Forcing 99999 makes isMerged true further down. It also means the BizObjID ==
                // 10035 check in the 552 case can never succeed for a request that came through
                // here.
                e.BizObjID = 99999;
                // This assumes DataSource holds at least one table at this point. The first table
                // is renamed to "99999" whether or not the reload above ran.
                e.DataSource.Tables[0].TableName = "99999";
                // With no config row there is no real template, so the first table is passed by
                // reference to be filled from simulation.
                if (templateConfig == null)
                {
                    DataTable simulatedTable = e.DataSource.Tables[0];
                    Reporting2.SimulatedDataFiller.FillFromSimulation(1, ref simulatedTable);
                }
            }

            // Handled is checked only after the merged reload. A request already marked handled
            // skips the barcode step and the dispatch, but keeps any changes made above.
            if (e.Handled)
            {
                return;
            }

            // Unlike the merged block, this step checks for a null DataSource and an empty table
            // collection first. It does nothing unless the first table has an InvoiceSNCode
            // column.
            if (e.DataSource != null && e.DataSource.Tables.Count > 0
                && e.DataSource.Tables[0].Columns.Contains("InvoiceSNCode"))
            {
                DataTable snTable = e.DataSource.Tables[0];
                // The image column is added only once. Running this again keeps the existing
                // column and overwrites the values for rows with a code.
                if (!snTable.Columns.Contains("InvoiceSNCodeImageByte"))
                {
                    snTable.Columns.Add("InvoiceSNCodeImageByte", typeof(byte[]));
                }
                foreach (DataRow row in snTable.Rows)
                {
                    // Trailing spaces are trimmed, so "SN01  " becomes "SN01". A blank or
                    // whitespace-only code is skipped, and that row keeps whatever the image cell
                    // already held (DBNull when the column was just added).
                    string snCode = row["InvoiceSNCode"].ToString().TrimEnd();
                    if (snCode != "")
                    {
                        row["InvoiceSNCodeImageByte"] = ZalveZa.BarcodeLib.Helper.GetBarImageBaseByte(snCode);
                    }
                }
            }

            // Read after the merged block, so isMerged reflects the forced 99999 even when the
            // caller passed a different ID.
            int reportTemplateTypeID = e.ReportTemplateTypeID;
            bool isMerged = e.BizObjID == 99999;

            // Mirrors the edit-page template table and returns at the end, so edit-page requests
            // never reach the list-page switch.
            if (e.ReportIsFromEditPage)
            {
                // Template IDs without a case here, including list-page ones, leave the data as
                // prepared above.
                switch (reportTemplateTypeID)
                {
                    case 114:
                        BomDoorReports2.ReportDataBuilder.BuildReportDataSources(e);
                        break;
                    case 200:
                        BomReports7.BomReportBuilder.PrepareDetailReport(e);
                        break;
                    case 201:
                        Reporting.Bom.BomReportBuilder.PopulateReportData(e);
                        break;
                    // For 551 to 555, each template picks between two builders by isMerged. The
                    // list-page switch repeats the same pairs, so both pages prepare these
                    // templates the same way.
                    case 551:
                        if (isMerged)
                            App.Reporting7.InvoiceReportHelper.PrepareInvoiceDetailSource(e);
                        else
                            DoorWindowReports.ReportDataBuilder.BuildReport(e);
                        break;
                    case 552:
                        if (isMerged)
                            InvoiceReports4.InvoiceReportBuilder.BuildInvoiceReportData(e);
                        else
                            Reporting.Invoice.InvoiceReportHelper.BuildInvoiceReport(e);
                        break;
                    case 553:
                        if (isMerged)
                            InvoiceReports3.InvoiceReportBuilder.BuildInvoiceReport(e);
                        else
                            be.InvoiceReportHelper.PopulateReportData(e);
                        break;
                    // 554 and 555 share one pair of builders. Unlike 524/525 and 574/575 in the
                    // list-page switch, the template ID is not passed as a separate argument.
                    case 554:
                    case 555:
                        if (isMerged)
                            InvoiceReports.InvoiceReportBuilder.BuildInvoiceReport(e);
                        else
                            InvoiceReport.InvoiceReportBuilder.FillReportParms(e);
                        break;
                    case 601:
                        BomDoorReports.BomDoorReportBuilder.BuildBomParameters(e);
                        break;
                    // 701 calls the same method here and in the list-page switch.
                    case 701:
                        PriceReports.AluminumPriceReport.PrepareReport(e);
                        break;
                    default:
                        break;
                }
                // This return keeps a template ID such as 551 from being dispatched a second time
                // by the list-page switch.
                return;
            }

            // List-page dispatch. Most template IDs map to exactly one builder, with no check on
            // isMerged or BizObjID.
            switch (reportTemplateTypeID)
            {
                // Templates 100 through 113 each call a separate builder. No ID in that range is
                // treated as merged.
                case 100:
                    InvoiceReports8.InvoiceReportBuilder.BuildInvoiceReport(e);
                    break;
                case 101:
                    BomLabelReports2.BomLabelReport.BuildReportData(e);
                    break;
                case 102:
                    ReportPrinting.SnLabelReportBuilder.PrepareSnLabelData(e);
                    break;
                case 103:
                    ReportHelpers.ReportHelper.PrepareReportData(e);
                    break;
                case 104:
                    InvoiceReports7.ReportDataBuilder.BuildReportDataSources(e);
                    break;
                case 105:
                    BomReports6.ReportHelper.PrepareReport(e);
                    break;
                case 106:
                    GlassPurchaseReports.ReportDataBuilder.BuildGlassPurchaseReport(e);
                    break;
                case 107:
                    Reports2.ReportDataHelper.BuildReportDataSources(e);
                    break;
                case 108:
                    BomReports5.ReportDataBuilder.PrepareReportData(e);
                    break;
                case 109:
                    InvoiceReports6.InvoiceReportHelper.PrepareInvoiceReport(e);
                    break;
                case 111:
                    BarcodeReport.SnReportBuilder.BuildReport(e);
                    break;
                case 112:
                    DoorReports.DoorReportBuilder.BuildDoorReport(e);
                    break;
                case 113:
                    BomLabelReports.BomLabelReportBuilder.BuildReportData(e);
                    break;
                // 300 and 301 come from the delivery list. 301 uses the same builder as template
                // 572 below.
                case 300:
                    global::Reports.InvoiceReportBuilder.PrepareReportData(e);
                    break;
                case 301:
                    App.SnQtyReports.SnQtyReportBuilder.BuildSnQtyReport(e);
                    break;
                // From here on, the 500-series FR_ templates each dispatch to a single builder,
                // except 522 and 530, which have a condition.
                case 500:
                    InvoiceReportData.InvoiceReportHelper.BuildInvoiceReport(e);
                    break;
                case 501:
                    SalesOrderReports.BomLabelReport.BuildReport(e);
                    break;
                case 502:
                    App.LabelReport.LabelReportBuilder.BuildLabelReport(e);
                    break;
                case 503:
                    Invoicing.ReportHelper.PrepareReportData(e);
                    break;
                case 504:
                    App.Reporting5.InvoiceReportBuilder.BuildInvoiceReport(e);
                    break;
                case 508:
                    App.Reporting.ReportHelper.FillReportData(e);
                    break;
                case 509:
                    SmReports.ReportDataBuilder.BuildReport(e);
                    break;
                case 511:
                    App.Reporting6.InvoiceReportBuilder.PrepareInvoiceReport(e);
                    break;
                case 512:
                    BomDoorReport.DoorReportBuilder.PrepareReportData(e);
                    break;
                case 513:
                    BomReporting.BomReportBuilder.BuildBomReport(e);
                    break;
                case 514:
                    StockReports.StockReportBuilder.BuildStockReport(e);
                    break;
                case 515:
                    BomReports.BomReportBuilder.BuildBomReport(e);
                    break;
                case 516:
                    BomReporting2.BomReportBuilder.BuildBomReport(e);
                    break;
                case 517:
                    Invoice.Reporting.InvoiceReportBuilder.PrepareInvoiceReport(e);
                    break;
                case 518:
                    InvoiceReports5.InvoiceReportHelper.PrepareInvoiceReport(e);
                    break;
                case 519:
                    App.Reporting8.BomReportBuilder.PrepareBomReport(e);
                    break;
                case 520:
                    BomReports3.ReportDataLoader.LoadReportData(e);
                    break;
                case 521:
                    Reporting.ReportDataLoader.PopulateReportSources(e);
                    break;
                // 522 does work only for merged requests. For any other ID the case leaves the
                // data as prepared above.
                case 522:
                    if (isMerged)
                        BomReports4.BomReportHelper.PreviewOptimizedBom(e);
                    break;
                // 524 and 525 share one prepare method, which receives the template ID so it can
                // tell the two apart.
                case 524:
                case 525:
                    ZalveZa.SM_Rpt.FRReportPrepare.FR40_SMInvoiceHeader4Print_All.MakeReport(e, reportTemplateTypeID);
                    break;
                case 526:
                    App.Reports.Invoices.InvoiceReportBuilder.PrepareInvoiceReport(e);
                    break;
                case 527:
                    BomReports8.BomReportBuilder.BuildBomReport(e);
                    break;
                case 528:
                    MaterialReports.MaterialReportBuilder.BuildMaterialReport(e);
                    break;
                case 529:
                    App.ReportGeneration.ReportBuilder.BuildReport(e);
                    break;
                // Like 522, 530 does work only for merged requests.
                case 530:
                    if (isMerged)
                        CuttingReports.CuttingReportBuilder.BuildCuttingReport(e);
                    break;
                case 551:
                    if (isMerged)
                        App.Reporting7.InvoiceReportHelper.PrepareInvoiceDetailSource(e);
                    else
                        DoorWindowReports.ReportDataBuilder.BuildReport(e);
                    break;
                case 552:
                    // Three-way choice: the merged builder first, then a separate builder for
                    // BizObjID 10035, then the general 552 builder. A merged request never reaches
                    // the 10035 test.
                    if (isMerged)
                        InvoiceReports4.InvoiceReportBuilder.BuildInvoiceReportData(e);
                    else if (e.BizObjID == 10035)
                        BomReports9.InvoiceReportBuilder.PopulateInvoiceReport(e);
                    else
                        Reporting.Invoice.InvoiceReportHelper.BuildInvoiceReport(e);
                    break;
                case 553:
                    if (isMerged)
                        InvoiceReports3.InvoiceReportBuilder.BuildInvoiceReport(e);
                    else
                        be.InvoiceReportHelper.PopulateReportData(e);
                    break;
                case 554:
                case 555:
                    if (isMerged)
                        InvoiceReports.InvoiceReportBuilder.BuildInvoiceReport(e);
                    else
                        InvoiceReport.InvoiceReportBuilder.FillReportParms(e);
                    break;
                // 556 and 557, offered only under 10035, share one builder that is not given the
                // ID.
                case 556:
                case 557:
                    SmReportData.ReportDataHelpers.PopulateReportData(e);
                    break;
                case 571:
                    App.Reporting4.ReportBuilder.BuildReport(e);
                    break;
                // 572 uses the same builder as 301, so the FR_ and plain envelope templates are
                // filled by the same code.
                case 572:
                    App.SnQtyReports.SnQtyReportBuilder.BuildSnQtyReport(e);
                    break;
                case 573:
                    InvoiceReports2.InvoiceReportBuilder.PrepareInvoiceReport(e);
                    break;
                // 574 and 575 share one builder that receives the template ID as a second
                // argument.
                case 574:
                case 575:
                    App.Reporting3.InvoiceReportHelper.PrepareInvoiceReport(e, reportTemplateTypeID);
                    break;
                // Same call as the edit-page case 701.
                case 701:
                    PriceReports.AluminumPriceReport.PrepareReport(e);
                    break;
                // 751, offered only under 10004, goes to its own prepare class, which takes only
                // the args.
                case 751:
                    ZalveZa.SM_Rpt.FRReportPrepare.FR_SMInvoiceReturn4CreatedByInfo.MakeReport(e);
                    break;
                // 800, offered only under 10008, has its own builder.
                case 800:
                    InvoiceReports9.InvoiceReportHelper.PrepareInvoiceReport(e);
                    break;
                // An unknown template ID leaves DataSource as prepared above, possibly with the
                // reloaded main table and the added barcode column.
                default:
                    break;
            }
        }
    }
}
