/*
 * Drives a cutting bill page that acts on two custom buttons. The optimize button joins
 * BOMHeaderID values from the second child query into a filter, maps each returned BOM line onto
 * the table built by OptimizeInit and shows frmMTOptimize modally. The stock-in buttons require at
 * least one row of the first child query whose MeterialLeftLength exceeds EnterWarehouseQty, open
 * a new bill page, and use ImportMaterialMutilProductionTask with CalMeterialQty to copy and
 * convert qualifying rows into that page's grid. CheckProductionTaskData sorts production task
 * numbers using the '#'-separated four-part result of SearchSatisfy. OnChangeBillStatus switches
 * the page between edit and approved states from ApproveStatus.
 */
using System;
using System.Collections.Generic;
using ZalveZa.Presentation;
using ZalveZa.PT.Adapter;
using ZalveZa.Adapter;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.IAdapter;
using ZalveZa.BaseType;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.Data;
using ZalveZa.PageCommon.MTOptimize;
namespace ZalveZa.PT.Presentation
{
    public partial class PTPutMeterialOptimizeDetail_Bill : PresentationEdit
    {
        [
        System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)
        ]
        
        protected override void CustomAction(string strAction)
        {
            // Caches the first child's result only once; the `as` cast leaves it null for any
            // other result type, so the lookup is retried on the next action.
            if (_detailResult == null)
            {
                _detailResult = ((PresentationQuery)this.PresentationChildren[0]).AdapterResult as PTPutMeterialOptimizeDetail_Result;
            }

            // Base handling runs first, so actions it handles still pass through the checks below.
            base.CustomAction(strAction);

            if (strAction == "btnOptimization")
            {
                // Builds a comma-separated ID list and skips DBNull values; rows with IDs 5, null
                // and 9 give "5,9".
                String strBOMHeaderID = "";
                foreach (DataRowView drView in ((PTPutMeterialOptimizeInvoice_Result)((PresentationQuery)this.PresentationChildren[1]).AdapterResult).ReadDataSource())
                {
                    if (System.DBNull.Value != drView["BOMHeaderID"])
                    {
                        strBOMHeaderID += ("" != strBOMHeaderID ? "," : "") + drView["BOMHeaderID"];   
                    }
                }

                // With no header IDs there is nothing to query, so no dialog opens.
                if ("" == strBOMHeaderID)
                {
                    return;
                }

                // Combines the collected header IDs with BOMDoorFormulaType=0 to pick the BOM
                // lines to optimize.
                DataView _dvPutMeterial = ClientExcuteSQL.ExecuteViewQuery(1003900, "BOMHeaderID in (" + strBOMHeaderID + ") and BOMDoorFormulaType=0");
                DataTable _dtOptimizeItem = OptimizeInit.InitOptimizeSourceTable();

                foreach (DataRowView drView in _dvPutMeterial)
                {
                    DataRow dr;
                    dr = _dtOptimizeItem.NewRow();

                    dr["OptimizeID"] = drView["BOMCustomerAutoID"];
                    dr["ItemNCodeID"] = drView["ChildItemNCodeID"];
                    dr["ItemNCodeName"] = drView["ChildItemNCodeName"];
                    dr["ItemLength"] = drView["ItemAttrib1Value"];
                    dr["ItemColor"] = drView["ItemAttrib4Value"];
                    dr["ItemQty"] = drView["ChildItemQty"];
                    // Total length is length times quantity, with DBNull on either side counted as
                    // 0; length 6000 and qty 3 give 18000, while a missing qty gives 0.
                    dr["ItemTotalLength"] = (System.DBNull.Value == dr["ItemLength"] ? (Decimal)0 : Convert.ToDecimal(dr["ItemLength"])) * (System.DBNull.Value == dr["ItemQty"] ? (Decimal)0 : Convert.ToDecimal(dr["ItemQty"]));
                    dr["DetailCoding"] = drView["CustomBrand"];
                    _dtOptimizeItem.Rows.Add(dr);
                }
                // Marks the added rows unchanged before the dialog receives the table.
                _dtOptimizeItem.AcceptChanges();

                ZalveZa.PageCommon.MTOptimize.frmMTOptimize objfrmOptimization = new ZalveZa.PageCommon.MTOptimize.frmMTOptimize(_dtOptimizeItem);
                // Shows the dialog modally, and the return after it closes keeps the stock-in
                // branch from running.
                objfrmOptimization.ShowDialog();
                return;
            }

            // Both actions follow the same import path.
            if ((strAction == "btnRefProductionTask") || (strAction == "btnInStock"))
            {
                // ToTable copies the current view into a new table, so the checks and import below
                // read a snapshot rather than the grid's own source.
                DataTable _dtAdd = ((PresentationQuery)this.PresentationChildren[0]).AdapterResult.ReadDataSource().ToTable();
                bool result = false;

                foreach (DataRow dr in _dtAdd.Rows)
                {
                    // A row qualifies only when EnterWarehouseQty is set and MeterialLeftLength is
                    // larger; 1200 against 800 qualifies, 800 against 800 does not.
                    // ImportMaterialMutilProductionTask applies the same test again per row.
                    if ((dr["EnterWarehouseQty"] != System.DBNull.Value) && (Convert.ToDecimal(dr["MeterialLeftLength"]) > Convert.ToDecimal(dr["EnterWarehouseQty"])))
                    {
                        result = true;
                    }
                }

                // When no row qualifies, a message is shown and no page is opened.
                if (!result)
                {
                    WinFunction.ShowNormalMessage("没有符合可入库长度标准的型材！");
                    return;
                }

                // Opens the target page in "_Add" status; the casts below use the same object both
                // as IPageApp and as UIBill.
                object objOpenFrom = RequestPage.GetPageByURLParams(new string[] { 4039.ToString(), "_BizObjID", Convert.ToString(2123), "_PageStatus", "_Add" });
                RequestPage.ShowMainPage((IPageApp)objOpenFrom);
                ZalveZa.UIBase.UIBill objBill = (ZalveZa.UIBase.UIBill)objOpenFrom;
                DataTable _dtAdd2;
                // Takes a copy of the new bill's first child grid, which receives the imported
                // rows and is then passed back through ImportMultiInputData.
                _dtAdd2 = ((PresentationQuery)((PresentationEdit)objBill.EditPresentation).PresentationChildren[0]).AdapterResult.ReadDataSource().ToTable();

                this.GetOnePage_PutMeterialOptimize();
                // The target table is passed by ref and rows are appended to it in place.
                ImportMaterialMutilProductionTask(_dtAdd, ref _dtAdd2);

                _dtAdd2.AcceptChanges();
                ((IAdapterResult)((PresentationQuery)((PresentationEdit)objBill.EditPresentation).PresentationChildren[0]).AdapterResult).ImportMultiInputData(_dtAdd2);
            }
        }

