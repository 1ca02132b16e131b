/*
 * Builds a target bill from the current bill and opens it, and starts report print, fax or preview
 * actions. RefWithOtherPage reads the relation row for cvg from cus and caches the header and
 * detail mapping views in cuz and cuy. It fills a parameter dictionary from the header mappings
 * and a DataTable from the first child presentation's rows, then opens the target page and imports
 * those rows into the target's first child. The PreparePrintPreviewData overloads first run
 * PrepareReportDataSource, which can throw to stop the action, then build arguments with
 * BuildReportArgs and show the report.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.Constants;
using ZalveZa.Helper;
using FastReport;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.ConfigData;
using System.Data.SqlClient;
namespace ZalveZa.Presentation
{
    public partial class PresentationEdit
    {
        #region GenBillLogic

        /// <summary>
        /// Maps this bill onto a target bill and opens it. Header mappings flagged IsReturnToTarget
        /// become string page parameters, and detail mappings become DataTable columns, one per
        /// mapping row. Each child row is copied into that table unless a filter drops it. Nothing
        /// is opened when no detail row survives, or when the page type or biz object id is still 0
        /// after handlers run.
        /// </summary>
        private void RefWithOtherPage()
        {
            // Defaults used when the relation row leaves a column null or no relation row matches.
            Int32 iTargetPageType = 105;
            Int32 iTargetBizObjID = 0;
            Int32 iTargetRedBillType = 0;
            Int32 iTargetBDBillClassID = 0;

            // cus is filtered to the single relation row for cvg, and only row 0 is read.
            cus.RowFilter = "BillRelationID=" + cvg.ToString();
            if (cus.Count > 0)
            {
                if (cus[0]["TargetBizObjID"] != DBNull.Value)
                    iTargetBizObjID = Convert.ToInt32(cus[0]["TargetBizObjID"]);
                if (cus[0]["TargetPageType"] != DBNull.Value)
                    iTargetPageType = Convert.ToInt32(cus[0]["TargetPageType"]);
                if (cus[0]["TargetBDBillClassID"] != DBNull.Value)
                    iTargetBDBillClassID = Convert.ToInt32(cus[0]["TargetBDBillClassID"]);
                iTargetRedBillType = Convert.ToInt32(cus[0]["TargetRedBillType"]);
            }
            else
            {
                // The method still continues after this message, using the default values above.
                WinFunction.ShowNormalMessage("单据关联配置数据有误。");
            }

            DataView dv_targetField = null;
            // Mapping views are fetched once per cvg and reused from the cache on later calls.
            // Because the same DataView instance is shared, any RowFilter set below stays on it
            // after this method returns.
            if (cuz.ContainsKey(cvg))
            {
                dv_targetField = cuz[cvg];
            }
            else
            {
                dv_targetField = ZalveZa.BizObj.BizObjHelper.GetBillRelationTrgHeader(cvg);
                cuz.Add(cvg, dv_targetField);
            }

            DataView dv_sourceField = null;
            if (cuy.ContainsKey(cvg))
            {
                dv_sourceField = cuy[cvg];
            }
            else
            {
                dv_sourceField = ZalveZa.BizObj.BizObjHelper.GetBillRelationTrgDetail(cvg);
                cuy.Add(cvg, dv_sourceField);
            }

            UIRefPageReturnArgs args_on_ref = new UIRefPageReturnArgs(cvg, 0, (byte)0, iTargetBDBillClassID, (byte)iTargetRedBillType
                , dv_targetField, dv_sourceField, (DataRow)null, (DataTable)null);
            // Called with both mapping views before any field is read from them.
            OnRefTargetPageConfig(args_on_ref);

            dv_targetField.RowFilter = "";
            StringDict pageParms = new StringDict();
            pageParms.Add("_BizObjID", iTargetBizObjID.ToString());
            if (iTargetRedBillType != 0)
                pageParms.Add("IsRedBill", iTargetRedBillType.ToString().Trim());

            // Setting this filter replaces the cleared one, so only header mappings with a nonzero
            // IsReturnToTarget are walked.
            dv_targetField.RowFilter = "IsReturnToTarget<>0";
            int targetFieldCount = dv_targetField.Count;
            for (int i = 0; i < targetFieldCount; i++)
            {
                DataRow drTargetField = dv_targetField[i].Row;
                string targetFieldName = drTargetField["TargetFieldName"].ToString().Trim();
                string sourceFieldName = drTargetField["SourceFieldName"].ToString().Trim();
                object fieldValue = DBNull.Value;
                // A source written as {expr} is evaluated first. If Evaluate gives null, a quoted
                // text becomes a literal string, and any other text must parse as a decimal. For
                // example, {'ABC'} yields "ABC" and {12.5} yields 12.5. Substring(1, Length - 2)
                // drops the first and last characters.
                if (sourceFieldName.StartsWith("{"))
                {
                    sourceFieldName = sourceFieldName.Substring(1, sourceFieldName.Length - 2);
                    object computed = null;
                    WinFunction.Evaluate(sourceFieldName, ref computed);
                    if (computed != null)
                    {
                        fieldValue = computed;
                    }
                    else if (sourceFieldName.StartsWith("'"))
                    {
                        sourceFieldName = sourceFieldName.Substring(1, sourceFieldName.Length - 2);
                        fieldValue = sourceFieldName;
                    }
                    else
                    {
                        fieldValue = Convert.ToDecimal(sourceFieldName);
                    }
                }
                else
                {
                    // A plain source name is read from this bill's header editor.
                    fieldValue = _AdapterField.GetEditorValue(sourceFieldName);
                }
                // Every parameter is stored as trimmed text. A DBNull value becomes an empty
                // string.
                pageParms.Add(targetFieldName, fieldValue.ToString().Trim());
            }

            DataTable targetDataTable = new DataTable();
            int sourceFieldCount = dv_sourceField.Count;
            for (int i = 0; i < sourceFieldCount; i++)
            {
                DataRowView drvSourceField = dv_sourceField[i];
                string targetFieldName = drvSourceField["TargetFieldName"].ToString().Trim();
                string dataType = drvSourceField["DataType"].ToString().Trim();
                // The DataType column must hold a type name that Type.GetType can resolve, for
                // example System.Decimal.
                targetDataTable.Columns.Add(targetFieldName, Type.GetType(dataType));
            }

            if (PresentationChildren.Count > 0)
            {
                // Takes the view's underlying Table, so every row in the table is walked,
                // including rows the view's filter hides.
                DataTable sourceDataTable = ((DataView)PresentationChildren[0].AdapterResult.ReadDataSource()).Table;
                if (sourceDataTable != null)
                {
                    int rowCount = sourceDataTable.Rows.Count;
                    for (int r = 0; r < rowCount; r++)
                    {
                        DataRow drSource = sourceDataTable.Rows[r];
                        DataRow drTarget = targetDataTable.NewRow();
                        bool bRowValid = true;
                        bool bDetailValid = true;
                        // A handler can reject the row through bDetailValid. The row is kept only
                        // if both this flag and bRowValid stay true.
                        OnRefTargetPageGetDetail(drSource, out bDetailValid);

                        int fieldCount = dv_sourceField.Count;
                        for (int k = 0; k < fieldCount; k++)
                        {
                            DataRowView drvField = dv_sourceField[k];
                            string sourceFieldName = drvField["SourceFieldName"].ToString().Trim();
                            string targetFieldName = drvField["TargetFieldName"].ToString().Trim();

                            // When a mapping has a SourceReflectFieldName and its source value is
                            // blank or zero, the whole row is dropped, except when the target
                            // field name contains Snd. For example, a source value of 0 mapped to
                            // a target without Snd drops the row.
                            if (drvField["SourceReflectFieldName"].ToString().Trim() != "")
                            {
                                if (drSource[sourceFieldName].ToString().Trim() == ""
                                    || Convert.ToDecimal(drSource[sourceFieldName]) == decimal.Zero)
                                {
                                    if (!targetFieldName.Contains("Snd"))
                                        bRowValid = false;
                                }
                            }

                            if (sourceFieldName.StartsWith("{"))
                            {
                                sourceFieldName = sourceFieldName.Substring(1, sourceFieldName.Length - 2);
                                object computed = null;
                                WinFunction.Evaluate(sourceFieldName, ref computed);
                                if (computed != null)
                                {
                                    drTarget[targetFieldName] = computed;
                                }
                                else if (sourceFieldName.StartsWith("'"))
                                {
                                    sourceFieldName = sourceFieldName.Substring(1, sourceFieldName.Length - 2);
                                    drTarget[targetFieldName] = sourceFieldName;
                                }
                                else
                                {
                                    Decimal dc = Convert.ToDecimal(sourceFieldName);
                                    drTarget[targetFieldName] = dc;
                                }
                            }
                            else if (sourceFieldName == "")
                            {
                                drTarget[targetFieldName] = DBNull.Value;
                            }
                            else
                            {
                                drTarget[targetFieldName] = drSource[sourceFieldName];
                            }
                        }

                        if (bRowValid && bDetailValid)
                            targetDataTable.Rows.Add(drTarget);
                    }
                }
            }

            // Stops here, before any page is opened, when every child row was filtered out or
            // there was no child presentation.
            if (targetDataTable.Rows.Count == 0)
            {
                WinFunction.ShowNormalMessage("没有需要生成目标单据的明细行！");
                return;
            }

            pageParms.Add("_PageStatus", "_Add");
            BillGenTargetParmNeedArgs billGenParm = new BillGenTargetParmNeedArgs(iTargetPageType
                , iTargetBizObjID, pageParms, iTargetRedBillType, iTargetBDBillClassID);
            // Handlers may replace the parameters and the page type. The biz object id is not read
            // back, so it stays as configured.
            OnRefTargetPageParmsNeed(billGenParm);
            pageParms = (StringDict)billGenParm.Parms;
            iTargetPageType = billGenParm.TargetPageType;

            // This check comes after the handler, so a handler can supply a page type that the
            // configuration left at 0.
            if (iTargetPageType == 0 || iTargetBizObjID == 0)
            {
                WinFunction.ShowNormalMessage("单据关联配置数据有误。");
                return;
            }

            IPageApp targetPage = RequestPage.GetPageByURLParams(RequestPage.ConvertDictToArray(iTargetPageType, pageParms));
            RequestPage.ShowMainPage(targetPage);

            if (iTargetRedBillType != 0)
            {
                // Only red bill type 2 turns on the BillRed button. Other nonzero values reach the
                // target only as the IsRedBill parameter.
                bool bRedBill = iTargetRedBillType == 2;
                if (bRedBill)
                    ((UIBill)targetPage).EditPresentation.AdapterButton.SetButtonChecked("BillRed", bRedBill);
            }

            // The target page is cast to UIBill, and the rows go into its first child
            // presentation.
            IAdapterResult billTarget = (IAdapterResult)((UIBill)targetPage).EditPresentation.PresentationChildren[0].AdapterResult;
            if (billTarget == null)
                return;

            // After the import, each detail mapping flagged FireExpressionCopmute has its column
            // expression recalculated over all imported rows.
            billTarget.ImportMultiInputData(targetDataTable);
            int detailFieldCount = dv_sourceField.Count;
            for (int i = 0; i < detailFieldCount; i++)
            {
                DataRowView drvSourceField = dv_sourceField[i];
                string targetFieldName = drvSourceField["TargetFieldName"].ToString().Trim();
                if (Convert.ToBoolean(drvSourceField["FireExpressionCopmute"]))
                {
                    billTarget.CalColumnExpressionAllRows(targetFieldName);
                }
            }
        }

        private void OpenBizObjPage()
        {
            StringDict pageParms = new StringDict();
            pageParms.Add("_BizObjID", BizObjID.ToString());
            RequestPage.ShowMainPage(RequestPage.GetPageByURLParams(RequestPage.ConvertDictToArray(112, pageParms)));
        }

        /// <summary>
        /// Runs before any report action. It throws to abort the action while any query is still
        /// editing. It returns quietly when input is unchanged, after refreshing via
        /// RefreshMTRecordIDDR, or when saving before print is not prompted for.
        /// </summary>
        private void PrepareReportDataSource(enRequestReportActionType optAction)
        {
            string sButtonName = "";
            // Picks a button label for messages from the action type. Preview and any unlisted
            // action share the default label.
            switch (optAction)
            {
                case enRequestReportActionType.PrintReport:
                case enRequestReportActionType.PrintReportWordMode:
                    {
                        sButtonName = "打印";
                        break;
                    }
                case enRequestReportActionType.FaxReport:
                case enRequestReportActionType.FaxReportWordMode:
                    {
                        sButtonName = "传真";
                        break;
                    }
                case enRequestReportActionType.SendMqMsg:
                case enRequestReportActionType.NeedPrintPreferredValue:
                    {
                        sButtonName = "发送门窗大使";
                        break;
                    }
                case enRequestReportActionType.PreviewReport:
                case enRequestReportActionType.PreviewReportWordMode:
                default:
                    {
                        sButtonName = "预览";
                        break;
                    }
            }

            bool bEditing = false;
            // Stops at the first query that is editing. bEditing stays false when _Queries is
            // empty.
            for (int i = 0; i < _Queries.Count; i++)
            {
                bEditing = _Queries[i].IsEditing;
                if (bEditing)
                    break;
            }
            if (bEditing)
            {
                WinFunction.ShowErrorMessage("" + sButtonName);
                // The exception propagates to the PreparePrintPreviewData caller, so ShowReport is
                // never reached.
                throw new Exception("");
            }

            if (!IsInputChanged())
            {
                RefreshMTRecordIDDR();
                return;
            }

            // Input has changed, but with prompting turned off the report runs on the current
            // unsaved data.
            if (!_IsPromptSaveBeforePrint)
                return;

            DialogResult dialogResult = WinFunction.ShowConfirmMessage("" + sButtonName, MessageBoxDefaultButton.Button1);
            // A Yes answer throws, so the report is not shown. Any other answer falls through and
            // the report proceeds.
            if (dialogResult == DialogResult.Yes)
            {
                throw new Exception("");
            }
        }

        private RequestReportArgs PreparePrintPreviewData(enRequestReportActionType optAction, DataRow drReportTemplateConfig)
        {
            // Called first so that a throw from it stops the action before any arguments are
            // built.
            PrepareReportDataSource(optAction);
            Int32 reportTemplateTypeID = 0; //报表模板类型
            // The template type stays 0 when there is no config row or its value is null.
            if (drReportTemplateConfig != null && drReportTemplateConfig["ReportTemplateTypeID"] != DBNull.Value)
            {
                reportTemplateTypeID = Int32.Parse(drReportTemplateConfig["ReportTemplateTypeID"].ToString());
            }
            RequestReportArgs parms = BuildReportArgs(optAction, reportTemplateTypeID, drReportTemplateConfig);
            RequestReport.ShowReport(parms);
            return parms;
        }

        private RequestReportArgs PreparePrintPreviewData(enRequestReportActionType optAction, Int32 billCode)
        {
            // Passes no report and no edit-button setting, so both optional steps in the full
            // overload are skipped.
            return this.PreparePrintPreviewData(optAction, billCode, null, null);
        }
        private RequestReportArgs PreparePrintPreviewData(enRequestReportActionType optAction, Int32 billCode, FastReport.Report report, bool? hideEditButton)
        {
            PrepareReportDataSource(optAction);
            // Unlike the DataRow overload, this one looks up the template configuration from
            // billCode.
            DataRow drReportTempConfigRow = GetReportTemplateAllInfo(billCode);
            Int32 reportTemplateTypeID = 0; //报表模板类型
            if (drReportTempConfigRow != null && drReportTempConfigRow["ReportTemplateTypeID"] != DBNull.Value)
            {
                reportTemplateTypeID = Int32.Parse(drReportTempConfigRow["ReportTemplateTypeID"].ToString());
            }
            //
            RequestReportArgs parms = BuildReportArgs(optAction, reportTemplateTypeID, drReportTempConfigRow);
            // The edit-button flag is applied only when a value is given. The stored value is the
            // negation of hideEditButton.
            if (hideEditButton != null)
            {
                parms.HideEditButton = !(bool)hideEditButton;
            }
            //
            if (report != null)
            {
                ((ReportFastParms)parms.ReportParms).Report4PreviewContinuously = report;
            }
            RequestReport.ShowReport(parms);
            return parms;
        }
        /// <summary>
        /// Maps true to PrintReport and false to PreviewReport, then delegates to the action-type
        /// overload.
        /// </summary>
        public RequestReportArgs BuildReportArgs(bool bDirectPrint, Int32 iReportTemplateTypeID, DataRow drReportTemplateConfig)
        {
            enRequestReportActionType optType;
            optType = bDirectPrint ? enRequestReportActionType.PrintReport : enRequestReportActionType.PreviewReport;
            return BuildReportArgs(optType, iReportTemplateTypeID, drReportTemplateConfig);
        }
        #endregion
    }
}
