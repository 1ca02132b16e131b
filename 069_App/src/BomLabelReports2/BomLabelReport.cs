/*
 * Prepares the data behind a barcode label report from a report request. It keeps the rows that
 * carry an invoice detail and fills a glass style description on each one. It then fetches the
 * child items for the distinct BOM header IDs and expands each child row into one row per label,
 * each with a serial-group name. The parent row's values are copied onto its child rows. Both
 * tables are registered as report data sources, and a dataset type that captions the detail
 * columns is appended to the report parameters. The two private helpers each fetch one page from
 * the data service and pass its status to ParseDBReturn.
 */
namespace BomLabelReports2
{
	using System;
	using System.Data;
    using System.Windows.Forms;
    using CYSAREX.Data.Contants;
    using ZalveZa.Data;
    using ZalveZa.SM_Rpt.Function;
    using CYSAREX.DWPUB.Contants;
    using ZalveZa.Report;
    using ZalveZa.Helper;
    using ZalveZa.BaseType;
    using Microsoft.Reporting.WinForms;

	/// <summary>
	/// Holds no state; every step runs inside the static BuildReportData, using the two lookup
	/// helpers below.
	/// </summary>
	internal class BomLabelReport
	{
        #region 处理
        //条码标签展示
        public static void BuildReportData(object e)
        {
            // The argument must be a RequestReportArgs, or the cast throws before anything is
            // built.
            RequestReportArgs eValue = (RequestReportArgs)e;
            DataView dv;
            DataTable tbTem, tbMain;
            ParmDescFunction pdf;
            string sBomHeaderIDs = "", sBomHeadereID = "", sParmCode = "", sParmDescription = "";
            DataView dvCondition, dvDetail = null, dvCaption;
            DataTable dtDetail = null;
            ReportRdlParms dsRdls;
            DataSetType dst;

            eValue.Handled = true;
            string sPageTitle = eValue.PageTitle;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(eValue);

            //1.获得DataSouce
            tbTem = eValue.DataSource.Tables[0];

            //2.出力过滤
            dv = new DataView(tbTem);
            // Only rows with an invoice detail are printed by default; ToTable copies them, so the
            // added columns below do not touch the source table unless the fallback is taken.
            dv.RowFilter = "InvoiceDetailID is not null";
            tbMain = dv.ToTable();
            if (tbMain.Rows.Count == 0)
            {
                // The default button is No, so an Enter press cancels the slow full-data preview.
                if (DialogResult.No == WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2))
                {
                    // Declining stops the build by throwing with an empty message; nothing after
                    // this point runs.
                    throw new Exception("");
                }
                // From here on tbMain is the request's own first table, so the column added below
                // changes that table too.
                tbMain = tbTem;
            }

            pdf = new ParmDescFunction();

            //3.增加门型描述列，并收集BOMHeaderID
            if (!tbMain.Columns.Contains("GlassStyleDescription"))
            {
                tbMain.Columns.Add("GlassStyleDescription", typeof(string));
            }
            foreach (DataRow dr in tbMain.Rows)
            {
                // Collects each distinct numeric BOMHeaderID into a comma list. Wrapping both
                // sides in commas makes the duplicate test match whole IDs only, so 12 is not
                // taken as already present in "112,5".
                sBomHeadereID = dr["BOMHeaderID"].ToString().TrimEnd();
                long lBomHeaderID;
                if (sBomHeadereID != "" && long.TryParse(sBomHeadereID, out lBomHeaderID)
                    && !("," + sBomHeaderIDs + ",").Contains("," + sBomHeadereID + ","))
                {
                    if (sBomHeaderIDs != "")
                    {
                        sBomHeaderIDs = sBomHeaderIDs + ",";
                    }
                    sBomHeaderIDs = sBomHeaderIDs + sBomHeadereID;
                }
                // The door parameter lookup is repeated for every row. Only its first match names
                // the column whose value is translated into the glass style description.
                dvCondition = (DataView)SMCommonFunction.BOMDoorParm();
                dvCondition.RowFilter = "ParmCodeContent = 15";
                if (dvCondition.Count > 0 && tbMain.Columns.Contains(dvCondition[0]["ColumnName"].ToString().TrimEnd()))
                {
                    sParmCode = dr[dvCondition[0]["ColumnName"].ToString().TrimEnd()].ToString().TrimEnd();
                    sParmDescription = pdf.GetParmDescription(2017, sParmCode);
                    dr["GlassStyleDescription"] = sParmDescription;
                }
            }

