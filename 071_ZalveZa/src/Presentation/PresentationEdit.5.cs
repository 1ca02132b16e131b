/*
 * Runs a button or menu action on an edit page. BeforePerformAction is asked first. The close
 * button is handled directly. Any other term id is resolved into category codes joined by '&',
 * which run left to right against the page, its business object and its child query pages. Ids
 * with a numeric suffix (reports, source and target items, multi-step approval) are decoded from
 * the id itself. Any other id is looked up in the button adapter's configuration table, and the
 * decoded numbers go into page fields such as cvg, cvn, cvo, cvp and cvr. A start message and a
 * finish message are raised through OnUIPerformActionShowMsg, which forwards them to cux only when
 * the ButtonShowProcess setting is on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;


using ZalveZa.Helper;
using ZalveZa.BizObj;


using ZalveZa.BaseType;
using ZalveZa.AppConfig;
using ZalveZa.IAdapter;
using ZalveZa.Adapter;

namespace ZalveZa.Presentation
{
    public partial class PresentationEdit
    {
        /// <summary>
        /// Runs the action named by TermID. ButtonText labels the progress message and feeds
        /// logging and approval helpers, and when empty it is looked up from the button adapter.
        /// Suffixed ids are reduced to their base name before the categories and AfterPerformAction
        /// see them, so "RefSource2" becomes "RefSource".
        /// </summary>
        private void UIPerformActionShow(string TermID, string ButtonText)
        {
            bool stopPerformUIDefaultAction;
            // When this hook sets the out flag, nothing else happens: no trace entry, no progress
            // messages and no AfterPerformAction.
            BeforePerformAction(TermID, out stopPerformUIDefaultAction);
            if (stopPerformUIDefaultAction)
            {
                return;
            }

            // The trace is only extended, never started here. An empty ActionTrace stays empty,
            // while a non-empty one gets one bracketed entry of term id, business object id and
            // page title per action.
            if (WinFunction.ActionTrace != "")
            {
                WinFunction.ActionTrace += string.Format("[{0}-{1}-{2}]", TermID, BizObjID, PageTitle);
            }

            switch (TermID)
            {
                // 退出 ----------------------------------------------------------
                case "btnClose":
                    // The close button skips category resolution entirely, so neither the progress
                    // messages nor AfterPerformAction are raised for it.
                    CloseUIPage();
                    break;
                // 决策 ----------------------------------------------------------
                default:
                    #region 动作处理

                    // Collects the category codes for the action, separated by '&'. It stays empty
                    // when no branch below assigns it.
                    string ButtonCates = "";
                    // An empty label is filled in only when the button adapter exists and knows
                    // the id. Otherwise the progress text carries no label.
                    if (ButtonText == "" && _AdapterButton != null)
                    {
                        IERPButton button = _AdapterButton.GetButtonInAll(TermID);
                        if (button != null)
                        {
                            ButtonText = button.Text;
                        }
                    }

                    // Built once so the start and finish messages carry identical text.
                    string escapeCall = "正在执行";
                    if (!string.IsNullOrEmpty(ButtonText))
                    {
                        escapeCall += "<" + ButtonText + ">";
                    }
                    // A return inside this try skips AfterPerformAction, but the finally block
                    // still raises the finish message after every return or exception past this
                    // point.
                    try
                    {
                        // The false flag marks the start of the action; the finally block sends
                        // the same text with true at the end.
                        OnUIPerformActionShowMsg(new UIPerformActionShowMsgEventArgs(escapeCall, false));

                        #region 从业务动作配置中读取相关执行信息。
                        //多重数据来源登载按钮。
                        if (TermID.StartsWith("RefSource")) //下拉菜单中的选项
                        {
                            // A dropdown entry such as "RefSource2" stores the parsed suffix, here
                            // 2, in cvg. The id is normalised to "RefSource" and mapped to the
                            // "OS" category, which runs ShowRefSourcePage below.
                            cvg = ParseIntValue(TermID.Substring("RefSource".Length));
                            TermID = "RefSource";
                            ButtonCates = "OS";
                        }
                            //多重数据去向生成按钮。
                        else if (TermID.StartsWith("GenTarget")) //下拉菜单中的选项
                        {
                            // Same pattern for target items: "GenTarget5" puts 5 into cvg, the id
                            // becomes "GenTarget" and the "OT" category runs RefWithOtherPage.
                            cvg = ParseIntValue(TermID.Substring("GenTarget".Length));
                            TermID = "GenTarget";
                            ButtonCates = "OT";
                        }
                            //单据预览与打印按钮。
                        else if (TermID == "PreviewReport"
                            && ButtonGetPreviewReportTemplateID((AdapterButtonBase)AdapterButton) > 0)
                        {
                            // A bare "PreviewReport" takes this branch only when the adapter
                            // supplies a positive template id. With none, it fails every later
                            // test and ends in the configuration-table lookup at the end of the
                            // chain. The report permission is checked before the "PRT" category
                            // runs.
                            cvn = ButtonGetPreviewReportTemplateID((AdapterButtonBase)AdapterButton);
                            TermID = "PreviewReport";
                            ButtonCates = "PRT";
                            CheckRptPermissionOne(cvn);
                        }
                        else if (TermID != "PreviewReport"
                            && TermID.StartsWith("PreviewReport")) //声明时传入报表主键
                        {
                            // A suffix such as "PreviewReport12" passes 12 as the template. A
                            // suffix that is not an integer opens the user-defined preview instead
                            // and leaves ButtonCates empty, so no category runs but
                            // AfterPerformAction still fires with the unchanged id.
                            if (!int.TryParse(TermID.Substring("PreviewReport".Length), out cvn))
                            {
                                ShowUserDefinedReport("Preview");
                            }
                            else
                            {
                                TermID = "PreviewReport";
                                ButtonCates = "PRT";
                                CheckRptPermissionOne(cvn);
                            }
                        }
                            //单据直接报表打印按钮。
                        else if (TermID == "DirectPrint"
                            && ButtonGetPrintReportTemplateID((AdapterButtonBase)AdapterButton) > 0)
                        {
                            // Mirrors the preview branch: for the bare "DirectPrint" id, a
                            // positive adapter-supplied template id is stored in cvo and
                            // permission-checked before the "DP" category.
                            cvo = ButtonGetPrintReportTemplateID((AdapterButtonBase)AdapterButton);
                            TermID = "DirectPrint";
                            ButtonCates = "DP";
                            CheckRptPermissionOne(cvo);
                        }
                        else if (TermID != "DirectPrint"
                            && TermID.StartsWith("DirectPrint")) //声明时传入报表主键
                        {
                            // "DirectPrint7" prints template 7. A non-numeric suffix opens the
                            // user-defined report in direct-print mode and leaves ButtonCates
                            // empty.
                            if (!int.TryParse(TermID.Substring("DirectPrint".Length), out cvo))
                            {
                                ShowUserDefinedReport("DirectPrint");//传入的模板参数错误。
                            }
                            else
                            {
                                TermID = "DirectPrint";
                                ButtonCates = "DP";
                                CheckRptPermissionOne(cvo);
                            }
                        }
                            //单据直接传真按钮。
                        else if (TermID == "DirectFax"
                            && ButtonGetExportReportTemplateID((AdapterButtonBase)AdapterButton) > 0)
                        {
                            // The fax branches take the export template id from the adapter or the
                            // suffix, store it in cvp and go straight to the "DF" category without
                            // calling CheckRptPermissionOne.
                            cvp = ButtonGetExportReportTemplateID((AdapterButtonBase)AdapterButton);
                            TermID = "DirectFax";
                            ButtonCates = "DF";
                        }
                        else if (TermID != "DirectFax"
                            && TermID.StartsWith("DirectFax")) //声明时传入报表主键
                        {
                            // The suffix goes through ParseIntValue rather than TryParse, so a bad
                            // fax suffix has no user-defined fallback as preview and print do.
                            cvp = ParseIntValue(TermID.Substring("DirectFax".Length));
                            TermID = "DirectFax";
                            ButtonCates = "DF";
                        }
                            //单据模板生成EXCEL按钮。
                        else if (TermID == "GenReportTemp")
                        {
                            // The exact "GenReportTemp" id is always handled here, so the
                            // StartsWith branch below only sees suffixed ids. "GRT" is chosen with
                            // cvr 0 only when the business object has no report template types;
                            // otherwise ButtonCates stays empty and only AfterPerformAction runs.
                            if (RequestReport.GetReportTempldateTypes(BizObjID, false).Count == 0)
                            {
                                cvr = 0;
                                TermID = "GenReportTemp";
                                ButtonCates = "GRT";
                            }
                        }
                        else if (TermID.StartsWith("GenReportTemp")) //声明时传入报表主键
                        {
                            // "GenReportTemp3" stores 3 in cvr and reaches GenerateReportTemplate
                            // through the "GRT" category.
                            cvr = ParseIntValue(TermID.Substring("GenReportTemp".Length));
                            TermID = "GenReportTemp";
                            ButtonCates = "GRT";
                        }
                        else if (TermID.StartsWith("_" + ApproveActionText))
                        {
                            //审核编码流模状态修改模式下，选择相应按钮后，正常修改状态然后再在此基础上发起。
                            int approveStepID = 0;
                            bool reApp = false;
                            // What follows "_" plus the approve text holds the step number, and a
                            // further leading underscore marks re-approval. For "_" +
                            // ApproveActionText + "_3", reApp becomes true and the step is 3.
                            string mai = TermID.Substring(("_" + ApproveActionText).Length);

                            if (mai.StartsWith("_"))
                            {
                                reApp = true;
                                mai = mai.Substring("_".Length);
                            }

                            try
                            {
                                // If parsing throws, a configuration prompt is shown and
                                // approveStepID stays 0, which is still passed on to
                                // SetDataApproveParms.
                                approveStepID = ParseIntValue(mai);
                            }
                            catch
                            {
                                ShowDevErrorPrompt(string.Format("Config error: The button<{0}> is a multiapprove button, but not specify the BDFlowStepID.", TermID));
                            }

                            // Once the step parameters are accepted, the full approve action runs
                            // only for the last step, when approveStepID equals
                            // BillApproveStepCount. Every accepted step then refreshes the buttons
                            // and re-enters edit mode.
                            if (SetDataApproveParms(approveStepID, reApp, ButtonText))
                            {
                                if (approveStepID == BillApproveStepCount) //全完成，修改状态为修改完成。
                                    PerformAction(ApproveActionText);

                                RefreshButtonsStatus(false);
                                EnterEdit();
                            }
                            // Approval returns without running any category or AfterPerformAction;
                            // the finally block still reports completion.
                            return;
                        }
                        else if (TermID.StartsWith("_" + UnApproveActionText))
                        {
                            //审核编码流模状态修改模式下，选择相应按钮后，正常修改状态然后再在此基础上发起。
                            int approveStepID = 0;
                            // The step is parsed the same way as for approval, but a leading
                            // underscore is only stripped and sets no re-approval flag.
                            string mai = TermID.Substring(("_" + UnApproveActionText).Length);

                            if (mai.StartsWith("_"))
                            {
                                mai = mai.Substring("_".Length);
                            }
                            try
                            {
                                approveStepID = ParseIntValue(mai);
                            }
                            catch
                            {
                                ShowDevErrorPrompt(string.Format("Config error: The button<{0}> is a multiapprove button, but not specify the BDFlowStepID.", TermID));
                            }
                            // A one-row "IN" table carries the step, the step count, the values of
                            // cts and ctt under BillPKey and BillPKeyValue, and the header table
                            // name.
                            DataTable dataTable = new DataTable("IN");
                            dataTable.Columns.Add("BillApproveStep", typeof(int));
                            dataTable.Columns.Add("BillApproveStepCount", typeof(int));
                            dataTable.Columns.Add("BillPKey", typeof(string));
                            dataTable.Columns.Add("BillPKeyValue", typeof(string));
                            dataTable.Columns.Add("BillHeaderTableName", typeof(string));
                            DataRow drBillMultiApprove = dataTable.NewRow();
                            drBillMultiApprove["BillApproveStep"] = approveStepID;
                            drBillMultiApprove["BillApproveStepCount"] = BillApproveStepCount;
                            drBillMultiApprove["BillPKey"] = cts;
                            drBillMultiApprove["BillPKeyValue"] = ctt;
                            drBillMultiApprove["BillHeaderTableName"] = _BizObject.BizTableName;
                            dataTable.Rows.Add(drBillMultiApprove);
                            DBActionExecOutParms outParms;
                            // Only the row is passed, with the term id as the action and the
                            // DBSpecial action type.
                            _BizObject.PerformDBAction(this.OperationNCodeClassID,
                                "",
                                "",
                                drBillMultiApprove,
                                TermID,
                                (int)PAType.DBSpecial,
                                0,
                                out outParms);
                            bool IsError = false;
                            // An error reported here stops the action before any state change.
                            // Otherwise only the final step runs the full un-approve action, and
                            // every step refreshes the buttons and re-enters edit mode.
                            ProcessReturnedParms(TermID, false, false, outParms, out IsError);
                            if (IsError)
                            { return; }
                            if (approveStepID == BillApproveStepCount)
                                PerformAction(UnApproveActionText);
                            RefreshButtonsStatus(false);
                            EnterEdit();
                            return;
                        }
                        else if (TermID == "_ViewMultiApprove")
                        {
                            // Only shows the steps. ButtonCates stays empty, so the loop below
                            // matches nothing and AfterPerformAction runs.
                            ShowBillMultiApproveStep();
                        }
                        else
                        {
                            // Every other id is looked up in the adapter's button configuration by
                            // its MTButtonAction. Single quotes are doubled so the id stays a
                            // valid string literal in the RowFilter expression.
                            DataView dv = new DataView(((AdapterButtonBase)AdapterButton).ButtonConfigTable);
                            dv.RowFilter = "MTButtonAction='" + TermID.Replace("'", "''") + "'";
                            // Only a unique match is used. Zero or several rows leave ButtonCates
                            // empty, and the method returns with no category and no
                            // AfterPerformAction.
                            if (dv.Count == 1)
                            {
                                // Trimming with an empty character array removes white space at
                                // both ends; each '&'-separated part is trimmed again inside the
                                // loop.
                                ButtonCates = dv[0]["ButtonCall"].ToString().TrimStart(new Char[0]).TrimEnd(new Char[0]);
                            }
                            if (ButtonCates == "")
                            {
                                return;
                            }
                        }
                        #endregion

                        // Declared outside the loop, so a "DPV-n" part keeps its n for a later DPV
                        // part that has no suffix.
                        int iSPPermType = 0;
                        // Parts run strictly left to right, so "EE&RF" first enters edit mode and
                        // then rereads the record. An empty ButtonCates still yields one empty
                        // part, which matches no case.
                        string[] arrCates = ButtonCates.Split(new char[] { '&' });
                        for (int i = 0; i < arrCates.Length; i++)
                        {
                            //从左到右，严禁打乱位置次序。
                            string cates = arrCates[i].TrimStart(new Char[0]).TrimEnd(new Char[0]);
                            // Reset for every part, so a suffix on one part never carries into the
                            // next.
                            string sqlParm = "";
                            int iSPParmType = 0;
                            int iSPParmChildType = 0;
                            string odataActionInfo = "";

                            #region 解析子方式。

                            // In a "SQL-x" part, x is kept as the parameter for
                            // PrepareForOperateAttachDataRow_AcceptOrReject.
                            if (cates.StartsWith("SQL")) //自定义SQL脚本
                            {
                                string[] catesArr = cates.Split(new Char[] { '-' });
                                cates = catesArr[0].TrimStart(new Char[0]).TrimEnd(new Char[0]); //类型。
                                sqlParm = catesArr[1].TrimStart(new Char[0]).TrimEnd(new Char[0]); //类型对应的参数。
                            }
                            else if (cates.IndexOf('-') > 0 && (cates.StartsWith("SP")
                                || cates.StartsWith("SMI") || cates.StartsWith("SA")
                                || cates.StartsWith("SAO")))//特别标示SQL调用子方式
                            {
                                // "SP-3", "SMI-3", "SA-3" and "SAO-3" all set the type to 3. A
                                // part without a dash keeps type 0, which makes SP, SA and SAO
                                // skip their work. A non-numeric suffix only shows a message and
                                // leaves the type at 0.
                                string[] catesArr = cates.Split(new Char[] { '-' });
                                cates = catesArr[0].TrimStart(new Char[0]).TrimEnd(new Char[0]); //类型。
                                try
                                {
                                    iSPParmType = int.Parse(catesArr[1]);
                                }
                                catch
                                {
                                    WinFunction.ShowNormalMessage("Please specify the SPType.");
                                }
                            }
                            else if (cates.StartsWith("SMO") )
                            {
                                // With a dash, the suffix is a type optionally followed by '+' and
                                // a child type: "SMO-2+1" gives type 2 and child 1, while "SMO-2"
                                // gives type 2 and child 0.
                                if (cates.IndexOf('-') > 0)//特别设置事物处理附加模式（无论成功和规则，本次更新均作废，但规则成功继续执行可通过传参-1进行）
                                {
                                    string[] catesArr = cates.Split(new Char[] { '-' });
                                    cates = catesArr[0].TrimStart(new Char[0]).TrimEnd(new Char[0]); //类型。
                                    try
                                    {
                                        if (catesArr[1].IndexOf('+') >= 0)//事物子类型
                                        {
                                            string[] spParmArr = catesArr[1].TrimStart(new Char[0]).TrimEnd(new Char[0]).Split(new Char[] { '+' });
                                            iSPParmType = int.Parse(spParmArr[0]);
                                            iSPParmChildType = int.Parse(spParmArr[1]);
                                        }
                                        else
                                        {
                                            iSPParmType = int.Parse(catesArr[1]);
                                            iSPParmChildType = 0;
                                        }
                                    }
                                    catch
                                    {
                                        WinFunction.ShowNormalMessage("Please specify the SPType.");
                                    }
                                }
                                else if (cates.IndexOf('+') > 0)//特别设置方式扩充（目前主要有追溯读取，MI和MO中处理）
                                {
                                    try
                                    {
                                        // Without a dash, "SMO+5" keeps the category "SMO" with
                                        // type 0 and child type 5.
                                        string[] spParmArr = cates.TrimStart(new Char[0]).TrimEnd(new Char[0]).Split(new Char[] { '+' });
                                        iSPParmType = 0; //追溯查询行的参数默认为0
                                        cates = spParmArr[0].TrimStart(new Char[0]).TrimEnd(new Char[0]); //类型。
                                        iSPParmChildType = int.Parse(spParmArr[1]);
                                    }
                                    catch
                                    {
                                        WinFunction.ShowNormalMessage("Please specify the SPType.");
                                    }
                                }
                            }
                            else if (cates.StartsWith("DPV"))
                            {
                                if (cates.IndexOf('-') > 0)
                                {
                                    string[] catesArr = cates.Split(new Char[] { '-' });
                                    cates = catesArr[0].TrimStart(new Char[0]).TrimEnd(new Char[0]); //类型。
                                    try
                                    {
                                        // "DPV-4" sets the data permission type to 4 for the event
                                        // raised in the DPV case.
                                        iSPPermType = int.Parse(catesArr[1]);
                                    }
                                    catch
                                    {
                                        WinFunction.ShowNormalMessage("Please specify the PermType.");
                                    }
                                }
                            }
                            else if (cates.StartsWith("ODA") && cates.IndexOf('-') > 0)//特别标示ODATA调用子方式
                            {
                                // Only the first dash splits here: "ODA-Model-a-b" gives category
                                // "ODA" and action info "Model-a-b", which the ODA case splits
                                // further.
                                int catesIndex = cates.IndexOf('-');
                                odataActionInfo = cates.Substring(catesIndex + 1);
                                cates = cates.Substring(0, catesIndex);
                            }

                            #endregion

                            // A code with no case here is passed over silently, and the loop moves
                            // to the next part.
                            switch (cates)
                            {
                                #region 编辑单据处理。
                                //校验新增--------
                                case "VR":
                                // Both codes only refresh the button states, passing false.
                                case "ER": //审核失败后学习客户取消审核状态而非继续完善单据。
                                    RefreshButtonsStatus(false);
                                    break;
                                //修改相关-------- 
                                case "EE":
                                    EnterEdit();
                                    break;
                                case "SE":
                                    ChangePageStatusToEdit();
                                    break;
                                //浏览相关-------- 
                                case "EV":
                                    EnterView();
                                    break;
                                //新增相关-------- 
                                case "EA":
                                    EnterAdd();
                                    break;
                                //刷新
                                case "RF":
                                    // The current record row is passed by ref, and the record is
                                    // reread only when ReadFieldsValue hands back a different row
                                    // object.
                                    DataRow dr = MTRecordDR;
                                    _AdapterField.ReadFieldsValue(ref dr);
                                    if (MTRecordDR != dr)
                                    {
                                        ReadRecord(dr);
                                    }
                                    break;
                                case "RCV":
                                    // These three cases act on each child query page in turn: RCV
                                    // reloads by the parent key, RCG refreshes the data and LCG
                                    // reruns the query.
                                    foreach (PresentationQuery child in PresentationChildren) child.RefreshBillByParentKey();
                                    break;
                                case "RCG":
                                    foreach (PresentationQuery child in PresentationChildren) child.RefreshData();
                                    break;
                                case "LCG":
                                    foreach (PresentationQuery child in PresentationChildren) child.PerformQuery();
                                    break;
                                case "SF":
                                    // SF pushes the current record row into the fields; CF below
                                    // clears field values for a copy.
                                    _AdapterField.SetFieldsValue(MTRecordDR);
                                    break;
                                case "CF":
                                    _AdapterField.ClearFieldsValue4Copy();
                                    break;
                                #endregion
                                #region 单据性动作相关------------
                                case "SP":
                                    // A bare "SP" has type 0 and is skipped.
                                    if (iSPParmType <= 0)
                                    {
                                        break;
                                    }
                                    // The log text is built from the type, then extended with the
                                    // current record and the button label, before the page's own
                                    // business object runs the action with ctz.
                                    string onwardSP = OnGetLogMoreInfo(iSPParmType);
                                    onwardSP = OnGetLogMoreInfo4MT(MTRecordDR, onwardSP, ButtonText);
                                    DBActionExecOutParms parmsSP;
                                    _BizObject.PerformDBAction(this.OperationNCodeClassID,
                                        this.RecordLogKeyValue,
                                        onwardSP,
                                        TermID,
                                        iSPParmType,
                                        ctz,
                                        out parmsSP);
                                    bool IsErrorSP = false;
                                    // An error stops both the remaining parts and
                                    // AfterPerformAction.
                                    ProcessReturnedParms(TermID, false, false, parmsSP, out IsErrorSP);
                                    if (IsErrorSP)
                                    { return; }
                                    break;
                                case "SMI":
                                    string onwardSMI = OnGetLogMoreInfo(iSPParmType);
                                    onwardSMI = OnGetLogMoreInfo4MT(MTRecordDR, onwardSMI, ButtonText);
                                    DBActionExecOutParms parmsSMI;
                                    // The merged multi-input results are set on the business
                                    // object before the submit call. Returned parameters are
                                    // processed with the first flag true.
                                    SetBizObjMultiInputDS(_BizObject, GetMergeMultiInputsResults());
                                    _BizObject.MultiInputSubmit(this.OperationNCodeClassID,
                                        this.RecordLogKeyValue,
                                        onwardSMI,
                                        TermID,
                                        iSPParmType,
                                        ctz,
                                        out parmsSMI);
                                    bool IsErrorSMI = false;
                                    ProcessReturnedParms(TermID, true, false, parmsSMI, out IsErrorSMI);
                                    if (IsErrorSMI)
                                    { return; }
                                    break;
                                case "SMO":
                                    string onwardSMO = OnGetLogMoreInfo(iSPParmType);
                                    onwardSMO = OnGetLogMoreInfo4MT(MTRecordDR, onwardSMO, ButtonText);
                                    DBActionExecOutParms parmsSMO;
                                    // Same flow as SMI, but the transaction call also takes the
                                    // child type, and both flags passed to ProcessReturnedParms
                                    // are true.
                                    SetBizObjMultiInputDS(_BizObject, GetMergeMultiInputsResults());
                                    _BizObject.MultiInputTransaction(this.OperationNCodeClassID,
                                        this.RecordLogKeyValue,
                                        onwardSMO,
                                        TermID,
                                        iSPParmType,
                                        iSPParmChildType,
                                        ctz,
                                        out parmsSMO);
                                    bool IsErrorSMO = false;
                                    ProcessReturnedParms(TermID, true, true, parmsSMO, out IsErrorSMO);//子方式iSPParmChildType
                                    if (IsErrorSMO)
                                    { return; }
                                    break;
                                case "DPV":
                                    // Selected lines come from the first child page's result grid,
                                    // falling back to checkbox-ticked rows when none are selected.
                                    // If the first child is not a result grid, SelectedLine is
                                    // left unset.
                                    UINeedDataPermissionEventArgs argsDP = new UINeedDataPermissionEventArgs();
                                    if (PresentationChildren.Count > 0)
                                    {
                                        //通知不是全部的行。
                                        AdapterResultGrid resultGrid = PresentationChildren[0].AdapterObj as AdapterResultGrid;
                                        if (resultGrid != null)
                                        {
                                            List<DataRow> listSelected = resultGrid.ReadSelectedLine();
                                            if (listSelected == null || listSelected.Count <= 0)
                                            {
                                                listSelected = resultGrid.ReadSelectedCheckBox();
                                            }
                                            argsDP.SelectedLine = listSelected;
                                        }
                                    }
                                    argsDP.AllRights = false;
                                    argsDP.DataPermType = iSPPermType;
                                    OnUINeedDataPermission(argsDP);
                                    // A handler that sets IsCancel ends the whole action here,
                                    // skipping later parts and AfterPerformAction; otherwise the
                                    // loop continues.
                                    if (!argsDP.IsCancel)
                                    {
                                        break;
                                    }
                                    return;
                                case "SA":
                                case "SAO"://包含头和行、个体内部关系处理！
                                    // Row actions need a positive type and at least one child
                                    // page; otherwise this part does nothing.
                                    if (iSPParmType > 0 && PresentationChildren.Count > 0)
                                    {
                                        // This is a direct cast, so the null test only catches an
                                        // AdapterObj that is itself null.
                                        IAdapterResult attachResult = (IAdapterResult)PresentationChildren[0].AdapterObj;//需要行处理
                                        if (attachResult == null)
                                        {
                                            break;
                                        }
                                        // With no selected lines the user gets an error and the
                                        // action stops. Unlike DPV, checkbox rows are not
                                        // consulted.
                                        List<DataRow> selectRowsTemp = attachResult.ReadSelectedLine();
                                        if (selectRowsTemp == null || selectRowsTemp.Count == 0)
                                        {
                                            WinFunction.ShowErrorMessage("请选择需要执行操作的数据行。");
                                            return;
                                        }

                                        #region 顺序方式执行--------------------------------------------------------------------------------
                                        // The child page's business object, not the page's own,
                                        // runs the row actions and supplies the key and
                                        // description columns.
                                        ERPBizObjBase rptBizObj = (ERPBizObjBase)PresentationChildren[0].BizObj;
                                        bool hashFirst = false;
                                        // WinFrameA clients use ActionRecordLogKeyColumn for the
                                        // per-row log key and fall back to KeyColumn when it is
                                        // empty. All other clients use KeyColumn.
                                        string keyColumns = rptBizObj.ActionRecordLogKeyColumn;
                                        if (Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.WinFrameA)
                                        {
                                            if (keyColumns == "")
                                            {
                                                keyColumns = rptBizObj.KeyColumn;
                                            }
                                        }
                                        else
                                        {
                                            keyColumns = rptBizObj.KeyColumn;
                                        }
                                        // Only the first selected row's table is checked, and the
                                        // result applies to every row.
                                        if (selectRowsTemp[0].Table.Columns.Contains(keyColumns))
                                        {
                                            hashFirst = true;
                                        }

                                        for (int j = 0; j < selectRowsTemp.Count; j++)
                                        {
                                            DataRow drj = selectRowsTemp[j];
                                            string recordLogKeyValuej = "";
                                            if (hashFirst)
                                            {
                                                // With a key column, each row gets its own log key:
                                                // the page's RecordLogKeyValue, a detail marker and
                                                // the trimmed row key. Without one, the key is
                                                // empty.
                                                recordLogKeyValuej = RecordLogKeyValue + "-明细-" + drj[keyColumns].ToString().TrimStart(new Char[0]).TrimEnd(new Char[0]);
                                            }

                                            string onwardSA = OnGetLogMoreInfo(iSPParmType);
                                            onwardSA = OnGetLogMoreInfo4MT(drj, onwardSA, ButtonText);
                                            DBActionExecOutParms parmSA ;
                                            if (Settings.ClientSoftFlag != Settings.enClientSoftFlag.WinFrameA)
                                            {
                                                // Outside WinFrameA, the log text gets one bracketed
                                                // caption-and-value pair per listed description
                                                // column that exists in the row and has an entry in
                                                // DICAttachProperty.
                                                object objDL = rptBizObj.ActionRecordLogDescColumn;
                                                string strDL = "";
                                                foreach (string parm in objDL.ToString().Split(new Char[] { ',' }))
                                                {
                                                    if (!(parm.TrimStart(new Char[0]).TrimEnd(new Char[0]) == "") && drj.Table.Columns.Contains(parm))
                                                    {
                                                        DataRow[] attDr = PresentationChildren[0].DICAttachProperty.Select("FieldName = '" + parm.Replace("'", "''") + "'");
                                                        if (attDr.Length > 0)
                                                        {
                                                            string strCap = attDr[0]["FieldCaption"].ToString().TrimStart(new Char[0]).TrimEnd(new Char[0]);
                                                            string strCol = drj[parm].ToString().TrimStart(new Char[0]).TrimEnd(new Char[0]);
                                                            decimal dec = 0;
                                                            // Non-zero numbers are reformatted with up to ten
                                                            // decimals and no trailing zeros, so "12.5000"
                                                            // becomes "12.5" and "0.50" becomes ".5". Zero and
                                                            // non-numeric values keep their text.
                                                            decimal.TryParse(strCol, out dec);
                                                            if (dec != 0)
                                                            {
                                                                strCol = dec.ToString("#.##########");
                                                            }
                                                            strDL = strDL + "[" + strCap + "：" + strCol + "]";
                                                        }
                                                    }
                                                }
                                                onwardSA += strDL;
                                            }
                                            // Each selected row is sent separately, in the order
                                            // ReadSelectedLine returned them.
                                            rptBizObj.PerformDBAction(this.OperationNCodeClassID,
                                                recordLogKeyValuej,
                                                onwardSA,
                                                selectRowsTemp[j],
                                                TermID,
                                                iSPParmType,
                                                0,
                                                out parmSA);
                                            bool IsErrorSA = false;
                                            ProcessReturnedParms(TermID, false, false, parmSA, out IsErrorSA);
                                            #region 处理当前分析后的兑现问题 assignBackToModelTable--

                                            //分析后返回需要更改当前界面的行数据
                                            if (cates == "SAO")
                                            {
                                                // For SAO, the first row of the returned OUT table
                                                // is copied into the selected row before the error
                                                // check, so a failing row can still receive values.
                                                DataTable dtBackDataToMasterData = parmSA.ResultDS != null ? parmSA.ResultDS.Tables["OUT"] : null;
                                                if (dtBackDataToMasterData != null && dtBackDataToMasterData.Rows.Count > 0)
                                                {
                                                    //1——按当前行的数据分析后处理，
                                                    DataRow drAnalsed = dtBackDataToMasterData.Rows[0];
                                                    //2——找到当前行对应的DataSource.Table;
                                                    DataTable dtCurrentTable = selectRowsTemp[j].Table;
                                                    //3——逐个以列名为索引修改。必须都有值！
                                                    for (int colindex = 0; colindex < dtBackDataToMasterData.Columns.Count; colindex++)
                                                    {
                                                        string colAnalysedName = dtBackDataToMasterData.Columns[colindex].ColumnName;
                                                        // Returned column names carry one leading character,
                                                        // which is dropped to find the target: an OUT column
                                                        // "xQty" writes into "Qty". Columns with no match in
                                                        // the row's table are skipped.
                                                        string colOrcolsAnalysed = colAnalysedName.Substring(1);
                                                        if (dtCurrentTable != null && dtCurrentTable.Columns.Contains(colOrcolsAnalysed))  //对应目标表需要存在此列
                                                        {
                                                            if (selectRowsTemp[j][colOrcolsAnalysed] != drAnalsed[colAnalysedName])
                                                            {
                                                                selectRowsTemp[j][colOrcolsAnalysed] = drAnalsed[colAnalysedName];
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            #endregion
                                            // An error stops the loop at this row, after the
                                            // earlier rows have already been run.
                                            if (IsErrorSA)
                                            { return; }
                                        }
                                        #endregion
                                    }
                                    break;
                                case "SQL":
                                    PrepareForOperateAttachDataRow_AcceptOrReject(sqlParm);
                                    break;
                                case "VF":
                                    ValidateRefSource();
                                    break;
                                case "VCV":
                                    ValidateMultiInput();
                                    break;
                                case "C1":
                                    CustomAction(TermID);
                                    break;
                                case "C2":
                                case "C3":
                                    // C2 and C3 share one handler, which receives the code.
                                    CustomActionMore(TermID, cates);
                                    break;
                                #endregion
                                #region 报表处理

                                case "PP":
                                    // PP and PD both pass a null row to the preparation and differ
                                    // only in the action type.
                                    PreparePrintPreviewData(enRequestReportActionType.Preview, (DataRow)null);
                                    break;
                                case "PD":
                                    PreparePrintPreviewData(enRequestReportActionType.Print, (DataRow)null);
                                    break;

                                #endregion
                                #region 直接动作
                                case "CS":
                                    CloseUIPage();
                                    break;
                                case "OS":
                                    ShowRefSourcePage();
                                    break;
                                case "OT":
                                    RefWithOtherPage();
                                    break;
                                case "PRT":
                                    {
                                        // PRT, DP and DF each pass 0; the template ids chosen
                                        // above were stored in cvn, cvo and cvp before these cases
                                        // run.
                                        BillPrintReport(0);
                                    };
                                    break;
                                case "DP":
                                    {
                                        BillDirectPrint(0);
                                    };
                                    break;
                                case "DF":
                                    {
                                        BillDirectFax(0);
                                    };
                                    break;
                                case "PI":
                                    ShowDefOptUndefCancelConfirmIfInputChanged();
                                    break;
                                case "PA":
                                    ShowDefOptUndefCancelConfirm(ButtonText);
                                    break;
                                case "FR"://条件刷新
                                    ShowQueryResultConfig();
                                    break;
                                #endregion
                                #region 特殊处理方式
                                case "NF":
                                    NavigateRecord(RecordNavigation.First);
                                    break;
                                case "NP":
                                    NavigateRecord(RecordNavigation.Previous);
                                    break;
                                case "NN":
                                    NavigateRecord(RecordNavigation.Next);
                                    break;
                                case "NL":
                                    NavigateRecord(RecordNavigation.Last);
                                    break;
                                case "RTC":
                                    OpenReportTemplateConfig();
                                    break;
                                case "RTCE":
                                    // RTCE opens the same configuration as RTC, but with argument
                                    // 1.
                                    OpenReportTemplateConfig(1);
                                    break;
                                case "GRT":
                                    GenerateReportTemplate();
                                    break;
                                case "OAS":
                                    SetAccessoryParms();
                                    break;
                                case "POP"://非模态窗体返回时执行
                                    PickBackFromPopupAdd();
                                    break;
                                case "ODA":
                                    {
                                        // Action info "Model-a-b" gives the report model "Model"
                                        // and the permit list a, b, while "Model" alone gives an
                                        // empty permit list. An empty model name, as from "ODA-",
                                        // stops the action with a message.
                                        string[] odataActionArr = odataActionInfo.Split(new Char[] { '-' });
                                        if (odataActionArr.Length < 1)
                                        {
                                            WinFunction.ShowNormalMessage("按钮动作参数错误，操作失败！");
                                            return;
                                        }
                                        string reportModel = odataActionArr[0];
                                        if (string.IsNullOrEmpty(reportModel))
                                        {
                                            WinFunction.ShowNormalMessage("参数[模板名称]为空，操作失败！");
                                            return;
                                        }
                                        // The permit array holds everything after the model name,
                                        // copied from index 1.
                                        string[] reportModelPermit = new string[odataActionArr.Length - 1];
                                        if (odataActionArr.Length > 1)
                                        {
                                            Array.Copy(odataActionArr, 1, reportModelPermit,
                                            0, odataActionArr.Length - 1);
                                        }
                                        DealDecisionAnalysisMenu(reportModel, reportModelPermit);
                                    };
                                    break;
                                #endregion
                            }
                        }

                        //执行成功后触发相关事件--------------------------------------------
                        AfterPerformAction(TermID);
                    }
                    finally
                    {
                        // Sent with true even after an early return or exception, so it pairs with
                        // the start message.
                        OnUIPerformActionShowMsg(new UIPerformActionShowMsgEventArgs(escapeCall, true));
                    }

                    break;
                    #endregion
            }
        }
        /// <summary>
        /// OnUIPerformActionShowMsg
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnUIPerformActionShowMsg(UIPerformActionShowMsgEventArgs args)
        {
            // The event reaches cux only when ButtonShowProcess is on and a handler is attached.
            // Otherwise both the start and finish messages are dropped.
            if (ZalveZa.AppConfig.Settings.ButtonShowProcess)
            {
                if (cux != null)
                {
                    cux(this, args);
                }
            }
        }
    }
}
