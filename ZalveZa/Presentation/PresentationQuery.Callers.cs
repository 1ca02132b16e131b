// Members of PresentationQuery that the edit presentation, the adapters, the plug-in and the UI pages call and no
// piece declares. Where the caller's name is another name for a member the pieces hold, it reads that member (the
// obfuscated ones by the pieces' declaration order: doi the business object, dpg DoQuery, dpp/dpu the page-retrieve
// calls of PresentationQuery.7/.8, drf BuildReportArgs, drm OnKeyDown, dro GridViewSort, drp/drq the column width and
// visibility of PresentationQuery.13); the rest are written from their callers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.BizObj;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Plugin;
using ZalveZa.UIControl;

namespace ZalveZa.Presentation
{
    public partial class PresentationQuery
    {
        internal ERPBizObjBase doi() { return this._obj; }
        internal void dpg(int pageIndex, bool toFirstPage, bool toLastPage) { DoQuery(pageIndex, toFirstPage, toLastPage); }
        internal void dpp(int rowsOfPage, int pageSeq) { SetDataPageRowCount(rowsOfPage, pageSeq); }
        internal void dpu() { RefreshSelectedData(); }
        internal RequestReportArgs drf(enRequestReportActionType actionType, int reportTemplateTypeID) { return BuildReportArgs(actionType, reportTemplateTypeID, null); }
        internal void drm(KeyEventArgs e) { OnKeyDown(e); }
        internal void dro() { GridViewSort(); }
        internal void drp(string mappingName, decimal width) { SetResultGridWidth(mappingName, width); }
        internal void drq(string mappingName, int isShow) { SetResultGridIsShow(mappingName, isShow); }

        /// <summary>The result adapter, under the names the edit presentation and the adapters read it by.</summary>
        public IAdapterResult Adapter { get { return this._Result; } }
        public IAdapterResult AdapterObj { get { return this._Result; } }
        public IAdapterResult ControlLinkItem { get { return this._Result; } }
        public IAdapterResult ResultAdapter { get { return this._Result; } }
        public PluginQuery Plugin { get { return this._PluginQuery; } }
        public PresentationEdit ParentPresentationBase { get { return this.ParentPresentation; } }
        public PresentationEdit BillPresentation { get { return this.ParentPresentation; } }

        /// <summary>The object id and the class name the bill export names its tables by.</summary>
        public int DocClassPresentationID { get { return this.BizObjID; } }
        public string PresentationName { get { return this.GetType().Name; } }

        /// <summary>The configuration tables under the names the adapters read them by.</summary>
        public DataTable GetConfigData() { return GetResultConfigData(); }
        public DataTable GetResultConfigTable() { return GetFieldControlData(); } // the field rights the result grid applies
        public DataTable ControlContextConfigTable { get { return GetResultConfigData(); } }
        public DataTable QueryFieldConfig { get { return GetCriteriaConfigData(); } }

        /// <summary>Whether a query has run (dma is set by OnPerformQuery).</summary>
        public bool IsRetrieved { get { return this.dma; } }
        public TSDataPageRetrieve.enPageStatus DataPageRetrieve { get { return GetDataPageStatus(); } }
        public TSDataPageRetrieve.enPageStatus GetPageStatus() { return GetDataPageStatus(); }

        public object GetFieldValue(string fieldName) { return GetHeaderEditorValue(fieldName); }
        public void ChangePageStatus(string pageStatusType) { ChangeStatusByParent(pageStatusType); }
        public bool EdtContainsChanged() { return IsInputChanged(); }
        public void TestValuesCanSave() { ValidateMultiInput(); }
        public void UpdateMasterPKeyValue(string parentPKeyValue) { SetParentPKeyValue(parentPKeyValue); }
        public void ShortcutProcess(KeyEventArgs e) { OnKeyDown(e); }
        public void ShowUIMessage(UIPerformActionShowMsgEventArgs e) { OnUIPerformActionShowMsg(e); }
        public void ChangeToCriteria() { OpenFilter(); }
        public void Refresh() { PerformQuery4Refresh(); }
        public void RefreshData() { PerformQuery4Refresh(); }

        /// <summary>A child query of a bill reads its rows again for the parent's key.</summary>
        public void RefreshBillByParentKey() { PerformQuery(); }

        /// <summary>Runs the query again at the page the paging bar asks for.</summary>
        public void QueryPage(int pageIndex, bool toFirstPage, bool toLastPage) { DoQuery(pageIndex, toFirstPage, toLastPage); }

        /// <summary>Filters and sorts the rows already read (the grid's quick filter and sort).</summary>
        public void RefreshData(string rowFilter, string sort)
        {
            DataView view = this._Result == null ? null : this._Result.ReadDataSource();
            if (view == null)
                return;
            view.RowFilter = rowFilter;
            view.Sort = sort;
        }

