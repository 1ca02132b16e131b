/*
 * Customizes a configuration grid where each row holds a ConfigKey and a ConfigValue, and picks
 * its behaviour per row by a case-insensitive match on ConfigKey. After data binding it fills in
 * the button text of special cells. When a cell button is clicked it opens a dialog editor, writes
 * the result back into the cell and calls SaveConfigValue. Fax failure reasons are loaded once
 * into m_dtFaxFailedReason and shared by the binding formatter and the resend dialog, so both
 * build the same "[text],[text]" summary from a comma-separated list of reason codes. Fiscal
 * period keys are saved by their own dialog pages, so direct saves of them are cancelled and the
 * grid is requeried after the dialog closes. The begin-edit, prompt-return and value-changed
 * handlers read and write sibling rows through GetCurrentConfigValue and SetCurrentConfigValue to
 * keep related keys consistent.
 */
namespace ZalveZa.SBBase.Adapter
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using ZalveZa.AppShop;
    using System.Collections.Generic;
    using CYSAREX.Data.Contants;
    using ZalveZa.BaseType;
    using ZalveZa.Controls;
    using ZalveZa.Data;
    using ZalveZa.Helper;
    using ZalveZa.Presentation;
    using ZalveZa.UIControl;
    using ZalveZa.IUI;
    using ZalveZa.PageCommon;
    using ZalveZa.SBBase.FaxConfig;
    
    /// <summary>
    /// Overrides the binding, value-changed and before-save hooks of SBConfig_ResultType and adds
    /// private handlers that take grid event signatures.
    /// </summary>
    public class SBConfig_Result : SBConfig_ResultType
    {
        /// <summary>
        /// 当数据加载完成后，需要对特定字段进行重新加载 
        /// 对组合字段，直接重新赋值
        /// </summary>
        /// <param name="cell"></param>
        protected override void OnGridCellDataBindingComplete(TSDataGridViewTextBoxCell cell, string strConfigKey)
        {
            string strValue;
            string[] strReasons;
            int i;
            DataTable dt;
            List<int> listChecked;
            string strContent;

            // Both DBNull and null return early, so the cell keeps whatever button text it already
            // had.
            if (cell.Value == DBNull.Value)
                return;
            if (cell.Value == null)
                return;

            // string.Compare with true ignores case, so a key stored as "fiscalperiodid" still
            // matches here.
            if (string.Compare(strConfigKey, "FiscalPeriodID", true) == 0
                || string.Compare(strConfigKey, "CMStartFiscalPeriodID", true) == 0)
            {
                // The stored value is a period ID; trailing spaces are trimmed before the empty
                // check, and Convert.ToInt32 throws on text that is not a number.
                strValue = cell.Value.ToString().TrimEnd();
                if (strValue != "")
                    cell.CellButtonText = GetPeriodName(Convert.ToInt32(strValue));
            }
            else if (string.Compare(strConfigKey, "TSItemImagePath", true) == 0)
            {
                cell.CellButtonText = cell.Value.ToString().TrimEnd();
            }
            else if (string.Compare(strConfigKey, "MeterialConfig", true) == 0)
            {
                // Only "0" shows 否; any other value, such as "1", shows 是, which is the same
                // mapping the button click uses.
                if (cell.Value.ToString().TrimEnd() == "0")
                    cell.CellButtonText = "否";
                else
                    cell.CellButtonText = "是";
            }
            else if (string.Compare(strConfigKey, "DCDocumentSharePath", true) == 0
                || string.Compare(strConfigKey, "DCDocumentRecyclePath", true) == 0
                || string.Compare(strConfigKey, "DCDocumentHistoryPath", true) == 0)
            {
                if (cell.Value.ToString().TrimEnd() != "")
                    cell.CellButtonText = "";
                else
                    cell.CellButtonText = "";
            }
            else if (string.Compare(strConfigKey, "FCResendProgram", true) == 0)
            {
                // This uses the cached reason table, so only the first formatted cell triggers a
                // server call.
                dt = GetFaxFailedReason();
                // Example: the value "3,,5" splits into "3", "" and "5"; the empty piece is
                // skipped, leaving listChecked = {3, 5}.
                strReasons = cell.Value.ToString().Split(',');
                listChecked = new List<int>();
                strContent = "";
                for (i = 0; i < strReasons.Length; i++)
                {
                    if (strReasons[i] != "")
                        listChecked.Add(Convert.ToInt16(strReasons[i]));
                }
                // The text follows the row order of the reason table, not the stored order, and a
                // code with no matching row is left out; with rows 3→A and 5→B, {5, 3} shows
                // "[A],[B]".
                foreach (DataRow dr in dt.Rows)
                {
                    int iReason = Convert.ToInt32(dr["ConstValue"]);
                    if (!listChecked.Contains(iReason))
                        continue;
                    if (strContent != "")
                        strContent = strContent + ",";
                    strContent = strContent + "[" + dr["ConstText"].ToString().TrimEnd() + "]";
                }
                cell.CellButtonText = strContent;
            }
        }

        /// <summary>
        /// 获取会计期间名称
        /// </summary>
        /// <param name="iPeriodID"></param>
        /// <returns></returns>
        private string GetPeriodName(int iPeriodID)
        {
            int dataState = 0;
            enDataProxyError error = 0;
            string msg = "";
            string strName;
            // Fetches the period rows filtered by FiscalPeriodID; the state, error and message are
            // filled in by reference and passed to ParseDBReturn before the view is read.
            DataView dvPeriod = WSSynCaller.GetOnePage(false, 32100, "FiscalPeriodID=" + iPeriodID.ToString(), ref dataState, ref error, ref msg);
            WinFunction.ParseDBReturn(dataState, error, msg);
            strName = "";
            // If no row matches, the result stays "", so the button shows blank; otherwise
            // FiscalYear and FiscalPeriod are joined with the 年 and 月 suffixes.
            if (dvPeriod.Count > 0)
                strName = string.Format("{0}年{1}月", dvPeriod[0]["FiscalYear"].ToString().TrimEnd(), dvPeriod[0]["FiscalPeriod"].ToString().TrimEnd());
            return strName;
        }

        /// <summary>
        /// 单元格按钮点击时，弹出相应的设置界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_TSGridCellButtonClick(object sender, DataGridViewCellEventArgs e)
        {
            // The event's RowIndex is used directly against the rows of the view's underlying
            // DataTable to read ConfigKey and ConfigID.
            DataTable dtConfig = ((DataView)((TSDataGridViewExt)sender).DataSource).Table;
            string strConfigKey = dtConfig.Rows[e.RowIndex]["ConfigKey"].ToString();
            TSDataGridViewTextBoxCell cell;
            string strValue;

            if (string.Compare(strConfigKey, "FiscalPeriodID", true) == 0)
            {
                // The dialog page gets the row's ConfigID as its key in edit mode and saves the
                // value itself, so the query is rerun afterwards to reload the grid;
                // OnBeforeSaveConfigValue cancels direct saves for this key.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { "228", "_BizObjID", "42", "_PKeyValue", dtConfig.Rows[e.RowIndex]["ConfigID"].ToString().TrimEnd(), "_PageStatus", "_Edit" }));
                ((PresentationQuery)Presentation).PerformQuery4Refresh();
            }
            else if (string.Compare(strConfigKey, "CMStartFiscalPeriodID", true) == 0)
            {
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { "229", "_BizObjID", "43", "_PKeyValue", dtConfig.Rows[e.RowIndex]["ConfigID"].ToString().TrimEnd(), "_PageStatus", "_Edit" }));
                ((PresentationQuery)Presentation).PerformQuery4Refresh();
            }
            else if (string.Compare(strConfigKey, "POSManagerSettlement", true) == 0)
            {
                // Unlike the period pages, no _PKeyValue is passed, so the page is opened in edit
                // mode without a row key.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { "230", "_BizObjID", "44", "_PageStatus", "_Edit" }));
                ((PresentationQuery)Presentation).PerformQuery4Refresh();
            }
            else if (string.Compare(strConfigKey, "POSUpdatableSettlement", true) == 0)
            {
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { "231", "_BizObjID", "49", "_PageStatus", "_Edit" }));
                ((PresentationQuery)Presentation).PerformQuery4Refresh();
            }
            else if (string.Compare(strConfigKey, "TSItemImagePath", true) == 0)
            {
                // The list is handed to the form, which can change its first entry; if the list is
                // still empty afterwards, the old value is kept.
                strValue = dtConfig.Rows[e.RowIndex]["ConfigValue"].ToString().TrimEnd();
                List<string> listPath = new List<string>();
                if (strValue != "")
                    listPath.Add(strValue);
                using (frmImagePath frmPath = new frmImagePath(listPath))
                {
                    frmPath.ShowDialog();
                    if (listPath.Count > 0)
                        strValue = listPath[0];
                }
                // The chosen path goes into both the value and the button text before saving, so
                // the display matches what is stored.
                cell = (TSDataGridViewTextBoxCell)grdMain["ConfigValue", e.RowIndex];
                cell.Value = strValue;
                cell.CellButtonText = cell.Value.ToString().TrimEnd();
                SaveConfigValue(cell);
            }
            else if (string.Compare(strConfigKey, "MeterialConfig", true) == 0)
            {
                // The dialog is seeded with the current numeric value and read back after it
                // closes; 0 shows 否 and any other value shows 是, the same as at binding.
                cell = (TSDataGridViewTextBoxCell)grdMain["ConfigValue", e.RowIndex];
                StringDict dictParam = new StringDict();
                dictParam.Add("_BizObjID", "2454");
                SBConfigMeterial_q frmMeterial = new SBConfigMeterial_q(dictParam);
                frmMeterial.SetMeterialValue(Convert.ToInt32(cell.Value));
                RequestPage.ShowDialogPage(frmMeterial);
                strValue = frmMeterial.GetMeterialValue().ToString();
                cell.Value = strValue;
                if (strValue == "0")
                    cell.CellButtonText = "否";
                else
                    cell.CellButtonText = "是";
                SaveConfigValue(cell);
            }
            else if (string.Compare(strConfigKey, "PMLimitPricePassword", true) == 0)
            {
                try
                {
                    // The password page gets this list and may add an entry; only the first entry
                    // is written to the clicked cell, and the cell is saved whether or not it
                    // changed.
                    List<string> listPassword = new List<string>();
                    IPageApp pagePassword = RequestPage.GetPageByURL("234");
                    ((PurchasePriceConfigPassword)pagePassword).ListPassword = listPassword;
                    RequestPage.ShowDialogPage(pagePassword);
                    if (listPassword.Count > 0)
                        grdMain[e.ColumnIndex, e.RowIndex].Value = listPassword[0];
                    cell = (TSDataGridViewTextBoxCell)grdMain[e.ColumnIndex, e.RowIndex];
                    SaveConfigValue(cell);
                }
                catch (Exception ee)
                {
                    // Errors from the page are handed to DealWithError, so a failure does not
                    // leave the click handler by an exception.
                    WinFunction.DealWithError(ee);
                }
            }
            else if (string.Compare(strConfigKey, "CompanyLogo", true) == 0)
            {
                try
                {
                    // The logo dialog is seeded with the current company logo image; a non-empty
                    // path after it closes stores 1, and an empty one stores 0.
                    cell = (TSDataGridViewTextBoxCell)grdMain["ConfigValue", e.RowIndex];
                    CompanyLogo frmLogo = new CompanyLogo(CommonHelper.GetImageByCompanyLogo());
                    RequestPage.ShowDialogPage(frmLogo);
                    if (frmLogo.GetLogoPath() != "")
                    {
                        cell.CellButtonText = "";
                        cell.Value = 1;
                    }
                    else
                    {
                        cell.CellButtonText = "";
                        cell.Value = 0;
                    }
                    SaveConfigValue(cell);
                }
                catch (Exception ee)
                {
                    WinFunction.DealWithError(ee);
                }
            }
            else if (string.Compare(strConfigKey, "DCDocumentSharePath", true) == 0)
            {
                try
                {
                    // The path dialog gets the current value, a caption and the key; the path it
                    // returns, which may be empty, replaces the value and is saved.
                    cell = (TSDataGridViewTextBoxCell)grdMain["ConfigValue", e.RowIndex];
                    strValue = cell.Value.ToString();
                    // DCDocumentRecyclePath is formatted at binding but has no branch in this
                    // handler, so clicking its button runs none of this code.
                    DCPathSetting_d frmSharePath = new DCPathSetting_d(strValue, "共享文件保存路径", strConfigKey);
                    RequestPage.ShowDialogPage(frmSharePath);
                    strValue = frmSharePath.GetPath();
                    if (strValue != "")
                        cell.CellButtonText = "";
                    else
                        cell.CellButtonText = "";
                    cell.Value = strValue;
                    SaveConfigValue(cell);
                }
                catch (Exception ee)
                {
                    WinFunction.DealWithError(ee);
                }
            }
            else if (string.Compare(strConfigKey, "DCDocumentHistoryPath", true) == 0)
            {
                try
                {
                    // Same flow as the share path, with a different caption passed to the dialog.
                    cell = (TSDataGridViewTextBoxCell)grdMain["ConfigValue", e.RowIndex];
                    strValue = cell.Value.ToString();
                    DCPathSetting_d frmHistoryPath = new DCPathSetting_d(strValue, "历史文件保存路径", strConfigKey);
                    RequestPage.ShowDialogPage(frmHistoryPath);
                    strValue = frmHistoryPath.GetPath();
                    if (strValue != "")
                        cell.CellButtonText = "";
                    else
                        cell.CellButtonText = "";
                    cell.Value = strValue;
                    SaveConfigValue(cell);
                }
                catch (Exception ee)
                {
                    WinFunction.DealWithError(ee);
                }
            }
            else if (string.Compare(strConfigKey, "FCResendProgram", true) == 0)
            {
                // The stored codes are parsed the same way as at binding, so the dialog opens with
                // the reasons that are already checked.
                cell = (TSDataGridViewTextBoxCell)grdMain["ConfigValue", e.RowIndex];
                DataTable dtReason = GetFaxFailedReason();
                strValue = cell.Value.ToString();
                string[] strReasons = strValue.Split(',');
                List<int> listChecked = new List<int>();
                for (int i = 0; i < strReasons.Length; i++)
                {
                    if (strReasons[i] != "")
                        listChecked.Add(Convert.ToInt16(strReasons[i]));
                }
                FaxResendConfig frmResend = new FaxResendConfig(dtReason, listChecked);
                RequestPage.ShowDialogPage(frmResend);
                // The list the dialog returns replaces the parsed one; both the display text and
                // the stored value are rebuilt from it.
                listChecked = frmResend.LstChecked;
                strValue = "";
                string strContent = "";
                // The display text and the stored value are built in the table's row order, so
                // checking {5, 3} with rows 3 then 5 stores "3,5" and shows "[A],[B]"; codes with
                // no matching row are dropped.
                foreach (DataRow dr in dtReason.Rows)
                {
                    int iReason = Convert.ToInt32(dr["ConstValue"]);
                    if (!listChecked.Contains(iReason))
                        continue;
                    if (strContent != "")
                        strContent = strContent + ",";
                    strContent = strContent + "[" + dr["ConstText"].ToString().TrimEnd() + "]";
                    if (strValue != "")
                        strValue = strValue + ",";
                    strValue = strValue + iReason;
                }
                cell.CellButtonText = strContent;
                cell.Value = strValue;
                SaveConfigValue(cell);
            }
        }

        /// <summary>
        /// 传真失败原因
        /// </summary>
        /// <returns></returns>
        private DataTable GetFaxFailedReason()
        {
            // Later calls return the same table instance, so rows and the IsChecked column persist
            // between calls.
            if (m_dtFaxFailedReason != null)
                return m_dtFaxFailedReason;
            int dataState = 0;
            enDataProxyError error = 0;
            string msg = "";
            // Fetches the constant rows whose FieldName is FaxFailedReason; each row provides
            // ConstValue as the code and ConstText as the label.
            m_dtFaxFailedReason = WSSynCaller.GetOnePage(false, 18700, "FieldName='FaxFailedReason'", ref dataState, ref error, ref msg).Table;
            WinFunction.ParseDBReturn(dataState, error, msg);
            // The IsChecked int column is added only when it is missing, so repeated loads do not
            // add it twice.
            if (!m_dtFaxFailedReason.Columns.Contains("IsChecked"))
                m_dtFaxFailedReason.Columns.Add("IsChecked", typeof(int));
            return m_dtFaxFailedReason;
        }

        /// <summary>
        /// Cache for GetFaxFailedReason; it stays null until the first call and then lives as long
        /// as the page instance.
        /// </summary>
        private DataTable m_dtFaxFailedReason = null;

        /// <summary>
        /// 当单元格离开编辑状态之前，进行一些特殊处理
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="canceled"></param>
        protected override void OnBeforeSaveConfigValue(TSDataGridViewTextBoxCell cell, string strConfigKey, ref bool canceled)
        {
            // The base hook runs first and may already cancel; this override only forces
            // cancellation for the two period keys and never clears it.
            base.OnBeforeSaveConfigValue(cell, strConfigKey, ref canceled);
            if (string.Compare(strConfigKey, "FiscalPeriodID", true) == 0
                || string.Compare(strConfigKey, "CMStartFiscalPeriodID", true) == 0)
            {
                canceled = true;
            }
        }

        /// <summary>
        /// 标志模块的单据是否使用提示公司提示（POS、其他 公司）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView_CellBeginEdit_TSInputStepPrompt(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // The key comes from the row's bound DataRowView, trimmed of trailing spaces
                // before matching.
                string strConfigKey = ((DataRowView)grdMain.Rows[e.RowIndex].DataBoundItem)["ConfigKey"].ToString().TrimEnd();
                string strValue,str;
                if (string.Compare(strConfigKey, "TSInputStepPromptLength", true) == 0)
                {
                    // The length cell is editable only while its matching Use flag is nonzero: "0"
                    // cancels the edit and "1" allows it, while empty or non-numeric text throws
                    // and goes to DealWithError.
                    str = GetCurrentConfigValue("TSInputStepPromptUse");
                     e.Cancel = !Convert.ToBoolean(Convert.ToInt32(str));
                    return;
                 }
                else if (string.Compare(strConfigKey, "POSInputStepPromptLength", true) == 0)
                {
                    strValue = GetCurrentConfigValue("POSInputStepPromptUse");
                    e.Cancel = !Convert.ToBoolean(Convert.ToInt32(strValue));
                    return;
                }
            }
            catch (Exception ee)
            {
                WinFunction.DealWithError(ee);
            }
        }

        /// <summary>
        /// RP相关设置 应收应付是否自动产生财务单据时，需要先判断费用类型是否为空 如果为空，则提示。读取RP收款默认费用类型设置值（RPReceiveChargeType）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView_CellBeginEdit_RPPaymentGenARPBill(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                string strConfigKey = ((DataRowView)grdMain.Rows[e.RowIndex].DataBoundItem)["ConfigKey"].ToString().TrimEnd();
                bool bChecked;
                string strContent;

                // Both branches have the same shape: the edit is cancelled whenever the matching
                // charge type is empty, whatever the current flag value.
                if (string.Compare(strConfigKey, "RPReceiveGenARPBill", true) == 0)
                {
                    strContent = GetCurrentConfigValue("RPReceiveChargeType");
                    bChecked = Convert.ToBoolean(Convert.ToInt32(GetCurrentConfigValue("RPReceiveGenARPBill")));
                    // Example: with an empty charge type and the flag at 0, the edit is cancelled
                    // and the message is shown; with the flag at 1, it is cancelled without a
                    // message.
                    e.Cancel = strContent.TrimEnd() == "";
                    if (bChecked)
                        return;
                    if (strContent.TrimEnd() == "")
                        WinFunction.ShowNormalMessage("请先选择默认费用类型！");
                }
                else if (string.Compare(strConfigKey, "RPPaymentGenARPBill", true) == 0)
                {
                    strContent = GetCurrentConfigValue("RPPaymentChargeType");
                    // Holds the current RPPaymentGenARPBill flag; when it is set, the method
                    // returns before the message is shown.
                    bool bConfirm = Convert.ToBoolean(Convert.ToInt32(GetCurrentConfigValue("RPPaymentGenARPBill")));
                    e.Cancel = strContent.TrimEnd() == "";
                    if (bConfirm)
                        return;
                    if (strContent.TrimEnd() == "")
                        WinFunction.ShowNormalMessage("请先选择默认费用类型！");
                }
            }
            catch (Exception ee)
            {
                WinFunction.DealWithError(ee);
            }
        }

        /// <summary>
        /// 费用类型的选择控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_TSGridCellButtonClick_RPChargeType(object sender, CellPromptReturnArgs e)
        {
            int iRow, iCount;
            try
            {
                string strConfigKey = ((DataRowView)grdMain.Rows[e.RowIndex].DataBoundItem)["ConfigKey"].ToString().TrimEnd();
                if (string.Compare(strConfigKey, "RPReceiveChargeType", true) == 0)
                {
                    // Nothing happens unless a row was picked in the prompt and the current charge
                    // type value is still empty; in that case every matching flag row is reset to
                    // 0.
                    if (e.SelectedDataRow == null)
                        return;
                    if (GetCurrentConfigValue("RPReceiveChargeType") != "")
                        return;
                    iCount = grdMain.Rows.Count;
                    for (iRow = 0; iRow < iCount; iRow++)
                    {
                        // Equals here is case-sensitive and exact, unlike the ConfigKey
                        // comparisons elsewhere, and every grid row is scanned.
                        if (grdMain["ConfigKey", iRow].Value.ToString().Equals("RPReceiveGenARPBill"))
                            grdMain["ConfigValue", iRow].Value = 0;
                    }
                }
                else if (string.Compare(strConfigKey, "RPPaymentChargeType", true) == 0)
                {
                    if (e.SelectedDataRow == null)
                        return;
                    // Same rule as the receive branch, applied to the payment charge type and its
                    // flag row.
                    if (GetCurrentConfigValue("RPPaymentChargeType") != "")
                        return;
                    iCount = grdMain.Rows.Count;
                    for (iRow = 0; iRow < iCount; iRow++)
                    {
                        if (grdMain["ConfigKey", iRow].Value.ToString().Equals("RPPaymentGenARPBill"))
                            grdMain["ConfigValue", iRow].Value = 0;
                    }
                }
            }
            catch (Exception ee)
            {
                WinFunction.DealWithError(ee);
            }
        }

        /// <summary>
        /// 当组合字段改变时，相应的控制
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        protected override void OnGridCellValueChanged(TSDataGridViewTextBoxCell cell)
        {
            string strConfigKey;
            // The base handler runs first, then the key is read from the changed cell's bound row.
            base.OnGridCellValueChanged(cell);
            strConfigKey = ((DataRowView)grdMain.Rows[cell.RowIndex].DataBoundItem)["ConfigKey"].ToString().TrimEnd();
            if (string.Compare(strConfigKey, "TSInputStepPromptUse", true) == 0) //是否使用步骤提示
            {
                // Turning Use off clears the length to "", and turning it on resets it to "0"; the
                // begin-edit guard then allows or blocks editing the length.
                if (!Convert.ToBoolean(Convert.ToInt32(GetCellConfigValue(cell))))
                    SetCurrentConfigValue("TSInputStepPromptLength", "");
                else
                    SetCurrentConfigValue("TSInputStepPromptLength", "0");
            }
            else if (string.Compare(strConfigKey, "POSInputStepPromptUse", true) == 0) //是否使用步骤提示
            {
                // Same rule for the POS pair of keys.
                if (!Convert.ToBoolean(Convert.ToInt32(GetCellConfigValue(cell))))
                    SetCurrentConfigValue("POSInputStepPromptLength", "");
                else
                    SetCurrentConfigValue("POSInputStepPromptLength", "0");
            }
            else if (string.Compare(strConfigKey, "MeterialConfig", true) == 0)
            {
                // Normalizes the flag: any nonzero value, such as "2", is written back as "1", and
                // zero is written as "0".
                if (Convert.ToBoolean(Convert.ToInt32(GetCellConfigValue(cell))))
                    SetCurrentConfigValue("MeterialConfig", "1");
                else
                    SetCurrentConfigValue("MeterialConfig", "0");
            }
        }
    }
}
