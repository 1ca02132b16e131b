/*
 * Turns a button action name into work on the query page and runs it. The action string is mapped
 * to a call code in one of two ways: built-in prefixes (report preview, direct print and fax,
 * continuous printing, report templates) set it directly, and any other action looks up its code
 * and caption in the business button table. The code may hold several '&'-separated steps, such as
 * stored procedure calls over selected rows, refreshes, dialogs or reports, and they run in order.
 * A loading message brackets the run, and AfterPerformAction receives the rows selected at the
 * start plus any rows that succeeded. Report IDs and template indexes are kept in fields that
 * later actions reuse.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.Controls;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.Constants;
using ZalveZa.ReportPreview;
using ZalveZa.UIBase;

using System.Runtime.CompilerServices;
using ZalveZa.Plugin;

namespace ZalveZa.Presentation
{
    public partial class PresentationQuery
    {
        /// <summary>
        /// 执行操作
        /// </summary>
        /// <param name="strAction"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void PerformAction(string strAction)
        {
            // BeforePerformAction runs before anything else. When it sets the cancel flag, the
            // method returns before it writes the action log or shows a loading message, and
            // AfterPerformAction is not called.
            bool cancelExecuteDB;
            BeforePerformAction(strAction, out cancelExecuteDB);
            if (cancelExecuteDB)
            {
                return;
            }
            // The action log is only appended to once it already holds text. For example, action
            // "btnSave" with BizObjID 101 and page title "Orders" appends "[btnSave-101-Orders]".
            if (ZalveZa.Helper.WinFunction.gs_ActionLog != "")
            {
                ZalveZa.Helper.WinFunction.gs_ActionLog = ZalveZa.Helper.WinFunction.gs_ActionLog
                    + string.Format("[{0}-{1}-{2}]", strAction, BizObjID, PageTitle);
            }
            // Closing the page and picking back multiple records return at once. They skip the
            // call-code parsing, the loading message and AfterPerformAction.
            if (strAction == "btnClose")
            {
                CloseUIPage();
                return;
            }
            if (strAction == "_PickBack")
            {
                PickBackMultiRecord();
                return;
            }

            // strMType receives the call code, which can be several '&'-joined steps.
            // strShowMessage receives the button caption for messages and logs. idx is the
            // continuous-report index. arPermission only matters for the continuous report steps
            // and keeps Preview unless a continuous prefix sets it.
            string strMType = "";
            string strShowMessage = "";
            int idx = -1;
            AdapterButtonBase.ContinuouslyButtonType arPermission = AdapterButtonBase.ContinuouslyButtonType.Preview;

            // This branch needs a preview report ID above zero configured on the button. If the ID
            // is zero or less, plain "PreviewReport" matches none of the later prefix branches and
            // falls through to the button table lookup at the end.
            if (strAction == "PreviewReport" && GetPreviewReportID((AdapterButtonBase)AdapterButton) > 0)
            {
                mPreviewReportID = GetPreviewReportID((AdapterButtonBase)AdapterButton);
                strMType = "PRT";
                SetReportID(mPreviewReportID);
            }
            else if (strAction != "PreviewReport" && strAction.StartsWith("PreviewReport"))
            {
                // The report ID is read from the text after the prefix. For example,
                // "PreviewReport12" gives Substring(13) = "12", so mPreviewReportID becomes 12 and
                // the action is renamed to plain "PreviewReport" for the later steps.
                if (int.TryParse(strAction.Substring("PreviewReport".Length), out mPreviewReportID))
                {
                    strAction = "PreviewReport";
                    strMType = "PRT";
                    SetReportID(mPreviewReportID);
                }
                else
                {
                    // When TryParse fails, mPreviewReportID is set to 0 and strMType stays empty.
                    // After the error the method still enters the try block, but no case runs, and
                    // AfterPerformAction gets the action name with its suffix still on it.
                    ShowReportIdError("Preview");
                }
            }
            else if (strAction == "DirectPrint" && GetDirectPrintReportID((AdapterButtonBase)AdapterButton) > 0)
            {
                // Direct print follows the preview pattern. The ID comes from the button
                // configuration and is stored in mDirectPrintReportID, which the PrintContinuously
                // branch reads later.
                mDirectPrintReportID = GetDirectPrintReportID((AdapterButtonBase)AdapterButton);
                strMType = "DP";
                SetReportID(mDirectPrintReportID);
            }
            else if (strAction != "DirectPrint" && strAction.StartsWith("DirectPrint"))
            {
                if (int.TryParse(strAction.Substring("DirectPrint".Length), out mDirectPrintReportID))
                {
                    strAction = "DirectPrint";
                    strMType = "DP";
                    SetReportID(mDirectPrintReportID);
                }
                else
                {
                    ShowReportIdError("DirectPrint");
                }
            }
            else if (strAction == "DirectFax" && GetDirectFaxReportID((AdapterButtonBase)AdapterButton) > 0)
            {
                // The fax branches store the report ID but, unlike preview and print, do not call
                // SetReportID.
                mDirectFaxReportID = GetDirectFaxReportID((AdapterButtonBase)AdapterButton);
                strMType = "DF";
            }
            else if (strAction != "DirectFax" && strAction.StartsWith("DirectFax"))
            {
                // For example, "DirectFax7" sets mDirectFaxReportID to 7. The suffix goes through
                // Convert.ToInt32, so a non-numeric suffix throws here, before the try block, and
                // no loading message or AfterPerformAction follows.
                mDirectFaxReportID = Convert.ToInt32(strAction.Substring("DirectFax".Length));
                strAction = "DirectFax";
                strMType = "DF";
            }
            else if (strAction.StartsWith("PreviewContinuously"))
            {
                // For example, "PreviewContinuously2" sets idx to 2, which later chooses the
                // continuous report row. The report ID passed to SetReportID is whatever
                // mPreviewReportID holds from an earlier preview action.
                arPermission = AdapterButtonBase.ContinuouslyButtonType.Preview;
                idx = Convert.ToInt32(strAction.Substring("PreviewContinuously".Length));
                strAction = "PreviewContinuously";
                strMType = "BPP";
                SetReportID(mPreviewReportID);
            }
            else if (strAction.StartsWith("PrintContinuously"))
            {
                // Continuous printing uses the direct-print report ID left by an earlier
                // DirectPrint action and marks the permission type as Print for PrintContinuously.
                arPermission = AdapterButtonBase.ContinuouslyButtonType.Print;
                idx = Convert.ToInt32(strAction.Substring("PrintContinuously".Length));
                strAction = "PrintContinuously";
                strMType = "BDP";
                SetReportID(mDirectPrintReportID);
            }
            else if (strAction.StartsWith("FaxContinuously"))
            {
                // Continuous fax and ambassador only set the permission type, the index and the
                // call code. Neither calls SetReportID.
                arPermission = AdapterButtonBase.ContinuouslyButtonType.Fax;
                idx = Convert.ToInt32(strAction.Substring("FaxContinuously".Length));
                strAction = "FaxContinuously";
                strMType = "BDF";
            }
            else if (strAction.StartsWith("AmbassadorContinuously"))
            {
                arPermission = AdapterButtonBase.ContinuouslyButtonType.Ambassador;
                idx = Convert.ToInt32(strAction.Substring("AmbassadorContinuously".Length));
                strAction = "AmbassadorContinuously";
                strMType = "BDA";
            }
            else if (strAction == "GenReportTemp")
            {
                // Plain "GenReportTemp" only selects template index 0 when GetTemplates(true)
                // returns no templates. Otherwise strMType stays empty, the try block runs with no
                // matching case, and only the messages and AfterPerformAction take effect.
                if (_obj.ReportTemplates.GetTemplates(true).Count == 0)
                {
                    mReportTemplateIndex = 0;
                    strMType = "GRT";
                }
            }
            else if (strAction.StartsWith("GenReportTemp"))
            {
                // For example, "GenReportTemp3" sets mReportTemplateIndex to 3 before generating
                // the template.
                mReportTemplateIndex = Convert.ToInt32(strAction.Substring("GenReportTemp".Length));
                strAction = "GenReportTemp";
                strMType = "GRT";
            }
            else
            {
                // The filter is set on the table's shared DefaultView, so it stays in place after
                // this method returns. Single quotes are doubled for the filter syntax: action a'b
                // gives MTButtonAction='a''b'. Code and caption are read only when exactly one
                // button row matches.
                DataView dataView = GetBizMTButton().DefaultView;
                dataView.RowFilter = "MTButtonAction='" + strAction.Replace("'", "''") + "'";
                if (dataView.Count == 1)
                {
                    strMType = dataView[0]["ButtonCall"].ToString().Trim();
                    strShowMessage = dataView[0]["MTButtonText"].ToString().Trim();
                }
                // Unknown or ambiguous actions return here, before the loading message is shown,
                // so AfterPerformAction is not called for them.
                if (strMType == "")
                {
                    return;
                }
            }

            // The caption is shown in angle brackets after the prefix. For example, caption "Save"
            // gives 正在执行<Save>. Without a caption, only the prefix is shown.
            string strLoadingMessage = "正在执行";
            if (!string.IsNullOrEmpty(strShowMessage))
            {
                strLoadingMessage = strLoadingMessage + "<" + strShowMessage + ">";
            }
            strLoadingMessage = strLoadingMessage + "";
            // selectLine captures the selection before any step changes it. sucessRows stays null
            // unless mbReadSucessRows is set, which is why every Add below is guarded by that
            // flag.
            List<DataRow> selectLine = null;
            List<DataRow> sucessRows = null;
            bool isFailture = false;
            try
            {
                // The loading message is raised with false here and again with true in the finally
                // block, so the two calls pair up on every path through the try, including early
                // returns.
                OnUIPerformActionShowMsg(new UIPerformActionShowMsgEventArgs(strLoadingMessage, false));
                //传递本次选择行上下行号..
                if (_Result != null)
                {
                    selectLine = _Result.ReadSelectedLine();
                }
                if (mbReadSucessRows) sucessRows = new List<DataRow>(0);

                // permType is declared outside the loop, so a value parsed from a "DPV-n" step
                // stays in place for the rest of the steps. Only the DPV case reads it.
                int permType = 0;
                // Steps run left to right. For example, "SP-5&RG" splits into "SP-5" and "RG": the
                // stored procedure runs first, and the grid refresh runs only if the procedure did
                // not return early.
                string[] mTypes = strMType.Split(new char[] { '&' });
                for (int i = 0; i < mTypes.Length; i++)
                {
                    // Trimming and upper-casing make call codes case-insensitive. spType and
                    // spType2 reset for each step, so a number given on one step never carries
                    // over to the next.
                    string mType = mTypes[i].Trim().ToUpper();
                    int spType = 0;
                    int spType2 = 0;
                    // The dash must come after the first character for the split to happen. For
                    // example, "SP-5" gives mType "SP" and spType 5. "SAO-2" takes this branch
                    // through its "SA" prefix. If the number after the dash fails to convert, the
                    // message is shown, spType stays 0, and most of these cases then skip the
                    // step.
                    if (mType.IndexOf('-') > 0
                        && (mType.StartsWith("SP") || mType.StartsWith("SMI") || mType.StartsWith("SA")
                            || mType.StartsWith("HSA") || mType.StartsWith("SC") || mType.StartsWith("HSC")
                            || mType.StartsWith("SAO")))
                    {
                        string[] parts = mType.Split(new char[] { '-' });
                        mType = parts[0].Trim();
                        try
                        {
                            spType = Convert.ToInt32(parts[1]);
                        }
                        catch
                        {
                            WinFunction.ShowNormalMessage("Please specify the SPType.");
                        }
                    }
                    else if (mType.StartsWith("SMO"))
                    {
                        // SMO takes two numbers. "SMO-3" gives spType 3 and spType2 0. "SMO-3+4"
                        // gives spType 3 and spType2 4.
                        if (mType.IndexOf('-') > 0)
                        {
                            string[] parts = mType.Split(new char[] { '-' });
                            mType = parts[0].Trim();
                            try
                            {
                                if (parts[1].IndexOf('+') < 0)
                                {
                                    spType = Convert.ToInt32(parts[1]);
                                    spType2 = 0;
                                }
                                else
                                {
                                    string[] types = parts[1].Trim().Split(new char[] { '+' });
                                    spType = Convert.ToInt32(types[0]);
                                    spType2 = Convert.ToInt32(types[1]);
                                }
                            }
                            catch
                            {
                                WinFunction.ShowNormalMessage("Please specify the SPType.");
                            }
                        }
                        else if (mType.IndexOf('+') > 0)
                        {
                            // With no dash, "SMO+4" gives mType "SMO", spType 0 and spType2 4.
                            try
                            {
                                string[] types = mType.Trim().Split(new char[] { '+' });
                                mType = types[0].Trim();
                                spType = 0;
                                spType2 = Convert.ToInt32(types[1]);
                            }
                            catch
                            {
                                WinFunction.ShowNormalMessage("Please specify the SPType.");
                            }
                        }
                    }
                    else if (mType.StartsWith("DPV") && mType.IndexOf('-') > 0)
                    {
                        // "DPV-2" sets permType to 2, which is then passed on as
                        // INeedOpPermission.
                        string[] parts = mType.Split(new char[] { '-' });
                        mType = parts[0].Trim();
                        try
                        {
                            permType = Convert.ToInt32(parts[1]);
                        }
                        catch
                        {
                            WinFunction.ShowNormalMessage("Please specify the PermType.");
                        }
                    }

                    // A code that matches no case, including an empty code, does nothing, and the
                    // loop moves on to the next step.
                    switch (mType)
                    {
                        case "RCV":
                            _obj.RefreshCurrentView(GetCurrentViewKey());
                            break;
                        case "RG":
                            RefreshGridIfNoErr();
                            break;
                        case "SP":
                            {
                                // SP runs once for the whole page, not once per row. A missing or
                                // zero spType skips it without a message. If ExecDBAction reports
                                // failure, the method returns, the remaining steps are skipped,
                                // and the finally block still calls AfterPerformAction.
                                if (spType <= 0) break;
                                string logMoreInfo = OnGetLogMoreInfo4MT(null, "", strShowMessage);
                                DBActionExecOutParms outParms;
                                _obj.PerformDBAction(OperationNCodeClassID, "", logMoreInfo, strAction, spType, 0L, out outParms);
                                bool outerIsFailture = false;
                                ExecDBAction(strAction, false, outParms, out outerIsFailture);
                                if (outerIsFailture)
                                {
                                    return;
                                }
                                break;
                            }
                        case "SMI":
                            {
                                string logMoreInfo = OnGetLogMoreInfo4MT(null, "", strShowMessage);
                                DBActionExecOutParms outParms;
                                // The multi-input data has to be stored on _obj before the submit
                                // reads it. SMI has no spType check, so it also runs with 0.
                                // Passing true to ExecDBAction marks it as a multi-input call.
                                _obj.MultiInputDS = GetMultiInput();
                                _obj.MultiInputSubmit(OperationNCodeClassID, "", logMoreInfo, strAction, spType, 0L, out outParms);
                                bool outerIsFailture = false;
                                ExecDBAction(strAction, true, outParms, out outerIsFailture);
                                if (outerIsFailture)
                                {
                                    return;
                                }
                                break;
                            }
                        case "SMO":
                            {
                                string logMoreInfo = OnGetLogMoreInfo4MT(null, "", strShowMessage);
                                DBActionExecOutParms outParms;
                                // The transaction receives both numbers parsed from the SMO step,
                                // for example 3 and 4 from "SMO-3+4".
                                _obj.MultiInputTransaction(OperationNCodeClassID, "", logMoreInfo, strAction, spType, spType2, 0L, out outParms);
                                bool outerIsFailture = false;
                                ExecDBAction(strAction, true, outParms, out outerIsFailture);
                                if (outerIsFailture)
                                {
                                    return;
                                }
                                break;
                            }
                        case "SA":
                        case "SAO":
                            {
                                // SA and SAO run one DB action per selected row, in the selection
                                // order, and do not skip repeated keys.
                                if (spType <= 0) break;
                                List<DataRow> rows = _Result.ReadSelectedLine();
                                // Handlers receive the row list and the action before the empty
                                // check, so they run even when nothing is selected.
                                OnSAGetRows(new SAGetRowsArgs(rows, strAction));
                                if (rows == null || rows.Count == 0)
                                {
                                    MessageBox.Show("请选择需要执行操作的数据行。");
                                    return;
                                }
                                DataTable firstTable = rows[0].Table;
                                bool isNCode = firstTable.Columns.Contains("NCodeClassID");
                                // On the Standard client, the per-row code comes from the DCode
                                // column. On other clients it comes from the column named by
                                // BUSINESSNAME. If that column is missing from the result table,
                                // opCode stays empty.
                                string codeColumn = ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.Standard
                                    ? _obj.DCodeColumnName : _obj.BUSINESSNAME;
                                bool isDCode = firstTable.Columns.Contains(codeColumn);
                                foreach (DataRow row in rows)
                                {
                                    int opNCodeClsID = 0;
                                    if (isNCode && row["NCodeClassID"] != DBNull.Value)
                                    {
                                        opNCodeClsID = Convert.ToInt32(row["NCodeClassID"]);
                                    }
                                    string opCode = "";
                                    if (isDCode)
                                    {
                                        opCode = row[codeColumn].ToString().Trim();
                                    }
                                    string logMoreInfo = OnGetMultiInputLogMoreInfo(
                                        new GetMultiInputLogMoreInfoEventArgs(BizObjID, opNCodeClsID, spType, row));
                                    logMoreInfo = OnGetLogMoreInfo4MT(row, logMoreInfo, strShowMessage);
                                    DBActionExecOutParms outParms;
                                    _obj.PerformDBAction(opNCodeClsID, opCode, logMoreInfo, row, strAction, spType, 0L, out outParms);
                                    bool outerIsFailture = false;
                                    ExecDBAction(strAction, false, outParms, out outerIsFailture);
                                    // For SAO, the first row of the procedure's "OUT" table is
                                    // written back into the grid row. This happens before the
                                    // failure check, so a failing row can still receive output
                                    // values.
                                    if (mType == "SAO" && outParms.OutDataSet.Tables.Contains("OUT"))
                                    {
                                        DataTable outTable = outParms.OutDataSet.Tables["OUT"];
                                        if (outTable != null && outTable.Rows.Count > 0)
                                        {
                                            DataRow outRow = outTable.Rows[0];
                                            DataTable rowTable = row.Table;
                                            for (int c = 0; c < outTable.Columns.Count; c++)
                                            {
                                                string outColumn = outTable.Columns[c].ColumnName;
                                                // Output columns carry one leading character before
                                                // the target name. For example, out column "OStatus"
                                                // is written to "Status". Columns the row table
                                                // lacks are ignored.
                                                string targetColumn = outColumn.Substring(1);
                                                if (rowTable != null && rowTable.Columns.Contains(targetColumn)
                                                    && row[targetColumn] != outRow[outColumn])
                                                {
                                                    row[targetColumn] = outRow[outColumn];
                                                }
                                            }
                                        }
                                    }
                                    // A failure stops the remaining rows. Rows handled before it
                                    // are already in sucessRows, and AfterPerformAction still
                                    // receives them from the finally block.
                                    if (outerIsFailture)
                                    {
                                        return;
                                    }
                                    if (mbReadSucessRows)
                                    {
                                        sucessRows.Add(row);
                                    }
                                }
                                break;
                            }
                        case "HSA":
                            {
                                if (spType <= 0) break;
                                List<DataRow> rows = _Result.ReadSelectedLine();
                                OnSAGetRows(new SAGetRowsArgs(rows, strAction));
                                if (rows == null || rows.Count == 0)
                                {
                                    MessageBox.Show("请选择需要执行操作的数据行。");
                                    return;
                                }
                                DataTable firstTable = rows[0].Table;
                                bool isNCode = firstTable.Columns.Contains("NCodeClassID");
                                string codeColumn = ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.Standard
                                    ? _obj.DCodeColumnName : _obj.BUSINESSNAME;
                                bool isDCode = firstTable.Columns.Contains(codeColumn);
                                // HSA works like SA but also watches the primary key and an
                                // optional _RowType column, so it can skip rows that have no key.
                                bool isRowType = firstTable.Columns.Contains("_RowType");
                                List<MultiDBActionParms> multiParms = null;
                                // Batch mode applies only on the Standard client with
                                // IsMultiExecute, and only for the approve and submit actions. In
                                // that mode the rows are collected and run later through the
                                // progress dialog instead of one call at a time.
                                if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.Standard
                                    && _obj.IsMultiExecute)
                                {
                                    if (strAction == approvebtn || strAction == MTButtonAction_Submit)
                                    {
                                        multiParms = new List<MultiDBActionParms>(0);
                                    }
                                }
                                object lastKey = null;
                                foreach (DataRow row in rows)
                                {
                                    // A row is skipped only when it has no key and its _RowType is
                                    // "9999". Other rows without a key are still processed.
                                    object key = row[PKey];
                                    if ((key == DBNull.Value || key == null) && isRowType
                                        && row["_RowType"].ToString() == "9999")
                                    {
                                        continue;
                                    }
                                    // Only a key equal to the previous row's key is skipped. For
                                    // example, keys A, A, B, A run as A, B, A, because the
                                    // comparison looks at adjacent rows only.
                                    bool isSameRecord = false;
                                    if (lastKey != null)
                                    {
                                        isSameRecord = object.Equals(lastKey, key);
                                    }
                                    lastKey = key;
                                    if (isSameRecord)
                                    {
                                        continue;
                                    }
                                    int opNCodeClsID = 0;
                                    if (isNCode && row["NCodeClassID"] != DBNull.Value)
                                    {
                                        opNCodeClsID = Convert.ToInt32(row["NCodeClassID"]);
                                    }
                                    string opCode;
                                    if (isDCode)
                                    {
                                        opCode = row[codeColumn].ToString().Trim();
                                    }
                                    else
                                    {
                                        // When there is no code column, the trimmed key text is
                                        // used as the operation code.
                                        opCode = key.ToString().Trim();
                                    }
                                    string logMoreInfo = OnGetMultiInputLogMoreInfo(
                                        new GetMultiInputLogMoreInfoEventArgs(BizObjID, opNCodeClsID, spType, row));
                                    logMoreInfo = OnGetLogMoreInfo4MT(row, logMoreInfo, strShowMessage);
                                    if (multiParms != null)
                                    {
                                        multiParms.Add(new MultiDBActionParms(opNCodeClsID, opCode, logMoreInfo, row, strAction, 0L));
                                    }
                                    else
                                    {
                                        DBActionExecOutParms outParms;
                                        _obj.PerformDBAction(opNCodeClsID, opCode, logMoreInfo, row, strAction, spType, 0L, out outParms);
                                        bool outerIsFailture = false;
                                        ExecDBAction(strAction, false, outParms, out outerIsFailture);
                                        if (outerIsFailture)
                                        {
                                            return;
                                        }
                                        // The extra hook runs only after a row's action succeeds,
                                        // and a failure it reports does not stop the loop.
                                        OnHSAExtraAction(strAction, row, out outerIsFailture);
                                        if (mbReadSucessRows)
                                        {
                                            sucessRows.Add(row);
                                        }
                                    }
                                }
                                // The progress dialog only opens in batch mode with at least one
                                // row collected.
                                if (multiParms == null || multiParms.Count <= 0) break;
                                // The return-data handler is attached before the modal ShowDialog
                                // so it receives results while the batch runs. Afterwards
                                // sucessRows is replaced by the dialog's key list, whatever
                                // mbReadSucessRows is.
                                using (frmMultiExecute2_Progress messageBoxShowTimerForm = new frmMultiExecute2_Progress(_obj, _obj.BUSINESSNAME, "单号",
                                    multiParms, spType, strAction == MTButtonAction_Submit))
                                {
                                    messageBoxShowTimerForm.MultiExecuteReturnDataEvent += new MultiExecuteReturnDataEventHandler(GetMultiExecuteReturnDataHandler);
                                    messageBoxShowTimerForm.ShowDialog();
                                    sucessRows = messageBoxShowTimerForm.ListPrimaryOfKey;
                                }
                                break;
                            }
                        case "SC":
                            {
                                if (spType <= 0) break;
                                // SC reads the rows whose checkboxes are ticked rather than the
                                // highlighted lines. It always uses DCodeColumnName and does not
                                // skip repeated keys.
                                List<DataRow> rows = (AdapterResult as AdapterResultGrid).ReadSelectedCheckBox();
                                if (rows == null || rows.Count == 0)
                                {
                                    MessageBox.Show("请选择需要执行操作的数据行。");
                                    return;
                                }
                                DataTable firstTable = rows[0].Table;
                                bool isNCode = firstTable.Columns.Contains("NCodeClassID");
                                bool isDCode = firstTable.Columns.Contains(_obj.DCodeColumnName);
                                foreach (DataRow row in rows)
                                {
                                    int opNCodeClsID = 0;
                                    if (isNCode && row["NCodeClassID"] != DBNull.Value)
                                    {
                                        opNCodeClsID = Convert.ToInt32(row["NCodeClassID"]);
                                    }
                                    string opCode = "";
                                    if (isDCode)
                                    {
                                        opCode = row[_obj.DCodeColumnName].ToString().Trim();
                                    }
                                    string logMoreInfo = OnGetMultiInputLogMoreInfo(
                                        new GetMultiInputLogMoreInfoEventArgs(BizObjID, opNCodeClsID, spType, row));
                                    logMoreInfo = OnGetLogMoreInfo4MT(row, logMoreInfo, strShowMessage);
                                    DBActionExecOutParms outParms;
                                    _obj.PerformDBAction(opNCodeClsID, opCode, logMoreInfo, row, strAction, spType, 0L, out outParms);
                                    bool outerIsFailture = false;
                                    ExecDBAction(strAction, false, outParms, out outerIsFailture);
                                    if (outerIsFailture)
                                    {
                                        return;
                                    }
                                    if (mbReadSucessRows)
                                    {
                                        sucessRows.Add(row);
                                    }
                                }
                                break;
                            }
                        case "HSC":
                            {
                                if (spType <= 0) break;
                                // HSC uses checkbox rows, skips every row without a key, and skips
                                // a key equal to the previous row's key. Unlike SA and HSA, it
                                // does not raise OnSAGetRows.
                                List<DataRow> rows = (AdapterResult as AdapterResultGrid).ReadSelectedCheckBox();
                                if (rows == null || rows.Count == 0)
                                {
                                    MessageBox.Show("请选择需要执行操作的数据行。");
                                    return;
                                }
                                DataTable firstTable = rows[0].Table;
                                bool isNCode = firstTable.Columns.Contains("NCodeClassID");
                                string codeColumn = ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.Standard
                                    ? _obj.DCodeColumnName : _obj.BUSINESSNAME;
                                bool isDCode = firstTable.Columns.Contains(codeColumn);
                                object lastKey = null;
                                foreach (DataRow row in rows)
                                {
                                    object key = row[PKey];
                                    if (key == DBNull.Value || key == null)
                                    {
                                        continue;
                                    }
                                    bool isSameRecord = false;
                                    if (lastKey != null)
                                    {
                                        isSameRecord = object.Equals(lastKey, key);
                                    }
                                    lastKey = key;
                                    if (isSameRecord)
                                    {
                                        continue;
                                    }
                                    int opNCodeClsID = 0;
                                    if (isNCode && row["NCodeClassID"] != DBNull.Value)
                                    {
                                        opNCodeClsID = Convert.ToInt32(row["NCodeClassID"]);
                                    }
                                    string opCode;
                                    if (isDCode)
                                    {
                                        opCode = row[codeColumn].ToString().Trim();
                                    }
                                    else
                                    {
                                        opCode = key.ToString().Trim();
                                    }
                                    string logMoreInfo = OnGetMultiInputLogMoreInfo(
                                        new GetMultiInputLogMoreInfoEventArgs(BizObjID, opNCodeClsID, spType, row));
                                    logMoreInfo = OnGetLogMoreInfo4MT(row, logMoreInfo, strShowMessage);
                                    DBActionExecOutParms outParms;
                                    _obj.PerformDBAction(opNCodeClsID, opCode, logMoreInfo, row, strAction, spType, 0L, out outParms);
                                    bool outerIsFailture = false;
                                    ExecDBAction(strAction, false, outParms, out outerIsFailture);
                                    if (outerIsFailture)
                                    {
                                        return;
                                    }
                                    if (mbReadSucessRows)
                                    {
                                        sucessRows.Add(row);
                                    }
                                }
                                break;
                            }
                        // C1 passes only the action, while C2 and C3 also pass the call code so
                        // one handler can tell them apart.
                        case "C1":
                            OnCustomAction(strAction);
                            break;
                        case "C2":
                        case "C3":
                            OnCustomActionWithType(strAction, mType);
                            break;
                        case "PP":
                            RequestReport(enRequestReportActionType.Preview, null);
                            break;
                        case "CS":
                            CloseUIPage();
                            break;
                        case "LP":
                            PerformQuery();
                            break;
                        case "OA":
                            OpenDetailToAdd();
                            break;
                        case "OF":
                            {
                                // The criteria load arguments are created once and reused
                                // afterwards. Only the tab page type changes between the query
                                // (OF), order (OFO) and result (OFT) tabs before the filter opens.
                                if (m_CriteriaOnLoadArgs == null)
                                {
                                    m_CriteriaOnLoadArgs = new UICriteriaOnLoadArgs(UICriteriaOnLoadArgs.enTabPageType.tpQuery);
                                }
                                else
                                {
                                    m_CriteriaOnLoadArgs.TabPageType = UICriteriaOnLoadArgs.enTabPageType.tpQuery;
                                }
                                bool openCanceled;
                                OpenFilter(true, out openCanceled);
                                break;
                            }
                        case "OFO":
                            {
                                if (m_CriteriaOnLoadArgs == null)
                                {
                                    m_CriteriaOnLoadArgs = new UICriteriaOnLoadArgs(UICriteriaOnLoadArgs.enTabPageType.tpOrder);
                                }
                                else
                                {
                                    m_CriteriaOnLoadArgs.TabPageType = UICriteriaOnLoadArgs.enTabPageType.tpOrder;
                                }
                                bool openCanceled;
                                OpenFilter(true, out openCanceled);
                                break;
                            }
                        case "OFT":
                            {
                                if (m_CriteriaOnLoadArgs == null)
                                {
                                    m_CriteriaOnLoadArgs = new UICriteriaOnLoadArgs(UICriteriaOnLoadArgs.enTabPageType.tpResult);
                                }
                                else
                                {
                                    m_CriteriaOnLoadArgs.TabPageType = UICriteriaOnLoadArgs.enTabPageType.tpResult;
                                }
                                bool openCanceled;
                                OpenFilter(true, out openCanceled);
                                break;
                            }
                        case "OE":
                            OpenDetailToEdit();
                            break;
                        case "OV":
                            OpenDetailToView();
                            break;
                        case "VCV":
                            ValidateMultiInput();
                            break;
                        case "PI":
                            PrintImmediately();
                            break;
                        case "PA":
                            PerformAudit(strShowMessage);
                            break;
                        case "PO":
                            PickBackSingleRecord();
                            break;
                        case "PM":
                            PickBackMultiRecord();
                            break;
                        case "FR":
                            OpenFastReport();
                            break;
                        case "RTC":
                            ReturnToCaller();
                            break;
                        case "RTCE":
                            ReturnToCallerEx(1);
                            break;
                        case "PRT":
                            PrintReport();
                            break;
                        case "DP":
                            DirectPrint();
                            break;
                        case "DF":
                            DirectFax();
                            break;
                        case "GRT":
                            GenReportTemplate();
                            break;
                        case "OAS":
                            CopyKeyValuesFromAdapterToBTA();
                            break;
                        case "BPP":
                        case "BDP":
                        case "BDF":
                        case "BDA":
                            {
                                // The continuous-report row chosen by idx supplies the permission
                                // and submit or approve flags. When no row is found, every flag is
                                // false.
                                DataRow reportRow = GetContinuousReportRow(idx);
                                bool rptUsePermission, isSubmitPreview, isSubmitPrint, isApprovePreview, isApprovePrint;
                                if (reportRow != null)
                                {
                                    DataColumnCollection columns = reportRow.Table.Columns;
                                    // Each flag is true only if its column exists, is not DBNull
                                    // and converts to true. A missing column counts as false.
                                    rptUsePermission = columns.Contains("RptUsePermission")
                                        && reportRow["RptUsePermission"] != DBNull.Value
                                        && Convert.ToBoolean(reportRow["RptUsePermission"]);
                                    isSubmitPreview = columns.Contains("IsSubmitPreview")
                                        && reportRow["IsSubmitPreview"] != DBNull.Value
                                        && Convert.ToBoolean(reportRow["IsSubmitPreview"]);
                                    isSubmitPrint = columns.Contains("IsSubmitPrint")
                                        && reportRow["IsSubmitPrint"] != DBNull.Value
                                        && Convert.ToBoolean(reportRow["IsSubmitPrint"]);
                                    isApprovePreview = columns.Contains("IsApprovePreview")
                                        && reportRow["IsApprovePreview"] != DBNull.Value
                                        && Convert.ToBoolean(reportRow["IsApprovePreview"]);
                                    isApprovePrint = columns.Contains("IsApprovePrint")
                                        && reportRow["IsApprovePrint"] != DBNull.Value
                                        && Convert.ToBoolean(reportRow["IsApprovePrint"]);
                                }
                                else
                                {
                                    rptUsePermission = false;
                                    isSubmitPreview = false;
                                    isSubmitPrint = false;
                                    isApprovePreview = false;
                                    isApprovePrint = false;
                                }
                                // arPermission comes from the prefix parsed earlier, for example
                                // Print for "PrintContinuously1".
                                PrintContinuously(arPermission, idx, rptUsePermission, isSubmitPreview, isSubmitPrint, isApprovePreview, isApprovePrint);
                                break;
                            }
                        case "DPV":
                            {
                                UINeedDataPermissionEventArgs dataPermissionArgs = new UINeedDataPermissionEventArgs();
                                // When the result adapter is not a grid, DPV does nothing and the
                                // loop goes on to the next step.
                                AdapterResultGrid adapterResultGrid = AdapterResult as AdapterResultGrid;

                                if (adapterResultGrid != null)
                                {
                                    List<DataRow> rows = adapterResultGrid.ReadSelectedLine();
                                    // The highlighted lines are preferred. When none are
                                    // highlighted, the ticked checkbox rows are used instead.
                                    if (rows.Count <= 0)
                                    {
                                        rows = adapterResultGrid.ReadSelectedCheckBox();
                                    }

                                    dataPermissionArgs.Init(false);
                                    dataPermissionArgs.SelectedLine = rows;
                                    dataPermissionArgs.INeedOpPermission = permType;

                                    OnUINeedDataPermission(dataPermissionArgs);

                                    // When the permission handler leaves BeginPerformAction false,
                                    // the whole method returns and the later steps are skipped.
                                    // The finally block still runs.
                                    if (!dataPermissionArgs.BeginPerformAction)
                                        return;
                                }
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                // The flag makes the finally block skip AfterPerformAction, and the exception is
                // rethrown to the caller.
                isFailture = true;
                throw ex;
            }
            finally
            {
                try
                {
                    // Early returns inside the try leave isFailture false, so AfterPerformAction
                    // runs after them too, with the rows that succeeded before the stop.
                    if (!isFailture)
                        AfterPerformAction(strAction, selectLine, sucessRows);
                }
                catch (Exception myex)
                {
                    // An exception from AfterPerformAction is handled here rather than thrown, so
                    // the loading message below is still closed.
                    HandleException(myex);
                }
                // Raising the message event with true closes the loading message opened at the
                // start of the try, on success, failure and early return alike.
                OnUIPerformActionShowMsg(new UIPerformActionShowMsgEventArgs(strLoadingMessage, true));
            }
        }
    }
}
