/*
 * Prepares the data behind an invoice report when a report request comes in. It copies the rows of
 * the first source table that have an invoice detail ID, adds any missing columns, and fills them
 * with images, serial-number descriptions and area figures. While doing this it builds
 * comma-separated ID lists from those rows, and those lists drive each later lookup of images,
 * serial numbers, BOM child items, window data, materials, settings and pricing. The enriched
 * detail table and each non-null lookup result are then registered with the report parameters
 * under fixed data source names, and some of them are also copied into the request's DataSet.
 * Report group 575 turns on the image columns and image lookups, and a config value decides
 * whether serial numbers come from out-stock details.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using App.TableMapping;
using Reporting2;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.SM_Rpt;
using ZalveZa.SM_Rpt.Function;

namespace App.Reporting3
{
    /// <summary>
    /// Static helper with PrepareInvoiceReport as its entry point; the private methods below exist
    /// only to serve it.
    /// </summary>
    internal class InvoiceReportHelper
    {
        /// <summary>
        /// The object e must be a RequestReportArgs, or the cast throws; the same object is passed
        /// again to EnsureTableBizObj further down.
        /// </summary>
        public static void PrepareInvoiceReport(object e, int reportGroupID)
        {
            RequestReportArgs args = (RequestReportArgs)e;
            bool isImageReport = reportGroupID == 575;
            long outStockType = 0L;
            // outStockType stays 0 unless the config supplies a value, and only the value 1
            // enables the out-stock serial-number path.
            ZalveZa.AppConfig.Settings.GetConfigValue("SMInvoiceHeader4OutStockType", ref outStockType);
            // Handled is set before any other work, so the request stays marked as handled even if
            // a later step throws.
            args.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            // ToTable returns a separate table, so the columns and values added later land on
            // detailTable and not on the source table in args.DataSource.
            DataView validDetailView = new DataView(args.DataSource.Tables[0]);
            validDetailView.RowFilter = "InvoiceDetailID is not null";
            DataTable detailTable = validDetailView.ToTable();
            // When no row carries an InvoiceDetailID and no template is being generated, the user
            // is asked to confirm, with the second button as the default. Answering No aborts the
            // whole preparation by throwing an exception whose message is empty.
            if (detailTable.Rows.Count == 0 && !args.IsGenTemplate)
            {
                if (DialogResult.No == ZalveZa.Helper.WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2))
                {
                    throw new Exception("");
                }
            }

            if (isImageReport)
            {
                AddColumnIfMissing(detailTable, "InvoiceDetailGlassStyleImage", typeof(byte[]));
                AddColumnIfMissing(detailTable, "InvoiceDetailImage", typeof(byte[]));
                AddColumnIfMissing(detailTable, "InvoiceItemImage", typeof(byte[]));
            }
            // Adding only when missing keeps any existing column and its type. The SN_ columns are
            // written by name in the serial-number loop below, so they must exist before that loop
            // runs.
            AddColumnIfMissing(detailTable, "WPTotalActivityArea", typeof(decimal));
            AddColumnIfMissing(detailTable, "WPTotalFixArea", typeof(decimal));
            AddColumnIfMissing(detailTable, "WPTotalArea", typeof(decimal));
            AddColumnIfMissing(detailTable, "SN_FrameDesc", typeof(string));
            AddColumnIfMissing(detailTable, "SN_FanDesc", typeof(string));
            AddColumnIfMissing(detailTable, "SN_GlassDesc", typeof(string));
            AddColumnIfMissing(detailTable, "SN_WaistDesc", typeof(string));
            AddColumnIfMissing(detailTable, "SN_BoardDesc", typeof(string));
            AddColumnIfMissing(detailTable, "SN_FittingsDesc", typeof(string));
            AddColumnIfMissing(detailTable, "SN_OtherDesc", typeof(string));

            // parmDic works as a set of "name-value" keys, such as "Color-White", so each distinct
            // parameter value goes into parmTable only once.
            Dictionary<string, string> parmDic = new Dictionary<string, string>();
            DataTable parmTable = new DataTable();
            parmTable.Columns.Add("BOMParmName", typeof(string));
            parmTable.Columns.Add("NCodeName", typeof(string));
            List<string> parmNameList = new List<string>();
            DataView displayParmView = (DataView)SMCommonFunction.GetDisplayParm();
            if (isImageReport)
            {
                // parmNameList is handed to AddParmImgColumn only for image reports; for any other
                // report it stays empty and the inner parameter loop below never runs.
                SMCommonFunction.AddParmImgColumn(detailTable, displayParmView, ref parmNameList);
            }

            string detailIDList = "";
            string bomHeaderIDList = "";
            string itemNCodeIDList = "";
            string outStockDetailIDList = "";
            bool useOutStockSN = false;
            // Out-stock serial numbers need both the config value 1 and an OutStockDetailID column
            // on the detail table.
            if (outStockType == 1L && detailTable.Columns.Contains("OutStockDetailID"))
            {
                useOutStockSN = true;
            }

            // A single pass builds all four ID lists and skips DBNull values. For example, rows
            // whose InvoiceDetailID is 12, DBNull and 15 give "12,15". Duplicate IDs are not
            // removed.
            foreach (DataRow dr in detailTable.Rows)
            {
                if (dr["InvoiceDetailID"] != DBNull.Value)
                {
                    if (detailIDList != "")
                    {
                        detailIDList += ",";
                    }
                    detailIDList += dr["InvoiceDetailID"].ToString();
                }
                if (dr["BOMHeaderID"] != DBNull.Value)
                {
                    if (bomHeaderIDList != "")
                    {
                        bomHeaderIDList += ",";
                    }
                    bomHeaderIDList += dr["BOMHeaderID"].ToString();
                }
                if (dr["ItemNCodeID"] != DBNull.Value)
                {
                    if (itemNCodeIDList != "")
                    {
                        itemNCodeIDList += ",";
                    }
                    itemNCodeIDList += dr["ItemNCodeID"].ToString();
                }
                if (useOutStockSN && dr["OutStockDetailID"] != DBNull.Value)
                {
                    if (outStockDetailIDList != "")
                    {
                        outStockDetailIDList += ",";
                    }
                    outStockDetailIDList += dr["OutStockDetailID"].ToString();
                }
                foreach (string parmName in parmNameList)
                {
                    if (!detailTable.Columns.Contains(parmName))
                    {
                        continue;
                    }
                    // Trailing spaces are trimmed before the empty check and before the key is
                    // built, so "White " and "White" count as the same value.
                    string parmValue = dr[parmName].ToString().TrimEnd();
                    if (parmValue == "")
                    {
                        continue;
                    }
                    string parmKey = parmName + "-" + parmValue;
                    if (parmDic.ContainsKey(parmKey))
                    {
                        continue;
                    }
                    parmDic.Add(parmKey, "");
                    DataRow parmRow = parmTable.NewRow();
                    parmRow["BOMParmName"] = parmName;
                    parmRow["NCodeName"] = parmValue;
                    parmTable.Rows.Add(parmRow);
                }
            }

            // An empty list becomes "0", so the lookups that follow always receive at least one
            // ID.
            if (detailIDList == "")
            {
                detailIDList = "0";
            }
            if (bomHeaderIDList == "")
            {
                bomHeaderIDList = "0";
            }
            // DealParmImg is called only when at least one distinct, non-empty parameter value was
            // collected.
            if (parmTable.Rows.Count > 0)
            {
                TSCommonData.DealParmImg(parmTable, parmNameList, detailTable);
            }

            DataTable detailImageTable = null;
            DataTable itemImageTable = null;
            if (isImageReport)
            {
                // Detail images are fetched by detail ID, limited to file names '2' and '3', and
                // item images are fetched by item code ID. The loop below matches '2' to
                // InvoiceDetailImage, '3' to InvoiceDetailGlassStyleImage and '1' to
                // InvoiceItemImage.
                detailImageTable = (DataTable)TSCommonData.GetDetailImg(detailIDList, "", "", "'2','3'");
                itemImageTable = (DataTable)TSCommonData.GetDetailImg("", itemNCodeIDList, "", "");
            }

            foreach (DataRow dr in detailTable.Rows)
            {
                string invoiceDetailID = dr["InvoiceDetailID"].ToString().TrimEnd();
                string itemNCodeID = dr["ItemNCodeID"].ToString().TrimEnd();
                // A row missing either ID is skipped. Convert.ToInt64 throws if the text is not
                // numeric.
                if (string.IsNullOrWhiteSpace(invoiceDetailID) || string.IsNullOrWhiteSpace(itemNCodeID))
                {
                    continue;
                }
                long detailBillID = Convert.ToInt64(invoiceDetailID);
                long itemBillID = Convert.ToInt64(itemNCodeID);
                if (!isImageReport)
                {
                    continue;
                }
                // When several images match, only the ImageByte of the first one is used.
                DataRow[] images = detailImageTable.Select("AccessoryBillID=" + detailBillID + " and AccessoryFileName='2'");
                if (images.Length != 0)
                {
                    dr["InvoiceDetailImage"] = images[0]["ImageByte"];
                }
                images = detailImageTable.Select("AccessoryBillID=" + detailBillID + " and AccessoryFileName='3'");
                if (images.Length != 0)
                {
                    dr["InvoiceDetailGlassStyleImage"] = images[0]["ImageByte"];
                }
                images = itemImageTable.Select("AccessoryBillID=" + itemBillID + " and AccessoryFileName='1'");
                if (images.Length != 0)
                {
                    dr["InvoiceItemImage"] = images[0]["ImageByte"];
                }
            }

            DataView snView;
            // The out-stock path is taken unless BizObjID is 20050. The other path queries view
            // 1013300 by invoice detail ID, using the list after it has passed through
            // ToSafeIdList.
            if (useOutStockSN && args.BizObjID != 20050)
            {
                if (outStockDetailIDList == "")
                {
                    outStockDetailIDList = "0";
                }
                snView = (DataView)TSCommonData.GetOutStockDetailSN(outStockDetailIDList);
            }
            else
            {
                snView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, "InvoiceDetailID,SNCodeType,SNName,ItemLocationNCodeName", "InvoiceDetailID in (" + ToSafeIdList(detailIDList) + ")");
            }

            foreach (DataRow dr in detailTable.Rows)
            {
                string invoiceDetailID = dr["InvoiceDetailID"].ToString();
                if (invoiceDetailID == "")
                {
                    continue;
                }
                string frameDesc = "";
                string fanDesc = "";
                string glassDesc = "";
                string waistDesc = "";
                string boardDesc = "";
                string fittingsDesc = "";
                string otherDesc = "";
                // The same view is filtered again for each row; the filter is cleared before
                // registration so the report receives every serial-number row.
                snView.RowFilter = "InvoiceDetailID=" + invoiceDetailID;
                // A row with no serial numbers is skipped, so its SN_ columns keep their previous
                // content, which is DBNull for freshly added columns.
                if (snView.Count == 0)
                {
                    continue;
                }
                foreach (DataRowView snRow in snView)
                {
                    // SNCodeType values 0 to 6 map to the seven description columns, and any other
                    // value is ignored. For example, two type-0 rows A/L1 and B/L2 give frameDesc
                    // "A-L1\nB-L2".
                    short snCodeType = Convert.ToInt16(snRow["SNCodeType"]);
                    switch (snCodeType)
                    {
                        case 0:
                            frameDesc = AppendSN(frameDesc, snRow);
                            break;
                        case 1:
                            fanDesc = AppendSN(fanDesc, snRow);
                            break;
                        case 2:
                            glassDesc = AppendSN(glassDesc, snRow);
                            break;
                        case 3:
                            waistDesc = AppendSN(waistDesc, snRow);
                            break;
                        case 4:
                            boardDesc = AppendSN(boardDesc, snRow);
                            break;
                        case 5:
                            fittingsDesc = AppendSN(fittingsDesc, snRow);
                            break;
                        case 6:
                            otherDesc = AppendSN(otherDesc, snRow);
                            break;
                    }
                }
                dr["SN_FrameDesc"] = frameDesc;
                dr["SN_FanDesc"] = fanDesc;
                dr["SN_GlassDesc"] = glassDesc;
                dr["SN_WaistDesc"] = waistDesc;
                dr["SN_BoardDesc"] = boardDesc;
                dr["SN_FittingsDesc"] = fittingsDesc;
                dr["SN_OtherDesc"] = otherDesc;
            }

            // bomDoorTable starts as the view's table. Simulated data is filled in only when it is
            // empty, there is no template config and BizObjID is 99999. Because the table is
            // passed by ref, the call may replace bomDoorTable, in which case it no longer matches
            // bomDoorView.Table.
            DataView bomDoorView = (DataView)TSCommonData.GetBOMDoorDetailCustomer4SM(bomHeaderIDList);
            DataTable bomDoorTable = bomDoorView.Table;
            if (bomDoorTable.Rows.Count == 0 && args.ReportTemplateConfig == null && args.BizObjID == 99999)
            {
                SimulatedDataFiller.FillFromSimulation(2, ref bomDoorTable);
            }
            if (isImageReport)
            {
                TSCommonData.SetChildItemImage(bomDoorView.Table);
            }

            // These variables receive the status of DirectQuery, and ParseDBReturn evaluates them
            // immediately after the query.
            int returnValue = 0;
            enDataProxyError errorType = default(enDataProxyError);
            string errorMessage = "";
            int dataCount = 0;
            DataTable districtTable = (DataTable)TSCommonData.GetWPDistrict(detailIDList);
            DataTable doorInfoTable = (DataTable)TSCommonData.GetWPDoorInfo(detailIDList);
            DataTable fanSizeTable = (DataTable)TSCommonData.GetWPFanSize(doorInfoTable);
            // The query links parameter values to invoice details through BOMHeaderID, computes
            // Amount as PureQty times Price, and limits the result to the listed invoice detail
            // IDs.
            DataView materialView = ZalveZa.Data.WSSynCaller.DirectQuery(@"
select  p.NCodeItemID, p.NCode, p.NCodeName, v.PureQty, v.Price, u.UOM, v.PureQty* v.Price as Amount,
        v.Description, 
        v.ItemAttrib1, v.ItemAttrib2, v.ItemAttrib3, v.ItemAttrib4, v.ItemAttrib5, v.ItemAttrib6,
        v.SndPureQty, u2.UOM as SndUOM,n.NCodeName as BOMDoorStructNCodeName,d.InvoiceDetailID
from MMBOMHeaderParmValueList v
    inner join dbo.SMInvoiceDetail d on
        d.BOMHeaderID = v.BOMHeaderID
    left outer join dbo.BDNCode p on
		p.NCodeItemID = v.NCodeItemID and
        p.NCodeClassID = 3 and 
        p.NCodeIsLeaf = 1 and 
        p.NCodeForbidden= 0
    left outer join dbo.MMItemBase i on
        v.NCodeItemID = i.NCodeItemID
	left outer join dbo.MMUOMGroup g on
		i.UOMGroupID = g.UOMGroupID
    left outer join dbo.MMUOM u on
        g.UOMGroupBaseUOMID = u.UOMID
    left outer join dbo.MMUOM u2 on
        i.SndUOMID = u2.UOMID
    left outer join dbo.BDNCode n on
        n.NCodeItemID = v.BOMDoorStructID
where   d.InvoiceDetailID in (" + ToSafeIdList(detailIDList) + ")", (string)null, ref returnValue, ref errorType, ref errorMessage, ref dataCount);
            ZalveZa.Helper.WinFunction.ParseDBReturn(returnValue, errorType, errorMessage);

            DataView settingView = (DataView)TSCommonData.GetWPSetting(detailIDList);
            // Area values are worked out on the detail table only when at least one setting row
            // comes back.
            if (settingView != null && settingView.Count > 0)
            {
                TSCommonData.DealWPArea(detailTable, settingView);
            }
            DataTable priceResultTable = (DataTable)TSCommonData.GetInvoiceDetailTable(detailIDList);

            // The report data source is built before ReportParms is read, and the first data name
            // receives the enriched detail table.
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            IReportParms reportParms = (IReportParms)args.ReportParms;
            reportParms.AddDataSource((string)reportParms.GetDataName(0), (string)null, detailTable, (Dictionary<string, string>)null);
            TableBizObjMapper.EnsureTableBizObj(e, detailTable);

            // Each extra result is registered only when it is non-null. The serial-number, BOM
            // child and material tables are also added to args.DataSource as copies, because a
            // DataTable that already belongs to a DataSet cannot be added to another one.
            if (snView != null)
            {
                snView.RowFilter = "";
                reportParms.AddDataSource("条码清单", (string)null, snView, (Dictionary<string, string>)null);
                snView.Table.TableName = "条码清单";
                args.DataSource.Tables.Add(snView.Table.Copy());
            }
            if (bomDoorView != null)
            {
                reportParms.AddDataSource("DataSet_10027_销售订单子物料明细", (string)null, bomDoorTable, (Dictionary<string, string>)null);
                // With an empty name, DataSet.Tables.Add gives the copy a default name such as
                // "Table1".
                bomDoorTable.TableName = "";
                args.DataSource.Tables.Add(bomDoorTable.Copy());
            }
            if (districtTable != null)
            {
                reportParms.AddDataSource("窗型区域信息", (string)null, districtTable, (Dictionary<string, string>)null);
            }
            if (doorInfoTable != null)
            {
                reportParms.AddDataSource("窗型信息", (string)null, doorInfoTable, (Dictionary<string, string>)null);
            }
            if (materialView != null)
            {
                reportParms.AddDataSource("多选材料清单", (string)null, materialView.Table, (Dictionary<string, string>)null);
                materialView.Table.TableName = "多选材料清单";
                // ToTable creates a new table, which carries the name set on the line above.
                args.DataSource.Tables.Add(materialView.ToTable());
            }
            if (fanSizeTable != null)
            {
                reportParms.AddDataSource("窗扇尺寸", (string)null, fanSizeTable, (Dictionary<string, string>)null);
            }
            if (priceResultTable != null)
            {
                reportParms.AddDataSource("窗计价结果", (string)null, priceResultTable, (Dictionary<string, string>)null);
            }
        }

        /// <summary>
        /// Adds the column with the given type only when no column of that name exists; an existing
        /// column keeps its type.
        /// </summary>
        private static void AddColumnIfMissing(DataTable table, string columnName, Type columnType)
        {
            if (!table.Columns.Contains(columnName))
            {
                table.Columns.Add(columnName, columnType);
            }
        }

        /// <summary>
        /// Joins entries as "SNName-ItemLocationNCodeName" with a newline between them. Starting
        /// from "" with A/L1 gives "A-L1", and adding B/L2 then gives "A-L1\nB-L2".
        /// </summary>
        private static string AppendSN(string desc, DataRowView snRow)
        {
            if (desc != "")
            {
                desc += "\n";
            }
            return desc + snRow["SNName"].ToString() + "-" + snRow["ItemLocationNCodeName"].ToString();
        }

        /// <summary>
        /// Rebuilds a comma list from only the pieces that parse as long, trimming each piece
        /// first. For example, " 12,x, 7" gives "12,7", while null, "" or a list with no numbers
        /// gives "0". The result is placed directly into the IN clauses above.
        /// </summary>
        private static string ToSafeIdList(string ids)
        {
            List<string> parts = new List<string>();
            foreach (string part in (ids ?? "").Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), out id))
                {
                    parts.Add(id.ToString());
                }
            }
            return parts.Count == 0 ? "0" : string.Join(",", parts);
        }
    }
}