        /// <summary>
        /// 检查生产任务单是否可生成开料单
        /// </summary>
        private List<DataRow> CheckProductionTaskData(List<DataRow> _dtBarMerkmalAll)
        {
            string strSourceHeaders = "";
            string strNullSourceHeaders = "";
            string strException = "";
            string strHaveMaterialHeaders = "";
            string strHaveOptDataHeaders = "";
            string strMsg = "";
            
            // A null list skips every check and is returned unchanged as null.
            if (_dtBarMerkmalAll != null)
            {
                foreach (DataRow dataRow in _dtBarMerkmalAll)
                {
                    // Joins the task numbers with commas, the format SearchSatisfy splits on.
                    if (strSourceHeaders != "")
                    {
                        strSourceHeaders += ",";
                    }
                    strSourceHeaders += dataRow["ProductionTaskNo"].ToString();
                }

                SearchSatisfy(strSourceHeaders, out strMsg);

                // Reads SearchSatisfy's four '#' parts by position: part 0 holds the tasks that
                // can proceed, part 1 goes to strSourceHeaders, part 2 holds tasks found in the
                // existing data view, and part 3 holds tasks with no configured profile item.
                string[] strValues = strMsg.Split(new Char[] { '#' });
                strSourceHeaders = strValues[1];
                strHaveOptDataHeaders = strValues[2];
                strNullSourceHeaders = strValues[0];
                strHaveMaterialHeaders = strValues[3];

                if (strSourceHeaders != "")
                {
                    strException += "生产任务单[ " + strSourceHeaders + " ]未生成投料单！\n";
                }
                if (strHaveOptDataHeaders != "")
                {
                    strException += "生产任务单[ " + strHaveOptDataHeaders + " ]已生成开料单！\n";
                }
                if (strHaveMaterialHeaders != "")
                {
                    strException += "生产任务单[ " + strHaveMaterialHeaders + " ]对应的投料单明细没有型材物料！\n";
                }

                // The user is asked to confirm only when some tasks are blocked and others can
                // proceed; answering No returns null.
                if((strSourceHeaders != "") || (strHaveOptDataHeaders != ""))
                {
                    if (strNullSourceHeaders != "")
                    {
                        strException += "生产任务单[ " + strNullSourceHeaders + " ]可生成开料单！\n是否继续？";
                        if (WinFunction.ShowConfirmMessage(strException) == DialogResult.No)
                        {
                            return null;
                        }
                    }
                }

                // If no task can proceed, the collected messages are shown and null is returned.
                if (strNullSourceHeaders == "")
                {
                    WinFunction.ShowNormalMessage(strException);
                    return null;
                }

                List<DataRow> _nListMaterial = new List<DataRow>();

                // Filters through the DefaultView of the first row's table, so the caller's table
                // keeps this RowFilter after return and only the rows it matches are collected.
                _dtBarMerkmalAll[0].Table.DefaultView.RowFilter = "ProductionTaskNo in (" + strNullSourceHeaders + ")";
                foreach (DataRowView dataRowView in _dtBarMerkmalAll[0].Table.DefaultView)
                {
                    _nListMaterial.Add(dataRowView.Row);
                }

                return _nListMaterial;
            }
            return _dtBarMerkmalAll;
        }