        /// <summary>Commits the cell being edited in the result grid.</summary>
        public void EndEdit()
        {
            ZalveZa.Adapter.AdapterResultGrid grid = this._Result as ZalveZa.Adapter.AdapterResultGrid;
            if (grid != null)
                grid.grdMain.EndEdit();
        }

        public void EndCurrentEdit() { EndEdit(); }

        /// <summary>Raises UIPromptReturn (the plug-in first) with the rows a prompt page returns.</summary>
        protected virtual void OnUIPromptReturn(PromptReturnArgs e)
        {
            if (this._PluginQuery != null)
                this._PluginQuery.OnPromptReturn(e);

            if (this.UIPromptReturn != null)
                this.UIPromptReturn(this, e);
        }

        /// <summary>Returns the current row to the page that opened this one as a prompt, then closes.</summary>
        public void PickBackSingleRecord()
        {
            DataRow row = this._Result == null ? null : this._Result.CurrentRow;
            if (row == null)
                return;
            DataTable rows = row.Table.Clone();
            rows.ImportRow(row);
            OnUIPromptReturn(new PromptReturnArgs(row, rows));
            CloseUIPage();
        }

        /// <summary>Returns the selected rows to the page that opened this one as a prompt, then closes.</summary>
        public void PickBackMultiRecord()
        {
            List<DataRow> selected = this._Result == null ? null : this._Result.ReadSelectedLine();
            if (selected == null || selected.Count == 0)
                return;
            DataTable rows = selected[0].Table.Clone();
            foreach (DataRow row in selected)
                rows.ImportRow(row);
            OnUIPromptReturn(new PromptReturnArgs(selected[0], rows));
            CloseUIPage();
        }

        /// <summary>The custom table name DPCustomTableNameReal reads: this query's business object is its entity.</summary>
        private bool IsFieldPresentation { get { return false; } }
        protected string DPCustomTableName { get { return this._obj.DPCustomTableName; } }
        protected ERPBizObjBase DBEntity { get { return this._obj; } }
        /// <summary>Set while the page is designed: the filter form or the result table is being laid out.</summary>
        public bool DesignFilterFormMode { get; set; }
        public bool DesignResultTableMode { get; set; }

        /// <summary>Whether the quick filter's lock criteria join the grid criteria of the next query (OnPerformQuery).</summary>
        protected virtual bool NeedAppendLockCriteria() { return true; }

        /// <summary>Keeps only the columns the report template needs (all of them when it names none).</summary>
        private void FilterReportFields(DataTable table, bool onlyShowSpecialFields, List<string> reportNeedFields)
        {
            if (table == null || reportNeedFields == null || reportNeedFields.Count == 0)
                return;
            for (int i = table.Columns.Count - 1; i >= 0; i--)
            {
                string name = table.Columns[i].ColumnName;
                if (!reportNeedFields.Exists(f => string.Equals(f, name, StringComparison.OrdinalIgnoreCase)))
                    table.Columns.RemoveAt(i);
            }
        }
        /// <summary>After the result configuration dialog: the result grid takes the new column setup (as dro).</summary>
        public void SetPresentDataSet() { GridViewSort(); }

        /// <summary>Whether the result holds input not yet saved.</summary>
        public bool IsEditing { get { return IsInputChanged(); } }
        /// <summary>
        /// Scroll paging: loads the pages up to the one holding the row (the grid scrolled, paged or refocused to it;
        /// LineMapping for the last row shown).
        /// </summary>
        public void LoadPageToRow(int rowIndex)
        {
            if (this.dlx > 0)
                SetDataPageSeq(rowIndex / this.dlx + 1);
        }

        public void CurrentControlPageRowIndex(int rowIndex) { LoadPageToRow(rowIndex); }
        public void LineMapping(int firstRow, int rowCount) { LoadPageToRow(firstRow + rowCount - 1); }
        /// <summary>The operation's NCode class the multi-input table names are made with.</summary>
        public int FrmPR { get { return this.OperationNCodeClassID; } }
        /// <summary>Query options of the page, its business object's (ERP_BizObj.QueryOption): the result grid shows row headers when positive.</summary>
        public int QueryOption { get { return this._obj == null ? 0 : this._obj.QueryOption; } }

        /// <summary>The result is a table (a grid), so the grid's paging and header filter/sort hooks are wired.</summary>
        public bool IsTable { get { return true; } }

        /// <summary>Reads the page's configuration again from the server (the criteria page saved new settings).</summary>
        public void SynParameters() { ResetResultConfigData(); }

