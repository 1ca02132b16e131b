/*
 * Prepares the data for an invoice report before it prints. The master rows are filtered and
 * extended, and their BOM header IDs and invoice detail IDs are gathered into comma-separated
 * lists. Those lists drive three lookups: BOM child rows, glass district rows and leaf (fan) rows.
 * The results are then registered on the report parameters and added to the request's data set.
 * The private helpers build the filter text for the paged queries, and LoadAccessoryContent
 * fetches a stored attachment by report name.
 */
using System;
using ZalveZa.BarcodeLib;

namespace InvoiceReports6
{
    internal class InvoiceReportHelper
    {

        #region print event
        /// <summary>
        /// 打印前事件
        /// </summary>
        public static void PrepareInvoiceReport(object e)
        {
            // The caller's argument is cast directly, so anything other than a RequestReportArgs
            // fails with an InvalidCastException.
            ZalveZa.BaseType.RequestReportArgs args = (ZalveZa.BaseType.RequestReportArgs)e;
            System.Data.DataView dvBOMDoorParmForPrint = null;
            System.Data.DataTable dtSource = null;
            string DetailIDs = "";
            string sBOMHeaderIDs = "";

            args.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            System.Data.DataTable dt2 = (System.Data.DataTable)args.DataSource.Tables[0];

            // ToTable copies only the rows that have an InvoiceDetailID into a new table, so the
            // columns added later do not touch the source table in this path.
            System.Data.DataView columnsView = new System.Data.DataView(dt2);
            columnsView.RowFilter = "InvoiceDetailID is not null";
            System.Data.DataTable dt = columnsView.ToTable();

            if (dt.Rows.Count == 0)
            {
                // If no row has a detail ID, the user is asked to confirm. Declining throws to
                // abort the preview. Accepting makes dt the source table itself, so the added
                // columns then land on the original table.
                if (ZalveZa.Helper.WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                {
                    throw new Exception("");
                }
                dt = dt2;
            }

            ZalveZa.SM_Rpt.Function.ParmDescFunction oParmDescFunc = new ZalveZa.SM_Rpt.Function.ParmDescFunction();

            if (!dt.Columns.Contains("GlassStyleDescription"))
            {
                dt.Columns.Add("GlassStyleDescription", typeof(string));
            }
            if (!dt.Columns.Contains("InvoiceSNCodeByte"))
            {
                dt.Columns.Add("InvoiceSNCodeByte", typeof(Byte[]));
            }

            // The ID lists and the barcode bytes are built before the two continue statements
            // below, so every row contributes to them even when no glass description can be set.
            foreach (System.Data.DataRow drMaster in dt.Rows)
            {
                drMaster["DetailDescription"] = drMaster["DetailDescription"].ToString().Trim();
                string bomheaderids = drMaster["BOMHeaderID"].ToString().TrimEnd();
                string invoiceID = drMaster["InvoiceDetailID"].ToString().TrimEnd();
                string ItemNCodeID = drMaster["ItemNCodeID"].ToString().TrimEnd();
                string sInvoiceSNCode = drMaster["InvoiceSNCode"].ToString().TrimEnd();

                // Wrapping both the list and the candidate in commas keeps the match whole. With
                // "12,345" already held, candidate "34" checks ",12,345," for ",34,", finds no
                // match, and is appended.
                if (bomheaderids != "" && IsNumericId(bomheaderids) && !("," + sBOMHeaderIDs + ",").Contains("," + bomheaderids + ","))
                {
                    if (sBOMHeaderIDs != "")
                    {
                        sBOMHeaderIDs += ",";
                    }
                    sBOMHeaderIDs += bomheaderids;
                }

                // A barcode image is generated for every row, including rows whose InvoiceSNCode
                // is empty.
                drMaster["InvoiceSNCodeByte"] = ZalveZa.BarcodeLib.Helper.GetBarImageBaseByte(sInvoiceSNCode);

                if (!string.IsNullOrWhiteSpace(invoiceID) && IsNumericId(invoiceID))
                {
                    if (DetailIDs != "")
                    {
                        DetailIDs += ",";
                    }
                    DetailIDs += invoiceID;
                }

                // The parameter row filtered by ParmCodeContent names the master column that holds
                // the glass style. If that row or that column is missing, only
                // GlassStyleDescription is left unset for this row.
                System.Data.DataView dvParm = (System.Data.DataView)ZalveZa.SM_Rpt.Function.SMCommonFunction.BOMDoorParm();
                dvParm.RowFilter = "ParmCodeContent = 15";
                if (dvParm.Count <= 0)
                {
                    continue;
                }

                string glassColumnName = dvParm[0]["ColumnName"].ToString().TrimEnd();
                if (!dt.Columns.Contains(glassColumnName))
                {
                    continue;
                }

                string glassStyle = drMaster[glassColumnName].ToString().TrimEnd();
                string strDescp = (string)oParmDescFunc.GetParmDescription(2017, glassStyle);
                drMaster["GlassStyleDescription"] = strDescp;
            }

            if (string.IsNullOrWhiteSpace(sBOMHeaderIDs))
            {
                sBOMHeaderIDs = "0";
            }

            dvBOMDoorParmForPrint = GetBOMDoorParm(sBOMHeaderIDs);

            if (dvBOMDoorParmForPrint != null)
            {
                // Sorting before the per-header filtering makes ChildItemIndex count the children
                // in BOMDoorFormulaType order.
                dvBOMDoorParmForPrint.Sort = "BOMDoorFormulaType asc";
                dtSource = dvBOMDoorParmForPrint.Table;

                // Every master column that the BOM table lacks is added with the same type, so the
                // master values can be copied onto each child row below.
                foreach (System.Data.DataColumn col2 in dt.Columns)
                {
                    if (dtSource.Columns.Contains(col2.ColumnName))
                        continue;
                    dtSource.Columns.Add(col2.ColumnName, col2.DataType);
                }

                if (!dtSource.Columns.Contains("ChildItemDescription"))
                {
                    dtSource.Columns.Add("ChildItemDescription", typeof(string));
                }
                if (!dtSource.Columns.Contains("ChildItemIndex"))
                {
                    dtSource.Columns.Add("ChildItemIndex", typeof(int));
                }

                // For each master row, the view is narrowed to that row's BOM header and its
                // children are numbered 1, 2, 3 and so on. If two master rows share a header, the
                // later row renumbers those children from 1 and overwrites the copied master
                // values.
                foreach (System.Data.DataRow drMaster in dt.Rows)
                {
                    string sBOMHeaderID = drMaster["BOMHeaderID"].ToString().TrimEnd();
                    if (sBOMHeaderID != "")
                    {
                        dvBOMDoorParmForPrint.RowFilter = "BOMHeaderID = " + sBOMHeaderID;
                        int myIndex = 1;

                        foreach (System.Data.DataRowView drc in dvBOMDoorParmForPrint)
                        {
                            drc["ChildItemIndex"] = myIndex;
                            myIndex++;
                            drc["ChildItemDescription"] = drc["Description"];

                            foreach (System.Data.DataColumn col in dt.Columns)
                            {
                                if (!dtSource.Columns.Contains(col.ColumnName))
                                {
                                    continue;
                                }
                                drc[col.ColumnName] = drMaster[col.ColumnName];
                            }
                        }
                    }
                }
            }

            System.Data.DataView dvGlass = null;
            int glassRecordCount = 0;
            CYSAREX.Data.Contants.enDataProxyError glassErr = 0;
            string glassErrMsg = "";
            int glassPageCount = 0;
            // With no numeric InvoiceDetailID the list falls back to "0", so the "in ( )" clause
            // stays valid SQL. The error values passed by ref are checked after each query.
            if (string.IsNullOrWhiteSpace(DetailIDs))
            {
                DetailIDs = "0";
            }
            // The join ties glass districts to doors through the door's InvoiceDetailID. Each
            // glass item column is resolved to its code and name through its own MMItemBase alias.
            dvGlass = ZalveZa.Data.WSSynCaller.DirectQuery(string.Format(@"select d.InvoiceDetailWPDistrictID, d.InvoiceDetailWPDoorID, d.WPDistrictName, d.InvoiceDetailID,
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
do.InvoiceDetailID in ({0})", DetailIDs), null, ref glassRecordCount, ref glassErr, ref glassErrMsg, ref glassPageCount);
            ZalveZa.Helper.WinFunction.ParseDBReturn(glassRecordCount, glassErr, glassErrMsg);

            System.Data.DataView dvFan = null;
            int fanRecordCount = 0;
            CYSAREX.Data.Contants.enDataProxyError fanErr = 0;
            string fanErrMsg = "";
            int fanPageCount = 0;
            // Leaf rows reach the invoice detail through their district and then its door.
            dvFan = ZalveZa.Data.WSSynCaller.DirectQuery(string.Format(@"
select df.InvoiceDetailWPDistrictID,df.FanName,
df.FanType,df.FanWidth,df.FanHeight,df.FanLeafType,df.FanOpen
from SMInvoiceDetailWPDistrictFan df
left join dbo.SMInvoiceDetailWPDistrict d on
  d.InvoiceDetailWPDistrictID = df.InvoiceDetailWPDistrictID
left join dbo.SMInvoiceDetailWPDoor do on
  d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID
where
do.InvoiceDetailID in ({0})", DetailIDs), null, ref fanRecordCount, ref fanErr, ref fanErrMsg, ref fanPageCount);
            ZalveZa.Helper.WinFunction.ParseDBReturn(fanRecordCount, fanErr, fanErrMsg);

            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);

            // The filtered master table is registered under the report's first data name, so the
            // report sees only the rows chosen above, or all rows after the user confirms.
            ZalveZa.BaseType.IReportParms reportParms = (ZalveZa.BaseType.IReportParms)args.ReportParms;
            reportParms.AddDataSource(reportParms.GetDataName(0), null, dt, null);
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(e, dt);

            if (dvBOMDoorParmForPrint != null)
            {
                // The BOM child table is registered only when the lookup returned a view.
                reportParms.AddDataSource("DataSet_10027_销售订单子物料明细", null, dtSource, null);
            }

            if (dvGlass != null)
            {
                // The view's table is registered under one name and then renamed. A ToTable copy
                // is what goes into the request's data set, and that copy carries the name just
                // set.
                reportParms.AddDataSource("玻璃设置", null, dvGlass.Table, null);
                dvGlass.Table.TableName = "玻璃设置";
                args.DataSource.Tables.Add(dvGlass.ToTable());
            }

            if (dvFan != null)
            {
                reportParms.AddDataSource("扇信息", null, dvFan.Table, null);
                // The copy added next takes this table name, which differs from the name the table
                // was registered under just above.
                dvFan.Table.TableName = "扇主要信息";
                args.DataSource.Tables.Add(dvFan.ToTable());
            }
        }

        #endregion

        #region Method
        /// <summary>
        /// long.TryParse with default styles accepts surrounding whitespace and a leading sign,
        /// such as " 7" or "-5". It rejects "1.5", empty text and values outside the long range.
        /// </summary>
        private static bool IsNumericId(string value)
        {
            long id;
            return long.TryParse(value, out id);
        }

        /// <summary>
        /// The ID list is placed inside an in-clause for the paged query. For example, "12,345"
        /// becomes "BOMHeaderID in( 12,345)". After the call, the returned counts and error values
        /// are passed to ParseDBReturn.
        /// </summary>
        private static System.Data.DataView GetBOMDoorParm(object oBomHeaderID_SQLIn)
        {
            int dataCount;
            CYSAREX.Data.Contants.enDataProxyError enErr;
            string errMsg;

            dataCount = 0;
            enErr = 0;
            errMsg = "";

            System.Data.DataView dataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + oBomHeaderID_SQLIn + ")", ref dataCount, ref enErr, ref errMsg);
            ZalveZa.Helper.WinFunction.ParseDBReturn(dataCount, enErr, errMsg);
            return dataView;
        }

        /// <summary>
        /// Reads the rows whose BizObjID equals the given value, then passes the returned counts
        /// and error values to ParseDBReturn.
        /// </summary>
        private static System.Data.DataView GetBOMDoorParmForPrint(object InvoiceDetailIDs)
        {
            int RecordCount = 0;
            CYSAREX.Data.Contants.enDataProxyError enErr;
            string ErrMsg;

            enErr = 0;
            ErrMsg = "";
            System.Data.DataView InvoiceWPParms;

            InvoiceWPParms = ZalveZa.Data.WSSynCaller.GetOnePage(false, 19600, "BizObjID =" + InvoiceDetailIDs, ref RecordCount, ref enErr, ref ErrMsg);
            ZalveZa.Helper.WinFunction.ParseDBReturn(RecordCount, enErr, ErrMsg);
            return InvoiceWPParms;
        }

        /// <summary>
        /// Looks up the attachment whose bill ID is the invoice detail, whose bill type is 0 and
        /// whose file name is the report name. It returns the AccessoryContent text of the first
        /// matching row, or null when none match.
        /// </summary>
        public static string LoadAccessoryContent(long InvoiceDetailID, object ReportName)
        {
            byte bAccessoryBillType = 0;
            int RecordCount = 0;
            CYSAREX.Data.Contants.enDataProxyError enErr = 0;
            string ErrMsg = "";

            // Doubling single quotes keeps a name such as a'b inside the quoted literal as 'a''b'.
            string safeReportName = Convert.ToString(ReportName).Replace("'", "''");

            System.Data.DataView oDV;
            oDV = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + InvoiceDetailID + " and AccessoryBillType =" + bAccessoryBillType + " and AccessoryFileName = '" + safeReportName + "'", ref RecordCount, ref enErr, ref ErrMsg);
            ZalveZa.Helper.WinFunction.ParseDBReturn(RecordCount, enErr, ErrMsg);
            if (oDV.Count == 0) return null;
            return oDV[0]["AccessoryContent"].ToString();
        }


        #endregion
    }

}