        /// <summary>
        /// 按投料单情况对生产任务单分类
        /// </summary>
        /// <param name="strSourceHeaders"></param>
        /// <param name="strMkmsg">可生成#空#已有投料单#无型材物料</param>
        private void SearchSatisfy(String strSourceHeaders, out string strMkmsg)
        {
            string strException = "";
            string strHaveOptHeaders = "";
            string strhaveMaterialHeaders = "";
            string strNullSourceHeaders = "";
            List<String> CreatelistBOM = new List<string>();

            // Splitting an empty string yields one empty element, so the list is never empty.
            foreach (string strHeader in strSourceHeaders.Split(new Char[] { ',' }))
            {
                CreatelistBOM.Add(strHeader);
            }

            // Quoted form of the task numbers, reused by both task queries below.
            string strSqlHeaders = BuildSqlInList(CreatelistBOM);

            DataView dataView;
            int lngAffectCount = 0;
            CYSAREX.Data.Contants.enDataProxyError enError = default(CYSAREX.Data.Contants.enDataProxyError);
            string objErrMsgOut = "";
            int lngAffectCountItem = 0;

            // Any task already present in PT_v_ProductionTaskPutMeterial is moved from the working
            // list into strHaveOptHeaders, so the later checks skip it.
            dataView = ZalveZa.Data.WSSynCaller.DirectQuery("select distinct ProductionTaskNo from PT_v_ProductionTaskPutMeterial where ProductionTaskNo in (" +
                                                            strSqlHeaders +
                                                            ")", null, ref lngAffectCount, ref enError, ref objErrMsgOut, ref lngAffectCountItem);

            // Each query's return is passed to ParseDBReturn before its view is read.
            WinFunction.ParseDBReturn(lngAffectCount, enError, objErrMsgOut, lngAffectCountItem);
            foreach (DataRowView drView in dataView)
            {
                string strHeader = drView.Row["ProductionTaskNo"].ToString();
                if (CreatelistBOM.Contains(strHeader))
                {
                    if (strHaveOptHeaders != "")
                    {
                        strHaveOptHeaders += ",";
                    }
                    strHaveOptHeaders += strHeader;
                    CreatelistBOM.Remove(strHeader);
                }
            }

            // Collects the item codes listed in PTPutMeterialItemLevelConfig as a comma-separated
            // filter.
            dataView = ZalveZa.Data.WSSynCaller.DirectQuery("select distinct ItemNCodeID from PTPutMeterialItemLevelConfig", null, ref lngAffectCount, ref enError, ref objErrMsgOut, ref lngAffectCountItem);
            WinFunction.ParseDBReturn(lngAffectCount, enError, objErrMsgOut, lngAffectCountItem);

            string strItemNCodeIDFilter = "";
            foreach (DataRowView dataRowView in dataView)
            {
                strItemNCodeIDFilter += ("" != strItemNCodeIDFilter ? "," : "") + dataRowView.Row["ItemNCodeID"].ToString();
            }

            // Only detail rows with ApproveStatus = 2 are read.
            dataView = WSSynCaller.DirectQuery("select ProductionTaskNo,DetailItemNCodeID from PT_v_ProductionPutItemHeaderDetail where ProductionTaskNo in (" +
                                                strSqlHeaders +
                                                ") and ApproveStatus = 2"
                                                , null, ref lngAffectCount, ref enError, ref objErrMsgOut, ref lngAffectCountItem);
            WinFunction.ParseDBReturn(lngAffectCount, enError, objErrMsgOut, lngAffectCountItem);
            // Keeps detail rows whose item code is configured; with no configured codes "1=0"
            // matches nothing, so every remaining task ends in the last group.
            dataView.RowFilter = "" != strItemNCodeIDFilter ? "DetailItemNCodeID in (" + strItemNCodeIDFilter + ")" : "1=0";

            // The first matching detail row moves its task into strNullSourceHeaders, and Remove
            // keeps each task from being listed twice.
            foreach (DataRowView drView in dataView)
            {
                string strHeader = drView.Row["ProductionTaskNo"].ToString();
                if (CreatelistBOM.Contains(strHeader))
                {
                    if (strNullSourceHeaders != "")
                    {
                        strNullSourceHeaders += ",";
                    }
                    strNullSourceHeaders += strHeader;
                    CreatelistBOM.Remove(strHeader);
                }
            }

            // Whatever is still in the list had no configured item in its detail rows.
            foreach (string strValue in CreatelistBOM)
            {
                if (strhaveMaterialHeaders != "")
                {
                    strhaveMaterialHeaders += ",";
                }
                strhaveMaterialHeaders += strValue;
            }

            // The second part is strException, which this method never fills. For input "A,B,C",
            // with A found by the first query and B having a configured item, the result is
            // "B##A#C".
            strMkmsg = strNullSourceHeaders + "#" + strException + "#" + strHaveOptHeaders + "#" + strhaveMaterialHeaders;
        }

