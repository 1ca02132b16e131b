/*
 * Supplies result-grid configuration for a query page, keeps per-column width and display order in
 * step with the grid, and drives custom report configuration, permission checks, preview and
 * print. GetResultConfig either delegates to _UIResultConfigSeries or builds and caches a
 * QueryResultInfo per query in _QueryAllDataDict. FreshResultConfig and FreshResultConfigOrder
 * read that cache by query and also forward each change to _UIResultConfigSeries when it is set.
 * The user-defined preview and print entry points parse template ids into the fields cvn and cvo
 * and run CheckRptPermissionOne before the matching Process method reads that field.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FastReport;
using CYSAREX.Data.Contants;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.BizObj;
using ZalveZa.Constants;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.ConfigData;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Adapter;
using System.Linq;
using ZalveZa.ReportPreview;

namespace ZalveZa.Presentation
{
    public partial class PresentationEdit
    {
        /// <summary>
        /// 查询页面中存储 查询条件 及 查询结果配置信息
        /// 详情页中要根据查询条件查询到  查询结果配置信息 
        /// </summary>
        /// <param name="query">查询记录</param>
        /// <param name="iFrozenColCount">冻结列数</param>
        /// <param name="strOrderBy">默认排序</param>
        /// <param name="dtListCustomConfig">列表自定义列显示顺序</param>
        public void GetResultConfig(PresentationQuery query, out int iFrozenColCount, out string[] strOrderBy, out DataTable dtListCustomConfig)
        {
            DataView listProject = null;
            DataView listCustomConfig = null;
            DataView showProject = null;
            string strOrderByText = null;
            bool isUseDefault = false;
            bool isOrderUseDefault = false;
            QueryResultInfo qiResult = null;
            DataRowView drProject = null;
            string strOrderByFromUser = null;

            // C# needs every out parameter assigned before return. These defaults are what a
            // caller gets when no project row exists: 0 frozen columns and a null sort array.
            iFrozenColCount = 0;
            strOrderBy = null;
            dtListCustomConfig = null;

            // When _UIResultConfigSeries is set it supplies the whole configuration, and the local _QueryAllDataDict cache is
            // neither read nor filled.
            if (_UIResultConfigSeries != null)
            {
                _UIResultConfigSeries.GetResultConfig(query, out iFrozenColCount, out strOrderBy, out dtListCustomConfig);
                return;
            }

            // The first call for a query loads the project data and caches it in _QueryAllDataDict. Later calls
            // reuse the cached views, so changes made through FreshResultConfig and
            // FreshResultConfigOrder on the cached ShowProject are seen here.
            if (!_QueryAllDataDict.ContainsKey(query))
            {
                query.GetCriteriaProjectData(out listProject, out listCustomConfig, out showProject, out strOrderByText);
                // The cache entry keeps the project list, the shown-columns view and the default
                // sort text, which is exactly what the else branch reads back on later calls for
                // the same query.
                qiResult = new QueryResultInfo(query, listProject, showProject, strOrderByText);
                _QueryAllDataDict.Add(query, qiResult);
            }
            else
            {
                QueryResultInfo user = _QueryAllDataDict[query];
                listProject = (DataView)user.ListProject;
                showProject = (DataView)user.ShowProject;
                strOrderByText = (string)user.OrderBy;
            }

            // Both flags start true, so with no project row, or with DBNull in ListUseDefault or
            // OrderUseDefault, the default column layout and the default sort text apply.
            isUseDefault = true;
            isOrderUseDefault = true;
            if (listProject != null && listProject.Count > 0)
            {
                drProject = listProject[0];
                // Only the first project row is read; frozen columns, both use-default flags and
                // the user sort text all come from it.
                iFrozenColCount = ConvertSqlValue.ConvertToInt32(drProject["FrozenColCount"]);
                if (drProject["ListUseDefault"] != DBNull.Value)
                {
                    isUseDefault = ConvertSqlValue.ConvertToBoolean(drProject["ListUseDefault"]);
                }
                if (drProject["OrderUseDefault"] != DBNull.Value)
                {
                    isOrderUseDefault = ConvertSqlValue.ConvertToBoolean(drProject["OrderUseDefault"]);
                }
                if (isOrderUseDefault)
                {
                    if (!string.IsNullOrEmpty(strOrderByText))
                    {
                        // Split keeps entries as written: "Code,Date DESC" gives ["Code", "Date
                        // DESC"], a space after a comma stays at the start of the next entry, and
                        // "A,,B" yields an empty middle entry.
                        strOrderBy = strOrderByText.Split(new char[] { ',' });
                    }
                }
                else
                {
                    // With OrderUseDefault false the row's OrderBy text replaces the default.
                    // DBNull.ToString() is "", so a null or blank OrderBy leaves strOrderBy null
                    // and does not fall back to the default text.
                    strOrderByFromUser = drProject["OrderBy"].ToString().Trim();
                    if (!strOrderByFromUser.Equals(""))
                    {
                        strOrderBy = strOrderByFromUser.Split(new char[] { ',' });
                    }
                }
            }
            // Custom columns are returned only when the project row turned ListUseDefault off and
            // a shown-columns view exists. In every other case, including no project row, the
            // default configuration is built below.
            if (showProject != null && !isUseDefault)
            {
                dtListCustomConfig = ConvertSqlValue.ConvertToDataTable(showProject);
                return;
            }
            // dtListCustomConfig is still null here and is filled through ref from the query's
            // configuration data.
            ZalveZa.Helper.WinFunction.GetDefaultResultConfig(query.GetConfigData(), ref dtListCustomConfig);
        }

        /// <summary>
        /// 根据界面的修改 修改 查询信息
        /// </summary>
        internal void FreshResultConfig(PresentationQuery query, string strMappingName, decimal decWidth)
        {
            DataView viws = null;
            // This only checks _QueryAllDataDict itself, so a query that was never cached through
            // GetResultConfig fails at the indexer below.
            if (_QueryAllDataDict == null)
            {
                return;
            }
            // A new DataView is wrapped around the table made from the cached ShowProject, so the
            // RowFilter below is set on this view only and the cached view's own filter stays as
            // it was.
            viws = new DataView(ConvertSqlValue.ConvertToDataTable((DataView)_QueryAllDataDict[query].ShowProject));
            try
            {
                viws.RowFilter = "MappingName='" + strMappingName + "'";
                // The width is written only when exactly one row has this MappingName. No match or
                // duplicate names leave every row unchanged.
                if (viws.Count == 1)
                {
                    viws[0].Row["Width_rpt"] = decWidth;
                }
            }
            finally
            {
                // The view is disposed in finally so it is released even if setting the filter
                // expression throws.
                if (viws != null)
                {
                    viws.Dispose();
                }
            }
            // The series, when present, is updated after the local rows and in addition to them,
            // not in place of them.
            if (_UIResultConfigSeries == null)
            {
                return;
            }
            _UIResultConfigSeries.FreshResultConfigWidth(query, strMappingName, decWidth);
        }

        /// <summary>
        /// 根据界面修改的列每一列的显示顺序
        /// </summary>
        internal void FreshResultConfigOrder(PresentationQuery query, string strMappingName, int iNewOrder)
        {
            DataView viws = null;
            if (_QueryAllDataDict == null)
            {
                return;
            }
            // Same steps as FreshResultConfig, but the single matching row gets the new display
            // position in ShowSeq instead of a width.
            viws = new DataView(ConvertSqlValue.ConvertToDataTable((DataView)_QueryAllDataDict[query].ShowProject));
            try
            {
                viws.RowFilter = "MappingName='" + strMappingName + "'";
                if (viws.Count == 1)
                {
                    viws[0].Row["ShowSeq"] = iNewOrder;
                }
            }
            finally
            {
                if (viws != null)
                {
                    viws.Dispose();
                }
            }
            // The new order is forwarded only when a series object is attached; otherwise only the
            // local rows were touched.
            if (_UIResultConfigSeries == null)
            {
                return;
            }
            _UIResultConfigSeries.FreshResultConfigOrder(query, strMappingName, iNewOrder);
        }

        /// <summary>
        /// 自定义创建 开始
        /// </summary>
        /// <param name="controls">要创建按钮的控件</param>
        public void CreateDevConfigMenu(params Control[] controls)
        {
            // Developer menus are built only when IsDevConfigAllowed() allows it.
            if (!IsDevConfigAllowed())
            {
                return;
            }

            // 开始创建
            foreach (Control ctl in controls)
            {
                // bNewMenu records whether the control lacked a TSContextMenuStrip before the
                // event, because only then is a strip supplied by a handler attached to the
                // control.
                bool bNewMenu = false;
                // A control whose menu is some other ContextMenuStrip type counts as having none:
                // null is passed to handlers, and a strip they return replaces the existing menu.
                TSContextMenuStrip tSContextMenuStrip = ctl.ContextMenuStrip as TSContextMenuStrip;
                if (tSContextMenuStrip == null)
                {
                    bNewMenu = true;
                }
                RequestDevMenuEventArgs args = new RequestDevMenuEventArgs(tSContextMenuStrip, _BizObject);
                // After the handlers run, args.ContextMenuStrip is read back. A control that
                // already had a TSContextMenuStrip keeps it whatever the handlers set.
                RaiseRequestDevMenu(this, args);
                if (bNewMenu && args.ContextMenuStrip != null)
                {
                    ctl.ContextMenuStrip = args.ContextMenuStrip;
                }
            }
        }

        /// <summary>
        /// Opens the configuration page on its first tab, index 0.
        /// </summary>
        private void OpenReportTemplateConfig()
        {
            OpenReportTemplateConfig(0);
        }

        /// <summary>
        /// The close handler and the presentation link are both set on the page object before
        /// OpenMainPage, so ReportTemplateConfigFinished runs when this page closes and the page
        /// receives this instance as its presentation.
        /// </summary>
        private void OpenReportTemplateConfig(int iSelectedTab)
        {
            ///打开自定义模板设置模板
            InvokeHelperRoutine();

            // 设置数据      
            object reportArg = RequestPage.GetPageByURLParams(new string[]
                                                        { 1054.ToString(),
                                                           "BizObjID", _BizObject.BizObjectID.ToString(),  
                                                           "IsQueryPage", "0", "TabPageIndex", iSelectedTab.ToString()});

            // 设置完成时回调
            AddClosePageHandler(reportArg, new EventHandler(ReportTemplateConfigFinished));

            // 设置报表配置对象
            SetTemplateConfigPresentation((IReportTemplateConfig)reportArg, this);

            // 打开配置窗口
            OpenMainPage(reportArg);
        }

        /// <summary>
        /// Runs when the configuration page closes. It reloads the business object's custom
        /// template table and rebuilds the adapter buttons from it, so templates added or removed
        /// there show up in the menu.
        /// </summary>
        private void ReportTemplateConfigFinished(object s, EventArgs A_2)
        {
            // 发布消息 通知 界面 添加自定义报表模板菜单
            DataTable listCustomTemplates = ERPBizObjBase.GetBizCoverTable(_BizObject.BizObjID, false);
            ApplyAdapterButtonTable((AdapterButtonBase)(object)AdapterButton, listCustomTemplates);
        }

        /// <summary>
        /// 查询 权限
        /// </summary>
        /// <returns>用户角色</returns>
        private DataView QueryLoginUserGroups()
        {
            int iResult = 0;
            enDataProxyError enError = default(enDataProxyError);
            string strErrMessage = "";
            int affectCount = 0;
            DataView listUserGroup;

            // Lists every group the login user belongs to, with each group's IsAdminGroup flag.
            // The user id is appended straight into the SQL text.
            string strSqlText = @"
select g.UserGroupID, g.IsAdminGroup from SBUserGroup g inner join dbo.SBUserRelation r on r.UserGroupID = g.UserGroupID
where r.UserID=" + WinFunction.LoginUserID.ToString();

            listUserGroup = Data.WSSynCaller.DirectQuery(strSqlText, "", ref iResult, ref enError, ref strErrMessage, ref affectCount);

            // ParseDBReturn receives the result code, error kind and message of the call before
            // the view is used.
            WinFunction.ParseDBReturn(iResult, enError, strErrMessage);

            // An empty result is returned as null, so callers only need a null check to know the
            // user has no groups.
            if (listUserGroup != null && listUserGroup.Count > 0)
                return listUserGroup;

            return null;
        }

        /// <summary>
        /// The check works as a deny list and reports refusal only by throwing. Returning normally
        /// means the user may use the template. Admin-group members return before the template is
        /// even read.
        /// </summary>
        protected virtual void CheckRptPermissionOne(int iPreviewReportTemplateID)
        {
            DataView listUserGroup;
            DataRow drCurrentTemplate;
            bool bNoPermission = false;
            string strGroupIDs = "", strGroupIDsGroup = "";
            string[] arrLoginUserIDs, arrLoginGroupIDs;
            int iFor;

            listUserGroup = QueryLoginUserGroups();

            // 如果是管理员 不检测权限（没有角色时 仍检测报表的用户名单）
            if (listUserGroup != null)
            {
                // This filter stays on the view, which is why it is cleared before the group ids
                // are tested further down.
                listUserGroup.RowFilter = "IsAdminGroup=1";
                if (listUserGroup.Count > 0)
                    return;
            }

            drCurrentTemplate = GetReportTemplateAllInfo(iPreviewReportTemplateID);

            if (drCurrentTemplate != null)
            {
                // 获取用 所属报表 权限数据
                if (Convert.ToBoolean(drCurrentTemplate["RptUsePermission"] == DBNull.Value ?
                    0 : drCurrentTemplate["RptUsePermission"]))
                {
                    // 获取限制的用户及角色信息
                    strGroupIDsGroup = ConvertSqlValue.ConvertToString(drCurrentTemplate["RptUserGroupIDs"].ToString());
                    // Both columns are comma-separated id lists. DBNull becomes "" through
                    // ToString, so a template with permission use on but both lists empty returns
                    // as allowed.
                    strGroupIDs = ConvertSqlValue.ConvertToString(drCurrentTemplate["RptUserIDs"].ToString());

                    // 如果没有任何用户及角色
                    if (strGroupIDs == "" && strGroupIDsGroup == "")
                        return;

                    // 所属的角色 或 用户 在列表中时 没有权限
                    if (listUserGroup != null)
                        listUserGroup.RowFilter = "";
                    // Example: the user is in groups 3 and 7 and RptUserGroupIDs is "5,7". The
                    // filter "UserGroupID=5" finds nothing, "UserGroupID=7" matches, and
                    // bNoPermission is set.
                    if (listUserGroup != null && listUserGroup.Count > 0)
                    {
                        arrLoginGroupIDs = strGroupIDsGroup.Split(new char[] { ',' });

                        // 遍历角色
                        for (iFor = 0; iFor < arrLoginGroupIDs.Length; iFor++)
                        {
                            // Empty entries from a doubled or trailing comma, such as "5,,7," are
                            // skipped instead of producing an empty filter.
                            if (arrLoginGroupIDs[iFor] != "")
                            {
                                listUserGroup.RowFilter = " UserGroupID=" + arrLoginGroupIDs[iFor];
                                if (listUserGroup.Count > 0)
                                {
                                    bNoPermission = true;
                                    break;
                                }
                            }
                        }
                    }

                    // The user list is checked even when a group already matched or the user has
                    // no groups. The test is exact string equality with LoginUserID, so an entry "
                    // 12" with a space does not match user 12.
                    arrLoginUserIDs = strGroupIDs.Split(new char[] { ',' });
                    for (iFor = 0; iFor < arrLoginUserIDs.Length; iFor++)
                    {
                        if (arrLoginUserIDs[iFor] != "")
                        {
                            if (arrLoginUserIDs[iFor] == WinFunction.LoginUserID.ToString())
                            {
                                bNoPermission = true;
                                break;
                            }
                        }
                    }
                }
            }

            // A match in either list throws here, before the supplier check further down is
            // reached.
            if (bNoPermission)
                throw new Exception("当前用户对当前报表没有权限！");

            // Supplier-only clients get a second check after the user and group check: when the
            // logged-in supplier user's report list holds this template and the supplier right check rejects it,
            // access is refused even though the earlier check passed.
            if (Settings.ClientSoftFlag == Settings.enClientSoftFlag.供应商专用 && WinFunction.LoginSupplierID.HasValue
                && System.Array.Exists(WinFunction.SupplierRptIDs, new Predicate<int>(id => id == iPreviewReportTemplateID)) && !GetReportTemplateAllInfoForUserRight(iPreviewReportTemplateID))
                throw new Exception("当前供应商用户对当前报表没有权限！");
        }

        /// <summary>
        /// 菜单调用会触发
        /// </summary>
        private void ProcessUserDefinedPreview()
        {
            // The template id comes from cvn, which UserDefinedPreview sets by TryParse
            // immediately before calling this.
            PreparePrintPreviewData(enRequestReportActionType.Config, cvn);
        }

        public RequestReportArgs ProcessReport(enRequestReportActionType action, int iReportTemplateID, bool bCanPrint)
        {
            // This overload passes null for the FastReport.Report, for callers that have no report
            // object of their own.
            return ProcessReport(action, iReportTemplateID, null, bCanPrint);
        }


        /// <summary>
        /// 菜单调用会触发
        /// </summary>
        /// <param name="action">操作行为</param>
        /// <param name="iReportTemplateID">报表模板编号</param>
        /// <param name="fastReport">打印指定的FastReport</param>
        /// <param name="bCanPrint">是否能打印</param>
        /// <returns>报表构造参数</returns>
        public RequestReportArgs ProcessReport(enRequestReportActionType action, int iReportTemplateID, FastReport.Report fastReport, bool bCanPrint)
        {
            // Both ProcessReport overloads end here and return the arguments
            // PreparePrintPreviewData builds.
            return PreparePrintPreviewData(action, iReportTemplateID, fastReport, bCanPrint);
        }

        /// <summary>
        /// 菜单调用会触发
        /// </summary>
        private void ProcessUserDefinedPrint()
        {
            // The template id comes from cvo, which UserDefinedPrint sets by TryParse immediately
            // before calling this.
            PreparePrintPreviewData(enRequestReportActionType.Print, cvo);
        }

        private void ProcessUserDefinedConfigForOrder()
        {
            // The template id is taken from the field cvp rather than from a parameter.
            PreparePrintPreviewData(enRequestReportActionType.UserDefinedConfigForOrder, cvp);
        }

        private void ProcessUserDefinedConfigForQuery()
        {
            // The template id is taken from the field cvq rather than from a parameter.
            PreparePrintPreviewData(enRequestReportActionType.UserDefinedConfigForQuery, cvq);
        }

        private void ShowUserDefinedReport(string strUserDefinedFlag)
        {
            string strMenuText;
            string strUserDefinedFlagName;
            string strHasRightReportTemplateIDs;
            // Any flag other than "Preview" is handled as print.
            if (strUserDefinedFlag.Equals("Preview"))
            {
                strMenuText = "自定义预览";
                strUserDefinedFlagName = "IsApprovePreview";
            }
            else
            {
                strMenuText = "自定义打印";
                strUserDefinedFlagName = "IsApprovePrint";
            }
            // Example: "Print" with EditPageStatus "_VersionDone" gives IsSubmitPrint. "_Approved"
            // or "_Completed" keeps IsApprovePrint. Any other status, such as an unsaved page,
            // gives "All".
            if (EditPageStatus.Equals("_VersionDone"))
            {
                if (strUserDefinedFlag.Equals("Preview"))
                    strUserDefinedFlagName = "IsSubmitPreview";
                else
                    strUserDefinedFlagName = "IsSubmitPrint";
            }
            else if (!EditPageStatus.Equals("_Approved") && !EditPageStatus.Equals("_Completed"))
            {
                strUserDefinedFlagName = "All";
            }

            // The flag name chosen above filters the templates read from _AdapterButton, and the
            // resulting string goes to the selection page as HasRightReportTemplates.
            strHasRightReportTemplateIDs = (string)HasRightReportTemplates(ReadReportTemplate(_AdapterButton), strUserDefinedFlagName);
            object reportArg = RequestPage.GetPageByURLParams(new string[] { 1181.ToString(), 
                                                            "_BizObjID", "6025","_PageTitle",strMenuText, "BizObjID", _BizObject.BizObjectID.ToString(),
                                                            "IsQueryPage", "0", "UserDefinedFlag", strUserDefinedFlag,
                                                            "HasRightReportTemplates",strHasRightReportTemplateIDs});
            // Unlike OpenReportTemplateConfig, no close handler is attached, so closing this page
            // triggers nothing here.
            SetTemplateConfigPresentation((IReportTemplateConfig)reportArg, this);
            OpenMainPage(reportArg);
        }

        /// <summary>
        /// Each entry that parses as an int is checked and then previewed in turn. Entries that do
        /// not parse are skipped. A permission refusal throws out of the loop, so later templates
        /// in the array are not previewed.
        /// </summary>
        public void UserDefinedPreview(string[] arrReportTemplateID)
        {
            if (arrReportTemplateID == null)
                return;
            if (arrReportTemplateID.Length != 0)
            {
                for (int iFor = 0; iFor < arrReportTemplateID.Length; iFor++)
                {
                    // cvn is written here and read inside ProcessUserDefinedPreview, so the check
                    // and the preview must follow the parse in this order for the same id.
                    if (int.TryParse(arrReportTemplateID[iFor], out cvn))
                    {
                        CheckRptPermissionOne(cvn);
                        ProcessUserDefinedPreview();
                    }
                }
            }
        }

        public void UserDefinedPrint(string[] arrReportTemplateID)
        {
            if (arrReportTemplateID == null)
                return;
            if (arrReportTemplateID.Length != 0)
            {
                for (int iFor = 0; iFor < arrReportTemplateID.Length; iFor++)
                {
                    // cvo is written here and read by ProcessUserDefinedPrint. A refused template
                    // throws before it prints and stops the remaining entries.
                    if (int.TryParse(arrReportTemplateID[iFor], out cvo))
                    {
                        CheckRptPermissionOne(cvo);
                        ProcessUserDefinedPrint();
                    }
                }
            }
        }

        /// <summary>
        /// Builds Preview arguments for the template id held in cvr, with a null data row, and
        /// hands them to OpenReport.
        /// </summary>
        private void PreviewDefaultReport()
        {
            ///预览默认报表
            // 获得报表配置静态信息
            InvokeHelperRoutine();

            // 定义 和  后台调用完全一致的参数
            RequestReportArgs eventArgs = BuildReportArgs(enRequestReportActionType.Preview, cvr, (DataRow)null);

            // 加载报表
            OpenReport(eventArgs);
        }
    }
}
