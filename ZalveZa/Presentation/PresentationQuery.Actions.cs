// Members of PresentationQuery that its PerformAction (PresentationQuery.10), the continuous printing (.11), the
// report pieces (.13/.14) and the constructor (.3) use and no piece declares, written from those callers.
using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Helper;

namespace ZalveZa.Presentation
{
    public partial class PresentationQuery
    {
        /// <summary>The report templates of the preview, direct print and direct fax actions and of template generation.</summary>
        private int mPreviewReportID;
        private int mDirectPrintReportID;
        private int mDirectFaxReportID;
        private int mReportTemplateIndex;
        /// <summary>The result view including the system key configuration (GetCriteriaProjectData fills it).</summary>
        private DataView doa;
        /// <summary>The templates of the print/preview, mail, export and design requests; dof the one a report action
        /// last used (SetReportID), which the print log records.</summary>
        private int dob;
        private int doc;
        private int dod;
        private int doe;
        private int dof;

        /// <summary>The action of the submit button among the object's buttons.</summary>
        private const string MTButtonAction_Submit = "btnSubmit";

        /// <summary>Rows a page (PresentationQuery.cs: 每页显示多少行).</summary>
        private int RowsPerPage { get { return this.m_iPageSize; } }

        /// <summary>Runs before an action; a subclass may cancel it.</summary>
        protected virtual void BeforePerformAction(string strAction, out bool bCancel)
        {
            bCancel = false;
        }

        /// <summary>Runs after an action that did not fail, with the selected lines and those it succeeded on.</summary>
        protected virtual void AfterPerformAction(string strAction, List<DataRow> lstSelectLine, List<DataRow> lstSucessRows)
        {
        }

        private static void HandleException(Exception ex)
        {
            WinFunction.DealWithError(ex);
        }

        protected virtual void OnCustomAction(string strAction)
        {
            CustomAction(strAction);
        }

        protected virtual void OnCustomActionWithType(string strAction, string strType)
        {
            CustomActionMore(strAction, strType);
        }

        /// <summary>The custom action's type code (C1, C2, C3) as the button configuration gives it.</summary>
        private static object GetAction(string action)
        {
            return action;
        }

        /// <summary>The report template the button bar has current for the preview, print and fax buttons.</summary>
        private static int GetPreviewReportID(AdapterButtonBase button)
        {
            return button == null ? 0 : button.CurrentReportTemplateID;
        }

        private static int GetDirectPrintReportID(AdapterButtonBase button)
        {
            return button == null ? 0 : button.CurrentReportTemplateID;
        }

        private static int GetDirectFaxReportID(AdapterButtonBase button)
        {
            return button == null ? 0 : button.CurrentReportTemplateID;
        }

        private void SetReportID(int reportTemplateID)
        {
            this.dof = reportTemplateID;
        }

        private static void ShowReportIdError(string action)
        {
            WinFunction.ShowErrorMessage(action + ": 报表模板编号不是数字。");
        }

        /// <summary>The key value of the current result row, or "" without one.</summary>
        private string GetCurrentViewKey()
        {
            DataRow row = this._Result == null ? null : this._Result.CurrentRow;
            if (row == null || string.IsNullOrEmpty(this.dls) || !row.Table.Columns.Contains(this.dls))
                return "";
            return row[this.dls].ToString();
        }

        /// <summary>Previews with the preview button's template.</summary>
        private void PrintReport()
        {
            RequestReport(enRequestReportActionType.Preview, GetReportTemplateRow(this.mPreviewReportID));
        }

        private void DirectPrint()
        {
            RequestReport(enRequestReportActionType.DirectPrint, GetReportTemplateRow(this.mDirectPrintReportID));
        }

        private void DirectFax()
        {
            RequestReport(enRequestReportActionType.DirectFax, GetReportTemplateRow(this.mDirectFaxReportID));
        }

