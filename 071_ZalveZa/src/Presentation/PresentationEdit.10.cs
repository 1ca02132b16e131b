/*
 * Builds the report request arguments for an edit page and handles the print-restriction and
 * print-count steps around printing. BuildReportArgs gathers an export table and a copied config
 * table from each child query page into two data sets that pair up by table name. It then adds
 * company, report path, fax and ambassador data, and decides from the page status and the
 * adapter's template table whether printing is forbidden. The cvk flag is shared: BuildReportArgs
 * sets it before its own restriction check so the first OnBeginPrint skips a second check, and
 * OnEndPrint clears it so later prints check again. The file also formats field values, steps
 * through an ordered list of records, and shows the query result configuration dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZalveZa.BizObj;

namespace ZalveZa.Presentation
{
    public partial class PresentationEdit
    {
        /// <summary>
        /// 生成报表请求参数。
        /// </summary>
        /// <param name="actionType">认领的请求动作类型。</param>
        /// <param name="iReportTemplateTypeID"></param>
        /// <param name="drReportTemplateConfig">模版配置本身。</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ZalveZa.BaseType.RequestReportArgs BuildReportArgs(ZalveZa.BaseType.enRequestReportActionType actionType, int iReportTemplateTypeID, DataRow drReportTemplateConfig)
        {
            string reportTitle;
            string reportTemplateName;

            int reportTemplateTypeID;
            ERPBizObjBase serviceAgent;
            PresentationQuery presentationChild;
            Dictionary<string, string> dictExportFileName;
            Dictionary<DataTable, int> dictDataTable;
            DataSet dsFull;
            DataSet dsConfig;
            DataTable dtConfig;
            string fieldStatus;
            string companyName = null;
            string reportPath;

            BaseType.RequestReportArgs retVal;
            BaseType.FaxInfo faxInfo; 
            BaseType.AmbassadorInfo ambInfo;
            bool needPopPage;

            DataTable dtMaster;
            DataTable dtBill;
            int pageIndex;
            int pagesCount;
            PresentationQuery pquery;
            DataTable dtTemp;
            DataTable dtConfigData;
            DataTable bmConfig;

            // cvk is set before the check so OnBeginPrint does not repeat it for these arguments;
            // if the user declines to lift the restriction, CheckPrintRestriction throws and no
            // arguments are built.
            cvk = true;
            CheckPrintRestriction();

            reportTitle = PageTitle;
            reportTemplateName = "";
            reportTemplateTypeID = 0;
            // With no template row the ID stays 0 and the name empty, and those values reach
            // GetMainTableExportData, CanPrint and the fax and ambassador info; the args
            // constructor instead gets the caller's iReportTemplateTypeID.
            if (drReportTemplateConfig != null)
            {
                reportTemplateTypeID = Convert.ToInt32(drReportTemplateConfig["ReportTemplateID"]);
                reportTemplateName = drReportTemplateConfig["ReportTemplateName"].ToString().Trim();
            }

            serviceAgent = null;
            presentationChild = null;
            // The first child page is handled apart from the rest, and dsFull and dsConfig are
            // created here only when its BizObj is not null.
            if (PresentationChildren.Count > 0)
            {
                presentationChild = PresentationChildren[0];
                if (presentationChild != null)
                {
                    serviceAgent = (ERPBizObjBase)presentationChild.BizObj;
                    presentationChild.EndCurrentEdit();
                }
            }

            dictExportFileName = new Dictionary<string, string>();
            dictDataTable = new Dictionary<DataTable, int>();
            dsFull = null;
            dsConfig = null;

            if (serviceAgent != null)
            {
                dsFull = new DataSet();
                dtMaster = GetMainTableExportData(presentationChild, actionType, reportTemplateTypeID);
                // A DataTable can belong to only one DataSet, so it is detached from its current
                // set first; otherwise Tables.Add would throw.
                if (dtMaster.DataSet != null)
                    dtMaster.DataSet.Tables.Remove(dtMaster);
                // The name is the presentation ID, an underscore and the presentation name, e.g.
                // ID 12 and name Detail give "12_Detail"; two pages with the same ID and name
                // would make Tables.Add or the dictionary Add throw.
                dtMaster.TableName = presentationChild.DocClassPresentationID.ToString() + "_" + presentationChild.PresentationName;
                dsFull.Tables.Add(dtMaster);

                // For the first page the file-name key is the plain table name, while later pages
                // append their 1-based position.
                dictExportFileName.Add(dtMaster.TableName, presentationChild.DocClassPresentationID.ToString());
                dictDataTable.Add(dtMaster, presentationChild.DocClassPresentationID);

                dsConfig = new DataSet();
                // Copy gives a separate table, so renaming it to match dtMaster does not touch the
                // child's own config table.
                dtConfigData = presentationChild.GetConfigData().Copy();
                dtConfigData.TableName = dtMaster.TableName;
                dsConfig.Tables.Add(dtConfigData);
            }

            pagesCount = PresentationChildren.Count;
            // Indexing starts at 1 because page 0 was handled above; the data sets are created
            // lazily here in case page 0 had no BizObj.
            for (pageIndex = 1; pageIndex < pagesCount; pageIndex++)
            {
                if (dsFull == null)
                {
                    dsFull = new DataSet();
                }

                pquery = PresentationChildren[pageIndex];
                // Each page overwrites serviceAgent, so after the loop it refers to the last
                // page's BizObj.
                serviceAgent = (ERPBizObjBase)pquery.BizObj;
                pquery.EndCurrentEdit();

                dtBill = GetMainTableExportData(pquery, actionType, reportTemplateTypeID);
                if (dtBill.DataSet != null)
                    dtBill.DataSet.Tables.Remove(dtBill);
                dtBill.TableName = pquery.DocClassPresentationID.ToString() + "_" + pquery.PresentationName;
                dsFull.Tables.Add(dtBill);

                // Keys gain the 1-based page number, e.g. page index 1 with table "15_Lines" gives
                // the key "15_Lines_2".
                dictExportFileName.Add(dtBill.TableName + "_" + (pageIndex + 1).ToString(), pquery.DocClassPresentationID.ToString());
                dictDataTable.Add(dtBill, pquery.DocClassPresentationID);

                if (dsConfig == null)
                {
                    dsConfig = new DataSet();
                }
                // The config copy takes the export table's name so consumers can match each config
                // table to its data table in dsFull.
                dtTemp = pquery.GetConfigData().Copy();
                dtTemp.TableName = dtBill.TableName;
                dsConfig.Tables.Add(dtTemp);
            }

            bmConfig = _BizObject.GetConfigTable("_BizMaintenance", cuc);
            ZalveZa.AppConfig.Settings.GetConfigValue("CompanyName", ref companyName);

            reportPath = GetReportPath();
            // A null or empty path is passed on unchanged; only a non-empty one goes through
            // ResolveReportPath.
            if (!string.IsNullOrEmpty(reportPath))
                reportPath = ResolveReportPath(reportPath);

            retVal = new BaseType.RequestReportArgs(
                actionType,
                companyName,
                reportPath,
                _BizObject.GetDocProperties(),
                true,
                reportTitle,
                MTRecordDR,
                dsFull,
                null,
                bmConfig,
                dsConfig,
                new EventHandler(OnBeginPrint),
                new EventHandler(OnEndPrint),
                iReportTemplateTypeID,
                drReportTemplateConfig, 
                this,
                dictExportFileName,
                dictDataTable
                );

            // Fax and ambassador info carry the template name from the row, or an empty string
            // when no row was given.
            faxInfo = new BaseType.FaxInfo(PKeyValue, BDBillNo, PageTitle, reportTemplateName);
            retVal.FaxInfo = faxInfo;
            ambInfo = new BaseType.AmbassadorInfo(PKeyValue, BDBillNo, PageTitle, reportTemplateName, ZalveZa.AppConfig.Settings.DataBaseName);
            ambInfo.FillMainTableData(MTRecordDR);
            retVal.AmbassadorInfo = ambInfo;

            // Printing stays allowed unless the status check below applies and CanPrint refuses.
            needPopPage = true;
            if (_AdapterButton != null)
            {
                dtConfig = _AdapterButton.GetReportTemplate();
                if (dtConfig != null)
                {
                    fieldStatus = string.Empty;
                    // "_VersionDone" selects the IsSubmitPrint column, while "_Approved" and
                    // "_Completed" select IsApprovePrint; any other status leaves fieldStatus
                    // empty and skips CanPrint.
                    if (EditPageStatus == "_VersionDone")
                    {
                        fieldStatus = "IsSubmitPrint";
                    }
                    else if (EditPageStatus == "_Approved" || EditPageStatus == "_Completed")
                    {
                        fieldStatus = "IsApprovePrint";
                    }
                    if (fieldStatus != string.Empty)
                    {
                        // CanPrint gets the template ID read from the row, not the caller's
                        // iReportTemplateTypeID.
                        needPopPage = CanPrint(dtConfig, reportTemplateTypeID, fieldStatus);
                    }
                }
            }
            // ForbidPrint is true only when a status column applied and CanPrint refused. A
            // missing _AdapterButton or config table never forbids printing.
            retVal.ForbidPrint = !needPopPage;

            // Subclasses and _Plugin get the finished arguments last, so changes they make are what
            // the caller receives.
            OnRequestReportArgsReady(retVal);
            return retVal;
        }

        /// <summary>
        /// 当请求参数构建完成后执行。
        /// </summary>
        /// <param name="args">请求参数。</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnRequestReportArgsReady(BaseType.RequestReportArgs args)
        {
            // _Plugin is optional; without it, only the overriding class sees the arguments.
            if (_Plugin != null)
                _Plugin.OnRequestReportArgs(args);
        }

        /// <summary>
        /// 打印时，检查单据在当前配置下能否被打印，如被限制则确认后解除限制。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void CheckPrintRestriction()
        {
            long billid;

            // With PrintControl off there is no restriction check at all.
            if (!PrintControl)
                return;

            billid = 0L;
            // A PKeyValue that does not parse as a long leaves billid at 0, and that 0 is what the
            // helper receives.
            long.TryParse(PKeyValue, out billid);

            if (!ZalveZa.BizObj.BizObjHelper.IsBillPrintable(billid, BDBillClassID))
            {
                // The second button, No, is the default, so pressing Enter declines.
                if (MessageBox.Show("报表已打印并被限制，请确认是否取消限制并继续操作。", string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                    != DialogResult.Yes)
                {
                    // The empty-message exception aborts whichever caller ran the check,
                    // BuildReportArgs or OnBeginPrint.
                    throw new Exception("");
                }
                // Accepting lifts the restriction, then the caller continues normally.
                ZalveZa.BizObj.BizObjHelper.UnlockBillPrint(billid, BDBillClassID);
            }
        }

        /// <summary>
        /// 打印事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnBeginPrint(object sender, EventArgs e)
        {
            // cvk is false only after OnEndPrint has run, so a repeated print from the same
            // arguments checks the restriction again.
            if (!cvk)
            {
                CheckPrintRestriction();
            }
            if (_Plugin != null)
            {
                // The restriction check above runs before _Plugin is notified, so a declined
                // restriction throws before _Plugin's handler runs.
                _Plugin.OnBeginPrint(EventArgs.Empty);
            }
        }

        /// <summary>
        /// 打印时设置打印次数标志。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnEndPrint(object sender, EventArgs e)
        {
            int times;
            long billid;
            try
            {
                // The flag is cleared first, so even if recording the print fails below, the next
                // OnBeginPrint still checks.
                cvk = false;

                billid = 0L;
                long.TryParse(PKeyValue, out billid);

                // The helper returns the updated print count in times, which is raised to
                // listeners after _Plugin's handler runs.
                ZalveZa.BizObj.BizObjHelper.SetBillPrinted(billid, BDBillClassID, out times);

                if (_Plugin != null)
                {
                    _Plugin.OnEndPrint(EventArgs.Empty);
                }

                OnPrintTimes4DisplayChanged(new PrintTimes4DisplayChangedEventArgs(times));
            }
            catch(Exception err)
            {
                // Print errors are handed to ReportError instead of propagating out of
                // the print-end callback.
                ReportError(err);
            }
        }

        /// <summary>
        /// Returns value unchanged when the format or the unformatted value is empty; otherwise it
        /// picks a conversion by field name, and field names it does not list get the unformatted
        /// string back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        string FormatFieldValue(string format, string fieldName, string value)
        {
            string unformatString;
            decimal decimalVal;

            unformatString = UnformatValue(value);
            if (format == string.Empty)
                return value;
            if (unformatString == string.Empty)
                return value;

            if (fieldName == "t_Money")
            {
                try
                {
                    // With format "0.00", 12.5 becomes "12.50" in a culture that uses a dot as the
                    // decimal separator; a failed conversion returns the original value.
                    decimalVal = Convert.ToDecimal(unformatString);
                    unformatString = decimalVal.ToString(format);
                }
                catch
                {
                    unformatString = value;
                }
                return unformatString;
            }

            if (fieldName == "t_Discount" || fieldName == "t_Qty" || fieldName == "t_QtyPlus")
            {
                // Unlike t_Money, this conversion has no try block, so an error from
                // Convert.ToDecimal reaches the caller.
                decimalVal = Convert.ToDecimal(unformatString);
                return decimalVal.ToString(format);
            }

            if (fieldName == "t_DTSmall" || fieldName == "t_DT")
            {
                if (unformatString == string.Empty)
                    return unformatString;
                try
                {
                    // If the date cannot be parsed, the empty catch keeps the unformatted string
                    // as the result.
                    unformatString = Convert.ToDateTime(unformatString).ToString(format);
                }
                catch
                {
                }
                return unformatString;
            }

            return unformatString;
        }

        /// <summary>
        /// [系统内部事件]传递按键事件。
        /// </summary>
        /// <param name="e">事件参数。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RaiseKeyDown(KeyEventArgs e)
        {
            // The shortcut is passed on only when ShortcutEvent has subscribers.
            if (ShortcutEvent != null)
            {
                ShortcutEvent(this, e);
            }
        }

        /// <summary>
        /// [系统内部事件] 引发 UIPromptReturn 事件。
        /// </summary>
        /// <param name="e">事件参数。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnUIPromptReturn(UIControl.PromptReturnArgs e)
        {
            // _Plugin sees the prompt result before the UIPromptReturn subscribers.
            if (_Plugin != null)
            {
                _Plugin.OnUIPromptReturn(e);
            }
            if (UIPromptReturn != null)
            {
                UIPromptReturn(this, e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void NavigateRecord(RecordNavigation direction)
        {
            string methodName;

            // A null or empty ctu makes every direction a no-op.
            if (ctu == null || ctu.Length == 0)
                return;

            // First is refused at index 0 just like Previous, even though jumping to the first
            // entry would change nothing.
            if (direction == RecordNavigation.First || direction == RecordNavigation.Previous)
            {
                if (ctv <= 0)
                {
                    MessageBox.Show("已经是第一条记录。");
                    return;
                }
            }

            if (direction == RecordNavigation.Next || direction == RecordNavigation.Last)
            {
                // For example, with three entries and ctv at 2, 2 + 1 >= 3, so Next and Last show
                // the last-record message.
                if (ctv + 1 >= ctu.Length)
                {
                    MessageBox.Show("已经是最后一条记录。");
                    return;
                }
            }

            switch (direction)
            {
                case RecordNavigation.First:
                    ctv = 0;
                    break;
                case RecordNavigation.Next:
                    ctv++;
                    break;
                case RecordNavigation.Previous:
                    ctv--;
                    break;
                // The default branch serves Last, moving to the final index.
                default:
                    ctv = ctu.Length - 1;
                    break;
            }

            methodName = ctu[ctv];
            // A null or empty entry moves ctv but does not call EditRecord.
            if (!string.IsNullOrEmpty(methodName))
            {
                EditRecord(methodName, true);
            }
        }

        /// <summary>
        /// 收集各查询的结果信息并显示查询结果配置窗口。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ShowQueryResultConfig()
        {
            int querycnt;
            PresentationQuery pquery;
            DataView dctKeys;
            DataView dctUnused;
            DataView dctConfig;
            string criteria;
            QueryResultInfo queryresult;
            int queryindex;

            // The dialog is built once and reused on later calls. _QueryAllDataDict keeps one result info per
            // query, and existing entries are not rebuilt.
            if (_UIResultConfigSeries == null)
            {
                // Only queries not yet in _QueryAllDataDict get a new result info.
                for (querycnt = 0; querycnt < _Queries.Count; querycnt++)
                {
                    pquery = _Queries[querycnt];
                    if (_QueryAllDataDict.ContainsKey(pquery))
                        continue;
                    pquery.GetCriteriaProjectData(out dctKeys, out dctUnused, out dctConfig, out criteria); 
                    queryresult = new QueryResultInfo(pquery, dctKeys, dctConfig, criteria);                    
                    _QueryAllDataDict.Add(pquery, queryresult);
                }

                _UIResultConfigSeries = new UIBase.UIResultConfigSeries(_QueryAllDataDict);
            }

            // Only when the dialog returns OK does each query get SetPresentDataSet; any other
            // result leaves the queries as they were.
            if (_UIResultConfigSeries.ShowDialog() == DialogResult.OK)
            {
                for (queryindex = 0; queryindex < _Queries.Count; queryindex++)
                {
                    _Queries[queryindex].SetPresentDataSet(); 
                }
            }
        }
    }
}
