/*
 * Builds the data for one report. It keeps the source rows that have an invoice detail ID and
 * collects their distinct numeric BOM header IDs. It then fetches the BOM rows whose attribute
 * text contains 钢化 and copies each detail row's values onto the BOM rows of the same header. Both
 * tables are registered as report data sources. A second dataset type is added with captions taken
 * from field metadata or from the first dataset type. A separate helper looks up one stored
 * attachment by bill ID and file name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using App.TableMapping;

namespace BomReports6
{
    internal class ReportHelper
    {
        public static void PrepareReport(object e)
        {
            ZalveZa.BaseType.RequestReportArgs args = (ZalveZa.BaseType.RequestReportArgs)e;
            args.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            DataTable sourceTable = ((DataSet)args.DataSource).Tables[0];
            DataView invoicedView = new DataView(sourceTable);
            invoicedView.RowFilter = "InvoiceDetailID is not null";
            DataTable detailTable = invoicedView.ToTable();
            if (detailTable.Rows.Count == 0)
            {
                if (ZalveZa.Helper.WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
                detailTable = sourceTable;
            }

            // 汇总单据头ID
            string headerIds = "";
            foreach (DataRow row in detailTable.Rows)
            {
                row["DetailDescription"] = row["DetailDescription"].ToString().Trim();
                string headerId = row["BOMHeaderID"].ToString().TrimEnd();
                long parsedId;
                if (headerId == "" || !long.TryParse(headerId, out parsedId))
                {
                    continue;
                }
                // Wrapping both sides in commas matches whole IDs only. With headerIds "12,345",
                // the ID "34" is not found in ",12,345," and is appended.
                if (!("," + headerIds + ",").Contains("," + headerId + ","))
                {
                    if (headerIds != "")
                    {
                        headerIds = headerIds + ",";
                    }
                    headerIds = headerIds + headerId;
                }
            }

            if (string.IsNullOrWhiteSpace(headerIds))
            {
                // Keeps the IN list in the query from being empty.
                headerIds = "0";
            }
            DataView bomView = GetBomDataView(headerIds);
            DataTable bomTable = null;
            if (bomView != null)
            {
                bomTable = bomView.Table;
                // Adds every detail column to the BOM table so each BOM row can carry its detail
                // values.
                foreach (DataColumn column in detailTable.Columns)
                {
                    if (!bomTable.Columns.Contains(column.ColumnName))
                    {
                        bomTable.Columns.Add(column.ColumnName, column.DataType);
                    }
                }
                if (!bomTable.Columns.Contains("ChildItemDescription"))
                {
                    bomTable.Columns.Add("ChildItemDescription", typeof(string));
                }

                foreach (DataRow detailRow in detailTable.Rows)
                {
                    string headerId = detailRow["BOMHeaderID"].ToString().TrimEnd();
                    if (headerId == "")
                    {
                        continue;
                    }
                    // Narrows the shared view to one header per detail row. The header ID goes
                    // into the filter as raw text.
                    bomView.RowFilter = "BOMHeaderID = " + headerId;
                    foreach (DataRowView bomRow in bomView)
                    {
                        // Set before the copy below, so the BOM description survives if a detail
                        // column with the same name overwrites Description.
                        bomRow["ChildItemDescription"] = bomRow["Description"];
                        foreach (DataColumn column in detailTable.Columns)
                        {
                            if (!bomTable.Columns.Contains(column.ColumnName))
                            {
                                continue;
                            }
                            // When several detail rows share a header, the values of the last one
                            // stay on the BOM rows.
                            bomRow[column.ColumnName] = detailRow[column.ColumnName];
                        }
                    }
                }
            }

            ZalveZa.BaseType.ReportRdlParms reportParms = (ZalveZa.BaseType.ReportRdlParms)args.ReportParms;
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            ZalveZa.BaseType.IReportParms parms = (ZalveZa.BaseType.IReportParms)args.ReportParms;
            // The detail table fills the first dataset name. The BOM table uses a fixed dataset
            // name.
            parms.AddDataSource(parms.GetDataName(0), null, detailTable, null);
            TableBizObjMapper.EnsureTableBizObj(e, detailTable);
            if (bomView != null)
            {
                ((ZalveZa.BaseType.IReportParms)args.ReportParms).AddDataSource("DataSet_10029_钢化玻璃采购单", null, bomTable, null);
            }

            // With only one data source registered, no extra dataset type is built.
            if (reportParms.ReportDataSources.Count <= 1)
            {
                return;
            }

            List<ZalveZa.Report.DataSetType> dataSetsType = reportParms.DataSetsType as List<ZalveZa.Report.DataSetType>;
            ZalveZa.Report.DataSetType dataSetType = new ZalveZa.Report.DataSetType();
            dataSetType.ChineseName = "";
            dataSetType.Name = "";
            // The new dataset type reuses the query of the first dataset type.
            dataSetType.Query = dataSetsType[0].Query;

            DataView fieldInfo = GetBizObjData("10029");
            Dictionary<string, DataRowView> fieldName2Caption = new Dictionary<string, DataRowView>();
            foreach (DataRowView row in fieldInfo)
            {
                // Dictionary.Add throws ArgumentException if two metadata rows share a trimmed
                // FieldName.
                fieldName2Caption.Add(row["FieldName"].ToString().TrimEnd(), row);
            }

            // 处理中文名
            foreach (DataColumn column in bomTable.Columns)
            {
                ZalveZa.Report.FieldType field = dataSetType.Fields.GetByName(column.ColumnName);
                if (field == null)
                {
                    continue;
                }
                if (fieldName2Caption.ContainsKey(column.ColumnName))
                {
                    DataRowView caption = fieldName2Caption[column.ColumnName];
                    string headerText = caption["HeaderText"].ToString().TrimEnd();
                    // A non-blank HeaderText wins. Otherwise FieldCaption is used.
                    field.ChineseName = headerText == "" ? caption["FieldCaption"].ToString().TrimEnd() : headerText;
                }
                else
                {
                    // Fields without metadata take their caption from the same-named field of the
                    // first dataset type, if it has one.
                    ZalveZa.Report.FieldType templateField = dataSetsType[0].Fields.GetByName(column.ColumnName);
                    if (templateField != null)
                    {
                        field.ChineseName = templateField.ChineseName;
                    }
                }
            }
            ZalveZa.SM_Rpt.TSCommonData.InitChineseName(10029, bomTable, ref dataSetType);
            dataSetsType.Add(dataSetType);
        }

        /// <summary>
        /// Runs query 55300 for the given comma-separated header IDs and passes the return code,
        /// error and message to ParseDBReturn before returning the view.
        /// </summary>
        private static DataView GetBomDataView(string headerIds)
        {
            int returnValue = 0;
            enDataProxyError error = default(enDataProxyError);
            string message = "";
            // A row must match both conditions: its header is in the list and ItemAttrib6Value
            // contains 钢化.
            DataView dataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + headerIds + ")and  ItemAttrib6Value like '%钢化%'", ref returnValue, ref error, ref message);
            ZalveZa.Helper.WinFunction.ParseDBReturn(returnValue, error, message);
            return dataView;
        }

        /// <summary>
        /// Runs query 19600 for the given business object ID. The ID is concatenated into the
        /// filter as a number.
        /// </summary>
        private static DataView GetBizObjData(string bizObjId)
        {
            int returnValue = 0;
            enDataProxyError error = default(enDataProxyError);
            string message = "";
            DataView dataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 19600, "BizObjID =" + bizObjId, ref returnValue, ref error, ref message);
            ZalveZa.Helper.WinFunction.ParseDBReturn(returnValue, error, message);
            return dataView;
        }

        /// <summary>
        /// Returns the AccessoryContent text of the first matching attachment row, or null when no
        /// row matches.
        /// </summary>
        public static string GetAccessoryContent(long billId, object fileName)
        {
            byte accessoryBillType = 0;
            int returnValue = 0;
            enDataProxyError error = default(enDataProxyError);
            string message = "";
            // Doubling single quotes keeps the name inside the quoted literal. For example, a'b
            // becomes a''b.
            string safeFileName = Convert.ToString(fileName).Replace("'", "''");
            DataView dataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, string.Concat(new object[] { "AccessoryBillID= ", billId, " and AccessoryBillType =", accessoryBillType, " and AccessoryFileName = '", safeFileName, "'" }), ref returnValue, ref error, ref message);
            ZalveZa.Helper.WinFunction.ParseDBReturn(returnValue, error, message);
            if (dataView.Count == 0)
            {
                return null;
            }
            return dataView[0]["AccessoryContent"].ToString();
        }
    }
}