        /// <summary>Prints at once with no template chosen.</summary>
        private void PrintImmediately()
        {
            RequestReport(enRequestReportActionType.DirectPrint, null);
        }

        private void GenReportTemplate()
        {
            RaiseGenReportTemplate(BuildReportArgs(enRequestReportActionType.GenTemplate, this.mReportTemplateIndex, null));
        }

        /// <summary>Makes the template the query previews next.</summary>
        private static void PreviewByID(PresentationQuery query, int reportTemplateID)
        {
            query.mPreviewReportID = reportTemplateID;
        }

        /// <summary>Marks the step of a continuous print the message handler is told about.</summary>
        private static void ContinuouslyPrintMsgEventHandler(UIPrintContinuouslyMsgEventArgs args, UIPrintContinuouslyMsgEventArgs.enActionType action)
        {
            args.Action = action;
        }

        /// <summary>The supplier-limited package test of CheckRptPermissionOne: the object's own package.</summary>
        private bool IsCurrentPackageID(int packageID)
        {
            return packageID == this._obj.BizObjPackageID;
        }
        /// <summary>A prompt page returns its current row (RTC) or its selected rows (RTCE) to the caller.</summary>
        private void ReturnToCaller() { PickBackSingleRecord(); }
        private void ReturnToCallerEx(int mode) { PickBackMultiRecord(); }

        /// <summary>The report template of the continuous-print button's entry idx (the button bar's templates).</summary>
        private DataRow GetContinuousReportRow(int idx)
        {
            DataTable templates = this.dml == null ? null : this.dml.GetReportTemplate();
            if (templates == null || idx < 0 || idx >= templates.Rows.Count)
                return null;
            return templates.Rows[idx];
        }

        /// <summary>A bill may be previewed or printed when the server does not require the step, or the user holds it.</summary>
        private static bool CheckBillPermissions(int bdBillClassID, bool serverRequires, bool localHolds)
        {
            return !serverRequires || localHolds;
        }
        /// <summary>The bill class's name (BDBillClassName) for the message about bills the user may not print.</summary>
        private static object GetBillTitle(int bdBillClassID, string pkeyField)
        {
            DataView info = ZalveZa.BizObj.BizObjHelper.GetBillClassInfo(bdBillClassID);
            if (info == null || info.Count == 0 || !info.Table.Columns.Contains("BDBillClassName"))
                return bdBillClassID.ToString();
            return info[0]["BDBillClassName"].ToString().Trim();
        }

        /// <summary>"PA": asks the user to confirm the button's action by its text; "No" cancels the action, as the
        /// edit presentation's "PA" does.</summary>
        private void PerformAudit(string pConfirm)
        {
            if (System.Windows.Forms.MessageBox.Show(string.Concat("", pConfirm), "", System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                throw new Exception("");
        }

        /// <summary>"FR" (ButtonAction.ConfigResult): the result configuration of this query, as the edit presentation
        /// shows it for its queries; confirmed, the query's data set is applied again.</summary>
        private void OpenFastReport()
        {
            DataView keys, unused, config;
            string criteria;
            GetCriteriaProjectData(out keys, out unused, out config, out criteria);
            Dictionary<PresentationQuery, QueryResultInfo> info = new Dictionary<PresentationQuery, QueryResultInfo>();
            info.Add(this, new QueryResultInfo(this, keys, config, criteria));
            if (new ZalveZa.UIBase.UIResultConfigSeries(info).ShowDialog() == System.Windows.Forms.DialogResult.OK)
                SetPresentDataSet();
        }

        // The print log's steps (WritePrinLogByOperationLog, which nothing calls) and the adapter-control relation
        // (PresentationEdit.SetAdapterAdapterAndControlRelations, which nothing calls): no file shows their work.
        private void UpdateCurshowInfo() { }
        private void RecordObjPrint(RequestReportArgs args) { }
        internal void SetAdapterAdapterAndControlRelation() { }
    }
}
