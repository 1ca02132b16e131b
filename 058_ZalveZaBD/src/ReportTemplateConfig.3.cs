/*
 * Handles the actions of a report-template configuration page: editing, deleting, opening the
 * designer, refreshing parameters, importing templates and choosing printable fields. Most
 * handlers read ReportTemplateID and ReportInfoID from the bound DataView of gridView3, call a
 * helper, then call RefreshView on uiRptTemplateQuery to reload the grid. The designer and
 * parameter actions fetch the report row through view query 1022802, filtered by ReportInfoID.
 * They turn its TemplateData bytes into a report through WriteReportData, then either open it or
 * rewrite its parameters and store the zipped result through stored procedure 1017706.
 * SaveTemplateFields collects field names, either from an .frx file's data sources or from DataSet
 * tables mapped in args.TableBizObj, and passes them to the overload that saves them.
 */
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;
namespace ZalveZa.BD
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;
    using FastReport.Data;
    using ZalveZa.BaseType;
    using ZalveZa.BizObj;
    using ZalveZa.Controls;
    using ZalveZa.PageCommon;
    using ZalveZa.ReportExt;
    using ZalveZa.UIBase;

    public partial class ReportTemplateConfig : UIPageBase, IReportTemplateConfig
    {
        /// <summary>
        /// Edits the template of the current gridView3 row, then reloads the template query so the
        /// grid shows the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.gridView3.CurrentRow == null)
                {
                    return;
                }
                // The grid row index is used directly as an index into the DataView, so grid rows
                // and DataView rows must be in the same order.
                int index = this.gridView3.CurrentRow.Index;
                object templateId = ((DataView)GetGridDataSource(this.gridView3))[index]["ReportTemplateID"];
                object reportInfoId = ((DataView)GetGridDataSource(this.gridView3))[index]["ReportInfoID"];
                // A row with no template is ignored without a message. This check must come before
                // the conversion, because DBNull.ToString() gives an empty string and
                // Convert.ToInt32 would fail on it.
                if (templateId == DBNull.Value)
                {
                    return;
                }
                // Both ids go through ToString before conversion, so any boxed numeric type works;
                // for example, a stored 12 becomes "12" and then 12.
                int id = Convert.ToInt32(templateId.ToString());
                long infoId = Convert.ToInt64(reportInfoId.ToString());
                RefreshReportTemplateRefNew(id, infoId);
                RefreshView(this.uiRptTemplateQuery);
            }
            catch (Exception exception)
            {
                HandleError(exception);
            }
        }

        /// <summary>
        /// Does the same work as the edit button, but for the double-clicked row instead of the
        /// current row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dgvResRpt_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex -1 is a click on the column header, which has no data row.
                if (e.RowIndex == -1)
                {
                    return;
                }
                if (((DataView)GetGridDataSource(this.gridView3))[e.RowIndex]["ReportTemplateID"] == DBNull.Value)
                {
                    return;
                }
                int id = Convert.ToInt32(((DataView)GetGridDataSource(this.gridView3))[e.RowIndex]["ReportTemplateID"].ToString());
                long infoId = Convert.ToInt64(((DataView)GetGridDataSource(this.gridView3))[e.RowIndex]["ReportInfoID"].ToString());
                RefreshReportTemplateRefNew(id, infoId);
                RefreshView(this.uiRptTemplateQuery);
            }
            catch (Exception exception)
            {
                HandleError(exception);
            }
        }

        /// <summary>
        /// Deletes the template of each selected gridView3 row after the user confirms, then
        /// reloads the template query.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.gridView3.SelectedRows.Count == 0)
                {
                    ShowNormalMessage("请选择要删除的行！");
                    return;
                }
                if (ShowConfirmMessage("确定要删除选中行吗？") == DialogResult.Yes)
                {
                    // Each row is deleted in its own try block. A failure on one row is passed to
                    // HandleError and the loop goes on with the remaining rows.
                    foreach (DataGridViewRow gridRow in this.gridView3.SelectedRows)
                    {
                        DataRowView view = gridRow.DataBoundItem as DataRowView;
                        // Selected rows without a template are skipped.
                        if (view["ReportTemplateID"] != DBNull.Value)
                        {
                            try
                            {
                                int id = Convert.ToInt32(view["ReportTemplateID"].ToString());
                                DeleteReportTemplateRef(id);
                            }
                            catch (Exception exception)
                            {
                                HandleError(exception);
                            }
                        }
                    }
                }
                // The reload runs whether or not the user confirmed the deletion.
                RefreshView(this.uiRptTemplateQuery);
            }
            catch (Exception exception)
            {
                HandleError(exception);
            }
        }

        /// <summary>
        /// Opens the report designer on the current row's template after the user agrees that the
        /// local report file will be overwritten and must be uploaded afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnViewDesign_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.gridView3.CurrentRow == null)
                {
                    return;
                }
                if (ShowConfirmMessage("打开报表设计后将覆盖本地报表文件，修改完成后请点击上传按钮以保存修改结果\n\n是否继续？") != DialogResult.Yes)
                {
                    return;
                }
                long reportInfoId = Convert.ToInt64((this.gridView3.CurrentRow.DataBoundItem as DataRowView).Row["ReportInfoID"].ToString());
                // Fetches the report's name and zipped template through view query 1022802,
                // filtered by the row's ReportInfoID.
                DataView view = (DataView)ExecuteViewQuery(1022802, "ReportInfoID = " + reportInfoId);
                // An id with no matching report row stops here with a message, before TemplateData
                // is read.
                if (view.Count == 0)
                {
                    ShowNormalMessage("找不到对应报表信息");
                    return;
                }
                DataRow row = view[0].Row;
                string reportName = row["ReportInfoName"].ToString();
                byte[] templateData = (byte[])row["TemplateData"];
                // An empty BizObjID page parameter falls back to "99999". For example, "" gives
                // 99999 and "15" gives 15. The file written by WriteReportData is what the
                // designer opens.
                OpenReportDesignerWithType(WriteReportData(reportName, templateData), -2, false, (int)reportInfoId, int.Parse(StringEquals(this.pageParams["BizObjID"], "") ? "99999" : this.pageParams["BizObjID"]));
            }
            catch (Exception exception)
            {
                HandleError(exception);
            }
        }

        /// <summary>
        /// Writes a zipped template to &lt;startup path&gt;/RDLC/FRFactory/&lt;name&gt;.frx and
        /// returns that path; for example, the name "Invoice" gives ...FRFactory/Invoice.frx.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string WriteReport(string strReportTemplateName, byte[] reportTempleData)
        {
            string directoryName = Path.Combine((string)GetStartupPath(), "RDLC" + Path.DirectorySeparatorChar.ToString() + "FRFactory");
            if (!Directory.Exists(directoryName))
            {
                // CreateDirectory also creates the RDLC folder if that is missing.
                Directory.CreateDirectory(directoryName);
            }
            string path = Path.Combine(directoryName, strReportTemplateName + ".frx");
            UnZipReport(reportTempleData, path);
            return path;
        }

        /// <summary>
        /// Rebuilds the parameter data set inside the current report's template and stores the
        /// re-zipped template back through stored procedure 1017706.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnUpdateParam_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.gridView3.SelectedRows.Count == 0)
                {
                    ShowNormalMessage("请选择要更新参数的行！");
                    return;
                }
                long reportInfoId = Convert.ToInt64((this.gridView3.CurrentRow.DataBoundItem as DataRowView).Row["ReportInfoID"].ToString());
                DataView view = (DataView)ExecuteViewQuery(1022802, "ReportInfoID = " + reportInfoId);
                if (view.Count == 0)
                {
                    ShowNormalMessage("找不到对应报表信息");
                    return;
                }
                DataRow row = view[0].Row;
                string reportName = row["ReportInfoName"].ToString();
                byte[] templateData = (byte[])row["TemplateData"];
                // A missing ReportTemplateTypeID is treated as type 0.
                object typeId = row["ReportTemplateTypeID"] == DBNull.Value ? (object)0 : row["ReportTemplateTypeID"];
                int templateTypeId = Convert.ToInt32(typeId);

                // This template object is the one that UpdateReportParameterDataSet changes and
                // ZipReport turns back into bytes.
                object reportTempl = WriteReportData(reportName, templateData);
                string companyName = null;
                ZalveZa.AppConfig.Settings.GetConfigValue("CompanyName", ref companyName);
                // Search criteria are read from the configuration of business object 99999.
                DataTable criteria = (DataTable)GetConfigTable(new ERPBizObjBase(99999), "_BizCriteria");
                DataSet set = new DataSet();
                // The filter "1!=1" matches no rows, so query 1000000 yields only an empty table
                // with its column layout. That table is named "99999" and becomes the only table
                // in the set.
                DataTable dataTable = (DataTable)ViewToTable(ExecuteViewQuery(1000000, "1!=1"));
                SetTableName(dataTable, "99999");
                set.Tables.Add(dataTable);
                // The arguments describe a PrintReport request with the company name from
                // settings, the report name, the criteria and the empty data set, forced to the
                // FastReport template type.
                RequestReportArgs args = new RequestReportArgs(enRequestReportActionType.PrintReport, companyName, 99999, false, reportName, (DataRow)null, set, criteria, new DataTable(), new DataSet(), (EventHandler)null, (EventHandler)null, templateTypeId, (DataRow)null, new Dictionary<string, string>());
                AssignTemplateType(args, enReportTemplateType.FastReport);
                // InitArgsTableBizObj runs before the Add below, so TableBizObj is prepared first.
                // The empty table is then mapped to business object 99999.
                InitArgsTableBizObj(args);
                args.TableBizObj.Add(dataTable, 99999);
                UpdateReportParameterDataSet(reportTempl, args);
                // The zipped bytes of the updated template replace the bytes read from the
                // database.
                templateData = (byte[])ZipReport(reportTempl);

                // A one-row table carrying the ReportInfoID and the new TemplateData is the input
                // to the stored procedure. Its result view and result set are not read.
                DataTable requestParms = new DataTable();
                requestParms.Columns.Add("ReportInfoID", typeof(long));
                requestParms.Columns.Add("TemplateData", typeof(byte[]));
                DataRow paramRow = requestParms.NewRow();
                paramRow["ReportInfoID"] = reportInfoId;
                paramRow["TemplateData"] = templateData;
                requestParms.Rows.Add(paramRow);
                DataView resultView = null;
                DataSet resultSet = null;
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(1017706, requestParms, ref resultView, ref resultSet);
                // The success message appears only if the stored procedure call did not throw.
                ShowNormalMessage("参数更新完毕");
            }
            catch (Exception exception)
            {
                HandleError(exception);
            }
        }

        /// <summary>
        /// Opens the import dialog for the page's business object, then reloads the template query.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                string name;
                // Without a BizObjID page parameter, "0" is used. A non-numeric value makes
                // int.Parse throw, and HandleError reports it.
                if (this.pageParams.ContainsKey("BizObjID"))
                {
                    name = this.pageParams["BizObjID"];
                }
                else
                {
                    name = "0";
                }
                ShowPageDialog(new frmImportReportFactory(int.Parse(name), 0, this.IsQueryPage));
                RefreshView(this.uiRptTemplateQuery);
            }
            catch (Exception exception)
            {
                HandleError(exception);
            }
        }

        /// <summary>
        /// Opens the field-selection form for the template of the current gridView2 row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnSelectFields_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.gridView2.CurrentRow == null)
                {
                    ShowNormalMessage("请选择报表！");
                    return;
                }
                object templateId = this.gridView2.CurrentRow.Cells["ReportTemplateID"].Value;
                // A row without a template id does nothing.
                if (templateId != null && templateId != DBNull.Value)
                {
                    StringDict args = new StringDict();
                    args.Add("ReportTemplateID", templateId.ToString());
                    args.Add("BizObjID", this.pageParams["BizObjID"]);
                    args.Add("IsQueryPage", this.pageParams["IsQueryPage"]);
                    Dictionary<int, List<string>> special = new Dictionary<int, List<string>>(0);
                    bool cancel = false;
                    // If GetKeysForUpdatePrintDisplay throws, only its message is shown, and
                    // special stays the empty dictionary given to the form.
                    try
                    {
                        special = GetKeysForUpdatePrintDisplay(out cancel);
                    }
                    catch (Exception exception)
                    {
                        ShowNormalMessage(exception.Message);
                    }
                    // When GetKeysForUpdatePrintDisplay sets cancel, the field selection form is never opened.
                    if (!cancel)
                    {
                        // The using block disposes the form after its dialog closes.
                        using (frmReportSelectFields form = new frmReportSelectFields(args))
                        {
                            form.DictSpecial = special;
                            ShowFormDialog(form);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                HandleError(exception);
            }
        }

        /// <summary>
        /// Builds one row per field (BizObjID, ReportTemplateID, FieldName, PrintDisplay) for a
        /// template and saves those rows together with the list of business object ids involved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveTemplateFields(int reportTemplateId, string fileName, string fileExtension, bool useDataSet, RequestReportArgs args)
        {
            // Without a data source in args, nothing is read or saved.
            if (GetReportArgsDataSource(args) == null)
            {
                return;
            }
            DataSet set = (DataSet)GetReportArgsDataSource(args);
            Dictionary<DataTable, int> tableBizObj = args.TableBizObj;
            StringBuilder sb = new StringBuilder();
            // The id list starts with "0" and each id found adds ",id". For example, ids 12 and 15
            // give "0,12,15", and no match leaves just "0".
            sb.Append("0");
            DataTable requestParms = new DataTable();
            requestParms.Columns.Add("BizObjID", typeof(int));
            requestParms.Columns.Add("ReportTemplateID", typeof(int));
            requestParms.Columns.Add("FieldName", typeof(string));
            requestParms.Columns.Add("PrintDisplay", typeof(bool));

            string fileString = "";
            // The whole template file is read as text with the default encoding, both for the
            // check below and for HelperFast.Parse.
            using (StreamReader reader = new StreamReader(fileName, (Encoding)GetDefaultEncoding()))
            {
                fileString = reader.ReadToEnd();
                reader.Close();
            }

            // Fields come from the report file only when it is non-empty, useDataSet is false and
            // the extension ends in "frx" (ignoring case). Otherwise they come from the DataSet
            // tables.
            if (StringNotEquals(fileString, "") && !useDataSet && StringEndsWith(fileExtension, "frx", StringComparison.CurrentCultureIgnoreCase))
            {
                using (FastReport.Report report = (FastReport.Report)ReportFromString(fileString))
                {
                    foreach (DataSourceBase source in report.Dictionary.DataSources)
                    {
                        // Data sources whose related business object id is 0 or less are skipped.
                        int bizObjId = GetRelateBizObjID(source);
                        if (bizObjId > 0)
                        {
                            sb.AppendFormat(",{0}", bizObjId);
                            string tableName = (string)GetDataComponentAlias(source);
                            // Names that HelperFast.Parse returns for this source's alias are the
                            // fields marked PrintDisplay true.
                            List<string> printFields = HelperFast.Parse(fileString, tableName);
                            foreach (Column column in source.Columns)
                            {
                                // An existing row with the same template, business object and
                                // field name is not added again. It can only be switched to
                                // PrintDisplay true, never back to false.
                                DataRow[] existing = requestParms.Select(string.Format("ReportTemplateID = {0} and BizObjID = {1} and FieldName = '{2}'", reportTemplateId, bizObjId, GetReportObjectName(column)));
                                if (existing.Length != 0)
                                {
                                    if (printFields.Contains((string)GetReportObjectName(column)))
                                    {
                                        existing[0]["PrintDisplay"] = true;
                                    }
                                    continue;
                                }
                                DataRow row = requestParms.NewRow();
                                requestParms.Rows.Add(row);
                                row["ReportTemplateID"] = reportTemplateId;
                                row["BizObjID"] = bizObjId;
                                row["FieldName"] = GetReportObjectName(column);
                                row["PrintDisplay"] = printFields.Contains((string)GetReportObjectName(column));
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (DataTable table in set.Tables)
                {
                    // Tables not found in TableBizObj, or all tables when TableBizObj is null, add
                    // no fields or ids.
                    if (tableBizObj != null && tableBizObj.ContainsKey(table))
                    {
                        int bizObjId = tableBizObj[table];
                        sb.AppendFormat(",{0}", bizObjId);
                        foreach (DataColumn column in table.Columns)
                        {
                            DataRow row = requestParms.NewRow();
                            requestParms.Rows.Add(row);
                            row["ReportTemplateID"] = reportTemplateId;
                            row["BizObjID"] = bizObjId;
                            row["FieldName"] = column.ColumnName;
                            // In this branch every field gets PrintDisplay 0, and there is no
                            // duplicate check.
                            row["PrintDisplay"] = 0;
                        }
                    }
                }
            }

            string bizObjIds = sb.ToString();
            AcceptTableChanges(requestParms);
            // The finished rows, the template id and the comma-separated id list go to the
            // overload that saves them.
            SaveTemplateFields(requestParms, reportTemplateId, bizObjIds);
        }
    }
}
