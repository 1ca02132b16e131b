/*
 * Filters and acts on a paged grid of bill-of-material lines tied to invoice details.
 * OnPerformQuery adds conditions to the grid criteria from page parameters, from the nodes checked
 * on the result view (only after the first query) and from the Action parameter, then hands them
 * to the base query. CustomAction turns the selected rows into tab-separated import text and opens
 * a purchase or out-stock bill page with it, choosing the page from Action and the rows' item
 * type. OnRequestReportArgsReady runs the same ID filter as a direct query to feed reports. Each
 * ID list passes through SafeIdList before it is put into SQL text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using System.Data;
using ZalveZa.IUI;
using ZalveZa.IAdapter;
using ZalveZa.BaseType;
using ZalveZa.AppConfig;
using ZalveZa.PageCommon;
using System.Windows.Forms;
using ZalveZa.AppShop;
using ZalveZa.DoorDesign;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.ConfigData;
using ZalveZa.SM.Adapter;

namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// Adds query, button and report behaviour on top of PresentationQueryPerm, which supplies
    /// PageParms, AdapterResult and the query itself.
    /// </summary>
    public class SMInvoiceMeterialList_Query : PresentationQueryPerm
    {
        public SMInvoiceMeterialList_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// False until the first OnPerformQuery sets it, and never reset, so only that first query
        /// skips the checked-node filter.
        /// </summary>
        private bool _hasQueried;

        ///<summary>
        /// 页面操作
        /// 翻页: 设置并可读取: PerformQueryEventArgs.ToPageIndex
        /// 筛选: 设置并可读取: PerformQueryEventArgs.FieldsCriteria
        /// 排序: 设置并可读取: PerformQueryEventArgs.GridCriteria
        /// 回首页:设置并可读取: PerformQueryEventArgs.ToFirstPage
        /// 回末页: 设置并可读取: PerformQueryEventArgs.ToLastPage
        ///</summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // FieldsCriteria and the paging values pass through unchanged; only GridCriteria is
            // extended.
            string FieldsCriteria = e.FieldsCriteria;

            string GridCriteria = e.GridCriteria;

            int ToPageIndex = e.ToPageIndex;

            bool ToFirstPage = e.ToFirstPage, ToLastPage = e.ToLastPage;

            // A missing key gives "", which adds no condition; trailing whitespace is trimmed off.
            string sBOMHeaderIDStr = PageParms.ContainsKey("BOMHeaderIDStr") ? PageParms["BOMHeaderIDStr"].ToString().TrimEnd() : "";
            string sInvoiceDetailIDStr = PageParms.ContainsKey("InvoiceDetailIDStr") ? PageParms["InvoiceDetailIDStr"].ToString().TrimEnd() : "";

            // Every condition adds " and " only when text is already present, so conditions chain
            // in order. Example: empty incoming criteria, BOMHeaderIDStr "5,6" and Action
            // btnGlassList give " BOMHeaderID in (5,6)  and  BOMDoorFormulaType =1 ".
            if (sBOMHeaderIDStr != "")
            {
                if (GridCriteria != "")
                {
                    GridCriteria = GridCriteria + " and ";
                }
                GridCriteria = GridCriteria + " BOMHeaderID in (" + SafeIdList(sBOMHeaderIDStr) + ") ";
            }

            if (sInvoiceDetailIDStr != "")
            {
                if (GridCriteria != "")
                {
                    GridCriteria = GridCriteria + " and ";
                }
                GridCriteria = GridCriteria + " InvoiceDetailID in (" + SafeIdList(sInvoiceDetailIDStr) + ") ";
            }

            // From the second query on, the checked nodes of the result view narrow the rows; the
            // cast requires AdapterResult to be a SMInvoiceMeterialList_Result.
            if (_hasQueried)
            {
                string sitype = "";
                // GREEN clients filter ItemType by the value from GetCheckedNodesSQLForSOLRELIA;
                // all other clients filter BOMDoorStructID by the value from
                // GetCheckedNodesSQLForMT.
                if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.GREEN)
                {
                    ((SMInvoiceMeterialList_Result)AdapterResult).GetCheckedNodesSQLForSOLRELIA(out sitype);
                    if (!string.IsNullOrWhiteSpace(sitype))
                    {
                        if (GridCriteria != "")
                        {
                            GridCriteria = GridCriteria + " and ";
                        }
                        GridCriteria = GridCriteria + " ItemType in (" + SafeIdList(sitype) + ")";
                    }
                }
                else
                {
                    ((SMInvoiceMeterialList_Result)AdapterResult).GetCheckedNodesSQLForMT(out sitype);
                    // These values, "-1", " -3" with its leading space, and "全选", add no structure
                    // filter, so all structures stay visible.
                    if (sitype != "" && sitype != "-1" && sitype != " -3" && sitype != "全选")
                    {
                        if (GridCriteria != "")
                        {
                            GridCriteria = GridCriteria + " and ";
                        }
                        GridCriteria = GridCriteria + " BOMDoorStructID in (" + SafeIdList(sitype) + ")";
                    }
                }

                // An empty selection appends " 1>2", a condition that is never true, so the grid
                // shows no rows. A GREEN value made only of whitespace adds neither the ItemType
                // filter nor this one.
                if (sitype == "")
                {
                    if (GridCriteria != "")
                    {
                        GridCriteria = GridCriteria + " and ";
                    }
                    GridCriteria = GridCriteria + " 1>2";
                }
            }
            else
            {
                // First query: the flag is set and no checked-node condition is added.
                _hasQueried = true;
            }

            // Action limits BOMDoorFormulaType: btnMaterialList to 0, btnGlassList to 1,
            // btnFittingList to 2; any other Action, such as btnMeterial, adds nothing.
            if (PageParms.ContainsKey("Action"))
            {
                if (PageParms["Action"] == "btnMaterialList")
                {
                    if (GridCriteria != "")
                    {
                        GridCriteria = GridCriteria + " and ";
                    }
                    GridCriteria = GridCriteria + " BOMDoorFormulaType =0 ";
                }
                else if (PageParms["Action"] == "btnGlassList")
                {
                    if (GridCriteria != "")
                    {
                        GridCriteria = GridCriteria + " and ";
                    }
                    GridCriteria = GridCriteria + " BOMDoorFormulaType =1 ";
                }
                else if (PageParms["Action"] == "btnFittingList")
                {
                    if (GridCriteria != "")
                    {
                        GridCriteria = GridCriteria + " and ";
                    }
                    GridCriteria = GridCriteria + " BOMDoorFormulaType =2 ";
                }
            }

            // New event args are built because only GridCriteria has changed.
            base.OnPerformQuery(new PerformQueryEventArgs(FieldsCriteria, GridCriteria, ToPageIndex, ToFirstPage, ToLastPage));
        }

        ///<summary>
        /// 处理custom开头的按钮
        ///</summary>
        protected override void CustomAction(string strAction)
        {
            // The base handles the action first; the branches below then run for their own action
            // names.
            base.CustomAction(strAction);

            if (strAction.Equals("btnPurchaseBill"))
            {
                // ReadMultiSelect returns the selected rows; null or none stops with an error
                // message.
                DataTable dataTable = AdapterResult.ReadMultiSelect();

                if (dataTable == null || dataTable.Rows.Count <= 0)
                {
                    WinFunction.ShowErrorMessage("请选择有效行");
                    return;
                }

                // Collects one line per row, lines joined by "\r" and fields by "\t", in the
                // column order written below.
                string ImportItemInfo = "";

                int grint = 0;
                foreach (DataRow grdr in dataTable.Rows)
                {
                    // Rows with a blank ChildItemNCodeID are neither written nor checked for item
                    // type.
                    if (grdr["ChildItemNCodeID"].ToString().TrimEnd() == "")
                    {
                        continue;
                    }
                    if (ImportItemInfo != "")
                    {
                        ImportItemInfo += "\r";
                    }
                    // Blank attributes 1 to 3 are written as "0"; other fields are concatenated as
                    // they are, so a DBNull value gives an empty field.
                    ImportItemInfo += grdr["ChildItemNCodeID"] + "\t"
                        + (grdr["ItemAttrib1Value"].ToString().Equals("") ? "0" : grdr["ItemAttrib1Value"].ToString()) + "\t"
                        + (grdr["ItemAttrib2Value"].ToString().Equals("") ? "0" : grdr["ItemAttrib2Value"].ToString()) + "\t"
                        + (grdr["ItemAttrib3Value"].ToString().Equals("") ? "0" : grdr["ItemAttrib3Value"].ToString()) + "\t"
                        + grdr["ItemAttrib4Value"] + "\t"
                        + grdr["ItemAttrib5Value"] + "\t"
                        + grdr["ItemAttrib6Value"] + "\t"
                        + grdr["ChildItemQty"] + "\t"
                        + grdr["InvoiceName"] + "\t"
                        + grdr["CustomBrand"] + "\t"
                        + grdr["BOMCustomerAutoID"] + "\t"
                        + grdr["MaterialClassType"] + "\t"
                        + grdr["BOMDoorStructNCodeName"] + "\t"
                        + grdr["Description"] + "\t"
                        + grdr["ItemDescription"] + "\t"
                        + grdr["CustomerNCodeName"];

                    // grint keeps the first nonzero item type, with a null ItemType counting as 0.
                    // Example: types 2, 2, 3 show the mismatch message on the third row and open
                    // no page; a 0 after a nonzero type also mismatches.
                    int gr_grint = grdr["ItemType"] == DBNull.Value ? 0 : Convert.ToInt32(grdr["ItemType"]);
                    if (grint == 0)
                    {
                        grint = gr_grint;
                    }
                    else if (grint != gr_grint)
                    {
                        WinFunction.ShowNormalMessage("所选择的原料类型不一致！");
                        return;
                    }

                    // Rows of item type 2 or 3 get a trailing PurchasePrice field, blank written
                    // as "0"; other rows end at CustomerNCodeName.
                    if (grint == 2 || grint == 3)
                    {
                        ImportItemInfo += "\t" + (grdr["PurchasePrice"].ToString() == "" ? "0" : grdr["PurchasePrice"].ToString());
                    }
                }

                // Defaults for the purchase page, kept when Action is missing or matches none of
                // the names below.
                int iBizObjectType = 39003;
                string ctl = "10168";

                if (PageParms.ContainsKey("Action"))
                {
                    if (PageParms["Action"] == "btnMaterialList")
                    {
                        iBizObjectType = 39003;
                        ctl = "10168";
                    }
                    else if (PageParms["Action"] == "btnGlassList")
                    {
                        iBizObjectType = 39004;
                        ctl = "10171";
                    }
                    else if (PageParms["Action"] == "btnFittingList")
                    {
                        iBizObjectType = 39005;
                        ctl = "10173";
                    }
                    else if (PageParms["Action"] == "btnMeterial")
                    {
                        // For btnMeterial the rows' common item type picks the page; type 1 or any
                        // other value keeps the default.
                        if (grint == 2)
                        {
                            iBizObjectType = 39004;
                            ctl = "10171";
                        }
                        else if (grint == 3)
                        {
                            iBizObjectType = 39005;
                            ctl = "10173";
                        }
                    }
                }

                // Opens the chosen page in add mode and passes the import text as ImportItemInfo.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(iBizObjectType.ToString(), "_PageStatus", "_Add",
                    "_BizObjID", ctl, "ImportItemInfo", ImportItemInfo));
                return;
            }

            if (strAction.Equals("btnOutStockBill"))
            {
                // With web registration required and StockBillManager permission absent, the
                // prompt is shown only when mbExpire is set, and the action goes on only if the
                // permission is true after the dialog closes; when mbExpire is not set it goes on
                // without the prompt.
                if (ZalveZa.AppConfig.Settings.NeedWebRegister && !ZalveZa.AppShop.ApplicationPermission.RENVATORGreen_StockBillManager)//网络注册版
                {
                    ZalveZa.PageCommon.frmBuyPrompt mfrm = new frmBuyPrompt("", new List<DayOfWeek?>() { null }, ZalveZa.AppShop.ApplicationPermission.RENVATORGreen_StockBillManager, ZalveZa.PageCommon.StartServer.eSoftWareType.RENVATORBuyMMUIF, -30, "");

                    if (mfrm.mbExpire)
                    {
                        mfrm.ShowDialog();
                        if (!ZalveZa.AppShop.ApplicationPermission.RENVATORGreen_StockBillManager)
                        {
                            return;
                        }
                    }
                }

                // Same selection check as the purchase branch.
                DataTable dataTable = AdapterResult.ReadMultiSelect();

                if (dataTable == null || dataTable.Rows.Count <= 0)
                {
                    WinFunction.ShowErrorMessage("请选择有效行");
                    return;
                }

                // Unlike the purchase text, each line carries InvoiceNo and InvoiceDetailID,
                // orders the last fields differently, keeps blank attributes empty and has no
                // price field.
                string ImportItemInfo = "";
                int grint = 0;
                foreach (DataRow dr in dataTable.Rows)
                {
                    if (dr["ChildItemNCodeID"].ToString().TrimEnd() == "")
                    {
                        continue;
                    }
                    if (ImportItemInfo != "")
                    {
                        ImportItemInfo += "\r";
                    }
                    ImportItemInfo += dr["ChildItemNCodeID"] + "\t"
                        + dr["ItemAttrib1Value"] + "\t"
                        + dr["ItemAttrib2Value"] + "\t"
                        + dr["ItemAttrib3Value"] + "\t"
                        + dr["ItemAttrib4Value"] + "\t"
                        + dr["ItemAttrib5Value"] + "\t"
                        + dr["ItemAttrib6Value"] + "\t"
                        + dr["ChildItemQty"] + "\t"
                        + dr["InvoiceName"] + "\t"
                        + dr["CustomBrand"] + "\t"
                        + dr["InvoiceNo"] + "\t"
                        + dr["InvoiceDetailID"] + "\t"
                        + dr["BOMCustomerAutoID"] + "\t"
                        + dr["MaterialClassType"] + "\t"
                        + dr["BOMDoorStructNCodeName"] + "\t"
                        + dr["ItemDescription"] + "\t"
                        + dr["CustomerNCodeName"] + "\t"
                        + dr["Description"];

                    // Same item-type consistency rule as the purchase branch, stopping before any
                    // page opens.
                    int gritem = dr["ItemType"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ItemType"]);
                    if (grint == 0)
                    {
                        grint = gritem;
                    }
                    else if (grint != gritem)
                    {
                        WinFunction.ShowNormalMessage("所选择的原料类型不一致！");
                        return;
                    }
                }

                // Defaults for the out-stock page, overridden by Action below.
                int iBizObjectType = 38002;
                string ctl = "10148";

                if (PageParms.ContainsKey("Action"))
                {
                    if (PageParms["Action"] == "btnMaterialList")
                    {
                        iBizObjectType = 38002;
                        ctl = "10148";
                    }
                    else if (PageParms["Action"] == "btnGlassList")
                    {
                        iBizObjectType = 38003;
                        ctl = "10154";
                    }
                    else if (PageParms["Action"] == "btnFittingList")
                    {
                        iBizObjectType = 38005;
                        ctl = "10166";
                    }
                    else if (PageParms["Action"] == "btnMeterial")
                    {
                        // For btnMeterial, App_SimpleBill selects another page id for types 1 to
                        // 3; any other type keeps the defaults.
                        switch (grint)
                        {
                            case 1:
                                ctl = ZalveZa.AppShop.ApplicationPermission.App_SimpleBill ? "12423" : "10148";
                                iBizObjectType = 38002;
                                break;
                            case 2:
                                ctl = ZalveZa.AppShop.ApplicationPermission.App_SimpleBill ? "12425" : "10154";
                                iBizObjectType = 38003;
                                break;
                            case 3:
                                ctl = ZalveZa.AppShop.ApplicationPermission.App_SimpleBill ? "12427" : "10166";
                                iBizObjectType = 38005;
                                break;
                        }
                    }
                }

                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(iBizObjectType.ToString(), "_PageStatus", "_Add",
                    "_BizObjID", ctl, "ImportItemInfo", ImportItemInfo));
            }
        }

        ///<summary>
        /// 准备报表数据源
        ///</summary>
        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            // Template type 0 returns without calling the base, leaving args as they arrived.
            if (args.ReportTemplateTypeID == 0)
            {
                return;
            }

            DataTable GridData = new DataTable();
            string BOMHeaderStrID = "";
            string InvoiceDetailStrID = "";

            if (PageParms.ContainsKey("BOMHeaderIDStr"))
            {
                BOMHeaderStrID = PageParms["BOMHeaderIDStr"].ToString().TrimEnd();
            }
            if (PageParms.ContainsKey("InvoiceDetailIDStr"))
            {
                InvoiceDetailStrID = PageParms["InvoiceDetailIDStr"].ToString().TrimEnd();
            }
            // An empty ID list adds no condition, as on the grid. When both lists are empty each
            // becomes "0", so the report query stays valid SQL and matches no bill.
            if ((BOMHeaderStrID == "" || BOMHeaderStrID == null) && (InvoiceDetailStrID == "" || InvoiceDetailStrID == null))
            {
                BOMHeaderStrID = "0";
                InvoiceDetailStrID = "0";
            }

            // Example: BOMHeaderIDStr "5" and no invoice list give " BOMHeaderID in (5) "; when
            // both lists are present they are joined with " and ".
            string sql = (BOMHeaderStrID != "" ? " BOMHeaderID in (" + SafeIdList(BOMHeaderStrID) + ") " : "")
                + (BOMHeaderStrID != "" && InvoiceDetailStrID != "" ? " and " : "")
                + (InvoiceDetailStrID != "" ? " InvoiceDetailID in (" + SafeIdList(InvoiceDetailStrID) + ") " : "");
            // The report rows come from this direct query rather than from the grid, so the
            // checked-node and Action conditions do not apply here.
            GridData = ClientExcuteSQL.ExecuteViewQuery(1000000, sql).ToTable();
            GridData.TableName = "10006";
            args.BizObjID = 10006;
            // Replaces the first table of the data source with a copy of the queried table named
            // "10006", matching BizObjID; the data source must already hold at least one table.
            args.DataSource.Tables.RemoveAt(0);
            args.DataSource.Tables.Add(GridData.Copy());

            base.OnRequestReportArgsReady(args);
        }

        /// <summary>
        /// Returns null or empty input unchanged. Any character other than a digit, comma, minus
        /// sign or whitespace turns the whole list into "0", so the in-list then matches only ID 0.
        /// Example: "3, 7" stays as it is; "3;x" becomes "0".
        /// </summary>
        private static string SafeIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            foreach (char c in ids)
            {
                if (!char.IsDigit(c) && c != ',' && c != '-' && !char.IsWhiteSpace(c))
                {
                    return "0";
                }
            }
            return ids;
        }
    }
}
