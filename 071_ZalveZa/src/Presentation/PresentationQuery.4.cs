/*
 * Connects a query page to its criteria, result and button adapters. Each Init method gathers
 * configuration tables from the business object's config cache and the page parameters, stores the
 * adapter in a field, and hands it one bundled init-arguments object. Configuration lookups first
 * run a virtual OnGet... hook, then give the optional query plugin the same args object, so the
 * plugin can replace what the hook supplied. The filter dialog flow lets the plugin handle the
 * event first and falls back to OnUIFilterReady, which shows the dialog and runs the query on OK.
 * The criteria wrappers do nothing until InitAdapterCriteria has stored an adapter, and
 * AllowNullValue gives the same null-permission flag to both the criteria and the result adapter.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Windows.Forms.Design;
using ZalveZa.BizObj;
using ZalveZa.Forms;
using ZalveZa.IUI;
using ZalveZa.IAdapter;
using ZalveZa.Data;
using ZalveZa.Constants;
using ZalveZa.AppLog;
using CYSAREX.Data.Contants;
using ZalveZa.Controls;
using ZalveZa.ReportPreview;
using FastReport;
using FastReport.Utils;
using ZalveZa.BaseType;
using ZalveZa.Plugin;
using FastReport.Export.Pdf;
using FastReport.Preview;
using ZalveZa.AdapterProxy;

namespace ZalveZa.Presentation
{
    /// <summary>
    /// 查询的表现层类
    /// </summary>
    public partial class PresentationQuery
    {
        //控制器中涉及到的方法
        /// <summary>
        /// 初始化查询条件
        /// </summary>
        /// <param name="adapter"></param>
        private void InitAdapterCriteria(IAdapterCriteria adapter)
        {
            // Returning here leaves _Criteria unset, so AdapterCriteria stays null, the criteria
            // wrappers below do nothing, and OnUIFilterReady later throws its hidden-page
            // exception.
            if (this._obj.HideCriteriaPage)
            {
                return;
            }

            // Fetched fresh through the hooks and plugin on every call, unlike the result
            // configuration, which GetResultConfigData keeps in dlk.
            DataTable criteriaConfig = this.GetCriteriaConfigData();

            DataTable promptRelation = (DataTable)this._obj.ConfigCache["_PromptFieldRelation4Criteria"];

            DataView criteriaProject;
            DataView criteriaProjectItems;
            DataView criteriaProjectValues;
            string criteriaProjectName;
            this.GetCriteriaProjectData(out criteriaProject, out criteriaProjectItems, out criteriaProjectValues, out criteriaProjectName);

            bool allowNull = this.AllowNullValue();

            DataView supplierCriteria = null;
            this.GetSupplierCriteriaProjectData(out supplierCriteria);

            // Supplier rows with FieldLocation 0 and a non-empty FieldValue are fixed values, and
            // every criteria config row with the same FieldName is marked Forbidden = 1. For
            // example, a supplier row with FieldName "Dept  " and value "A" is trimmed to "Dept"
            // and selects the config rows where FieldName = 'Dept'.
            if (supplierCriteria != null && criteriaConfig != null)
            {
                // isnull(FieldValue, '') makes null values count as empty, so rows without a value
                // are not treated as fixed.
                DataRow[] fixedRows = supplierCriteria.Table.Select("FieldLocation = 0 and isnull(FieldValue, '') <> ''");

                for (int rowIndex = 0; rowIndex <= (fixedRows.Length - 1); rowIndex++)
                {
                    string fieldName = fixedRows[rowIndex]["FieldName"].ToString().TrimEnd();
                    // Single quotes are doubled so a field name that contains a quote cannot break
                    // the filter expression.
                    DataRow[] configRows = criteriaConfig.Select(string.Format("FieldName = '{0}'", fieldName.Replace("'", "''")));
                    for (int configIndex = 0; configIndex <= (configRows.Length - 1); configIndex++)
                    {
                        configRows[configIndex]["Forbidden"] = 1;
                    }
                }

                // Commits the Forbidden edits so the table reaches the adapter with no pending row
                // changes. By default this is the table held in the config cache, so the marks
                // stay on it for later calls.
                criteriaConfig.AcceptChanges();
            }

            // Stored before Init is called, so AdapterCriteria already returns this adapter while
            // Init runs.
            this._Criteria = adapter;

            IAdapterCriteriaInitArgs initArgs = new IAdapterCriteriaInitArgs(
                this,
                criteriaConfig,
                promptRelation,
                criteriaProject,
                criteriaProjectItems,
                criteriaProjectValues,
                criteriaProjectName,
                this.BizObjID,
                this.dls,
                this.PageParms,
                this.IsPromptMode,
                this.doi().CriteriaPageHideGrid,
                this.doi().CriteriaPageHideSort,
                this.doi().CriteriaPageHideResult,
                allowNull,
                this._PluginQuery);

            // These two values are set as properties because the init-args constructor does not
            // take them.
            initArgs.SupplierCriteria = supplierCriteria;
            initArgs.CriteriaPageHideAllQuery = this.dmf;

            this._Criteria.Init(initArgs);
        }

        /// <summary>
        /// 自定义查询结果列
        /// </summary>
        public DataTable GetResultConfigData()
        {
            // dlk caches the result configuration: the hooks run only while it is null. If the
            // hook and plugin leave ResultConfigData null, dlk stays null and both run again on
            // the next call.
            if (this.dlk == null)
            {
                GetResultConfigDataArgs args = new GetResultConfigDataArgs();

                this.OnGetResultConfigData(args);

                // The plugin runs after the virtual hook, so it sees the table the hook stored in
                // args and can replace it.
                if (this._PluginQuery != null)
                {
                    this._PluginQuery.OnGetResultConfigData(args);
                }

                this.dlk = (DataTable)args.ResultConfigData;
            }
            return this.dlk;
        }

        /// <summary>
        /// 控制器调用,可重载，处理获取查询结果列配置数据
        /// </summary>
        /// <returns></returns>
        protected virtual void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            DataTable resultConfigTable = (DataTable)this._obj.ConfigCache["_BizResult"]; 
            args.ResultConfigData = resultConfigTable;
        }

        /// <summary>
        /// 自定义查询项
        /// </summary>
        /// <returns></returns>
        public DataTable GetCriteriaConfigData()
        {
            // No caching here, so overrides and the plugin are consulted on every call.
            GetCriteriaConfigDataArgs args = new GetCriteriaConfigDataArgs();

            this.OnGetCriteriaConfigData(args);

            if (this._PluginQuery != null)
            {
                this._PluginQuery.OnGetCriteriaConfigData(args);
            }

            return (DataTable)args.CriteriaConfigData;
        }

        /// <summary>
        /// 控制器调用,可重载，处理获取查询项配置数据
        /// </summary>
        /// <returns></returns>
        protected virtual void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            DataTable criteriaConfigTable = (DataTable)this._obj.ConfigCache["_BizCriteria"];
            args.CriteriaConfigData = criteriaConfigTable;
        }

        /// <summary>
        /// 重置查询结果列配置表
        /// </summary>
        public void ResetResultConfigData()
        {
            // Clearing the page's config cache alone is not enough when page config caching is
            // enabled. The shared kept configuration tables (among them this object's "_BizResult")
            // must be dropped too.
            this._obj.ClearConfigCache();

            if (ZalveZa.AppConfig.Settings.PageConfigCache)
            {
                ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            }
        }

        /// <summary>
        /// 设置查询条件区
        /// </summary>
        private void SetCriteriaEnabled(bool enabled, string fieldName)
        {
            if (this._Criteria != null)
            {
                this._Criteria.ShowCriteria(enabled, fieldName);
            }
        }

        /// <summary>
        /// 触发过滤窗口准备事件，先交由插件处理
        /// </summary>
        private void RaiseUIFilterReady(UIFilterReadyEventArgs e)
        {
            // The plugin args carry the display flag, the criteria page cast to IPageCriteria, and
            // a delegate to OnUIFilterReady, so a plugin can invoke the default behaviour itself.
            PlgUIFilterReadyEventArgs pluginArgs = new PlgUIFilterReadyEventArgs(
                e.Display,
                (IPageCriteria)e.CriteriaPage,
                new PlgUIFilterReadyMethod(this.OnUIFilterReady));

            if (this._PluginQuery != null)
            {
                this._PluginQuery.PluginEvents.OnUIFilterReady(pluginArgs);
            }

            // The default handling runs only when no plugin is present or the plugin left Handled
            // false.
            if (!pluginArgs.Handled)
            {
                this.OnUIFilterReady(pluginArgs);
            }

            // Copied back so the caller sees the cancel and handled state no matter who processed
            // the event.
            e.UICancel = pluginArgs.UICancel;
            e.Handled = pluginArgs.Handled;
        }

        /// <summary>
        /// 可重载，显示过滤窗口并执行查询
        /// </summary>
        protected virtual void OnUIFilterReady(UIFilterReadyEventArgs e)
        {
            // Subscribers run before the default dialog, and a subscriber that sets Handled stops
            // it from showing.
            if (this.UIFilterReady != null)
            {
                this.UIFilterReady(this, e);
            }

            if (e.Handled)
            {
                return;
            }

            if (!e.Display)
            {
                return;
            }

            if (e.CriteriaPage == null)
            {
                return;
            }

            // Tells apart a business object configured to hide the criteria page from an adapter
            // that was never initialized.
            if (this.AdapterCriteria == null)
            {
                if (this._obj.HideCriteriaPage)
                {
                    throw new Exception("商业对象配置了隐藏查询条件页面，无法显示过滤窗口。");
                }
                throw new Exception("AdapterCriteria is null. 无法显示过滤窗口。");
            }

            // Created once with the query tab type and reused each time the dialog is shown.
            if (this.m_CriteriaOnLoadArgs == null)
            {
                this.m_CriteriaOnLoadArgs = new UICriteriaOnLoadArgs(UICriteriaOnLoadArgs.enTabPageType.tpQuery);
            }

            this.AdapterCriteria.OnUILoad(this.m_CriteriaOnLoadArgs);

            // The helper is built from the first criteria page and kept. Later calls reuse it and
            // only refresh its criteria, even if they pass a different page.
            if (this.m_QueryHelper == null)
            {
                this.m_QueryHelper = new c.u((IPageApp)e.CriteriaPage);
            }

            this.m_QueryHelper.RefreshCriteria();

            // The main form is brought to the front before the modal dialog opens.
            if (RequestPage.AppMainForm != null)
            {
                RequestPage.AppMainForm.Activate();
            }

            // Any result other than OK clears the criteria, reports UICancel to the caller and
            // skips the query.
            if (this.m_QueryHelper.ShowDialog() != DialogResult.OK)
            {
                this.CancelCriteria();
                e.UICancel = true;
                return;
            }

            // Lets pending window messages, such as the dialog's closing repaint, be processed
            // before the query starts.
            Application.DoEvents();
            this.PerformQuery();
        }

        /// <summary>
        /// 【授权服务代理器】
        /// 供表现层调用，授权查询条件区
        /// </summary>
        public IAdapterCriteria AdapterCriteria { get { return this._Criteria; } }

        /// <summary>
        /// 供外部调用【禁用查询区】
        /// </summary>
        private void DisableCriteria()
        {
            if (this._Criteria != null)
            {
                this._Criteria.DisableCriteria();
            }
        }

        /// <summary>
        /// 供外部调用【启用查询区】
        /// </summary>
        private void EnableCriteria()
        {
            if (this._Criteria != null)
            {
                this._Criteria.EnableCriteria();
            }
        }

        /// <summary>
        /// 供外部调用【禁用【查询按钮】】
        /// </summary>
        private void DisableQueryButton()
        {
            if (this._Criteria != null)
            {
                this._Criteria.DisableQueryButton();
            }
        }

        /// <summary>
        /// 供外部调用【启用【查询按钮】】
        /// </summary>
        private void EnableQueryButton()
        {
            if (this._Criteria != null)
            {
                this._Criteria.EnableQueryButton();
            }
        }

        /// <summary>
        /// 供表现层调用，执行执行查询条件区查询
        /// </summary>
        private void PerformButtonQuery()
        {
            if (this._Criteria != null)
            {
                this._Criteria.PerformButtonQuery();
            }
        }

        /// <summary>
        /// 供表现层调用，清空查询区
        /// </summary>
        public void CancelCriteria()
        {
            if (this._Criteria != null)
            {
                this._Criteria.CancelCriteria();
            }
        }

        /// <summary>
        /// 供表现层调用
        /// 判断对象查询区是否符合条件
        /// </summary>
        /// <returns></returns>
        private bool ValidateCriteria()
        {
            // Starts as true, so validation passes when no criteria adapter has been initialized.
            bool valid = true;

            if (this._Criteria != null)
            {
                this._Criteria.ValidateCriteria(out valid);
            }

            return valid;
        }

        /// <summary>
        ///  提供表现层_QueryButtonEvent调用
        /// </summary>
        private void InitAdapterResult(IAdapterResult adapter)
        {
            DataTable promptRelation = (DataTable)this._obj.ConfigCache["_PromptFieldRelation4Result"];

            // dlr takes the business object's IsGetTreeView flag before the result adapter is
            // initialized.
            this.dlr = this._obj.IsGetTreeView;

            string pageStatus = "_Edit";

            // The status defaults to "_Edit". A key that is present but holds null also keeps the
            // default, and a real value is trimmed.
            if (PageParms.ContainsKey("_PageStatus") && PageParms["_PageStatus"] != null)
            {
                pageStatus = PageParms["_PageStatus"].ToString().Trim();
            }

            bool allowNull = this.AllowNullValue();

            this._Result = adapter;
            // The hide flags are negated into show flags: the view and edit image columns appear
            // unless their hide setting is on.
            this._Result.Init(
                new IAdapterResultInitArgs(
                    this,
                    this.PageParms,
                    this.IsPromptMode,
                    this.IsMultiPromptMode,
                    !this._obj.HideViewImageColumn,
                    !GetHideEditImageColumn(this._obj),
                    this.dls,
                    promptRelation,
                    this._obj.AggregateRowToColumn(),
                    this.BizObjID,
                    pageStatus,
                    this.ParentPKeyField,
                    GetMISPTypeInsert(this._obj),
                    GetMISPTypeUpdate(this._obj),
                    GetMISPTypeDelete(this._obj),
                    GetDataGridAllowEmpty(this._obj),
                    GetDataGridAllowAdd(this._obj),
                    GetDataGridAllowDelete(this._obj),
                    GetDataGridAllowUpdate(this._obj),
                    GetDGAddVersionDone(this._obj),
                    GetDGDeleteVersionDone(this._obj),
                    GetDGUpdateVersionDone(this._obj),
                    GetDGAddApproved(this._obj),
                    GetDGDeleteApproved(this._obj),
                    GetDGUpdateApproved(this._obj),
                    GetDGAddCompleted(this._obj),
                    GetDGDeleteCompleted(this._obj),
                    GetDGUpdateCompleted(this._obj),
                    GetDGAddCanceled(this._obj),
                    GetDGDeleteCanceled(this._obj),
                    GetDGUpdateCanceled(this._obj),
                    (string)GetDGInputValidateField(this._obj),
                    GetDGSumLineStyle(this._obj),
                    GetDGForbidQuickFilter(this._obj),
                    allowNull,
                    this._obj.PageIndexMode,
                    (string)GetDGRowSeqColumnName(this._obj),
                    this._PluginQuery));
        }

        /// <summary>
        /// 私有函数，处理返回值是否允许为Null.
        /// </summary>
        private bool AllowNullValue()
        {
            // Checks run in order of precedence. IsJustAddMaster 2 gives false and 1 gives true. A
            // nonzero BizArchiveMode gives false for 1 and true otherwise. After that, a parent
            // presentation, IsInputBail, IsQueryOnly or MainBizObj each give false, and anything
            // left over gives true. Example: IsJustAddMaster 0 and BizArchiveMode 2 return true
            // even when ParentPresentation is set.
            if (this._obj.IsJustAddMaster == 2)
            {
                return false;
            }

            if (this._obj.IsJustAddMaster == 1)
            {
                return true;
            }

            if (this._obj.BizArchiveMode != 0)
            {
                return this._obj.BizArchiveMode != 1;
            }

            if (this.ParentPresentation != null)
            {
                return false;
            }

            if (this._obj.IsInputBail)
            {
                return false;
            }

            if (this._obj.IsQueryOnly)
            {
                return false;
            }

            if (this._obj.MainBizObj)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 授权结果区对象
        /// </summary>
        public IAdapterResult AdapterResult { get { return this._Result; } }

        /// <summary>
        /// 提供表现层调用，获取业务模块对象按钮对象集合
        /// </summary>
        /// <returns></returns>
        public DataTable GetBizMTButton()
        {
            // The view wraps the same table, so Visible edits made through it change the rows of
            // the returned table.
            DataTable buttonTable = this._obj.GetConfigTable("_BizQueryHeaderButton", this.dmi);
            DataView buttonView = new DataView(buttonTable);

            try
            {
                // Each block runs only when its flag is true, so the Visible value written is
                // always false. A button is hidden only when exactly one row matches its action;
                // zero or duplicate matches leave the rows as they were.
                if (this._obj.HideOpenAddButton)
                {
                    buttonView.RowFilter = "MTButtonAction='btnOpenAdd'";
                    if (buttonView.Count == 1)
                    {
                        buttonView[0]["Visible"] = !(this._obj.HideOpenAddButton);
                    }
                }

                if (this._obj.HidePreviewButton)
                {
                    buttonView.RowFilter = "MTButtonAction='btnPreview'";
                    if (buttonView.Count == 1)
                    {
                        buttonView[0]["Visible"] = !(this._obj.HidePreviewButton);
                    }
                }

                // When CanIgnorePromptBizObj is set, the query button row is hidden.
                if (this._obj.CanIgnorePromptBizObj)
                {
                    buttonView.RowFilter = "MTButtonAction='btnQuery'";
                    if (buttonView.Count == 1)
                    {
                        buttonView[0]["Visible"] = !(this._obj.CanIgnorePromptBizObj);
                    }
                }
            }
            finally
            {
                // Disposing the view does not affect the underlying table, which is returned with
                // its Visible edits.
                if (buttonView != null)
                {
                    buttonView.Dispose();
                }
            }

            return buttonTable;
        }

        /// <summary>
        /// 供表现层调用的按钮授权服务，
        /// </summary>
        public IAdapterButton AdapterButton { get { return this.dml; } }

        /// <summary>
        /// 供表现层调用的按钮授权服务，
        /// 初始化按钮定义
        /// </summary>
        private void InitAdapterButton(IAdapterButton adapter)
        {
            DataTable buttonTable = this.GetBizMTButton();

            // Button prompt relations come from the data center, not from the config cache used by
            // the other adapters.
            DataTable promptRelation = (DataTable)this._obj.DataCenter.GetButtonPromptRelation(true);

            string pageStatus;

            // The status defaults to "_Edit" only when the key is absent; a present key is always
            // converted and trimmed.
            if (PageParms.ContainsKey("_PageStatus"))
            {
                pageStatus = PageParms["_PageStatus"].ToString().Trim();
            }
            else
            {
                pageStatus = "_Edit";
            }

            this.dml = adapter;
            this.dml.Init(
                new IAdapterButtonInitArgs(
                    this.BizObjID,
                    this,
                    buttonTable,
                    null, 
                    null, 
                    true, 
                    this.HasChildBizObj, 
                    pageStatus, 
                    this.IsPromptMode, 
                    this.PageParms, 
                    promptRelation, 
                    0, 
                    0, 
                    false, 
                    0, 
                    null));

            // The buttons are created for the same status that was passed in the init arguments.
            this.dml.CreateButtonAuto(pageStatus);
            // Clicks on the generated buttons are routed to OnQueryButtonClick.
            this.dml.ButtonClick += new EventHandler(this.OnQueryButtonClick);
        }

        /// <summary>
        /// 根据报表模板ID，返回对应的报表模板数据行
        /// </summary>
        /// <returns></returns>
        private DataRow GetReportTemplateRow(int reportTemplateId)
        {
            int errorCode = 0;
            enDataProxyError proxyError = enDataProxyError.None;
            string errorMessage = "";
            int rowCount = 0;
            DataView templateView;
            
            // Looks up the template by its numeric ID. Errors come back through the ref parameters
            // and are raised by CheckError before the result is used.
            templateView = ZalveZa.Data.WSSynCaller.DirectQuery(string.Format("select * from BDReportTemplate where ReportTemplateID={0}", reportTemplateId), "", ref errorCode, ref proxyError, ref errorMessage, ref rowCount); 
            ZalveZa.Data.WSSynCaller.CheckError(errorCode, proxyError, errorMessage);

            // Returns null for a missing or empty view; when several rows match, only the first is
            // returned.
            if (templateView == null || templateView.Count <= 0)
            {
                return null;
            }
            return templateView[0].Row;
        }
    }
}
