/*
 * Handles the query side of the presentation: a supplier report-template permission check, paging
 * settings, and the paths that start a query. PerformQuery, refresh and quick filter all end in
 * QueryFrmEntityDataWithNoEventHandled. That method clears the second-level caches unless a quick
 * filter is running, lets the plugin rewrite the criteria and result rule names, then raises the
 * perform-query event. DoQuery supplies fresh rule names. Refresh and quick filter reuse the
 * stored dlm, dll and dlq instead. Quick filter keeps its text and field names in dln and dlo, and
 * sets dlp only while its query runs.
 */
using System;
using System.Text;
using System.Data;

using CYSAREX.Data.Contants;
using ZENROVIOPub.Contants;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Plugin;
using ZalveZa.IAdapter;
using ZalveZa.BizObj;
using FastReport;
using ZalveZa.BaseType.Reports;
using ZalveZa.PERef;
using ZalveZa.BaseType.Query;
using ZalveZa.UICommon.QueryRes;
using ZalveZa.ReportPreview;
using ZalveZa.Constants;
using ZalveZa.BaseType.Yigo;
using ZalveZa.UIControl.DataGridViewFilter;
using ZalveZa.UICommon.PresentationLayout;
using System.Windows.Forms;

namespace ZalveZa.Presentation
{
    public partial class PresentationQuery  
    {
        /// <summary>
        /// 当前供应商用户是否拥有指定报表模板的权限
        /// </summary>
        /// <param name="nReportTemplateID"></param>
        /// <returns></returns>
        private bool HasSupplierReportTemplateRight(int nReportTemplateID)
        {
            int nStatus = 0;
            enDataProxyError error = default(enDataProxyError);
            string strErrorMessage = "";
            int nRowsAffected = 0;

            // The inner join filter keeps only users with a SupplierNCodeID, so a non-supplier or
            // unknown user yields no row. The left join still yields a row with a null IsHasRight
            // when a supplier has no record for this template.
            DataView dataView = WSSynCaller.DirectQuery((string)FormatString(@"
select	srt.IsHasRight
from	SBUser u 
	left join BDSupplierUserReportTemplate srt on
		srt.SupplierUserID = u.UserID and srt.ReportTemplateID = {0}
where   u.UserID = {1} and u.SupplierNCodeID is not null
", (object)nReportTemplateID, (object)GetLoginUserID()), string.Empty, ref nStatus, ref error, ref strErrorMessage, ref nRowsAffected);
            // The status, error and message filled by DirectQuery are passed to ParseDBReturn
            // before the view is read.
            ParseDBReturn(nStatus, error, strErrorMessage);

            // No row means the login user is not a supplier user, so template rights do not
            // restrict them.
            if (dataView == null || GetViewCount(dataView) <= 0)
                return true;

            object objHasRight = GetRowViewValue(GetViewRow(dataView, 0), "IsHasRight");
            // A supplier user without a matching template record gets DBNull from the left join
            // and is denied.
            if (objHasRight == (object)DBNull.Value)
                return false;
            return ToBoolean(objHasRight);
        }

        private void OnQueryButtonClick(object sender, EventArgs e)
        {
            // Senders that are not IERPButton are ignored. For a button, its name is used as the
            // action name.
            IERPButton button = sender as IERPButton;
            if (button != null)
                InvokePerformAction(this, GetButtonName(button));
        }

        private void dpf()
        {
            if (dml != null)
                SetCloseButtonVisible(dml, true);
        }

        #region 业务界面配置的属性
        /// <summary>
        /// 分页查询每页记录数
        /// </summary>      
        public int PageIndexModeRowsPerPage
        {
            get { return dlx; }
            set { if (dlx != value) dlx = value; }
        }

        /// <summary>
        /// 是否分页滚动
        /// </summary>
        public bool ScrolPagingMode
        {
            get { return dly; }
            set { dly = value; }
        }

        #endregion //业务界面配置的属性

        /// <summary>
        /// 构造查询参数，一部分可以在实例化的界面上不同界面配置
        /// </summary>
        /// <param name="criteria"></param>
        public void MakeConfigCriteria(ref StringBuilder criteria)
        {
            _obj.MakeConfigCriteria(ref criteria);
        }

        /// <summary>
        /// 继承类可以通过调过该方法去自定义存储过程返回的各列属性等生成一个自定义的DataTable类型的参数
        /// </summary>
        /// <returns></returns>
        protected virtual DataTable MakeListPageBySPParmTable()
        {
            // The default parameter table is built from _obj and wrapped in event args. The
            // returned table is read back from those args, so a plugin that replaces it changes
            // what is returned.
            MakeListPageBySPParmTableEventArgs e = new MakeListPageBySPParmTableEventArgs((DataTable)MakeBizObjListPageBySPParmTable(_obj));
            if (_PluginQuery != null)
            {
                RaisePluginMakeListPageBySPParmTable(_PluginQuery, e);
            }
            return (DataTable)GetSPInParmTable(e);
        }

        public void PerformQuery4Refresh()
        {
            // The same _Result calls surround the query in both refresh and quick filter, and the
            // stored dlm, dll and dlq are reused instead of preparing new rule names.
            BeforeRefreshResult(_Result);
            QueryFrmEntityDataWithNoEventHandled(dlm, dll, dlq, false, false);
            AfterRefreshResult(_Result);
        }

        public void PerformQuery4QuickFilter(String strQuickFilter, String strQuickFilterFieldNames)
        {
            // These values are not reset after the query, so they stay set for later calls.
            dln = strQuickFilter;
            dlo = strQuickFilterFieldNames;
            try
            {
                // While dlp is true, QueryFrmEntityDataWithNoEventHandled skips clearing the
                // second-level caches, so the quick filter reuses the cached results and
                // permissions.
                dlp = true;
                BeforeRefreshResult(_Result);
                QueryFrmEntityDataWithNoEventHandled(dlm, dll, dlq, false, false);
                AfterRefreshResult(_Result);
            }
            finally
            {
                dlp = false; //try..finaly避免因为异常查询导致失败后导致该标志变量一直保持为true         
            }
        }

        /// <summary>
        /// Perform Query
        /// </summary>
        public void PerformQuery()
        {
            // Depending on GetQueryFromLastPage(_obj), either filter type 1 is kept with the existing results, or
            // filter type 0 is run after clearing the results.
            if (GetQueryFromLastPage(_obj))
                DoQuery(1, false, true);
            else
                DoQuery(0, true, false);
        }

        internal void DoQuery(Int32 nFilterType,
            Boolean bClearQueryResultFirst, Boolean bRequerySinceQuickCriteriaChanged)
        {
            // Both names start empty and are filled by exactly one of the two preparing branches
            // below.
            string strResultQueryRuleName = String.Empty; //查询结果的Adapter规则名
            string strCriteriaQueryRuleName = String.Empty;//查询条件的Adapter规则名

            // Rule names come from GetCriteria when dsu(_obj) holds or there is no _Criteria; otherwise _Criteria
            // prepares them only under AutoQuery or doy().
            if (dsu(_obj) || _Criteria == null)
            {
                GetCriteria(out strCriteriaQueryRuleName, out strResultQueryRuleName);
            }
            else if (AutoQuery || doy())
            {
                _Criteria.PrepareCriteria(out strCriteriaQueryRuleName, out strResultQueryRuleName);
            }
            else
            {
                // With automatic querying off for the current criteria, the query is not run; only
                // OpenFilter opens the criteria page and the method returns.
                bool bAfterPerformQuerySuccess;
                OpenFilter(true, out bAfterPerformQuerySuccess);
                return;
            } //关掉当前查询条件下的自动查询

            // The event that follows is raised only on the two branches that prepared rule names.
            QueryFrmEntityDataWithNoEventHandled(strCriteriaQueryRuleName, strResultQueryRuleName, nFilterType,
                bClearQueryResultFirst, bRequerySinceQuickCriteriaChanged);
        }

        private void QueryFrmEntityDataWithNoEventHandled(string strCriteriaRuleName, string strResultRuleName,
            Int32 nFilterType, bool bClearQueryResultFirst, Boolean bRequerySinceQuickCriteriaChanged)
        {
            // For any query other than a quick filter, the cached tables, data-permission flags
            // and session ids are emptied and dna is reset. This way the new query does not reuse
            // results from the previous one.
            if (!dlp)
            {
                ClearTableDictionary(m_SecondCacheResult);
                ClearBoolDictionary(m_dicSecondDataPermission);
                ClearStringDictionary(m_DicSecondCacheSESSIONID);
                dna = String.Empty;
            }

            if (_PluginQuery != null)
            {
                var beforeQueryEventArgs = new BeforeQueryEventArgs(strCriteriaRuleName, strResultRuleName, nFilterType, bClearQueryResultFirst, bRequerySinceQuickCriteriaChanged);
                RaisePluginBeforeQuery(_PluginQuery, beforeQueryEventArgs);
                // The plugin may replace both rule names. Whatever it leaves in the event args is
                // what the perform-query event receives.
                strCriteriaRuleName = (string)GetBeforeQueryFieldsCriteria(beforeQueryEventArgs);
                strResultRuleName = (string)GetBeforeQueryGridCriteria(beforeQueryEventArgs);
            }

            PerformQueryEventArgs e = new PerformQueryEventArgs(strCriteriaRuleName, strResultRuleName, nFilterType,
                bClearQueryResultFirst, bRequerySinceQuickCriteriaChanged);
            // The query itself is carried out by the OnPerformQuery handlers. This method only
            // prepares the caches and arguments.
            InvokeOnPerformQuery(this, e);
        }
    }
}
