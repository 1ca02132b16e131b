// Members of PresentationEdit that its pieces call and no piece declares, written from their callers and from the
// helpers of PresentationEdit.13/.14 that hold the single steps of them (ButtonChangeStatus, FieldChangeStatus,
// QueryChangeStatusByParent, SetCloseButtonVisible, ResultDeleteAllRows, CallCSTUpdateColWidth ...).
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.BizObj;
using ZalveZa.IAdapter;

namespace ZalveZa.Presentation
{
    public partial class PresentationEdit
    {
        /// <summary>
        /// The SP type the unapprove-step action ("_UnApprove_n") passes with its IN row; the files name it only, so
        /// its code is not known here.
        /// </summary>
        private enum PAType
        {
            DBSpecial
        }

        /// <summary>
        /// Puts the page into the given status: the buttons, the fields, every child query and the subclass hook
        /// (EnterEdit, EnterView, EnterAdd, EditRecord call it after setting EditPageStatus).
        /// </summary>
        private void InitPageControlExternData(string strPageStatus)
        {
            if (this._AdapterButton != null)
                ButtonChangeStatus(this._AdapterButton, strPageStatus);
            if (this._AdapterField != null)
                FieldChangeStatus(this._AdapterField, strPageStatus);
            for (int i = 0; i < QueryListCount(this._Queries); i++)
                QueryChangeStatusByParent(this._Queries[i], strPageStatus);
            RaiseChangePageStatus(this, strPageStatus);
        }

        /// <summary>Makes the given row the page's record (a row refreshed in place or read back from the fields).</summary>
        private void ReadRecord(DataRow drRecord)
        {
            SetBizObjMTRecordDR(this._BizObject, drRecord);
            if (this._AdapterField != null && drRecord != null)
                FieldSetFieldsValue(this._AdapterField, drRecord);
            this.ChangeBillStatus(drRecord);
        }

        /// <summary>An added record starts from empty fields.</summary>
        private void CreateMainForm()
        {
            if (this._AdapterField != null)
                this._AdapterField.ClearFieldsValue4Copy();
        }

        /// <summary>With a single child query the child's own close button is hidden: the page's closes it.</summary>
        private void CloseifQuerySingle()
        {
            if (QueryListCount(this._Queries) == 1 && this._Queries[0].AdapterButton != null)
                SetCloseButtonVisible(this._Queries[0].AdapterButton, false);
        }

        /// <summary>Clears the rows of every child result (the record to show does not exist).</summary>
        private void ClearEditFields()
        {
            for (int i = 0; i < QueryListCount(this._Queries); i++)
            {
                if (this._Queries[i].AdapterResult != null)
                    ResultDeleteAllRows(this._Queries[i].AdapterResult);
            }
        }

        /// <summary>The approval columns (ApproveByStep1..6, ApproveStatus) of the current record as a view.</summary>
        private DataView GetBillApproveSteps()
        {
            DataRow row = this.MTRecordDR;
            if (row == null)
                return null;
            DataTable table = row.Table.Clone();
            table.ImportRow(row);
            return table.DefaultView;
        }

        /// <summary>
        /// Handles the answer of a database action of the action dispatcher: the record is written back and the
        /// plug-ins told (CheckOrWriteDBData); it failed when the database or the data proxy answered an error.
        /// </summary>
        private void ProcessReturnedParms(string strAction, bool bJudgeInputChanged, bool bEnableInputUnChangedReturn, DBActionExecOutParms outParms, out bool bIsError)
        {
            bool isContinue;
            this.CheckOrWriteDBData(strAction, bJudgeInputChanged, bEnableInputUnChangedReturn, outParms, out isContinue);
            bIsError = outParms.ErrorDataBase != 0 || outParms.ErrorDataProxy != 0;
        }

        /// <summary>The save answered that its returned data needs checking (CommitError); no text comes with it.</summary>
        private void CheckDBResultDataSet(DataSet dsResult, bool bNeedPrompt, out bool bIsChecked, out string strPromptString)
        {
            bIsChecked = bNeedPrompt;
            strPromptString = "";
        }

        /// <summary>Accepts the changes of the record and forgets the changed input.</summary>
        private void CommitChange(bool bAcceptChildren)
        {
            if (this.MTRecordDR != null)
                this.MTRecordDR.AcceptChanges();
            this.ResetInputUnChanged();
            if (bAcceptChildren)
            {
                for (int i = 0; i < QueryListCount(this._Queries); i++)
                {
                    DataView dv = this._Queries[i].AdapterResult == null ? null : this._Queries[i].AdapterResult.ReadDataSource();
                    if (dv != null)
                        dv.Table.AcceptChanges();
                }
            }
        }