        /// <summary>
        /// Wraps each value in single quotes and doubles any embedded quote, so O'Neil becomes
        /// 'O''Neil' and ["A","B"] gives 'A','B'.
        /// </summary>
        private static string BuildSqlInList(IEnumerable<string> values)
        {
            List<string> quoted = new List<string>();
            foreach (string value in values)
            {
                quoted.Add("'" + value.Replace("'", "''") + "'");
            }
            return String.Join(",", quoted.ToArray());
        }
        
        /// <summary>
        /// Fetches one page filtered by the PutMeterialHeaderNo currently in the editor, checks the
        /// return with ParseDBReturn, and hands back the view as a new DataTable.
        /// </summary>
        private DataTable GetOnePage_PutMeterialOptimize()
        {
            int lngAffectCount = 0;
            DataView _dataItemView;
            DataTable _dataItem;
            CYSAREX.Data.Contants.enDataProxyError enError = default(CYSAREX.Data.Contants.enDataProxyError);
            string objErrMsgOut = "";

            _dataItemView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 40200, "PutMeterialHeaderNo=" +
                ((ZalveZa.IAdapter.IAdapterField)this.AdapterField).GetEditorValue("PutMeterialHeaderNo"), ref lngAffectCount, ref enError,
                ref objErrMsgOut);


            ZalveZa.Helper.WinFunction.ParseDBReturn(lngAffectCount, enError, objErrMsgOut);
            
