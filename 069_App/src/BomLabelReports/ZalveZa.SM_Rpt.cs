/*
 * Builds the data for a barcode label report of sales-order child materials. BuildReportData takes
 * the report request, keeps the rows that carry an order detail, collects their distinct BOM
 * header IDs and fetches the matching child-material rows through QueryBOMDetail. It then copies
 * each child row once per label and numbers the labels in SNName. Both tables are registered as
 * report data sources. A second dataset definition is added whose field captions come from
 * QueryBOMBase's caption lookup for business object 10027.
 */
using System;
using System.Windows.Forms;

namespace BomLabelReports {
    
    using System.Data;
    using ZalveZa.BaseType;
    using ZalveZa.Report;
    
    
    /// <summary>
    ///销售订单子物料条码标签的报表数据
    ///</summary>
    internal class BomLabelReportBuilder {
        
        #region 获取数据的方法,按需求变
        /// <summary>
        ///生成报表的数据源及字段标题
        ///</summary>
        public static void BuildReportData(object e) {
            // The cast throws if the caller passes anything other than RequestReportArgs.
            RequestReportArgs args = (RequestReportArgs)e;
            args.Handled = true;
            object pageTitle = args.PageTitle;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);
            
            DataSet dsMain = (DataSet)args.DataSource;
            DataTable dtMain = dsMain.Tables[0];
            
