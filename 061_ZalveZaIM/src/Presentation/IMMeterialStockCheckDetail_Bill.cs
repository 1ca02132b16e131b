/*
 * Edit page for a stock-check bill that turns toolbar action strings into imports, views of linked
 * bills, bill generation on approval and a confirmed unapprove. CustomAction runs the base handler
 * first, then routes each known action to one private method. Two adapters are cached lazily: the
 * field adapter comes from AdapterField, and the result adapter comes from the first child query
 * page. Approval saves pending grid edits before it calls the server to generate the profit/loss
 * bill. OnChangeBillStatus maps the record's ApproveStatus to the page status that
 * ChangePageStatus applies.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using ZalveZa.IM.Adapter;
using ZalveZa.Data;
using ZalveZa.IM.ExcelImportStock;


namespace ZalveZa.IM.Presentation
{
    /// <summary>
    /// 表体盘点单生成后台统一生成盈亏登记单
    /// </summary>
    public class IMMeterialStockCheckDetail_Bill : PresentationEdit
    {
        /// <summary>
        /// Only passes the page parameters and host controls to the base edit page.
        /// </summary>
        public IMMeterialStockCheckDetail_Bill(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Result adapter of the first child query page. It is filled on the first approval and
        /// holds the pending edits that are tracked across three changed tables.
        /// </summary>
        private IMMeterialStockCheckDetail_Result detailResult;

        /// <summary>
        /// Field adapter cast from AdapterField. It is cached on the first action and read for
        /// editor values by the colour-config and unapprove handlers.
        /// </summary>
        private IMMeterialStockCheckDetail_Field detailField;

        /// <summary>
        /// Status derived from the record's ApproveStatus in OnChangeBillStatus and then applied to
        /// the page.
        /// </summary>
        public string ParentPageStatus { get; set; }

        protected override void CustomAction(string strAction)
        {
            // The base handler runs for every action, including the ones handled below, so base
            // behaviour always happens first.
            base.CustomAction(strAction);

            if (detailField == null)
            {
                detailField = this.AdapterField as IMMeterialStockCheckDetail_Field;
            }

            // Action strings not listed here get only the base handling.
            switch (strAction)
            {
                case "btnImport":
                    ImportExcel();
                    return;
                // These four actions share one handler, which branches on the same string again to
                // pick the bill column and target page.
                case "PlusStockBill":
                case "MinusStockBill":
                case "SndUOMAdjustStockBill":
                case "PlusMinusStockBill":
                    ShowRelatedBill(strAction);
                    return;
                case "btnStockColorSetting":
                    ShowColorConfig();
                    return;
                case "btnApprove":
                    ApproveAndGenerateBill();
                    return;
                case "btnConfigUnApprove":
                    ConfirmUnApprove();
                    return;
            }
        }

        /// <summary>
        /// 从Excel导入盘点数据
        /// </summary>
        private void ImportExcel()
        {
            // Fixed at 1, so only the profile sheet list below is built and the same value is
            // passed to the data-source dialog.
            int importType = 1;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Excel(*.xls,*.xlsx)|*.xls;*.xlsx";
            // Cancelling the file picker ends the import with nothing read.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string formatErrorMessage = "该库存盘点Excel表数据格式不正确！请重新生成新的模板格式，再执行数据导入！";
            List<string> sheetNames = new List<string>();
            if (importType == 1)
            {
                sheetNames.Add("型材");
            }

            DataSet importDataSet;
            // Reads the listed sheets of the chosen workbook into importDataSet, one table per
            // sheet.
            IMImportExcelBD.StartImportExcelDB(openFileDialog.FileName, out importDataSet, sheetNames);

            Dictionary<int, string> columnTitles = new Dictionary<int, string>();
            foreach (DataTable table in importDataSet.Tables)
            {
                if (table == null)
                {
                    continue;
                }

                DataColumnCollection columns = table.Columns;
                // Cleared per table so expected titles never carry over from an earlier sheet.
                columnTitles.Clear();
                if (table.TableName == "型材")
                {
                    // Titles are only registered when the sheet has at most 11 columns; with more,
                    // the dictionary stays empty and the check below passes that sheet.
                    if (columns.Count <= 11)
                    {
                        columnTitles.Add(0, "型材系列");
                        columnTitles.Add(1, "型材名称*");
                        columnTitles.Add(2, "型材编码*");
                        columnTitles.Add(3, "长度*");
                        columnTitles.Add(4, "颜色*");
                        columnTitles.Add(5, "盘点支数*");
                        columnTitles.Add(6, "盘点重量");
                        columnTitles.Add(7, "盘点单价");
                        columnTitles.Add(8, "盘点金额");
                        columnTitles.Add(9, "单位换算率");
                        columnTitles.Add(10, "备注");
                    }

                    foreach (KeyValuePair<int, string> columnTitle in columnTitles)
                    {
                        // A header must match by position and exact text, including the asterisk;
                        // for example, a 10-column sheet fails at key 10, and a header "长度"
                        // without "*" fails at key 3.
                        if (columnTitle.Key >= columns.Count || columns[columnTitle.Key].ColumnName != columnTitle.Value)
                        {
                            WinFunction.ShowErrorMessage(formatErrorMessage);
                            // One bad sheet aborts the whole import before the data-source dialog
                            // opens.
                            return;
                        }
                    }
                }
            }

            // The imported data and the current check number go to a modal dialog; the first child
            // query is rerun after it closes so that the grid shows the new rows.
            RequestPage.ShowDialogPage(new frmIMExcelDataSource(importDataSet, importType, Convert.ToInt32((string)this.PKeyValue)));
            ((PresentationQuery)this.PresentationChildren[0]).PerformQuery();
        }

        /// <summary>
        /// 查看盘点单关联的单据
        /// </summary>
        private void ShowRelatedBill(string strAction)
        {
            int recordCount = 0;
            enDataProxyError queryStatus = default(enDataProxyError);
            string queryMessage = "";
            // Reads the check record from business object 42400, filtered by the current key;
            // recordCount, status and message come back by reference.
            DataView billView = WSSynCaller.GetOnePage(false, 42400, "StockCheckNo=" + (string)this.PKeyValue, ref recordCount, ref queryStatus, ref queryMessage);
            WinFunction.ParseDBReturn(recordCount, queryStatus, queryMessage);
            // With no matching record the action ends without a message.
            if (billView.Count <= 0)
            {
                return;
            }

            // Only the first matching row is used for the linked bill numbers and the check type.
            DataRowView billRow = billView[0];
            if (strAction == "PlusStockBill")
            {
                string plusBillNo = billRow["ToPlusStockBillNo"].ToString();
                int pageID = 38002;
                string bizObjID = "10233";
                // Check types 2 and 3 choose other page and business-object IDs; any other value,
                // including 0 for a null type, keeps the defaults above.
                switch (GetStockCheckType(billRow))
                {
                    case 2:
                        pageID = 38003;
                        bizObjID = "10235";
                        break;
                    case 3:
                        pageID = 38005;
                        bizObjID = "10237";
                        break;
                }

                // A null column also gives an empty string through DBNull.ToString, so an unlinked
                // bill always shows the message instead of opening a page.
                if (plusBillNo != "")
                {
                    ShowApprovedBillPage(pageID, bizObjID, plusBillNo);
                }
                else
                {
                    WinFunction.ShowNormalMessage("该盘点单没有关联的盘盈入库单！");
                }
            }
            else if (strAction == "MinusStockBill")
            {
                string minusBillNo = billRow["ToMinusStockBillNo"].ToString();
                int pageID = 38002;
                string bizObjID = "10239";
                switch (GetStockCheckType(billRow))
                {
                    case 2:
                        pageID = 38003;
                        bizObjID = "10241";
                        break;
                    case 3:
                        pageID = 38005;
                        bizObjID = "10243";
                        break;
                }

                if (minusBillNo != "")
                {
                    ShowApprovedBillPage(pageID, bizObjID, minusBillNo);
                }
                else
                {
                    WinFunction.ShowNormalMessage("该盘点单没有关联的盘亏出库单！");
                }
            }
            else if (strAction == "SndUOMAdjustStockBill")
            {
                // The adjustment bill uses one fixed page whatever the check type is.
                string adjustBillNo = billRow["SndUOMAdjustStockBillNo"].ToString();
                if (adjustBillNo != "")
                {
                    ShowApprovedBillPage(4039, "489", adjustBillNo);
                }
                else
                {
                    WinFunction.ShowNormalMessage("该盘点单没有关联的辅助数量调整单！");
                }
            }
            else if (strAction == "PlusMinusStockBill")
            {
                string plusMinusBillNo = billRow["ToPlusMinusStockBillNo"].ToString();
                int pageID = 38002;
                string bizObjID = "11079";
                switch (GetStockCheckType(billRow))
                {
                    case 2:
                        pageID = 38003;
                        bizObjID = "11081";
                        break;
                    case 3:
                        pageID = 38005;
                        bizObjID = "11083";
                        break;
                }

                if (plusMinusBillNo != "")
                {
                    ShowApprovedBillPage(pageID, bizObjID, plusMinusBillNo);
                }
                else
                {
                    WinFunction.ShowNormalMessage("该盘点单没有关联的盈亏单！");
                }
            }
        }

        /// <summary>
        /// Returns 0 for a null column so the callers' switch falls to its defaults; a non-numeric
        /// value makes Convert.ToInt32 throw.
        /// </summary>
        private static int GetStockCheckType(DataRowView billRow)
        {
            if (billRow["StockCheckType"] == DBNull.Value)
            {
                return 0;
            }
            return Convert.ToInt32(billRow["StockCheckType"]);
        }

        /// <summary>
        /// Builds the URL parameters as the page ID followed by key/value pairs, and always opens
        /// the linked bill in approved status as a modal dialog.
        /// </summary>
        private static void ShowApprovedBillPage(int pageID, string bizObjID, string billNo)
        {
            RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { pageID.ToString(), "_BizObjID", bizObjID, "_PageStatus", "_Approved", "_PKeyValue", billNo }));
        }

        /// <summary>
        /// 颜色配置页面（编辑状态可修改，其他状态只读）
        /// </summary>
        private void ShowColorConfig()
        {
            // Reads the status from the page parameters; a missing "_PageStatus" key makes the
            // dictionary indexer throw.
            string parmPageStatus = ((Dictionary<string, string>)this.PageParms)["_PageStatus"];
            int isReadOnlyParam = 1;
            // Each filter value goes through ToString, so a null editor value would throw here
            // before the dialog opens.
            string endDateParam = detailField.GetEditorValue("EndDate").ToString();
            string warehouseNCodeIDParam = detailField.GetEditorValue("WarehouseNCodeID").ToString();
            string MeterialSeriesNCodeIDParam = detailField.GetEditorValue("MeterialSeriesNCodeID").ToString();
            // Only the edit status makes the colour settings editable; for example, "_Approved"
            // leaves IsReadOnly at "1".
            if (parmPageStatus == "_Edit")
            {
                isReadOnlyParam = 0;
            }

            StringDict paramDict = new StringDict();
            paramDict.Add("_BizObjID", "20002");
            paramDict.Add("StockCheckNo", (string)this.PKeyValue);
            paramDict.Add("IsMaterial", "1");
            paramDict.Add("EndDate", endDateParam);
            paramDict.Add("WarehouseNCodeID", warehouseNCodeIDParam);
            paramDict.Add("MeterialSeriesNCodeID", MeterialSeriesNCodeIDParam);
            paramDict.Add("IsReadOnly", isReadOnlyParam.ToString());
            // The config dialog is modal; the detail query reruns only after it closes, so it
            // picks up any changed colour settings.
            RequestPage.ShowDialogPage(new IMMeterialStockCheckColorConfig_q(paramDict));
            ((PresentationQuery)this.PresentationChildren[0]).PerformQuery();//重新加载查询条件
        }

        /// <summary>
        /// 审核：保存修改后的盘点数据，后台生成盈亏单
        /// </summary>
        private void ApproveAndGenerateBill()
        {
            // Cached from the first child page the first time approval runs.
            if (detailResult == null)
            {
                detailResult = ((PresentationQuery)this.PresentationChildren[0]).AdapterResult as IMMeterialStockCheckDetail_Result;
            }

            // A null changed set means there are no pending grid edits, so no save is offered.
            if (detailResult.ChangedDataSet != null)
            {
                DataSet changedDataSet = detailResult.ChangedDataSet;
                string changedTableName1 = detailResult.ChangedTableName1;
                string changedTableName2 = detailResult.ChangedTableName2;
                string changedTableName3 = detailResult.ChangedTableName3;
                // Rows in any one of the three tracked tables count as unsaved edits.
                if (HasRows(changedDataSet, changedTableName1)
                    || HasRows(changedDataSet, changedTableName2)
                    || HasRows(changedDataSet, changedTableName3))
                {
                    if (WinFunction.ShowConfirmMessage("库存盘点表已被修改，是否进行保存？") == DialogResult.Yes)
                    {
                        // The save runs before generation, and the tracked changes are cleared so
                        // a later approval does not ask again; if the user declines, generation
                        // still goes ahead and the changes stay tracked.
                        this.PerformAction("EditSubmit");
                        detailResult.ChangedDataSet = null;
                    }
                }
            }

            // Parameter table named "IN". Only LoginName, StockCheckNo and GenType are filled; the
            // other columns stay DBNull.
            DataTable paramTable = new DataTable("IN");
            paramTable.Columns.Add("SessionID", typeof(long));
            paramTable.Columns.Add("LoginName", typeof(string));
            paramTable.Columns.Add("LockerID", typeof(long));
            paramTable.Columns.Add("StockCheckNo", typeof(long));
            paramTable.Columns.Add("GenType", typeof(int));
            paramTable.Columns.Add("GenStockBillNo", typeof(long));
            paramTable.Columns.Add("GenStockBillName", typeof(string));
            paramTable.Columns.Add("IsCreateStockBill", typeof(bool));

            DataRow paramRow = paramTable.NewRow();
            paramRow["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
            // The check number comes from the "_PKeyValue" page parameter; a non-numeric value
            // makes Convert.ToInt64 throw before any server call.
            paramRow["StockCheckNo"] = Convert.ToInt64(((Dictionary<string, string>)this.PageParms)["_PKeyValue"]);
            paramRow["GenType"] = 4;
            paramTable.Rows.Add(paramRow);
            // Marks the single row Unchanged before the table is sent.
            paramTable.AcceptChanges();

            int returnValue = 0;
            enDataProxyError status = default(enDataProxyError);
            string message = "";
            int retCount = 0;
            DataView retDataView = null;
            DataSet retDataSet = null;
            int bizObjID = 42405;
            try
            {
                // Runs business object 42405 with the parameter table; results come back through
                // the reference arguments.
                WSSynCaller.Execute(bizObjID, paramTable, "", ref retDataView, ref retDataSet, ref returnValue, ref status, ref message, ref retCount);
                WinFunction.ParseDBReturn(returnValue, status, message);
                // A non-zero return value, a non-default status or a non-empty message each count
                // as failure, and the message is shown instead of a result.
                if (returnValue != 0 || status != default(enDataProxyError) || message != "")
                {
                    WinFunction.ShowConfirmMessage(message);
                }
                else if (retDataSet != null && retDataSet.Tables[0].Rows.Count > 0)
                {
                    // The output columns carry an "@" prefix; only the first row of the first
                    // table is read.
                    DataRow resultRow = retDataSet.Tables[0].Rows[0];
                    // The flag alone decides which message appears; the generated bill number is
                    // read, but only its name is displayed.
                    if (Convert.ToBoolean(resultRow["@IsCreateStockBill"]))
                    {
                        long genStockBillNo = Convert.ToInt64(resultRow["@GenStockBillNo"]);
                        string genStockBillName = resultRow["@GenStockBillName"].ToString();
                        WinFunction.ShowNormalMessage("成功生成盈亏单，编码：[" + genStockBillName + "]");
                    }
                    else
                    {
                        WinFunction.ShowNormalMessage("无盈亏单生成");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is reduced to its message in a dialog and is not rethrown.
                WinFunction.ShowNormalMessage(ex.Message);
            }
        }

        private static bool HasRows(DataSet dataSet, string tableName)
        {
            // Returns false when the table is absent, so a missing changed table never triggers
            // the save prompt.
            return dataSet.Tables.Contains(tableName) && dataSet.Tables[tableName].Rows.Count > 0;
        }

        /// <summary>
        /// 反审：提示将删除已生成的单据
        /// </summary>
        private void ConfirmUnApprove()
        {
            if (detailField == null)
            {
                detailField = this.AdapterField as IMMeterialStockCheckDetail_Field;
            }

            // Names of the three bills generated on approval, read from the field editors; an
            // empty name means that bill was not generated.
            string plusStockName = detailField.GetEditorValue("ToPlusStockName").ToString();
            string minusStockName = detailField.GetEditorValue("ToMinusStockName").ToString();
            string plusMinusStockName = detailField.GetEditorValue("ToPlusMinusStockName").ToString();
            string billNames = "";
            // Each non-empty name is appended with its bill label, in the fixed order: surplus,
            // loss, combined profit/loss.
            if (plusStockName != "")
            {
                billNames = billNames + "盘盈入库单[" + plusStockName + "]";
            }
            if (minusStockName != "")
            {
                if (billNames != "")
                {
                    billNames = billNames + "";
                }
                billNames = billNames + "盘亏出库单[" + minusStockName + "]";
            }
            if (plusMinusStockName != "")
            {
                if (billNames != "")
                {
                    billNames = billNames + "";
                }
                billNames = billNames + "盈亏单[" + plusMinusStockName + "]";
            }

            // The confirmation is asked only when at least one generated bill exists; declining
            // cancels, and with no bills the unapprove runs directly.
            if (billNames != "")
            {
                billNames = "反审将删除已生成的\n" + billNames + "\n\n是否继续？";
                if (WinFunction.ShowConfirmMessage(billNames) != DialogResult.Yes)
                {
                    return;
                }
                this.PerformAction("btnUnApprove");
            }
            else
            {
                this.PerformAction("btnUnApprove");
            }
        }

        /// <summary>
        /// Base handling runs first, then the page status is recomputed from the record that raised
        /// the event.
        /// </summary>
        protected override void OnChangeBillStatus(ChangeBillStatusEventArgs e)
        {
            base.OnChangeBillStatus(e);

            DataRow record1 = (DataRow)e.DataRecord;
            DataTable dataTable;
            dataTable = record1 == null ? null : record1.Table;
            // A missing record or a table without ApproveStatus falls back to the current edit
            // status.
            if (dataTable == null || !dataTable.Columns.Contains("ApproveStatus"))
            {
                ParentPageStatus = EditPageStatus;
            }
            else if (record1["ApproveStatus"] != DBNull.Value)
            {
                int approveState = Convert.ToInt32(record1["ApproveStatus"]);
                // Only status 2 gives the approved status; any other value, for example 0 or 1,
                // and a null value both give the edit status.
                if (approveState == 2)
                {
                    this.ParentPageStatus = "_Approved";
                }
                else
                {
                    this.ParentPageStatus = "_Edit";
                }
            }
            else
            {
                this.ParentPageStatus = "_Edit";
            }

            // Applies the chosen status to the page, so approved bills open in approved mode and
            // everything else in edit mode.
            this.ChangePageStatus(ParentPageStatus);
        }

    }
}
