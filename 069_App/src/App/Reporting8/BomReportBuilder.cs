/*
 * Prepares a multi-table report from a request argument. It narrows the incoming rows to
 * invoice-linked lines and collects BOM header IDs, invoice quantities and colours from them. It
 * then loads the child materials for those headers and scales their quantities by invoice
 * quantity. Child codes are prefixed with the invoice number before cutting optimization, and that
 * number is later split back out of the optimizer's report rows. Two material lookups follow: the
 * first finds each material's inner and outer part IDs, and the second loads those parts so a
 * split material becomes two rows. All resulting tables are registered as named report data
 * sources.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using App.TableMapping;

namespace App.Reporting8
{
    /// <summary>
    /// Has only static members. PrepareBomReport is the entry point. The query helpers each run one
    /// filtered GetOnePage call, pass its status to ParseDBReturn, and return the resulting view.
    /// </summary>
    internal class BomReportBuilder
    {
        public static void PrepareBomReport(object sender)
        {
            // The sender must be a RequestReportArgs, or the cast throws. Setting Handled tells
            // the caller that this method builds the report data itself.
            RequestReportArgs args = (RequestReportArgs)sender;
            args.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            // Only the first table of the supplied DataSet is used as the source.
            DataTable dtSource = ((DataSet)args.DataSource).Tables[0];
            DataView dvSource = new DataView(dtSource);
            dvSource.RowFilter = "InvoiceDetailID is not null";
            // ToTable returns a new table holding only the rows that have an invoice detail, so
            // edits below do not touch the source table.
            DataTable dtHasGlassStyle = dvSource.ToTable();

            if (dtHasGlassStyle.Rows.Count == 0)
            {
                #region 无明细数据
                // Answering No aborts with an empty exception. Answering Yes falls back to the
                // unfiltered table, so from here on edits such as trimming DetailDescription and
                // adding columns go straight into the source table.
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                    throw new Exception("");

                dtHasGlassStyle = dtSource;
                #endregion
            }

            // Guarantees the column exists so the report layout can bind to it even when the
            // source lacks it.
            if (!dtHasGlassStyle.Columns.Contains("GlassStyleDescription"))
                dtHasGlassStyle.Columns.Add("GlassStyleDescription", typeof(string));

            string strBOMHeaderID = "";
            // Keyed by material ID; holds the inner and outer part IDs found in the first material
            // lookup.
            Dictionary<long, ZalveZa.SM_Rpt.FRReportPrepare.ItemSplit> dicItemSplit = new Dictionary<long, ZalveZa.SM_Rpt.FRReportPrepare.ItemSplit>();
            // Keyed by BOM header ID; holds the colours from the first row seen for that header.
            Dictionary<long, ZalveZa.SM_Rpt.FRReportPrepare.ItemColor> dicColor = new Dictionary<long, ZalveZa.SM_Rpt.FRReportPrepare.ItemColor>();
            Dictionary<long, DataRow> dicChildItemNCodeIDExist = new Dictionary<long, DataRow>();//按送货单号记录明细行
            // Keyed by BOM header ID; holds the first non-null invoice quantity seen for that
            // header.
            Dictionary<long, int> dicInvoiceQty = new Dictionary<long, int>();

            #region 收集BOM、送货数量及颜色
            foreach (DataRow myRow in dtHasGlassStyle.Rows)
            {
                myRow["DetailDescription"] = myRow["DetailDescription"].ToString().Trim();
                string strRowBOMHeaderID = myRow["BOMHeaderID"].ToString().TrimEnd();
                string strInvoiceNo = myRow["InvoiceNo"].ToString().TrimEnd();
                string strInnerColor = "";
                string strOuterColor = "";

                // The parameter view is fetched once per row. Its rows map a ParmCodeContent code
                // to the source column holding that value; code 156 is read as the inner colour
                // and 157 as the outer colour, and each is read only if the mapped column exists.
                DataView dvDoorParm = (DataView)ZalveZa.SM_Rpt.Function.SMCommonFunction.BOMDoorParm();
                dvDoorParm.RowFilter = "ParmCodeContent = 156";
                if (dvDoorParm.Count > 0 && dtHasGlassStyle.Columns.Contains(dvDoorParm[0]["ColumnName"].ToString().TrimEnd()))
                    strInnerColor = myRow[dvDoorParm[0]["ColumnName"].ToString().TrimEnd()].ToString().TrimEnd();

                dvDoorParm.RowFilter = "ParmCodeContent = 157";
                if (dvDoorParm.Count > 0 && dtHasGlassStyle.Columns.Contains(dvDoorParm[0]["ColumnName"].ToString().TrimEnd()))
                    strOuterColor = myRow[dvDoorParm[0]["ColumnName"].ToString().TrimEnd()].ToString().TrimEnd();

                // Colours are read before this check, but rows without a BOM header contribute
                // nothing further.
                if (strRowBOMHeaderID == "")
                    continue;

                int iInvoiceQty = myRow["InvoiceQty"] == DBNull.Value ? 0 : Convert.ToInt32(myRow["InvoiceQty"]);
                // Only the first row with a quantity counts for a header; later rows for the same
                // header are ignored, not summed.
                if (myRow["InvoiceQty"] != DBNull.Value && !dicInvoiceQty.ContainsKey(Convert.ToInt64(strRowBOMHeaderID)))
                    dicInvoiceQty.Add(Convert.ToInt64(strRowBOMHeaderID), iInvoiceQty);

                // Wrapping both sides in commas stops partial matches. For example, with list
                // "12,345" and header "34", ",12,345," does not contain ",34,", so 34 is appended.
                if (!("," + strBOMHeaderID + ",").Contains("," + strRowBOMHeaderID + ","))
                {
                    if (strBOMHeaderID != "")
                        strBOMHeaderID = strBOMHeaderID + ",";
                    strBOMHeaderID = strBOMHeaderID + strRowBOMHeaderID;
                }

                // InvoiceNo must parse as a 64-bit integer. The first source row per invoice is
                // kept and later supplies blank columns in the optimizer report.
                if (strInvoiceNo != "" && !dicChildItemNCodeIDExist.ContainsKey(Convert.ToInt64(strInvoiceNo)))
                    dicChildItemNCodeIDExist.Add(Convert.ToInt64(strInvoiceNo), myRow);

                // A header keeps the colours of its first row; later rows cannot change them.
                if (dicColor.ContainsKey(Convert.ToInt64(strRowBOMHeaderID)))
                    continue;

                ZalveZa.SM_Rpt.FRReportPrepare.ItemColor itemColor = new ZalveZa.SM_Rpt.FRReportPrepare.ItemColor();
                itemColor.InnerColor = strInnerColor;
                itemColor.OuterColor = strOuterColor;
                dicColor.Add(Convert.ToInt64(strRowBOMHeaderID), itemColor);
            }
            #endregion

            DataView dvOrderDetailGlassStyle = null;
            DataTable dtOrderDetailGlassStyle = null;
            DataTable dtOptimizeReport = null;
            DataTable dtOptimizeResult = null;
            DataTable dt铝材断桥 = null;
            DataTable dtUnused = null;
            DataView dvResultNCodeID = null;

            if (strBOMHeaderID != "")
            {
                // Runs only when at least one header was found, because the list goes straight
                // into an IN clause.
                dvOrderDetailGlassStyle = GetOrderDetailGlass(strBOMHeaderID);
                // The filter keeps only formula type 0 rows. The sort on the same column therefore
                // leaves the order unchanged.
                dvOrderDetailGlassStyle.RowFilter = "BOMDoorFormulaType=0";
                dvOrderDetailGlassStyle.Sort = "BOMDoorFormulaType asc";

                #region 按送货数量计算子物料用量，补充颜色
                foreach (DataRowView myRow in dvOrderDetailGlassStyle)
                {
                    long lBOMHeaderID = Convert.ToInt64(myRow["BOMHeaderID"]);
                    // Scales per-unit usage by delivered quantity; for example, 2.5 per unit with
                    // an invoice quantity of 4 gives 10. Headers without a recorded quantity keep
                    // their per-unit value.
                    if (dicInvoiceQty.ContainsKey(lBOMHeaderID))
                        myRow["ChildItemQty"] = Convert.ToDecimal(myRow["ChildItemQty"]) * dicInvoiceQty[lBOMHeaderID];

                    if (!dicColor.ContainsKey(lBOMHeaderID))
                        continue;
                    // An existing attribute value is kept. Otherwise the header colours are stored
                    // as "inner&outer", the same '&' form that ItemColor is split on further down.
                    if (myRow["ItemAttrib4Value"].ToString().TrimEnd() != "")
                        continue;

                    myRow["ItemAttrib4Value"] = dicColor[lBOMHeaderID].InnerColor + "&" + dicColor[lBOMHeaderID].OuterColor;
                }
                #endregion

                // Renames the column on the view's underlying table, so every later copy of it
                // carries the new name.
                dvOrderDetailGlassStyle.Table.Columns["ItemNCodeName"].ColumnName = "ParentItemNCodeName";

                #region 子物料代码前加送货单号
                // Prefixes each child code with the invoice number and '&', and prepends the
                // invoice digits to the ID. For example, invoice 1001 with code "AL-5" and ID 77
                // gives "1001&AL-5" and "100177", so the same material on two invoices stays
                // distinct through optimization.
                foreach (DataRowView myRow in dvOrderDetailGlassStyle)
                {
                    if (myRow["ChildItemNCode"].ToString().TrimEnd() != "")
                        myRow["ChildItemNCode"] = myRow["InvoiceNo"].ToString() + "&" + myRow["ChildItemNCode"].ToString().TrimEnd();

                    if (myRow["ChildItemNCodeID"] == DBNull.Value)
                        continue;

                    myRow["ChildItemNCodeID"] = myRow["InvoiceNo"].ToString() + myRow["ChildItemNCodeID"].ToString();
                }
                #endregion

                // ToTable hands over a copy. The column renames done inside the optimization
                // therefore leave this view's columns untouched for the loop below.
                RunCuttingOptimization(dvOrderDetailGlassStyle.ToTable(), out dtOptimizeResult, out dtOptimizeReport, out dtUnused);
                // The optimization sets its outputs only on success and shows its own error
                // otherwise, so an empty exception is enough to stop here.
                if (dtOptimizeReport == null || dtOptimizeResult == null)
                    throw new Exception("");

                // Adds every source column the report lacks, so source values can be copied into
                // report rows further down.
                foreach (DataColumn myColumn in dtHasGlassStyle.Columns)
                {
                    if (dtOptimizeReport.Columns.Contains(myColumn.ColumnName))
                        continue;

                    dtOptimizeReport.Columns.Add(myColumn.ColumnName, myColumn.DataType);
                }

                #region 去掉子物料代码前的送货单号
                // Undoes the prefix on the view's rows. For example, "100177" with invoice "1001"
                // becomes Substring(4, 2) = "77".
                foreach (DataRowView myRow in dvOrderDetailGlassStyle)
                {
                    myRow["ChildItemNCode"] = myRow["ChildItemNCode"].ToString().TrimEnd().Replace(myRow["InvoiceNo"].ToString() + "&", "");

                    if (myRow["ChildItemNCodeID"] == DBNull.Value)
                        continue;

                    myRow["ChildItemNCodeID"] = myRow["ChildItemNCodeID"].ToString().TrimEnd().Substring(myRow["InvoiceNo"].ToString().Length, myRow["ChildItemNCodeID"].ToString().Length - myRow["InvoiceNo"].ToString().Length);
                }
                #endregion

                string strItemNCodeID = "";

                foreach (DataRow myRow in dtOptimizeReport.Rows)
                {
                    // Rows without a code are left as they are and contribute no ID to the lookup
                    // list.
                    if (myRow["ItemNCode"].ToString().TrimEnd() == "")
                        continue;

                    // 格式化产品代码
                    myRow["InvoiceNo"] = myRow["ItemNCode"].ToString().TrimEnd().Substring(0, myRow["ItemNCode"].ToString().TrimEnd().IndexOf("&"));
                    // Splits at the first '&'. For example, "1001&AL-5" sets InvoiceNo to "1001"
                    // and ItemNCode to "AL-5".
                    myRow["ItemNCode"] = myRow["ItemNCode"].ToString().TrimEnd().Substring(myRow["ItemNCode"].ToString().TrimEnd().IndexOf("&") + 1, myRow["ItemNCode"].ToString().TrimEnd().Length - myRow["ItemNCode"].ToString().TrimEnd().IndexOf("&") - 1);

                    long lInvoiceNo = Convert.ToInt64(myRow["InvoiceNo"]);

                    // Removes as many leading characters as the invoice number has digits. For
                    // example, "100177" with invoice 1001 leaves "77".
                    myRow["ItemNCodeID"] = myRow["ItemNCodeID"].ToString().TrimEnd().Substring(lInvoiceNo.ToString().Length, myRow["ItemNCodeID"].ToString().Length - lInvoiceNo.ToString().Length);

                    if (strItemNCodeID != "")
                        strItemNCodeID = strItemNCodeID + ",";
                    // The list may repeat an ID when several report rows share a material; the IN
                    // clause tolerates repeats.
                    strItemNCodeID = strItemNCodeID + myRow["ItemNCodeID"].ToString();

                    // Copies the invoice's first source row only into blank columns; values
                    // already set by the optimizer are kept.
                    if (dicChildItemNCodeIDExist.ContainsKey(lInvoiceNo))
                    {
                        foreach (DataColumn myColumn in dtHasGlassStyle.Columns)
                        {
                            if (myRow[myColumn.ColumnName].ToString().TrimEnd() != "")
                                continue;

                            myRow[myColumn.ColumnName] = dicChildItemNCodeIDExist[lInvoiceNo][myColumn.ColumnName];
                        }
                    }
                }

                int iTotalRecordCount = 0;
                enDataProxyError error = new enDataProxyError();
                string parameterString = "";

                // The first material lookup returns, among other columns, MSItemNCodeID and
                // MBItemNCodeID for each material in the list.
                dvResultNCodeID = ZalveZa.Data.WSSynCaller.GetOnePage(false, WSSynAction.BasicSearchData__data_GetDataTable__Zero_MetaSearchCodeId, "NCodeItemID in( " + strItemNCodeID + ")", ref iTotalRecordCount, ref error, ref parameterString);
                WinFunction.ParseDBReturn(iTotalRecordCount, error, parameterString);

                #region 取断桥铝材的大小面物料
                // Each material ID must appear once in the result, because Dictionary.Add throws
                // on a repeated key.
                foreach (DataRowView myRow in dvResultNCodeID)
                {
                    if (myRow["NCodeItemID"] == DBNull.Value)
                        continue;

                    long lNCodeItemID = Convert.ToInt64(myRow["NCodeItemID"]);
                    ZalveZa.SM_Rpt.FRReportPrepare.ItemSplit itemSplit = new ZalveZa.SM_Rpt.FRReportPrepare.ItemSplit();
                    long lInnerItemNCodeID = myRow["MSItemNCodeID"] == DBNull.Value ? 0L : Convert.ToInt64(myRow["MSItemNCodeID"]);
                    long lOuterItemNCodeID = myRow["MBItemNCodeID"] == DBNull.Value ? 0L : Convert.ToInt64(myRow["MBItemNCodeID"]);
                    itemSplit.InnerItemNCodeID = lInnerItemNCodeID;
                    itemSplit.OuterItemNCodeID = lOuterItemNCodeID;
                    dicItemSplit.Add(lNCodeItemID, itemSplit);

                    // A part ID of zero, or a null one, means no such part. Positive IDs are
                    // appended to the list so the second lookup loads them too.
                    if (lInnerItemNCodeID > 0)
                    {
                        if (strItemNCodeID != "")
                            strItemNCodeID = strItemNCodeID + ",";
                        strItemNCodeID = strItemNCodeID + lInnerItemNCodeID;
                    }

                    if (lOuterItemNCodeID > 0)
                    {
                        if (strItemNCodeID != "")
                            strItemNCodeID = strItemNCodeID + ",";
                        strItemNCodeID = strItemNCodeID + lOuterItemNCodeID;
                    }
                }
                #endregion

                // Replaces the first result. The new view covers both the original materials and
                // their inner and outer parts, and its table is later published as the material
                // list.
                dvResultNCodeID = ZalveZa.Data.WSSynCaller.GetOnePage(false, WSSynAction.BasicSearchData__data_GetDataTable__Zero_MetaSearchCodeId, "NCodeItemID in( " + strItemNCodeID + ")", ref iTotalRecordCount, ref error, ref parameterString);
                WinFunction.ParseDBReturn(iTotalRecordCount, error, parameterString);

                if (dvOrderDetailGlassStyle != null)
                {
                    // Works on a fresh copy and a new view, so the filters set below do not affect
                    // the view used earlier.
                    dtOrderDetailGlassStyle = dvOrderDetailGlassStyle.ToTable();
                    dvOrderDetailGlassStyle = new DataView(dtOrderDetailGlassStyle);

                    foreach (DataColumn myColumn in dtHasGlassStyle.Columns)
                    {
                        if (dtOrderDetailGlassStyle.Columns.Contains(myColumn.ColumnName))
                            continue;

                        dtOrderDetailGlassStyle.Columns.Add(myColumn.ColumnName, myColumn.DataType);
                    }

                    // Both columns are filled per child row below and are added only when absent.
                    if (!dtOrderDetailGlassStyle.Columns.Contains("ChildItemDescription"))
                        dtOrderDetailGlassStyle.Columns.Add("ChildItemDescription", typeof(string));
                    if (!dtOrderDetailGlassStyle.Columns.Contains("ChildItemIndex"))
                        dtOrderDetailGlassStyle.Columns.Add("ChildItemIndex", typeof(int));

                    // For each source row with a header, the matching child rows are numbered from
                    // 1 and overwritten with that row's values in shared columns. If two source
                    // rows share a header, the later row overwrites the earlier one and the
                    // numbering restarts.
                    foreach (DataRow myRow in dtHasGlassStyle.Rows)
                    {
                        string strRowBOMHeaderID = myRow["BOMHeaderID"].ToString().TrimEnd();
                        if (strRowBOMHeaderID == "")
                            continue;

                        dvOrderDetailGlassStyle.RowFilter = "BOMHeaderID = " + strRowBOMHeaderID;
                        int i = 1;
                        foreach (DataRowView myRowView in dvOrderDetailGlassStyle)
                        {
                            myRowView["ChildItemIndex"] = i;
                            i++;
                            myRowView["ChildItemDescription"] = myRowView["Description"];
                            foreach (DataColumn myColumn in dtHasGlassStyle.Columns)
                            {
                                if (!dtOrderDetailGlassStyle.Columns.Contains(myColumn.ColumnName))
                                    continue;

                                myRowView[myColumn.ColumnName] = myRow[myColumn.ColumnName];
                            }
                        }
                    }
                }

                // Clone copies only the schema, so the table starts empty with the report's
                // columns.
                dt铝材断桥 = dtOptimizeReport.Clone();

                #region 断桥铝材拆分为大小面
                foreach (DataRow myRow in dtOptimizeReport.Rows)
                {
                    // "inner&outer" colours are split at '&'. For example, "White&Grey" gives
                    // "White" and "Grey"; a value without '&' leaves both colours empty.
                    string strItemColor = myRow["ItemColor"].ToString().TrimEnd();
                    string strInnerColor = "";
                    string strOuterColor = "";
                    if (strItemColor.Contains("&"))
                    {
                        strInnerColor = strItemColor.Split(new char[] { '&' })[0];
                        strOuterColor = strItemColor.Split(new char[] { '&' })[1];
                    }

                    // ItemNCodeID must be numeric here. Rows whose material had no entry in the
                    // first lookup are left out of this table entirely.
                    long lItemNCodeID = Convert.ToInt64(myRow["ItemNCodeID"]);
                    if (!dicItemSplit.ContainsKey(lItemNCodeID))
                        continue;

                    ZalveZa.SM_Rpt.FRReportPrepare.ItemSplit itemSplit = dicItemSplit[lItemNCodeID];

                    // Each found part adds a copy of the report row that takes the part's ID,
                    // code, name and colour. The copy just imported is always the last row.
                    if (itemSplit.InnerItemNCodeID > 0)
                    {
                        dvResultNCodeID.RowFilter = "NCodeItemID = " + itemSplit.InnerItemNCodeID;
                        if (dvResultNCodeID.Count > 0)
                        {
                            dt铝材断桥.ImportRow(myRow);
                            dt铝材断桥.Rows[dt铝材断桥.Rows.Count - 1]["ItemNCodeID"] = dvResultNCodeID[0]["NCodeItemID"];
                            dt铝材断桥.Rows[dt铝材断桥.Rows.Count - 1]["ItemNCode"] = dvResultNCodeID[0]["NCode"];
                            dt铝材断桥.Rows[dt铝材断桥.Rows.Count - 1]["ItemNCodeName"] = dvResultNCodeID[0]["NCodeName"];
                            dt铝材断桥.Rows[dt铝材断桥.Rows.Count - 1]["ItemColor"] = strInnerColor;
                        }
                    }

                    if (itemSplit.OuterItemNCodeID > 0)
                    {
                        dvResultNCodeID.RowFilter = "NCodeItemID = " + itemSplit.OuterItemNCodeID;
                        if (dvResultNCodeID.Count > 0)
                        {
                            dt铝材断桥.ImportRow(myRow);
                            dt铝材断桥.Rows[dt铝材断桥.Rows.Count - 1]["ItemNCodeID"] = dvResultNCodeID[0]["NCodeItemID"];
                            dt铝材断桥.Rows[dt铝材断桥.Rows.Count - 1]["ItemNCode"] = dvResultNCodeID[0]["NCode"];
                            dt铝材断桥.Rows[dt铝材断桥.Rows.Count - 1]["ItemNCodeName"] = dvResultNCodeID[0]["NCodeName"];
                            dt铝材断桥.Rows[dt铝材断桥.Rows.Count - 1]["ItemColor"] = strOuterColor;
                        }
                    }

                    // A material with any part ID is represented only by its part rows, even if a
                    // part was not found. Only materials with no parts are copied unchanged.
                    if (itemSplit.OuterItemNCodeID + itemSplit.InnerItemNCodeID != 0)
                        continue;

                    dt铝材断桥.ImportRow(myRow);
                }
                #endregion
            }

            // Runs on every path, including when no header was found.
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);

            // The main data goes under the report's first data name, whether or not any BOM data
            // was built.
            args.ReportParms.AddDataSource(args.ReportParms.GetDataName(0), null, dtHasGlassStyle, null);
            TableBizObjMapper.EnsureTableBizObj(args, dtHasGlassStyle);

            // A null view means no header IDs were found, so the detail, optimization and material
            // sources are never added.
            if (dvOrderDetailGlassStyle == null)
                return;

            args.ReportParms.AddDataSource("DataSet_10027_销售订单子物料明细", null, dtOrderDetailGlassStyle, null);
            args.ReportParms.AddDataSource("DataSet_10027_领料清单", null, dtOptimizeReport, null);
            args.ReportParms.AddDataSource("DataSet_10027_领料清单(含生产号)", null, dtOptimizeResult, null);
            args.ReportParms.AddDataSource("DataSet_10027_断桥大小面铝材", null, dt铝材断桥, null);
            // Publishes the second lookup's table, unaffected by the RowFilter last applied to the
            // view.
            args.ReportParms.AddDataSource("DataSet_10027_物料清单", null, dvResultNCodeID.Table, null);
        }

        /// <summary>
        /// 按BOM头ID取子物料明细
        /// </summary>
        /// <returns></returns>
        private static DataView GetOrderDetailGlass(object e)
        {
            // The parameter is expected to be a comma list of numeric IDs, inserted as is into the
            // IN clause; an empty list would leave the clause empty.
            int TotalRecordCount = 0;
            enDataProxyError error = new enDataProxyError();
            string parameterString;
            DataView dvOrderDetailGlassStyle;

            parameterString = string.Empty;

            dvOrderDetailGlassStyle = ZalveZa.Data.WSSynCaller.GetOnePage(false, WSSynAction.InvApp_BizApp_ExecMtdFactory_From_BOM_Hand, "BOMHeaderID in( " + e + ")", ref TotalRecordCount, ref error, ref parameterString);
            WinFunction.ParseDBReturn(TotalRecordCount, error, parameterString);

            return dvOrderDetailGlassStyle;
        }

        /// <summary>
        /// 按业务对象ID取BOM数据
        /// </summary>
        /// <param name="e"></param>
        private static DataView GetBizObjBOMData(object e)
        {
            // The parameter is appended unquoted, so it must be a numeric business object ID.
            int TotalRecordCount = 0;
            enDataProxyError error = new enDataProxyError();
            string parameterString;
            DataView dvOrderBOMData;

            parameterString = string.Empty;

            dvOrderBOMData = ZalveZa.Data.WSSynCaller.GetOnePage(false, WSSynAction.BasicSearchData__data_GetDataTable__Zero_MetaSearchCodeId_200700, "BizObjID =" + e, ref TotalRecordCount, ref error, ref parameterString);
            WinFunction.ParseDBReturn(TotalRecordCount, error, parameterString);

            return dvOrderBOMData;
        }

        /// <summary>
        /// 返回附件内容
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        /// <returns></returns>
        public static string GetAccessoryContent(long e, object o)
        {
            // Only attachments of type 0 are matched.
            byte AccessoryType = 0;   //物料单据
            string strAccessory = "";
            enDataProxyError err = new enDataProxyError();
            int iTotalRecordCount = 0;

            DataView dvAccessoryContent;
            // Single quotes in the file name are doubled so the name stays one string literal in
            // the filter. Non-string values are converted with Convert.ToString first.
            dvAccessoryContent = ZalveZa.Data.WSSynCaller.GetOnePage(false, WSSynAction.MaterialsApp_MaterialDocumentBiz_Find_MaterialAccessory, "AccessoryBillID= " + e + " and AccessoryBillType =" + AccessoryType + " and AccessoryFileName = '" + Convert.ToString(o).Replace("'", "''") + "'", ref iTotalRecordCount, ref err, ref strAccessory);

            WinFunction.ParseDBReturn(iTotalRecordCount, err, strAccessory);

            // Returns the content of the first match, or null when nothing matches.
            if (dvAccessoryContent.Count > 0)
            {
                // 得到显示内容
                return dvAccessoryContent[0]["AccessoryContent"].ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 铝材下料优化
        /// </summary>
        /// <param name="e"></param>
        /// <param name="dtResult"></param>
        /// <param name="dtReport"></param>
        /// <param name="dtUnused"></param>
        public static void RunCuttingOptimization(object e, out DataTable dtResult, out DataTable dtReport, out DataTable dtUnused)
        {
            // The outputs start as null and stay null when anything in the try block throws; the
            // caller treats null as failure.
            dtResult = null;
            dtReport = null;
            dtUnused = null;

            try
            {
                long TSCuttingSew;
                string TSOptimizeRange;
                long TSRejectLenght;
                long TSRegularRuler;
                bool TSConsiderLenStep;
                bool TSConsiderStock;

                // Six optimization settings are read, and those same values are written back
                // below. The long values are cast to int without a range check.
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSCuttingSew", out TSCuttingSew);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSOptimizeRange", out TSOptimizeRange);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSRejectLenght", out TSRejectLenght);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSRegularRuler", out TSRegularRuler);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSConsiderLenStep", out TSConsiderLenStep);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSConsiderStock", out TSConsiderStock);

                ZalveZa.PageCommon.MTOptimize.OptimizeSet optSet = new ZalveZa.PageCommon.MTOptimize.OptimizeSet();

                optSet.CuttingSew = (int)TSCuttingSew;
                optSet.ConsiderLenStep = TSConsiderLenStep;
                optSet.OptimizeRange = TSOptimizeRange;
                optSet.RejectLenght = (int)TSRejectLenght;
                optSet.RegularRuler = (int)TSRegularRuler;
                optSet.ConsiderStock = TSConsiderStock;

                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Save("TSCuttingSew", optSet.CuttingSew);
                // Booleans are saved as 1 or 0.
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Save("TSConsiderLenStep", optSet.ConsiderLenStep ? 1 : 0);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Save("TSOptimizeRange", optSet.OptimizeRange);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Save("TSRejectLenght", optSet.RejectLenght);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Save("TSRegularRuler", optSet.RegularRuler);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Save("TSConsiderStock", optSet.ConsiderStock ? 1 : 0);

                // An empty view is passed as the optimizer's second input.
                DataView DV = new DataView();

                ((DataTable)e).Columns["ChildItemNCodeID"].ColumnName = "ItemNCodeID";
                ((DataTable)e).Columns["ChildItemNCode"].ColumnName = "ItemNCode";
                ((DataTable)e).Columns["ChildItemNCodeName"].ColumnName = "ItemNCodeName";
                ((DataTable)e).Columns["ItemAttrib1Value"].ColumnName = "ItemAttrib1";
                ((DataTable)e).Columns["ItemAttrib4Value"].ColumnName = "ItemAttrib4";
                ((DataTable)e).Columns["ChildItemQty"].ColumnName = "ItemQty"; //原子物料用量为 ChildItemQty
                // An empty input gets one placeholder row so the optimizer still runs. Its outputs
                // and the input rows are then cleared, which leaves empty tables with the output
                // columns.
                bool BlRowAdd = false;
                if (((DataTable)e).Rows.Count == 0)
                {
                    BlRowAdd = true;
                    DataRow dr = ((DataTable)e).NewRow();
                    dr["ItemNCodeID"] = 0;
                    dr["ItemNCode"] = 0;
                    dr["ItemNCodeName"] = 0;
                    dr["ItemAttrib1"] = 100;
                    dr["ItemQty"] = 1;

                    ((DataTable)e).Rows.Add(dr);
                }

                // The input table's default view is what gets optimized, after the renames above
                // give its columns the names used here.
                ZalveZa.PageCommon.MTOptimize.PerformOptimize.TSPerformOptimize(optSet, (DataView)((DataTable)e).DefaultView, DV, out dtReport, out dtResult, out dtUnused, "CustomBrand");
                if (BlRowAdd)
                {
                    dtResult.Rows.Clear();
                    dtReport.Rows.Clear();
                    ((DataTable)e).Rows.Clear();
                }

                // Every result row gets the BOMHeaderID of the first input row. After an empty
                // input the result has no rows, so the loop never reads the missing first row.
                dtResult.Columns.Add("BOMHeaderID", typeof(Int64));
                foreach (DataRow myRow in dtResult.Rows)
                {
                    myRow["BOMHeaderID"] = ((DataTable)e).Rows[0]["BOMHeaderID"];
                }
            }
            catch (System.Exception ex)
            {
                // Errors are reported here and the out tables stay null; the caller then stops
                // without a second message.
                WinFunction.DealWithError(ex);
            }
        }

    }
}
