/*
 * Drives the stock-check bill page, one action at a time: CustomAction first lets the base class
 * handle an action, then adds this page's work for known action names. Plain actions (delete,
 * save, reset, unapprove) only write a system log entry. Other actions call server procedures to
 * approve and create stock bills or to set prices. Further actions validate and import Excel
 * sheets, open dialogs for colour settings and linked bills, and re-query the first child
 * presentation afterwards. The header field and the detail result are cached in fields on first
 * use, and OnChangeBillStatus maps the record's approve status to the page status.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.Adapter;
using ZalveZa.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.AppConfig;
using System.Windows.Forms;
using ZalveZa.IM.Adapter;
using ZalveZa.IM.ExcelImportStock;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.IM.Presentation
{
    public class StockCheckDetail_Bill : PresentationEdit
    {
        /// <summary>
        /// Passes the page parameters and host controls unchanged to PresentationEdit; all state
        /// below starts unset and is filled on demand.
        /// </summary>
        public StockCheckDetail_Bill(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Detail result of the first child presentation, fetched lazily by the approve and
        /// recalculation actions and reused afterwards.
        /// </summary>
        private StockCheckDetail_Result m_Result;
        /// <summary>
        /// Header editor fields, taken from AdapterField the first time CustomAction runs; the
        /// header values read below, such as StockCheckNo, EndDate and the linked bill names, come
        /// from here.
        /// </summary>
        private StockCheckDetail_Field m_Field;
        /// <summary>
        /// The four log fields and the bill number below only carry values from an action's setup
        /// to its CommonHelper.SysLog call; each logging action overwrites all of them before use.
        /// </summary>
        private string m_LogModule;
        private string m_LogType;
        private string m_LogOperation;
        private string m_LogContent;
        private string m_StockCheckNo;
        /// <summary>
        /// Selects which sheet name is passed to the Excel importer: 1, 2 and 3 each add one sheet
        /// name, and any other value, including the default 0, adds none.
        /// </summary>
        private int ExcelImportType;

        /// <summary>
        /// Page status derived from the bill's approve status, set by OnChangeBillStatus and then
        /// applied with ChangePageStatus.
        /// </summary>
        public string ParentPageStatus { get; set; }

        /// <summary>
        /// Runs the base handling first, so every case below runs after base.CustomAction has
        /// returned for the same action name; unknown names fall through to default and do nothing
        /// more.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
            if (m_Field == null)
            {
                // The cast yields null if AdapterField is not a StockCheckDetail_Field, and later
                // cases dereference m_Field without checking.
                m_Field = AdapterField as StockCheckDetail_Field;
            }

            switch (strAction)
            {
                case "Delete":
                    {
                        // GetEditorValue is converted with ToString, so a null value here would
                        // throw before the log entry is written.
                        m_StockCheckNo = m_Field.GetEditorValue("StockCheckNo").ToString();
                        m_LogModule = "仓库管理";
                        m_LogType = "操作";
                        m_LogOperation = "供应链_仓库管理_库存盘点_保存_删除";
                        m_LogContent = string.Format("", m_StockCheckNo);
                        // Records the operation under the warehouse module; the Delete, unapprove,
                        // save, reset and recalculation cases differ only in their operation text.
                        CommonHelper.SysLog(m_LogModule, m_LogType, m_LogOperation, m_LogContent);
                        return;
                    }
                case "btnUnApprove":
                    {
                        m_StockCheckNo = m_Field.GetEditorValue("StockCheckNo").ToString();
                        m_LogModule = "仓库管理";
                        m_LogType = "操作";
                        m_LogOperation = "供应链_仓库管理_库存盘点_保存_反审核";
                        m_LogContent = string.Format("", m_StockCheckNo);
                        CommonHelper.SysLog(m_LogModule, m_LogType, m_LogOperation, m_LogContent);
                        return;
                    }
                case "btnApprove":
                    {
                        // The first child presentation's result holds the edited detail rows; it
                        // is cached so the save prompt and ReCalSndUOMRate share one instance.
                        if (m_Result == null)
                        {
                            m_Result = PresentationChildren[0].AdapterResult as StockCheckDetail_Result;
                        }

                        if (m_Result.dsInfo != null)
                        {
                            DataSet dsInfo = m_Result.dsInfo;
                            string strTable1 = m_Result.DetailTableName1;
                            string strTable2 = m_Result.DetailTableName2;
                            string strTable3 = m_Result.DetailTableName3;

                            // A table counts as modified only if it exists in dsInfo and has at
                            // least one row; any one of the three detail tables is enough to ask
                            // for a save.
                            if ((dsInfo.Tables.Contains(strTable1) && dsInfo.Tables[strTable1].Rows.Count > 0)
                                || (dsInfo.Tables.Contains(strTable2) && dsInfo.Tables[strTable2].Rows.Count > 0)
                                || (dsInfo.Tables.Contains(strTable3) && dsInfo.Tables[strTable3].Rows.Count > 0))
                            {
                                if (DialogResult.Yes == WinFunction.ShowConfirmMessage(
                                    @"库存盘点表已被修改，是否进行保存？"))
                                {
                                    // Saving runs through PerformAction, which re-enters
                                    // CustomAction with "EditSubmit" and so also writes the save
                                    // log; dsInfo is cleared only when the user chose Yes, so a No
                                    // answer keeps the pending changes for the next prompt.
                                    PerformAction("EditSubmit");
                                    m_Result.dsInfo = null;
                                }
                            }
                        }

                        // Input row for the approve procedure: only LoginName, StockCheckNo and
                        // GenType are set, and the other columns stay DBNull in the single row.
                        DataTable dtIn = new DataTable("IN");
                        dtIn.Columns.Add("SessionID", typeof(long));
                        dtIn.Columns.Add("LoginName", typeof(string));
                        dtIn.Columns.Add("LockerID", typeof(long));
                        dtIn.Columns.Add("StockCheckNo", typeof(long));
                        dtIn.Columns.Add("GenType", typeof(int));
                        dtIn.Columns.Add("GenStockBillNo", typeof(long));
                        dtIn.Columns.Add("GenStockBillName", typeof(string));
                        dtIn.Columns.Add("IsCreateStockBill", typeof(bool));
                        DataRow drIn = dtIn.NewRow();
                        drIn["LoginName"] = Settings.LoginName;
                        // The bill key comes from the "_PKeyValue" page parameter; Convert.ToInt64
                        // throws on a non-numeric value, and that throw occurs before the try
                        // block.
                        drIn["StockCheckNo"] = Convert.ToInt64(PageParms["_PKeyValue"]);
                        drIn["GenType"] = 4;
                        dtIn.Rows.Add(drIn);
                        // AcceptChanges marks the row as unchanged before the table is sent.
                        dtIn.AcceptChanges();

                        int iRecordID = 0;
                        enDataProxyError enError = 0;
                        string strError = "";
                        int iSessionID = 0;
                        DataView dvOut = null;
                        DataSet dsOut = null;
                        try
                        {
                            // Runs procedure 42405 synchronously; the ref arguments receive the
                            // record ID, error code, error text, session ID and the output
                            // DataSet.
                            ZalveZa.Data.WSSynCaller.Execute(42405, dtIn, "", ref dvOut, ref dsOut,
                                ref iRecordID, ref enError, ref strError, ref iSessionID);
                            WinFunction.ParseDBReturn(iRecordID, enError, strError);
                            // Any non-zero record ID, non-zero error code or non-empty error text
                            // counts as failure, and the error text is shown in a confirm box.
                            if (iRecordID != 0 || enError != 0 || strError != "")
                            {
                                WinFunction.ShowConfirmMessage(strError);
                            }
                            else if (dsOut != null && dsOut.Tables[0].Rows.Count > 0)
                            {
                                DataRow drOut = dsOut.Tables[0].Rows[0];
                                // For example, when @IsCreateStockBill is true and
                                // @GenStockBillName holds a bill name, the message shows that name
                                // in square brackets; when it is false a plain "no bill generated"
                                // message is shown.
                                if (Convert.ToBoolean(drOut["@IsCreateStockBill"]))
                                {
                                    long lGenStockBillNo = Convert.ToInt64(drOut["@GenStockBillNo"]);
                                    string strGenStockBillName = drOut["@GenStockBillName"].ToString();
                                    WinFunction.ShowNormalMessage("成功生成盈亏单，编码：[" + strGenStockBillName + "]");
                                }
                                else
                                {
                                    WinFunction.ShowNormalMessage("无盈亏单生成");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failures thrown by the call or by reading the output row are
                            // reported as a normal message and not rethrown.
                            WinFunction.ShowNormalMessage(ex.Message);
                        }
                        return;
                    }
                // Confirms before unapproving, because unapproving removes the bills that approval
                // generated; the unapprove itself runs through the "btnUnApprove" action.
                case "btnConfigUnApprove":
                    {
                        // The top of the method has already tried to fill m_Field, so this branch
                        // runs only when that cast gave null; it tries once more and leaves
                        // without prompting or unapproving.
                        if (m_Field == null)
                        {
                            m_Field = AdapterField as StockCheckDetail_Field;
                            return;
                        }

                        //反审前提示将删除已生成的单据
                        string ToPlusStockName = m_Field.GetEditorValue("ToPlusStockName").ToString();
                        // Each linked bill name is empty when no bill of that kind exists, and
                        // only non-empty names enter the message.
                        string ToMinusStockName = m_Field.GetEditorValue("ToMinusStockName").ToString();
                        string ToPlusMinusStockName = m_Field.GetEditorValue("ToPlusMinusStockName").ToString();
                        string strMsg = "";
                        //是否存在盘盈单
                        if (ToPlusStockName != "")
                        {
                            strMsg += "盘盈入库单[" + ToPlusStockName + "]";
                        }
                        //是否存在盘亏单
                        if (ToMinusStockName != "")
                        {
                            // Names are joined with the Chinese word for "and", so plus, minus and
                            // combined bills read as "A和B和C" in that fixed order, each in square
                            // brackets.
                            if (strMsg != "")
                            {
                                strMsg += "和";
                                strMsg += "盘亏出库单[" + ToMinusStockName + "]";
                            }
                            else
                            {
                                strMsg += "盘亏出库单[" + ToMinusStockName + "]";
                            }
                        }
                        //是否存在盈亏单
                        if (ToPlusMinusStockName != "")
                        {
                            if (strMsg != "")
                            {
                                strMsg += "和";
                                strMsg += "盈亏单[" + ToPlusMinusStockName + "]";
                            }
                            else
                            {
                                strMsg += "盈亏单[" + ToPlusMinusStockName + "]";
                            }
                        }

                        // If no linked bill exists, strMsg stays empty, no question is asked and
                        // the unapprove goes ahead at once.
                        if (strMsg != "")
                        {
                            strMsg = "反审将删除已生成的\n" + strMsg + "\n\n是否继续？";
                            if (DialogResult.Yes != WinFunction.ShowConfirmMessage(strMsg))
                            {
                                return;
                            }
                        }

                        // Re-enters CustomAction, so the base unapprove and its log entry run as
                        // for a direct "btnUnApprove" click.
                        PerformAction("btnUnApprove");
                        return;
                    }
                case "btnImport":
                    {
                        // Only .xls and .xlsx files are offered; cancelling the dialog ends the
                        // action with no import and no re-query.
                        OpenFileDialog fileDialog = new OpenFileDialog();
                        fileDialog.Filter = "Excel(*.xls,*.xlsx)|*.xls;*.xlsx";
                        if (fileDialog.ShowDialog() == DialogResult.OK)
                        {
                            string filePath = fileDialog.FileName;
                            DataSet ds;
                            List<string> stockcheckTypetemp = new List<string>();
                            if (ExcelImportType == 1)
                            {
                                stockcheckTypetemp.Add("型材");
                            }
                            if (ExcelImportType == 2)
                            {
                                stockcheckTypetemp.Add("玻璃");
                            }
                            if (ExcelImportType == 3)
                            {
                                stockcheckTypetemp.Add("配件");
                            }
                            // The importer fills ds from the file, and the list tells it which
                            // sheet name to read; with an empty list the shown code does not
                            // decide which sheets come back.
                            IMImportExcelBD.StartImportExcelDB(filePath, out ds, stockcheckTypetemp);
                            Dictionary<int, string> keys = new Dictionary<int, string>();
                            // Validates each returned sheet's header row against the expected
                            // template before anything is imported; a single mismatch stops the
                            // whole import.
                            foreach (DataTable dt in ds.Tables)
                            {
                                if (dt != null)
                                {
                                    DataColumnCollection columns = dt.Columns;
                                    // keys is reused for every sheet, so it is cleared first;
                                    // sheets with other names keep it empty and skip the header
                                    // check.
                                    keys.Clear();
                                    string TableName = dt.TableName;
                                    if (TableName == "型材")
                                    {
                                        // The expected headers are loaded only when the sheet has
                                        // no more columns than the template (11 for profiles, 14
                                        // for glass, 8 for fittings); a wider sheet is not checked
                                        // here.
                                        if (columns.Count <= 11)
                                        {
                                            keys.Add(0, "型材系列");
                                            keys.Add(1, "型材名称*");
                                            keys.Add(2, "型材编码*");
                                            keys.Add(3, "长度*");
                                            keys.Add(4, "颜色*");
                                            keys.Add(5, "盘点支数*");
                                            keys.Add(6, "盘点重量");
                                            keys.Add(7, "盘点单价");
                                            keys.Add(8, "盘点金额");
                                            keys.Add(9, "单位换算率");
                                            keys.Add(10, "备注");

                                        }

                                    }
                                    if (TableName == "玻璃")
                                    {
                                        if (columns.Count <= 14)
                                        {
                                            keys.Add(0, "玻璃分类");
                                            keys.Add(1, "玻璃名称*");
                                            keys.Add(2, "玻璃编码*");
                                            keys.Add(3, "长度*");
                                            keys.Add(4, "宽度*");
                                            keys.Add(5, "厚度");
                                            keys.Add(6, "玻璃款式");
                                            keys.Add(7, "玻璃材质");
                                            keys.Add(8, "盘点块数(辅助数)*");
                                            keys.Add(9, "盘点平方数(主数)");
                                            keys.Add(10, "盘点单价");
                                            keys.Add(11, "盘点金额");
                                            keys.Add(12, "单位换算率");
                                            keys.Add(13, "备注");
                                        }
                                    }
                                    if (TableName == "配件")
                                    {
                                        if (columns.Count <= 8)
                                        {
                                            keys.Add(0, "配件及辅件分类");
                                            keys.Add(1, "配件及辅件名称*");
                                            keys.Add(2, "配件及辅件编码*");
                                            keys.Add(3, "型号规格");
                                            keys.Add(4, "盘点数*");
                                            keys.Add(5, "盘点单价");
                                            keys.Add(6, "盘点金额");
                                            keys.Add(7, "备注");
                                        }
                                    }
                                    foreach (var key in keys)
                                    {
                                        // Each expected header must exist at its index with an
                                        // exact name match, starred names included. For example, a
                                        // profile sheet with 10 columns fails at key 10, because
                                        // 10 >= 10.
                                        if (key.Key >= columns.Count || dt.Columns[key.Key].ColumnName != key.Value)
                                        {
                                            WinFunction.ShowErrorMessage("该库存盘点Excel表数据格式不正确！请重新生成新的模板格式，再执行数据导入！");
                                            return;
                                        }
                                    }

                                }
                            }
                            // The validated DataSet, the import type and the bill key go to the
                            // import dialog; Convert.ToInt32 needs PKeyValue to be numeric.
                            ZalveZa.IUI.IPageApp frmIMStockCheck = new frmIMExcelDataSource(ds, ExcelImportType, Convert.ToInt32(PKeyValue));
                            RequestPage.ShowDialogPage(frmIMStockCheck);
                            // Re-queries the first child after the dialog closes so the detail
                            // grid shows the imported rows.
                            PresentationChildren[0].PerformQuery();
                        }
                        return;

                    }
                case "btnStockColorSetting":
                    {
                        // The colour-setting dialog is editable only when the page is in "_Edit"
                        // status; every other status, including a missing one, passes IsReadOnly =
                        // 1.
                        string strPageStatus = PageParms["_PageStatus"];
                        int iReadOnly = 1;
                        // End date, warehouse and material series are read from the header as text
                        // and passed on as they are, so the dialog sees the same filter the bill
                        // uses.
                        string strEndDate = m_Field.GetEditorValue("EndDate").ToString();
                        string strWarehouseNCodeID = m_Field.GetEditorValue("WarehouseNCodeID").ToString();
                        string strMeterialSeriesNCodeID = m_Field.GetEditorValue("MeterialSeriesNCodeID").ToString();
                        if (strPageStatus == "_Edit")
                        {
                            iReadOnly = 0;
                        }

                        StringDict stringDict = new StringDict();
                        stringDict.Add("_BizObjID", "20002");
                        // The explicit cast needs PKeyValue to actually be a string, or this line
                        // throws.
                        stringDict.Add("StockCheckNo", (String)PKeyValue);
                        stringDict.Add("IsMaterial", "1");
                        stringDict.Add("EndDate", strEndDate);
                        stringDict.Add("WarehouseNCodeID", strWarehouseNCodeID);
                        stringDict.Add("MeterialSeriesNCodeID", strMeterialSeriesNCodeID);
                        stringDict.Add("IsReadOnly", iReadOnly.ToString());

                        // Shown as a modal dialog; the re-query below runs only after it closes,
                        // so any colour changes appear in the detail grid.
                        RequestPage.ShowDialogPage(new IMMeterialStockCheckColorConfig_q(stringDict));
                        PresentationChildren[0].PerformQuery();
                        return;
                    }
                case "btnSetStockPrice":
                    {
                        //将盘点单价作为移动平均单价
                        DataTable dtIn = new DataTable();
                        dtIn.Columns.Add("StockCheckNo", typeof(long));
                        DataRow drIn = dtIn.NewRow();
                        drIn["StockCheckNo"] = Convert.ToInt64(PageParms["_PKeyValue"]);
                        dtIn.Rows.Add(drIn);
                        dtIn.AcceptChanges();

                        DataView dvOut = null;
                        DataSet dsOut = null;
                        PageCommonHelper.ClientExcuteSQL.ExecuteSP(42503, dtIn, ref dvOut, ref dsOut);
                        return;
                    }
                case "EditSubmit":
                    {
                        // Runs after the base save, and also when the approve action triggers a
                        // save through PerformAction("EditSubmit").
                        m_StockCheckNo = m_Field.GetEditorValue("StockCheckNo").ToString();
                        m_LogModule = "仓库管理";
                        m_LogType = "操作";
                        m_LogOperation = "供应链_仓库管理_库存盘点_保存_保存";
                        m_LogContent = string.Format("", m_StockCheckNo);
                        CommonHelper.SysLog(m_LogModule, m_LogType, m_LogOperation, m_LogContent);
                        return;
                    }
                case "Reset":
                    {
                        m_StockCheckNo = m_Field.GetEditorValue("StockCheckNo").ToString();
                        m_LogModule = "仓库管理";
                        m_LogType = "操作";
                        m_LogOperation = "供应链_仓库管理_库存盘点_保存_重置";
                        m_LogContent = string.Format("", m_StockCheckNo);
                        CommonHelper.SysLog(m_LogModule, m_LogType, m_LogOperation, m_LogContent);
                        return;
                    }
                case "ReCalSndUOMRate":
                    {
                        // Ensures m_Result is loaded when this action runs before any approve,
                        // since the recalculation below calls into it.
                        if (m_Result == null)
                        {
                            m_Result = PresentationChildren[0].AdapterResult as StockCheckDetail_Result;
                        }
                        m_StockCheckNo = m_Field.GetEditorValue("StockCheckNo").ToString();
                        m_LogModule = "仓库管理";
                        m_LogType = "操作";
                        m_LogOperation = "供应链_仓库管理_库存盘点_保存_重算换算率";
                        m_LogContent = string.Format("", m_StockCheckNo);
                        CommonHelper.SysLog(m_LogModule, m_LogType, m_LogOperation, m_LogContent);
                        // The log entry is written before the recalculation, so it exists even if
                        // ReCalSndUOMRate throws.
                        m_Result.ReCalSndUOMRate();
                        return;
                    }
                // The four "open linked bill" actions share one lookup of the stock-check record
                // and then branch on the action name.
                case "PlusStockBill":
                case "MinusStockBill":
                case "SndUOMAdjustStockBill":
                case "PlusMinusStockBill":
                    {
                        int iRecordID = 0;
                        enDataProxyError enError = 0;
                        string strError = "";
                        // Fetches the header record via query 42400, filtered by the bill key
                        // built into the filter text; ParseDBReturn then handles the returned
                        // error values.
                        DataView dvStockCheck = ZalveZa.Data.WSSynCaller.GetOnePage(false, 42400, "StockCheckNo=" + PKeyValue,
                            ref iRecordID, ref enError, ref strError);
                        WinFunction.ParseDBReturn(iRecordID, enError, strError);
                        // With no matching record the action ends silently, without a message.
                        if (dvStockCheck.Count <= 0)
                        {
                            return;
                        }

                        DataRowView drvStockCheck = dvStockCheck[0];
                        if (strAction == "PlusStockBill")
                        {
                            string strBillNo = drvStockCheck["ToPlusStockBillNo"].ToString();
                            // A DBNull StockCheckType becomes 0, and 0 or any value other than 1,
                            // 2 or 3 keeps the defaults, which match type 1.
                            int iStockCheckType = drvStockCheck["StockCheckType"] == DBNull.Value ? 0 : Convert.ToInt32(drvStockCheck["StockCheckType"]);
                            int iPageID = 38002;
                            string strBizObjID = "10233";
                            // The type picks the page and business object; for example, type 2
                            // opens page 38003 with business object 10235 for the plus bill.
                            switch (iStockCheckType)
                            {
                                case 1:
                                    iPageID = 38002;
                                    strBizObjID = "10233";
                                    break;
                                case 2:
                                    iPageID = 38003;
                                    strBizObjID = "10235";
                                    break;
                                case 3:
                                    iPageID = 38005;
                                    strBizObjID = "10237";
                                    break;
                            }
                            // An empty bill number means no bill of this kind is linked, so a
                            // message is shown instead of opening a page.
                            if (strBillNo == "")
                            {
                                WinFunction.ShowNormalMessage("该盘点单没有关联的盘盈入库单！");
                                return;
                            }
                            // Opens the linked bill in "_Approved" status, passing page ID,
                            // business object and key as name/value pairs after the page ID.
                            RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { iPageID.ToString(), "_BizObjID", strBizObjID, "_PageStatus", "_Approved", "_PKeyValue", strBillNo }));
                        }
                        else if (strAction == "MinusStockBill")
                        {
                            string strBillNo = drvStockCheck["ToMinusStockBillNo"].ToString();
                            int iStockCheckType = drvStockCheck["StockCheckType"] == DBNull.Value ? 0 : Convert.ToInt32(drvStockCheck["StockCheckType"]);
                            int iPageID = 38002;
                            string strBizObjID = "10239";
                            switch (iStockCheckType)
                            {
                                case 1:
                                    iPageID = 38002;
                                    strBizObjID = "10239";
                                    break;
                                case 2:
                                    iPageID = 38003;
                                    strBizObjID = "10241";
                                    break;
                                case 3:
                                    iPageID = 38005;
                                    strBizObjID = "10243";
                                    break;
                            }
                            if (strBillNo == "")
                            {
                                WinFunction.ShowNormalMessage("该盘点单没有关联的盘亏出库单！");
                                return;
                            }
                            RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { iPageID.ToString(), "_BizObjID", strBizObjID, "_PageStatus", "_Approved", "_PKeyValue", strBillNo }));
                        }
                        else if (strAction == "SndUOMAdjustStockBill")
                        {
                            // The adjustment bill does not depend on StockCheckType; it always
                            // opens page 4039 with business object 489.
                            string strBillNo = drvStockCheck["SndUOMAdjustStockBillNo"].ToString();
                            if (strBillNo == "")
                            {
                                WinFunction.ShowNormalMessage("该盘点单没有关联的辅助数量调整单！");
                                return;
                            }
                            int iPageID = 4039;
                            RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { iPageID.ToString(), "_BizObjID", "489", "_PageStatus", "_Approved", "_PKeyValue", strBillNo }));
                        }
                        else if (strAction == "PlusMinusStockBill")
                        {
                            string strBillNo = drvStockCheck["ToPlusMinusStockBillNo"].ToString();
                            int iStockCheckType = drvStockCheck["StockCheckType"] == DBNull.Value ? 0 : Convert.ToInt32(drvStockCheck["StockCheckType"]);
                            int iPageID = 38002;
                            string strBizObjID = "11079";
                            switch (iStockCheckType)
                            {
                                case 1:
                                    iPageID = 38002;
                                    strBizObjID = "11079";
                                    break;
                                case 2:
                                    iPageID = 38003;
                                    strBizObjID = "11081";
                                    break;
                                case 3:
                                    iPageID = 38005;
                                    strBizObjID = "11083";
                                    break;
                            }
                            if (strBillNo == "")
                            {
                                WinFunction.ShowNormalMessage("该盘点单没有关联的盈亏单！");
                                return;
                            }
                            RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { iPageID.ToString(), "_BizObjID", strBizObjID, "_PageStatus", "_Approved", "_PKeyValue", strBillNo }));
                        }
                        return;
                    }
                default:
                    break;
            }
            return;
        }


        /// <summary>
        /// Recomputes the page status whenever the bill status changes, after the base handler has
        /// run.
        /// </summary>
        protected override void OnChangeBillStatus(ChangeBillStatusEventArgs e)
        {
            base.OnChangeBillStatus(e);
            DataRow dataRecord = e.DataRecord;

            //检查单据状态
            if (dataRecord != null && dataRecord.Table.Columns.Contains("ApproveStatus"))
            {
                // Only ApproveStatus 2 counts as approved; DBNull or any other value, such as 0 or
                // 1, leaves the page editable.
                if (dataRecord["ApproveStatus"] != DBNull.Value && Convert.ToInt32(dataRecord["ApproveStatus"]) == 2)
                {
                    ParentPageStatus = "_Approved";
                }
                else
                {
                    ParentPageStatus = "_Edit";
                }
            }
            else
            {
                // Without a record or an ApproveStatus column, the page falls back to the base
                // class's EditPageStatus.
                ParentPageStatus = EditPageStatus;
            }
            // Applied on every path, so ParentPageStatus and the page's actual status stay the
            // same after this call.
            ChangePageStatus(ParentPageStatus);
        }
    }
}