        /// <summary>The field dictionary (FieldName, FieldCaption ...) of the page's fields.</summary>
        public DataTable DictFieldTable { get { return GetFieldControlData(); } }
        public DataTable DICAttachProperty { get { return GetFieldControlData(); } }
        /// <summary>The custom data settings the result adapter reads: the business object's real custom table and its
        /// record-log key fields.</summary>
        public sealed class QueryCustomDP
        {
            private readonly ERPBizObjBase bizObj;

            internal QueryCustomDP(ERPBizObjBase bizObj) { this.bizObj = bizObj; }

            public string CustomTableNameReal { get { return this.bizObj.DPCustomTableNameReal; } }
            public string LogKeyFields { get { return this.bizObj.RecordLogKeyFieldName; } }
        }

        public QueryCustomDP CustomDP { get { return this._obj == null ? null : new QueryCustomDP(this._obj); } }

        /// <summary>The header (master) values of the bill this query is a detail of, by field name ("h.Qty" reads Qty).</summary>
        public sealed class MasterFieldValues
        {
            private readonly PresentationQuery query;

            internal MasterFieldValues(PresentationQuery query) { this.query = query; }

            public object this[string fieldName]
            {
                get
                {
                    if (this.query.ParentPresentation == null)
                        return null;
                    IAdapterField field = GetAdapterField(this.query.ParentPresentation) as IAdapterField;
                    return field == null ? null : GetFieldEditorValue(field, fieldName);
                }
            }
        }

        public MasterFieldValues MasterValue { get { return new MasterFieldValues(this); } }

        /// <summary>A row double-clicked outside a prompt (with the edit column shown) opens for editing.</summary>
        public void ShowItemInOperationPrompt() { OpenDetailToEdit(); }

        /// <summary>A row double-clicked in a prompt page is returned to the caller: the selected rows through the
        /// pick-back action in a multi-select prompt (PerformAction "_PickBack"), the row itself in a single one.</summary>
        public void SetPickBackButton(string action) { PerformAction(action); }
        public void SetAsyncPickBackColumn() { PickBackSingleRecord(); }

        /// <summary>The field control data (field rights RightFieldQuery ...) the criteria grid reads.</summary>
        public DataTable CriteriaFields { get { return GetFieldControlData(); } }

        /// <summary>The fields one page request reads: the grid's fields, the sum fields when sums are shown and the
        /// fields a report needs, each once (case ignored).</summary>
        private string GetPageNeedFields(string needFields, bool isSumField, List<string> sumFields, List<string> reportNeedFields)
        {
            List<string> fields = new List<string>();
            List<string> all = new List<string>();
            if (!string.IsNullOrEmpty(needFields))
                all.AddRange(needFields.Split(','));
            if (isSumField && sumFields != null)
                all.AddRange(sumFields);
            if (reportNeedFields != null)
                all.AddRange(reportNeedFields);
            foreach (string field in all)
            {
                string name = field.Trim();
                if (name != "" && !fields.Exists(f => string.Equals(f, name, StringComparison.OrdinalIgnoreCase)))
                    fields.Add(name);
            }
            return string.Join(",", fields.ToArray());
        }
        /// <summary>The result grid takes the saved result configuration again (after the defaults were cleared).</summary>
        public void ReloadConfig()
        {
            ResetResultConfigData();
            GridViewSort();
        }

        /// <summary>
        /// The values a column's header filter offers: the column's data from the scroll retriever; they are final
        /// unless the retriever is still fetching them (then the grid asks again).
        /// </summary>
        public DataTable GetColumnValuesFromGridProvider(string columnName, string columnFilter, out bool isTerminalValue)
        {
            bool needRefresh;
            DataTable values = GetDataTable(columnName, false, out needRefresh);
            isTerminalValue = !needRefresh;
            return values;
        }

        /// <summary>Records the query's business statistics (records with distinct keys, seconds taken) in the trace log.</summary>
        private void OperationLogMethod(string keyCount, string seconds)
        {
            System.Diagnostics.Trace.WriteLine(string.Format("{0} [{1}]: {2} records, {3} s", this.PageTitle, this.BizObjID, keyCount, seconds));
        }
        /// <summary>The header record's table of the bill this query is a detail of (its columns are the header fields).</summary>
        public DataTable HeadConfigTable
        {
            get
            {
                DataRow record = this.ParentPresentation == null ? null : this.ParentPresentation.MTRecordDR;
                return record == null ? null : record.Table;
            }
        }

        /// <summary>How the result adapter logs the multi-input's record keys; none unless the page sets one.</summary>
        public sealed class QueryLogSetting
        {
            /// <summary>The text put before each record key in the log.</summary>
            public string KeyValuePrefix { get; set; }
        }

        public QueryLogSetting LogSetting { get; set; }
    }
}