            //4.获得子物料明细，按数量展开条码行
            if (sBomHeaderIDs != "")
            {
                // With no numeric header IDs, the list stays empty, no details are fetched and
                // only the main table is reported.
                dvDetail = GetBomDetails(sBomHeaderIDs);
                if (dvDetail != null)
                {
                    dtDetail = dvDetail.Table;
                    if (!dtDetail.Columns.Contains("SNName"))
                    {
                        dtDetail.Columns.Add("SNName", typeof(string));
                    }
                    if (!dtDetail.Columns.Contains("ChildItemDescription"))
                    {
                        dtDetail.Columns.Add("ChildItemDescription", typeof(string));
                    }
                    using (DataTable dtClone = dtDetail.Clone())
                    {
                        foreach (DataRow drDetail in dtDetail.Rows)
                        {
                            // A blank quantity counts as 0; any other value is converted from the
                            // cell itself.
                            decimal dChildQty = Convert.ToDecimal(drDetail["ChildItemQty"].ToString().TrimEnd() == "" ? "0" : drDetail["ChildItemQty"]);
                            string sHeaderID = drDetail["BOMHeaderID"].ToString().TrimEnd();
                            decimal dInvoiceQty = 0;
                            if (sHeaderID != "")
                            {
                                using (DataView dvInvoice = new DataView(tbMain))
                                {
                                    dvInvoice.RowFilter = "BOMHeaderID = " + sHeaderID;
                                    if (dvInvoice.Count > 0)
                                    {
                                        // Only the first main row with this header supplies the
                                        // invoice quantity. A header with no main row gives 0
                                        // labels.
                                        dInvoiceQty = Convert.ToDecimal(dvInvoice[0]["InvoiceQty"].ToString().TrimEnd() == "" ? "0" : dvInvoice[0]["InvoiceQty"]);
                                    }
                                }
                            }
                            // Convert.ToInt32 rounds a decimal to the nearest integer, with halves
                            // going to even, so 2.5 labels becomes 2. A count of 0 or less still
                            // leaves the original row as one label.
                            int iLabelCount = Convert.ToInt32(dInvoiceQty * dChildQty);
                            int iGroup = 1;
                            int iSerial = 1;
                            drDetail["SNName"] = (iSerial++).ToString() + "-" + iGroup;
                            // The original row is already label 1, so this adds count minus one
                            // copies.
                            for (int i = iLabelCount; i > 1; i--)
                            {
                                // Serial runs up to the invoice quantity, then resets while the
                                // group advances; the group wraps after the child quantity. For
                                // invoice 2 and child 3 the six labels are 1-1, 2-1, 1-2, 2-2,
                                // 1-3, 2-3.
                                if (iSerial > dInvoiceQty)
                                {
                                    iSerial = 1;
                                    iGroup++;
                                }
                                if (iGroup > dChildQty)
                                {
                                    iGroup = 1;
                                }
                                DataRow drNew = dtClone.NewRow();
                                drNew.ItemArray = drDetail.ItemArray;
                                drNew["SNName"] = (iSerial++).ToString() + "-" + iGroup;
                                dtClone.Rows.Add(drNew);
                            }
                        }
                        // Copies are kept in the clone and imported afterwards, so dtDetail.Rows
                        // is not changed while it is being enumerated.
                        foreach (DataRow drClone in dtClone.Rows)
                        {
                            dtDetail.ImportRow(drClone);
                        }
                    }

                    // Every main column must exist on the detail table before the parent values
                    // can be copied onto it.
                    foreach (DataColumn dc in tbMain.Columns)
                    {
                        if (!dtDetail.Columns.Contains(dc.ColumnName))
                        {
                            dtDetail.Columns.Add(dc.ColumnName, dc.DataType);
                        }
                    }

                    foreach (DataRow drMain in tbMain.Rows)
                    {
                        string sMainHeaderID = drMain["BOMHeaderID"].ToString().TrimEnd();
                        if (sMainHeaderID != "")
                        {
                            dvDetail.RowFilter = "BOMHeaderID = " + sMainHeaderID;
                            foreach (DataRowView drv in dvDetail)
                            {
                                // Description is saved first, because the copy below overwrites it
                                // when the main table also has a Description column.
                                drv["ChildItemDescription"] = drv["Description"];
                                foreach (DataColumn dc in tbMain.Columns)
                                {
                                    if (dtDetail.Columns.Contains(dc.ColumnName))
                                    {
                                        // If several main rows share a header ID, the last one's
                                        // values stay on the details.
                                        drv[dc.ColumnName] = drMain[dc.ColumnName];
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (dvDetail != null)
            {
                // Clearing the filter and sorting puts each label copy next to its original, since
                // copies share the BomDetailID; ToTable then yields that order.
                dvDetail.RowFilter = "";
                dvDetail.Sort = "BOMHeaderID,BomDetailID";
                dtDetail = dvDetail.ToTable();
            }

            //5.执行AddDataSource
            dsRdls = (ReportRdlParms)eValue.ReportParms;
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(eValue);
            ((IReportParms)eValue.ReportParms).AddDataSource(((IReportParms)eValue.ReportParms).GetDataName(0), null, tbMain, null);
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(eValue, tbMain);
            if (dvDetail != null)
            {
                ((IReportParms)eValue.ReportParms).AddDataSource("DataSet_10027_销售订单子物料明细", null, dtDetail, null);
            }
            // With at most one registered data source, no field definitions are built for the
            // detail set.
            if (dsRdls.ReportDataSources.Count <= 1)
            {
                return;
            }

            //6.子物料明细数据集的字段定义
            dst = new DataSetType();
            dst.ChineseName = "";
            dst.Name = "";
            // The new dataset type reuses the first dataset's query and gets its fields one detail
            // column at a time.
            dst.Query = dsRdls.DataSetsType[0].Query;
            dvCaption = LoadBizObjectView("10027");
            foreach (DataColumn dc in dtDetail.Columns)
            {
                if (dst.Fields.GetByName(dc.ColumnName) == null)
                {
                    string sChineseName = "";
                    dvCaption.RowFilter = "FieldName='" + dc.ColumnName + "'";
                    if (dvCaption.Count > 0)
                    {
                        // A caption uses HeaderText, then FieldCaption, then the column name.
                        sChineseName = dvCaption[0]["HeaderText"].ToString().TrimEnd() == ""
                            ? dvCaption[0]["FieldCaption"].ToString().TrimEnd()
                            : dvCaption[0]["HeaderText"].ToString().TrimEnd();
                        if (sChineseName == "")
                        {
                            sChineseName = dc.ColumnName;
                        }
                    }
                    else if (dc.ColumnName == "SNName")
                    {
                        sChineseName = "条码名称";
                    }
                    else if (dsRdls.DataSetsType[0].Fields.GetByName(dc.ColumnName) != null)
                    {
                        sChineseName = dsRdls.DataSetsType[0].Fields.GetByName(dc.ColumnName).ChineseName;
                    }
                    else
                    {
                        sChineseName = dc.ColumnName;
                    }
                    if (sChineseName != "")
                    {
                        FieldType fld = new FieldType(dc, sChineseName);
                        dst.Fields.Add(fld);
                    }
                }
                else
                {
                    string sCaption = "";
                    dvCaption.RowFilter = "FieldName='" + dc.ColumnName + "'";
                    if (dvCaption.Count > 0)
                    {
                        sCaption = dvCaption[0]["HeaderText"].ToString().TrimEnd() == ""
                            ? dvCaption[0]["FieldCaption"].ToString().TrimEnd()
                            : dvCaption[0]["HeaderText"].ToString().TrimEnd();
                    }
                    else if (dc.ColumnName == "SNName")
                    {
                        sCaption = "条码名称";
                    }
                    else if (dsRdls.DataSetsType[0].Fields.GetByName(dc.ColumnName) != null)
                    {
                        sCaption = dsRdls.DataSetsType[0].Fields.GetByName(dc.ColumnName).ChineseName;
                    }
                    // An existing field is recaptioned the same way, except there is no
                    // column-name fallback, so it can end up blank.
                    dst.Fields.GetByName(dc.ColumnName).ChineseName = sCaption;
                }
            }
            dsRdls.DataSetsType.Add(dst);
        }

        /// <summary>
        /// Takes the comma list built above. Rows flagged IsForbidLabel = 1 are dropped, and a null
        /// flag counts as 0.
        /// </summary>
        private static DataView GetBomDetails(string sBomHeaderIDs)
        {
            int iTotalRecords = 0;
            CYSAREX.Data.Contants.enDataProxyError eDPError = 0;
            string sReturnDesc = "";

            DataView dvResult = WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + sBomHeaderIDs + ") and isnull(IsForbidLabel,0) <> 1", ref iTotalRecords, ref eDPError, ref sReturnDesc);
            // The view is returned whatever ParseDBReturn reports about the call.
            WinFunction.ParseDBReturn(iTotalRecords, eDPError, sReturnDesc);
            return dvResult;
        }

        /// <summary>
        /// Returns the field definitions of one business object, which supply the captions of the
        /// detail columns.
        /// </summary>
        private static DataView LoadBizObjectView(string sBizObjID)
        {
            int iTotalRecords = 0;
            CYSAREX.Data.Contants.enDataProxyError eDPError = 0;
            string sReturnDesc = "";

            DataView dvResult = WSSynCaller.GetOnePage(false, 19600, "BizObjID =" + sBizObjID, ref iTotalRecords, ref eDPError, ref sReturnDesc);
            WinFunction.ParseDBReturn(iTotalRecords, eDPError, sReturnDesc);
            return dvResult;
        }
        #endregion
    }

}
