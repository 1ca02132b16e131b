/*
 * Connects a query page's UI to its plugin, its result adapter and the report layer. Database
 * action results go through ExecDBAction. The plugin or the default error handler may cancel
 * first. Returned transaction data is then merged into the result adapter, and only after that
 * does the plugin get the after-action callback. Continuous output takes the selected grid keys,
 * loads each bill in turn into one bill page, checks permissions per bill, gathers report
 * documents plus fax and Ambassador info, and hands the batch to RequestReport. Listeners hear
 * Start, then Process per bill, then Complete, and can cancel between steps. The exit check,
 * multi-input validation and OnErroToDo stop their caller by throwing a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using ZalveZa.BizObj;
using ZalveZa.Plugin;
using ZalveZa.ReportPreview;
using ZalveZa.UIBase;
using ZalveZa.Helper;

namespace ZalveZa.Presentation
{
    /// <summary>
    /// 管理UI显示
    /// </summary>
    public partial class PresentationQuery
    {
        #region 事件处理器

        /// <summary>
        /// Handles multi-execute return data by forwarding it to the overridable
        /// OnPerformMultiDBActionError. Any exception from that hook is caught and reported through
        /// WinFunction.DealWithError, so it never reaches the code that raised the event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetMultiExecuteReturnDataHandler(object sender,
            GetMultiExecuteReturnDataEventArgs args)
        {
            try
            {
                OnPerformMultiDBActionError(args);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        #endregion

        #region 受保护的方法
        /// <summary>
        /// 处理UI层需要显示给客户端的消息，通常的做法是调用框架关联的客户事件
        /// </summary>
        /// <param name="args"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal virtual void OnUIPerformActionShowMsg(UIPerformActionShowMsgEventArgs args)
        {
            // The message event is raised only when the ButtonShowProcess application setting is
            // on. With the setting off, messages are dropped even if handlers are attached.
            if (ZalveZa.AppConfig.Settings.ButtonShowProcess)
            {
                if (UIPerformActionShowMsg != null)
                    UIPerformActionShowMsg(this, args);
            }
        }

        /// <summary>
        /// 处理报表发送前的参数
        /// </summary>
        /// <param name="args"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void OnSAGetRows(SAGetRowsArgs args)
        {
        }


        /// <summary>
        /// The default does nothing. Subclasses override it to react to the multi-execute return
        /// data delivered by GetMultiExecuteReturnDataHandler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnPerformMultiDBActionError(GetMultiExecuteReturnDataEventArgs args)
        {
        }


        /// <summary>
        /// The default hook never cancels. Overrides can set bCancel to true to stop the extra
        /// action named by strAction for the given row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnHSAExtraAction(string strAction, System.Data.DataRow drIN, out bool bCancel)
        {
            bCancel = false;
        }

        /// <summary>
        /// 需要当前用户权限信息的处理函数
        /// </summary>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnUINeedDataPermission(UINeedDataPermissionEventArgs e)
        {
            // Raised only when at least one handler is attached. Handlers fill in the permission
            // data on e, which the caller reads after this returns.
            if (UINeedDataPermission != null)
            {
                UINeedDataPermission(this, e);
            }
        }
        #endregion
        #region 功能操作方法
        /// <summary>
        /// 连续/打印方法
        /// </summary>
        /// <param name="action">操作</param>
        /// <param name="iDelayTime">时间</param>
        /// <param name="bCheck">是否检查权限</param>
        /// <param name="serverIsVerify">是否为服务端审核权限</param>
        /// <param name="serverIsSubmit">是否为服务端提交权限</param>
        /// <param name="localIsVerify">是否为本地审核权限</param>
        /// <param name="localIsSubmit">是否为本地提交权限</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PrintContinuously(AdapterButtonBase.ContinuouslyButtonType action, int iDelayTime, 
            bool bCheck, bool serverIsVerify, bool serverIsSubmit, 
            bool localIsVerify, bool localIsSubmit)
        {
            AdapterResultGrid result = null;
            List<string> pkeys = null;
            enRequestReportActionType requestReportActionType;
            //
            result = AdapterResult as AdapterResultGrid;
            if (result == null)
                return;
            // Starts from the grid's selected primary-key values. OnGetSelectedPKey may then
            // replace or change the list, and a null or empty list ends the call before any
            // progress event fires.
            pkeys = result.GetSelectedPKeyValueSeq();
            //
            #region 取得pkeys 
            OnGetSelectedPKey(ref pkeys);
            //
            if (pkeys == null || pkeys.Count == 0)
                return;
            #endregion
            //
            if (pkeys.Count == 1 && action == AdapterButtonBase.ContinuouslyButtonType.Ambassador)
                action = AdapterButtonBase.ContinuouslyButtonType.Preview;
            //
            switch (action)
            {
                // A single selected key with Ambassador has already been turned into Preview
                // above, so one bill opens the preview instead of an Ambassador batch. Each button
                // type maps to one report request type, and any other value falls back to Query.
                case AdapterButtonBase.ContinuouslyButtonType.Preview:
                    requestReportActionType = enRequestReportActionType.Query;
                    break;
                case AdapterButtonBase.ContinuouslyButtonType.Print:
                    requestReportActionType = enRequestReportActionType.TinyPrint;
                    break;
                case AdapterButtonBase.ContinuouslyButtonType.Fax:
                    requestReportActionType = enRequestReportActionType.Fax;
                    break;
                case AdapterButtonBase.ContinuouslyButtonType.Ambassador:
                    requestReportActionType = enRequestReportActionType.Second;
                    break;
                default:
                    requestReportActionType = enRequestReportActionType.Query;
                    break;
            }
            //
            bool isPreview = requestReportActionType == enRequestReportActionType.Query;
            // isPreview and isPrint choose which permission pair is checked below. Fax and
            // Ambassador requests set neither flag, so their bills pass without a permission check
            // even when bCheck is true.
            bool isPrint = requestReportActionType == enRequestReportActionType.TinyPrint;
            //
            UIPrintContinuouslyMsgEventArgs printContinuouslyMsgEventArgs;
            // One args object carries the total bill count and the request type and is reused for
            // every progress event. Listeners can read CurrentBillIndex against that total and set
            // IsCancel at any step.
            printContinuouslyMsgEventArgs = new UIPrintContinuouslyMsgEventArgs(pkeys.Count, requestReportActionType);
            //
            try
            {
                // Holds the distinct titles of denied bills for the final message.
                // FailedReportPermissionI counts every denied bill, repeats included, so it can be
                // compared with pkeys.Count.
                List<string> failedReportPermissionBillName = new List<string>();

                bool hasPermission = true;
                // hasChanged marks that the first permitted bill has created the report container,
                // either the FastReport report or the EMF collection. Later permitted bills add to
                // that container instead of creating a new one.
                bool hasChanged = false;     //是否已经更改报表的
                string BillTitle = String.Empty;
                int FailedReportPermissionI = 0;
                // hasPermission1 starts true and, during preview checks, turns false at the first
                // bill that fails the submit check. It then stays false, because it is rechecked
                // only while still true. Its value is passed to every report-args request.
                // Example: keys A, B, C where B fails submit give true for A and false for B and
                // C.
                bool hasPermission1 = true;
                //
                EMFPrintDocumentCollection eMFPrintDocuments = null;
                FastReport.Report FRX = null;
                RequestReportArgs e = null;
                bool isFastReport = false;
                FaxInfoCollection lstFaxInfo = new FaxInfoCollection();
                AmbassadorInfoCollection lstAmbassadorInfo = new AmbassadorInfoCollection();
                //
                ContinuouslyPrintMsgEventHandler(
                    printContinuouslyMsgEventArgs, 
                    UIPrintContinuouslyMsgEventArgs.enActionType.Start);
                //
                OnUIPrintContinuouslyMsg(printContinuouslyMsgEventArgs);
                // Every raise of the progress event is followed by an IsCancel check. On cancel, a
                // Complete event is raised before returning, so listeners always see the batch
                // end.
                if (printContinuouslyMsgEventArgs.IsCancel)
                {
                    ContinuouslyPrintMsgEventHandler(
                        printContinuouslyMsgEventArgs, 
                        UIPrintContinuouslyMsgEventArgs.enActionType.Complete);
                    OnUIPrintContinuouslyMsg(printContinuouslyMsgEventArgs);
                    return;
                }

                string sPKeyValue = pkeys[0];
                // Only the first key gets its own bill page. Later keys are loaded into this same
                // page with DisplayBill, so every report is built from UIBILL_fir's presentation
                // while it shows the current bill.
                UIBill UIBILL_fir = GetBillPage(sPKeyValue);
                //
                ContinuouslyPrintMsgEventHandler(
                    printContinuouslyMsgEventArgs, 
                    UIPrintContinuouslyMsgEventArgs.enActionType.Process);
                //
                printContinuouslyMsgEventArgs.CurrentBillIndex = 0;
                //
                OnUIPrintContinuouslyMsg(printContinuouslyMsgEventArgs);
                //
                if (printContinuouslyMsgEventArgs.IsCancel)
                {
                    ContinuouslyPrintMsgEventHandler(
                        printContinuouslyMsgEventArgs,
                        UIPrintContinuouslyMsgEventArgs.enActionType.Complete);
                    OnUIPrintContinuouslyMsg(printContinuouslyMsgEventArgs);
                    //
                    return;
                }
                //
                if (UIBILL_fir != null)
                {
                    // Everything in this block runs only when a bill page was found for the first
                    // key. Preview checks the verify pair for access and print checks the submit
                    // pair; hasPermission is reset to true for each bill before its check.
                    hasPermission = true;
                    if (bCheck)
                    {
                        if (isPreview)
                        {
                            hasPermission = CheckBillPermissions(
                                UIBILL_fir.Presentation.QueryBDBillClassID, serverIsVerify, localIsVerify);
                            if (hasPermission1)
                                hasPermission1 = CheckBillPermissions(
                                    UIBILL_fir.Presentation.QueryBDBillClassID, serverIsSubmit, localIsSubmit);
                        }
                        else if (isPrint)
                        {
                            hasPermission = CheckBillPermissions(
                                UIBILL_fir.Presentation.QueryBDBillClassID, serverIsSubmit, localIsSubmit);
                        }
                    }
                    if (hasPermission)
                    {
                        hasChanged = true;
                        // The first permitted bill chooses the report engine. A template name
                        // ending in .frx yields a FastReport report kept in FRX. Any other
                        // template is treated as RDL, and its EMF document starts a new
                        // collection.
                        e = (RequestReportArgs)UIBILL_fir.Presentation
                            .GetPreparedRequestReportArgs(requestReportActionType,
                            iDelayTime, hasPermission1);
                        isFastReport = IsFastReport(e);
                        //
                        if (isFastReport)
                        {
                            FRX = (FastReport.Report)((ReportFastParms)e.ReportParms).ReportFormDocument;
                        }
                        else
                        {
                            ReportRdlParms reporRdlParms = (ReportRdlParms)e.ReportParms;
                            eMFPrintDocuments = new EMFPrintDocumentCollection();
                            eMFPrintDocuments.Add((EMFPrintDocument)reporRdlParms.ReportFormDocument);
                        }
                        // Fax and Ambassador info are collected for each permitted bill. The final
                        // fax or Ambassador event therefore gets one entry per output bill, in key
                        // order.
                        lstFaxInfo.Add(e.Fax);
                        lstAmbassadorInfo.Add(e.Ambassador);
                    }
                    else
                    {
                        // A denied bill is added to no report. Its title is recorded once in the
                        // distinct list, and the denied count grows by one.
                        BillTitle = (String)GetBillTitle(UIBILL_fir.Presentation.QueryBDBillClassID, _obj.PKey);
                        if (!failedReportPermissionBillName.Contains(BillTitle))
                        {
                            failedReportPermissionBillName.Add(BillTitle);
                        }
                        FailedReportPermissionI++;
                    }
                    //
                    for (int i = 1, iLen = pkeys.Count; i < iLen; i++)
                    {
                        // Keys from index 1 onward follow the first key's pattern. The loop raises
                        // Process with CurrentBillIndex set to i and checks for cancel, then loads
                        // the bill. It raises the event again and checks cancel once more before
                        // the permission check.
                        ContinuouslyPrintMsgEventHandler(
                            printContinuouslyMsgEventArgs, 
                            UIPrintContinuouslyMsgEventArgs.enActionType.Process);
                        //
                        printContinuouslyMsgEventArgs.CurrentBillIndex = i;
                        //
                        OnUIPrintContinuouslyMsg(printContinuouslyMsgEventArgs);
                        //
                        if (printContinuouslyMsgEventArgs.IsCancel)
                        {
                            ContinuouslyPrintMsgEventHandler(
                                printContinuouslyMsgEventArgs, 
                                UIPrintContinuouslyMsgEventArgs.enActionType.Complete);
                            OnUIPrintContinuouslyMsg(printContinuouslyMsgEventArgs);
                            //
                            return;
                        }
                        //
                        sPKeyValue = pkeys[i];
                        //
                        UIBILL_fir.Presentation.DisplayBill(sPKeyValue);
                        //
                        OnUIPrintContinuouslyMsg(printContinuouslyMsgEventArgs);
                        if (printContinuouslyMsgEventArgs.IsCancel)
                        {
                            ContinuouslyPrintMsgEventHandler(
                                printContinuouslyMsgEventArgs, 
                                UIPrintContinuouslyMsgEventArgs.enActionType.Complete);
                            OnUIPrintContinuouslyMsg(printContinuouslyMsgEventArgs);
                            return;
                        }

                        hasPermission = true;
                        if (bCheck)
                        {
                            if (isPreview)
                            {
                                hasPermission = CheckBillPermissions(
                                    UIBILL_fir.Presentation.QueryBDBillClassID, serverIsVerify, localIsVerify);
                                if (hasPermission1)
                                    hasPermission1 = CheckBillPermissions(
                                        UIBILL_fir.Presentation.QueryBDBillClassID, serverIsSubmit, localIsSubmit);
                            }
                            else if (isPrint)
                            {
                                hasPermission = CheckBillPermissions(
                                    UIBILL_fir.Presentation.QueryBDBillClassID, serverIsSubmit, localIsSubmit);
                            }
                        }
                        if (hasPermission)
                        {
                            // If the first bill was denied, the first later permitted bill creates
                            // the report container here, in the same way as for the first key.
                            if (!hasChanged)
                            {
                                hasChanged = true;
                                e = (RequestReportArgs)UIBILL_fir.Presentation
                                    .GetPreparedRequestReportArgs(requestReportActionType,
                                    iDelayTime, hasPermission1);
                                isFastReport = IsFastReport(e);
                                //
                                if (isFastReport)
                                {
                                    FRX = (FastReport.Report)((ReportFastParms)e.ReportParms).ReportFormDocument;
                                }
                                else
                                {
                                    ReportRdlParms reporRdlParms = (ReportRdlParms)e.ReportParms;
                                    eMFPrintDocuments = new EMFPrintDocumentCollection();
                                    eMFPrintDocuments.Add((EMFPrintDocument)reporRdlParms.ReportFormDocument);
                                }
                            }
                            else if (isFastReport)
                            {
                                // For FastReport, the current bill is prepared into the existing
                                // FRX report, so all bills end up in one report object for the
                                // continuous preview.
                                e = (RequestReportArgs)UIBILL_fir.Presentation
                                    .GetPreparedRequestReportForFRX(requestReportActionType,
                                    iDelayTime, FRX, hasPermission1);
                            }
                            else
                            {
                                // For RDL, each permitted bill gets its own prepared args, and its
                                // EMF document is appended to the collection created earlier.
                                e = (RequestReportArgs)UIBILL_fir.Presentation
                                    .GetPreparedRequestReportArgs(requestReportActionType,
                                    iDelayTime, hasPermission1);
                                ReportRdlParms reporRdlParms = (ReportRdlParms)e.ReportParms;
                                eMFPrintDocuments.Add((EMFPrintDocument)reporRdlParms.ReportFormDocument);
                            }
                            //
                            lstFaxInfo.Add(e.Fax);
                            lstAmbassadorInfo.Add(e.Ambassador);
                        }
                        else
                        {
                            BillTitle = (String)GetBillTitle(UIBILL_fir.Presentation.QueryBDBillClassID, _obj.PKey);
                            if (!failedReportPermissionBillName.Contains(BillTitle))
                            {
                                failedReportPermissionBillName.Add(BillTitle);
                            }
                            FailedReportPermissionI++;
                        }
                    }
                    //
                    ContinuouslyPrintMsgEventHandler(
                        printContinuouslyMsgEventArgs, 
                        UIPrintContinuouslyMsgEventArgs.enActionType.Complete);
                    // Complete is raised once after the loop, before any permission message or
                    // output, so the progress display closes first.
                    OnUIPrintContinuouslyMsg(printContinuouslyMsgEventArgs);
                    //
                    if (failedReportPermissionBillName.Count > 0)
                    {
                        System.Text.StringBuilder msg = new System.Text.StringBuilder();
                        // Builds one message listing each distinct denied title. The wording says
                        // preview when isPreview is true and print otherwise, which includes Fax
                        // and Ambassador runs.
                        msg.AppendFormat("当前登录用户没有以下单据的审核或提交的{0}权限：", isPreview ? "预览" : "打印");
                        foreach (string brn in failedReportPermissionBillName)
                        {
                            msg.AppendFormat("{0}", brn);
                        }
                        WinFunction.ShowNormalMessage(msg.ToString());
                        //
                        if (FailedReportPermissionI == pkeys.Count)
                        {
                            // When every selected bill was denied there is nothing to output, so
                            // the call ends after the message. Example: 3 keys all denied give
                            // FailedReportPermissionI 3, equal to pkeys.Count. With only 2 denied,
                            // the remaining bill is still output.
                            return;
                        }
                    }
                    //
                    if (requestReportActionType == enRequestReportActionType.Query)
                    {
                        // Query opens one continuous preview from either the single FastReport
                        // report or the EMF collection, together with the gathered fax and
                        // Ambassador lists. Fax and Second each hand only their own list to
                        // RequestReport.
                        if (isFastReport)
                        {
                            ZalveZa.BaseType.RequestReport.PreviewContinuously(
                                new GetPreviewContinuouslyPageEventArgs(
                                FRX, lstFaxInfo, lstAmbassadorInfo));
                        }
                        else
                        {
                            ZalveZa.BaseType.RequestReport.PreviewContinuously(
                                new GetPreviewContinuouslyPageEventArgs(
                                eMFPrintDocuments, lstFaxInfo, lstAmbassadorInfo));
                        }
                    }
                    else if (requestReportActionType == enRequestReportActionType.Fax)
                    {
                        ZalveZa.BaseType.RequestReport.RaiseReportFaxContinuouslyEvent(lstFaxInfo);
                    }
                    else if (requestReportActionType
                        == enRequestReportActionType.Second)
                    {
                        ZalveZa.BaseType.RequestReport.RaiseReportAmbassadorContinuouslyEvent(lstAmbassadorInfo);
                    }
                }
            }
            catch
            {
                // On any exception the progress listeners still get Complete, and then the
                // exception is rethrown unchanged to the caller.
                ContinuouslyPrintMsgEventHandler(
                    printContinuouslyMsgEventArgs,
                    UIPrintContinuouslyMsgEventArgs.enActionType.Complete);
                OnUIPrintContinuouslyMsg(printContinuouslyMsgEventArgs);
                //
                throw;
            }
        }



        /// <summary>
        /// The default keeps the grid selection as it is. Overrides may change, reorder, clear or
        /// replace the list, and a null or empty result makes PrintContinuously stop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnGetSelectedPKey(ref List<string> lstPKey)
        {
        }

        /// <summary>
        /// Chooses the report engine from the suffix of the ReportTemplateNameExt additional
        /// parameter, compared case-insensitively under the current culture. For example,
        /// "Order.FRX" counts as FastReport and "Order.rdl" does not.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsFastReport(RequestReportArgs e)
        {
            if (e.GetAdditionalParameter("ReportTemplateNameExt").ToString()
                .EndsWith(".frx", StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnUIPrintContinuouslyMsg(UIPrintContinuouslyMsgEventArgs e)
        {
            // Raised only when handlers are attached. PrintContinuously reads IsCancel after each
            // call, so a handler cancels the batch by setting it.
            if (UIPrintContinuouslyMsg != null)
                UIPrintContinuouslyMsg(this, e);
        }


        /// <summary>
        /// Takes the current result row's primary key and bill class ID and stores them, together
        /// with fixed name and value pieces, through AppConfig.Settings.CopyKeyValues.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CopyKeyValuesFromAdapterToBTA()
        {
            long dBInstanceID;
            System.Data.DataRow dr;
            int BDBillClassID = 0;
            //
            if (AdapterResult == null || AdapterResult.CurrentRow == null)
                return;
            dr = AdapterResult.CurrentRow;
            // Child bills, rows without a PKey column and rows whose key is DBNull all leave the
            // settings unchanged.
            if (IsBillChild)
                return;
            if (!dr.Table.Columns.Contains(PKey))
                return;
            if (dr[PKey] == System.DBNull.Value)
                return;

            // The page's own BDBillClassID is the default. A non-null BDBillClassID column on the
            // row takes precedence over it.
            BDBillClassID = this.BDBillClassID;
            //边缘规定，只有表体才会设置过相应的属性
            if (dr.Table.Columns.Contains("BDBillClassID"))
            {
                if (dr["BDBillClassID"] != System.DBNull.Value)
                {
                    BDBillClassID = Convert.ToInt32(dr["BDBillClassID"]);
                }
            }
            // The key is converted through its string form, so a value such as 12345 becomes
            // 12345L. A key that is not a whole number throws here.
            dBInstanceID = Convert.ToInt64(dr[PKey].ToString());

            // The pieces are concatenated with no separator into one string, in the order shown.
            // The instance ID and the class ID go in at their fixed positions.
            ZalveZa.AppConfig.Settings.CopyKeyValues(string.Concat(new string[] {
                1067.ToString(), "_BizObjID", "396", "AccessoryBillID", dBInstanceID.ToString(),
                "AccessoryBillType", "1", "BDBillClassID", BDBillClassID.ToString() }));
        }

        #endregion

        #region 执行数据库操作
        /// <summary>
        /// Lets the plugin add details to the multi-input log entry through e.MoreInfo. Without a
        /// plugin, the value already on e is returned unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual string OnGetMultiInputLogMoreInfo(GetMultiInputLogMoreInfoEventArgs e)
        {
            if (_PluginQuery != null)
            {
                _PluginQuery.OnGetMultiInputLogMoreInfo(e);
            }
            return e.MoreInfo;
        }

        /// <summary>
        /// 中断此次操作,执行处理错误的回调函数
        /// </summary>
        /// <param name="strMsg"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnErroToDo(string strMsg)
        {
            // Choosing No throws a plain Exception so the caller's operation stops. Any other
            // answer lets it continue.
            if (WinFunction.ShowConfirmMessage(strMsg) == DialogResult.No)
            {
                throw new Exception("");
            }
        }

        /// <summary>
        /// Runs after a database action returns, and the order of steps matters. The error step may
        /// cancel first. Only then, when bCallback is true, the returned transaction data is merged
        /// into the result adapter. The success callback runs last, and only if neither step
        /// cancelled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExecDBAction(string strAction, bool bCallback, DBActionExecOutParms pmsOut, out bool bCancel)
        {
            PerformDBActionErrorEventArgs e;
            String strTransactResult;
            bCancel = false;

            //由调用错误回调函数处理的错误
            OnPerformDBActionErrorWrap(strAction, pmsOut, ref bCancel);
            if (bCancel)
                return;

            if (bCallback)
            {
                //事务处理指令
                this.TransactReturnData((DataSet)pmsOut.TransactResult, false, out bCancel,
                    out strTransactResult);
                // A merge that reports an error cancels the action and skips the success callback.
                // The returned message is shown only when it is not empty.
                if (bCancel)
                {
                    if (strTransactResult != "")
                    {
                        WinFunction.ShowNormalMessage(strTransactResult);
                    }
                    return;
                }
            }
            //执行处理成功后的回调函数
            e = new PerformDBActionErrorEventArgs(strAction, pmsOut);
            // The error event args type is reused here to carry the action name and output
            // parameters to the success callback.
            OnPerformDBActionCallback(e);
        }

        /// <summary>
        /// The plugin sees the error first and receives the default handler as a delegate in the
        /// args, so it can call that handler itself. If the plugin does not mark the args Handled,
        /// the default OnPerformDBActionError runs here. Whatever Canceled holds afterwards becomes
        /// bCancel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPerformDBActionErrorWrap(string strAction, DBActionExecOutParms pmsOut, ref bool bCancel)
        {
            PlgPerformDBActionErrorEventArgs e;
            e = new PlgPerformDBActionErrorEventArgs(strAction, pmsOut,
                new PlgPerformDBActionErrorMethod(OnPerformDBActionError));
            if (_PluginQuery != null)
            {
                _PluginQuery.OnPerformDBActionError(e);
            }
            if (!e.Handled)
            {
                OnPerformDBActionError(e);
            }
            bCancel = e.Canceled;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnPerformDBActionError(PerformDBActionErrorEventArgs args)
        {
            // The default handler never cancels. It clears Canceled and passes the database, proxy
            // and description error fields to ParseDBReturn.
            DBActionExecOutParms pms = args.ExecOutParms;
            args.Canceled = false;
            ParseDBReturn(pms.ErrorDataBase, pms.ErrorDataProxy, pms.ErrorDescription);
        }

        /// <summary>
        /// 执行某个数据库操作后的回调函数
        /// </summary>
        /// <param name="args"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnPerformDBActionCallback(PerformDBActionErrorEventArgs args)
        {
            string strAction;
            DBActionExecOutParms pmsOut;
            AfterPerformDBActionEventArgs ee;
            
            strAction = args.ButtonAction;
            pmsOut = args.ExecOutParms;
            // Only the plugin is told about the finished action, so without a plugin the callback
            // does nothing.
            ee = new AfterPerformDBActionEventArgs(strAction, pmsOut);

            if (_PluginQuery != null)
                _PluginQuery.OnAfterPerformDBAction(ee);
        }

        /// <summary>
        /// 处理事务数据
        /// </summary>
        /// <param name="dsResult">交换的数据集</param>
        /// <param name="bNotAcceptChanges">是否不接受保存</param>
        /// <param name="bHasError">是否需要显示错误</param>
        /// <param name="strErrorMsg">错误消息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void TransactReturnData(DataSet dsResult,
             bool bNotAcceptChanges, out bool bHasError, out string strErrorMsg)
        {
            // Both outputs are reset first, so a null dataset or a missing result adapter reports
            // no error and an empty message.
            strErrorMsg = "";
            bHasError = false;
            if (dsResult != null)
            {
                if (AdapterResult != null)
                {
                    AdapterResult.TransactReturnData(dsResult, bNotAcceptChanges,
                        out bHasError, out strErrorMsg);
                }
            }
        }
        #endregion

        #region 自定义按钮操作
        /// <summary>
        /// 按钮准备自定义动作
        /// 内部会触发自定义代码的回调函数
        /// </summary>
        /// <param name="strAction">自定义动作类型</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void CustomAction(string strAction)
        {
            ButtonCustomActionEventArgs e;
            // Without a plugin the custom action is ignored. With one, it is always sent as type
            // C1.
            if (_PluginQuery != null)
            {
                e = new ButtonCustomActionEventArgs
                    (strAction, ButtonCustomActionType.C1);
                _PluginQuery.OnButtonCustomAction(e);
            }
        }
        /// <summary>
        /// 按钮准备自定义动作
        /// 内部会触发自定义代码的回调函数
        /// </summary>
        /// <param name="strAction">系统按钮调用动作类型</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void CustomActionMore(string strAction, string action)
        {
            ButtonCustomActionType buttonCustomActionType;
            if (_PluginQuery == null)
                return;
            // The type comes from GetAction for the system action. "C2" and "C3" match
            // case-sensitively, and anything else, including null, becomes C1.
            string actionCT = (string)GetAction(action);

            if (string.Equals(actionCT, "C2"))
            {
                buttonCustomActionType = ButtonCustomActionType.C2;
            }
            else if (string.Equals(actionCT, "C3"))
            {
                buttonCustomActionType = ButtonCustomActionType.C3;
            }
            else
            {
                buttonCustomActionType = ButtonCustomActionType.C1;
            }
            ButtonCustomActionEventArgs e = new ButtonCustomActionEventArgs(strAction, buttonCustomActionType);
            _PluginQuery.OnButtonCustomAction(e);
        }

        #endregion

        #region 主体
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DetectGUIStateToExit()
        {
            // Asks only when the input has changed, with the second button as the default.
            // Answering No throws a plain Exception, so the exit is aborted.
            if (IsInputChanged())
            {
                if (WinFunction.ShowConfirmMessage(@"当前数据已经改变，确实要放弃输入吗？",
                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
            }
        }


        /// <summary>
        /// 判断输入的数据是否修改过
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool IsInputChanged()
        {
            // With no result object, nothing counts as changed.
            if (_Result != null && ResultInputChanged(_Result))
                return true;
            return false;
        }

        /// <summary>
        /// 验证多条件查询用户输入的数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ValidateMultiInput()
        {
            bool bSuccess = false;
            bool bFail;
            // Without a result adapter, bSuccess stays false and validation fails. Any failure
            // throws a plain Exception so the calling operation stops.
            if (AdapterResult != null)
                bSuccess = AdapterResult.ValidateMultiInput(out bFail);
            if (!bSuccess)
            {
                throw new Exception("");
            }
        }
        #endregion

        #region 功能操作成员
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CloseUIPage()
        {
            try
            {
                // dnx keeps OnUIClose from being entered again while a close is in progress. The
                // finally block resets it whether OnUIClose returns or throws.
                if (!dnx)
                {
                    dnx = true;

                    OnUIClose();
                }
            }
            finally
            {
                dnx = false;
            }
        }
        #endregion
    }
}