            _dataItem = _dataItemView.ToTable();
            return _dataItem;
        }

        //解析列表单物料信息到型材开料单
        private void ImportMaterialMutilProductionTask(DataTable dtSource, ref DataTable dtTarge)
        {
            // Only columns present in both tables are copied, so columns found in just one table
            // are ignored.
            List<string> columnNames = new List<string>();
            foreach (DataColumn column in dtSource.Columns)
            {
                if (dtTarge.Columns.Contains(column.ColumnName))
                {
                    columnNames.Add(column.ColumnName);
                }
            }

            foreach (DataRow dataRow in dtSource.Rows)
            {
                // Source rows without ItemNCodeID are skipped.
                if (dataRow["ItemNCodeID"] != DBNull.Value)
                {                    
                    DataRow row = dtTarge.NewRow();
                    foreach (string strColumnName in columnNames)
                    {
                        row[strColumnName] = dataRow[strColumnName];
                    }

                    // Rows failing the length threshold are dropped after being created; the new
                    // row is never added to the target.
                    if (dataRow["EnterWarehouseQty"] == System.DBNull.Value ||
                        Convert.ToDecimal(dataRow["MeterialLeftLength"]) <= Convert.ToDecimal(dataRow["EnterWarehouseQty"]))
                    {
                        continue;
                    }

                    // When _bSndQty is "1", the secondary quantity is taken as given and the base
                    // quantity is derived from it; otherwise the base quantity is given and the
                    // secondary one derived.
                    if (_bSndQty == "1")
                    {
                        // Both branches set the length column named by _itemLengthColumnName to
                        // the left-over length.
                        row[_itemLengthColumnName] = dataRow["MeterialLeftLength"];

                        row["SndPureQty"] = dataRow["SndPutMeterialQty"];

                        row["PureQty"] = row["CommonQty"] = this.CalMeterialQty(dataRow["SndUOMRate"], dataRow["SndPutMeterialQty"],
                           dataRow["ConvertRateDirect"], true);
                    }
                    else
                    {
                        row[_itemLengthColumnName] = dataRow["MeterialLeftLength"];

                        row["PureQty"] = row["CommonQty"] = dataRow["PutMeterialQty"];

                        row["SndPureQty"] = this.CalMeterialQty(dataRow["SndUOMRate"], dataRow["PutMeterialQty"],
                           dataRow["ConvertRateDirect"], false);
                    }
                    // Every imported row is stamped with the current bill's PutMeterialHeaderNo.
                    row["PutMeterialHeaderNo"] = ((PresentationEdit)this).AdapterField.GetEditorValue("PutMeterialHeaderNo");
                    dtTarge.Rows.Add(row);
                }
            }

            // Accepts the appended rows so the table reaches ImportMultiInputData with no pending
            // changes.
            dtTarge.AcceptChanges();
        }

        /// <summary>
        /// 计算数量
        /// </summary>
        /// <param name="srcValue">换算率</param>
        /// <param name="rateValue">数量</param>
        /// <param name="decimalBit">换算方向</param>
        /// <param name="isBase">是否基本数量</param>
        /// <returns></returns>
        private Decimal CalMeterialQty(Object srcValue, Object rateValue, Object decimalBit, bool isBase)
        {
            // Goes by the code, not the doc tags: srcValue is the rate, rateValue the quantity,
            // decimalBit the direction flag. Null or DBNull rate and quantity count as 0.
            decimal _temp = 0;
            decimal _src = 0;
            if (null != rateValue && DBNull.Value != rateValue)
            {
                _temp = Convert.ToDecimal(rateValue);
            }
            string strSrc = decimalBit.ToString();
            if (null != srcValue && DBNull.Value != srcValue)
            {
                _src = Convert.ToDecimal(srcValue);
            }
            // An empty direction string is treated as "0".
            if (strSrc == "")
            {
                strSrc = "0";
            }

            // For base results a nonzero direction multiplies and "0" divides; for secondary
            // results the roles swap. Quantity 10, rate 2 and direction "1" give 20 when isBase is
            // true and 5 when it is false.
            if (isBase)
            {
                if (strSrc != "0")
                {
                    return _temp * _src;
                }
                // Division by a zero rate returns 0 instead of throwing.
                if (_src != 0)
                {
                    return _temp / _src;
                }
                return 0;
            }
            else
            {
                if (strSrc == "0")
                {
                    return _temp * _src;
                }
                if (_src != 0)
                {
                    return _temp / _src;
                }
                return 0;
            }
        }

        /// <summary>
        /// Status 2 sets "_Approved"; any other value, including DBNull read as 0, sets "_Edit". A
        /// null row or a table without ApproveStatus leaves the status unchanged.
        /// </summary>
        protected override void OnChangeBillStatus(ZalveZa.Presentation.ChangeBillStatusEventArgs e)
        {
            int iStatus = 0;

            DataRow displayRow = e.DataRecord;
            if (displayRow != null && displayRow.Table.Columns.Contains("ApproveStatus"))
            {
                if ((displayRow["ApproveStatus"] != DBNull.Value))
                {
                    iStatus = Convert.ToInt32(displayRow["ApproveStatus"]);
                }

                if (iStatus != 2)
                {
                    base.EditPageStatus = "_Edit";
                }
                else
                {
                    base.EditPageStatus = "_Approved";
                }
            }
        }
    }
}
