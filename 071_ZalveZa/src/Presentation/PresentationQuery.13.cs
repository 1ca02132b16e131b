/*
 * Manages a query page's result grid settings, its criteria loading, its developer context menus
 * and its report template actions with their permission checks. OnGetCriteriaProjectData stores
 * the loaded result config view in doa, and the width and visibility edits then update that view.
 * Each such edit is passed on to at most one owner: the parent presentation,
 * mUIResultConfigSeries, or _Criteria. Criteria and supplier criteria are loaded through an args
 * object that this page's virtual handler fills first and the plugin query, when present, receives
 * afterwards, before the out values are read back. UserDefinedPreview runs the permission check
 * for each parsed template ID and then prints or previews it.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYSAREX.Data.Contants;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.BizObj;
using ZalveZa.Common;
using ZalveZa.Constants;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using System.IO;
using ZalveZa.IAdapter;
using ZalveZa.Adapter;
using ZalveZa.Controls;



using ZalveZa.Plugin;
using FastReport;

namespace ZalveZa.Presentation
{
    public partial class PresentationQuery
    {
        /// <summary>
        /// 对网格进行排序
        /// </summary>
        internal void GridViewSort()
        {
            DataTable dtCSTResult = null; int iBizObjPackageID = 0; string[] arrTitles = null;

            // With no result grid there is nothing to lay out, so the config is not fetched at
            // all.
            if (this._Result == null)
                return;

            // A child page gets its package ID and result config from the parent presentation and
            // passes itself in; a standalone page reads its own config.
            if (ParentPresentation != null)
                ParentPresentation.GetResultConfig(this, out iBizObjPackageID, out arrTitles, out dtCSTResult);
            else
                GetResultConfig(out iBizObjPackageID, out arrTitles, out dtCSTResult);

            ChangeGridByUserConfig(this._Result, iBizObjPackageID, dtCSTResult);
        }

        /// <summary>
        /// 宽度变化后保存
        /// </summary>
        /// <param name="strMappingName">字段的映射</param>
        internal void SetResultGridWidth(string strMappingName, decimal decWidth)
        {
            // doa is assigned only in OnGetCriteriaProjectData, so before criteria have loaded the
            // edit is dropped completely, including the notification to any owner.
            if (doa == null)
                return;

            // The new view over the underlying table has its own RowFilter, so doa's own filter
            // and sort are left untouched.
            using (DataView dvResultIncludeSKeyConfig = new DataView(doa.Table))
            {
                // For example, a mapping name of Qty gives the filter MappingName='Qty'.
                dvResultIncludeSKeyConfig.RowFilter = "MappingName='" + strMappingName + "'";
                // The local copy changes only on an exact single match, so zero or duplicate
                // mapping names leave it unchanged, while the call below still sends the change up
                // to the parent, mUIResultConfigSeries or _Criteria.
                if (dvResultIncludeSKeyConfig.Count == 1)
                { dvResultIncludeSKeyConfig[0].Row["Width_rpt"] = decWidth; }
            }

            // Only one target is notified: the parent page comes first, then mUIResultConfigSeries, then _Criteria.
            if (ParentPresentation != null)
                EditUpdateColWidth(ParentPresentation, this, strMappingName, decWidth);
            else if (mUIResultConfigSeries != null)
            {
                // 宽度单位毫米
                SeriesUpdateColWidth(mUIResultConfigSeries, this, strMappingName, decWidth);
            }
            else if (_Criteria != null)
            {
                CriteriaUpdateColWidth(_Criteria, strMappingName, decWidth);
            }
        }

        /// <summary>
        /// 修改查询网格显示项
        /// </summary>
        internal void SetResultGridIsShow(string strMappingName, int iIsShow)
        {
            if (doa == null)
                return;

            using (DataView dvResultIncludeSKeyConfig = new DataView(doa.Table))
            {
                dvResultIncludeSKeyConfig.RowFilter = "MappingName='" + strMappingName + "'";
                // This uses the same single-match rule as the width edit: ShowSeq is written only
                // when exactly one row has this mapping name.
                if (dvResultIncludeSKeyConfig.Count == 1)
                { dvResultIncludeSKeyConfig[0].Row["ShowSeq"] = iIsShow; }
            }

            // The owner order is the same as for widths: parent page, then mUIResultConfigSeries,
            // then _Criteria, and only the first non-null one is notified.
            if (ParentPresentation != null)
                EditUpdateColShowSeq(ParentPresentation, this, strMappingName, iIsShow);
            else if (mUIResultConfigSeries != null)
                SeriesUpdateColShowSeq(mUIResultConfigSeries, this, strMappingName, iIsShow);
            else if (_Criteria != null)
                CriteriaUpdateColShowSeq(_Criteria, strMappingName, iIsShow);
        }

        /// <summary>
        /// 显示查询对象
        /// </summary>
        /// <param name="dvCSTProject"></param>
        /// <param name="dvCSTCriteria"></param>
        /// <param name="dvCSTResult"></param>
        /// <param name="strDefaultOrderBy"></param>
        public void GetCriteriaProjectData(out DataView dvCSTProject, out DataView dvCSTCriteria
            , out DataView dvCSTResult, out string strDefaultOrderBy)
        {
            // The args start empty. This page's handler fills them first, and the plugin query
            // then receives the already filled values before they are read back.
            GetCriteriaProjectDataEventArgs e = new GetCriteriaProjectDataEventArgs(null, null, null, null);
            this.OnGetCriteriaProjectData(e);

            if (this._PluginQuery != null)
            {
                _PluginQuery.OnGetCriteriaProjectData(e);
            }

            dvCSTProject = (DataView)e.CSTProject;
            dvCSTCriteria = (DataView)e.CSTCriteria;
            dvCSTResult = (DataView)e.CSTResult;
            strDefaultOrderBy = (string)e.DefaultOrderBy;
        }

        protected virtual void OnGetCriteriaProjectData(GetCriteriaProjectDataEventArgs args)
        {
            // These locals only serve as out targets, and GetCriteriaProject overwrites them
            // below.
            DataView dvCSTProject = (DataView)args.CSTProject, dvCSTCriteria = (DataView)args.CSTCriteria, dvCSTResult = (DataView)args.CSTResult;
            string strDefaultOrderBy = (string)args.DefaultOrderBy;
            // dmj is passed on as the criteria box width.
            int iCriteriaBoxWidth = this.dmj;
            // A missing package ID is sent as 0.
            int iBizObjPackageID = this.dmi.HasValue ? this.dmi.Value : 0;
            int iBizObjPackageCustID = 0;

            // A non-blank _DevMenuFlag must be an integer, or Convert.ToInt32 throws. For example,
            // "12" gives a custom ID of 12, while an absent or blank flag leaves 0.
            if (PageParms.ContainsKey("_DevMenuFlag") && PageParms["_DevMenuFlag"].Trim() != "")//为了配置自定义顶菜单的内容
            {
                iBizObjPackageCustID = Convert.ToInt32(PageParms["_DevMenuFlag"]);
            }

            int iErrCode = 0; enDataProxyError eErrNumber = enDataProxyError.UnKnownError;
            string sErrDesc = string.Empty;

            this._obj.GetCriteriaProject(out dvCSTProject, out dvCSTCriteria, out  dvCSTResult, out strDefaultOrderBy
                , ref iErrCode, ref eErrNumber, ref sErrDesc
                , iBizObjPackageID, iCriteriaBoxWidth, iBizObjPackageCustID);
            // doa is assigned before the error check, so after a failed call it still holds
            // whatever view came back, and later width and visibility edits work on that view.
            this.doa = dvCSTResult;

            // On a negative error code the exception carries the returned description, and args
            // keep their incoming values because the assignments below are skipped.
            if (iErrCode < 0)
            {
                throw new Exception(sErrDesc);
            }

            // 处理成功的返回值
            args.CSTProject = dvCSTProject;
            args.CSTCriteria = dvCSTCriteria;
            args.CSTResult = dvCSTResult;
            args.DefaultOrderBy = strDefaultOrderBy;
        }

        /// <summary>
        /// 根据供应商登录显示查询对象
        /// </summary>
        /// <param name="dvSupplierCriteria"></param>
        public void GetSupplierCriteriaProjectData(out DataView dvSupplierCriteria)
        {
            GetSupplierCriteriaProjectDataEventArgs e = new GetSupplierCriteriaProjectDataEventArgs(null);
            this.OnGetSupplierCriteriaProjectData(e);

            if (this._PluginQuery != null)
            {
                _PluginQuery.OnGetSupplierCriteriaProjectData(e);
            }

            // If the handler threw, this line is never reached; otherwise it returns the view as
            // filled by this page and possibly changed by the plugin.
            dvSupplierCriteria = (DataView)e.SupplierCriteria;
        }

        protected virtual void OnGetSupplierCriteriaProjectData(GetSupplierCriteriaProjectDataEventArgs args)
        {
            DataView dvSupplierCriteria = null;

            int iErrCode = 0;
            enDataProxyError eErrNumber = enDataProxyError.UnKnownError;
            string sErrDesc = string.Empty;
            // Unlike the project query, this call takes no package ID or width and returns a
            // single view.
            this._obj.GetSupplierCriteriaProject(out dvSupplierCriteria, ref iErrCode, ref eErrNumber, ref sErrDesc);

            if (iErrCode < 0)
            {
                throw new Exception(sErrDesc);
            }

            // 处理成功的返回值
            args.SupplierCriteria = dvSupplierCriteria;
        }

        /// <summary>
        /// 创建配置菜单项
        /// </summary>
        /// <param name="controls">配置菜单项</param>
        public void CreateDevConfigMenu(params Control[] controls)
        {
            // When the developer menu is disabled, no menu is requested and the controls keep
            // their current menus.
            if (!WinFunction.IsDevMenuEnabled())
                return;

            foreach (Control ctrl in controls)
            {
                bool isNull = false;
                // A control whose menu is not a TSContextMenuStrip is treated as having none, so a
                // returned strip can replace it.
                TSContextMenuStrip menuStrip = ctrl.ContextMenuStrip as TSContextMenuStrip;
                if (menuStrip == null)//控件还没有菜单时，使用请求得到的菜单
                    isNull = true;
                RequestDevMenuEventArgs arg = new RequestDevMenuEventArgs(menuStrip, this._obj);
                // Handlers receive the control's current strip, possibly null, along with the
                // business object.
                RaiseRequestDevMenu(this, arg);

                // An existing TSContextMenuStrip is never replaced; a returned strip is assigned
                // only when the control had none.
                if (isNull && arg.ContextMenuStrip != null)
                    ctrl.ContextMenuStrip = arg.ContextMenuStrip;
            }

        }

        /// <summary>
        /// 请求客户端方法,注意获取系统用户编码在修改项目方法
        /// 资料查看及修改
        /// </summary>
        private void UDPResourceViewAndModify()
        {
            // The resource page opens on its first tab.
            OnResourceViewAndModify(0);
        }

        /// <summary>
        /// 请求客户端方法,注意获取系统用户编码在修改项目方法
        /// 资料查看及修改方法
        /// </summary>
        private void OnResourceViewAndModify(int tabPageIndex)
        {
            // Pending UI messages are processed before the modal page opens.
            Application.DoEvents();

            ZalveZa.IUI.IPageApp uiresources = RequestPage.GetPageByURLParams(
                "1054",
                "BizObjID", this._obj.BizObjPackageID.ToString(),
                "IsQueryPage", "1",
                "TabPageIndex", tabPageIndex.ToString().Trim());

            // The report buttons are rebuilt when the configuration page closes.
            SubscribeClosePage(uiresources, new EventHandler(ResourcesRequestData));

            // The dialog gets this page as its presentation before it is shown modally.
            SetTemplatePresentation((IReportTemplateConfig)uiresources, this);
            RequestPage.ShowDialogPage(uiresources);


        }

        private void ResourcesRequestData(object sender, EventArgs e)
        {
            // After the configuration page closes, the templates are read again for this package
            // and the button bar's report templates are rebuilt from them.
            DataTable BizObjTemplate = (DataTable)WinFunction.GetReportTemplates(this._obj.BizObjPackageID, true);
            SetButtonReportTemplates((AdapterButtonBase)(object)this.AdapterButton, BizObjTemplate);
        }

        /// <summary>
        /// 当前用户所属的用户组
        /// </summary>
        /// <returns>用户组记录，没有时返回null</returns>
        private DataView GetReportTemplatePermission()
        {
            int iErrCode = 0; enDataProxyError eErrNumber = enDataProxyError.UnKnownError; string sErrDesc = ""; int iRecordCount = 0;

            // Each returned row is one of the login user's groups together with its admin flag.
            DataView dvResult = WSSynCaller.DirectQuery(
                @"
select g.UserGroupID, g.IsAdminGroup from SBUserGroup g inner join dbo.SBUserRelation r on r.UserGroupID = g.UserGroupID
where  r.UserID=" + WinFunction.LoginUserID.ToString(), "", ref iErrCode, ref eErrNumber, ref sErrDesc, ref iRecordCount);

            if (iErrCode < 0)
            {
                throw new Exception(sErrDesc);
            }
            //如果没有对应的记录集
            if (dvResult == null)
            {
                return null;
            }
            // An empty result is turned into null, so callers only ever see null or a view that
            // has rows.
            if (dvResult.Count > 0)
            {
                return dvResult;
            }
            return null;
        }

        protected virtual void CheckRptPermissionOne(int iPreviewReportTemplateID)
        {
            // 得到此用户所属用户组

            DataView dvUserGroup = GetReportTemplatePermission(); // 一个用户可以属于多个用户组

            // Filter on the view returned by GetReportTemplatePermission, which can only be null
            // or hold at least one row, so any admin group among the user's groups skips every
            // report check below, supplier checks included. A user who belongs to no group (null)
            // still goes through the report lists and supplier rules.
            if (dvUserGroup != null)
            {
                dvUserGroup.RowFilter = "IsAdminGroup=1";
                if (dvUserGroup.Count > 0)
                    return;
            }

            bool bInRptList = false;
            bool bRptRestricted = false;
            DataRow dr;
            string[] sUserIds;
            string sRptUserIDs;
            string sRptUserGroups;


            // If no template row is found, the report is unrestricted, and only the supplier rules
            // below still apply.
            dr = GetReportTemplateRow(iPreviewReportTemplateID);
            if (dr != null)
            {
                // A DBNull permission flag counts as off.
                object objUsePermission = dr["RptUsePermission"] == DBNull.Value ? (object)0 : dr["RptUsePermission"];
                if (Convert.ToBoolean(objUsePermission))
                {
                    sRptUserIDs = dr["RptUserIDs"].ToString().Trim();
                    sRptUserGroups = dr["RptUserGroupIDs"].ToString().Trim();

                    // When permission is on but both lists are empty, the method returns at once,
                    // which also skips the supplier rules.
                    if (sRptUserGroups == "" && sRptUserIDs == "")
                        return;

                    bRptRestricted = true;

                    // Each pass of the group loop sets its own RowFilter, so the "IsAdminGroup=1"
                    // filter left by the check above does not hide the user's groups. A user with
                    // no group has only the user ID list to grant access.
                    if (dvUserGroup != null)
                    {
                        // For example, "3,,7" splits into "3", "", "7". The empty entry is
                        // skipped, and group 3 is tested with the filter UserGroupID=3.
                        string[] sUserGroups = sRptUserGroups.Split(',');
                        for (int j = 0; j < sUserGroups.Length; j++)
                        {
                            if (sUserGroups[j] == "")
                                continue;
                            dvUserGroup.RowFilter = " UserGroupID=" + sUserGroups[j];
                            if (dvUserGroup.Count <= 0)
                                continue;

                            bInRptList = true;
                            break;
                        }
                    }

                    // 检查用户
                    sUserIds = sRptUserIDs.Split(',');

                    // Entries are compared as exact strings with the login user ID, so the list
                    // "4,5" admits user 5.
                    for (int j = 0; j < sUserIds.Length; j++)
                    {
                        if (sUserIds[j] == "")
                            continue;
                        if (sUserIds[j] == WinFunction.LoginUserID.ToString())
                        {
                            bInRptList = true;
                            break;
                        }
                    }
                }
            }


            // The method throws only when the template restricts access and neither a group nor a
            // user ID matched.
            if (bRptRestricted && !bInRptList)
                throw new Exception("当前用户对当前报表没有权限！");

            // The supplier rules apply only when ClientSoftFlag holds its default value.
            if (Settings.ClientSoftFlag != default(Settings.enClientSoftFlag))
                return;
            if (!WinFunction.LoginSupplierID.HasValue)
                return;
            // A supplier login is restricted only for packages that IsCurrentPackageID matches in
            // SupplierLimitedPackageIDs.
            if (!Array.Exists(WinFunction.SupplierLimitedPackageIDs, new Predicate<int>(IsCurrentPackageID)))
                return;
            if (ERPBizObjBase.IsAdmin(iPreviewReportTemplateID))//是否是系统管理员
                return;
            //赞不支持供应商查看打印及发邮件
            throw new Exception("当前供应商用户对当前报表没有权限！");
        }

        #region 请求客户端方法

        /// <summary>
        /// 请求客户端方法
        /// 打印/预览报表
        /// </summary>
        private void UDPPrintOrReviewRpt()
        {
            // The template row is looked up by the ID held in dob, which UserDefinedPreview sets
            // before calling here.
            DataRow dr = GetReportTemplateRow(dob);

            RequestReport(enRequestReportActionType.PrintReportTemplate, dr);
        }

        /// <summary>
        /// 请求客户端方法
        /// 发邮件
        /// </summary>
        private void UDPSendMail()
        {
            DataRow dr = GetReportTemplateRow(doc);

            RequestReport(enRequestReportActionType.SendMail, dr);
        }

        /// <summary>
        /// 请求客户端方法
        /// 导出报表
        /// </summary>
        private void UDPExportRpt()
        {
            DataRow dr = GetReportTemplateRow(dod);

            RequestReport(enRequestReportActionType.ExportReport, dr);
        }

        /// <summary>
        /// 请求客户端方法
        /// 设计报表
        /// </summary>
        private void UDPDesignRpt()
        {
            DataRow dr = GetReportTemplateRow(doe);

            RequestReport(enRequestReportActionType.DesignReport, dr);
        }

        /// <summary>
        /// 定制打印预览
        /// </summary>
        private void UDPCustReportPreviewEntry(string sUserDefinedFlag)
        {
            string sPageTitle, sRightTemplateName;
            // Any flag other than "Preview" is treated as print.
            if (sUserDefinedFlag == "Preview")//预览接口
            {
                sPageTitle = "自定义预览";
                sRightTemplateName = "IsQueryPreview";
            }
            else
            {
                sPageTitle = "自定义打印";
                sRightTemplateName = "IsQueryPrint";
            }
            // The flag name selected above is replaced by the button bar's templates that have that
            // right, and that value is what goes to the dialog as HasRightReportTemplates.
            sRightTemplateName = (string)GetRightReportTemplates((DataTable)GetButtonReportTemplate(dml), sRightTemplateName);
            ZalveZa.IUI.IPageApp uiPresRpt = RequestPage.GetPageByURLParams(
                "1181",
                "_BizObjID", "6025",
                "_PageTitle", sPageTitle,

                "BizObjID", this._obj.BizObjPackageID.ToString(),
                "IsQueryPage", "1",
                "UserDefinedFlag", sUserDefinedFlag,
                "HasRightReportTemplates", sRightTemplateName);

            // As with the resource page, the dialog is linked to this presentation before it opens
            // modally.
            SetTemplatePresentation((IReportTemplateConfig)uiPresRpt, this);
            RequestPage.ShowDialogPage(uiPresRpt);
        }

        /// <summary>
        /// 用户定制打印/预览
        /// </summary>
        /// <param name="arrReportTemplateID">定制的报表模板ID数组</param>
        public void UserDefinedPreview(string[] arrReportTemplateID)
        {
            //打印按钮已设置有，但用户组权限未设置有权限，则无法打开;打印权限是通过，IsQueryPrint、IsMainPrint进行配置的
            //但预览权限为：IsQueryPreview、IsMainPreview
            if (arrReportTemplateID != null)
            {
                for (int i = 0; i < arrReportTemplateID.Length; i++)
                {
                    // The ID is parsed straight into dob because UDPPrintOrReviewRpt reads its
                    // template from that field. A non-numeric entry is skipped.
                    if (!int.TryParse(arrReportTemplateID[i], out this.dob))
                        continue;

                    // A permission failure throws and stops the loop, and templates earlier in the
                    // array have already been printed or previewed by then.
                    CheckRptPermissionOne(this.dob);
                    UDPPrintOrReviewRpt();
                }
            }
        }
        #endregion
    }
}
