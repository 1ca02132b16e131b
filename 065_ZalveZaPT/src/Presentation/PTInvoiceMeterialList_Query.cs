/*
 * Runs a query page over invoice material and optimization rows and turns the rows the user ticks
 * into downstream documents. When query results arrive, each row is pre-ticked if it has a child
 * item, and the stock grid is re-queried with item/colour clauses built from those rows. Each
 * query's grid criteria come either from the saved PutMeterialHeaderNo or from ID lists in
 * PageParms; after the first query, the structure IDs checked in the result adapter are also
 * applied. CustomAction dispatches toolbar actions. Most of them merge or filter the ticked rows
 * of gridResult, sum quantities per item key and pass the result as tab-separated import text to a
 * dialog page. Others write a cutting text file or an Excel file, save the whole result set, or
 * open cost and outer-order pages. State shared across calls includes PutMeterialHeaderNo,
 * mblnHasQueried, isNoAngle, DTOptimizeResult and dtOtherCost.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.ImportExcel;
using ZalveZa.PT.Adapter;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.PT.Presentation
{
    /// <summary>
    /// 订单中间表查询分层页面厚表单查询类
    /// </summary>
    public partial class PTInvoiceMeterialList_Query : PresentationQueryPerm
    {
        /// <summary>
        /// 当查询返回结果时发生.
        /// </summary>
        /// <param name="args">HandleQueryResultEventArgs类对象。提供处理查询结果数据的方法。</param>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            // The base handler runs first, so the extra column and the stock query below act on
            // the result view it has already received.
            base.OnHandleQueryResult(args);

            // ResultData must be a DataView; any other type makes this cast throw
            // InvalidCastException.
            DataView dvResult = (DataView)args.ResultData;
            // Without this guard, a second query over the same table would call Columns.Add with
            // an existing name, which throws DuplicateNameException.
            if (!dvResult.Table.Columns.Contains("Z_Select"))
            {
                dvResult.Table.Columns.Add("Z_Select", typeof(bool));
            }

            // Only rows whose ChildItemNCodeID is not DBNull are marked; every other row keeps
            // whatever Z_Select already held, which is null for a freshly added column.
            foreach (DataRowView drv in dvResult)
            {
                if (drv["ChildItemNCodeID"] != DBNull.Value)
                {
                    drv["Z_Select"] = 1;
                }
            }

            // Every load of the result view also refreshes gridStock, so the stock grid always
            // reflects the rows just returned.
            QueryStockBySelect(dvResult);
        }

        /// <summary>
        /// The last filter text built by QueryStockBySelect; it is assigned together with
        /// gridStock.QueryFilter.
        /// </summary>
        private string m_FilterString = "";

        /// <summary>
        /// Builds an OR-joined filter of item/colour pairs from the view and reruns the stock grid.
        /// Example: rows (5, "Red") and (7, "Blue") give "(ItemNCodeID=5 and ItemAttrib4='Red') or
        /// (ItemNCodeID=7 and ItemAttrib4='Blue')". When blnIsOriginalColor is true, each row also
        /// adds a clause for the same ID paired with strOriginalColor.
        /// </summary>
        private void QueryStockBySelect(DataView dv)
        {
            string strFilter = "";
            foreach (DataRowView dr in dv)
            {
                // DBNull.ToString() returns "", so a null child ID ends up in the skip test below.
                string strItemNCodeID = dr["ChildItemNCodeID"].ToString();
                string strItemAttrib4Value = dr["ItemAttrib4Value"].ToString();

                // Rows without a child item add nothing. If every row is skipped, the filter stays
                // "" and the stock grid is queried with an empty filter.
                if (strItemNCodeID == "")
                {
                    continue;
                }
                // The separator goes only between clauses, so the first clause carries no leading
                // " or ".
                if (strFilter != "")
                {
                    strFilter = strFilter + " or ";
                }
                // The item ID goes in unquoted as a number, while the colour passes through
                // EscapeSqlText so that an apostrophe in it is doubled rather than ending the
                // literal.
                strFilter = strFilter + "(ItemNCodeID=" + strItemNCodeID + " and ItemAttrib4='" + EscapeSqlText(strItemAttrib4Value) + "')";

                // When the original-colour option is off, the loop moves to the next row after the
                // single item/colour clause.
                if (!blnIsOriginalColor)
                {
                    continue;
                }
                // The filter is non-empty at this point because a clause was just appended, so the
                // separator is added without a check.
                strFilter = strFilter + " or ";
                strFilter = strFilter + "(ItemNCodeID=" + strItemNCodeID + " and ItemAttrib4='" + EscapeSqlText(strOriginalColor) + "')";
            }

            // The filter is stored and set on the grid before PerformQuery, so the query runs with
            // this row set's filter rather than the previous one.
            m_FilterString = strFilter;
            gridStock.QueryFilter = strFilter;
            gridStock.PerformQuery();
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' literal; for example
        /// O'Neil becomes O''Neil. A null input is returned as null, and string concatenation then
        /// inserts nothing.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated text into a list of numbers only. Each part is trimmed, parsed
        /// as Int64 and re-emitted with invariant formatting. Example: "12, 7,abc,,3" gives
        /// "12,7,3". Input with no numeric part gives "0", so an "in (...)" built from the result
        /// is never empty. A null value would throw on Split; the caller passes TrimEnd results,
        /// which are never null.
        /// </summary>
        private static string ToIdList(string value)
        {
            List<string> lstIds = new List<string>();
            foreach (string strPart in value.Split(','))
            {
                long nId;
                // NumberStyles.Integer also accepts a leading sign, so "-5" is kept as -5, while
                // "1.5" and "1e3" fail and are dropped.
                if (long.TryParse(strPart.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out nId))
                {
                    lstIds.Add(nId.ToString(CultureInfo.InvariantCulture));
                }
            }
            // The "0" fallback keeps the SQL syntax valid when nothing parsed.
            return lstIds.Count == 0 ? "0" : string.Join(",", lstIds.ToArray());
        }

        /// <summary>
        /// 当执行查询时发生.
        /// </summary>
        /// <param name="e">PerformQueryEventArgs类对象.</param>
        //  说明: e.FieldsCriteria: 查询的条件信息，是一个SQL语句中“WHERE”之后的语句
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // The incoming values are copied because a new PerformQueryEventArgs is built at the
            // end with only the grid criteria changed.
            string strFieldsCriteria = e.FieldsCriteria;
            string strGridCriteria = e.GridCriteria;
            int nToPageIndex = e.ToPageIndex;
            bool bToFirstPage = e.ToFirstPage;
            bool bToLastPage = e.ToLastPage;

            // A non-empty PutMeterialHeaderNo selects rows tied to that saved header number;
            // otherwise the rows come from the BOM header and invoice detail IDs passed in
            // PageParms.
            if (PutMeterialHeaderNo != "")
            {
                string strCuttingConfig = string.Empty;
                // The header number is escaped and quoted, and the query returns the
                // BOMCustomerAutoID values recorded for it in PTPutMeterialCalItem.
                DataView dvCalItem = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery("select BOMCustomerAutoID from PTPutMeterialCalItem where PutMeterialHeaderNo='" + EscapeSqlText(PutMeterialHeaderNo) + "'");
                // The IDs are joined with commas; the comma goes before every value except the
                // first, e.g. rows 11 and 12 give "11,12".
                foreach (DataRow r in dvCalItem.Table.Rows)
                {
                    if (strCuttingConfig != "")
                    {
                        strCuttingConfig += ",";
                    }
                    strCuttingConfig += r["BOMCustomerAutoID"].ToString();
                }
                // The collected IDs become an in-list on BOMCustomerAutoID that is appended to the
                // existing grid criteria.
                strGridCriteria = strGridCriteria + "BOMCustomerAutoID in (" + strCuttingConfig.TrimEnd(',') + ")";
            }
            else
            {
                // " and " is added only when earlier criteria exist, so the clause below can also
                // stand alone.
                if (strGridCriteria != "")
                {
                    strGridCriteria = strGridCriteria + " and ";
                }
                // With this fixed at "0", the or-branch of the clause below admits the rows whose
                // BOMHeaderID is 0.
                string strOtherHeaderIDs = "0";
                // PageParms is cast to a string dictionary, and the indexer throws
                // KeyNotFoundException when BOMHeaderIDStr or InvoiceDetailIDStr is absent.
                string StrMatchInfo = ((System.Collections.Generic.Dictionary<string, string>)this.PageParms)["BOMHeaderIDStr"].ToString().TrimEnd();
                string StrMatchOther = ((System.Collections.Generic.Dictionary<string, string>)this.PageParms)["InvoiceDetailIDStr"].ToString().TrimEnd();
                // Empty parameters become "0", and ToIdList then keeps only numeric parts, so both
                // in-lists below always contain at least one number.
                if (string.IsNullOrEmpty(StrMatchInfo)) StrMatchInfo = "0";
                if (string.IsNullOrEmpty(StrMatchOther)) StrMatchOther = "0";
                StrMatchInfo = ToIdList(StrMatchInfo);
                StrMatchOther = ToIdList(StrMatchOther);
                // Example: BOMHeaderIDStr "3,4" and InvoiceDetailIDStr "9" produce
                // "BOMDoorFormulaType=0 and ((BOMHeaderID in (3,4) and InvoiceDetailID in (9)) or
                // BOMHeaderID in (0)) ".
                strGridCriteria = strGridCriteria + "BOMDoorFormulaType=0 and ((BOMHeaderID in (" + StrMatchInfo + ") and InvoiceDetailID in (" + StrMatchOther + ")) or BOMHeaderID in (" + strOtherHeaderIDs + ")) ";
            }

            // The structure filter applies only from the second query onward; the first call just
            // sets the flag, so the first result set is not narrowed by structure.
            if (mblnHasQueried)
            {
                // Receives the checked structure IDs from the result adapter as one string.
                string strStructIDs = "";
                ((PTInvoiceMeterialList_Result)this.AdapterResult).GetCheckedItemIds(out strStructIDs);
                // An empty string and the three values "-1", " -3" (with its leading space) and
                // "全选" add no in-list; any other text is used directly as the BOMDoorStructID
                // in-list.
                if (strStructIDs != "" && strStructIDs != "-1" && strStructIDs != " -3" && strStructIDs != "全选")
                {
                    strGridCriteria = strGridCriteria + " and BOMDoorStructID in (" + strStructIDs + ")";
                }
                // When nothing is checked, the always-false "1>2" is appended, so the query
                // returns no rows instead of every row.
                if (strStructIDs == "")
                {
                    strGridCriteria = strGridCriteria + " and 1>2";
                }
            }
            else
            {
                // Marks that one query has run, so later queries apply the checked-structure
                // filter above.
                mblnHasQueried = true;
            }

            // Field criteria and paging are passed through unchanged; only the grid criteria are
            // replaced.
            base.OnPerformQuery(new PerformQueryEventArgs(strFieldsCriteria, strGridCriteria, nToPageIndex, bToFirstPage, bToLastPage));
        }

        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            // The base method fills args.DataSource first; this override then adds two more tables
            // to it.
            base.OnRequestReportArgsReady(args);

            // The live optimization table is renamed "DTOptimizeResult", and its copy added below
            // keeps that name in the report dataset.
            DTOptimizeResult.TableName = "DTOptimizeResult";
            // Any table already named "型材优化结果" is dropped before the optimization copy is added.
            if (args.DataSource.Tables.Contains("型材优化结果"))
            {
                args.DataSource.Tables.Remove("型材优化结果");
            }
            // A copy is added because a DataTable can belong to only one DataSet, and the report
            // then gets its own rows apart from the on-screen table.
            args.DataSource.Tables.Add(DTOptimizeResult.Copy());

            // The header number goes in unquoted. An empty number falls back to
            // "PutMeterialHeaderNo=0", so the filter is always a complete comparison.
            string strFilter = "PutMeterialHeaderNo=" + PutMeterialHeaderNo;
            if (PutMeterialHeaderNo == "")
            {
                strFilter = "PutMeterialHeaderNo=0";
            }
            int nRet = 0;
            enDataProxyError enErr = 0;
            string strErrText = "";

            // WSSynCaller.GetOnePage reports failure through nRet, enErr and strErrText, which
            // ParseDBReturn handles on the next line.
            DataView dvMaterial = WSSynCaller.GetOnePage(false, 2007700, strFilter, ref nRet, ref enErr, ref strErrText);
            WinFunction.ParseDBReturn(nRet, enErr, strErrText);

            // The returned table is copied so the dataset owns a table detached from the proxy's
            // view.
            DataTable dtMaterial = dvMaterial.Table.Copy();
            // The copy is given an empty name, and the same empty name is then used for the
            // Contains check and the removal.
            dtMaterial.TableName = "";
            if (args.DataSource.Tables.Contains(dtMaterial.TableName))
            {
                args.DataSource.Tables.Remove(dtMaterial.TableName);
            }
            args.DataSource.Tables.Add(dtMaterial);
        }

        //客户端动作  
        protected override void CustomAction(string strAction)
        {
            // The base action runs first for every action string; the branches below handle only
            // the names they test and return when done.
            base.CustomAction(strAction);

            // Ticked optimization rows are merged and summed per item, length and colour, then
            // passed as import text to a new page (page 39003, business object 10168).
            if (strAction == "btnMeterialproduction")
            {
                try
                {
                    // The permission check comes before any grid data is read.
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_AddProduceStock");
                    DataView dvOptimizeResult = (DataView)((AdapterResultGrid)gridResult).ReadDataSource();
                    // Work is done on a copy, so the RowFilter and the merge below leave
                    // gridResult's own table untouched.
                    DataTable dtOptimizeResult = dvOptimizeResult.Table.Copy();
                    dtOptimizeResult.DefaultView.RowFilter = "Z_Select=1";
                    // Only rows with Z_Select=1 reach MergeSameItems, which collapses rows that
                    // share the item ID and ItemAttrib1 to 6 into one and sums their quantities.
                    DataTable dtOptimizeResult1 = MergeSameItems(dtOptimizeResult.DefaultView.ToTable());
                    // Clone gives the schema without rows. RowIndex holds each kept row's 1-based
                    // position in the merged table.
                    DataTable dtResult = dvOptimizeResult.Table.Clone();
                    dtResult.Columns.Add("RowIndex", typeof(int));
                    // Maps the key "ItemNCodeID,ItemAttrib1,ItemAttrib4" to the total
                    // SndPutMeterialQty for that key.
                    Dictionary<string, decimal> hashItemNcode = new Dictionary<string, decimal>(0);
                    string strItemNCode = string.Empty;
                    decimal dSndPutMeterialQty = 0;
                    string strItemNCodes = "";
                    for (int n = 0; n < dtOptimizeResult1.Rows.Count; n++)
                    {
                        DataRow dr = dtOptimizeResult1.Rows[n];
                        // The filtered table already contains only ticked rows, so in practice
                        // this test skips merged rows whose ItemNCode is DBNull.
                        if (dr["Z_Select"] != null && dr["Z_Select"] != DBNull.Value && Convert.ToBoolean(dr["Z_Select"]) && dr["ItemNCode"] != DBNull.Value)
                        {
                            // Example key: item 101, length 6000, colour White give
                            // "101,6000,White". Rows that MergeSameItems kept apart because of
                            // ItemAttrib2, 3, 5 or 6 can share this key and are summed here.
                            strItemNCode = string.Format("{0},{1},{2}",
                                dr["ItemNCodeID"].ToString().TrimEnd(),
                                dr["ItemAttrib1"].ToString().TrimEnd(),
                                dr["ItemAttrib4"].ToString().TrimEnd());
                            // TryParse sets the quantity to 0 when the text does not parse, so a
                            // bad value adds nothing to the sum.
                            decimal.TryParse(dr["SndPutMeterialQty"].ToString(), out dSndPutMeterialQty);
                            //加并保存所打勾的行的数量
                            if (!hashItemNcode.ContainsKey(strItemNCode)) hashItemNcode.Add(strItemNCode, dSndPutMeterialQty);
                            else hashItemNcode[strItemNCode] = hashItemNcode[strItemNCode] + dSndPutMeterialQty;
                            DataRow targetRow = dtResult.NewRow();
                            targetRow.ItemArray = dr.ItemArray;
                            // RowIndex is n+1 of the merged table, so a skipped row leaves a gap
                            // in the numbering (1, 3, …).
                            targetRow["RowIndex"] = n + 1;
                            dtResult.Rows.Add(targetRow);
                            strItemNCodes = strItemNCodes + dr["ItemNCode"].ToString() + ",";
                        }
                    }

                    // dtResult counts the rows that passed the test; when none did, the user is
                    // told and no page opens.
                    if (dtResult.Rows.Count == 0)
                    {
                        WinFunction.ShowNormalMessage("请先选择有效的优化结果行！");
                        return;
                    }

                    // The log entry fields are set on the page before CommonHelper.SysLog writes
                    // them.
                    mstrLogModule = "算料派单/PMC管理";
                    mstrLogOperation = "操作";
                    mstrLogContent = "订单流程_算料派单/PMC管理_材料清单_材料清单_生成采购单";
                    mstrLogDetail = string.Format("", strItemNCodes);
                    CommonHelper.SysLog(mstrLogModule, mstrLogOperation, mstrLogContent, mstrLogDetail);

                    #region 已存在的单据优化结果明细.

                    // The invoice detail IDs come from the ticked rows of gridMeterial, not from
                    // gridResult.
                    string optimizedFormDetailIDs = CollectSelectedInvoiceIds();
                    if (!string.IsNullOrEmpty(optimizedFormDetailIDs))
                    {
                        // QueryInvoiceDetails returns only the details that already have a
                        // non-zero OptimizeToStockBillNo, so any row returned here means some
                        // selected material was already turned into a document.
                        DataView dvMaterials = QueryInvoiceDetails(optimizedFormDetailIDs);
                        if (dvMaterials != null && dvMaterials.Count > 0)
                        {
                            List<string> onlyFormNos = new List<string>(0);
                            foreach (DataRowView drvMaterial in dvMaterials)
                            {
                                // The distinct CustomBrand values of those details are listed in
                                // the warning, in first-seen order.
                                string formNo = drvMaterial["CustomBrand"].ToString().TrimEnd();
                                if (!onlyFormNos.Contains(formNo))
                                    onlyFormNos.Add(formNo);
                            }
                            string timestmp = "所选的优化结果行中，包含已生成型材领料单的材料行。";
                            if (onlyFormNos.Count > 0)
                                timestmp += string.Format("\n行号：{0}", string.Join(",", onlyFormNos.ToArray()));
                            timestmp += "\n确定继续？";
                            // Any answer other than Yes cancels the whole action before the page
                            // opens.
                            if (WinFunction.ShowConfirmMessage(timestmp) != DialogResult.Yes)
                                return;
                        }
                    }
                    #endregion

                    string strBizObjID = "10168";
                    string strPageID = "39003";
                    string strImportItemInfo = "";
                    // Each key becomes one "\r"-separated line of eight tab-separated fields: ID,
                    // length, two empty fields, colour, two empty fields, quantity. Example: key
                    // "101,6000,White" with total 5 gives "101\t6000\t\t\tWhite\t\t\t5".
                    foreach (string strKey in hashItemNcode.Keys)
                    {
                        if (strImportItemInfo != "") strImportItemInfo = strImportItemInfo + "\r";
                        string[] strTempArr = strKey.Split(',');
                        strImportItemInfo = strImportItemInfo + strTempArr[0] + "\t";
                        strImportItemInfo = strImportItemInfo + strTempArr[1] + "\t";
                        strImportItemInfo = strImportItemInfo + "\t";
                        strImportItemInfo = strImportItemInfo + "\t";
                        strImportItemInfo = strImportItemInfo + strTempArr[2] + "\t";
                        strImportItemInfo = strImportItemInfo + "\t";
                        strImportItemInfo = strImportItemInfo + "\t";
                        strImportItemInfo = strImportItemInfo + hashItemNcode[strKey].ToString();
                    }

                    // The page ID comes first, followed by alternating name/value strings;
                    // OptimizedInvoiceDetailIDs passes on the same IDs that were checked above.
                    ZalveZa.BaseType.RequestPage.ShowDialogPage((IPageApp)ZalveZa.BaseType.RequestPage.GetPageByURLParams(new string[] {
                        strPageID,
                        "_PageStatus", "_Add",
                        "_BizObjID", strBizObjID,
                        "ImportItemInfo", strImportItemInfo,
                        "MeterialOptimize", "1",
                        "Description", "由型材优化生成。",
                        "OptimizedInvoiceDetailIDs", optimizedFormDetailIDs }));
                }
                catch (Exception err) { WinFunction.DealWithError(err); }
                // Returning here keeps the later action tests from running; the catch sends any
                // exception from the branch to WinFunction.DealWithError.
                return;
            }

            // These three actions share one path. btnMeterial uses each row's own item. The split
            // actions replace an item that has a childA part with two lines, one for part A and
            // one for part B. Split4Blank also replaces both colours with the configured blank
            // colour.
            if (strAction == "btnMeterial" ||
                strAction == "btnMeterialSplit4Bill" ||
                strAction == "btnMeterialSplit4Blank")
            {
                try
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_AddProduceStock");
                    string strItemNCodes = "";
                    // The full data source is read here, while the ticked rows used to decide the
                    // optimize type are read separately below.
                    DataView dvOptimizeResult = (DataView)((AdapterResultGrid)gridResult).ReadDataSource();
                    DataTable dtOptimizeResult = dvOptimizeResult.Table.Copy();
                    string strSelectedType = "";
                    string strOptimizeItemType = "";
                    // The rows ticked in the grid decide which OptimizeItemType values take part.
                    List<DataRow> lstSelectedRows = ((AdapterResultGrid)gridResult).ReadSelectedCheckBox();
                    List<string> lstOptimizeItemTypes = new List<string>(0);
                    // Collects the distinct OptimizeItemType values. With exactly one,
                    // strOptimizeItemType keeps it; with none ticked, it stays "".
                    foreach (DataRow drSelected in lstSelectedRows)
                    {
                        strOptimizeItemType = drSelected["OptimizeItemType"].ToString();
                        if (!lstOptimizeItemTypes.Contains(strOptimizeItemType))
                        {
                            lstOptimizeItemTypes.Add(strOptimizeItemType);
                        }
                    }
                    // More than one distinct type is treated as the mixed value "2", which leads
                    // to the choice dialog below.
                    if (lstOptimizeItemTypes.Count > 1)
                    {
                        strOptimizeItemType = "2";
                    }

                    if (strOptimizeItemType == "2")
                    {
                        // The form returns the type the user picked in OptimizeItemType, and
                        // mbDialogResult false means the user cancelled.
                        using (frmStockMeterial frmStock = new frmStockMeterial())
                        {
                            ZalveZa.BaseType.RequestPage.ShowDialogPage((IPageApp)frmStock);
                            strSelectedType = frmStock.OptimizeItemType;
                            if (!frmStock.mbDialogResult)
                            {
                                return;
                            }
                            // Choosing "2" keeps both types after an extra Yes/No warning that the
                            // two materials may sit in different stock; any other choice keeps
                            // only ticked rows of that type.
                            if (strSelectedType == "2")
                            {
                                if (MessageBox.Show("两种材料可能存放在不同库存，建议分开做领料单，是否继续？", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                                {
                                    return;
                                }
                                dtOptimizeResult.DefaultView.RowFilter = "Z_Select=1";
                            }
                            else
                            {
                                dtOptimizeResult.DefaultView.RowFilter = "Z_Select=1 and OptimizeItemType=" + strSelectedType;
                            }
                        }
                    }
                    else
                    {
                        // An empty type becomes the literal '' so the RowFilter stays valid. For
                        // example type 0 gives "Z_Select=1 and OptimizeItemType=0".
                        dtOptimizeResult.DefaultView.RowFilter = "Z_Select=1 and OptimizeItemType=" + (strOptimizeItemType == "" ? "''" : strOptimizeItemType);
                    }

                    // The rows of the filtered view are merged before the keys are built, so
                    // duplicates are summed both by MergeSameItems and by the key dictionary.
                    DataTable dtOptimizeResult1 = MergeSameItems(dtOptimizeResult.DefaultView.ToTable());
                    DataTable dtResult = dvOptimizeResult.Table.Clone();
                    dtResult.Columns.Add("RowIndex", typeof(int));
                    Dictionary<string, decimal> hashItemNcode = new Dictionary<string, decimal>(0);
                    string strItemNCode = string.Empty;
                    decimal dSndPutMeterialQty = 0;
                    // n numbers the output rows across the loop; a split row adds two lines and
                    // raises n by 2.
                    int n = 0;
                    for (int i = 0; i < dtOptimizeResult1.Rows.Count; i++)
                    {
                        DataRow dr = dtOptimizeResult1.Rows[i];
                        // Rows that are not ticked or have no ItemNCode are skipped entirely.
                        if (dr["Z_Select"] != null && dr["Z_Select"] != DBNull.Value && Convert.ToBoolean(dr["Z_Select"]) && dr["ItemNCode"] != DBNull.Value)
                        {
                            // A quantity that does not parse counts as 0. In a split, the A and B
                            // parts each receive the full quantity.
                            decimal.TryParse(dr["SndPutMeterialQty"].ToString(), out dSndPutMeterialQty);
                            DataRow targetRow = dtResult.NewRow();

                            // Inside this block the action is one of the three names, so this test
                            // is true only for btnMeterial.
                            if (strAction == "btnMeterial" || strAction != "btnMeterialSplit4Bill" && strAction != "btnMeterialSplit4Blank")
                            {
                                #region 取主料数量
                                // Keys use '&' and five parts: ID, length, colour, note,
                                // BillCustomBrand. The note is empty for the main item. Example:
                                // "101&6000&White&&A01,B02".
                                strItemNCode = string.Format("{0}&{1}&{2}&{3}&{4}",
                                    dr["ItemNCodeID"].ToString().TrimEnd(),
                                    dr["ItemAttrib1"].ToString().TrimEnd(),
                                    dr["ItemAttrib4"].ToString().TrimEnd(),
                                    "",
                                    dr["BillCustomBrand"]);
                                //加并保存所打勾的行的数量
                                if (!hashItemNcode.ContainsKey(strItemNCode)) hashItemNcode.Add(strItemNCode, dSndPutMeterialQty);
                                else hashItemNcode[strItemNCode] = hashItemNcode[strItemNCode] + dSndPutMeterialQty;
                                //保存所打勾的行的
                                n++;
                                targetRow = dtResult.NewRow();
                                targetRow.ItemArray = dr.ItemArray;
                                targetRow["RowIndex"] = n;
                                dtResult.Rows.Add(targetRow);
                                #endregion
                            }
                            else if (dr["childAItemNCodeID"].ToString().TrimEnd() != "")
                            {
                                // Child colours are the defaults; for Split4Blank they are
                                // replaced by the configured colour below.
                                string strAColor = dr["childAItemColor"].ToString().TrimEnd();
                                string strBColor = dr["childBItemColor"].ToString().TrimEnd();
                                string strMeterColorName = "";
                                string strMeterColorName_B = "";
                                #region 取胚料
                                // For the blank-colour split, the configured PTAluminiumBlankColor
                                // replaces both colours, and the original colours are kept in the
                                // note field.
                                if (strAction == "btnMeterialSplit4Blank")
                                {
                                    string strColor = "";
                                    ZalveZa.AppConfig.Settings.GetConfigValue("PTAluminiumBlankColor", ref strColor);
                                    // A missing configuration stops the whole action before any
                                    // page opens.
                                    if (strColor == "")
                                    {
                                        WinFunction.ShowNormalMessage("请先选在系統配置設置胚料顏色！");
                                        return;
                                    }
                                    strAColor = strBColor = strColor;
                                    // Example note: a childA colour White gives "源A料颜色:[White]".
                                    // Because the note is part of the key, rows that differ only
                                    // in source colour stay on separate lines.
                                    strMeterColorName = "源A料颜色:[" + dr["childAItemColor"].ToString().TrimEnd() + "]";
                                    strMeterColorName_B = "源B料颜色:[" + dr["childBItemColor"].ToString().TrimEnd() + "]";
                                }
                                #endregion
                                #region 拆分A料
                                // The part A key uses the childA item ID, the shared length and
                                // either the A colour or the blank colour.
                                strItemNCode = string.Format("{0}&{1}&{2}&{3}&{4}",
                                    dr["childAItemNCodeID"].ToString().TrimEnd(),
                                    dr["ItemAttrib1"].ToString().TrimEnd(),
                                    strAColor,
                                    strMeterColorName,
                                    dr["BillCustomBrand"]);
                                //加并保存所打勾的行的数量
                                if (!hashItemNcode.ContainsKey(strItemNCode)) hashItemNcode.Add(strItemNCode, dSndPutMeterialQty);
                                else hashItemNcode[strItemNCode] = hashItemNcode[strItemNCode] + dSndPutMeterialQty;
                                //保存所打勾的行的
                                n++;
                                targetRow = dtResult.NewRow();
                                targetRow.ItemArray = dr.ItemArray;
                                targetRow["RowIndex"] = n;
                                dtResult.Rows.Add(targetRow);
                                #endregion
                                #region 拆分B料
                                // Part B is keyed the same way and adds its own output row, so one
                                // ticked source row yields two import lines.
                                strItemNCode = string.Format("{0}&{1}&{2}&{3}&{4}",
                                    dr["childBItemNCodeID"].ToString().TrimEnd(),
                                    dr["ItemAttrib1"].ToString().TrimEnd(),
                                    strBColor,
                                    strMeterColorName_B,
                                    dr["BillCustomBrand"]);
                                //加并保存所打勾的行的数量
                                if (!hashItemNcode.ContainsKey(strItemNCode)) hashItemNcode.Add(strItemNCode, dSndPutMeterialQty);
                                else hashItemNcode[strItemNCode] = hashItemNcode[strItemNCode] + dSndPutMeterialQty;
                                //保存所打勾的行的
                                n++;
                                targetRow = dtResult.NewRow();
                                targetRow.ItemArray = dr.ItemArray;
                                targetRow["RowIndex"] = n;
                                dtResult.Rows.Add(targetRow);
                                #endregion
                            }
                            else
                            {
                                // A split action on a row without a childA item falls back to the
                                // main item, keyed exactly as in btnMeterial.
                                strItemNCode = string.Format("{0}&{1}&{2}&{3}&{4}",
                                    dr["ItemNCodeID"].ToString().TrimEnd(),
                                    dr["ItemAttrib1"].ToString().TrimEnd(),
                                    dr["ItemAttrib4"].ToString().TrimEnd(),
                                    "",
                                    dr["BillCustomBrand"]);
                                //加并保存所打勾的行的数量
                                if (!hashItemNcode.ContainsKey(strItemNCode)) hashItemNcode.Add(strItemNCode, dSndPutMeterialQty);
                                else hashItemNcode[strItemNCode] = hashItemNcode[strItemNCode] + dSndPutMeterialQty;
                                //保存所打勾的行的
                                n++;
                                targetRow = dtResult.NewRow();
                                targetRow.ItemArray = dr.ItemArray;
                                targetRow["RowIndex"] = n;
                                dtResult.Rows.Add(targetRow);
                            }
                        }
                    }

                    // The count check runs after the split, so only the rows that produced a key
                    // count.
                    if (dtResult.Rows.Count == 0)
                    {
                        WinFunction.ShowNormalMessage("请先选择有效的优化结果行！");
                        return;
                    }

                    #region 已存在的单据优化结果明细.

                    // The same existing-document check as in the earlier branch runs before the
                    // page opens.
                    string optimizedFormDetailIDs = CollectSelectedInvoiceIds();
                    if (!string.IsNullOrEmpty(optimizedFormDetailIDs))
                    {
                        DataView dvMaterials = QueryInvoiceDetails(optimizedFormDetailIDs);
                        if (dvMaterials != null && dvMaterials.Count > 0)
                        {
                            List<string> onlyFormNos = new List<string>(0);
                            foreach (DataRowView drvMaterial in dvMaterials)
                            {
                                string formNo = drvMaterial["CustomBrand"].ToString().TrimEnd();
                                if (!onlyFormNos.Contains(formNo))
                                    onlyFormNos.Add(formNo);
                            }
                            string timestmp = "所选的优化结果行中，包含已生成型材领料单的材料行。";
                            if (onlyFormNos.Count > 0)
                                timestmp += string.Format("\n行号：{0}", string.Join(",", onlyFormNos.ToArray()));
                            timestmp += "\n确定继续？";
                            if (WinFunction.ShowConfirmMessage(timestmp) != DialogResult.Yes)
                                return;
                        }
                    }
                    #endregion

                    #region 生成型材领料单

                    // App_SimpleBill switches the business object ID passed to page 38002.
                    string strBizObjID = "10148";
                    string strPageID = "38002";
                    if (ZalveZa.AppShop.ApplicationPermission.App_SimpleBill == true)
                    {
                        strBizObjID = "12423";
                    }

                    // Each key becomes a "\r"-separated line of ten tab-separated fields: ID,
                    // length, two empty fields, colour, two empty fields, quantity, note, brands.
                    string strImportItemInfo = "";
                    foreach (string strKey in hashItemNcode.Keys)
                    {
                        if (!string.IsNullOrEmpty(strImportItemInfo)) strImportItemInfo = strImportItemInfo + "\r";
                        // The key is split on '&', so fields 0 to 4 line up with the parts built
                        // above.
                        string[] strTempArr = strKey.Split('&');
                        // MergeSameItems joins brands with commas and can repeat them. GroupBy
                        // keeps the first occurrence of each, in order, so "A1,B2,A1" becomes A1
                        // and B2.
                        string[] strBillCustomBrands = strTempArr[4].Split(',').GroupBy(x => x).Select(g => g.Key).ToArray();
                        string strBillCustomBrand = string.Empty;
                        // A comma is added only when both the text so far and the next part are
                        // non-blank. Example: parts "A1", "", "B2" give "A1,B2".
                        for (int j = 0; j < strBillCustomBrands.Length; j++)
                        {
                            string strBrand = strBillCustomBrands[j];
                            if (!string.IsNullOrWhiteSpace(strBillCustomBrand) && !string.IsNullOrWhiteSpace(strBrand))
                            {
                                strBillCustomBrand = strBillCustomBrand + ",";
                            }
                            strBillCustomBrand = strBillCustomBrand + strBrand;
                        }
                        // Example line: ID 101, length 6000, colour White, quantity 5, empty note,
                        // brand A01 give "101\t6000\t\t\tWhite\t\t\t5\t\tA01".
                        strImportItemInfo = strImportItemInfo + strTempArr[0] + "\t";
                        strImportItemInfo = strImportItemInfo + strTempArr[1] + "\t";
                        strImportItemInfo = strImportItemInfo + "\t";
                        strImportItemInfo = strImportItemInfo + "\t";
                        strImportItemInfo = strImportItemInfo + strTempArr[2] + "\t";
                        strImportItemInfo = strImportItemInfo + "\t";
                        strImportItemInfo = strImportItemInfo + "\t";
                        strImportItemInfo = strImportItemInfo + hashItemNcode[strKey].ToString() + "\t";
                        strImportItemInfo = strImportItemInfo + strTempArr[3] + "\t";
                        strImportItemInfo = strImportItemInfo + strBillCustomBrand;
                        // strItemNCodes collects the ID part of every key, so an ID appears once
                        // per distinct colour, length or note.
                        if (strItemNCodes != "")
                        {
                            strItemNCodes = strItemNCodes + ",";
                        }
                        strItemNCodes = strItemNCodes + strTempArr[0];
                    }

                    // Each of the three actions records its own log content text.
                    if (strAction == "btnMeterial")
                    {
                        mstrLogModule = "算料派单/PMC管理";
                        mstrLogOperation = "操作";
                        mstrLogContent = "订单流程_算料派单/PMC管理_材料清单_材料清单_生成生产领料单（主型材）";
                        mstrLogDetail = string.Format("", strItemNCodes);
                        CommonHelper.SysLog(mstrLogModule, mstrLogOperation, mstrLogContent, mstrLogDetail);
                    }
                    else if (strAction == "btnMeterialSplit4Bill")
                    {
                        mstrLogModule = "算料派单/PMC管理";
                        mstrLogOperation = "操作";
                        mstrLogContent = "订单流程_算料派单/PMC管理_材料清单_材料清单_生成生产领料单（分型材-按原单颜色）";
                        mstrLogDetail = string.Format("", strItemNCodes);
                        CommonHelper.SysLog(mstrLogModule, mstrLogOperation, mstrLogContent, mstrLogDetail);
                    }
                    else if (strAction == "btnMeterialSplit4Blank")
                    {
                        mstrLogModule = "算料派单/PMC管理";
                        mstrLogOperation = "操作";
                        mstrLogContent = "订单流程_算料派单/PMC管理_材料清单_材料清单_生成生产领料单（分型材-按胚料颜色）";
                        mstrLogDetail = string.Format("", strItemNCodes);
                        CommonHelper.SysLog(mstrLogModule, mstrLogOperation, mstrLogContent, mstrLogDetail);
                    }

                    string strWhereWarehouseNCodeID = string.Empty;
                    string strWhereLocationNCodeID = string.Empty;
                    string strPreWarehouseName = string.Empty;
                    // The warehouse name follows the optimize type: "0" gives 型材仓 and "1" gives
                    // 余料仓. For the mixed value "2", the user's choice of "1" gives 余料仓 and any
                    // other choice gives 型材仓. Other values leave the name empty.
                    if (strOptimizeItemType == "0")
                    {
                        strPreWarehouseName = "型材仓";
                    }
                    else if (strOptimizeItemType == "1")
                    {
                        strPreWarehouseName = "余料仓";
                    }
                    else if (strOptimizeItemType == "2")
                    {
                        if (strSelectedType == "1")
                        {
                            strPreWarehouseName = "余料仓";
                        }
                        else
                        {
                            strPreWarehouseName = "型材仓";
                        }
                    }

                    // Only the warehouse ID is passed on to the page; the location output is not
                    // used here.
                    GetIMWarehouseAndLocationNCodeID(out strWhereWarehouseNCodeID, out strWhereLocationNCodeID, strPreWarehouseName);
                    ZalveZa.BaseType.RequestPage.ShowDialogPage((IPageApp)ZalveZa.BaseType.RequestPage.GetPageByURLParams(new string[] {
                        strPageID,
                        "_PageStatus", "_Add",
                        "_BizObjID", strBizObjID,
                        "ItemType", "1",
                        "ImportItemInfo", strImportItemInfo,
                        "MeterialOptimize", "1",
                        "Description", "由型材优化生成。",
                        "OptimizedInvoiceDetailIDs", optimizedFormDetailIDs,
                        "WarehouseNCodeID", strWhereWarehouseNCodeID }));

                    #endregion
                }
                catch (Exception err) { WinFunction.DealWithError(err); }
                return;
            }

            // Ticked rows whose leftover length is at least mdecInStockMaterialLeft are grouped by
            // item, length and colour and sent as import text to page 38002 with the leftover
            // warehouse.
            if (strAction == "btnMeterialLeftInStock")
            {
                try
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_AddProduceStock");
                    string strItemNCodes = "";
                    DataView dvOptimizeResult = (DataView)((AdapterResultGrid)gridResult).ReadDataSource();
                    // The rows here are not merged by MergeSameItems, so only the key dictionary
                    // combines duplicates.
                    DataTable dtOptimizeResult = dvOptimizeResult.Table.Copy();
                    // The loop below walks dtOptimizeResult.Rows, which ignores the DefaultView
                    // filter; selection is decided by the Z_Select test inside the loop.
                    dtOptimizeResult.DefaultView.RowFilter = "Z_Select=1";
                    DataTable dtResult = dvOptimizeResult.Table.Clone();
                    dtResult.Columns.Add("RowIndex", typeof(int));
                    Dictionary<string, decimal> hashItemNcodeH = new Dictionary<string, decimal>(0);
                    string strItemNCode = string.Empty;
                    decimal dSndPutMeterialQty = 0;
                    int n = 0;
                    for (int i = 0; i < dtOptimizeResult.Rows.Count; i++)
                    {
                        // "!(length < minimum)" means length is greater than or equal to the
                        // minimum. With a minimum of 500, a leftover of 500 passes and 499 is
                        // skipped. Convert.ToDecimal throws on an empty or non-numeric length, and
                        // the catch then ends the action.
                        DataRow row = dtOptimizeResult.Rows[i];
                        //余料入库
                        if (row["Z_Select"] != null && row["Z_Select"] != DBNull.Value && Convert.ToBoolean(row["Z_Select"]) && row["ItemNCode"] != DBNull.Value
                            && !(Convert.ToDecimal(row["MeterialLeftLength"].ToString().TrimEnd()) < mdecInStockMaterialLeft))
                        {
                            decimal.TryParse(row["SndPutMeterialQty"].ToString(), out dSndPutMeterialQty);
                            DataRow targetRow = dtResult.NewRow();
                            // The leftover length, not ItemAttrib1, fills the length part of the
                            // key, so the import lines describe the leftover pieces.
                            strItemNCode = string.Format("{0},{1},{2},{3},{4}",
                                row["ItemNCodeID"].ToString().TrimEnd(),
                                row["MeterialLeftLength"].ToString().TrimEnd(),
                                row["ItemAttrib4"].ToString().TrimEnd(),
                                "",
                                row["BillCustomBrand"]);
                            // Equal keys add up; for example two rows of length 800 with
                            // quantities 2 and 3 give one line with 5.
                            if (!hashItemNcodeH.ContainsKey(strItemNCode)) hashItemNcodeH.Add(strItemNCode, dSndPutMeterialQty);
                            else hashItemNcodeH[strItemNCode] = hashItemNcodeH[strItemNCode] + dSndPutMeterialQty;
                            n++;
                            targetRow = dtResult.NewRow();
                            targetRow.ItemArray = row.ItemArray;
                            targetRow["RowIndex"] = n;
                            dtResult.Rows.Add(targetRow);
                        }
                    }

                    // Nothing passed the test, so the user is told and no page opens.
                    if (dtResult.Rows.Count == 0)
                    {
                        WinFunction.ShowNormalMessage("请先选择有效的优化结果行！");
                        return;
                    }

                    // App_SimpleBill again switches the business object ID.
                    string strBizObjID = "10177";
                    string strPageID = "38002";
                    if (ZalveZa.AppShop.ApplicationPermission.App_SimpleBill == true)
                    {
                        strBizObjID = "12416";
                    }

                    string strImportItemInfo = "";
                    foreach (string strKey in hashItemNcodeH.Keys)
                    {
                        if (!string.IsNullOrEmpty(strImportItemInfo)) strImportItemInfo = strImportItemInfo + "\r";
                        // The key is split on ',', the separator used when it was built.
                        string[] strTempArr = strKey.Split(',');
                        strImportItemInfo = strImportItemInfo + strTempArr[0] + "\t";
                        strImportItemInfo = strImportItemInfo + strTempArr[1] + "\t";
                        strImportItemInfo = strImportItemInfo + "\t";
                        strImportItemInfo = strImportItemInfo + "\t";
                        strImportItemInfo = strImportItemInfo + strTempArr[2] + "\t";
                        strImportItemInfo = strImportItemInfo + "\t";
                        strImportItemInfo = strImportItemInfo + "\t";
                        strImportItemInfo = strImportItemInfo + hashItemNcodeH[strKey].ToString() + "\t";
                        strImportItemInfo = strImportItemInfo + strTempArr[3] + "\t";
                        // The tenth field is the part of the key after the fourth comma.
                        strImportItemInfo = strImportItemInfo + strTempArr[4];
                        if (strItemNCodes != "")
                        {
                            strItemNCodes = strItemNCodes + ",";
                        }
                        strItemNCodes = strItemNCodes + strTempArr[0];
                    }

                    mstrLogModule = "算料派单/PMC管理";
                    mstrLogOperation = "操作";
                    mstrLogContent = "订单流程_算料派单/PMC管理_材料清单_材料清单_余料入库";
                    mstrLogDetail = string.Format("", strItemNCodes);
                    CommonHelper.SysLog(mstrLogModule, mstrLogOperation, mstrLogContent, mstrLogDetail);

                    string whWareHouseNCodeID = string.Empty;
                    string whLocationNCodeID = string.Empty;
                    // The warehouse is always the leftover warehouse, whatever the rows' optimize
                    // type.
                    GetIMWarehouseAndLocationNCodeID(out whWareHouseNCodeID, out whLocationNCodeID, "余料仓");

                    ZalveZa.BaseType.RequestPage.ShowDialogPage((IPageApp)ZalveZa.BaseType.RequestPage.GetPageByURLParams(new string[] {
                        strPageID,
                        "_PageStatus", "_Add",
                        "_BizObjID", strBizObjID,
                        "ImportItemInfo", strImportItemInfo,
                        "MeterialOptimize", "1",
                        "WarehouseNCodeID", whWareHouseNCodeID,
                        "Description", "由型材优化生成。",
                        "GenType", "5" }));
                }
                catch (Exception err) { WinFunction.DealWithError(err); }
                return;
            }

            //生成文件.txt
            if (strAction == "btnGenCuttingConfigFile")
            {
                try
                {
                    // Checks that the result grid has rows before looking for ticked ones, so each
                    // case gets its own message.
                    DataView dv = (DataView)((AdapterResultGrid)gridResult).ReadDataSource();
                    if (dv.Count == 0)
                    {
                        WinFunction.ShowNormalMessage("没有优化结果,请先进行优化."); return;
                    }
                    // Table.Select works on the underlying table, not on the view's own filter or
                    // sort, and returns the rows with Z_Select=1.
                    DataRow[] drs = dv.Table.Select("Z_Select=1");
                    if (drs.Length == 0)
                    {
                        WinFunction.ShowNormalMessage("没有选择优化结果,请先选择优化结果"); return;
                    }
                    // nIndex runs across every row and every piece, so the line numbers in the
                    // file are continuous (0001, 0002, …).
                    int nIndex = 1;

                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < drs.Length; i++)
                    {
                        DataRow row = drs[i];
                        // GenCuttingConfigFile appends lines to sb and can set isNoAngle when a
                        // piece has no angle.
                        GenCuttingConfigFile(row, sb, ref nIndex);
                    }

                    // The warning is shown only after all lines are built, because only then is it
                    // known whether any angle was missing.
                    if (isNoAngle && WinFunction.ShowConfirmMessage("有部分型材没有设置切割角度,是否继续生成文件?") == DialogResult.No)
                    {
                        return;
                    }

                    // The file name carries a second-resolution timestamp and the file is written
                    // in the application's startup folder.
                    string strFileName = "开料对接" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";
                    // The writer opens in append mode with UTF-8 encoding, so an existing file of
                    // the same name gets the new text added at its end.
                    using (StreamWriter sw = new StreamWriter(System.Windows.Forms.Application.StartupPath + "\\" + strFileName, true, Encoding.UTF8))
                    {
                        sw.Flush();
                        sw.Write(sb.ToString());
                        sw.Close();
                    }
                    WinFunction.ShowNormalMessage("生成成功,文件名称[" + strFileName + "]");
                }
                catch (Exception err) { WinFunction.DealWithError(err); }
                return;
            }

            // Ticked rows whose OptimizeItemType is not "1" are summed per item, length and
            // colour. Each total is compared with the stock balance in IMBalWarehouse, and the
            // table of needed, balance and purchase quantities opens in a collect page.
            if (strAction == "btnMeterialCollect")
            {
                try
                {
                    DataView dvOptimizeResult = (DataView)((AdapterResultGrid)gridResult).ReadDataSource();
                    if (dvOptimizeResult.Count == 0)
                    {
                        WinFunction.ShowNormalMessage("没有优化结果,请先进行优化."); return;
                    }
                    // The work is done on a copy of the table; the two quantity columns are added
                    // to it if missing.
                    DataTable dtOptimizeResult = dvOptimizeResult.Table.Copy();
                    if (!dtOptimizeResult.Columns.Contains("SndPureQtyBal")) dtOptimizeResult.Columns.Add("SndPureQtyBal");
                    if (!dtOptimizeResult.Columns.Contains("SndPurchaseQty")) dtOptimizeResult.Columns.Add("SndPurchaseQty");

                    // Without a ticked row there is nothing to collect, so the user is told and
                    // the action ends.
                    DataRow[] drs = dtOptimizeResult.Select("Z_Select=1");
                    if (drs.Length == 0)
                    {
                        WinFunction.ShowNormalMessage("没有选择优化结果,请先选择优化结果"); return;
                    }
                    // The stock grid's current rows are passed to the collect page together with
                    // the summary.
                    DataTable dtStockResult = ((DataView)((AdapterResultGrid)gridMeterial).ReadDataSource()).ToTable();
                    // The summary table has a fixed schema. ImportRow below copies only the
                    // columns whose names match.
                    DataTable dtResult = new DataTable();
                    dtResult.Columns.Add("Z_Select", typeof(bool));
                    dtResult.Columns.Add("ItemNCodeID", typeof(long));
                    dtResult.Columns.Add("ItemNCode", typeof(string));
                    dtResult.Columns.Add("ItemNCodeName", typeof(string));
                    dtResult.Columns.Add("ItemAttrib1", typeof(decimal));
                    dtResult.Columns.Add("ItemAttrib4", typeof(string));
                    // The quantity columns are typed int, so the decimal sums are stored in int
                    // columns.
                    dtResult.Columns.Add("SndPutMeterialQty", typeof(int));
                    dtResult.Columns.Add("SndPureQtyBal", typeof(int));
                    dtResult.Columns.Add("SndPurchaseQty", typeof(int));

                    // The distinct IDs, lengths and colours are collected for the three in-lists
                    // of the balance query.
                    List<int> lstItemNCodeID = new List<int>();
                    string itemNCodeid = string.Empty;
                    List<decimal> lstItemattrib1 = new List<decimal>();
                    string itemAttrib1 = string.Empty;
                    List<string> lstItemattrib4 = new List<string>();
                    string itemAttrib4 = string.Empty;
                    decimal decSndPurchaseQty = 0;

                    foreach (DataRow dr in drs)
                    {
                        // A null ID, length or colour becomes 0, 0 or "", matching the isnull
                        // defaults in the filters below.
                        int ItemNCodeID = Convert.ToInt32(dr["ItemNCodeID"] == DBNull.Value ? (object)0 : dr["ItemNCodeID"]);
                        decimal ItemAttrib1 = Convert.ToDecimal(dr["ItemAttrib1"] == DBNull.Value ? "0" : dr["ItemAttrib1"].ToString());
                        string ItemAttrib4 = dr["ItemAttrib4"] == DBNull.Value ? "" : dr["ItemAttrib4"].ToString();
                        decimal deSndPutMeterialQty = Convert.ToDecimal(dr["SndPutMeterialQty"] != DBNull.Value ? dr["SndPutMeterialQty"] : (object)0);

                        // Rows of OptimizeItemType "1" are left out of the collection.
                        if (dr["OptimizeItemType"].ToString() != "1")
                        {
                            // Looks for a summary row with the same ID, length and colour.
                            // Example: "ItemNCodeID=101 and isnull(ItemAttrib1,0)=6000 and
                            // isnull(ItemAttrib4,'')='White'".
                            DataRow[] drs1 = dtResult.Select("ItemNCodeID="
                                + ItemNCodeID + " and isnull(ItemAttrib1,0)="
                                + Convert.ToDecimal(ItemAttrib1) + " and isnull(ItemAttrib4,'')='" + ItemAttrib4 + "'");

                            if (drs1.Length == 0)
                            {
                                // First occurrence: the source row is copied into the summary
                                // table.
                                dtResult.ImportRow(dr);
                            }
                            else
                            {
                                // On a repeat, the stored quantity is read and the new row's
                                // quantity added. Example: 4 already stored plus 3 gives 7.
                                deSndPutMeterialQty = (drs1[0]["SndPutMeterialQty"] == DBNull.Value ? 0 : Convert.ToDecimal(drs1[0]["SndPutMeterialQty"]));
                                drs1[0]["SndPutMeterialQty"] = Convert.ToDecimal(dr["SndPutMeterialQty"]) + deSndPutMeterialQty;
                            }

                            // Each list adds a value only once, so the in-lists hold no
                            // duplicates.
                            if (!lstItemNCodeID.Contains(ItemNCodeID))
                            {
                                itemNCodeid = itemNCodeid + (itemNCodeid == "" ? "" : ",") + ItemNCodeID.ToString();
                                lstItemNCodeID.Add(ItemNCodeID);
                            }

                            if (!lstItemattrib1.Contains(ItemAttrib1))
                            {
                                itemAttrib1 = itemAttrib1 + (itemAttrib1 == "" ? "" : ",") + ItemAttrib1.ToString();
                                lstItemattrib1.Add(ItemAttrib1);
                            }

                            if (!lstItemattrib4.Contains(ItemAttrib4))
                            {
                                // Colours are escaped and quoted because they form a text in-list
                                // in SQL.
                                itemAttrib4 = itemAttrib4 + (itemAttrib4 == "" ? "" : ",") + "'" + EscapeSqlText(ItemAttrib4) + "'";
                                lstItemattrib4.Add(ItemAttrib4);
                            }
                        }
                    }
                    // When every ticked row is of type "1", the lists are empty and the balance
                    // query is skipped; the collect page then opens with an empty summary.
                    if (itemNCodeid.Length > 0)
                    {
                        // The three in-lists are independent, so the query can also return
                        // ID/length/colour combinations that are not in the summary; the per-row
                        // filter below picks exact matches.
                        DataView dataView = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery(
                            "select ItemNCodeID,ItemAttrib1,ItemAttrib4,SndPureQtyBal from IMBalWarehouse\r\nwhere ItemNCodeID in (" + itemNCodeid + ") and ItemAttrib1 in ( " + itemAttrib1 + " ) and ItemAttrib4 in (" + itemAttrib4 + ")");
                        foreach (DataRow dr in dtResult.Rows)
                        {
                            int intItemNCodeID = Convert.ToInt32(dr["ItemNCodeID"] == DBNull.Value ? (object)0 : dr["ItemNCodeID"]);
                            decimal decItemAttrib1 = Convert.ToDecimal(dr["ItemAttrib1"] == DBNull.Value ? (object)0 : dr["ItemAttrib1"]);
                            string ItemAttrib4 = dr["ItemAttrib4"] == DBNull.Value ? "" : dr["ItemAttrib4"].ToString().Trim();
                            decimal decSndPureQtyBals = 0;
                            // With no balance rows at all, the balance stays 0 and the purchase
                            // quantity equals the needed quantity.
                            if (dataView != null && dataView.Table.Rows.Count > 0)
                            {
                                // The RowFilter is reset for each summary row, and the first
                                // matching balance row is used.
                                string strFil = "ItemNCodeID={0} and isnull(ItemAttrib1,0)={1} and isnull(ItemAttrib4,'')='{2}'";
                                strFil = string.Format(strFil, intItemNCodeID, decItemAttrib1, ItemAttrib4);
                                dataView.RowFilter = strFil;
                                if (dataView.Count > 0)
                                {
                                    decSndPureQtyBals = Convert.ToDecimal(dataView[0]["SndPureQtyBal"] == DBNull.Value ? (object)0 : dataView[0]["SndPureQtyBal"]);
                                }
                                else
                                {
                                    decSndPureQtyBals = decimal.Zero;
                                }
                            }
                            decimal decSndPutMeterialQty = Convert.ToDecimal(dr["SndPutMeterialQty"] != DBNull.Value ? dr["SndPutMeterialQty"] : (object)0);
                            // The purchase quantity is the needed quantity minus the balance and
                            // can be negative. Example: need 10 with balance 4 gives 6; balance 12
                            // gives -2.
                            decSndPurchaseQty = decSndPutMeterialQty - decSndPureQtyBals;
                            dr["SndPureQtyBal"] = decSndPureQtyBals;
                            dr["SndPurchaseQty"] = decSndPurchaseQty;
                        }
                    }

                    // The collect page receives both the summary and the stock table.
                    ZalveZa.BaseType.RequestPage.ShowDialogPage((IPageApp)new PTInvoiceMeterialCollect(dtResult, dtStockResult));
                }
                catch (Exception err) { WinFunction.DealWithError(err); }
                return;
            }

            // The grids' current contents and the option values are gathered into one parameter
            // row and saved through ExecuteProgress. The header number that comes back is stored.
            // This branch has no try/catch, so its exceptions go to the caller.
            if (strAction == "btnSaveResult")
            {
                DataTable dtResult = new DataTable();
                DataTable dtLeftOptimizeResult = new DataTable();
                DataTable dtMeterialStockResult = new DataTable();
                DataTable dtInvoiceOptimizeResult = new DataTable();

                ((PTInvoiceMeterialList_q)mParentQuery).GetMeterialQuery();

                // A missing grid leaves its table empty rather than failing, but gridResult is
                // read without a null check.
                if (gridMeterial != null)
                {
                    dtResult = ((DataView)((AdapterResultGrid)gridMeterial).ReadDataSource()).ToTable();
                }
                if (gridLeftResult != null)
                {
                    dtLeftOptimizeResult = ((DataView)((AdapterResultGrid)gridLeftResult).ReadDataSource()).ToTable();
                }
                if (gridMeterialStock != null)
                {
                    dtMeterialStockResult = ((DataView)((AdapterResultGrid)gridMeterialStock).ReadDataSource()).ToTable();
                }
                // The optimization results always come from gridResult.
                dtInvoiceOptimizeResult = ((DataView)((AdapterResultGrid)gridResult).ReadDataSource()).ToTable();

                // dtParams holds a single row. Its columns carry the option values, and
                // object-typed columns carry the whole result tables.
                DataTable dtParams = new DataTable();
                // The header number column exists only when a number is already set, so a first
                // save sends no number.
                if (PutMeterialHeaderNo != "")
                {
                    dtParams.Columns.Add("PutMeterialHeaderNo", typeof(long));
                }
                dtParams.Columns.Add("IsLeftFirst", typeof(bool));
                dtParams.Columns.Add("IsConsiderStock", typeof(bool));
                dtParams.Columns.Add("IsContainItemConfig", typeof(bool));
                dtParams.Columns.Add("IsUseOriginalColor", typeof(bool));
                dtParams.Columns.Add("OriginalColorName", typeof(string));
                dtParams.Columns.Add("CuttingSew", typeof(long));
                dtParams.Columns.Add("RejectLenght", typeof(long));
                dtParams.Columns.Add("ShortLenght", typeof(long));
                dtParams.Columns.Add("OptimizeType", typeof(int));
                dtParams.Columns.Add("MaxShortCount", typeof(long));
                dtParams.Columns.Add("UseConsiderLenStep", typeof(bool));
                dtParams.Columns.Add("OptimizeRange", typeof(string));
                dtParams.Columns.Add("RegularRuler", typeof(long));
                dtParams.Columns.Add("MaterialNum", typeof(long));
                dtParams.Columns.Add("IsDisplayCustomBrand", typeof(bool));
                dtParams.Columns.Add("IsDisplayAngle", typeof(bool));
                dtParams.Columns.Add("IsDisCombine", typeof(bool));
                dtParams.Columns.Add("InStockMaterialLeft", typeof(long));
                dtParams.Columns.Add("OptimizeLevel", typeof(int));
                dtParams.Columns.Add("dtResult", typeof(object));
                dtParams.Columns.Add("dtLeftOptimizeResult", typeof(object));
                dtParams.Columns.Add("dtMeterialStockResult", typeof(object));
                dtParams.Columns.Add("dtInvoiceOptimizeResult", typeof(object));
                dtParams.Columns.Add("dtOtherCost", typeof(object));

                DataRow drParams = dtParams.NewRow();
                if (PutMeterialHeaderNo != "")
                {
                    // Convert.ToInt64 throws FormatException if the stored number text is not
                    // numeric.
                    drParams["PutMeterialHeaderNo"] = Convert.ToInt64(PutMeterialHeaderNo);
                }
                drParams["IsLeftFirst"] = blnIsLeftFirst;  //优化带角度优先
                drParams["IsConsiderStock"] = blnIsConsiderStock;//考虑库存
                drParams["IsContainItemConfig"] = blnIsContainItemConfig;//包括配置属性行
                drParams["IsUseOriginalColor"] = blnIsOriginalColor;//使用原料颜色批次号
                drParams["OriginalColorName"] = strOriginalColor;  //原料颜色批次号
                drParams["CuttingSew"] = CuttingSew;
                drParams["RejectLenght"] = mintPanalLenght;
                drParams["ShortLenght"] = mintShortCut;
                drParams["OptimizeType"] = intOptimizeType;//优化类型
                drParams["MaxShortCount"] = mintMaxShortCount;
                drParams["UseConsiderLenStep"] = blnUseConsiderLenStep;//考虑长度级差
                drParams["OptimizeRange"] = strOptimizeRange;//优化范围
                drParams["RegularRuler"] = mintRegularMeterial;
                drParams["MaterialNum"] = mintMeterialNum;
                drParams["IsDisplayCustomBrand"] = dpCustomBrand;
                drParams["IsDisplayAngle"] = blnIsDisplayAngle;//显示角度
                drParams["IsDisCombine"] = blnDiscract;//离散优化
                drParams["InStockMaterialLeft"] = mdecInStockMaterialLeft;//余料入库最小长度
                drParams["OptimizeLevel"] = mintOptimizeLevel;//余料优先级
                drParams["dtResult"] = dtResult;
                drParams["dtLeftOptimizeResult"] = dtLeftOptimizeResult;
                drParams["dtMeterialStockResult"] = dtMeterialStockResult;
                drParams["dtInvoiceOptimizeResult"] = dtInvoiceOptimizeResult;
                drParams["dtOtherCost"] = dtOtherCost;//其它成本数据集
                // dtOtherCost is whatever the cost dialog last returned and may be null.
                dtParams.Rows.Add(drParams);
                // AcceptChanges marks the single row as unchanged before it is passed on.
                dtParams.AcceptChanges();

                // A missing _ModuleLog parameter gives an empty module log.
                string strModuleLog = ((Dictionary<string, string>)this.PageParms).ContainsKey("_ModuleLog")
                    ? ((Dictionary<string, string>)this.PageParms)["_ModuleLog"]
                    : "";

                // A one-row table maps the field name PutMeterialHeaderNo to its caption 开料单号 for
                // the save call.
                DataTable dtFields = new DataTable();
                dtFields.Columns.Add("FieldName", typeof(string));
                dtFields.Columns.Add("FieldCaption", typeof(string));
                DataRow drField = dtFields.NewRow();
                drField["FieldName"] = "PutMeterialHeaderNo";
                drField["FieldCaption"] = "开料单号";
                dtFields.Rows.Add(drField);

                DataSet dsResult = null;
                DataView dvResult = null;
                // dsResult and dvResult are filled by reference.
                ExecuteProgress.ExecuteNewLog(20077, 2007700, dtParams, "", "", strModuleLog, "材料清单_结果保存", "PutMeterialHeaderNo", dtFields, "PutMeterialHeaderNo", ref dsResult, ref dvResult);
                // The number is read back only when the first returned table has a row.
                if (dsResult != null && dsResult.Tables[0].Rows.Count > 0)
                {
                    // Storing the returned number switches later queries to the header-number
                    // branch of OnPerformQuery and sets the report filter in
                    // OnRequestReportArgsReady.
                    PutMeterialHeaderNo = dsResult.Tables[0].Rows[0]["@PutMeterialHeaderNo"].ToString();
                }
                return;
            }

            // Opens the other-cost page, pre-filling it with cached costs when possible, and
            // caches the costs the page holds when it closes.
            if (strAction == "btnOtherCost")
            {
                IPageApp pageOtherCost = null;
                // Without _ModuleLog the base text "订单流程_算料派单" is used; a suffix then tells the
                // unsaved case from the saved one.
                string strModuleLog = ((Dictionary<string, string>)this.PageParms).ContainsKey("_ModuleLog")
                    ? ((Dictionary<string, string>)this.PageParms)["_ModuleLog"]
                    : "订单流程_算料派单";
                if (PutMeterialHeaderNo == "")
                {
                    strModuleLog = strModuleLog + "_型材优化";
                }
                else
                {
                    strModuleLog = strModuleLog + "_型材优化结果清单";
                }

                // The current header number, which may be "", is passed to the cost page.
                pageOtherCost = (IPageApp)ZalveZa.BaseType.RequestPage.GetPageByURLParams(new string[] {
                    "36018",
                    "_BizObjID", "20078",
                    "_ModuleLog", strModuleLog,
                    "PutMeterialHeaderNo", PutMeterialHeaderNo });
                ((UIPageBase)pageOtherCost).PageReady += new UIReadyEventHandler(OtherCostPage_PageReady);
                // PageReady is subscribed before the page is shown, so the handler can import
                // cached costs when the page becomes ready.
                ZalveZa.BaseType.RequestPage.ShowDialogPage(pageOtherCost);
                // The cached costs are replaced with whatever the page holds after closing, and
                // this value is what btnSaveResult sends.
                dtOtherCost = (DataTable)((PTPutMeterialOtherCost)pageOtherCost).mdtOtherCost_Close;
                return;
            }

            // Opens page 36022 with the optimization result table.
            if (strAction == "btnCreateOutOrder")
            {
                // The page is not opened when there is no optimization result.
                if (DTOptimizeResult == null || DTOptimizeResult.Rows.Count <= 0)
                {
                    WinFunction.ShowErrorMessage("没有优化结果,请先进行优化.");
                    return;
                }
                PTCreateOuterOrderDefine ptEx = ZalveZa.BaseType.RequestPage.GetPageByURLParams(new string[] {
                    "36022",
                    "_BizObjID", "20088" }) as PTCreateOuterOrderDefine;
                // The page receives the live table itself, not a copy.
                ptEx.dtResule = DTOptimizeResult;
                ZalveZa.BaseType.RequestPage.ShowDialogPage((IPageApp)ptEx);
                return;
            }

            // Exports the cutting program to Excel: each unit of each piece becomes one row,
            // written into a template that is fetched from the server as Base64.
            if (strAction == "btnResultCreateExcel")
            {
                if (DTOptimizeResult == null || DTOptimizeResult.Rows.Count <= 0)
                {
                    WinFunction.ShowErrorMessage("没有优化结果,请先进行优化.");
                    return;
                }
                // The timestamp uses "hh", a 12-hour clock, so a morning and an afternoon export
                // can produce the same name.
                string strFileName = "开料对接文件" + DateTime.Now.ToString("yyMMddhhmmss") + ".xls";
                SaveFileDialog dlgSave = new SaveFileDialog();
                dlgSave.Filter = "";
                dlgSave.FileName = strFileName;
                // A cancelled dialog ends the action before any file is written.
                if (dlgSave.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                string strFilePath = dlgSave.FileName;

                // The template text is read from the BDExportData column of the first row that the
                // view query returns.
                DataView dvTemplate = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1103400, "");
                if (dvTemplate.Count <= 0)
                {
                    WinFunction.ShowNormalMessage("获取不到Excel模板，请与客服人员联系！");
                    return;
                }
                // An empty template is reported the same way as a missing row.
                string strTemplate = dvTemplate[0]["BDExportData"].ToString();
                if (strTemplate == "")
                {
                    WinFunction.ShowNormalMessage("获取不到Excel模板，请与客服人员联系！");
                    return;
                }
                // If the chosen path already exists, a new timestamped name in the same folder is
                // generated until one is unused, so an existing file is never overwritten.
                while (File.Exists(strFilePath))
                {
                    strFileName = "开料对接文件" + DateTime.Now.ToString("yyMMddhhmmss") + ".xls";
                    strFilePath = Path.Combine(Path.GetDirectoryName(strFilePath), strFileName);
                }

                // The decoded template bytes form the new file; DataSourceImportToExcel then
                // writes the rows into it.
                using (FileStream fs = new FileStream(strFilePath, FileMode.Create))
                using (BinaryWriter bw = new BinaryWriter(fs))
                {
                    bw.Write(Convert.FromBase64String(strTemplate));
                }

                // Every export column is text, including Qty and Index.
                DataTable dtExport = new DataTable();
                dtExport.Columns.Add("ItemNCodeName", typeof(string));
                dtExport.Columns.Add("Index", typeof(string));
                dtExport.Columns.Add("ItemAttrib1", typeof(string));
                dtExport.Columns.Add("ItemNCode", typeof(string));
                dtExport.Columns.Add("Qty", typeof(string));
                dtExport.Columns.Add("CustomBrand", typeof(string));

                // nIndex numbers the source rows (raw sticks): every cut from one row shares the
                // same Index.
                int nIndex = 1;
                foreach (DataRow row in DTOptimizeResult.Rows)
                {
                    // Rows without a cutting program are skipped and do not advance the Index.
                    if (string.IsNullOrWhiteSpace(row["CuttingProgram"].ToString()))
                    {
                        continue;
                    }
                    string strCuttingProgramDetail = row["CuttingProgram"].ToString();
                    // The name column combines item name and colour, e.g. "Frame_White".
                    string strItemNCodeName = row["ItemNCodeName"].ToString() + "_" + row["ItemAttrib4"].ToString();
                    string strItemNCode = row["ItemNCode"].ToString();
                    List<string> lstPrograms = new List<string>();
                    // The program lists pieces joined by '+', e.g. "1200*2【单号:A01】+800*1".
                    if (strCuttingProgramDetail.Contains("+"))
                    {
                        lstPrograms = strCuttingProgramDetail.Split('+').ToList();
                    }
                    else
                    {
                        lstPrograms.Add(strCuttingProgramDetail);
                    }

                    List<Material> lstMaterials = new List<Material>();
                    foreach (string strCuttingProgram in lstPrograms)
                    {
                        string strOrderNo = "";
                        string strLine = "";
                        decimal decLength = 0;
                        decimal decQty = 0;
                        // A piece with both brackets carries its annotations after "【"; the length
                        // and quantity are the text before it.
                        if (strCuttingProgram.Contains("【") && strCuttingProgram.Contains("】"))
                        {
                            int nLineEnd = strCuttingProgram.IndexOf("【");
                            int nOrderNoEnd = strCuttingProgram.IndexOf("】");
                            if (strCuttingProgram.Contains("单号"))
                            {
                                // The text from "单号:" up to "】" is cut out and the order number
                                // taken after its last ':'. Example: "单号:A01" gives "A01".
                                int nOrderNoStart = strCuttingProgram.IndexOf("单号:");
                                string strOrder = strCuttingProgram.Substring(nOrderNoStart, nOrderNoEnd - nOrderNoStart).Trim();
                                strOrderNo = strOrder.Substring(strOrder.LastIndexOf(':') + 1).Trim();
                            }
                            // The text before "【" holds "length*qty", e.g. "1200*2".
                            strLine = strCuttingProgram.Substring(0, nLineEnd).Trim();
                        }
                        else
                        {
                            strLine = strCuttingProgram;
                        }

                        // Without '*', length and quantity stay 0, and the piece is still added
                        // but produces no rows.
                        if (!string.IsNullOrWhiteSpace(strLine) && strLine.Contains("*"))
                        {
                            string[] strLines = strLine.Split('*');
                            // "1200*2" gives length 1200 and quantity 2; the parts are parsed with
                            // the current culture.
                            decLength = string.IsNullOrWhiteSpace(strLines[0]) ? decimal.Zero : Convert.ToDecimal(strLines[0]);
                            decQty = string.IsNullOrWhiteSpace(strLines[1]) ? decimal.Zero : Convert.ToDecimal(strLines[1]);
                        }
                        lstMaterials.Add(new Material() { Qty = decQty, Length = decLength, OrderNo = strOrderNo });
                    }

                    foreach (Material material in lstMaterials)
                    {
                        // One export row per unit: quantity 2 gives two rows. The counter is
                        // compared with the decimal quantity, so 2.5 would give three rows.
                        for (int i = 0; i < material.Qty; i++)
                        {
                            DataRow newRow = dtExport.NewRow();
                            newRow["ItemNCodeName"] = strItemNCodeName;
                            newRow["Index"] = nIndex.ToString();
                            newRow["ItemNCode"] = strItemNCode;
                            newRow["Qty"] = 1;
                            // "0.##" drops trailing zeros: 1200.50 becomes "1200.5" and 1200
                            // becomes "1200".
                            newRow["ItemAttrib1"] = material.Length.ToString("0.##");
                            newRow["CustomBrand"] = material.OrderNo;
                            dtExport.Rows.Add(newRow);
                        }
                    }
                    // The Index advances once per source row, after all of its pieces.
                    nIndex++;
                }
                dtExport.AcceptChanges();

                // The keys are the Excel headers and the values the DataTable columns they take.
                Dictionary<string, string> dicColumns = new Dictionary<string, string>();
                dicColumns.Add("型材", "ItemNCodeName");
                dicColumns.Add("原料序号", "Index");
                dicColumns.Add("长度", "ItemAttrib1");
                dicColumns.Add("归属单号", "CustomBrand");
                dicColumns.Add("归属项号", "ItemNCode");
                dicColumns.Add("数量", "Qty");
                // The rows are written into the sheet named "型材" of the file just created from the
                // template.
                IMImportExcelBD.DataSourceImportToExcel(1, "型材", dtExport.DefaultView, dicColumns, strFilePath);
                return;
            }
        }

        /// <summary>
        /// Cached costs are imported into the cost page only when costs exist and no header number
        /// is saved.
        /// </summary>
        private void OtherCostPage_PageReady(object sender, UIReadyEventArgs e)
        {
            if (dtOtherCost == null || PutMeterialHeaderNo != "")
            {
                return;
            }
            ((IAdapterResult)((PresentationQuery)((UIQuery)sender).QueryPresentation).AdapterResult).ImportMultiInputData(dtOtherCost);
        }

        /// <summary>
        /// Returns the invoice details among the given IDs that already have a non-zero
        /// OptimizeToStockBillNo; a null number counts as 0. The IDs go straight into the in-list,
        /// so the argument must be a comma list of numbers.
        /// </summary>
        internal DataView QueryInvoiceDetails(string strInvoiceDetailIDs)
        {
            string strSql = "\r\nselect  InvoiceDetailID,CustomBrand\r\nfrom    dbo.SMInvoiceDetail \r\nwhere   InvoiceDetailID in (" + strInvoiceDetailIDs + ") and isnull( OptimizeToStockBillNo, 0 ) <> 0";
            int nRet = 0;
            enDataProxyError enErr = 0;
            string strErrText = "";
            int nCount = 0;
            // The proxy reports failure through the ref arguments, which ParseDBReturn handles
            // next.
            DataView dv = WSSynCaller.DirectQuery(strSql, string.Empty, ref nRet, ref enErr, ref strErrText, ref nCount);
            WinFunction.ParseDBReturn(nRet, enErr, strErrText);
            return dv;
        }

        /// <summary>
        /// Joins the distinct InvoiceDetailID values of the rows ticked in gridMeterial; with none
        /// ticked it returns "", which callers treat as nothing to check.
        /// </summary>
        internal string CollectSelectedInvoiceIds()
        {
            DataView dv = (DataView)((AdapterResultGrid)gridMeterial).ReadDataSource();
            List<string> lstInvoiceDetailIDs = new List<string>();
            foreach (DataRowView drv in dv)
            {
                // A DBNull tick counts as not selected.
                bool bSelected = drv["Z_Select"] == DBNull.Value ? false : Convert.ToBoolean(drv["Z_Select"]);
                // The same detail ID on several rows is listed once, in first-seen order.
                if (!bSelected || lstInvoiceDetailIDs.Contains(drv["InvoiceDetailID"].ToString()))
                {
                    continue;
                }
                lstInvoiceDetailIDs.Add(drv["InvoiceDetailID"].ToString());
            }
            return string.Join(",", lstInvoiceDetailIDs.ToArray());
        }

        /// <summary>
        /// Collapses rows that share ItemNCodeID and ItemAttrib1 to 6 into the first such row. Both
        /// quantities are summed and the brands appended. Example: two rows (101, 6000, White) with
        /// SndPutMeterialQty 3 and 2 and brands A1 and B2 become one row with 5 and "A1,B2".
        /// </summary>
        private DataTable MergeSameItems(DataTable dtSource)
        {
            // Clone copies the schema only; rows are added as they are first seen.
            DataTable dtMerged = dtSource.Clone();
            foreach (DataRow dr in dtSource.Rows)
            {
                // Null numbers count as 0 and null texts as "", matching the isnull defaults in
                // the filter below.
                string strItemNCodeID = dr["ItemNCodeID"].ToString();
                decimal decItemAttrib1 = dr["ItemAttrib1"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["ItemAttrib1"]);
                decimal decItemAttrib2 = dr["ItemAttrib2"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["ItemAttrib2"]);
                decimal decItemAttrib3 = dr["ItemAttrib3"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["ItemAttrib3"]);
                string strItemAttrib4 = dr["ItemAttrib4"].ToString().TrimEnd();
                string strItemAttrib5 = dr["ItemAttrib5"].ToString().TrimEnd();
                string strItemAttrib6 = dr["ItemAttrib6"].ToString().TrimEnd();
                decimal decSndPutMeterialQty = dr["SndPutMeterialQty"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["SndPutMeterialQty"]);
                decimal decPutMeterialQty = dr["PutMeterialQty"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["PutMeterialQty"]);
                string strBillCustomBrand = dr["BillCustomBrand"].ToString().TrimEnd();

                // The filter matches all seven fields, so rows differing in any attribute stay
                // separate.
                DataRow[] drsSame = dtMerged.Select(string.Concat(new object[] {
                    "ItemNCodeID=", strItemNCodeID,
                    " and isnull(ItemAttrib1,0)=", decItemAttrib1,
                    " and isnull(ItemAttrib2,0)=", decItemAttrib2,
                    " and isnull(ItemAttrib3,0)=", decItemAttrib3,
                    " and isnull(ItemAttrib4,'')='", strItemAttrib4,
                    "' and isnull(ItemAttrib5,'')='", strItemAttrib5,
                    "' and isnull(ItemAttrib6,'')='", strItemAttrib6, "'" }));
                // The first row of each group is imported as-is, and its other columns represent
                // the group.
                if (drsSame.Length == 0)
                {
                    dtMerged.ImportRow(dr);
                    continue;
                }

                decimal decOldSndPutMeterialQty = drsSame[0]["SndPutMeterialQty"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(drsSame[0]["SndPutMeterialQty"]);
                decimal decOldPutMeterialQty = drsSame[0]["PutMeterialQty"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(drsSame[0]["PutMeterialQty"]);
                string strOldBillCustomBrand = drsSame[0]["BillCustomBrand"].ToString().TrimEnd();
                // The summed quantities are written back into the first row of the group.
                drsSame[0]["SndPutMeterialQty"] = decOldSndPutMeterialQty + decSndPutMeterialQty;
                drsSame[0]["PutMeterialQty"] = decOldPutMeterialQty + decPutMeterialQty;
                // A non-empty brand is appended with a comma. Repeats are kept (A1 and A1 give
                // "A1,A1"); the btnMeterial path removes them later.
                if (strBillCustomBrand != "")
                {
                    if (strOldBillCustomBrand != "")
                    {
                        strOldBillCustomBrand = strOldBillCustomBrand + ",";
                    }
                    strOldBillCustomBrand = strOldBillCustomBrand + strBillCustomBrand;
                }
                drsSame[0]["BillCustomBrand"] = strOldBillCustomBrand;
            }
            return dtMerged;
        }

        /// <summary>
        /// Reruns the stock query from the result adapter's current data, the same way a new result
        /// load does.
        /// </summary>
        public void PerfomStockQuery()
        {
            DataView dv = (DataView)((IAdapterResult)this.AdapterResult).ReadDataSource();
            QueryStockBySelect(dv);
        }

        /// <summary>
        /// Writes one line per '+'-separated piece of the row's cutting program. Each line is
        /// formatted with strLineTemplet using the index, length, quantity, both angles, item name,
        /// colour and order number.
        /// </summary>
        private void GenCuttingConfigFile(DataRow row, StringBuilder sb, ref int nIndex)
        {
            string strCuttingProgramDetail = row["CuttingProgram"].ToString();
            string strItemNCodeName = row["ItemNCodeName"].ToString();
            string strItemAttrib4 = row["ItemAttrib4"].ToString();
            // A program with no "角度" anywhere marks the whole file as missing angles.
            if (!strCuttingProgramDetail.Contains("角度")) isNoAngle = true;
            string[] strList = strCuttingProgramDetail.Split('+'); //得到某颜色的优化结果
            for (int i = 0; i < strList.Length; i++)
            {
                string strData = strList[i];
                // "0000" pads the running index, e.g. 7 becomes "0007".
                string strIndex = nIndex.ToString("0000");
                string strA;
                string strB;
                string strAngleA;
                string strAngleB;
                string strOrderNo;
                // RemoveSign splits the piece into length, quantity, angles and order number.
                RemoveSign(strData.Trim(), out strA, out strB, out strAngleA, out strAngleB, out strOrderNo);

                string strLineData = string.Format(strLineTemplet,
                    strIndex,
                    strA,
                    strB,
                    strAngleA,
                    strAngleB,
                    strItemNCodeName,
                    strItemAttrib4,
                    strOrderNo);
                sb.AppendLine(strLineData);
                // nIndex is passed by reference, so numbering continues across rows.
                nIndex = nIndex + 1;
            }
        }

        /// <summary>
        /// Parses a piece such as "1200*2【角度:45-90 单号:A01】" into A "1200", B "2", angle A "45",
        /// angle B "90" and order "A01". Without a bracket, B is everything after the '*'. Each
        /// piece must contain a '*', because Substring with the -1 from IndexOf throws.
        /// </summary>
        private void RemoveSign(string strData, out string strA, out string strB, out string strAngleA, out string strAngleB, out string strOrderNo)
        {
            strA = "";
            strB = "";
            strAngleA = "";
            strAngleB = "";
            strOrderNo = "";
            int nStarIndex = strData.IndexOf('*');
            // The text before the first '*' is the length.
            strA = strData.Substring(0, nStarIndex);
            if (strData.Contains("【"))
            {
                int nStart = strData.IndexOf("【");
                // With a bracket, the quantity is the text between '*' and "【".
                strB = strData.Substring(nStarIndex + 1, nStart - nStarIndex - 1);
                int nEnd = strData.IndexOf("】");
                // Annotations inside the bracket are separated by single spaces.
                string[] strItems = strData.Substring(nStart + 1, nEnd - nStart - 1).Split(' ');
                for (int i = 0; i < strItems.Length; i++)
                {
                    string strItem = strItems[i];
                    if (strItem.Trim().StartsWith("角度:"))
                    {
                        // TrimStart removes any leading run of the characters 角, 度 and ':',
                        // leaving the angle text, e.g. "45-90".
                        string strAngle = strItem.TrimStart("角度:".ToCharArray());
                        // "45-90" gives angle A 45 and angle B 90; a single value such as "90" is
                        // used for both angles.
                        if (strAngle.Contains("-"))
                        {
                            int nDashIndex = strAngle.IndexOf("-");
                            strAngleA = strAngle.Substring(0, nDashIndex);
                            strAngleB = strAngle.Substring(nDashIndex + 1, strAngle.Length - nDashIndex - 1);
                        }
                        else
                        {
                            strAngleA = strAngleB = strAngle;
                        }
                    }
                    else if (strItem.Trim().StartsWith("单号:"))
                    {
                        // TrimStart removes any leading run of 单, 号 and ':', leaving the order
                        // number.
                        strOrderNo = strItem.TrimStart("单号:".ToCharArray());
                    }
                }
            }
            else
            {
                // Without annotations there is no angle, so the check below flags the piece.
                strB = strData.Substring(nStarIndex + 1, strData.Length - nStarIndex - 1);
            }

            // Both angles empty marks the file as missing angles; the flag is only ever set to
            // true in this code.
            if (strAngleB + strAngleA == "")
            {
                isNoAngle = true;
            }
        }

        /// <summary>
        /// Looks up the warehouse and its default location for 余料仓 or 型材仓 by fixed NCode filters.
        /// Both outputs are set to "" first and filled only when exactly one row matches.
        /// </summary>
        private void GetIMWarehouseAndLocationNCodeID(out string strWarehouseNCodeID, out string strLocationNCodeID, string strWarehouseName)
        {
            int nRet = 0;
            enDataProxyError enErr = 0;
            string strErrText = "";
            int nCount = 0;
            string strWhere = "";
            // Each warehouse name maps to its own NCode and name condition; other names leave the
            // condition empty.
            if (strWarehouseName == "余料仓")
            {
                strWhere = "b.NCodeName like '余料仓' and b.NCode = 'YLC1' and NCodeClassID = 4";
            }
            else if (strWarehouseName == "型材仓")
            {
                strWhere = "b.NCodeName like '型材仓' and b.NCode = 'XCC' and NCodeClassID = 4";
            }

            // Joins BDNCode with IMWarehouse on NCodeItemID to get the warehouse ID and its
            // default location ID.
            DataView dv = WSSynCaller.DirectQuery("select b.NCodeItemID as WarehouseNCodeID,i.DefaultLocationNCodeID as LocationNCodeID from BDNCode b,IMWarehouse i where b.NCodeItemID = i.NCodeItemID and " + strWhere, "", ref nRet, ref enErr, ref strErrText, ref nCount);
            WinFunction.ParseDBReturn(nRet, enErr, strErrText);

            strWarehouseNCodeID = string.Empty;
            strLocationNCodeID = string.Empty;
            // No match or several matches show an error message and leave both outputs empty, so
            // the caller passes an empty warehouse ID on.
            if (dv == null || dv.Count != 1)
            {
                WinFunction.ShowErrorMessage("获取余料仓失败。");
                return;
            }
            // The IDs are taken from the single row and trimmed.
            strWarehouseNCodeID = dv[0].Row["WarehouseNCodeID"].ToString().Trim();
            strLocationNCodeID = dv[0].Row["LocationNCodeID"].ToString().Trim();
        }

        /// <summary>
        /// One parsed piece of a cutting program (quantity, length, order number), used only by the
        /// Excel export.
        /// </summary>
        private class Material
        {
            public decimal Qty;
            public decimal Length;
            public string OrderNo;
        }
    }
}
