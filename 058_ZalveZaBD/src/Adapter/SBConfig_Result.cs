/*
 * Shows and edits system configuration rows in a grid whose ConfigKey column decides how each
 * ConfigValue cell is shown and edited. When data is bound, OnGridCellDataBindingComplete turns
 * raw stored values into readable button text, such as bracketed names or enabled/not-enabled
 * labels. Button clicks open the dialog or popup that matches the key, write the result back into
 * the cell, and usually persist it through SaveConfigValue. Two keys are linked:
 * TSInputStepPromptUse decides whether TSInputStepPromptLength can be edited, and changing it
 * resets that length. Bill types are loaded once and cached in mdtBillType, while users and fiscal
 * periods are queried each time they are needed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using ZalveZa.BaseType;
using ZalveZa.UIControl;
using CYSAREX.Data.Contants;
using ZalveZa.Controls;
using ZalveZa.BD.FaxConfig;
using ZalveZa.BarcodeLib;
using ZalveZa.BD.SysConfig;
using ZalveZa.Data;
using ZalveZa.PageCommon;
using ZalveZa.BD.FrmPrintBarcode;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.Presentation;

namespace ZalveZa.BD.Adapter
{
    /// <summary>
    /// 系统配置的结果Grid
    /// </summary>
    public partial class SBConfig_Result : SBConfig_ResultType
    {
        /// <summary>
        /// Cache for the bill-type table, filled on the first GetBillType call. Later binding and
        /// button-click calls here reuse the same table instance.
        /// </summary>
        private DataTable mdtBillType;

        protected override void OnGridSetDataSource(
            DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        /// <summary>
        /// Derives a cell's button text from its raw value according to its config key, compared
        /// case-insensitively. Null or DBNull values return early and leave the text unchanged.
        /// Each matching branch returns, and keys with no branch keep whatever text they already
        /// had.
        /// </summary>
        protected override void OnGridCellDataBindingComplete(TSDataGridViewTextBoxCell cell, string strConfigKey)
        {
            if ((cell.Value == DBNull.Value) || (cell.Value == null))
            {
                return;
            }

            // The button text is the stored path with trailing whitespace removed (TrimEnd with an
            // empty array trims white space).
            if (string.Compare(strConfigKey, "TSItemImagePath", true) == 0)
            {
                cell.CellButtonText = cell.Value.ToString().TrimEnd(new char[0]);
                return;
            }

            if (string.Compare(strConfigKey, "DefaultMeterialLenght", true) == 0)
            {
                cell.CellButtonText = cell.Value.ToString().TrimEnd(new char[0]);
                return;
            }

            // An empty value leaves the text unchanged. Otherwise the id is looked up and shown as
            // year and month; Convert.ToInt32 throws if the value is not numeric.
            if (string.Compare(strConfigKey, "FiscalPeriodID", true) == 0)
            {
                string strFiscalPeriodID = cell.Value.ToString().TrimEnd(new char[0]);
                if (strFiscalPeriodID != "")
                {
                    cell.CellButtonText = this.DealWithFiscalPeriod(Convert.ToInt32(strFiscalPeriodID));
                }
                return;
            }

            if (string.Compare(strConfigKey, "FCResendProgram", true) == 0)
            {
                DataTable dtBillType = GetBillType();
                List<int> lstChecked = new List<int>();
                string strTmp = "";
                // The value is a comma-separated id list. Empty pieces are skipped, so "3,,5,"
                // gives [3,5]. Convert.ToInt16 throws on non-numeric text or values outside the
                // Int16 range, and nothing in this method catches it.
                string[] valStr = cell.Value.ToString().Split(new char[] { ',' });
                for (int j = 0; j < valStr.Length; j++)
                {
                    string s = valStr[j];
                    if (s != "")
                    {
                        lstChecked.Add(Convert.ToInt16(s));
                    }
                }
                // The text follows bill-table row order, not stored order, and ids with no
                // matching row are dropped. With rows 3→"A" and 5→"B", a stored "5,3,9" displays
                // "[A],[B]".
                foreach (DataRow drBillType in dtBillType.Rows)
                {
                    int BillType = Convert.ToInt32(drBillType["ConstValue"]);
                    if (lstChecked.Contains(BillType))
                    {
                        if (strTmp != "")
                            strTmp += ",";
                        strTmp += "[" + drBillType["ConstText"].ToString().TrimEnd(new char[0]) + "]";
                    }
                }
                cell.CellButtonText = strTmp;
                return;
            }

            if (string.Compare(strConfigKey, "TSCreateSameBill", true) == 0)
            {
                string strConfig = cell.Value.ToString().TrimEnd(new char[0]);
                if (strConfig != "")
                {
                    // The setting packs three '&'-separated parts, and only the first (a boolean)
                    // drives the label. "true&x&y" gives "已启用"; an unparsable first part leaves
                    // use false and gives "未启用". Any other part count leaves the text unchanged.
                    string[] mutiArr = strConfig.Split(new char[] { '&' });
                    if (mutiArr.Length == 3)
                    {
                        bool use = false;
                        bool.TryParse(mutiArr[0], out use);
                        cell.CellButtonText = use ? "已启用" : "未启用";
                    }
                }
                return;
            }

            if (string.Compare(strConfigKey, "InvoiceDescriptionLong", true) == 0)
            {
                // This key always shows blank button text; its editing happens entirely in a
                // separate dialog.
                cell.CellButtonText = "";
                return;
            }

            if (string.Compare(strConfigKey, "PTCustomBrandBarcodePrint", true) == 0)
            {
                // The user table is fetched again for every bound cell with this key. Matching is
                // by UserID, and the text shows LoginNameCurr in table-row order, in the same way
                // as the bill-type branch above.
                DataTable dtUser = GetBrandPrintUsers();
                List<int> lstChecked = new List<int>();
                string strTmp = "";
                string[] valStr = cell.Value.ToString().Split(new char[] { ',' });
                for (int j = 0; j < valStr.Length; j++)
                {
                    string s = valStr[j];
                    if (s != "")
                    {
                        lstChecked.Add(Convert.ToInt16(s));
                    }
                }
                foreach (DataRow drUser in dtUser.Rows)
                {
                    int UserID = Convert.ToInt32(drUser["UserID"]);
                    if (lstChecked.Contains(UserID))
                    {
                        if (strTmp != "")
                            strTmp += ",";
                        strTmp += "[" + drUser["LoginNameCurr"].ToString().TrimEnd(new char[0]) + "]";
                    }
                }
                cell.CellButtonText = strTmp;
                return;
            }
        }

        private void grdMain_TSGridButtonClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Reads the key from the DataView's underlying table at the clicked row index.
                // Every branch returns after handling its key, and any exception reaches
                // DealWithError in the outer catch.
                DataTable dtSource = ((DataView)((TSDataGridViewExt)sender).DataSource).Table;
                String strConfigKey = dtSource.Rows[e.RowIndex]["ConfigKey"].ToString();
                if (string.Compare(strConfigKey, "FiscalPeriodID", true) == 0)
                {
                    string[] urlParams;
                    // The array holds a leading page identifier followed by name/value pairs: the
                    // business object, the primary key (this row's ConfigID) and the page status
                    // set to edit.
                    urlParams = new string[7];
                    urlParams[0] = 228 + "";
                    urlParams[1] = "_BizObjID";
                    urlParams[2] = Convert.ToString(42);
                    urlParams[3] = "_PKeyValue";
                    urlParams[4] = dtSource.Rows[e.RowIndex]["ConfigID"].ToString().TrimEnd(new char[0]);
                    urlParams[5] = "_PageStatus";
                    urlParams[6] = "_Edit";
                    RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURLParams(urlParams));
                    ((PresentationQuery)this.Presentation).PerformQuery4Refresh();
                    return;
                }
                if (string.Compare(strConfigKey, "TSItemImagePath", true) == 0)
                {
                    string strOldConfigValue = dtSource.Rows[e.RowIndex]["ConfigValue"].ToString().TrimEnd(new char[0]);

                    // The list is shared with the dialog, so its first entry after the dialog
                    // closes becomes the new value. If the list is empty, the old value is kept.
                    List<string> lstImgPath = new List<string>();
                    if (strOldConfigValue != "")
                    {
                        lstImgPath.Add(strOldConfigValue);
                    }

                    using (frmImagePath f = new frmImagePath(lstImgPath))
                    {
                        f.ShowDialog();
                        if (lstImgPath.Count > 0)
                        {
                            strOldConfigValue = lstImgPath[0];
                        }
                    }

                    TSDataGridViewTextBoxCell cell = (TSDataGridViewTextBoxCell)(this.grdMain["ConfigValue", e.RowIndex]);
                    cell.Value = strOldConfigValue;
                    cell.CellButtonText = cell.Value.ToString().TrimEnd(new char[0]);
                    // The value is written and saved even when the dialog left it unchanged.
                    SaveConfigValue(cell);
                    return;
                }

                if (string.Compare(strConfigKey, "CompanyLogo", true) == 0)
                {
                    // This inner catch handles dialog or save failures for this key itself, so the
                    // outer handler is not reached.
                    try
                    {
                        TSDataGridViewTextBoxCell cell = (TSDataGridViewTextBoxCell)(this.grdMain["ConfigValue", e.RowIndex]);
                        CompanyLogo frmCompanyLogo = new CompanyLogo(
                            ZalveZa.PageCommon.CommonHelper.GetImageByCompanyLogo());
                        RequestPage.ShowDialogPage(frmCompanyLogo);
                        string strResult = frmCompanyLogo.ItemNCodeID;
                        // A non-empty result from the logo dialog stores 1, and anything else
                        // stores 0; the button text is blank either way.
                        if (string.Compare(strResult, "") != 0)
                        {
                            cell.CellButtonText = "";
                            cell.Value = 1;
                        }
                        else
                        {
                            cell.CellButtonText = "";
                            cell.Value = 0;
                        }
                        this.SaveConfigValue(cell);
                    }
                    catch (Exception ex)
                    {
                        ZalveZa.Helper.WinFunction.DealWithError(ex);
                    }
                    return;
                }

                if (string.Compare(strConfigKey, "SMSSetting", true) == 0)
                {
                    TSDataGridViewTextBoxCell cell = (TSDataGridViewTextBoxCell)(this.grdMain["ConfigValue", e.RowIndex]);
                    SMSSetting sms = new SMSSetting();
                    RequestPage.ShowDialogPage(sms);
                    int smsNum = sms.SMSSettingState;
                    // Only states 0, 1 and 2 are written to the cell; any other state leaves the
                    // cell as it was.
                    if (smsNum == 0)
                    {
                        cell.CellButtonText = "";
                        cell.Value = 0;
                    }
                    else if (smsNum == 1)
                    {
                        cell.CellButtonText = "";
                        cell.Value = 1;
                    }
                    else if (smsNum == 2)
                    {
                        cell.CellButtonText = "";
                        cell.Value = 2;
                    }
                    return;
                }

                if (string.Compare(strConfigKey, "FCResendProgram", true) == 0)
                {

                    TSDataGridViewTextBoxCell cell = (TSDataGridViewTextBoxCell)(this.grdMain["ConfigValue", e.RowIndex]);
                    DataTable dtBillType = GetBillType();
                    string logistics = cell.Value.ToString();
                    // The current stored id list is parsed with the same empty-piece skipping and
                    // Int16 conversion as in binding, so the dialog opens with those ids
                    // preselected.
                    string[] dowhatBillTypes = logistics.Split(',');
                    List<int> lstOld = new List<int>();
                    foreach (string item in dowhatBillTypes)
                    {
                        if (item != "")
                        {
                            lstOld.Add(Convert.ToInt16(item));
                        }
                    }

                    FaxResendConfig frmLogistics = new FaxResendConfig(dtBillType, lstOld);
                    RequestPage.ShowDialogPage(frmLogistics);

                    List<int> lstLogistcs = frmLogistics.LstChecked;
                    string strTmp = "";
                    int BillType;
                    string strIsDefault = ""; 
                    // Both the stored value and the display text are rebuilt in bill-table row
                    // order from the dialog's checked list. With rows 3→"A" and 5→"B" and
                    // LstChecked [5,3], the value becomes "3,5" and the text "[A],[B]".
                    foreach (DataRow drLogistics in dtBillType.Rows)
                    {
                        BillType = Convert.ToInt32(drLogistics["ConstValue"]);
                        if (lstLogistcs.Contains(BillType))
                        {
                            if (strIsDefault != "") strIsDefault += ",";
                            strIsDefault += "[" + drLogistics["ConstText"].ToString().TrimEnd(new char[0]) + "]";
                            if (strTmp != "")
                                strTmp += ",";
                            strTmp += BillType;
                        }

                    }
                    cell.CellButtonText = strIsDefault;
                    cell.Value = strTmp;
                    this.SaveConfigValue(cell);//保存

                    return;
                }

                if (string.Compare(strConfigKey, "DefaultMeterialLenght", true) == 0)
                {
                    TSDataGridViewTextBoxCell cell = (TSDataGridViewTextBoxCell)(this.grdMain["ConfigValue", e.RowIndex]);
                    // Converts the grid origin to screen coordinates and places the popup against
                    // the right edge of the clicked cell. For example, a grid origin at (100,200)
                    // and a cell rect of X=50, Y=30, Width=80 give a popup at (230,230).
                    Point ptGrid = this.grdMain.Parent.PointToScreen(new Point(this.grdMain.Location.X, this.grdMain.Location.Y));
                    MeterialLenghtConfig frmLenght = new MeterialLenghtConfig(cell.Value.ToString(), cell);
                    frmLenght.Tag = cell;
                    TSPopupContainer popup = new TSPopupContainer(this.grdMain, frmLenght);
                    frmLenght.mpopup = popup;
                    Rectangle rectCell = this.grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                    // Nothing is saved here; if the cell value changes, OnGridCellValueChanged
                    // saves this key.
                    popup.Show(new Point(ptGrid.X + rectCell.X + rectCell.Width, ptGrid.Y + rectCell.Y));
                    return;
                }

                if (string.Compare(strConfigKey, "TSCreateSameBill", true) == 0)
                {
                    TSDataGridViewTextBoxCell cell = (TSDataGridViewTextBoxCell)(this.grdMain["ConfigValue", e.RowIndex]);
                    BillParmValidateConfig cB = new BillParmValidateConfig(cell.Value.ToString().TrimEnd(new char[0]));
                    RequestPage.ShowDialogPage(cB);
                    string strConfig = cB.mstrConfigValue;
                    // The cell is updated and saved only when the dialog returns a non-empty value
                    // with exactly three '&' parts; otherwise the cell stays unchanged and nothing
                    // is saved.
                    if (strConfig != "")
                    {
                        string[] mutiArr = strConfig.Split(new char[]{'&'});
                        if (mutiArr.Length == 3)
                        {
                            bool use = false;
                            bool.TryParse(mutiArr[0], out use);
                            cell.CellButtonText = (use ? "已启用" : "未启用");
                            cell.Value = strConfig;
                            this.SaveConfigValue(cell);
                        }                        
                    }
                    return;
                }

                if (string.Compare(strConfigKey, "InvoiceDescriptionLong", true) == 0)
                {
                    // This dialog does not read or write the grid cell; it only shows the dialog.
                    InvoiceDescriptionLongConfig invoice = new InvoiceDescriptionLongConfig();
                    RequestPage.ShowDialogPage(invoice);
                    return;
                }
                // Together these two conditions select only the PTCustomBrandBarcodePrint key.
                if ((string.Compare(strConfigKey, "ChangBDBillCodingSpecRule", true) != 0) &&
                    (string.Compare(strConfigKey, "PTCustomBrandBarcodePrint", true) == 0))
                {
                    TSDataGridViewTextBoxCell cell = (TSDataGridViewTextBoxCell)(this.grdMain["ConfigValue", e.RowIndex]);
                    DataTable dtUser = GetBrandPrintUsers();
                    string logistics = cell.Value.ToString();
                    string[] dowhatBrandType = logistics.Split(',');
                    List<int> lstOld = new List<int>();
                    foreach (string item in dowhatBrandType)
                    {
                        if (item != "")
                        {
                            lstOld.Add(Convert.ToInt16(item));
                        }
                    }

                    PTCustomBrandBarcodePrintUser frmLogistics = new PTCustomBrandBarcodePrintUser(dtUser, lstOld);
                    RequestPage.ShowDialogPage(frmLogistics);

                    List<int> lstLogistcs = frmLogistics.LstChecked;
                    string strTmp = "";
                    int UserID;
                    string strIsDefault = "";

                    // Works like the bill-type rebuild but over the freshly fetched user table:
                    // checked UserIDs become the comma-separated value, and LoginNameCurr values
                    // become the bracketed text, both in user-table row order.
                    foreach (DataRow drLogistics in dtUser.Rows)
                    {
                        UserID = Convert.ToInt32(drLogistics["UserID"]);
                        if (lstLogistcs.Contains(UserID))
                        {
                            if (strIsDefault != "") strIsDefault += ",";
                            strIsDefault += "[" + drLogistics["LoginNameCurr"].ToString().TrimEnd(new char[0]) + "]";
                            if (strTmp != "")
                                strTmp += ",";
                            strTmp += UserID;
                        }

                    }
                    cell.CellButtonText = strIsDefault;
                    cell.Value = strTmp;
                    this.SaveConfigValue(cell);//保存

                    return;
                }
            }

            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        protected override void OnBeforeSaveConfigValue(TSDataGridViewTextBoxCell cell, string strConfigKey, ref bool canceled)
        {
            base.OnBeforeSaveConfigValue(cell, strConfigKey, ref canceled);
        }

        /// <summary>
        /// Blocks editing of the prompt length unless the prompt-use setting is on.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                string strConfigKey = ((DataRowView)this.grdMain.Rows[e.RowIndex].DataBoundItem)["ConfigKey"].ToString().TrimEnd(new char[0]);

                if (string.Compare(strConfigKey, "TSInputStepPromptLength", true) == 0)
                {
                    string strUse = this.GetCurrentConfigValue("TSInputStepPromptUse");
                    // The use value is read as an integer: "0" cancels the edit and "1" allows it.
                    // Non-numeric text throws, the error goes to DealWithError, and the edit stays
                    // allowed.
                    e.Cancel = !Convert.ToBoolean(Convert.ToInt32(strUse));
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        private void grdMain_BoolCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                string strConfigKey = ((DataRowView)this.grdMain.Rows[e.RowIndex].DataBoundItem)["ConfigKey"].ToString().TrimEnd(new char[0]);
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_CellPromptReturn(object sender, CellPromptReturnArgs e)
        {
            try
            {
                string strConfigKey = ((DataRowView)this.grdMain.Rows[e.RowIndex].DataBoundItem)["ConfigKey"].ToString().TrimEnd(new char[0]);
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The base handling runs first, then keys that need follow-up work are matched.
        /// </summary>
        protected override void OnGridCellValueChanged(TSDataGridViewTextBoxCell cell)
        {
            base.OnGridCellValueChanged(cell);

            string strKeyName = ((DataRowView)this.grdMain.Rows[cell.RowIndex].DataBoundItem)["ConfigKey"].ToString().TrimEnd(new char[0]);

            if (string.Compare(strKeyName, "TSInputStepPromptUse", true) == 0)
            {
                // Switching prompt use on seeds the length with "0", and switching it off clears
                // the length, so the two settings stay consistent.
                bool use = Convert.ToBoolean(Convert.ToInt32(this.GetCellConfigValue(cell)));
                if (use)
                {
                    SetCurrentConfigValue("TSInputStepPromptLength", "0");
                }
                else
                {
                    SetCurrentConfigValue("TSInputStepPromptLength", "");
                }
                return;
            }

            if (string.Compare(strKeyName, "DefaultMeterialLenght", true) == 0)
            {
                // Values changed through the length popup are persisted here, because the
                // button-click branch only opens the popup.
                SaveConfigValue(cell);
                return;
            }
        }

        #region 获取单据类型

        /// <summary>
        /// 获取单据类型
        /// </summary>
        /// <returns></returns>
        DataTable GetBillType()
        {
            // Returns the cached table when it exists, so the query and the column check below run
            // only once per instance.
            if (mdtBillType != null)
            {
                return mdtBillType;
            }
            int iReturn = 0;
            CYSAREX.Data.Contants.enDataProxyError enumDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string strErrorMsg = "";
            // Loads the bill types filtered to FieldName='FaxFailedReason'. Callers read the
            // ConstValue and ConstText columns, and the return code, error kind and message go to
            // ParseDBReturn.
            mdtBillType = WSSynCaller.GetOnePage(false, 18700, "FieldName='FaxFailedReason'", ref iReturn, ref enumDataProxyError, ref strErrorMsg).Table;
            ZalveZa.Helper.WinFunction.ParseDBReturn(iReturn, enumDataProxyError, strErrorMsg);
            // Adds the IsChecked column only if it is missing, so repeated calls never try to add
            // it twice.
            if (!(mdtBillType.Columns.Contains("IsChecked")))
            {
                mdtBillType.Columns.Add("IsChecked", typeof(int));
            }                    
            return mdtBillType;
        }
        #endregion


        #region 获取品牌条码打印用户
        /// <summary>
        /// 获取品牌条码打印用户
        /// </summary>
        /// <returns></returns>
        DataTable GetBrandPrintUsers()
        {
            // Runs a fresh query with no filter on every call and returns its table. Callers read
            // its UserID and LoginNameCurr columns.
            int iReturn = 0;
            CYSAREX.Data.Contants.enDataProxyError enumDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string strErrorMsg = "";
            return WSSynCaller.GetOnePage(false, 1000, "", ref iReturn, ref enumDataProxyError, ref strErrorMsg).Table;
        }


        #endregion

        #region 获取会计期间
        /// <summary>
        /// 获取会计期间
        /// </summary>
        /// <returns></returns>
        private string DealWithFiscalPeriod(int intFiscalPeriodID)
        {
            // Looks up one fiscal period by id and formats it as year "年" and period "月" using its
            // FiscalYear and FiscalPeriod columns.
            int iReturn = 0;
            enDataProxyError enumDataProxyError = default(enDataProxyError);
            string strErrorMsg = "";
            DataView dvTable = WSSynCaller.GetOnePage(false, 32100, "FiscalPeriodID=" + intFiscalPeriodID.ToString(), ref iReturn, ref enumDataProxyError, ref strErrorMsg);
            ZalveZa.Helper.WinFunction.ParseDBReturn(iReturn, enumDataProxyError, strErrorMsg);

            string result = "";
            // When no row matches, the empty result leaves the cell's button text blank.
            if (dvTable.Count > 0)
            {
                result = string.Format("{0}年{1}月",
                    dvTable[0]["FiscalYear"].ToString().TrimEnd(new char[0]),
                    dvTable[0]["FiscalPeriod"].ToString().TrimEnd(new char[0]));
            }

            return result;
        }
        #endregion
    }
}