        /// <summary>The report actions of the dispatcher: the template chosen by the button (or given), previewed, printed or faxed.</summary>
        private void BillPrintReport(int iReportTemplateID)
        {
            PreparePrintPreviewData(enRequestReportActionType.Preview, iReportTemplateID > 0 ? iReportTemplateID : this.cvn);
        }

        private void BillDirectPrint(int iReportTemplateID)
        {
            PreparePrintPreviewData(enRequestReportActionType.DirectPrint, iReportTemplateID > 0 ? iReportTemplateID : this.cvo);
        }

        private void BillDirectFax(int iReportTemplateID)
        {
            PreparePrintPreviewData(enRequestReportActionType.DirectFax, iReportTemplateID > 0 ? iReportTemplateID : this.cvp);
        }

        /// <summary>Asks the report side to generate the template of the type the button chose (cvr).</summary>
        private void GenerateReportTemplate()
        {
            RaiseGenReportTemplate(BuildReportArgs(enRequestReportActionType.GenTemplate, this.cvr, (DataRow)null));
        }

        /// <summary>The rows of a child query as they go to the report.</summary>
        private DataTable GetMainTableExportData(PresentationQuery query, enRequestReportActionType actionType, int iReportTemplateTypeID)
        {
            DataView dv = query.AdapterResult == null ? null : query.AdapterResult.ReadDataSource();
            return dv == null ? new DataTable() : dv.ToTable();
        }

        /// <summary>The report folder of the settings.</summary>
        private string GetReportPath()
        {
            string reportPath = "";
            ZalveZa.AppConfig.Settings.GetConfigValue("ReportPath", ref reportPath);
            return reportPath;
        }

        /// <summary>A relative report folder is taken from the program's folder.</summary>
        private string ResolveReportPath(string reportPath)
        {
            return Path.IsPathRooted(reportPath) ? reportPath : Path.Combine(Application.StartupPath, reportPath);
        }

        /// <summary>
        /// Whether the template may be printed in the current status: its row in the button's report configuration
        /// carries the permission column (IsSubmitPrint, IsApprovePrint); a template not configured is not limited.
        /// </summary>
        private bool CanPrint(DataTable dtConfig, int iReportTemplateID, string strFieldStatus)
        {
            if (!dtConfig.Columns.Contains(strFieldStatus) || !dtConfig.Columns.Contains("ReportTemplateID"))
                return true;
            DataRow[] rows = dtConfig.Select("ReportTemplateID=" + iReportTemplateID.ToString());
            if (rows.Length == 0 || rows[0][strFieldStatus] == DBNull.Value)
                return true;
            return Convert.ToBoolean(rows[0][strFieldStatus]);
        }

        /// <summary>A formatted number back to plain digits: group separators and blanks removed.</summary>
        private string UnformatValue(string value)
        {
            return value == null ? "" : value.Replace(",", "").Trim();
        }
    
        /// <summary>The query presentation's names for members of this class (PresentationQuery.3/.11/.13/.16).</summary>
        public int QueryBDBillClassID
        {
            get { return this.BDBillClassID; }
        }

        internal void SetQueryPresentation(PresentationQuery childQuery)
        {
            AddChildPresentation(childQuery);
        }

        internal void SetResultGridWidth(PresentationQuery query, string strMappingName, decimal decWidth)
        {
            FreshResultConfig(query, strMappingName, decWidth);
        }

        internal void SetResultGridIsShow(PresentationQuery query, string strMappingName, int iIsShow)
        {
            FreshResultConfigOrder(query, strMappingName, iIsShow);
        }

        /// <summary>A column width or order changed on a child grid reaches the result configuration being edited.</summary>
        internal void UpdateColWidth(PresentationQuery query, string columnName, decimal decWidth_rpt)
        {
            if (this._UIResultConfigSeries != null)
                CallCSTUpdateColWidth(this._UIResultConfigSeries, query, columnName, decWidth_rpt);
        }

        internal void UpdateColShowSeq(PresentationQuery query, string columnName, int iShowSeq)
        {
            if (this._UIResultConfigSeries != null)
                CallCSTUpdateColShowSeq(this._UIResultConfigSeries, query, columnName, iShowSeq);
        }

        /// <summary>Continuous printing shows each bill in turn and asks for its report arguments.</summary>
        public void DisplayBill(string strPKeyValue)
        {
            ViewRecord(strPKeyValue);
        }

        public RequestReportArgs GetPreparedRequestReportArgs(enRequestReportActionType action, int iReportTemplateID, bool bCanPrint)
        {
            return ProcessReport(action, iReportTemplateID, bCanPrint);
        }

        public RequestReportArgs GetPreparedRequestReportForFRX(enRequestReportActionType action, int iReportTemplateID, FastReport.Report fastReport, bool bCanPrint)
        {
            return ProcessReport(action, iReportTemplateID, fastReport, bCanPrint);
        }
    }
}