            // 1. 只保留有订单明细的数据行
            DataView blankView = new DataView(dtMain);
            // Only rows that carry an order detail are kept for labelling.
            blankView.RowFilter = "InvoiceDetailID is not null";
            DataTable BOMBaseTable = blankView.ToTable();
            // When nothing is left, the user is asked whether to continue with the whole table;
            // answering No aborts the request by throwing.
            if ((BOMBaseTable.Rows.Count == 0)) { 
                if ((DialogResult.No ==
                            ZalveZa.Helper.WinFunction.ShowConfirmMessage(
                                "没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2))) {
                    throw new Exception("");
                }
                BOMBaseTable = dtMain;
            } 
            
            // 收集不重复的BOMHeaderID
            string BOMID = "";
            // Only values that parse as a long enter the comma list, which later goes unquoted
            // into a query and a RowFilter.
            long parsedBOMID;
            foreach (DataRow row in BOMBaseTable.Rows) {
                string curBOMID = row["BOMHeaderID"].ToString().TrimEnd(); 
                if (curBOMID == "" || !long.TryParse(curBOMID, out parsedBOMID)) {
                    continue;
                }
                // Wrapping both sides in commas matches whole IDs only: with BOMID "112" and
                // curBOMID "12", ",112," does not contain ",12,", so the list becomes "112,12".
                if ((("," + BOMID + ",").Contains("," + curBOMID + ",") == false)) {
                    if (BOMID != "") {
                        BOMID = BOMID + ",";
                    }
                    BOMID = BOMID + curBOMID;
                } 
            }
            
            // 2. 查询子物料明细
            DataView blankBOMDetailView = null;
            DataTable BOMDetailTable = null;
            if (BOMID != "") {
                blankBOMDetailView = QueryBOMDetail(BOMID);
                if (blankBOMDetailView != null) {
                    BOMDetailTable = blankBOMDetailView.Table;
                    // SNName and ChildItemDescription are added if absent, so the assignments
                    // below do not fail on a missing column.
                    if (BOMDetailTable.Columns.Contains("SNName") == false) {
                        BOMDetailTable.Columns.Add("SNName", typeof(string));
                    } 
                    if (BOMDetailTable.Columns.Contains("ChildItemDescription") == false) {
                        BOMDetailTable.Columns.Add("ChildItemDescription", typeof(string));
                    }
                    // 按数量拆分，每个标签一行
                    using (DataTable NewBOMDetail = BOMDetailTable.Clone()) {
                        foreach (DataRow bomdetailrow in BOMDetailTable.Rows) {
                            // An empty child quantity counts as zero.
                            decimal qty = Convert.ToDecimal((bomdetailrow["ChildItemQty"].ToString().TrimEnd() == "") ? "0" : bomdetailrow["ChildItemQty"]);
                            string BOMHeadID = bomdetailrow["BOMHeaderID"].ToString().TrimEnd();
                            decimal QtyFromWarehourse = 0;
                            if (BOMHeadID != "") {
                                using (DataView dv = new DataView(BOMBaseTable)) {
                                    // The first base row with the same BOMHeaderID supplies the
                                    // order quantity.
                                    dv.RowFilter = ("BOMHeaderID = " + BOMHeadID);
                                    if ((dv.Count > 0)) {
                                        QtyFromWarehourse = Convert.ToDecimal((dv[0]["InvoiceQty"].ToString().TrimEnd() == "") ? "0" : dv[0]["InvoiceQty"]); // 订单数量
                                    } 
                                }
                            } 
                            // Total labels equal order quantity times child quantity;
                            // Convert.ToInt32 rounds a fractional product to the nearest integer.
                            int m = Convert.ToInt32((QtyFromWarehourse * qty));  // 需要打印的标签总数
                            
                            int nmy = 1;
                            int num = 1;
                            // 原数据行作为第一个标签
                            bomdetailrow["SNName"] = (num++ + ("-" + (nmy + "")));
                            
                            // Labels are named "num-nmy": num runs up to the order quantity, then
                            // resets while nmy advances. With order qty 2 and child qty 3, six
                            // labels follow: 1-1, 2-1, 1-2, 2-2, 1-3, 2-3.
                            for (int n = m; (n > 1); n--) {
                                if ((num > QtyFromWarehourse)) {
                                    num = 1;
                                    ++nmy;
                                } 
                                if ((nmy > qty)) {
                                    nmy = 1;
                                } 
                                DataRow row = NewBOMDetail.NewRow();
                                row.ItemArray = bomdetailrow.ItemArray;
                                row["SNName"] = (num++ + ("-" + (nmy + "")));
                                NewBOMDetail.Rows.Add(row);
                            }
                        }
                        foreach (DataRow row in NewBOMDetail.Rows) {
                            BOMDetailTable.ImportRow(row);
                        } 
                    }
                    
                    // 补上主表中有而明细中没有的列
                    foreach (DataColumn col in BOMBaseTable.Columns) {
                        if ((BOMDetailTable.Columns.Contains(col.ColumnName) == false)) {
                            BOMDetailTable.Columns.Add(col.ColumnName, col.DataType);
                        } 
                    } 
                }
            }
            
            if (blankBOMDetailView != null) {
                // The filter is cleared and the rows sorted so that copies of the same detail row
                // sit together. ToTable then builds a new table, and that sorted copy is what gets
                // registered below.
                blankBOMDetailView.RowFilter = "";  
                blankBOMDetailView.Sort = "BOMHeaderID,BomDetailID";
                BOMDetailTable = blankBOMDetailView.ToTable();
            }
            
            ReportRdlParms rdlParms = ((ReportRdlParms)(args.ReportParms));
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            
            // 保存数据名和数据值
            ((IReportParms)(args.ReportParms)).AddDataSource(((string)(((IReportParms)(args.ReportParms)).GetDataName(0))), null, BOMBaseTable, null);
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(args, BOMBaseTable);
            if (blankBOMDetailView != null) {
                ((IReportParms)(args.ReportParms)).AddDataSource("DataSet_10027_销售订单子物料明细", null, BOMDetailTable, null);
            }
            // The extra dataset definition is built only when more than one data source exists and
            // detail rows were fetched.
            if (rdlParms.ReportDataSources.Count <= 1 || BOMDetailTable == null) {
                return;
            }
            
            DataSetType dsReportTemp = new DataSetType();
            dsReportTemp.Name = "DataSet_10027_销售订单子物料明细";
            dsReportTemp.ChineseName = "";
            // The new dataset reuses the query text of the first dataset definition.
            dsReportTemp.Query = rdlParms.DataSetsType[0].Query;
            DataView dvColInfo = QueryBOMBase("10027");
            FieldType fldReportTemp;
            string colHeadTxt;
            string existColHeadTxt;
            foreach (DataColumn colDefault in BOMDetailTable.Columns) {
                string colName = colDefault.ColumnName;
                // For a column already in the field list, only its caption is replaced; nothing
                // new is added.
                if (dsReportTemp.Fields.GetByName(colName) != null) {
                    // 已有的字段只修改ChineseName
                    existColHeadTxt = "";
                    // The column name is placed inside the quoted filter as it stands.
                    dvColInfo.RowFilter = "FieldName='" + colName + "'";
                    if ((dvColInfo.Count > 0)) {
                        existColHeadTxt = dvColInfo[0]["HeaderText"].ToString().TrimEnd();
                        if (existColHeadTxt == "") {
                            existColHeadTxt = dvColInfo[0]["FieldCaption"].ToString().TrimEnd();
                        } 
                    } else if (colName == "SNName") {
                        existColHeadTxt = "条码名称";
                    } else if (rdlParms.DataSetsType[0].Fields.GetByName(colName) != null) {
                        existColHeadTxt = rdlParms.DataSetsType[0].Fields.GetByName(colName).ChineseName;
                    }
                    dsReportTemp.Fields.GetByName(colName).ChineseName = existColHeadTxt;
                    continue;
                }
                
                // Caption order for a new field is HeaderText, then FieldCaption, then the column
                // name itself. SNName gets a fixed label, and columns known to the first dataset
                // take its caption.
                colHeadTxt = "";
                dvColInfo.RowFilter = "FieldName='" + colName + "'";
                if ((dvColInfo.Count > 0)) {
                    colHeadTxt = dvColInfo[0]["HeaderText"].ToString().TrimEnd();
                    if (colHeadTxt == "") {
                        colHeadTxt = dvColInfo[0]["FieldCaption"].ToString().TrimEnd();
                    } 
                    if (colHeadTxt == "") {
                        colHeadTxt = colName;
                    }
                } else if (colName == "SNName") {
                    // SNName列：为平台添加的列
                    colHeadTxt = "条码名称";
                } else if (rdlParms.DataSetsType[0].Fields.GetByName(colName) != null) {
                    colHeadTxt = rdlParms.DataSetsType[0].Fields.GetByName(colName).ChineseName;
                } else {
                    colHeadTxt = colName;
                }
                
                // A field whose chosen caption is empty, which can come from an empty caption in
                // the first dataset, is left out of the definition.
                if (colHeadTxt != "") {
                    fldReportTemp = new FieldType(colDefault, colHeadTxt);
                    dsReportTemp.Fields.Add(fldReportTemp);
                }
            }
            // Registering the definition lets the report bind the child-material table by its
            // dataset name.
            rdlParms.DataSetsType.Add(dsReportTemp);
        }
        #endregion 
        
        #region 是为了数据服务的方法,可根据应用的不同做相应的变动
        /// <summary>
        ///查询业务对象的字段标题
        ///</summary>
        private static DataView QueryBOMBase(object BOMID) {
            int iTotalRecords;
            CYSAREX.Data.Contants.enDataProxyError enError;
            string sMessage;
            iTotalRecords = 0;
            enError = default(CYSAREX.Data.Contants.enDataProxyError);
            sMessage = "";
            // Fetches one page of the caption rows of the given business object; ParseDBReturn
            // then handles the returned count, error code and message.
            DataView dva = ZalveZa.Data.WSSynCaller.GetOnePage(false, 19600, ("BizObjID =" + BOMID), ref iTotalRecords, ref enError, ref sMessage);
            ZalveZa.Helper.WinFunction.ParseDBReturn(iTotalRecords, enError, sMessage);
            return dva;
        }
        
        /// <summary>
        ///BOMDetail：查询BOM明细
        ///</summary>
        private static DataView QueryBOMDetail(object BOMID) {
            int iTotalRecords;
            CYSAREX.Data.Contants.enDataProxyError enError;
            string sMessage;
            iTotalRecords = 0;
            enError = default(CYSAREX.Data.Contants.enDataProxyError);
            sMessage = "";
            // BOMID is the comma list built by the caller, placed straight into the IN clause;
            // only rows with BOMDoorFormulaType=1 are returned.
            DataView dvDetail = ZalveZa.Data.WSSynCaller.GetOnePage(false, 55300, ("BOMHeaderID in( " 
                            + (BOMID + ") and BOMDoorFormulaType=1")), ref iTotalRecords, ref enError, ref sMessage);
            ZalveZa.Helper.WinFunction.ParseDBReturn(iTotalRecords, enError, sMessage);
            return dvDetail;
        }
        #endregion
    }
}
