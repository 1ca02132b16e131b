// Members of PluginQuery that the adapters and the query presentation call and no piece declares. Most are the
// On-methods of PluginQuery.6/.7 under the names (some obfuscated) their callers use; the rest raise the handler
// lists of PluginQuery.2/.Lost that no piece raised.
using System;
using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.Plugin
{
    public sealed partial class PluginQuery
    {
        /// <summary>Handler lists raised by OnCreateGridColumn, OnPromptPartInput and OnPromptNoInput.</summary>
        private Action<object, IAdapterResultCreateColumnArgs> gcm;
        private PlgAdapterResultPromptReturnEventHandler gcn;
        private PlgAdapterResultPromptReturnEventHandler gco;

        /// <summary>Raised by OnBeforeCallSP, before the query's stored procedure is called.</summary>
        public event EventHandler MyBeforeCallSP;

        /// <summary>Raised by OnGridColumnBuilt4Refresh, after the grid columns are rebuilt for a refresh.</summary>
        public event EventHandler MyGridColumnBuilt4Refresh;

        /// <summary>Raised by OnBeforeDataViewResult and OnAfterDataViewResult around filling the result grid.</summary>
        public event EventHandler BeforeDataViewResult;
        public event EventHandler AfterDataViewResult;

        /// <summary>The advanced query, through which the presentation reaches the filter events.</summary>
        internal AdvanceQuery Adapter
        {
            get { return this.advanceQuery; }
        }

        internal AdvanceQuery PluginEvents
        {
            get { return this.advanceQuery; }
        }

        internal void OnPluginQueryBeforeRefreshResultEventArgs(EventArgs e)
        {
            if (this.gcz != null)
                this.gcz(this, e);
        }

        internal void OnPluginQueryAfterRefreshResultEventArgs(EventArgs e)
        {
            if (this.gda != null)
                this.gda(this, e);
        }

        internal void OnBeforeDataViewResult(EventArgs e)
        {
            if (this.BeforeDataViewResult != null)
                this.BeforeDataViewResult(this, e);
        }

        internal void OnAfterDataViewResult(EventArgs e)
        {
            if (this.AfterDataViewResult != null)
                this.AfterDataViewResult(this, e);
        }

        internal void AdapterResultPromptReturn(PlgAdapterResultPromptReturnArgs e)
        {
            if (this.GridSinglePromptReturn != null)
                this.GridSinglePromptReturn(this, e);
        }

        internal void AdapterResultPromptMultiReturn(PlgAdapterResultPromptReturnArgs e)
        {
            if (this.GridMultiPromptReturn != null)
                this.GridMultiPromptReturn(this, e);
        }

        internal void gel(PlgReadMultiInputArgs e) { OnReadMultiInput(e); }
        internal void geu(GetMultiInputLogMoreInfoEventArgs e) { OnGetMultiInputLogMoreInfo(e); }
        internal void GetMultiInputLogMoreInfo(GetMultiInputLogMoreInfoEventArgs e) { OnGetMultiInputLogMoreInfo(e); }
        internal void gem(ValidateMultiInputEventArgs e) { OnValidateMultiInput(e); }
        internal void ger(TransactReturnDataEventArgs e) { OnTransactReturnData(e); }
        internal void ges(PlgChangeStatusByParentEventArgs e) { OnChangeStatusByParent(e); }
        internal void ChangeStatusByParent(PlgChangeStatusByParentEventArgs e) { OnChangeStatusByParent(e); }
        internal void gev(PlgCalGetRelateFieldValueEventArgs e) { OnRelateFieldValue(e); }
        internal void gew(PlgCalGetRelateFieldValueTypeEventArgs e) { OnRelateFieldValueType(e); }
        internal void gex(PlgCalSetFieldValueEventArgs e) { OnCalSetFieldValue(e); }
        internal void gey(PlgCalGetSpecialFormulaEventArgs e) { OnCalGetSpecialFormula(e); }
        internal void InvokeMethod(PlgCalGetRelateFieldValueEventArgs e) { OnRelateFieldValue(e); }
        internal void InvokeMethod(PlgCalGetRelateFieldValueTypeEventArgs e) { OnRelateFieldValueType(e); }
        internal void InvokeMethod(PlgCalSetFieldValueEventArgs e) { OnCalSetFieldValue(e); }
        internal void InvokeMethod(PlgCalGetSpecialFormulaEventArgs e) { OnCalGetSpecialFormula(e); }

        /// <summary>The retrieval hooks of the query presentation: overview, schema and all data.</summary>
        internal void OnGetDataPage(TSGetPageDataEventArgs e) { OnGetPageData(e); }
        internal void gfh(TSGetOverviewDataEventArgs e) { OnGetOverviewData(e); }
        internal void gfi(TSGetDataEventArgs e) { OnCalGetDataSourceDataTable(e); }
        internal void gfj(TSGetDataEventArgs e) { OnCalGetDataSourceDataTable4Show(e); }
        internal void gfr(HandleQueryResultEventArgs e) { OnHandleQueryResult(e); }
        internal void gfg(GetQuerySelectOrSPTypeEventArgs e) { OnGetQuerySelectOrSPTypeEventArgs(e); }

        internal void OnPerformDBActionError(PlgPerformDBActionErrorEventArgs e) { OnPlgPerformDBActionError(e); }
        internal void OnRequestReportArgsReady(RequestReportArgs e) { OnRequestReport(e); }

        internal void OnReportRequesting(EventArgs e)
        {
            if (this.BeforeOpenReport != null)
                this.BeforeOpenReport(this, e);
        }

        internal void OnReportRequested(EventArgs e)
        {
            if (this.BeforePrintReport != null)
                this.BeforePrintReport(this, e);
        }

        internal void OnUIReady(EventArgs e)
        {
            if (this.gec != null)
                this.gec(this, e);
        }

        internal void OnCriteriaPageLoad(EventArgs e)
        {
            if (this.gdd != null)
                this.gdd(this, e);
        }

        internal void OnCriteriaEditorCreated(EventArgs e)
        {
            if (this.gdj != null)
                this.gdj(this, e);
        }

        internal void OnCriteriaPageConfirm(EventArgs e)
        {
            if (this.CriteriaPageConfirmEvent != null)
                this.CriteriaPageConfirmEvent(this, e);
        }

        internal void OnBeginPrint(EventArgs e)
        {
            if (this.BeginPrint != null)
                this.BeginPrint(this, e);
        }

        internal void OnEndPrint(EventArgs e)
        {
            if (this.EndPrint != null)
                this.EndPrint(this, e);
        }
    }

    public sealed partial class AdvanceQuery
    {
        /// <summary>The obfuscator's per-class init hook (see ZalveZa/UIBase/StartupHooks.cs).</summary>
        private static void fqu(AdvanceQuery target) { }

        internal void OpenFilter(UIOpenFilterEventArgs e) { OnUIOpenFilter(e); }
    }
}
