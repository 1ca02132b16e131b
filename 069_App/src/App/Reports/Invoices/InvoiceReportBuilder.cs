/*
 * Turns a report request into the data behind an invoice report. It takes the request's first
 * table and narrows it to rows with an InvoiceDetailID, falling back to all rows if the user
 * agrees. It then fills glass and image columns from lookups and builds one report row for each SN
 * record, each carrying a generated barcode image. Rows are repeated according to per-door
 * multipliers, sorted, and registered on the request's report parameters along with the
 * child-item, sash-size and window tables. Extra tables are also added to the request's own
 * DataSet, so that DataSet is shared state the report later sees.
 */
namespace App.Reports.Invoices
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    partial class InvoiceReportBuilder
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void cac(object instance) { }
        public static void PrepareInvoiceReport(object e)
        {
            // The cast throws if the caller passes anything other than a report-request argument.
            // The request is marked handled before any data work, so a later throw still leaves it
            // marked.
            ZalveZa.BaseType.RequestReportArgs args = (ZalveZa.BaseType.RequestReportArgs)e;
            args.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);
            DataSet dataSet = (DataSet)args.DataSource;
            DataTable sourceTable = dataSet.Tables[0];

            DataView selectedView = new DataView(sourceTable);
            // ToTable copies the matching rows into a new table. Columns added below therefore
            // change only that copy, unless the fallback at the empty check makes detailTable the
            // DataSet's own first table.
            selectedView.RowFilter = "InvoiceDetailID is not null";
            DataTable detailTable = selectedView.ToTable();
            if (detailTable.Rows.Count == 0)
            {
                // If the user answers No, an exception with an empty message aborts the whole
                // build. Otherwise every source row is used.
                if (DialogResult.No == ZalveZa.Helper.WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2))
                    throw new Exception("");
                detailTable = sourceTable;
            }

            // Each column is added only when absent, because adding a name that already exists
            // would throw. Sources that already carry some of these columns are left as they are.
            DataColumnCollection columns = detailTable.Columns;
            if (!columns.Contains("InvoiceDetailImage"))
                columns.Add("InvoiceDetailImage", typeof(byte[]));
            if (!columns.Contains("InvoiceDetailGlassStyleImage"))
                columns.Add("InvoiceDetailGlassStyleImage", typeof(byte[]));
            if (!columns.Contains("GlassStyleDescription"))
                columns.Add("GlassStyleDescription", typeof(string));
            if (!columns.Contains("InvoiceItemImage"))
                columns.Add("InvoiceItemImage", typeof(byte[]));
            if (!columns.Contains("InvoiceItemDrawImage"))
                columns.Add("InvoiceItemDrawImage", typeof(byte[]));
            if (!columns.Contains("WmfWindowPic"))
                columns.Add("WmfWindowPic", typeof(byte[]));
            if (!columns.Contains("WmfWindowLockPic"))
                columns.Add("WmfWindowLockPic", typeof(byte[]));
            if (!columns.Contains("WmfVerticalViewPic"))
                columns.Add("WmfVerticalViewPic", typeof(byte[]));
            if (!columns.Contains("WPGlassDescription"))
                columns.Add("WPGlassDescription", typeof(string));
            if (!columns.Contains("WPGlassInstallType"))
                columns.Add("WPGlassInstallType", typeof(int));
            if (!columns.Contains("WPOuterGlassNCodeName"))
                columns.Add("WPOuterGlassNCodeName", typeof(string));
            if (!columns.Contains("WPInnerGlassNCodeName"))
                columns.Add("WPInnerGlassNCodeName", typeof(string));
            if (!columns.Contains("WPGlassSpaceWidth"))
                columns.Add("WPGlassSpaceWidth", typeof(string));
            if (!columns.Contains("TSSNCodeImageByte"))
                columns.Add("TSSNCodeImageByte", typeof(byte[]));

            // The three lists are comma-joined and skip nulls. For example, InvoiceDetailID values
            // 5, null and 7 give "5,7".
            string invoiceDetailIds = "";
            string doorHeaderIds = "";
            string bomHeaderIds = "";
            foreach (DataRow row in detailTable.Rows)
            {
                if (row["InvoiceDetailID"] != DBNull.Value)
                {
                    if (invoiceDetailIds != "")
                        invoiceDetailIds += ",";
                    invoiceDetailIds += row["InvoiceDetailID"].ToString();
                }
                if (row["BOMDoorHeaderID"] != DBNull.Value)
                {
                    if (doorHeaderIds != "")
                        doorHeaderIds += ",";
                    doorHeaderIds += row["BOMDoorHeaderID"].ToString();
                }
                if (row["BOMHeaderID"] != DBNull.Value)
                {
                    if (bomHeaderIds != "")
                        bomHeaderIds += ",";
                    bomHeaderIds += row["BOMHeaderID"].ToString();
                }
            }
            // A "0" keeps the IN lists below from being empty when no detail ID was found.
            if (string.IsNullOrWhiteSpace(invoiceDetailIds))
                invoiceDetailIds = "0";

            string glassSql = "\r\nselect sd.InvoiceDetailID, GlassDescription,GlassInstallType,GlassSpaceWidth,\r\n\tob.NCodeName as WPOuterGlassNCodeName, ib.NCodeName  as WPInnerGlassNCodeName\r\nfrom SMInvoiceDetailWPDoorInfo sdw\r\n\tinner join SMInvoiceDetail sd on \r\n\t\tsdw.InvoiceDetailWPDoorInfoID = sd.InvoiceDetailWPDoorInfoID \r\n\tleft join MMItemBase ob on\r\n\t\tob.NCodeitemID=sdw.WPOuterGlassNCodeID\r\n\tleft join MMItemBase ib on\r\n\t\tib.NCodeitemID=sdw.WPinnerGlassNCodeID\r\nwhere sd.InvoiceDetailID in (" + invoiceDetailIds + ")";
            int recordCount = 0;
            CYSAREX.Data.Contants.enDataProxyError proxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string errorMessage = "";
            int returnCode = 0;
            DataView glassInfoView = ZalveZa.Data.WSSynCaller.DirectQuery(glassSql, null, ref recordCount, ref proxyError, ref errorMessage, ref returnCode);

            DataTable detailImages = (DataTable)ZalveZa.SM_Rpt.TSCommonData.GetDetailImg(invoiceDetailIds, "", "", "");
            foreach (DataRow row in detailTable.Rows)
            {
                // A row without an InvoiceDetailID is treated as id 0 for both the glass filter
                // and the image lookup.
                long invoiceDetailId = row["InvoiceDetailID"] != DBNull.Value ? Convert.ToInt64(row["InvoiceDetailID"]) : 0L;
                glassInfoView.RowFilter = "InvoiceDetailID = " + invoiceDetailId;
                // Only the first glass row for the detail is copied. Rows with no match keep their
                // new glass columns null.
                if (glassInfoView != null && glassInfoView.Count > 0)
                {
                    string glassDescription = glassInfoView[0]["GlassDescription"].ToString();
                    row["WPGlassDescription"] = glassDescription;
                    row["WPGlassInstallType"] = glassInfoView[0]["GlassInstallType"];
                    row["WPOuterGlassNCodeName"] = glassInfoView[0]["WPOuterGlassNCodeName"].ToString();
                    row["WPInnerGlassNCodeName"] = glassInfoView[0]["WPInnerGlassNCodeName"].ToString();
                    row["WPGlassSpaceWidth"] = glassInfoView[0]["GlassSpaceWidth"].ToString();
                }
                // Only image rows for this detail whose AccessoryFileName is '2' are used, and the
                // first one wins. With no match, InvoiceDetailImage stays null.
                DataRow[] images = detailImages.Select("AccessoryBillID=" + invoiceDetailId + " and AccessoryFileName='2'");
                if (images.Length == 0)
                    continue;
                row["InvoiceDetailImage"] = images[0]["ImageByte"];
            }

            DataView snView = new DataView();
            DataRow record = (DataRow)args.MTRecordDR;
            // With no master record, or a ReportPrintType other than that exact string, the else
            // branch selects SN rows by the invoice detail list instead.
            if (record != null && record["ReportPrintType"].ToString() == "ReportPrintType")
            {
                string snIds = record["SNID"].ToString();
                // The ID list is inserted straight into the filter text, so it must be non-blank
                // and contain only digits, commas, spaces and minus signs.
                if (string.IsNullOrWhiteSpace(snIds) || !IsIdList(snIds))
                    throw new Exception("条码ID无效,请确定条码资料是否正确。");
                snView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, invoiceDetailIds != "" ? "SNCode not in (select distinct isnull(CLableID,'') from IMSN) and  SNID in (" + snIds + ")" : "1<>1");
            }
            else
            {
                snView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, invoiceDetailIds != "" ? "InvoiceDetailID in (" + invoiceDetailIds + ") and  SNCode not in (select distinct isnull(CLableID,'') from IMSN)" : "1<>1");
            }

            // Clone copies only the schema, giving an empty table with the SN query's columns for
            // the labelled rows.
            DataTable labeledSnTable = snView.ToTable().Clone();
            labeledSnTable.Clear();
            Dictionary<string, long> labelToInvoiceDetail = new Dictionary<string, long>();
            snView.RowFilter = "isnull(CLableID,'')<>''";
            string labelIds = "";
            foreach (DataRowView labeledRow in snView)
            {
                if (labelIds != "")
                    labelIds += ",";
                // Each label ID is quoted and has its single quotes doubled for the filter text.
                // For example, A'1 becomes 'A''1'.
                labelIds += "'" + labeledRow["CLableID"].ToString().Replace("'", "''") + "'";
                // If a label ID appears more than once, it stays mapped to the InvoiceDetailID of
                // its first row.
                if (!labelToInvoiceDetail.ContainsKey(labeledRow["CLableID"].ToString()))
                    labelToInvoiceDetail.Add(labeledRow["CLableID"].ToString(), Convert.ToInt64(labeledRow["InvoiceDetailID"]));
                labeledSnTable.Rows.Add(labeledRow.Row.ItemArray);
            }
            // With an empty TableName, adding to the DataSet gives the copy a default name, so it
            // cannot clash with an existing table name.
            labeledSnTable.TableName = "";
            dataSet.Tables.Add(labeledSnTable.Copy());

            // Unlabelled SN rows form the base table. Labelled rows are replaced by the SN rows
            // whose SNCode equals their label ID.
            snView.RowFilter = "isnull(CLableID,'')=''";
            DataTable snTable = snView.ToTable();
            if (labelIds != "")
            {
                DataView labelSnView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, "SNCode in (" + labelIds + ")");
                foreach (DataRowView labelSnRow in labelSnView)
                {
                    string snCode = labelSnRow["SNCode"].ToString();
                    // A label's SN row is reassigned to the InvoiceDetailID of the row that
                    // referenced it, so it joins that detail below. Unmapped codes keep their own
                    // InvoiceDetailID.
                    if (labelToInvoiceDetail.ContainsKey(snCode))
                        labelSnRow.Row["InvoiceDetailID"] = labelToInvoiceDetail[snCode];
                    snTable.ImportRow(labelSnRow.Row);
                }
            }
            // From here snView covers the unlabelled rows plus the imported label rows.
            snView = snTable.DefaultView;

            Dictionary<long, DataRow> doorDetails = new Dictionary<long, DataRow>();
            // Only the first row per BOMDoorHeaderID is kept.
            using (DataView doorView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1011600, doorHeaderIds != "" ? "BOMDoorHeaderID in (" + doorHeaderIds + ")" : "1<>1"))
            {
                foreach (DataRowView doorRow in doorView)
                {
                    long doorHeaderId = Convert.ToInt64(doorRow["BOMDoorHeaderID"]);
                    if (doorDetails.ContainsKey(doorHeaderId))
                        continue;
                    doorDetails.Add(doorHeaderId, doorRow.Row);
                }
            }
            // Simulated rows are filled in only when there are no SN rows, no template
            // configuration is set, and BizObjID is 99999.
            if (snTable.Rows.Count == 0 && args.ReportTemplateConfig == null && args.BizObjID == 99999)
                global::Reporting2.SimulatedDataFiller.FillFromSimulation(3, ref snTable);

            // SN columns missing from the detail table are added first so that the clone below can
            // hold every SN value.
            foreach (DataColumn column in snView.Table.Columns)
            {
                if (!detailTable.Columns.Contains(column.ColumnName))
                    detailTable.Columns.Add(column.ColumnName, column.DataType);
            }

            DataTable reportTable = detailTable.Clone();
            foreach (DataRowView snRow in snView)
            {
                string invoiceDetailId = snRow["InvoiceDetailID"].ToString();
                // Each SN row copies the first matching detail row. An SN row with no matching
                // detail produces no report row.
                DataRow[] detailRows = detailTable.Select("InvoiceDetailID=" + invoiceDetailId);
                if (detailRows.Length != 0)
                {
                    reportTable.ImportRow(detailRows[0]);
                    DataRow reportRow = reportTable.Rows[reportTable.Rows.Count - 1];
                    foreach (DataColumn column in snView.Table.Columns)
                    {
                        // Empty SN values do not overwrite the copied detail values, so the
                        // detail's value shows through.
                        if (snRow[column.ColumnName].ToString() == "")
                            continue;
                        reportRow[column.ColumnName] = snRow[column.ColumnName];
                    }
                    // TrimEnd with an empty character array removes trailing whitespace before the
                    // barcode image is generated.
                    string snCode = snRow["SNCode"].ToString().TrimEnd(new char[] { });
                    reportRow["TSSNCodeImageByte"] = ZalveZa.BarcodeLib.Helper.GetBarImageBaseByte(snCode);
                }
            }

            // Copies go into a separate table because adding rows to reportTable while looping
            // over its rows would throw.
            DataTable extraRows = reportTable.Clone();
            foreach (DataRow reportRow in reportTable.Rows)
            {
                long doorHeaderId = Convert.ToInt64(reportRow["BOMDoorHeaderID"]);
                int snCodeType = Convert.ToInt32(reportRow["SNCodeType"]);
                // Rows whose door header was not returned by the door query get no extra copies.
                if (!doorDetails.ContainsKey(doorHeaderId))
                    continue;
                int copies = 0;
                DataRow doorDetail = doorDetails[doorHeaderId];
                // SNCodeType picks which multiplier column applies. A type outside 0–6 leaves
                // copies at 0, which adds nothing.
                switch (snCodeType)
                {
                    case 0:
                        copies = GetMulValue(doorDetail, "FramSNMulValue");
                        break;
                    case 1:
                        copies = GetMulValue(doorDetail, "FanSNMulValue");
                        break;
                    case 2:
                        copies = GetMulValue(doorDetail, "GlassSNMulValue");
                        break;
                    case 3:
                        copies = GetMulValue(doorDetail, "WaistSNMulValue");
                        break;
                    case 4:
                        copies = GetMulValue(doorDetail, "BoardSNMulValue");
                        break;
                    case 5:
                        copies = GetMulValue(doorDetail, "FittingSNMulValue");
                        break;
                    case 6:
                        copies = GetMulValue(doorDetail, "OtherSNMulValue");
                        break;
                }
                // The row is already present once, so the multiplier minus one copies are added. A
                // multiplier of 3 adds two copies, and 1 or less adds none.
                copies--;
                while (copies > 0)
                {
                    extraRows.ImportRow(reportRow);
                    copies--;
                }
            }
            foreach (DataRow extraRow in extraRows.Rows)
                reportTable.ImportRow(extraRow);

            DataTable fanSizes = (DataTable)ZalveZa.SM_Rpt.TSCommonData.GetWPFanSize((DataTable)ZalveZa.SM_Rpt.TSCommonData.GetWPDoorInfo(invoiceDetailIds));
            DataView windowView = (DataView)ZalveZa.SM_Rpt.Function.SMCommonFunction.GetWP(invoiceDetailIds);
            DataView bomDoorView = null;
            DataTable childItems = null;
            // As with the detail list, "0" keeps the BOM header list non-empty.
            if (string.IsNullOrWhiteSpace(bomHeaderIds))
                bomHeaderIds = "0";
            bomDoorView = (DataView)ZalveZa.SM_Rpt.TSCommonData.GetBOMDoorDetailCustomer4SM(bomHeaderIds);
            if (bomDoorView != null)
            {
                childItems = bomDoorView.Table;
                if (childItems.Rows.Count == 0 && args.ReportTemplateConfig == null && args.BizObjID == 99999)
                    global::Reporting2.SimulatedDataFiller.FillFromSimulation(2, ref childItems);
                // Images are set on the same table that childItems refers to, so the data source
                // registered below includes them.
                ZalveZa.SM_Rpt.TSCommonData.SetChildItemImage(bomDoorView.Table);
            }

            // The sort is on the view only. ToTable then materializes the rows in InvoiceDetailID,
            // then SNCodeType, order.
            reportTable.DefaultView.Sort = "InvoiceDetailID asc,SNCodeType asc";
            reportTable = reportTable.DefaultView.ToTable();
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            ZalveZa.BaseType.IReportParms reportParms = (ZalveZa.BaseType.IReportParms)args.ReportParms;
            // The main table is registered under the first data name from the report parameters,
            // after the data source has been built from the request.
            reportParms.AddDataSource(reportParms.GetDataName(0), null, reportTable, null);
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(e, reportTable);
            if (bomDoorView != null)
            {
                // Child items are registered under a fixed name, and a separate copy under a
                // default name is added to the request's DataSet.
                reportParms.AddDataSource("DataSet_10027_销售订单子物料明细", null, childItems, null);
                childItems.TableName = "";
                dataSet.Tables.Add(childItems.Copy());
            }
            if (fanSizes != null)
                reportParms.AddDataSource("窗扇尺寸", null, fanSizes, null);
            if (windowView != null)
                reportParms.AddDataSource("组合窗系列清单", null, windowView.Table, null);
        }

        /// <summary>
        /// InitializeDependencies runs before cac receives the new instance.
        /// </summary>
        public InvoiceReportBuilder() : base()
        {
            InitializeDependencies();
            cac(this);
        }

        /// <summary>
        /// A null multiplier counts as 1, which after the decrement in the report loop adds no
        /// extra copies.
        /// </summary>
        private static int GetMulValue(DataRow doorDetail, string columnName)
        {
            if (doorDetail[columnName] == DBNull.Value)
                return 1;
            return Convert.ToInt32(doorDetail[columnName]);
        }

        /// <summary>
        /// Only the characters are checked, not their order. "12, -3" passes and "1;2" fails. An
        /// empty string passes, but the caller rejects blank input first.
        /// </summary>
        private static bool IsIdList(string ids)
        {
            foreach (char c in ids)
            {
                if ((c < '0' || c > '9') && c != ',' && c != ' ' && c != '-')
                    return false;
            }
            return true;
        }

        /// <summary>
        /// This is the static step the constructor calls before handing the instance to cac.
        /// </summary>
        internal static void InitializeDependencies()
        {
            Startup.ReportInitializer.gpj();
        }
    }
}
