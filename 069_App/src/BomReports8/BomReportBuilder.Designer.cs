namespace BomReports8 {
    internal class BomReportBuilder {
        public static void BuildBomReport(object e) {
            ZalveZa.BaseType.RequestReportArgs args = (ZalveZa.BaseType.RequestReportArgs)e;
            args.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            System.Data.DataTable sourceTable = ((System.Data.DataSet)args.DataSource).Tables[0];
            System.Data.DataView invoiceView = new System.Data.DataView(sourceTable);
            invoiceView.RowFilter = "InvoiceDetailID is not null";
            System.Data.DataTable invoiceTable = invoiceView.ToTable();
            if (invoiceTable.Rows.Count == 0) {
                if (System.Windows.Forms.DialogResult.No == ZalveZa.Helper.WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", System.Windows.Forms.MessageBoxDefaultButton.Button2)) {
                    throw new System.Exception("");
                }
                invoiceTable = sourceTable;
            }

            ZalveZa.SM_Rpt.Function.ParmDescFunction parmDesc = new ZalveZa.SM_Rpt.Function.ParmDescFunction();
            if (!invoiceTable.Columns.Contains("GlassStyleDescription")) {
                invoiceTable.Columns.Add("GlassStyleDescription", typeof(string));
            }
            System.Data.DataView doorParms = (System.Data.DataView)ZalveZa.SM_Rpt.Function.SMCommonFunction.BOMDoorParm();
            doorParms.RowFilter = "ParmCodeContent = 15";

            string headerIds = "";
            foreach (System.Data.DataRow row in invoiceTable.Rows) {
                string headerId = row["BOMHeaderID"].ToString().TrimEnd();
                if (headerId != "" && !("," + headerIds + ",").Contains("," + headerId + ",")) {
                    if (headerIds != "") {
                        headerIds += ",";
                    }
                    headerIds += headerId;
                }
                if (doorParms.Count > 0) {
                    string columnName = doorParms[0]["ColumnName"].ToString().TrimEnd();
                    if (invoiceTable.Columns.Contains(columnName)) {
                        string value = row[columnName].ToString().TrimEnd();
                        row["GlassStyleDescription"] = parmDesc.GetParmDescription(2017, value);
                    }
                }
            }
            if (string.IsNullOrWhiteSpace(headerIds)) {
                headerIds = "0";
            }

            System.Data.DataTable childTable = null;
            System.Data.DataView doorDetail = (System.Data.DataView)ZalveZa.SM_Rpt.TSCommonData.GetBOMDoorDetailCustomer4SM(headerIds);
            if (doorDetail != null) {
                childTable = doorDetail.Table;
                if (!childTable.Columns.Contains("SNName")) {
                    childTable.Columns.Add("SNName", typeof(string));
                }
                if (!childTable.Columns.Contains("ChildItemDescription")) {
                    childTable.Columns.Add("ChildItemDescription", typeof(string));
                }
                if (!childTable.Columns.Contains("ChildUOM")) {
                    childTable.Columns.Add("ChildUOM", typeof(string));
                }
                using (System.Data.DataTable extraRows = childTable.Clone()) {
                    foreach (System.Data.DataRow childRow in childTable.Rows) {
                        childRow["ChildUOM"] = childRow["UOM"];
                        decimal childQty = System.Convert.ToDecimal(childRow["ChildItemQty"].ToString().TrimEnd() == "" ? "0" : childRow["ChildItemQty"]);
                        string childHeaderId = childRow["BOMHeaderID"].ToString().TrimEnd();
                        decimal invoiceQty = 0m;
                        if (childHeaderId != "") {
                            using (System.Data.DataView headerView = new System.Data.DataView(invoiceTable)) {
                                headerView.RowFilter = "BOMHeaderID = " + childHeaderId;
                                if (headerView.Count > 0) {
                                    object qty = headerView[0]["InvoiceQty"].ToString().TrimEnd() == "" ? "0" : headerView[0]["InvoiceQty"];
                                    invoiceQty = System.Convert.ToDecimal(qty);
                                }
                            }
                        }
                        int copies = System.Convert.ToInt32(invoiceQty * childQty);
                        int setNo = 1;
                        int serialNo = 1;
                        childRow["SNName"] = string.Concat((serialNo++).ToString(), "-", setNo);
                        for (int remaining = copies; remaining > 1; remaining--) {
                            if (serialNo > invoiceQty) {
                                serialNo = 1;
                                setNo++;
                            }
                            if (setNo > childQty) {
                                setNo = 1;
                            }
                            System.Data.DataRow copy = extraRows.NewRow();
                            copy.ItemArray = childRow.ItemArray;
                            copy["SNName"] = string.Concat((serialNo++).ToString(), "-", setNo);
                            extraRows.Rows.Add(copy);
                        }
                    }
                    foreach (System.Data.DataRow extraRow in extraRows.Rows) {
                        childTable.ImportRow(extraRow);
                    }
                }
                doorDetail.RowFilter = "";
                doorDetail.Sort = "BOMHeaderID,BomDetailID";
                childTable = doorDetail.ToTable();
            }

            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            ZalveZa.BaseType.IReportParms reportParms = (ZalveZa.BaseType.IReportParms)args.ReportParms;
            reportParms.AddDataSource((string)reportParms.GetDataName(0), (string)null, invoiceTable, (System.Collections.Generic.Dictionary<string, string>)null);
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(e, invoiceTable);
            if (doorDetail != null) {
                ((ZalveZa.BaseType.IReportParms)args.ReportParms).AddDataSource("DataSet_10027_销售订单子物料明细", (string)null, childTable, (System.Collections.Generic.Dictionary<string, string>)null);
                childTable.TableName = "";
                ((System.Data.DataSet)args.DataSource).Tables.Add(childTable.Copy());
            }
        }
    }
}
