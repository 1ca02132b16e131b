/*
 * Keeps a report template's stored parameters and its list of printable fields in step with the
 * template layout. UpdateParam_Click drives the flow for each selected grid row. It fetches the
 * template through GetTemplateInfo, rewrites the local file, updates its parameter data set,
 * uploads the zipped file and then calls CreateNewTemplate. CreateNewTemplate builds a table of
 * fields for each business object from the request's input tables. For frx templates it also
 * parses the layout with FastReport and HelperFast to mark which fields are displayed, and
 * SaveTemplateFields then sends the table and an ID list to the service.
 * GetKeysForUpdatePrintDisplay separately reads the current row's frx template, maps each business
 * object ID to the columns its layout references, and rejects templates that still need a
 * parameter update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

using FastReport;
using FastReport.Data;

using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.Presentation;
using ZalveZa.ReportExt;
using ZalveZa.UIBase;

namespace ZalveZa.BD
{
    public partial class ReportTemplateConfig : UIPageBase, IReportTemplateConfig
    {
        /// <summary>
        /// 1.确保当前模板必须先定制输入参数
        /// 2.生成带有是否输出的参数的模板字符串
        /// </summary>
        /// <param name="reportTemplateID">模板编号</param>
        /// <param name="fileLocation">本地文件路径</param>
        /// <param name="ReportTemplateNameExt">文件类型frx / rptx</param>
        private void CreateNewTemplate( int reportTemplateID, string fileLocation, string ReportTemplateNameExt, bool isfrx, RequestReportArgs reportArgs)
        {
            // Without a data source no field rows are built and nothing is sent, so whatever field
            // list was stored before stays as it was.
            if (reportArgs.DataSource == null)
                return;

            //报表主输入参数
            DataSet uiIn = reportArgs.DataSource;

            // Maps each input table to its business object ID; only tables found in this map
            // contribute field rows below.
            Dictionary<DataTable, int> dicTables = reportArgs.TableBizObj;

            //显示列的串通值
            StringBuilder DisplayTxt = new StringBuilder();
            // DisplayTxt collects a comma-separated list of business object IDs, seeded with "0".
            // For example, tables mapped to 12 and 15 followed by one frx data source tied to 12
            // give "0,12,15,12", because IDs are appended without removing duplicates.
            DisplayTxt.Append("0");

            //传输参数对象
            DataTable DtMaster = new DataTable();

            // DtMaster holds one row per template, business object and field name, with a
            // PrintDisplay flag; this is the table SaveTemplateFields sends.
            DataColumn dc = new DataColumn();
            dc.DataType = typeof(int);
            dc.ColumnName = "BizObjID";
            DtMaster.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(int);
            dc.ColumnName = "ReportTemplateID";
            DtMaster.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(string);
            dc.ColumnName = "FieldName";
            DtMaster.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(bool);
            dc.ColumnName = "PrintDisplay";
            DtMaster.Columns.Add(dc);

            DataRow drIn = null;

            string fileData = "";
            // The whole text is read with the system default encoding; it is needed both for the
            // empty check and as input to FastReport and HelperFast.Parse.
            using (StreamReader file = new StreamReader(fileLocation, Encoding.Default))
            {
                fileData = file.ReadToEnd();
                file.Close();
            }

            //生成是否必须输入的参数样式
            bool printDisplay = !ReportTemplateNameExt.EndsWith("frx", StringComparison.CurrentCultureIgnoreCase);

            //当前节点和上一节点编号
            int LastBizObjID = 0;

            foreach (DataTable dt in uiIn.Tables)
            {
                if (dicTables != null && dicTables.ContainsKey(dt))
                {
                    int bizObjID = dicTables[dt];

                    DisplayTxt.AppendFormat(",{0}", bizObjID);

                    foreach (DataColumn dcT in dt.Columns)
                    {
                        drIn = DtMaster.NewRow();
                        DtMaster.Rows.Add(drIn);
                        drIn["ReportTemplateID"] = reportTemplateID;
                        drIn["BizObjID"] = bizObjID;
                        drIn["FieldName"] = dcT.ColumnName;
                        // The bool column converts the 1 or 0 assigned here to true or false.
                        drIn["PrintDisplay"] = (printDisplay ? 1 : 0);
                    }
                }
            }

            // Only non-empty frx content is inspected further; other templates keep exactly the
            // rows built from the input tables.
            if (fileData != "" && !printDisplay)
            {
                bool haveNulBizObjID = false;

                //绑定数据类型
                string sDataTypeByBizObjID = "";

                //设置显示的列
                List<string> DisplayCol = null;

                using (FastReport.Report rpt = FastReport.Report.FromString(fileData))
                {
                    foreach (DataSourceBase dataSource in rpt.Dictionary.DataSources)
                    {
                        int bizObjID = dataSource.RelateBizObjID;
                        // Once one data source lacks an ID, haveNulBizObjID stays true for every
                        // later data source as well, so from then on each one takes the name-only
                        // branch below.
                        if (bizObjID <= 0)
                        {
                            haveNulBizObjID = true;

                            bizObjID = LastBizObjID;
                        }
                        else
                            LastBizObjID = bizObjID;

                        DisplayTxt.AppendFormat(",{0}", bizObjID);

                        string dsName = dataSource.Name;
                        // Only the first data source's name is kept, and it is passed as the third
                        // argument to HelperFast.Parse for every later data source too.
                        if (sDataTypeByBizObjID == "")
                            sDataTypeByBizObjID = dsName;

                        // The returned names are treated as the displayed columns of this data
                        // source in both branches below.
                        DisplayCol = HelperFast.Parse(fileData, dsName, sDataTypeByBizObjID);
                        //额外增加不在DS下面的列
                        List<string> DisplayCol2 = new List<string>();
                        foreach (string s in DisplayCol)
                        {
                            if (s != "")
                            {
                                // Copies with "_图" removed are appended to the same list while the
                                // originals stay, so an entry such as "Photo_图" also matches a
                                // column named "Photo".
                                DisplayCol2.Add(s.Replace("_图", ""));
                            }
                        }
                        if (DisplayCol2.Count > 0)
                        {
                            DisplayCol.AddRange(DisplayCol2);
                        }

                        // In this branch no rows are added and the data source's own column list
                        // is ignored; only existing rows whose field name appears in DisplayCol
                        // are switched to true.
                        if (haveNulBizObjID)
                        {
                            foreach (string s in DisplayCol)
                            {
                                // Only the first matching row is updated, so a second row with the
                                // same template, ID and field name keeps its earlier flag.
                                DataRow[] drss = DtMaster.Select(string.Format("ReportTemplateID = {0} and BizObjID = {1} and FieldName = '{2}'"
                                    , reportTemplateID, bizObjID, s));

                                if (drss.Length != 0)
                                    drss[0]["PrintDisplay"] = true;
                            }

                            continue;
                        }

                        // Columns already present from the input tables are set to true when
                        // displayed but never reset to false. Columns found only in the report
                        // dictionary are added, with their flag set by membership in DisplayCol.
                        foreach (Column column in dataSource.Columns)
                        {
                            DataRow[] drss = DtMaster.Select(string.Format("ReportTemplateID = {0} and BizObjID = {1} and FieldName = '{2}'"
                                , reportTemplateID, bizObjID, column.Name));

                            if (drss.Length != 0)
                            {
                                if (DisplayCol.Contains(column.Name))
                                    drss[0]["PrintDisplay"] = true;

                                continue;
                            }

                            drIn = DtMaster.NewRow();
                            DtMaster.Rows.Add(drIn);
                            drIn["ReportTemplateID"] = reportTemplateID;
                            drIn["BizObjID"] = bizObjID;
                            drIn["FieldName"] = column.Name;
                            if (DisplayCol.Contains(column.Name))
                                drIn["PrintDisplay"] = true;
                            else
                                drIn["PrintDisplay"] = false;
                        }
                    }
                }
            }

            // Marks every row unchanged before the table is handed to the service call.
            DtMaster.AcceptChanges();
            SaveTemplateFields(DtMaster, reportTemplateID, DisplayTxt.ToString());
        }

        /// <summary>
        /// Wraps the field table, template ID and ID list into a one-row table named "IN" and sends
        /// it through a synchronous service call with the fixed code 37809. The result, error kind
        /// and message are then passed to ParseDBReturn.
        /// </summary>
        private static void SaveTemplateFields(object dtFields, int reportTemplateID, object bizObjIDStr)
        {
            int result = 0;
            enDataProxyError proxyError = default(enDataProxyError);
            string errorMessage = "";
            int rowCount = 0;
            DataView dvOut = null;
            DataSet dsOut = null;

            DataTable dtIn = new DataTable("IN");
            // The DataTable itself is stored as a column value, so the whole field list travels
            // inside this single row.
            dtIn.Columns.Add("dtFields", typeof(DataTable));
            dtIn.Columns.Add("ReportTemplateID", typeof(int));
            dtIn.Columns.Add("BizObjIDStr", typeof(string));

            DataRow drIn = dtIn.NewRow();
            drIn["dtFields"] = dtFields;
            drIn["ReportTemplateID"] = reportTemplateID;
            drIn["BizObjIDStr"] = bizObjIDStr;
            dtIn.Rows.Add(drIn);
            dtIn.AcceptChanges();

            WSSynCaller.Execute(37809, dtIn, "", ref dvOut, ref dsOut, ref result, ref proxyError, ref errorMessage, ref rowCount);

            ParseDBReturn(result, proxyError, errorMessage);
        }

        /// <summary>
        /// Builds a map from business object ID to the column names that the current grid row's frx
        /// template references.
        /// </summary>
        private Dictionary<int, List<string>> GetKeysForUpdatePrintDisplay(out bool needUpdateSelectField)
        {
            needUpdateSelectField = false;

            Dictionary<int, List<string>> dicKeys = new Dictionary<int, List<string>>(0);

            // With no current row the result is an empty map and needUpdateSelectField stays
            // false.
            if (gridView2.CurrentRow == null)
            {
                return dicKeys;
            }

            DataRow dr = (gridView2.CurrentRow.DataBoundItem as DataRowView).Row;

            int reportTemplateID = int.Parse(dr["ReportTemplateID"].ToString());

            if (dr["ReportTemplateTypeID"] != DBNull.Value)
            {
                int reportTypeID = int.Parse(dr["ReportTemplateTypeID"].ToString());
            }

            DataRow drQuery = GetTemplateInfo(reportTemplateID);

            // A template whose parameters are out of date is rejected with an exception; the out
            // flag is assigned before the throw.
            if (Convert.ToBoolean(Convert.ToInt32(drQuery["NeedUpdateSelectField"])))
            {
                needUpdateSelectField = true;

                throw new Exception("当前模板需要先更新参数，才能设置查询字段。");
            }

            DateTime templateFileTime = DateTime.Parse(drQuery["TemplateFileTime"].ToString());
            string reportName = drQuery["ReportTemplateNameExt"].ToString().Trim();
            string templateName = drQuery["ReportTemplateName"].ToString().Trim();

            // Only frx templates are scanned; any other type returns an empty map.
            if (reportName.EndsWith("frx", StringComparison.CurrentCultureIgnoreCase))
            {
                byte[] templateData = (byte[])drQuery["TemplateData"];
                //写入文件
                string newTemplateFileLocation = ReportExt.Helper.WriteReportWithCheck(templateName, templateFileTime, templateData, reportName);

                string fileData = "";

                using (StreamReader str = new StreamReader(newTemplateFileLocation, Encoding.Default))
                {
                    fileData = str.ReadToEnd();
                    str.Close();
                }

                if (fileData == "")
                {
                    return dicKeys;
                }

                using (FastReport.Report rpt = FastReport.Report.FromString(fileData))
                {
                    foreach (DataSourceBase dataSource in rpt.Dictionary.DataSources)
                    {
                        int bizObjID = dataSource.RelateBizObjID;

                        // Unlike CreateNewTemplate, data sources without a positive ID are skipped
                        // here rather than inheriting the previous ID.
                        if (bizObjID <= 0)
                            continue;

                        // The alias, not the Name used in CreateNewTemplate, is what the parser
                        // gets here.
                        string dsName = dataSource.Alias;

                        List<string> columns = HelperFast.Parse(fileData, dsName);


                        // When several data sources share one ID, their column lists are merged
                        // into the first list without duplicates.
                        if (!dicKeys.ContainsKey(bizObjID))
                        {
                            dicKeys.Add(bizObjID, columns);
                        }
                        else
                        {
                            List<string> valueOld = dicKeys[bizObjID];

                            foreach (string s in columns)
                            {
                                if (!valueOld.Contains(s))
                                    valueOld.Add(s);
                            }

                            dicKeys[bizObjID] = valueOld;
                        }
                    }
                }
            }


            return dicKeys;
        }

        /// <summary>
        /// For every selected template, replaces the local copy with the server copy, rebuilds its
        /// parameters from the current page's data, uploads the result and regenerates the stored
        /// field list.
        /// </summary>
        private void UpdateParam_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridView2.SelectedRows.Count == 0)
                {
                    ShowNormalMessage("请选中要更新参数的行！");
                    return;
                }

                // The loop runs only if the user answers Yes; any other answer leaves everything
                // untouched.
                DialogResult dr = ShowConfirmMessage("此操作会取服务器模板来覆盖本地的模板\n如果本地模板是最新的，请先在报表设计器中上传\n确定要继续吗？");
                if (dr != DialogResult.Yes)
                    return;

                foreach (DataGridViewRow r in gridView2.SelectedRows)
                {
                    DataRowView drView = (r.DataBoundItem as DataRowView);
                    DataRow drSelected = drView.Row;
                    int reportTemplateID = int.Parse(drSelected["ReportTemplateID"].ToString());

                    int reportTypeID = 0;
                    // A null template type leaves reportTypeID at 0 for BuildReportArgs.
                    if (drSelected["ReportTemplateTypeID"] != DBNull.Value)
                    {
                        reportTypeID = int.Parse(drSelected["ReportTemplateTypeID"].ToString());
                    }
                    DataRow drRequest = GetTemplateInfo(reportTemplateID);

                    DateTime templateFileTime = DateTime.Parse(drRequest["TemplateFileTime"].ToString());
                    string reportName = drRequest["ReportTemplateNameExt"].ToString().Trim();
                    string templateName = drRequest["ReportTemplateName"].ToString().Trim();

                    bool needUpdateSelectField = Convert.ToBoolean(Convert.ToInt32(drRequest["NeedUpdateSelectField"]));

                    // The local file is deleted first, so the file written next holds the server's
                    // data.
                    ReportExt.Helper.DeleteLocalReport(ReportExt.Helper.LocalReportPath, templateName + reportName);

                    byte[] templateData = (byte[])drRequest["TemplateData"];
                    //写入文件
                    string newTemplateFileLocation = ReportExt.Helper.WriteReportWithCheck(templateName, templateFileTime, templateData, reportName);

                    RequestReportArgs reportArgs = null;
                    // The report arguments come from the query or the edit presentation depending
                    // on the page, and both use the SetParameter action.
                    if (IsQueryPage)
                    {
                        reportArgs = ((PresentationQuery)Presentation).BuildReportArgs(enRequestReportActionType.SetParameter, reportTypeID, drRequest);
                    }
                    else
                    {
                        reportArgs = ((PresentationEdit)Presentation).BuildReportArgs(enRequestReportActionType.SetParameter, reportTypeID, drRequest);
                    }

                    // The parameter data set is written into the local file before zipping, so the
                    // upload carries the updated parameters.
                    ReportExt.Helper.UpdateReportParameterDataSet(newTemplateFileLocation, reportArgs);

                    //写回数据库中
                    byte[] bytes = ReportExt.Helper.Zip(newTemplateFileLocation);
                    UploadtReportTemplateData(reportTemplateID, bytes);

                    // CreateNewTemplate reads the same updated local file, so the field rows match
                    // the parameters just uploaded.
                    CreateNewTemplate(reportTemplateID, newTemplateFileLocation, reportName, needUpdateSelectField, reportArgs);
                }
                // The grid is refreshed only when it still has a current row.
                if (gridView2.CurrentRow != null)
                    RefreshView(refQuery);

                
                ShowNormalMessage("参数更新完毕。");
            }
            catch (Exception excp)
            {
                // Any exception stops the loop and shows its message; templates handled earlier in
                // the loop keep their uploaded changes.
                ShowNormalMessage(excp.Message);
            }
        }

        /// <summary>
        /// Designer components are disposed only when disposing is true, and then the base class
        /// finishes the disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
