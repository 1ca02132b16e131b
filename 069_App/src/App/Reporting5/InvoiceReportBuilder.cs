/*
 * Builds the data behind an invoice report from request arguments passed in as an object. It
 * narrows the first source table to rows with an InvoiceDetailID, adds image, description and area
 * columns, and fills them row by row from remote queries and stored accessories. Parameter columns
 * whose names contain "_C_" or "_P_" get a companion "_图" column, filled with images fetched in
 * one batch request keyed by column and value. The collected IDs then drive a query of window
 * districts for area totals, and a paged view keyed by BOMHeaderID whose rows are split by
 * BOMDoorFormulaType into three padded tables. All of these tables are registered with the report
 * parameters and added to the request's DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using App.TableMapping;
using Reporting2;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.SM_Rpt.Function;
using ZalveZa.UIControl;
using TSCommonData = ZalveZa.SM_Rpt.TSCommonData;

namespace App.Reporting5
{
	internal partial class InvoiceReportBuilder
	{
	    // The constructor's designer hook: the files hold no designer part, so it sets nothing up.
	    private void InitializeComponent() { }
		/// <summary>
		/// Only calls the empty InitializeComponent; the report work happens in the static
		/// BuildInvoiceReport, which needs no instance.
		/// </summary>
		public InvoiceReportBuilder()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Expects e to be a RequestReportArgs whose DataSource is a DataSet. Handled is set before
		/// any work, so it stays set even if a later step throws. Every step changes dtSource in
		/// place, so the order matters: columns must exist before rows are filled, and rows must be
		/// filled before they are copied into the district and sub-item tables.
		/// </summary>
		public static void BuildInvoiceReport(object e)
		{
            RequestReportArgs rptArgs = (RequestReportArgs)e;
            string strInvoiceDetailIDs = "";
            rptArgs.Handled = true;
            //获取自定义小票的参数
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(rptArgs);
            // The first table holds every row of the request. Rows with a null InvoiceDetailID are
            // filtered out, and ToTable copies the rest into a separate table, so the columns
            // added below go to that copy.
            DataTable dtAllSource = (rptArgs.DataSource as DataSet).Tables[0];
            DataView dvSelected = new DataView(dtAllSource);
            dvSelected.RowFilter = "InvoiceDetailID is not null";
            DataTable dtSource = dvSelected.ToTable();
            // With no selected rows the user must confirm. Answering No throws an exception with
            // an empty message, which abandons the build. Answering Yes makes dtSource the
            // original table itself, so the added columns and values then land in the request's
            // own table.
            if (dtSource.Rows.Count == 0)
            {
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
                dtSource = dtAllSource;
            }
            // Each target column is added only when missing, because assigning through a DataRow
            // indexer to a column that does not exist throws. The three WP area columns are
            // decimal to hold the sums computed further down.
            if (!dtSource.Columns.Contains("InvoiceDetailImage"))
            {
                dtSource.Columns.Add("InvoiceDetailImage", typeof(byte[])); //客户订单明细主图
            }
            if (!dtSource.Columns.Contains("InvoiceDetailGlassStyleImage"))
            {
                dtSource.Columns.Add("InvoiceDetailGlassStyleImage", typeof(byte[]));
            }
            if (!dtSource.Columns.Contains("InvoiceItemImage"))
            {
                dtSource.Columns.Add("InvoiceItemImage", typeof(byte[]));
            }
            if (!dtSource.Columns.Contains("GlassStyleDescription"))
            {
                dtSource.Columns.Add("GlassStyleDescription", typeof(string));
            }
            if (!dtSource.Columns.Contains("InvoiceItemDrawImage"))
            {
                dtSource.Columns.Add("InvoiceItemDrawImage", typeof(byte[]));
            }
            if (!dtSource.Columns.Contains("WPTotalActivityArea"))
            {
                dtSource.Columns.Add("WPTotalActivityArea", typeof(decimal));
            }
            if (!dtSource.Columns.Contains("WPTotalFixArea"))
            {
                dtSource.Columns.Add("WPTotalFixArea", typeof(decimal));
            }
            if (!dtSource.Columns.Contains("WPTotalArea"))
            {
                dtSource.Columns.Add("WPTotalArea", typeof(decimal));
            }

            // The dicParmImages keys are "column-value" pairs; at first they only mark which pairs
            // were seen, so each distinct pair is requested once. dtDTParmInfo carries those pairs
            // as BOMParmName and NCodeName. For example, a column "X_C_1" whose cells hold "AB "
            // and "AB" yields the single key "X_C_1-AB", since values are trimmed at the end.
            Dictionary<string, string> dicParmImages = new Dictionary<string, string>();
            DataTable dtDTParmInfo = new DataTable();
            dtDTParmInfo.Columns.Add("BOMParmName", typeof(string));
            dtDTParmInfo.Columns.Add("NCodeName", typeof(string));
            List<string> lstImageColumns = new List<string>();
            // Companion column names are gathered in a list rather than added here, because adding
            // to dtSource.Columns while this loop enumerates it would throw.
            foreach (DataColumn dcCol in dtSource.Columns)
            {
                string strColName = (string)dcCol.ColumnName;
                if (strColName.Contains("_C_") || strColName.Contains("_P_"))//存在图片
                {
                    if (!lstImageColumns.Contains(strColName + "_图"))
                    {
                        lstImageColumns.Add(strColName + "_图");
                    }
                    foreach (DataRow drh in dtSource.Rows)
                    {
                        string strParmValue = drh[strColName].ToString().TrimEnd();
                        // Blank values have no image to look up, so they never become keys.
                        if (strParmValue == "")
                        {
                            continue;
                        }
                        string strParmKey = strColName + "-" + strParmValue;
                        if (dicParmImages.ContainsKey(strParmKey))
                        {
                            continue;
                        }
                        dicParmImages.Add(strParmKey, "");
                        DataRow drParm = dtDTParmInfo.NewRow();
                        drParm["BOMParmName"] = strColName;
                        drParm["NCodeName"] = strParmValue;
                        dtDTParmInfo.Rows.Add(drParm);
                        dtDTParmInfo.AcceptChanges();
                    }
                }
            }
            // Each image column gets a byte[] companion named after the column plus "_图", which
            // receives the encoded picture below.
            foreach (string strImageColumn in lstImageColumns)
            {
                if (!dtSource.Columns.Contains(strImageColumn))
                {
                    dtSource.Columns.Add(strImageColumn, typeof(byte[]));
                }
            }

            // The request is skipped when no parameter column holds a value. Otherwise a one-row
            // table carries the pair table in DTParmInfo and an empty ParmImageValue slot.
            if (dtDTParmInfo.Rows.Count > 0)
            {
                DataTable dtParmRequest = new DataTable();
                dtParmRequest.Columns.Add("DTParmInfo", typeof(DataTable));
                dtParmRequest.Columns.Add("ParmImageValue", typeof(object));
                DataRow drRequest = dtParmRequest.NewRow();
                drRequest["DTParmInfo"] = dtDTParmInfo;
                dtParmRequest.Rows.Add(drRequest);
                dtParmRequest.AcceptChanges();
                int iRetCode = 0;
                enDataProxyError emErr = 0;
                string strDBErrCode = "";
                int iRetValue = 0;
                DataView dvReturn = null;
                DataSet dsReturn = null;
                dtParmRequest.TableName = "";
                dtParmRequest.AcceptChanges();
                string strErrMsg = "";
                int iErrValue = 0;
                WSSynCaller.Execute(1001712, dtParmRequest, "", ref dvReturn, ref dsReturn, ref iRetCode, ref emErr, ref strDBErrCode, ref iRetValue);
                WinFunction.ParseDBReturn(iRetCode, emErr, strDBErrCode, iRetValue, ref strErrMsg, out iErrValue);
                // Images are used only when the return code, proxy error and DB error code are all
                // clear and at least one row came back.
                if (iRetCode == 0 && emErr == 0 && strDBErrCode == "" && dsReturn != null && dsReturn.Tables.Count > 0 && dsReturn.Tables[0].Rows.Count > 0)
                {
                    // The returned row's "@ParmImageValue" is read as a dictionary from the same
                    // "column-value" keys to image text, replacing the set of seen pairs. The
                    // second pass rebuilds each key the same way so the lookups match.
                    object objParmImages = dsReturn.Tables[0].Rows[0]["@ParmImageValue"];
                    if (objParmImages != null)
                    {
                        dicParmImages = objParmImages as Dictionary<string, string>;
                        #region 整理报表数据
                        foreach (DataColumn dcCol in dtSource.Columns)
                        {
                            string strColName = (string)dcCol.ColumnName;
                            if (strColName.Contains("_C_") || strColName.Contains("_P_"))//存在图片
                            {
                                foreach (DataRow drh in dtSource.Rows)
                                {
                                    string strParmValue = drh[strColName].ToString().TrimEnd();
                                    if (strParmValue == "")
                                    {
                                        continue;
                                    }
                                    string strParmKey = strColName + "-" + strParmValue;
                                    if (dicParmImages.ContainsKey(strParmKey))
                                    {
                                        Image imgParm = TSCommonData.GetImageFromValue4DBMsg(dicParmImages[strParmKey]);
                                        if (imgParm != null)
                                        {
                                            // The decoded image is redrawn into a new Bitmap and
                                            // GIF-encoded into bytes for the companion column.
                                            drh[strColName + "_图"] = SetMemoryStreamFromImage(new Bitmap(imgParm)); // 零件主图
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                }
            }

            //装载数据流
            ParmDescFunction parmDescFunction = new ParmDescFunction();
            string strBOMHeaderIDs = "";
            long lBOMHeaderID;
            // For each row this trims DetailDescription, loads up to four images from accessories
            // and sets GlassStyleDescription. It also collects the BOMHeaderID and InvoiceDetailID
            // lists used by the later queries.
            foreach (DataRow drh in dtSource.Rows)
            {
                drh["DetailDescription"] = drh["DetailDescription"].ToString().Trim();
                string strBOMHeaderID = drh["BOMHeaderID"].ToString().TrimEnd();
                string strInvoiceDetailID = drh["InvoiceDetailID"].ToString().TrimEnd();
                string strItemNCodeID = drh["ItemNCodeID"].ToString().TrimEnd();
                // Rows missing either InvoiceDetailID or ItemNCodeID are skipped completely, so
                // they get no images and their IDs are left out of both lists.
                if (string.IsNullOrWhiteSpace(strInvoiceDetailID))
                {
                    continue;
                }
                if (string.IsNullOrWhiteSpace(strItemNCodeID))
                {
                    continue;
                }
                // The trimmed IDs are converted with Convert.ToInt64, so a non-numeric ID throws a
                // FormatException here.
                long lInvoiceDetailID = Convert.ToInt64(strInvoiceDetailID);
                long lItemNCodeID = Convert.ToInt64(strItemNCodeID);
                // Accessory file names are passed as text. "2" under the invoice detail ID fills
                // InvoiceDetailImage, and "1" under the item ID fills InvoiceItemImage. "4" under
                // the detail ID fills InvoiceItemDrawImage, and "3" under the detail ID fills
                // InvoiceDetailGlassStyleImage.
                string strImageValue = ReadAccessoryContent(lInvoiceDetailID, "2");
                Image imgResult = TSCommonData.GetImageFromValue4DBMsg(strImageValue);
                if (imgResult != null)
                {
                    drh["InvoiceDetailImage"] = SetMemoryStreamFromImage(new Bitmap(imgResult));
                }
                ReadAccessoryContent(lItemNCodeID, "1");
                byte[] bAccessoryData;
                // LoadAccessory hands back either zipped bytes or text, and the text is empty when
                // no accessory row exists. The image is unzipped from the bytes when they are
                // present, and decoded from the text otherwise.
                LoadAccessory(lItemNCodeID, "1", out strImageValue, out bAccessoryData);
                if (bAccessoryData == null)
                {
                    imgResult = TSCommonData.GetImageFromValue4DBMsg(strImageValue);
                }
                else
                {
                    imgResult = CommonFuntion.GetImageFromZippedBytes(bAccessoryData);
                }
                if (imgResult != null)
                {
                    drh["InvoiceItemImage"] = SetMemoryStreamFromImage(new Bitmap(imgResult));
                }
                LoadAccessory(lInvoiceDetailID, "4", out strImageValue, out bAccessoryData);
                if (bAccessoryData == null)
                {
                    imgResult = TSCommonData.GetImageFromValue4DBMsg(strImageValue);
                }
                else
                {
                    imgResult = CommonFuntion.GetImageFromZippedBytes(bAccessoryData);
                }
                if (imgResult != null)
                {
                    drh["InvoiceItemDrawImage"] = SetMemoryStreamFromImage(new Bitmap(imgResult));
                }
                strImageValue = ReadAccessoryContent(lInvoiceDetailID, "3");
                imgResult = TSCommonData.GetImageFromValue4DBMsg(strImageValue);
                if (imgResult != null)
                {
                    drh["InvoiceDetailGlassStyleImage"] = SetMemoryStreamFromImage(new Bitmap(imgResult));
                }
                // The BOM door parameter list is filtered to ParmCodeContent 15. The first match
                // names a dtSource column, and this row's value in it becomes
                // GlassStyleDescription through GetParmDescription with code 2017. A row gets no
                // description when no such parameter or column exists.
                DataView dvBOMDoorParm = SMCommonFunction.BOMDoorParm();
                dvBOMDoorParm.RowFilter = "ParmCodeContent = 15";
                if (dvBOMDoorParm.Count > 0)
                {
                    string strParmColumn = dvBOMDoorParm[0]["ColumnName"].ToString().TrimEnd();
                    if (dtSource.Columns.Contains(strParmColumn))
                    {
                        string strParmValue = drh[strParmColumn].ToString().TrimEnd();
                        drh["GlassStyleDescription"] = parmDescFunction.GetParmDescription(2017, strParmValue); // 型材组合说明
                    }
                }
                // BOMHeaderIDs are kept numeric and unique. Wrapping both the list and the ID in
                // commas makes the check match whole entries only. For example, IDs "15" then "5"
                // build "15,5", because ",15," does not contain ",5,".
                if (strBOMHeaderID != "" && long.TryParse(strBOMHeaderID, out lBOMHeaderID) && !("," + strBOMHeaderIDs + ",").Contains("," + strBOMHeaderID + ","))
                {
                    if (strBOMHeaderIDs != "")
                    {
                        strBOMHeaderIDs += ",";
                    }
                    strBOMHeaderIDs += strBOMHeaderID;
                }
                // InvoiceDetailIDs are not deduplicated, so a detail that appears on two rows is
                // listed twice in the later IN clause.
                if (strInvoiceDetailIDs != "")
                {
                    strInvoiceDetailIDs += ",";
                }
                strInvoiceDetailIDs += strInvoiceDetailID;
            }

            DataView dvWPDistrict = null;
            DataTable dtWPDistrict = null;
            // An empty list is replaced with "0", so the filter below reads "BOMHeaderID in( 0)"
            // instead of an empty IN list.
            if (string.IsNullOrWhiteSpace(strBOMHeaderIDs))
            {
                strBOMHeaderIDs = "0";
            }
            dvWPDistrict = GetInvDetailWPDistrictView(strBOMHeaderIDs);
            if (dvWPDistrict != null)
            {
                dtWPDistrict = dvWPDistrict.Table;
                // Simulated rows are filled only when the district view came back empty, the args
                // have no template config and BizObjID is 99999.
                if (dtWPDistrict.Rows.Count == 0 && rptArgs.ReportTemplateConfig == null && rptArgs.BizObjID == 99999)
                {
                    SimulatedDataFiller.FillFromSimulation(2, ref dtWPDistrict);
                }
                // Every dtSource column is mirrored into the district table with the same type, so
                // header values can be copied onto district rows.
                foreach (DataColumn dcCol in dtSource.Columns)
                {
                    if (!dtWPDistrict.Columns.Contains(dcCol.ColumnName))
                    {
                        dtWPDistrict.Columns.Add(dcCol.ColumnName, dcCol.DataType);
                    }
                }
                if (!dtWPDistrict.Columns.Contains("ChildItemDescription"))
                {
                    dtWPDistrict.Columns.Add("ChildItemDescription", typeof(string));
                }
                //提取各款型材生产明细（开料表单，开料量，门窗明细 ，排版等）
                foreach (DataRow dr in dtSource.Rows)
                {
                    // For each source row with a BOMHeaderID, the view is refiltered to that
                    // header's district rows. Each of those rows gets ChildItemDescription from
                    // its own Description, then every header column value, which overwrites any
                    // district column of the same name.
                    string bomHeaderID = dr["BOMHeaderID"].ToString().TrimEnd();
                    if (bomHeaderID != "")
                    {
                        dvWPDistrict.RowFilter = "BOMHeaderID = " + bomHeaderID;
                        foreach (DataRowView dr3 in dvWPDistrict)
                        {
                            dr3["ChildItemDescription"] = dr3["Description"];
                            foreach (DataColumn dcCol in dtSource.Columns)
                            {
                                if (dtWPDistrict.Columns.Contains(dcCol.ColumnName))
                                {
                                    dr3[dcCol.ColumnName] = dr[dcCol.ColumnName];
                                }
                            }
                        }
                    }
                }
            }

            //门窗
            DataView mdrInvDetailWPDistrict = null;
            int iRetRowCount = 0;
            CYSAREX.Data.Contants.enDataProxyError dataProxyError = 0;
            string strDBErrorCode = "";
            int iQueryRetValue = 0;
            // The query reads every window district whose door belongs to one of the collected
            // InvoiceDetailIDs, with glass and fitting item codes joined in. Here its result is
            // used only for the area sums.
            mdrInvDetailWPDistrict = WSSynCaller
                .DirectQuery(string.Format(@"select d.InvoiceDetailWPDistrictID, d.InvoiceDetailWPDoorID, d.WPDistrictName, d.InvoiceDetailID,
                    d.DistrictLength, d.DistrictWidth, d.DistrictArea, d.DoorComputePriceQty, d.DoorComputePrice,
                    d.DoorComputeAmount, d.IsContainScreenWindow, d.CellConvertType, d.IsContainAgainstLine, 
                    d.GlassInstallType, d.IsContainLayer, d.WPUnitType, d.FittingBOMDoorHeaderID, do.WPDoorName,
                    d.WPInnerGlassNCodeID, bdi.NCode as WPInnerGlassNCode, bdi.NCodeName as WPInnerGlassNCodeName,
                    d.WPOuterGlassNCodeID, bdo.NCode as WPOuterGlassNCode, bdo.NCodeName as WPOuterGlassNCodeName,
                    d.WPDoubleGlassNCodeID, bdd.NCode as WPDoubleGlassNCode, bdd.NCodeName as WPDoubleGlassNCodeName,
                    d.FittingPackageProjectID, d.FittingPutModeID, d.FittingPutModePictureID ,d.GlassDescription,
                    d.FittingPackageProjectIsChanged,d.GlassSpaceWidth, d.IsWPDoubleGlass,d.FittingItemNCodeID,
                    ni.NCode as FittingItemNCode, ni.NCodeName as FittingItemNCodeName,isnull(d.ActivityGlassCount,0) as ActivityGlassCount,
                    isnull(d.ActivityGauzeCount,0) as ActivityGauzeCount, ni.StuffStyle as FittingStuffStyle
                from dbo.SMInvoiceDetailWPDistrict d
                left join dbo.SMInvoiceDetailWPDoor do on
                    d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID
                left join MMItemBase bdi on
					d.WPInnerGlassNCodeID = bdi.NCodeItemID
                left join MMItemBase bdo on
					d.WPOuterGlassNCodeID = bdo.NCodeItemID
                left join MMItemBase bdd on
					d.WPDoubleGlassNCodeID = bdd.NCodeItemID
                left outer join MMItemBase ni on
                    ni.NCodeItemID = d.FittingItemNCodeID
                where
                do.InvoiceDetailID in ({0})", strInvoiceDetailIDs)
                        , null, ref iRetRowCount, ref dataProxyError, ref strDBErrorCode, ref iQueryRetValue);

            //计算大小 
            if (mdrInvDetailWPDistrict != null)
            {
                // WPTotalArea is declared once but recomputed from scratch for each detail row, so
                // no total carries over between rows.
                decimal WPTotalArea = 0;//总门窗面积
                // For each detail, DistrictArea is summed over district names starting with F,
                // stored as WPTotalFixArea. It is also summed over names starting with A, stored
                // as WPTotalActivityArea. Compute runs on the whole table, not on a view filter.
                foreach (DataRow mdrInvHead in dtSource.Rows)
                {
                    string sInvoiceDetailIDStr = mdrInvHead["InvoiceDetailID"].ToString().Trim();
                    if (sInvoiceDetailIDStr == "")
                    {
                        continue;
                    }
                    //计算门窗面积
                    object o = mdrInvDetailWPDistrict.Table.Compute("sum(DistrictArea)", "WPDistrictName like 'F%' and InvoiceDetailID=" + sInvoiceDetailIDStr);
                    mdrInvHead["WPTotalFixArea"] = o;
                    object o2 = mdrInvDetailWPDistrict.Table.Compute("sum(DistrictArea)", "WPDistrictName like 'A%' and InvoiceDetailID=" + sInvoiceDetailIDStr);
                    // A missing sum comes back as DBNull and counts as 0 in the total, while the
                    // raw DBNull is still stored in the fix or activity column. For example, F
                    // areas 2 and 1 with an A area of 2 give 3, 2 and a WPTotalArea of 5.
                    WPTotalArea = Convert.ToInt64(o == DBNull.Value ? 0 : o) + Convert.ToInt64(o2 == DBNull.Value ? 0 : o2);
                    mdrInvHead["WPTotalArea"] = WPTotalArea;
                    mdrInvHead["WPTotalActivityArea"] = o2;
                }
            }

            #region 获取型材
            // RowIndex is added to the district table before the three Clone calls, so each clone,
            // which copies the schema without rows, has it too.
            if (!dvWPDistrict.Table.Columns.Contains("RowIndex"))
            {
                dvWPDistrict.Table.Columns.Add("RowIndex", typeof(int));
            }
            DataTable dtInvItems = dvWPDistrict.Table.Clone();
            DataTable dtStuffItems = dvWPDistrict.Table.Clone();
            DataTable dtInvMinItems = dvWPDistrict.Table.Clone();
            //根据表头信息，分析订单BOM表并组装报表数据
            foreach (DataRow drh in dtSource.Rows)
            {
                String BOMHeaderID = drh["BOMHeaderID"].ToString().TrimEnd();
                String CustomBrand = drh["CustomBrand"].ToString().TrimEnd();
                // For each source row, the district view is filtered by BOMDoorFormulaType and by
                // this row's CustomBrand, quoted in the filter. Type 0 rows go to dtInvItems, type
                // 1 to dtStuffItems and type 2 to dtInvMinItems, each numbered from 1 in view
                // order. RowIndex is written into the shared district row before ImportRow copies
                // it.
                dvWPDistrict.RowFilter = "BOMDoorFormulaType = 0 and CustomBrand='" + CustomBrand + "'";
                int RowIndex1 = 1;
                foreach (DataRowView mdrInnerDetail in dvWPDistrict)
                {
                    mdrInnerDetail.Row["RowIndex"] = RowIndex1;
                    RowIndex1++;
                    dtInvItems.ImportRow(mdrInnerDetail.Row);
                }
                // Each group is padded with blank rows that carry only RowIndex and CustomBrand:
                // to 20 rows here, 10 for type 1 and 20 for type 2. For example, 3 matching rows
                // leave kk running from 3 to 19, which adds 17 rows numbered 4 to 20. With 20 or
                // more matches nothing is added.
                for (int kk = dvWPDistrict.Count; kk < 20; kk++)
                {
                    DataRow addrow = dtInvItems.NewRow();
                    addrow["RowIndex"] = RowIndex1;
                    RowIndex1++;
                    addrow["CustomBrand"] = CustomBrand;
                    dtInvItems.Rows.Add(addrow);
                }

                dvWPDistrict.RowFilter = "BOMDoorFormulaType = 1 and CustomBrand='" + CustomBrand + "'";
                RowIndex1 = 1;
                foreach (DataRowView mdrInnerDetail in dvWPDistrict)
                {
                    mdrInnerDetail.Row["RowIndex"] = RowIndex1;
                    RowIndex1++;
                    dtStuffItems.ImportRow(mdrInnerDetail.Row);
                }
                for (int kk = dvWPDistrict.Count; kk < 10; kk++)
                {
                    DataRow addrow = dtStuffItems.NewRow();
                    addrow["RowIndex"] = RowIndex1;
                    RowIndex1++;
                    addrow["CustomBrand"] = CustomBrand;
                    dtStuffItems.Rows.Add(addrow);
                }

                dvWPDistrict.RowFilter = "BOMDoorFormulaType = 2 and CustomBrand='" + CustomBrand + "'";
                RowIndex1 = 1;
                foreach (DataRowView mdrInnerDetail in dvWPDistrict)
                {
                    mdrInnerDetail.Row["RowIndex"] = RowIndex1;
                    RowIndex1++;
                    dtInvMinItems.ImportRow(mdrInnerDetail.Row);
                }
                for (int kk = dvWPDistrict.Count; kk < 20; kk++)
                {
                    DataRow addrow = dtInvMinItems.NewRow();
                    addrow["RowIndex"] = RowIndex1;
                    RowIndex1++;
                    addrow["CustomBrand"] = CustomBrand;
                    dtInvMinItems.Rows.Add(addrow);
                }
            }
            #endregion

            ///添加大样
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(rptArgs);
            // The filtered source is registered under the first data name of the report
            // parameters, followed by the three sub-item tables under fixed names.
            rptArgs.ReportParms.AddDataSource(rptArgs.ReportParms.GetDataName(0), null, dtSource, null);
            TableBizObjMapper.EnsureTableBizObj(rptArgs, dtSource);
            rptArgs.ReportParms.AddDataSource("DataSet_10027_销售订单子物料_型材", null, dtInvItems, null);
            rptArgs.ReportParms.AddDataSource("DataSet_10027_销售订单子物料_玻璃", null, dtStuffItems, null);
            rptArgs.ReportParms.AddDataSource("DataSet_10027_销售订单子物料_其他", null, dtInvMinItems, null);
            // Each name is set before Copy, so the copy added to the request's DataSet carries it.
            // Copies are added rather than the tables themselves, so the DataSet holds its own
            // instances.
            dtInvItems.TableName = "DataSet_10027_销售订单子物料_型材";
            (rptArgs.DataSource as DataSet).Tables.Add(dtInvItems.Copy());
            dtStuffItems.TableName = "DataSet_10027_销售订单子物料_玻璃";
            (rptArgs.DataSource as DataSet).Tables.Add(dtStuffItems.Copy());
            dtInvMinItems.TableName = "DataSet_10027_销售订单子物料_其他";
            (rptArgs.DataSource as DataSet).Tables.Add(dtInvMinItems.Copy());
		}

        #region 外部方法
        /// <summary>
        /// 订单左部门窗视图
        /// </summary>
        /// <param name="InvoiceDetailIDStr"></param>
        /// <returns></returns>
        private static DataView GetInvDetailWPDistrictView(Object InvoiceDetailIDStr)
        {
            int iRetRowCount = default(int);
            string strDBErrCode = "";
            enDataProxyError emErr = 0;
            // The argument is spliced unquoted into a "BOMHeaderID in(...)" filter, so it must be
            // a comma-separated list of numbers. The builder passes the collected BOMHeaderIDs, or
            // "0" when none were found. The call's status goes to ParseDBReturn, and the view is
            // returned as it came back.
            DataView dvResult = WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + InvoiceDetailIDStr + ")", ref iRetRowCount, ref emErr, ref strDBErrCode);
            WinFunction.ParseDBReturn(iRetRowCount, emErr, strDBErrCode);
            return dvResult;
        }
        /// <summary>
        /// 物料信息，具体零件描述，及图信息等
        /// </summary>
        /// <param name="ItemIDStr"></param>
        /// <returns></returns>
        private static DataView GetItemCollocationView(Object ItemIDStr)
        {
            int iRetRowCount = default(int);
            string strDBErrCode = "";
            enDataProxyError emErr = 0;
            // Returns one page filtered on BizObjID equal to the argument, which is spliced in
            // unquoted, after handing the status to ParseDBReturn.
            DataView dvResult = WSSynCaller.GetOnePage(false, 19600, "BizObjID =" + ItemIDStr, ref iRetRowCount, ref emErr, ref strDBErrCode);
            WinFunction.ParseDBReturn(iRetRowCount, emErr, strDBErrCode);
            return dvResult;
        }

        /// <summary>
        /// 设定流信息
        /// </summary>
        /// <param name="iHtml"></param>
        private static byte[] SetMemoryStreamFromImage(Image iHtml)
        {
            byte[] bResult;
            MemoryStream msResult = null;
            try
            {
                msResult = new MemoryStream();
                // Writes the image into a new memory stream as GIF, and ToArray returns exactly
                // the written bytes. An ArgumentNullException raised inside is rethrown, and the
                // stream is closed in finally.
                iHtml.Save(msResult, ImageFormat.Gif);
                bResult = new byte[msResult.Length];
                bResult = msResult.ToArray();
                return bResult;
            }
            catch (ArgumentNullException ax)
            {
                throw ax;
            }
            finally
            {
                msResult.Close();
            }
        }

        /// <summary>
        /// 读取附件内容
        /// </summary>
        /// <param name="lBillID">单据ID</param>
        /// <param name="objFileName">附件文件名</param>
        /// <returns></returns>
        public static string ReadAccessoryContent(long lBillID, object objFileName)
        {
            byte bBillType = 0;
            int iRetRowCount = 0;
            enDataProxyError emErr = 0;
            string strDBErrCode = "";
            // Looks up the accessory row by bill ID, bill type 0 and file name. Any single quote
            // in the name is doubled so it stays inside the quoted filter literal. Returns null
            // when no row matches, otherwise the first row's AccessoryContent as text.
            DataView dvResult = WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + lBillID + " and AccessoryBillType =" + bBillType + " and AccessoryFileName = '" + string.Format("{0}", objFileName).Replace("'", "''") + "'", ref iRetRowCount, ref emErr, ref strDBErrCode);
            WinFunction.ParseDBReturn(iRetRowCount, emErr, strDBErrCode);
            if (dvResult.Count == 0)
            {
                return null;
            }
            return dvResult[0]["AccessoryContent"].ToString();
        }

        /// <summary>
        /// 读取附件数据
        /// </summary>
        /// <param name="lBillID">单据ID</param>
        /// <param name="objFileName">附件文件名</param>
        /// <param name="strContent">附件内容</param>
        /// <param name="bData">附件数据</param>
        public static void LoadAccessory(long lBillID, object objFileName, out string strContent, out byte[] bData)
        {
            // Both outputs start as null bytes and empty text, which is what the caller gets when
            // no accessory matches. The filter is the same as in ReadAccessoryContent. When
            // AccessoryData is DBNull the text comes from AccessoryContent; otherwise the bytes
            // are returned and the text stays empty.
            bData = null;
            strContent = "";
            byte bBillType = 0;
            int iRetRowCount = 0;
            enDataProxyError emErr = 0;
            string strDBErrCode = "";
            DataView dvResult = WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + lBillID + " and AccessoryBillType =" + bBillType + " and AccessoryFileName = '" + string.Format("{0}", objFileName).Replace("'", "''") + "'", ref iRetRowCount, ref emErr, ref strDBErrCode);
            WinFunction.ParseDBReturn(iRetRowCount, emErr, strDBErrCode);
            if (dvResult.Count <= 0)
            {
                return;
            }
            if (dvResult[0]["AccessoryData"] == DBNull.Value)
            {
                strContent = dvResult[0]["AccessoryContent"].ToString();
                return;
            }
            bData = dvResult[0]["AccessoryData"] as byte[];
        }
        #endregion
    }
}
