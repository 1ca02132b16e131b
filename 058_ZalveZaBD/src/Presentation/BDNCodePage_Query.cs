/*
 * Builds the filter for a code-item list page and handles that page's toolbar actions.
 * OnPerformQuery takes the incoming field and grid criteria and adds clauses from the page
 * parameters, from the tree selection held by the result adapter and, when data permissions are
 * on, from permission ID lists. It then hands both strings to the base query. CustomAction and
 * BeforePerformAction route action names to view switches, tree reloads, dialogs, stored-procedure
 * calls, Excel import and export, and audit logging. mSelectedNames is cleared at the start of
 * CustomAction, filled by AppendSelectedName and read by WriteSysLog, so names must be appended
 * before each log call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.IO;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.UIBase_Perm;
using ZalveZa.BD.Adapter;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using System.Drawing;
using ZalveZa.UIControl;
using CYSAREX.Data.Contants;
using ZalveZa.BD.Controls;
using ZalveZa.BaseType;
using ZalveZa.Data;


namespace ZalveZa.BD.Presentation
{
    /// <summary>
    /// 编码项目列表页面
    /// </summary>
    public partial class BDNCodePage_Query : PresentationQueryPerm
    {
        /// <summary>
        /// Passes the page parameters and the host control collection straight to the base page. It
        /// adds no setup of its own, because the adapter fields are filled on first use.
        /// </summary>
        public BDNCodePage_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        #region 变量定义

        /// <summary>
        /// Result adapter, cast from AdapterResult on the first query or action and then cached.
        /// Its mtvList tree and strNCodeIDColumnName drive the grid filter built in OnPerformQuery.
        /// </summary>
        private BDNCodePage_Result mResult;
        /// <summary>
        /// Button adapter, cast from AdapterButton in CustomAction. Its ViewType is always set
        /// together with the result adapter's ViewType on view switches.
        /// </summary>
        private BDNCodePage_Button mButton;
        /// <summary>
        /// Holds the single checked tree ID, or empty when no ID or several are checked. It is
        /// recomputed on every query and passed to the add dialog.
        /// </summary>
        private string mSelectedNCodeID;
        /// <summary>
        /// Created once with the page and reused by every import action, rather than recreated each
        /// time.
        /// </summary>
        private OpenFileDialog mImportFileDialog = new OpenFileDialog();

        //日志信息
        private string mLogTitle;
        private string mLogAction;
        private string mEventCode;
        private string mEventParms;
        /// <summary>
        /// Display names of the selected rows, each followed by the separator 、. It is cleared per
        /// action in CustomAction and read by WriteSysLog.
        /// </summary>
        private string mSelectedNames;

        #endregion

        /// <summary>
        /// Business object ID taken from the page parameters, or empty when the key is absent. The
        /// action switches compare it with fixed IDs to pick the log title and event code.
        /// </summary>
        private string BizObjID
        {
            get { return this.PageParms.ContainsKey("_BizObjID") ? this.PageParms["_BizObjID"] : ""; }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // The field and grid criteria are extended separately and both go to the base query.
            // Each append adds " and " only when the string is already non-empty.
            string strCriteria = e.FieldsCriteria;
            string strGridCriteria = e.GridCriteria;

            //第几页 
            int iPageIndex = e.ToPageIndex;

            //是否跳转最前页和最后页. 
            bool IsToFirstPage = e.ToFirstPage;
            bool IsToLastPage = e.ToLastPage;

            int iTVNCodeClassID = 0;

            // Lazy cast of the base result adapter, cached so that later queries and actions reuse
            // it.
            if (mResult == null)
            {
                mResult = this.AdapterResult as ZalveZa.BD.Adapter.BDNCodePage_Result;
            }

            // Forbidden items are hidden by appending NCodeForbidden = 0, so an empty input
            // becomes just (NCodeForbidden = 0). This clause is lost only if the no-node case
            // below replaces the whole string.
            if (strGridCriteria != "")
            {
                strGridCriteria += " and ";
            }
            strGridCriteria += "(NCodeForbidden = 0)";

            // _PromptMode and TreeType are read with trailing spaces trimmed. A missing key leaves
            // the value empty.
            string strPromptMode = "";
            if (PageParms.ContainsKey("_PromptMode"))
            {
                strPromptMode = PageParms["_PromptMode"].ToString().TrimEnd();
            }

            string strTreeType = "";
            if (PageParms.ContainsKey("TreeType"))
            {
                strTreeType = PageParms["TreeType"].ToString().TrimEnd();
            }
            // fTVNCodeClassID picks a fixed field filter and method type below. Convert.ToInt32
            // throws on a non-numeric value.
            if (PageParms.ContainsKey("fTVNCodeClassID"))
            {
                iTVNCodeClassID = Convert.ToInt32(PageParms["fTVNCodeClassID"]);
            }

            // Outside prompt mode, with TreeType 1 and no selected tree node, the grid criteria
            // are replaced by 1=2, which matches no rows. This discards the forbidden filter and
            // any incoming grid criteria, so the list starts empty.
            if (strPromptMode == "" && strTreeType == "1" && mResult.mtvList.mSelectedTreeNode == null)
            {
                strGridCriteria = "1=2";
            }

            // NCodeIDStr holds the checked tree IDs as a comma-separated list, or one of the
            // marker values 无 or 补料 handled below. strNCodeIDColumnName is the grid column those
            // IDs are matched against.
            string strNCodeIDStr = mResult.mtvList.NCodeIDStr;
            string strNCodeIDColumnName = mResult.strNCodeIDColumnName;

            // methodType decides how the tree selection filters the grid. With 0 or 3 the grid is
            // filtered by the checked ID list, and with 1, 2 or 5 by the selected node's children.
            // Any other value adds no tree clause.
            int methodType = 0;
            // Classes 1019 and 1025 also restrict the field criteria to that class. For example,
            // empty field criteria with class 1025 become NCodeClassID = 1025, and methodType
            // becomes 2.
            if (iTVNCodeClassID == 1019)
            {
                methodType = 5;
                if (strCriteria != "")
                {
                    strCriteria += " and ";
                }
                strCriteria += "NCodeClassID = 1019";
            }
            else if (iTVNCodeClassID == 1025)
            {
                methodType = 2;
                if (strCriteria != "")
                {
                    strCriteria += " and ";
                }
                strCriteria += "NCodeClassID = 1025";
            }

            // A TreeType parameter overrides the methodType chosen from the class ID. When
            // TreeType is present, the class branches above keep only their field criteria.
            if (PageParms.ContainsKey("TreeType"))
            {
                methodType = Convert.ToInt32(PageParms["TreeType"].ToString().TrimEnd());
            }

            // A single checked ID is remembered for the add action. For example, 12 sets
            // mSelectedNCodeID to 12, while 12,15 or an empty string clear it.
            if (strNCodeIDStr != "" && !strNCodeIDStr.Contains(","))
            {
                mSelectedNCodeID = strNCodeIDStr;
            }
            else
            {
                mSelectedNCodeID = "";
            }

            if (methodType == 0 || methodType == 3)
            {
                // Nothing checked adds no tree clause. 无 selects rows whose ID column is null or
                // 0, and 补料 selects ItemType 21. Any other value becomes an IN list, so 3,7 gives
                // Column in(3,7).
                if (strNCodeIDStr != "")
                {
                    if (strGridCriteria != "")
                    {
                        strGridCriteria += " and ";
                    }
                    if (strNCodeIDStr == "无")
                    {
                        strGridCriteria += "isnull(" + strNCodeIDColumnName + ",0) = 0";
                    }
                    else if (strNCodeIDStr == "补料")
                    {
                        strGridCriteria += "ItemType = 21";
                    }
                    else
                    {
                        // The column name is joined into the format string, and string.Format then
                        // fills the {0} placeholder with the ID list.
                        strGridCriteria += string.Format(strNCodeIDColumnName + " in({0})", strNCodeIDStr);
                    }
                }
            }
            else if (methodType == 1 || methodType == 2 || methodType == 5)
            {
                // The selected node's Tag is cast to the DataRow behind the node, and the cast
                // throws if Tag holds another type. With no selected node, nothing is added.
                if (mResult.mtvList.mSelectedTreeNode != null)
                {
                    DataRow RootNode = (DataRow)mResult.mtvList.mSelectedTreeNode.Tag;
                    if (RootNode != null)
                    {
                        if (strGridCriteria != "")
                        {
                            strGridCriteria += " and ";
                        }
                        // Matches rows under the node by either parent column. For example,
                        // fTVItemID 40 appends (ParentNCodeItemID = 40 or fTVParentItemID = 40).
                        strGridCriteria = strGridCriteria + "(ParentNCodeItemID = " + RootNode["fTVItemID"].ToString().TrimEnd() + " or fTVParentItemID = " + RootNode["fTVItemID"].ToString().TrimEnd() + ")";
                    }
                    else
                    {
                        if (strGridCriteria != "")
                        {
                            strGridCriteria += " and ";
                        }
                        // A node without a row makes the query match nothing, instead of showing
                        // the unfiltered list.
                        strGridCriteria += "(1=2)";
                    }
                }
            }

            // CustomerCriteria is appended verbatim to the field criteria, so it must already be a
            // complete condition.
            if (PageParms.ContainsKey("CustomerCriteria") && PageParms["CustomerCriteria"] != "")
            {
                if (strCriteria != "")
                {
                    strCriteria += " and ";
                }
                strCriteria += PageParms["CustomerCriteria"];
            }

            // The permission lookups fill each list and flag by ref. A clause is added only when
            // the flag is false and the list is non-empty.
            string strCustomerCriteria = "";
            string strEmployeeCriteria = "";
            string strRegionCriteria = "";
            string strDepartmentCriteria = "";
            bool foundCustomer = false;
            bool foundEmp = false;
            bool foundRegion = false;
            bool foundDepartment = false;

            // Permission clauses apply only when the application-wide setting is on and the
            // business object is 10003 or 10011. Every other page gets none.
            if (ZalveZa.AppShop.ApplicationPermission.APP_PermissionDataSetting)
            {
                ZalveZa.UIBase_Perm.EmployeeDataPermission.CDP4EmployeeData_Get(ref strEmployeeCriteria, ref foundEmp);
                ZalveZa.UIBase_Perm.CustomerDataPermission.CDP4CustomerData_Get(ZalveZa.UIBase_Perm.DataPermissionType.DataView, ref strCustomerCriteria, ref foundCustomer);
                //区域搜索条件
                ZalveZa.UIBase_Perm.RegionDataPermission.CDP4RegionData_Get(ref strRegionCriteria, ref foundRegion);
                ZalveZa.UIBase_Perm.DepartmentDataPermission.CDP4DepartmentData_Get(ref strDepartmentCriteria, ref foundDepartment);

                // For 10003 the existing grid criteria are wrapped in parentheses before the
                // customer clause. For example, x and y becomes (x and y) and NCodeItemID in
                // (5,8). Later clauses are joined with a plain and.
                if (PageParms["_BizObjID"].Equals("10003"))
                {
                    if (!foundCustomer && strCustomerCriteria != "")
                    {
                        if (strGridCriteria != "")
                        {
                            strGridCriteria = "(" + strGridCriteria + ") and ";
                        }
                        strGridCriteria += "NCodeItemID in (" + strCustomerCriteria + ")";
                    }
                    if (!foundEmp && strEmployeeCriteria != "")
                    {
                        if (strGridCriteria != "")
                        {
                            strGridCriteria += " and ";
                        }
                        strGridCriteria += " CustomerEmpNCodeID in (" + strEmployeeCriteria + ")";
                    }
                    if (!foundRegion && strRegionCriteria != "")
                    {
                        if (strGridCriteria != "")
                        {
                            strGridCriteria += " and ";
                        }
                        strGridCriteria += " RegionNCodeID in (" + strRegionCriteria + ")";
                    }
                    // The department check uses IsNullOrWhiteSpace, where the other checks compare
                    // against empty. A whitespace-only list is therefore also skipped.
                    if (!foundDepartment && !string.IsNullOrWhiteSpace(strDepartmentCriteria))
                    {
                        strGridCriteria += " and ";
                        strGridCriteria += " DepartmentNCodeID in (" + strDepartmentCriteria + ")";
                    }
                }
                else if (PageParms["_BizObjID"].Equals("10011"))
                {
                    // For 10011 the employee ID list is matched against NCodeItemID rather than
                    // CustomerEmpNCodeID, after the existing criteria are wrapped in parentheses.
                    if (!foundEmp && strEmployeeCriteria != "")
                    {
                        strGridCriteria = "(" + strGridCriteria + ") and ";
                        strGridCriteria += "NCodeItemID in (" + strEmployeeCriteria + ")";
                    }
                    if (!foundDepartment && !string.IsNullOrWhiteSpace(strDepartmentCriteria))
                    {
                        strGridCriteria += " and ";
                        strGridCriteria += " DepartmentNCodeID in (" + strDepartmentCriteria + ")";
                    }
                }
            }

            // ItemType is placed inside an IN list, so the parameter may hold a single value or a
            // comma-separated list.
            if (PageParms.ContainsKey("ItemType"))
            {
                if (strCriteria != "")
                {
                    strCriteria += " and ";
                }
                strCriteria += "ItemType in (" + PageParms["ItemType"] + ")";
            }

            // The base query receives the rebuilt criteria, with the page index and
            // first/last-page flags passed through unchanged.
            base.OnPerformQuery(new PerformQueryEventArgs(strCriteria, strGridCriteria, iPageIndex, IsToFirstPage, IsToLastPage));
        }

        /// <summary>
        /// 配置Action
        /// </summary>
        /// <param name="strAction"></param>
        protected override void CustomAction(string strAction)
        {
            // The base handler runs first for every action, and the switch below adds
            // page-specific behaviour. Action names not listed here get nothing more.
            base.CustomAction(strAction);
            // Cleared per action, so the names logged by WriteSysLog belong only to the current
            // selection.
            mSelectedNames = "";

            IPageApp page = null;
            long lNCodeClassID = 0;
            long lTVNCodeClassID = 0;
            long lParentNCodeItemID = 0;

            // The class and parent IDs are read from the page parameters and default to 0 when a
            // key is absent.
            if (PageParms.ContainsKey("NCodeClassID"))
            {
                lNCodeClassID = Convert.ToInt32(PageParms["NCodeClassID"]);
            }
            if (PageParms.ContainsKey("fTVNCodeClassID"))
            {
                lTVNCodeClassID = Convert.ToInt32(PageParms["fTVNCodeClassID"]);
            }
            if (PageParms.ContainsKey("ParentNCodeItemID"))
            {
                lParentNCodeItemID = Convert.ToInt64(PageParms["ParentNCodeItemID"]);
            }

            // The item class overrides the tree class used by the add action: 6 maps to 1005, and
            // 9 maps to 1. Class 3 maps to 1009 unless the tree class is already 2071, which is
            // kept so the add action opens its separate page.
            if (lNCodeClassID == 6)
            {
                lTVNCodeClassID = 1005;
            }
            else if (lNCodeClassID == 9)
            {
                lTVNCodeClassID = 1;
            }
            else if (lNCodeClassID == 3 && lTVNCodeClassID != 2071)
            {
                lTVNCodeClassID = 1009;
            }

            // Both adapters are cast lazily and cached, and every case below uses them directly.
            if (mButton == null)
            {
                mButton = this.AdapterButton as ZalveZa.BD.Adapter.BDNCodePage_Button;
            }
            if (mResult == null)
            {
                mResult = this.AdapterResult as ZalveZa.BD.Adapter.BDNCodePage_Result;
            }

            switch (strAction)
            {
                #region 视图切换

                // Each view switch sets the button and result ViewType together and then
                // re-queries, so the grid is rebuilt in the new view. The list view pairs button
                // type 2 with result type 3, and the large-image view pairs 2 with 2.
                case "ProductListType":
                    mButton.ViewType = 2;
                    mResult.ViewType = 3;
                    PerformQuery();
                    break;

                case "ImageType":
                    mButton.ViewType = 1;
                    mResult.ViewType = 1;
                    PerformQuery();
                    break;

                case "DetailType":
                    mButton.ViewType = 0;
                    mResult.ViewType = 0;
                    PerformQuery();
                    break;

                case "BigImageType":
                    mButton.ViewType = 2;
                    mResult.ViewType = 2;
                    PerformQuery();
                    break;

                #endregion

                #region 刷新树

                // Reloads the tree data according to the tree's TreeType, then rebuilds the tree
                // control. Types 0 and 3 load from a stored procedure, while 1, 5 and 2 load from
                // the same view filtered by different ShowType values.
                case "Refresh":
                    if (mResult.mtvList.TreeType == 0 || mResult.mtvList.TreeType == 3)
                    {
                        mResult.mtvList.TreeViewDataSource = mResult.GetNCodeTVDataBySP(1000300);
                    }
                    else if (mResult.mtvList.TreeType == 1 || mResult.mtvList.TreeType == 5)
                    {
                        string strViewCriteria = "";
                        DataView dvTree = mResult.GetNCodeTVDataByView(30100, strViewCriteria);
                        string strFilter = "";
                        strFilter = "ShowType = 90";
                        // Setting RowFilter and then calling ToTable copies only the matching rows
                        // into a new table, and that table's default view becomes the tree source.
                        dvTree.RowFilter = strFilter;
                        mResult.mtvList.TreeViewDataSource = dvTree.ToTable().DefaultView;
                    }
                    else if (mResult.mtvList.TreeType == 2)
                    {
                        string strViewCriteria = "";
                        DataView dvTree = mResult.GetNCodeTVDataByView(30100, strViewCriteria);
                        string strFilter = "";
                        strFilter = "ShowType = 91";
                        dvTree.RowFilter = strFilter;
                        mResult.mtvList.TreeViewDataSource = dvTree.ToTable().DefaultView;
                    }
                    // The rebuild runs for every tree type. For a type not listed above, the tree
                    // is rebuilt from its existing data source.
                    mResult.mtvList.ReBuldTreeView();
                    break;

                #endregion

                #region 重算

                // Runs stored procedure 2008401 with an empty parameter table. An empty or
                // whitespace prompt message counts as success, and any other message is shown as
                // an error.
                case "btnResetInvoiceAmount":
                    {
                        DataTable dtParm = new DataTable();
                        DataView dvResult = null;
                        DataSet dsResult = null;
                        string promptMessage = string.Empty;
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(2008401, dtParm, ref dvResult, ref dsResult, ref promptMessage);
                        if (string.IsNullOrWhiteSpace(promptMessage))
                        {
                            WinFunction.ShowNormalMessage("重算成功!");
                        }
                        else
                        {
                            WinFunction.ShowErrorMessage(promptMessage);
                        }
                    }
                    break;

                #endregion

                #region 新增

                // The add action opens one page for tree class 1009 or 2082 and another for 2071.
                // The first page receives the single checked ID from the last query and the raw
                // fTVNCodeClassID parameter as NCodeClassID.
                case "btnAdd":
                    if (lTVNCodeClassID == 1009 || lTVNCodeClassID == 2082)
                    {
                        // The array is laid out as a leading ID followed by key and value pairs.
                        page = RequestPage.GetPageByURLParams(new string[] { "30010", "_BizObjID", "30010", "ItemNCodeID", "0", "BOMDoorHeaderID", "0", "ItemPropertyNCodeID01", mSelectedNCodeID, "NCodeClassID", PageParms["fTVNCodeClassID"] });
                    }
                    else if (lTVNCodeClassID == 2071)
                    {
                        page = RequestPage.GetPageByURLParams(new string[] { "30042", "_BizObjID", "10245", "ItemNCodeID", "0", "BOMDoorHeaderID", "0", "CanningTypeNCodeID", "" });
                    }
                    RequestPage.ShowDialogPage(page);
                    break;

                // Delegates to the btnOpenAdd action through PerformAction instead of handling the
                // add here.
                case "btnAddNCode":
                    this.PerformAction("btnOpenAdd");
                    break;

                #endregion

                #region BOM专用按钮事件

                #region 打开附件窗口

                case "btnAccessory":
                    {
                        // Uses the grid's current row, not the checked selection. With no current
                        // row it returns silently, and a row without NCodeItemID shows a warning
                        // and returns before anything is logged.
                        DataRow drCurrent = ((ZalveZa.IAdapter.IAdapterResult)this.AdapterResult).CurrentRow as DataRow;
                        if (drCurrent == null)
                        {
                            return;
                        }
                        if (drCurrent["NCodeItemID"] == System.DBNull.Value)
                        {
                            WinFunction.ShowNormalMessage("请选择有效行！");
                            return;
                        }
                        // Only the listed business objects log the attachment action, each with
                        // the row's NCodeName. Any other object opens the dialog without a log
                        // entry.
                        switch (BizObjID)
                        {
                            case "10147":
                                mSelectedNames = drCurrent["NCodeName"].ToString();
                                WriteSysLog("供应商", "系统管理_基础资料_供应商_附件");
                                break;
                            case "303":
                                mSelectedNames = drCurrent["NCodeName"].ToString();
                                WriteSysLog("编码项目", "系统管理_基础资料_编码项目_附件");
                                break;
                            case "10013":
                                mSelectedNames = drCurrent["NCodeName"].ToString();
                                WriteSysLog("结构描述", "系统管理_基础资料_结构描述_附件");
                                break;
                            case "10003":
                                mSelectedNames = drCurrent["NCodeName"].ToString();
                                WriteSysLog("客户资料", "系统管理_基础资料_客户资料_附件");
                                break;
                            case "10011":
                                mSelectedNames = drCurrent["NCodeName"].ToString();
                                WriteSysLog("职员资料", "系统管理_基础资料_职员资料_附件");
                                break;
                        }
                        // The attachment dialog receives the item ID as AccessoryBillID, with
                        // source type 0. long.Parse throws if the column does not hold a number.
                        long lNCodeItemID = long.Parse(drCurrent["NCodeItemID"].ToString());
                        StringDict p = new StringDict();
                        p.Add("_BizObjID", "396");
                        p.Add("AccessorySourceType", "0");
                        p.Add("AccessoryBillID", lNCodeItemID.ToString());
                        RequestPage.ShowDialogPage(new BDAccessory_q(p));
                    }
                    break;
                #endregion

                #region 批量删除工品组件
                // Collects BOMDoorHeaderID from the checked rows into a comma list and skips rows
                // where it is null, so rows 5, null and 9 give 5,9. With no usable IDs, a message
                // is shown instead of the dialog.
                case "btnBatchDelParam":
                    {
                        List<DataRow> lstLine = ((ZalveZa.Adapter.AdapterResultGrid)mResult).ReadSelectedLine();
                        string strItemIDs = "";
                        foreach (DataRow drSel in lstLine)
                        {
                            if (drSel["BOMDoorHeaderID"] != System.DBNull.Value)
                            {
                                if (strItemIDs != "")
                                {
                                    strItemIDs += ",";
                                }
                                strItemIDs += drSel["BOMDoorHeaderID"].ToString();
                            }
                        }
                        if (strItemIDs != "")
                        {
                            RequestPage.ShowDialogPage(new BDNCodePage_BatchParm(strItemIDs, ActionType.Delete));
                        }
                        else
                        {
                            WinFunction.ShowNormalMessage("请选择有效产品公式行！");
                        }
                    }
                    break;
                #endregion

                #region 批量添加工品组件
                // Uses the same ID collection as batch delete, but opens the batch dialog in Add
                // mode.
                case "btnBatchAddParam":
                    {
                        List<DataRow> lstLine = ((ZalveZa.Adapter.AdapterResultGrid)mResult).ReadSelectedLine();
                        string strItemIDs = "";
                        foreach (DataRow drSel in lstLine)
                        {
                            if (drSel["BOMDoorHeaderID"] != System.DBNull.Value)
                            {
                                if (strItemIDs != "")
                                {
                                    strItemIDs += ",";
                                }
                                strItemIDs += drSel["BOMDoorHeaderID"].ToString();
                            }
                        }
                        if (strItemIDs != "")
                        {
                            RequestPage.ShowDialogPage(new BDNCodePage_BatchParm(strItemIDs, ActionType.Add));
                        }
                        else
                        {
                            WinFunction.ShowNormalMessage("请选择有效产品公式行！");
                        }
                    }
                    break;
                #endregion

                #region 公式项目批量复制公式

                // Passes the selected rows themselves rather than an ID list. An empty selection
                // shows a message and returns.
                case "btnBatchCopyFormula":
                    {
                        List<DataRow> lstLine = ((ZalveZa.Adapter.AdapterResultGrid)mResult).ReadSelectedLine();
                        if (lstLine.Count == 0)
                        {
                            WinFunction.ShowNormalMessage("请选择有效产品公式行！");
                            return;
                        }
                        RequestPage.ShowDialogPage(new BDBatchCopyFormula(lstLine));
                    }
                    break;
                #endregion

                #region 公式批量修改

                // Rows without BOMDoorHeaderID are skipped. If every row is skipped, the page
                // still opens with an empty BOMDoorHeaderIDList, and any exception is reported
                // through DealWithError.
                case "btnFormulaMultiEdit":
                    try
                    {
                        List<DataRow> lstLine = ((ZalveZa.Adapter.AdapterResultGrid)mResult).ReadSelectedLine();
                        if (lstLine.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        string strItemIDs = "";
                        foreach (DataRow drSel in lstLine)
                        {
                            if (drSel["BOMDoorHeaderID"] == System.DBNull.Value)
                            {
                                continue;
                            }
                            if (strItemIDs != "")
                            {
                                strItemIDs += ",";
                            }
                            strItemIDs += drSel["BOMDoorHeaderID"].ToString();
                        }
                        page = RequestPage.GetPageByURLParams(new string[] { "30043", "BOMDoorHeaderIDList", strItemIDs });
                        // PreShowPage is called on the page before it is shown as a dialog, the
                        // same order the transfer action uses.
                        page.PreShowPage();
                        RequestPage.ShowDialogPage(page);
                    }
                    catch (Exception ex)
                    {
                        WinFunction.DealWithError(ex);
                    }
                    break;
                #endregion

                #region 生成公式

                // Opens the batch-calculate dialog with the selected rows and false as its second
                // argument, then re-queries the list.
                case "btnGenFormula":
                    {
                        List<DataRow> lstLine = ((ZalveZa.Adapter.AdapterResultGrid)mResult).ReadSelectedLine();
                        if (lstLine.Count > 0)
                        {
                            RequestPage.ShowDialogPage(new BDBatchCalculate(lstLine, false));
                            PerformQuery();
                        }
                        else
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                        }
                    }
                    break;
                #endregion

                #region 系列_供应商标色

                case "btnSupplierColor":
                    RequestPage.ShowDialogPage(new BDSupplierColor());
                    break;
                #endregion

                #region 批量生成缩略图

                // Shown through the form's own ShowDialog rather than through RequestPage.
                case "btnBatchBuildThumb":
                    new ZalveZa.BD.Controls.frmBuildThumbImageProcess().ShowDialog();
                    break;
                #endregion

                #endregion

                #region 修改信用额度

                // Only the first selected row is edited, with its NCodeItemID sent as the primary
                // key in edit status. The list re-queries only when the page reports dirty data.
                case "btnEditOrderCredit":
                    {
                        List<DataRow> lstLine = ((ZalveZa.Adapter.AdapterResultGrid)mResult).ReadSelectedLine();
                        if (lstLine.Count == 0)
                        {
                            WinFunction.ShowNormalMessage("请选择有效的数据行！");
                            return;
                        }
                        long lNCodeItemID = Convert.ToInt64(lstLine[0]["NCodeItemID"]);
                        page = RequestPage.GetPageByURLParams(new string[] { "101", "_BizObjID", "20084", "_PageStatus", "_Edit", "_PKeyValue", lNCodeItemID.ToString() });
                        RequestPage.ShowDialogPage(page);
                        if (page.IsDataDirty)
                        {
                            PerformQuery();
                        }
                    }
                    break;
                #endregion

                #region 型号列表专用按扭事件

                // Creates one code item per chosen image file, named after the file name before
                // its first dot, then saves the image and an image flag. A class ID of 0 stops
                // with a message before the file dialog opens.
                case "btnAddPicture":
                    try
                    {
                        if (lNCodeClassID == 0)
                        {
                            WinFunction.ShowNormalMessage("请选择编码项目");
                            return;
                        }

                        // A new multi-select dialog is created on each use and starts in the
                        // application's startup folder.
                        OpenFileDialog fileDialog = new OpenFileDialog();
                        fileDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath;
                        fileDialog.Multiselect = true;
                        fileDialog.CheckFileExists = true;
                        fileDialog.Filter = "";
                        Stream myStream;

                        // dtNCode holds one row at a time. It is cleared and refilled for each
                        // file, then passed to stored procedure 1001700.
                        DataTable dtNCode = new DataTable();
                        dtNCode.Columns.Add("NCodeItemID", typeof(long));
                        dtNCode.Columns.Add("NCodeClassID", typeof(long));
                        dtNCode.Columns.Add("NCode", typeof(string));
                        dtNCode.Columns.Add("NCodeName", typeof(string));
                        dtNCode.Columns.Add("Description", typeof(string));
                        dtNCode.Columns.Add("ParentNCodeItemID", typeof(long));
                        dtNCode.Columns.Add("NCodeIsLeaf", typeof(int));
                        dtNCode.Columns.Add("IsFromDirect", typeof(int));

                        // dtNCodeImage gains one row per saved file and is never cleared. After
                        // each save the whole table is sent to 1001713, so rows for earlier files
                        // are sent again.
                        DataTable dtNCodeImage = new DataTable();
                        dtNCodeImage.Columns.Add("NCodeItemID", typeof(long));
                        dtNCodeImage.Columns.Add("IsHasNCodeImage", typeof(bool));

                        if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // OpenFile opens only the first selected file. That stream serves as a
                            // non-null check and is closed after the loop, while every file is
                            // read by its path.
                            myStream = fileDialog.OpenFile();
                            if (myStream != null)
                            {
                                string strResult = "";
                                DataView dvImage = null;
                                DataSet dsImage = null;

                                for (int i = 0; i < fileDialog.FileNames.Length; i++)
                                {
                                    string nCodeImagePath = fileDialog.FileNames[i];
                                    // Files over 524288 bytes (512 KB) are skipped with a message
                                    // line. For example, a 600 KB file adds one failure line and
                                    // is not saved.
                                    if (new FileInfo(nCodeImagePath).Length > 524288)
                                    {
                                        strResult = strResult + nCodeImagePath + "大小超出512k,上传失败\n";
                                    }
                                    else
                                    {
                                        // Substring up to IndexOf(".") keeps the part before the
                                        // first dot, so a.b.png gives a.
                                        string nCodeName = Path.GetFileName(nCodeImagePath).Substring(0, Path.GetFileName(nCodeImagePath).IndexOf("."));
                                        string nCodeImage = CommonFuntion.GetValue4DBFromImage(Image.FromFile(nCodeImagePath));
                                        dtNCode.Clear();
                                        DataRow row = dtNCode.NewRow();

                                        // NCodeItemID is left null, and the new ID is read back
                                        // from the procedure's result. ParentNCodeItemID is set
                                        // only when the page has a nonzero parent.
                                        row["NCodeItemID"] = DBNull.Value;
                                        row["NCodeClassID"] = lNCodeClassID;
                                        row["NCodeName"] = nCodeName;
                                        row["Description"] = "";
                                        if (lParentNCodeItemID != 0)
                                        {
                                            row["ParentNCodeItemID"] = lParentNCodeItemID;
                                        }
                                        row["NCodeIsLeaf"] = 1;
                                        row["IsFromDirect"] = 0;

                                        dtNCode.Rows.Add(row);

                                        try
                                        {
                                            //保存编码项目
                                            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001700, dtNCode, ref dvImage, ref dsImage);
                                            long nCodeItemid = 0;
                                            // The new ID is read from the @NCodeItemID column of
                                            // the first returned row. If that value is null, the
                                            // image is saved under ID 0.
                                            if (dsImage.Tables[0].Rows[0]["@NCodeItemID"] != System.DBNull.Value)
                                            {
                                                nCodeItemid = Convert.ToInt64(dsImage.Tables[0].Rows[0]["@NCodeItemID"]);
                                            }
                                            //保存图片
                                            CommonHelper.SaveImageByNCodeID(nCodeItemid, nCodeImage, "1", true);

                                            // IsHasNCodeImage is true whenever the encoded image
                                            // string is non-empty.
                                            bool isHasNCodeImage = false;
                                            if (nCodeImage != "")
                                            {
                                                isHasNCodeImage = true;
                                            }
                                            DataRow rowImage = dtNCodeImage.NewRow();
                                            rowImage["NCodeItemID"] = nCodeItemid;
                                            rowImage["IsHasNCodeImage"] = isHasNCodeImage;
                                            dtNCodeImage.Rows.Add(rowImage);
                                            dtNCodeImage.AcceptChanges();
                                            // The ref result holders are reset to null before the
                                            // second procedure call reuses them.
                                            dvImage = null;
                                            dsImage = null;
                                            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001713, dtNCodeImage, ref dvImage, ref dsImage);
                                        }
                                        catch (Exception ex)
                                        {
                                            strResult = strResult + ex.Message + "\n";
                                        }
                                    }
                                }
                                myStream.Close();
                                // A single message shows either success or every collected failure
                                // line.
                                if (strResult == "")
                                {
                                    WinFunction.ShowNormalMessage("上传成功");
                                }
                                else
                                {
                                    WinFunction.ShowNormalMessage(strResult);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        WinFunction.DealWithError(ex);
                    }
                    break;

                // Appends the name of every selected row with the 、 separator, writes a log entry
                // only for 10003, and passes the selected rows to the multi-area edit dialog.
                case "btnEditArea":
                    try
                    {
                        List<DataRow> m_lstLine = ((ZalveZa.Adapter.AdapterResultGrid)mResult).ReadSelectedLine();
                        foreach (DataRow drCustomer in m_lstLine)
                        {
                            mSelectedNames = mSelectedNames + drCustomer["NCodeName"].ToString() + "、";
                        }
                        if (BizObjID == "10003")
                        {
                            WriteSysLog("客户资料", "系统管理_基础资料_客户资料_修改区域");
                        }
                        RequestPage.ShowDialogPage(new frmMultiEidtArea(m_lstLine));
                    }
                    catch (Exception ex)
                    {
                        WinFunction.DealWithError(ex);
                    }
                    break;
                #endregion

                #region 审核

                // Both action names share this case, which only collects the selected names and
                // writes the log. Whatever the base handler does for the action has already run
                // above.
                case "Approve":
                case "btnApprove":
                    {
                        List<DataRow> lstLine = ((ZalveZa.Adapter.AdapterResultGrid)mResult).ReadSelectedLine();
                        foreach (DataRow dr in lstLine)
                        {
                            AppendSelectedName(dr);
                        }
                        // Business objects not listed write no log. AppendSelectedName logs
                        // ItemNCode values for 10016 and 10245 and NCodeName values for the
                        // others.
                        switch (BizObjID)
                        {
                            case "10245":
                                WriteSysLog("包套公式", "系统管理_基础资料_包套公式_审核");
                                break;
                            case "303":
                                WriteSysLog("项目编码", "系统管理_基础资料_项目编码_审核");
                                break;
                            case "10147":
                                WriteSysLog("供应商", "系统管理_基础资料_供应商_审核");
                                break;
                            case "10016":
                                WriteSysLog("产品公式", "系统管理_基础资料_产品公式_审核");
                                break;
                            case "10003":
                                WriteSysLog("客户资料", "系统管理_基础资料_客户资料_审核");
                                break;
                            case "10013":
                                WriteSysLog("结构描述", "系统管理_基础资料_结构描述_审核");
                                break;
                            case "10011":
                                WriteSysLog("职员资料", "系统管理_基础资料_职员资料_审核");
                                break;
                        }
                    }
                    break;

                // Follows the approve pattern: names are collected and logged with the
                // reverse-approval event codes.
                case "UnApprove":
                case "btnUnApprove":
                    {
                        List<DataRow> lstLine = ((ZalveZa.Adapter.AdapterResultGrid)mResult).ReadSelectedLine();
                        foreach (DataRow dr in lstLine)
                        {
                            AppendSelectedName(dr);
                        }
                        switch (BizObjID)
                        {
                            case "10245":
                                WriteSysLog("包套公式", "系统管理_基础资料_包套公式_反审核");
                                break;
                            case "303":
                                WriteSysLog("项目编码", "系统管理_基础资料_项目编码_反审核");
                                break;
                            case "10147":
                                WriteSysLog("供应商", "系统管理_基础资料_供应商_反审核");
                                break;
                            case "10016":
                                WriteSysLog("产品公式", "系统管理_基础资料_产品公式_反审核");
                                break;
                            case "10003":
                                WriteSysLog("客户资料", "系统管理_基础资料_客户资料_反审核");
                                break;
                            case "10013":
                                WriteSysLog("结构描述", "系统管理_基础资料_结构描述_反审核");
                                break;
                            case "10011":
                                WriteSysLog("职员资料", "系统管理_基础资料_职员资料_反审核");
                                break;
                        }
                    }
                    break;

                #endregion

                #region 禁用

                // Follows the approve pattern: names are collected and logged with the forbid
                // event codes.
                case "btnForbid":
                    {
                        List<DataRow> lstLine = ((ZalveZa.Adapter.AdapterResultGrid)mResult).ReadSelectedLine();
                        foreach (DataRow dr in lstLine)
                        {
                            AppendSelectedName(dr);
                        }
                        switch (BizObjID)
                        {
                            case "10245":
                                WriteSysLog("包套公式", "系统管理_基础资料_包套公式_禁用");
                                break;
                            case "303":
                                WriteSysLog("项目编码", "系统管理_基础资料_项目编码_禁用");
                                break;
                            case "10147":
                                WriteSysLog("供应商", "系统管理_基础资料_供应商_禁用");
                                break;
                            case "10016":
                                WriteSysLog("产品公式", "系统管理_基础资料_产品公式_禁用");
                                break;
                            case "10003":
                                WriteSysLog("客户资料", "系统管理_基础资料_客户资料_禁用");
                                break;
                            case "10013":
                                WriteSysLog("结构描述", "系统管理_基础资料_结构描述_禁用");
                                break;
                            case "10011":
                                WriteSysLog("职员资料", "系统管理_基础资料_职员资料_禁用");
                                break;
                        }
                    }
                    break;

                case "btnUnForbid":
                    {
                        // The parent tree ID defaults to the NCodeClassID parameter. For 303 with
                        // a selected tree node, it becomes the node's own fTVItemID when the node
                        // has a nonzero parent, and falls back to NCodeClassID for a root node.
                        long lTVParentItemID = Convert.ToInt64(PageParms["NCodeClassID"]);
                        if (mResult.wti() != null && BizObjID == "303")
                        {
                            TreeNode selectedNode = mResult.wti() as TreeNode;
                            if (selectedNode != null && selectedNode.Tag != null)
                            {
                                DataRow drNode = selectedNode.Tag as DataRow;
                                lTVParentItemID = Convert.ToInt64(drNode["fTVParentItemID"]);
                                if (lTVParentItemID != 0)
                                {
                                    lTVParentItemID = Convert.ToInt64(drNode["fTVItemID"]);
                                }
                                else
                                {
                                    lTVParentItemID = Convert.ToInt64(PageParms["NCodeClassID"]);
                                }
                            }
                        }

                        foreach (DataRow dr in ((ZalveZa.Adapter.AdapterResultGrid)mResult).ReadSelectedLine())
                        {
                            AppendSelectedName(dr);
                        }
                        switch (BizObjID)
                        {
                            case "10245":
                                WriteSysLog("包套公式", "系统管理_基础资料_包套公式_取消禁用");
                                break;
                            case "303":
                                WriteSysLog("项目编码", "系统管理_基础资料_项目编码_取消禁用");
                                break;
                            case "10147":
                                WriteSysLog("供应商", "系统管理_基础资料_供应商_取消禁用");
                                break;
                            case "10016":
                                WriteSysLog("产品公式", "系统管理_基础资料_产品公式_取消禁用");
                                break;
                            case "10003":
                                WriteSysLog("客户资料", "系统管理_基础资料_客户资料_取消禁用");
                                break;
                            case "10013":
                                WriteSysLog("结构描述", "系统管理_基础资料_结构描述_取消禁用");
                                break;
                            case "10011":
                                WriteSysLog("职员资料", "系统管理_基础资料_职员资料_取消禁用");
                                break;
                        }

                        // A parent ID of 6 opens the page under business object 6000, and any
                        // other ID uses 375. ItemType is passed through when present; otherwise an
                        // ItemType_ key with -1 is sent.
                        string strBizObjID = lTVParentItemID == 6 ? "6000" : "375";
                        page = RequestPage.GetPageByURLParams(new string[] {
                            "31007",
                            "_BizObjID", strBizObjID,
                            "fTVParentItemID", lTVParentItemID.ToString(),
                            PageParms.ContainsKey("ItemType") ? "ItemType" : "ItemType_",
                            PageParms.ContainsKey("ItemType") ? PageParms["ItemType"] : "-1" });
                        RequestPage.ShowDialogPage(page);
                    }
                    break;

                #endregion

                #region 移动

                case "btnTransfer":
                    {
                        // Requires a nonzero NCodeClassID parameter and at least one selected row,
                        // each checked with an error message.
                        List<DataRow> lstLine = ((ZalveZa.Adapter.AdapterResultGrid)mResult).ReadSelectedLine();
                        int iNCodeClassID = 0;
                        if (PageParms.ContainsKey("NCodeClassID"))
                        {
                            iNCodeClassID = Convert.ToInt32(PageParms["NCodeClassID"]);
                        }
                        if (iNCodeClassID == 0)
                        {
                            WinFunction.ShowErrorMessage("找不到NCodeClassID！");
                            return;
                        }
                        string strNCodeItemIDStr = "";
                        if (lstLine.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        int iFrmType = 0;
                        if (PageParms.ContainsKey("frmType"))
                        {
                            iFrmType = Convert.ToInt32(PageParms["frmType"]);
                        }
                        // Class 3 takes ItemNCodeID from each row and other classes take
                        // NCodeItemID, trimmed and joined with commas, so rows 4 and 11 give 4,11.
                        // The row names are collected in the same pass.
                        foreach (DataRow drSel in lstLine)
                        {
                            string strItemID = "";
                            if (iNCodeClassID == 3)
                            {
                                strItemID = drSel["ItemNCodeID"].ToString().TrimEnd();
                            }
                            else
                            {
                                strItemID = drSel["NCodeItemID"].ToString().TrimEnd();
                            }
                            if (strNCodeItemIDStr != "")
                            {
                                strNCodeItemIDStr += ",";
                            }
                            strNCodeItemIDStr += strItemID;
                            AppendSelectedName(drSel);
                        }
                        switch (BizObjID)
                        {
                            case "10245":
                                WriteSysLog("包套公式", "系统管理_基础资料_包套公式_移动");
                                break;
                            case "303":
                                WriteSysLog("项目编码", "系统管理_基础资料_项目编码_移动");
                                break;
                            case "10147":
                                WriteSysLog("产品公式", "系统管理_基础资料_供应商_移动");
                                break;
                            case "10016":
                                WriteSysLog("产品公式", "系统管理_基础资料_产品公式_移动");
                                break;
                            case "10003":
                                WriteSysLog("客户资料", "系统管理_基础资料_客户资料_移动");
                                break;
                            case "10013":
                                WriteSysLog("结构描述", "系统管理_基础资料_结构描述_移动");
                                break;
                            case "10011":
                                WriteSysLog("客户资料", "系统管理_基础资料_职员资料_移动");
                                break;
                        }

                        // Maps the item class to the transfer page's business object and class: 6
                        // gives 10015 and 1005, and 9 gives 10014 and 1. Class 3 gives 10246 and
                        // 2071 when frmType is nonzero, otherwise 10020 and 1009. Class 7 gives
                        // 10018 and 2020, and any other class uses 301 and keeps its own ID.
                        string strBizObjID = "";
                        if (iNCodeClassID == 6)
                        {
                            strBizObjID = "10015";
                            iNCodeClassID = 1005;
                        }
                        else if (iNCodeClassID == 9)
                        {
                            strBizObjID = "10014";
                            iNCodeClassID = 1;
                        }
                        else if (iNCodeClassID == 3)
                        {
                            if (iFrmType != 0)
                            {
                                strBizObjID = "10246";
                                iNCodeClassID = 2071;
                            }
                            else
                            {
                                strBizObjID = "10020";
                                iNCodeClassID = 1009;
                            }
                        }
                        else if (iNCodeClassID == 7)
                        {
                            strBizObjID = "10018";
                            iNCodeClassID = 2020;
                        }
                        else
                        {
                            strBizObjID = "301";
                        }
                        page = RequestPage.GetPageByURLParams(new string[] {
                            "31016",
                            "_BizObjID", strBizObjID,
                            "NCodeClassID", iNCodeClassID.ToString(),
                            "NCodeItemIDStr", strNCodeItemIDStr,
                            "TransferType", "0",
                            "frmType", iFrmType.ToString() });
                        // The page is prepared with PreShowPage before it is shown, and the list
                        // is re-queried after every transfer.
                        page.PreShowPage();
                        RequestPage.ShowDialogPage(page);
                        PerformQuery();
                    }
                    break;

                #endregion

                #region 公司抬头专用按扭事件

                #region 导出Excel模板
                // Fetches template rows from 1103400 with an empty condition. Each row whose
                // Description equals the fixed customer template title is Base64-decoded and
                // written to the desktop as an .xls file.
                case "btnExportExcel":
                    try
                    {
                        int ReturnCode = 0;
                        enDataProxyError DataProxyErrorCodeInfo = default(enDataProxyError);
                        string name = "";
                        //请求模板数据
                        string strCondition = "";
                        DataView dvExcel = WSSynCaller.GetOnePage(false, 1103400, strCondition, ref ReturnCode, ref DataProxyErrorCodeInfo, ref name);
                        // The return code and error info are passed to ParseDBReturn before the
                        // returned rows are used.
                        WinFunction.ParseDBReturn(ReturnCode, DataProxyErrorCodeInfo, name);
                        if (dvExcel.Count <= 0)
                        {
                            WinFunction.ShowNormalMessage("无法导出Excel模板，请与软件提供商联系！");
                        }
                        else
                        {
                            for (int i = 0; i < dvExcel.Count; i++)
                            {
                                string fileDescription = dvExcel[i]["Description"].ToString().Trim();
                                if (fileDescription != "客户资料Excel导入模板")
                                {
                                    continue;
                                }
                                string data = dvExcel[i]["BDExportData"].ToString().Trim();
                                string path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                                string fileName = "客户信息导出Excel模板.xls";
                                int j = 1;

                                // Picks the first free file name by appending a counter. For
                                // example, if the base name and the name with 1 both exist, the
                                // file is written with 2.
                                while (File.Exists(path + "\\" + fileName))
                                {
                                    fileName = "客户信息导出Excel模板" + j + ".xls";
                                    j++;
                                }
                                // The loop above guarantees a new name, so FileMode.Create does
                                // not overwrite an existing file. The writer and stream are closed
                                // explicitly, and exceptions go to the catch below.
                                FileStream _FileStream = new FileStream(path + "\\" + fileName, FileMode.Create);
                                BinaryWriter _BinaryWriter = new BinaryWriter(_FileStream);
                                byte[] bstr = Convert.FromBase64String(data);

                                _BinaryWriter.Write(bstr);
                                _BinaryWriter.Close();
                                _FileStream.Close();
                                // Asks whether to open the file and, on yes, starts it through
                                // Process.Start with the full path.
                                if (WinFunction.ShowConfirmMessage("成功生成Excel模板文件！文件路径：\n" + path + "\\" + fileName + "\n是否现在打开该文件？") == DialogResult.Yes)
                                {
                                    System.Diagnostics.Process.Start(path + "\\" + fileName);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ZalveZa.Helper.WinFunction.DealWithError(ex);
                    }
                    break;
                #endregion

                #region 导入Excel
                case "btnImport":
                    try
                    {
                        // Parses the chosen file into a DataSet through BDImport and shows it in
                        // the data-source dialog. Cancelling the file dialog does nothing.
                        if (mImportFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            DataSet ds;
                            BDImport.StartImportExcelDB(mImportFileDialog.FileName, out ds);
                            RequestPage.ShowDialogPage(new ZalveZa.BD.CustomerExport.frmExcelDataSource(ds));
                        }
                    }
                    catch (Exception ex)
                    {
                        ZalveZa.Helper.WinFunction.DealWithError(ex);
                    }
                    break;
                #endregion
                #endregion
            }
        }

        /// <summary>
        /// 执行动作前
        /// </summary>
        /// <param name="strAction"></param>
        /// <param name="IsCancel"></param>
        protected override void BeforePerformAction(string strAction, out bool IsCancel)
        {
            // Only btnDelete is intercepted, and every other action returns with the base's
            // IsCancel unchanged. For delete the user must confirm, and answering no sets IsCancel
            // so the delete does not go ahead.
            base.BeforePerformAction(strAction, out IsCancel);

            if (strAction != "btnDelete")
            {
                return;
            }

            if (WinFunction.ShowConfirmMessage("是否确定删除选中" + this.PageTitle + "行？") != DialogResult.Yes)
            {
                IsCancel = true;
                return;
            }

            // The selected names are logged in this before-hook, so the entry is written before
            // the deletion itself runs.
            List<DataRow> lstLine = ((ZalveZa.Adapter.AdapterResultGrid)mResult).ReadSelectedLine();
            foreach (DataRow drCustomer in lstLine)
            {
                AppendSelectedName(drCustomer);
            }

            switch (BizObjID)
            {
                case "10245":
                    WriteSysLog("包套公式", "系统管理_基础资料_包套公式_删除");
                    break;
                case "303":
                    WriteSysLog("项目编码", "系统管理_基础资料_项目编码_删除");
                    break;
                case "10147":
                    WriteSysLog("供应商", "系统管理_基础资料_供应商_删除");
                    break;
                case "10016":
                    WriteSysLog("产品公式", "系统管理_基础资料_产品公式_删除");
                    break;
                case "10003":
                    WriteSysLog("客户资料", "系统管理_基础资料_客户资料_删除");
                    break;
                case "10013":
                    WriteSysLog("结构描述", "系统管理_基础资料_结构描述_删除");
                    break;
                case "10011":
                    WriteSysLog("职员资料", "系统管理_基础资料_职员资料_删除");
                    break;
            }
        }

        #region 响应Query查询结果

        /// <summary>
        /// Forwards to the base handler with no extra processing.
        /// </summary>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);
        }

        #endregion

        protected override void OnUICreateEdit(UICreateEditEventArgs args)
        {
            // For adding a 10003 item, or for any 10011 page, the first checked tree ID is copied
            // into the edit page's parameters under the result's ID column name. For example,
            // checked IDs 8,9 set that key to 8, overwriting any existing value.
            if ((args.BizObjID == 10003 && args.PageStatus == "_Add") || args.BizObjID == 10011)
            {
                string mRelationItemID = "";
                mRelationItemID = mResult.strNCodeIDColumnName;
                string strPageStatus = "";
                // Split on an empty string yields one empty element, so the key is set to empty
                // when nothing is checked.
                string[] checkedLine = mResult.mtvList.NCodeIDStr.Split(',');
                if (checkedLine.Length > 0)
                {
                    strPageStatus = checkedLine[0];
                }

                if (!args.PageParms.ContainsKey(mRelationItemID))
                {
                    args.PageParms.Add(mRelationItemID, strPageStatus);
                }
                else
                {
                    args.PageParms[mRelationItemID] = strPageStatus;
                }
            }
            // An NCodeClassID of 0 means no owning class was chosen. A message is shown and
            // Handled is set before the base handler runs.
            if (args.PageParms.ContainsKey("NCodeClassID"))
            {
                if (args.PageParms["NCodeClassID"] == "0")
                {
                    WinFunction.ShowNormalMessage("请选择添加的项目所属的编码项目.");
                    args.Handled = true;
                }
            }
            base.OnUICreateEdit(args);
        }

        #region 其他私有方法

        /// <summary>
        /// Appends the row's display value plus 、 to mSelectedNames. It uses ItemNCode for 10016
        /// and 10245, NCodeName for five other IDs, and appends nothing for any other business
        /// object.
        /// </summary>
        private void AppendSelectedName(DataRow dr)
        {
            string appID = BizObjID;
            if (appID == "10016" || appID == "10245")
            {
                mSelectedNames = mSelectedNames + dr["ItemNCode"].ToString() + "、";
            }
            else if (appID == "10147" || appID == "303" || appID == "10013" || appID == "10003" || appID == "10011")
            {
                mSelectedNames = mSelectedNames + dr["NCodeName"].ToString() + "、";
            }
        }

        /// <summary>
        /// Records the title, a fixed action 操作 and the event code in the log fields, then passes
        /// them with the event parameters to CommonHelper.SysLog as one entry.
        /// </summary>
        private void WriteSysLog(string title, string eventCode)
        {
            mLogTitle = title;
            mLogAction = "操作";
            mEventCode = eventCode;
            mEventParms = string.Format("", mSelectedNames);
            ZalveZa.PageCommon.CommonHelper.SysLog(mLogTitle, mLogAction, mEventCode, mEventParms);
        }

        #endregion
    }
}
