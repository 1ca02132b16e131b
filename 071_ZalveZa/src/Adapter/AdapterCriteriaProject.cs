/*
 * Keeps a ListView of saved query schemes in step with three DataViews and with the database:
 * scheme rows, criteria-value rows and result-field rows, all keyed by a CriteriaProject column.
 * The constructor sets up the list. Init must then supply the views, IDs, flags and optional
 * plugin, and CreateCriteriaProject(ref) fills the list and turns on the two list event handlers.
 * Deleting, clearing and renaming call the database first, then change the in-memory views, then
 * the list items; saving removes the scheme's old view rows before one MultiSubmit. Displaying and
 * saving go to PluginQuery first and fall back to the two abstract methods when the plugin leaves
 * the args unhandled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.BizObj;
using ZalveZa.Constants;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Plugin;
using ZalveZa.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.Adapter
{
    /// <summary>
    /// 查询方案对话框对应的适配器
    /// </summary>
    public abstract class AdapterCriteriaProject
    {
        #region Fields

        /// <summary>
        /// Name of the built-in scheme. CreateCriteriaProject adds it as the first list item,
        /// sorted inserts skip index 0 for it, renaming refuses it, and delete and clear keep its
        /// list item. It is also the fallback name when nothing is selected or focused.
        /// </summary>
        protected const string MC_strDefaultCriteriaProjectName = "默认方案";

        //查询方案列表视图
        protected ListView lvProject;

        //查询方案表
        private DataView mdvCriteriaProject;

        //查询条件值表
        private DataView mdvCriteria;

        //查询显示字段表
        private DataView mdvResult;

        //默认的查询排序形式
        private string mstrDefaultOrderBy = "";

        //查询组件的插件
        private PluginQuery mPluginQuery;

        //查询方案是否已加载
        private bool mbInLoadTime;

        //当前选中的方案名
        private string mstrDefaultProjectName = "";

        //记录的方案名，取消时恢复
        private string mstrProjectName = MC_strDefaultCriteriaProjectName;

        //业务对象ID
        private int mBizObjID;

        //窗体业务对象
        private ERPBizObjBase mBizObj;

        //窗口所在的菜单ID
        private int mMenuID;

        //菜单类型，如果菜单类型为2，则为设置界面
        private int mMenuType;

        //开发专用菜单标志, 1:开发菜单,0:正式菜单
        private int mDevMenuFlag;

        //保存方案存储过程类型
        private int mCriteriaProjectClearSPType = 18501;

        //插入方案存储过程类型
        private int mCriteriaProjectInsertSPType = 18500;

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Called by GetCriteriaProjectData4Save when there is no plugin or the plugin leaves the
        /// args unhandled. It must set ProjectClearSPINTable and ProjectCriteriaMultiInput, which
        /// SaveCriteriaProject adds to the submitted DataSet without a null check;
        /// ProjectResultMultiInput may stay null.
        /// </summary>
        protected abstract void OnGetCriteriaProjectData4Save(GetCriteriaProjectData4SaveEventArgs e);

        /// <summary>
        /// Called by OnLoadCriteriaProjectSetting when the plugin leaves the args unhandled, to
        /// show one scheme's criteria and result fields. The filtered views it receives are
        /// disposed as soon as it returns, so it must not keep them.
        /// </summary>
        protected abstract void OnDisplaySelectedProjectCriteria(DisplaySelectedProjectCriteriaEventArgs e);

        #endregion

        #region Constructor

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="projectListView">查询方案列表控件</param>
        public AdapterCriteriaProject(ListView projectListView)
        {
            lvProject = projectListView;
            // A null list view is allowed: setup and event wiring are skipped and OnAddItem then
            // returns null. Public methods such as CancelCriteria, SaveProject, DeleteProject,
            // ClearProject, ReNameProject and CopyProject read lvProject without a check, so they
            // need a real control.
            if (lvProject == null)
            {
                return;
            }

            // Single selection matters because the rest of the class treats SelectedItems[0] as
            // the current scheme; HideSelection off keeps that item visibly selected after focus
            // leaves the list.
            lvProject.MultiSelect = false;
            lvProject.HideSelection = false;
            lvProject.View = View.List;
            lvProject.FullRowSelect = true;

            // Every item uses ImageIndex 0, so each image list holds only the one scheme icon.
            lvProject.LargeImageList = new ImageList();
            lvProject.LargeImageList.ImageSize = Styles.Sheet.Images.CriteriaProject.Size;
            lvProject.LargeImageList.Images.Add(Styles.Sheet.Images.CriteriaProject);

            lvProject.SmallImageList = new ImageList();
            lvProject.SmallImageList.ImageSize = Styles.Sheet.Images.CriteriaProjectSmall.Size;
            lvProject.SmallImageList.Images.Add(Styles.Sheet.Images.CriteriaProjectSmall);

            // Both handlers return at once until mbInLoadTime is set at the end of
            // CreateCriteriaProject(ref), so selections made while the list is filled do not
            // trigger a display.
            lvProject.LostFocus += new EventHandler(lvProject_LostFocus);
            lvProject.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(lvProject_ItemSelectionChanged);
        }

        /// <summary>
        /// 初始化查询方案数据
        /// </summary>
        public virtual void Init(DataView dvCSTProject, DataView dvCSTCriteria, DataView dvCSTResult, int iBizObjID, string strDefaultOrderBy, PluginQuery pluginQuery, int iMenuID, int iMenuType, int iDevMenuFlag)
        {
            // Init must run before CreateCriteriaProject, any save, delete or display, because
            // those read these views and flags. mdvCriteria is dereferenced without a check on
            // every path, while most paths check the scheme and result views for null.
            mdvCriteriaProject = dvCSTProject;
            mdvCriteria = dvCSTCriteria;
            mdvResult = dvCSTResult;
            mBizObjID = iBizObjID;
            mstrDefaultOrderBy = strDefaultOrderBy;
            mPluginQuery = pluginQuery;
            // A business object built from the same ID serves the auto-use calls.
            mBizObj = new ERPBizObjBase(iBizObjID);
            mMenuID = iMenuID;
            mMenuType = iMenuType;
            mDevMenuFlag = iDevMenuFlag;
        }

        #endregion

        #region Properties

        /// <summary>
        /// 业务对象ID
        /// </summary>
        protected int BizObjID
        {
            get
            {
                return mBizObjID;
            }
        }

        //窗口所在的菜单ID
        protected int MenuID
        {
            get
            {
                return mMenuID;
            }
        }

        /// <summary>
        /// 菜单类型，如果菜单类型为2，则为设置界面
        /// </summary>
        protected int MenuType
        {
            get
            {
                return mMenuType;
            }
        }

        /// <summary>
        /// 开发专用菜单标志, 1:开发菜单,0:正式菜单
        /// </summary>
        protected int DevMenuFlag
        {
            get
            {
                return mDevMenuFlag;
            }
        }

        /// <summary>
        /// 查询条件值表
        /// </summary>
        protected DataView CriteriaProjectTable
        {
            get
            {
                // Returns the criteria-value view, not the scheme view.
                return mdvCriteria;
            }
        }

        /// <summary>
        /// 查询语句里的OrderBy
        /// </summary>
        protected string DefaultOrderBy
        {
            get
            {
                return mstrDefaultOrderBy;
            }
            set
            {
                mstrDefaultOrderBy = value;
            }
        }

        /// <summary>
        /// Stored-procedure type handed to WSSynCaller.MultiSubmit when a scheme is saved; derived
        /// classes and code in the same assembly can change it before saving.
        /// </summary>
        protected internal int CriteriaProjectClearSPType
        {
            get
            {
                return mCriteriaProjectClearSPType;
            }
            set
            {
                mCriteriaProjectClearSPType = value;
            }
        }

        protected internal int CriteriaProjectInsertSPType
        {
            get
            {
                return mCriteriaProjectInsertSPType;
            }
            set
            {
                mCriteriaProjectInsertSPType = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// 创建查询方案控件
        /// </summary>
        protected internal void CreateCriteriaProject(ref string strDefaultProjectName)
        {
            CreateCriteriaProject(mdvCriteriaProject, mdvCriteria, mdvResult, ref strDefaultProjectName);
            // Set only after the list is filled and the initial item selected, so the selection
            // handler ignores that first selection.
            mbInLoadTime = true;
        }

        /// <summary>
        /// 创建查询方案控件
        /// </summary>
        protected virtual void CreateCriteriaProject(DataView dvCSTProject, DataView dvCSTCriteria, DataView dvCSTResult, ref string strDefaultProjectName)
        {
            ListViewItem selectitem = null;
            // Sorting by CriteriaProject places all rows of one scheme next to each other, so
            // comparing each name with the previous one adds each scheme once. The comparison
            // lowercases both names, so rows in the order 'A', 'a', 'B' give the items 'A' and
            // 'B'. The sort stays set on the caller's view afterwards.
            dvCSTCriteria.Sort = "CriteriaProject";

            //没有设置默认方案时，使用系统默认方案
            if (string.IsNullOrEmpty(strDefaultProjectName))
            {
                // A null or empty requested name falls back to the default scheme, and the
                // caller's variable receives that name through ref.
                strDefaultProjectName = MC_strDefaultCriteriaProjectName;
            }

            // The default scheme is added first even when no rows exist for it; this is the index
            // 0 that sorted inserts skip.
            ListViewItem defaultItem = OnAddItem(MC_strDefaultCriteriaProjectName, false);
            if (MC_strDefaultCriteriaProjectName == strDefaultProjectName)
            {
                selectitem = defaultItem;
            }

            //绑定查询方案控件，每个方案只加入一次
            string lastProjectName = "";
            int iCriteriaProjectCount = dvCSTCriteria.Count;
            for (int index = 0; index < iCriteriaProjectCount; index++)
            {
                // Stored names are trimmed at the end here, as in every other comparison of stored
                // names in this class.
                string projectName = dvCSTCriteria[index]["CriteriaProject"].ToString().TrimEnd();
                if (projectName.ToLower() == lastProjectName.ToLower())
                {
                    continue;
                }

                lastProjectName = projectName;
                // lastProjectName is updated before this check, so further rows of the default
                // scheme are still skipped as duplicates; its item already exists.
                if (projectName == MC_strDefaultCriteriaProjectName)
                {
                    continue;
                }

                ListViewItem item = OnAddItem(projectName, false);
                if (projectName == strDefaultProjectName)
                {
                    selectitem = item;
                }
            }

            //默认方案不在列表中时，也加入列表
            if (lvProject != null && !lvProject.Items.ContainsKey(strDefaultProjectName))
            {
                // A requested scheme with no stored rows still gets an item, but selectitem stays
                // null, so the default item is selected instead of it.
                OnAddItem(strDefaultProjectName, false);
            }

            if (selectitem != null)
            {
                selectitem.Selected = true;
            }
            else if (defaultItem != null)
            {
                defaultItem.Selected = true;
            }

            if (mPluginQuery != null)
            {
                // The plugin is told after the list is built and receives the final default name.
                CreateCriteriaProjectEventArgs args = new CreateCriteriaProjectEventArgs(dvCSTProject, dvCSTCriteria, dvCSTResult, strDefaultProjectName);
                mPluginQuery.OnCreateCriteriaProject(args);
            }
        }

        /// <summary>
        /// 向列表加入查询方案
        /// </summary>
        /// <param name="Name">方案名</param>
        /// <param name="bSorted">是否按名称顺序插入</param>
        private ListViewItem OnAddItem(string Name, bool bSorted)
        {
            // Returns null without a list view; CreateCriteriaProject checks for null before
            // selecting the result.
            if (lvProject == null)
            {
                return null;
            }

            var item = new ListViewItem();
            item.Name = Name;
            item.Text = Name;
            item.ImageIndex = 0;

            // Unsorted adds append, which is what loading uses, since the rows arrive already
            // sorted.
            if (!bSorted)
            {
                lvProject.Items.Add(item);
                return item;
            }

            //跳过默认方案，按名称顺序插入
            var seq = 1;
            var total = lvProject.Items.Count;
            for (int i = 1; i < total; i++)
            {
                if (string.Compare(Name, lvProject.Items[i].Name, true) < 0)
                {
                    seq = i;
                    break;
                }

                if (i == total - 1)
                {
                    seq = total;
                }
            }
            lvProject.Items.Insert(seq, item);
            return item;
        }

        /// <summary>
        /// 取当前选中查询方案的名称
        /// </summary>
        /// <returns></returns>
        private string GetDefaultProjectName()
        {
            // Falls back to the default name when nothing is selected and ignores the focused
            // item. OnAddItem sets Name and Text to the same string, so reading Name here matches
            // the Text read elsewhere.
            var projectName = MC_strDefaultCriteriaProjectName;
            var count = lvProject.Items.Count;
            for (int i = 0; i < count; i++)
            {
                if (lvProject.Items[i].Selected)
                {
                    projectName = lvProject.Items[i].Name;
                    break;
                }
            }
            return projectName;
        }

        /// <summary>
        /// 取消查询方案
        /// </summary>
        public void CancelCriteria()
        {
            // The current scheme is the selected item, else the focused one, else the default. It
            // is compared with the name stored by RememberCurrentProjectName, which is the default
            // until that method is called.
            string projectName = MC_strDefaultCriteriaProjectName;
            if (lvProject.SelectedItems.Count > 0)
            {
                projectName = lvProject.SelectedItems[0].Text;
            }
            else if (lvProject.FocusedItem != null)
            {
                projectName = lvProject.FocusedItem.Text;
            }

            if (projectName != mstrProjectName)
            {
                // If the user moved to another scheme, the remembered one is displayed again with
                // OnCancel; that call also reselects its item and deselects the others.
                DisplaySelectedProjectCriteria(mstrProjectName, enDisplayCriteriaProjectEvent.OnCancel);
            }
            else
            {
                // Otherwise only the remembered item is reselected, without a redisplay. The
                // indexer returns null for a name not in the list, so the remembered name must
                // still be an item.
                lvProject.Items[mstrProjectName].Selected = true;
            }
        }

        /// <summary>
        /// 记录当前的方案名称
        /// </summary>
        public void RememberCurrentProjectName()
        {
            // Stores the selected scheme, or the default when none is selected, so CancelCriteria
            // can return to it later.
            mstrProjectName = GetDefaultProjectName();
        }

        /// <summary>
        /// 保存查询方案
        /// </summary>
        public void SaveProject()
        {
            // Same selected, then focused, then default lookup as CancelCriteria.
            string strCaption = MC_strDefaultCriteriaProjectName;
            if (lvProject.SelectedItems.Count > 0)
            {
                strCaption = lvProject.SelectedItems[0].Text;
            }
            else if (lvProject.FocusedItem != null)
            {
                strCaption = lvProject.FocusedItem.Text;
            }

            //默认方案不能被覆盖，不覆盖时输入新方案名
            if (strCaption == MC_strDefaultCriteriaProjectName
                || WinFunction.ShowConfirmMessage("是否覆盖原方案？") != DialogResult.Yes)
            {
                // The dialog fills returnData through ReturnData. An empty list or an empty first
                // entry ends the save with nothing written.
                List<string> returnData = new List<string>();
                RequestPage.ShowDialogPage(new InputNewProjectName(true, "") { ReturnData = returnData });

                string strNewCaption = "";
                if (returnData.Count > 0)
                {
                    strNewCaption = returnData[0];
                }

                if (strNewCaption == "")
                {
                    return;
                }
                strCaption = strNewCaption;
            }

            //保存查询方案
            SaveCriteriaProject(strCaption);

            // A newly named scheme is inserted in sorted position; an overwritten one already has
            // its item.
            if (lvProject != null && !lvProject.Items.ContainsKey(strCaption))
            {
                OnAddItem(strCaption, true);
            }
        }

        /// <summary>
        /// 当前为默认方案时保存默认方案
        /// </summary>
        protected internal void SaveDefaultCriteriaProjectWhileValidate()
        {
            // Saves only when the current scheme is the default; named schemes are written only
            // through SaveProject after the overwrite prompt.
            string projectname = MC_strDefaultCriteriaProjectName;

            if (lvProject.SelectedItems.Count > 0)
            {
                projectname = lvProject.SelectedItems[0].Text;
            }
            else if (lvProject.FocusedItem != null)
            {
                projectname = lvProject.FocusedItem.Text;
            }
            else
            {
                foreach (ListViewItem item in lvProject.Items)
                {
                    if (item.Selected)
                    {
                        projectname = item.Text;
                        break;
                    }
                }
            }

            if (projectname != MC_strDefaultCriteriaProjectName)
            {
                return;
            }

            //保存默认方案
            SaveCriteriaProject(projectname);

            // The default item normally exists already; this re-adds it unsorted if it is missing.
            if (lvProject != null && !lvProject.Items.ContainsKey(projectname))
            {
                OnAddItem(projectname, false);
            }
        }

        /// <summary>
        /// 取当前操作的方案名
        /// </summary>
        private string GetOperateProjectName()
        {
            // Returns an empty string, not the default name, when nothing is selected or focused,
            // and both auto-use methods then do nothing.
            string CriteriaProject = "";

            if (lvProject.SelectedItems.Count > 0)
            {
                CriteriaProject = lvProject.SelectedItems[0].Text;
            }
            else if (lvProject.FocusedItem != null)
            {
                CriteriaProject = lvProject.FocusedItem.Text;
            }
            else
            {
                foreach (ListViewItem item in lvProject.Items)
                {
                    if (item.Selected)
                    {
                        CriteriaProject = item.Text;
                        break;
                    }
                }
            }

            return CriteriaProject;
        }

        /// <summary>
        /// 设置当前方案是否自动使用
        /// </summary>
        public void SaveIsAutoUsed(bool bIsAutoUsed)
        {
            string CriteriaProject = GetOperateProjectName();
            if (CriteriaProject == "")
            {
                return;
            }

            int iErrRow = 0;
            enDataProxyError bErr = 0;
            string strMessage = "";
            int iErrCode = 0;

            // The in-memory flags are updated only after the server call and its error check.
            mBizObj.SaveIsAutoUsed(CriteriaProject, bIsAutoUsed, ref iErrRow, ref bErr, ref strMessage, ref iErrCode);
            WinFunction.ParseDBReturn(iErrRow, bErr, strMessage, iErrCode);

            SetAutoUsed(CriteriaProject, bIsAutoUsed);
        }

        /// <summary>
        /// 取消当前方案的自动使用
        /// </summary>
        public void CanCelIsAutoUsed()
        {
            string CriteriaProject = GetOperateProjectName();
            if (CriteriaProject == "")
            {
                return;
            }

            int iErrRow = 0;
            enDataProxyError bErr = 0;
            string strMessage = "";
            int iErrCode = 0;

            mBizObj.CanCelIsAutoUsed(CriteriaProject, ref iErrRow, ref bErr, ref strMessage, ref iErrCode);
            WinFunction.ParseDBReturn(iErrRow, bErr, strMessage, iErrCode);

            // Cancelling passes false, so SetAutoUsed clears only this scheme's flag and leaves
            // the other rows alone.
            SetAutoUsed(CriteriaProject, false);
        }

        /// <summary>
        /// 设置方案表里的自动使用标志，只有一个方案可以自动使用
        /// </summary>
        private void SetAutoUsed(string strCriteriaProject, bool bIsAutoUsed)
        {
            // Matching trims and ignores case. Setting true marks this scheme and writes false
            // into every other row, so at most one scheme stays auto-used; setting false touches
            // only this scheme's rows. Example: rows A(true), B(false) with SetAutoUsed("b", true)
            // give A false, B true.
            if (mdvCriteriaProject == null)
            {
                return;
            }

            for (int i = 0; i < mdvCriteriaProject.Count; i++)
            {
                DataRowView drv = mdvCriteriaProject[i];
                if (drv["CriteriaProject"].ToString().TrimEnd().ToLower() == strCriteriaProject.ToLower())
                {
                    drv["IsAutoUsed"] = bIsAutoUsed;
                }
                else if (bIsAutoUsed)
                {
                    drv["IsAutoUsed"] = !bIsAutoUsed;
                }
            }
        }

        /// <summary>
        /// 保存查询方案参数和结果到数据库
        /// </summary>
        /// <param name="strCriteriaProject"></param>
        public void SaveCriteriaProject(string strCriteriaProject)
        {
            DataSet dtSubmit = new DataSet();

            // mdvCriteria is required; missing scheme or result views pass on as null tables.
            DataTable dtCriteria = mdvCriteria.Table;

            DataTable dtResult = null;
            if (mdvResult != null)
            {
                dtResult = mdvResult.Table;
            }

            DataTable dtProject = null;
            if (mdvCriteriaProject != null)
            {
                dtProject = mdvCriteriaProject.Table;
            }

            //先删除DataView里该方案原有的记录
            DeleteCriteriaProject(strCriteriaProject);

            // The scheme's old rows were removed from the views just before this call, so the
            // tables the handler receives no longer hold them.
            DataTable dtSPIN;
            DataTable dtCriteriaMultiInput;
            DataTable dtResultMultiInput;
            GetCriteriaProjectData4Save(strCriteriaProject, dtProject, dtCriteria, dtResult, out dtSPIN, out dtCriteriaMultiInput, out dtResultMultiInput);

            // DataSet.Tables.Add rejects null and tables that already belong to another DataSet,
            // so the handler must return fresh tables for these two; the result table is optional.
            dtSubmit.Tables.Add(dtSPIN);
            dtSubmit.Tables.Add(dtCriteriaMultiInput);
            if (dtResultMultiInput != null)
            {
                dtSubmit.Tables.Add(dtResultMultiInput);
            }

            //必须先调用此函数
            OnBeforeSaveCriteriaProject(dtSPIN, dtCriteriaMultiInput);

            int ErrorDataBase = 0;
            enDataProxyError ErrorDataProxy = 0;
            string ErrorDataDescription = "";
            int ErrorRowIndex = 0;
            DataView dvReturn = null;
            DataSet dsReturn = null;

            // One MultiSubmit call sends all tables with the clear stored-procedure type. The
            // overall error values go to ParseDBReturn, and per-row results come back in dsReturn.
            WSSynCaller.MultiSubmit(0, 0, "", "", false, CriteriaProjectClearSPType, dtSubmit, 0L, "", ref dvReturn, ref dsReturn, ref ErrorDataBase, ref ErrorDataProxy, ref ErrorDataDescription, ref ErrorRowIndex);
            WinFunction.ParseDBReturn(ErrorDataBase, ErrorDataProxy, ErrorDataDescription, ErrorRowIndex);

            //逐行检查返回的错误信息
            if (!dsReturn.Tables.Contains(dtCriteriaMultiInput.TableName))
            {
                // No returned table named like the criteria table means there are no per-row
                // results to check.
                return;
            }

            // Rows with a non-zero _ErrorDataBase or _ErrorDataProxy become messages through
            // ParseDBReturn. The messages are joined so every failed row appears in one error box
            // rather than one box per row.
            string strMessage = "";
            DataTable dtReturn = dsReturn.Tables[dtCriteriaMultiInput.TableName];
            int count = dtReturn.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                DataRow row = dtReturn.Rows[i];
                ErrorDataProxy = (enDataProxyError)Convert.ToInt32(row["_ErrorDataProxy"]);
                ErrorDataBase = Convert.ToInt32(row["_ErrorDataBase"]);
                ErrorDataDescription = row["_ErrorDescription"].ToString().TrimEnd();
                ErrorRowIndex = Convert.ToInt32(row["_ErrorRowIndex"]);

                if (ErrorDataBase != 0 || ErrorDataProxy != 0)
                {
                    string strRowMessage = "";
                    int iResult;
                    WinFunction.ParseDBReturn(ErrorDataBase, ErrorDataProxy, ErrorDataDescription, ErrorRowIndex, ref strRowMessage, out iResult);
                    // The newline goes only between messages: two failed rows give m1, a newline,
                    // then m2.
                    strMessage = strMessage + (strMessage == "" ? "" : Environment.NewLine) + strRowMessage;
                }
            }

            if (strMessage != "")
            {
                WinFunction.ShowErrorMessage(strMessage);
            }
        }

        /// <summary>
        /// 保存查询方案前的处理
        /// </summary>
        protected virtual void OnBeforeSaveCriteriaProject(DataTable dtSPIN, DataTable dtSubmit)
        {
            // The base version only forwards to the plugin, so an override that does not call it
            // stops that notification.
            if (mPluginQuery != null)
            {
                BeforeSaveCriteriaProjectEventArgs e = new BeforeSaveCriteriaProjectEventArgs(dtSPIN, dtSubmit);
                mPluginQuery.OnBeforeSaveCriteriaProject(e);
            }
        }

        /// <summary>
        /// 取要保存的查询方案数据
        /// </summary>
        private void GetCriteriaProjectData4Save(string strCriteriaProject, DataTable dtProject, DataTable dtCriteria, DataTable dtResult,
            out DataTable dtSPIN, out DataTable dtCriteriaMultiInput, out DataTable dtResultMultiInput)
        {
            // The args carry the derived OnGetCriteriaProjectData4Save as a delegate alongside the
            // tables. The plugin runs first, the derived handler runs only while Handled is false,
            // and the three output tables are then read back from the args.
            PlgGetCriteriaProjectData4SaveEventArgs e = new PlgGetCriteriaProjectData4SaveEventArgs(strCriteriaProject, dtProject, dtCriteria, dtResult,
                new GetCriteriaProjectData4SaveMethod(OnGetCriteriaProjectData4Save));

            if (mPluginQuery != null)
            {
                mPluginQuery.OnGetCriteriaProjectData4Save(e);
            }

            if (!e.Handled)
            {
                OnGetCriteriaProjectData4Save(e);
            }

            dtSPIN = e.ProjectClearSPINTable;
            dtCriteriaMultiInput = e.ProjectCriteriaMultiInput;
            dtResultMultiInput = e.ProjectResultMultiInput;
        }

        /// <summary>
        /// 删除用户选定的查询方案
        /// </summary>
        public void DeleteProject()
        {
            // Only a selected item counts here; a merely focused item is not deleted.
            if (lvProject.SelectedItems.Count <= 0)
            {
                return;
            }

            string strCaption = lvProject.SelectedItems[0].Text;
            string projectName = string.Format("确定要删除方案 {0} 吗？", strCaption);
            if (WinFunction.ShowConfirmMessage(projectName) != DialogResult.Yes)
            {
                return;
            }

            //删除数据库里的方案
            DeleteCriteriaProjectFromDB(strCaption);

            //删除dataview里的值
            DeleteCriteriaProject(strCaption);

            //默认方案保留在列表中
            if (MC_strDefaultCriteriaProjectName != strCaption)
            {
                // Deleting the default scheme still removes its rows from the database and the
                // views; only its list item stays.
                OnDelCSTProject(strCaption);
            }

            // Selecting the default item raises the selection handler, which displays it when it
            // differs from the last displayed scheme.
            if (lvProject.Items.ContainsKey(MC_strDefaultCriteriaProjectName))
            {
                lvProject.Items[MC_strDefaultCriteriaProjectName].Selected = true;
            }
        }

        /// <summary>
        /// 从列表删除方案
        /// </summary>
        /// <param name="CriteriaProjectName"></param>
        private void OnDelCSTProject(string CriteriaProjectName)
        {
            // The key lookup uses the item Name, which OnAddItem set to the scheme name.
            if (lvProject.Items.ContainsKey(CriteriaProjectName))
            {
                lvProject.Items.Remove(lvProject.Items[CriteriaProjectName]);
            }
        }

        /// <summary>
        /// 从DataView里删除指定方案
        /// </summary>
        /// <param name="strCriteriaProject"></param>
        private void DeleteCriteriaProject(string strCriteriaProject)
        {
            // The criteria view is required; the result and scheme views are cleaned only when
            // present.
            DeleteRowsInView(mdvCriteria, strCriteriaProject);

            if (mdvResult != null)
            {
                DeleteRowsInView(mdvResult, strCriteriaProject);
            }

            if (mdvCriteriaProject != null)
            {
                DeleteRowsInView(mdvCriteriaProject, strCriteriaProject);
            }
        }

        /// <summary>
        /// 删除DataView里属于指定方案的行
        /// </summary>
        private static void DeleteRowsInView(DataView dv, string strCriteriaProject)
        {
            // Deleting a DataRowView drops the row from a view of current rows, so the next row
            // moves into the same index, and the index advances only past rows that do not match.
            // Example: names [A, A, B] deleting "a": index 0 is deleted twice, then B at index 0
            // is kept and the loop ends.
            int iIndex = 0;
            while (iIndex < dv.Count)
            {
                DataRowView drv = dv[iIndex];
                if (drv["CriteriaProject"].ToString().TrimEnd().ToLower() == strCriteriaProject.ToLower())
                {
                    //删除后当前位置为下一行
                    drv.Delete();
                    continue;
                }
                iIndex++;
            }
        }

        /// <summary>
        /// 从数据库删除查询方案，方案名为空时删除所有方案
        /// </summary>
        private void DeleteCriteriaProjectFromDB(string strCriteriaProject)
        {
            int iErrRow = 0;
            enDataProxyError bErr = 0;
            string strMessage = "";
            int iErrCode = 0;

            ExecuteDeleteCriteriaProject(strCriteriaProject, ref iErrRow, ref bErr, ref strMessage, ref iErrCode);
            WinFunction.ParseDBReturn(iErrRow, bErr, strMessage, iErrCode);
        }

        private void ExecuteDeleteCriteriaProject(string strCriteriaProject, ref int iErrRow, ref enDataProxyError bErr, ref string strMessage, ref int iErrCode)
        {
            // Builds a one-row IN table for stored-procedure type 18504. Columns left unset, such
            // as SessionID and LoginName here, are sent as DBNull, and ClearProject's empty name
            // is passed through as it is.
            DataTable INTable = new DataTable("IN");
            INTable.Columns.Add("SessionID", typeof(long));
            INTable.Columns.Add("LoginName", typeof(string));
            INTable.Columns.Add("BizObjID", typeof(int));
            INTable.Columns.Add("CriteriaProject", typeof(string));
            INTable.Columns.Add("MenuID", typeof(int));
            INTable.Columns.Add("DevMenuFlag", typeof(int));

            var INRow = INTable.NewRow();
            INRow["BizObjID"] = BizObjID;
            INRow["CriteriaProject"] = strCriteriaProject;
            // MenuID is filled only when the menu type is 2 and otherwise stays DBNull.
            if (mMenuType == 2)
            {
                INRow["MenuID"] = mMenuID;
            }
            INRow["DevMenuFlag"] = mDevMenuFlag;
            INTable.Rows.Add(INRow);
            // AcceptChanges leaves the row Unchanged before it is sent.
            INTable.AcceptChanges();

            DataView dvReturn = null;
            DataSet dsReturn = null;
            WSSynCaller.Execute(18504, INTable, "", ref dvReturn, ref dsReturn, ref iErrRow, ref bErr, ref strMessage, ref iErrCode);
        }

        /// <summary>
        /// 清除方案
        /// </summary>
        public void ClearProject()
        {
            if (WinFunction.ShowConfirmMessage("确实要清除所有查询方案吗？") != DialogResult.Yes)
            {
                return;
            }

            //删除数据库所有记录
            DeleteCriteriaProjectFromDB("");

            //清空查询方案、查询参数、查询结果集的数据
            mdvCriteriaProject.Table.Rows.Clear();
            // Rows.Clear removes the rows from all three tables outright rather than marking them
            // Deleted.
            mdvCriteria.Table.Rows.Clear();
            mdvResult.Table.Rows.Clear();

            ListViewItem item;
            int iIndex = 0;
            // Removing an item shifts the next one into the same index, so the index grows only
            // past the default item, which is the only one kept.
            while (iIndex < lvProject.Items.Count)
            {
                item = lvProject.Items[iIndex];
                if (MC_strDefaultCriteriaProjectName != item.Name)
                {
                    item.Remove();
                    continue;
                }
                iIndex++;
            }

            if (lvProject.Items.ContainsKey(MC_strDefaultCriteriaProjectName))
            {
                // Selecting the default item gives the list a current scheme again after the
                // others are gone.
                lvProject.Items[MC_strDefaultCriteriaProjectName].Selected = true;
            }
        }

        /// <summary>
        /// 重命名方案
        /// </summary>
        public void ReNameProject()
        {
            // Only a selected item can be renamed.
            if (lvProject.SelectedItems.Count <= 0)
            {
                return;
            }

            string strCaption = lvProject.SelectedItems[0].Text;
            if (strCaption == MC_strDefaultCriteriaProjectName)
            {
                WinFunction.ShowErrorMessage("不能对默认方案进行重命名");
                return;
            }

            List<string> returnData = new List<string>();
            // The dialog starts from the current name, and an empty result cancels the rename.
            RequestPage.ShowDialogPage(new InputNewProjectName(false, strCaption) { ReturnData = returnData });

            string strLastCaption = "";
            if (returnData.Count > 0)
            {
                strLastCaption = returnData[0];
            }

            if (strLastCaption == "")
            {
                return;
            }

            // The database is renamed first, then the views, then the list. The old item is
            // removed before the new name is checked because ListView key lookups ignore case, so
            // a case-only rename such as abc to ABC still ends with one item.
            RenameCriteriaProject(strCaption, strLastCaption);
            RenameCriteriaProjectInView(strCaption, strLastCaption);
            OnDelCSTProject(strCaption);

            if (lvProject != null && !lvProject.Items.ContainsKey(strLastCaption))
            {
                OnAddItem(strLastCaption, true);
            }

            // Selecting the new item raises the selection handler, which displays it when its name
            // differs from the last displayed scheme.
            if (lvProject.Items.ContainsKey(strLastCaption))
            {
                lvProject.Items[strLastCaption].Selected = true;
            }
        }

        /// <summary>
        /// 在数据库里重命名方案
        /// </summary>
        private void RenameCriteriaProject(string CriteriaProjectName, string strLastCaption)
        {
            int iErrRow = 0;
            enDataProxyError bErr = 0;
            string strMessage = "";
            int iErrCode = 0;

            ExecuteRenameCriteriaProject(CriteriaProjectName, strLastCaption, ref iErrRow, ref bErr, ref strMessage, ref iErrCode);
            WinFunction.ParseDBReturn(iErrRow, bErr, strMessage, iErrCode);
        }

        private void ExecuteRenameCriteriaProject(string CriteriaProjectName, string strLastCaption, ref int iErrRow, ref enDataProxyError bErr, ref string strMessage, ref int iErrCode)
        {
            // One row for stored-procedure type 18521, carrying the login name and the old and new
            // names; MenuID is set only for menu type 2.
            DataTable INTable = new DataTable("IN");
            INTable.Columns.Add("SessionID", typeof(long));
            INTable.Columns.Add("LoginName", typeof(string));
            INTable.Columns.Add("BizObjID", typeof(int));
            INTable.Columns.Add("OldCriteriaProject", typeof(string));
            INTable.Columns.Add("NewCriteriaProject", typeof(string));
            INTable.Columns.Add("MenuID", typeof(int));
            INTable.Columns.Add("DevMenuFlag", typeof(int));

            var INRow = INTable.NewRow();
            INRow["BizObjID"] = BizObjID;
            INRow["LoginName"] = Settings.LoginName;
            INRow["OldCriteriaProject"] = CriteriaProjectName;
            INRow["NewCriteriaProject"] = strLastCaption;
            if (mMenuType == 2)
            {
                INRow["MenuID"] = mMenuID;
            }
            INRow["DevMenuFlag"] = mDevMenuFlag;
            INTable.Rows.Add(INRow);
            INTable.AcceptChanges();

            DataView dvReturn = null;
            DataSet dsReturn = null;
            WSSynCaller.Execute(18521, INTable, "", ref dvReturn, ref dsReturn, ref iErrRow, ref bErr, ref strMessage, ref iErrCode);
        }

        /// <summary>
        /// 更换DataView里的方案名
        /// </summary>
        private void RenameCriteriaProjectInView(string CriteriaProjectName, string strLastCaption)
        {
            RenameRowsInView(mdvCriteria, CriteriaProjectName, strLastCaption);

            if (mdvResult != null)
            {
                RenameRowsInView(mdvResult, CriteriaProjectName, strLastCaption);
            }

            if (mdvCriteriaProject != null)
            {
                RenameRowsInView(mdvCriteriaProject, CriteriaProjectName, strLastCaption);
            }
        }

        private static void RenameRowsInView(DataView dv, string CriteriaProjectName, string strLastCaption)
        {
            // When the names differ beyond case, a renamed row no longer matches. In a view sorted
            // by CriteriaProject it may also move away, so the loop looks at the same index again
            // without advancing. If the renamed row is still there, it fails the match and the
            // index then advances. When the names differ only in case, the renamed row would match
            // forever, so bSameName makes the loop advance after each write.
            bool bSameName = strLastCaption.ToLower() == CriteriaProjectName.ToLower();
            int iIndex = 0;
            while (iIndex < dv.Count)
            {
                DataRowView drv = dv[iIndex];
                if (drv["CriteriaProject"].ToString().TrimEnd().ToLower() == CriteriaProjectName.ToLower())
                {
                    drv["CriteriaProject"] = strLastCaption;
                    if (!bSameName)
                    {
                        continue;
                    }
                }
                iIndex++;
            }
        }

        /// <summary>
        /// 显示列表中选中的方案
        /// </summary>
        internal void ReloadSelectedProject()
        {
            // Unlike the selection handler, this displays even when the selected scheme equals the
            // last displayed one, and it works before mbInLoadTime is set.
            if (lvProject == null)
            {
                return;
            }

            if (lvProject.SelectedItems.Count <= 0)
            {
                return;
            }

            mstrDefaultProjectName = lvProject.SelectedItems[0].Name;
            DisplaySelectedProjectCriteria(mstrDefaultProjectName, enDisplayCriteriaProjectEvent.SelectionChanged);
        }

        private void lvProject_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                // Events during the initial fill are ignored, and so are the deselection events
                // that ItemSelectionChanged also raises for the item losing selection.
                if (mbInLoadTime == false)
                {
                    return;
                }

                if (e.IsSelected == false)
                {
                    return;
                }

                // Reselecting the scheme already shown does nothing, so reselects such as the one
                // in the LostFocus handler do not reload it.
                if (mstrDefaultProjectName == e.Item.Name)
                {
                    return;
                }

                //方案名
                mstrDefaultProjectName = e.Item.Name;

                DisplaySelectedProjectCriteria(mstrDefaultProjectName, enDisplayCriteriaProjectEvent.SelectionChanged);
            }
            catch (Exception ex)
            {
                // Errors go to DealWithError so they do not escape a UI event handler.
                WinFunction.DealWithError(ex);
            }
        }

        private void lvProject_LostFocus(object sender, EventArgs e)
        {
            try
            {
                if (mbInLoadTime == false)
                {
                    return;
                }

                //失去焦点时保持当前方案选中
                if (lvProject.SelectedItems.Count == 0)
                {
                    // mstrDefaultProjectName holds the last displayed scheme, so reselecting it
                    // hits the early return in the selection handler and does not reload.
                    if (lvProject.Items.ContainsKey(mstrDefaultProjectName))
                    {
                        lvProject.Items[mstrDefaultProjectName].Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 根据用户选定的查询方案名，显示方案的查询条件和结果字段
        /// </summary>
        /// <param name="strCriteriaProject"></param>
        /// <param name="displayEvent"></param>
        protected internal void DisplaySelectedProjectCriteria(
            string strCriteriaProject, enDisplayCriteriaProjectEvent displayEvent)
        {
            string strFilter = "";

            if (lvProject != null)
            {
                /***设置新选中方案***/
                if (lvProject.Items.ContainsKey(strCriteriaProject))
                {
                    // Once loading has finished, setting Selected raises ItemSelectionChanged, and
                    // its handler may display this scheme with SelectionChanged before this call
                    // goes on.
                    if (!lvProject.Items[strCriteriaProject].Selected)
                    {
                        lvProject.Items[strCriteriaProject].Selected = true;
                    }
                }

                /***清除其他方案的选中***/
                int itemscount = lvProject.Items.Count;
                // Every other item is deselected so only the requested scheme stays selected; if
                // the name is not in the list, no item stays selected.
                for (int count = 0; count < itemscount; count++)
                {
                    if (lvProject.Items[count].Name != strCriteriaProject)
                    {
                        lvProject.Items[count].Selected = false;
                    }
                }
            }

            // DevMenuFlag takes precedence: a non-zero flag filters by DevMenuFlag and ignores
            // MenuID, and only otherwise does menu type 2 filter by MenuID. Example: flag 1 gives
            // " and DevMenuFlag=1"; flag 0 with menu type 2 and menu 35 gives " and MenuID=35".
            if (mDevMenuFlag != 0)
            {
                strFilter = " and DevMenuFlag=" + mDevMenuFlag.ToString().TrimEnd();
            }
            else if (mMenuType == 2)
            {
                strFilter = " and MenuID=" + mMenuID.ToString().TrimEnd();
            }

            // Single quotes are doubled for the RowFilter string literal, so a'b becomes 'a''b'. A
            // null name concatenates as an empty string and gives CriteriaProject=''.
            string strFilterName = strCriteriaProject == null ? null : strCriteriaProject.Replace("'", "''");

            // New DataViews over the underlying tables let the filters and sorts here leave the
            // shared views untouched; edits made through them still change the shared tables'
            // rows.
            DataView dv = new DataView(mdvCriteria.Table);
            try
            {
                DataView dvCriteria = new DataView(mdvCriteria.Table);
                try
                {
                    DataView dvProject = null;
                    if (mdvCriteriaProject != null)
                    {
                        dvProject = new DataView(mdvCriteriaProject.Table);
                        // The menu filter is appended to every view, so these tables need the
                        // DevMenuFlag or MenuID column whenever that filter is non-empty.
                        dvProject.RowFilter = "CriteriaProject='" + strFilterName + "'" + strFilter;
                    }

                    DataView dvResult = null;
                    if (mdvResult != null)
                    {
                        dvResult = new DataView(mdvResult.Table);
                        dvResult.RowFilter = "CriteriaProject='" + strFilterName + "'" + strFilter;
                        // Result fields are ordered visible first, then by ShowSeq, and ShowSeq is
                        // rewritten as 0, 1, 2 and so on in that order, directly in the shared
                        // result table.
                        dvResult.Sort = "Visible desc, ShowSeq";
                        for (int iIndex = 0, iCount = dvResult.Count; iIndex < iCount; iIndex++)
                        {
                            dvResult[iIndex]["ShowSeq"] = iIndex;
                        }
                    }

                    try
                    {
                        // Criteria rows are split by FieldLocation: rows with 0 go to dv and the
                        // rest to dvCriteria, which OnLoadCriteriaProjectSetting receives as
                        // dvCriteria and dvCriteriaExtend.
                        dv.RowFilter = "CriteriaProject='" + strFilterName + "' and FieldLocation = 0" + strFilter;
                        dvCriteria.RowFilter = "CriteriaProject='" + strFilterName + "' and FieldLocation <> 0" + strFilter;

                        // When the CSTCriteriaProjectID column exists, the extended criteria
                        // follow their stored ID order.
                        if (dvCriteria.Table.Columns.Contains("CSTCriteriaProjectID"))
                        {
                            dvCriteria.Sort = "CSTCriteriaProjectID";
                        }

                        // The finally blocks dispose all these views right after this call, so
                        // handlers must be finished with them before they return.
                        OnLoadCriteriaProjectSetting(strCriteriaProject, dvProject, dv, dvCriteria, dvResult, DefaultOrderBy, displayEvent);
                    }
                    finally
                    {
                        if (dvProject != null)
                        {
                            dvProject.Dispose();
                        }
                        if (dvResult != null)
                        {
                            dvResult.Dispose();
                        }
                    }
                }
                finally
                {
                    if (dvCriteria != null)
                    {
                        dvCriteria.Dispose();
                    }
                }
            }
            finally
            {
                if (dv != null)
                {
                    dv.Dispose();
                }
            }
        }

        /// <summary>
        /// 加载方案的设置，插件未处理时交给派生类显示
        /// </summary>
        private void OnLoadCriteriaProjectSetting(
            string strCriteriaProject,
            DataView dvProject,
            DataView dvCriteria,
            DataView dvCriteriaExtend,
            DataView dvResult,
            string defaultOrderBy,
            enDisplayCriteriaProjectEvent displayEvent)
        {
            // The plugin sees the args first, along with the derived display method as a delegate;
            // if it sets Handled, the derived class does not display.
            PlgDisplaySelectedProjectCriteriaEventArgs e = new PlgDisplaySelectedProjectCriteriaEventArgs(strCriteriaProject, dvProject, dvCriteria, dvCriteriaExtend, dvResult, defaultOrderBy, displayEvent,
                new DisplaySelectedProjectCriteriaMethod(OnDisplaySelectedProjectCriteria));

            if (mPluginQuery != null)
            {
                mPluginQuery.OnDisplaySelectedProjectCriteria(e);
            }

            if (e.Handled)
            {
                return;
            }

            OnDisplaySelectedProjectCriteria(e);
        }

        /// <summary>
        /// 把选中的方案复制给其他用户
        /// </summary>
        public void CopyProject()
        {
            // Only a selected scheme can be copied.
            string strCaption = null;
            if (lvProject.SelectedItems.Count <= 0)
            {
                return;
            }
            strCaption = lvProject.SelectedItems[0].Text;

            List<string> users = new List<string>();
            frmUserSelect frm = new frmUserSelect();
            try
            {
                RequestPage.ShowDialogPage(frm);
                // The dialog's ReturnData holds the chosen login names; if none are chosen,
                // nothing is sent.
                users = frm.ReturnData;
                if (users == null || users.Count == 0)
                {
                    return;
                }

                int iErrRow = 0;
                enDataProxyError bErr = 0;
                string strMessage = "";
                int iErrCode = 0;
                DataTable INTable = new DataTable("IN");

                INTable.Columns.Add("SessionID", typeof(long));
                INTable.Columns.Add("LoginName", typeof(string));
                INTable.Columns.Add("BizObjID", typeof(int));
                INTable.Columns.Add("CriteriaProject", typeof(string));
                INTable.Columns.Add("NewLoginName", typeof(string));
                INTable.Columns.Add("MenuID", typeof(int));
                INTable.Columns.Add("DevMenuFlag", typeof(int));

                DataRow iNRow = null;
                // One IN row per chosen user names the current login, the scheme and the target
                // login, and all rows go in one Execute call with stored-procedure type 18522.
                foreach (var item in users)
                {
                    iNRow = INTable.NewRow();
                    iNRow["BizObjID"] = BizObjID;
                    iNRow["LoginName"] = Settings.LoginName;
                    iNRow["CriteriaProject"] = strCaption;
                    iNRow["NewLoginName"] = item;
                    if (mMenuType == 2)
                    {
                        iNRow["MenuID"] = mMenuID;
                    }
                    iNRow["DevMenuFlag"] = mDevMenuFlag;
                    INTable.Rows.Add(iNRow);
                }
                INTable.AcceptChanges();

                DataView dvReturn = null;
                DataSet dsReturn = null;
                WSSynCaller.Execute(18522, INTable, "", ref dvReturn, ref dsReturn, ref iErrRow, ref bErr, ref strMessage, ref iErrCode);
                WinFunction.ParseDBReturn(iErrRow, bErr, strMessage, iErrCode);
            }
            finally
            {
                // The selection form is disposed even when the call or its error check throws.
                if (frm != null)
                {
                    frm.Dispose();
                }
            }
        }

        #endregion

        /// <summary>
        /// Tells the display handler why a scheme is being shown. DisplaySelectedProjectCriteria
        /// passes it through unchanged, and this class itself passes SelectionChanged and OnCancel.
        /// </summary>
        public enum enDisplayCriteriaProjectEvent : int
        {
            OnLoad = 0,
            SelectionChanged = 1,
            OnCancel = 2,
            // shown again after a criteria editor's value changed (BD's coding tree re-filters its item list)
            EditorValueChangedEvent = 3,
        }
    }
}
