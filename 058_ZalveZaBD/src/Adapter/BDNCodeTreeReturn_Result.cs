/*
 * Shows one class of coded items (regions, departments, categories, series, routes and others) as
 * a tree in a BDNCodePage_tv control, and hands the picked node back to the parent query page.
 * Init stores the parent's arguments. ShowResultData then uses the page parameters and the
 * BizObjID to choose the code class and server view, loads that view, sets a client-side RowFilter
 * on it and rebuilds the tree. The control's delete and add-child buttons change items on the
 * server, then reload the same view, reapply the filter kept in mdvResult and reselect a node, so
 * Init and ShowResultData must run before either button is used. Double-clicking forwards to the
 * presentation's "_PickBack" action, and ReadSelectedLine returns the selected row, throwing when
 * the node breaks the leaf rules for the current BizObjID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.IAdapter;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.LocalData;
using ZalveZa.Public.PermissionDataService;
using ZalveZa.Helper;
using ZalveZa.AppConfig;
using ZalveZa.AppShop;
using ZalveZa.BD.Presentation;
using ZalveZa.Public.AccessDataService;
using ZalveZa.TableIndex;
using CYSAREX.Data.Contants;

namespace ZalveZa.BD.Adapter
{
    /// <summary>
    /// 编码项目的树形返回结果
    /// </summary>
    public class BDNCodeTreeReturn_Result : IAdapterResult
    {

        /// <summary>
        /// 树型列表
        /// </summary>
        public BDNCodePage_tv mtvList;

        //===================
        //私有变量
        //===================

        /// <summary>
        /// 编码类型
        /// </summary>
        private int mNCodeClassID;

        /// <summary>
        /// 编码查询
        /// </summary>
        private int miViewType;

        /// <summary>
        /// 删除按钮
        /// </summary>
        private ToolStripButton mtsbDelete = null;

        /// <summary>
        /// 新增子按钮
        /// </summary>
        private ToolStripButton mtsbAddChild = null;

        /// <summary>
        /// 当前行
        /// </summary>
        protected DataRow mdrCur = null;

        /// <summary>
        /// 接受返回的客户端静态查询为页面显示的数据集
        /// </summary>
        protected DataView mdvResult = null;

        /// <summary>
        /// 父级传递过来的页面参数
        /// </summary>
        protected StringDict mPageParms = null;

        /// <summary>
        /// 查询结果的直接输入配置表
        /// </summary>
        protected DataTable mdtResultPromptConfig = null;

        /// <summary>
        /// 从服务端获取的结果配置信息
        /// </summary>
        private IAdapterResultInitArgs mArgs;

        /// <summary>
        /// 父页的Presentation处理对象
        /// </summary>
        private BDNCodeTreeReturn_Query mPresentation = null;

        /// <summary>
        /// 页面BizObjID
        /// </summary>
        private Int64 mlBizObjID = 0;

        /// <summary>
        /// 是否直接输入模式
        /// </summary>
        private bool mbIsPromptMode = false;

        /// <summary>
        /// 是否多选直输模式
        /// </summary>
        private bool mbIsMultiPromptMode = false;

        /// <summary>
        /// 网页状态
        /// </summary>
        private string mPageStatus = String.Empty;

        /// <summary>
        /// 编码项目ID
        /// </summary>
        private string mstrPKey = String.Empty;

        /// <summary>
        /// 树形控件返回的选中行
        /// </summary>
        private List<DataRow> ldrSelectedList = null;

        //===================
        //构造函数
        //===================

        /// <summary>
        /// 初始化控件
        /// </summary>
        public BDNCodeTreeReturn_Result(ZalveZa.UIBase_Perm.Controls.BDNCodePage_tv tvList)
        {
            // The constructor dereferences btnRemove, btnAddChild and TVNCodeList straight away,
            // so the control passed in must already have them created; the handlers are attached
            // once here, for the life of this object.
            mtvList = tvList; ;
            //设置添加删除按钮

            mtsbDelete = mtvList.btnRemove;
            mtsbDelete.Click += new EventHandler(mtsbDelete_Click);
            mtvList.TVNCodeList.DoubleClick += new EventHandler(TVNCodeList_DoubleClick);
            mtsbAddChild = mtvList.btnAddChild;

            mtsbAddChild.Click += new EventHandler(mtsbAddChild_Click);

            //填充返回结果
            ldrSelectedList = new List<DataRow>();
        }

        /// <summary>
        /// 双击树节点，取回选中的内容
        /// </summary>
        void TVNCodeList_DoubleClick(object sender, EventArgs e)
        {
            // Presentation is only set by Init, so a double-click before Init, or with a
            // presentation of another type, fails here; the catch reports that error and any error
            // from the pick-back action through WinFunction.DealWithError, and the event handler
            // does not throw.
            try
            {
                this.Presentation.PerformAction("_PickBack");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //===================
        //事件
        //===================

        /// <summary>
        /// 删除按钮事件
        /// </summary>
        private void mtsbDelete_Click(object sender, EventArgs e)
        {
            // Every failure in the delete flow, including a null selected node, lands in the outer
            // catch and is reported rather than thrown.
            try
            {
                // The tree keeps the source DataRow in each node's Tag; a node without one gives
                // null and the handler does nothing.
                DataRow dr = (DataRow)mtvList.mSelectedTreeNode.Tag;
                if (dr != null)
                {
                    // The ID is read as text, trimmed and converted, so a value padded with spaces
                    // still converts; a blank or DBNull fTVItemID makes Convert throw, and the
                    // outer catch reports it.
                    Int64 lTVItemID = Convert.ToInt64((dr["fTVItemID"].ToString()).TrimEnd());
                    string fTVItemName = (string)(dr["fTVItemName"].ToString()).TrimEnd();
                    //指定子节点的分级ID
                    mNCodeClassID = mtvList.TVNCodeClassID;
                    // The server reference check runs only for TreeType 0; ShowResultData sets
                    // TreeType to 4, so while it stays 4 bHasLinkData stays false and the non-leaf
                    // refusal below is skipped as well.
                    bool bHasLinkData = false;
                    if (mtvList.TreeType == 0)
                    {
                        //查询删除的节点是被引用
                        bHasLinkData = mtvList.IsExistsItem(mNCodeClassID, lTVItemID, 1000304);//查询当前节点在业务表中是否被引用
                    }

                    //查询是否有下级节点
                    bool bIsLeaf = Convert.ToBoolean(dr["fTVNCodeIsLeaf"]);

                    //系统分级不能删除
                    bool bIsSysTopNode = false;
                    // IsTopNode is an optional column; when the table lacks it, no node counts as
                    // a system top node here, and deletion carries on.
                    if (dr.Table.Columns.Contains("IsTopNode"))
                    {
                        bIsSysTopNode = Convert.ToBoolean(dr["IsTopNode"]);
                    }
                    if (bIsSysTopNode)
                    {
                        string strHint = "";
                        // Only class IDs 1005 and 1 get a hint text; for any other class a top
                        // node is still refused, with an empty error message.
                        if (mNCodeClassID == 1005)
                        {
                            strHint = "不是具体的区域，不能删除！";
                        }
                        else if (mNCodeClassID == 1)
                        {
                            strHint = "不是具体的部门，不能删除！";
                        }
                        WinFunction.ShowErrorMessage(strHint);
                        return;
                    }

                    // Deletion defaults to going ahead, so an unreferenced leaf, or any node while
                    // TreeType is not 0, is removed without a confirmation prompt.
                    bool bIsDelete = true;

                    //如果被引用，确认信息
                    if (bHasLinkData)
                    {
                        string strMsg = "";
                        if (mNCodeClassID == 1005)
                        {
                            strMsg = "区域[" + fTVItemName + "]存在关联的客户，如果删除，则系统会将相关的客户关联清空,确定删除吗？";
                        }
                        else if (mNCodeClassID == 1)
                        {
                            strMsg = "部门[" + fTVItemName + "]存在关联的职员，如果删除，则系统会将相关的职员关联清空,确定删除吗？";
                        }

                        // Any answer other than Yes cancels the delete; for class IDs without a
                        // message the prompt shows empty text.
                        if (WinFunction.ShowConfirmMessage(strMsg) != DialogResult.Yes)
                        {
                            bIsDelete = false;
                        }
                    }
                    else
                    {
                        //如果没被引用并且当前具有子节点，如果不是临时的，提示不能删除
                        if (!bIsLeaf && mtvList.TreeType == 0)
                        {
                            // Reached only for an unreferenced non-leaf node in a TreeType 0 tree:
                            // the children must be removed first.
                            WinFunction.ShowErrorMessage("存在下级内容，必须先删除下级的相关信息");
                            return;
                        }
                    }
                    if (bIsDelete)
                    {
                        try
                        {
                            int UserOpType = 0;
                            // The operation type code is passed unchanged to RemoveNCode with the
                            // item ID and the class ID.
                            UserOpType = 1000303;

                            //删除编码
                            mtvList.RemoveNCode(lTVItemID, mNCodeClassID, UserOpType);
                            // The parent is read from the old selected node after RemoveNCode has
                            // run but before the tree is rebuilt, while that TreeNode is still
                            // reachable; a root-level node has no parent and ends the handler
                            // here, so the reload and reselect below are skipped.
                            TreeNode tParent = (TreeNode)mtvList.mSelectedTreeNode.Parent;
                            if (tParent == null)
                            {
                                return;
                            }
                            DataRow drp = tParent.Tag as DataRow;
                            // A DBNull or blank parent ID becomes "0"; for example, a parent
                            // fTVItemID of "42  " gives 42. The as-cast yields null when the
                            // parent's Tag is not a DataRow, and the indexer then throws into the
                            // inner catch.
                            long lParentItemID = Convert.ToInt64(((drp["fTVItemID"] != System.DBNull.Value && (drp["fTVItemID"].ToString()).TrimEnd() != "") ? (((string)(drp["fTVItemID"].ToString()).TrimEnd())) : "0"));
                            // The selection is cleared before the rebuild so the field no longer
                            // points at the TreeNode of the removed item.
                            mtvList.mSelectedTreeNode = null;

                            // The whole list for the current view type is fetched again and then
                            // narrowed with the same filter ShowResultData applied when it first
                            // filled the tree.
                            DataView dvNCode = GetNCodeTVDataByView(miViewType, "");
                            // mdvResult is set by ShowResultData; if that has not run, it is null
                            // here and the inner catch reports the error instead of reloading.
                            dvNCode.RowFilter = mdvResult.RowFilter;
                            mtvList.TreeViewDataSource = dvNCode;
                            mtvList.ReBuldTreeView();
                            // After the rebuild, selection moves to the former parent, so the user
                            // stays where the removed item was.
                            mtvList.SelectNodeByItemID(lParentItemID);

                        }
                        catch (Exception ex)
                        {
                            // Errors from the server removal or the reload are reported here, and
                            // the outer handler goes no further.
                            WinFunction.DealWithError(ex);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 增加子按钮事件
        /// </summary>
        private void mtsbAddChild_Click(object sender, EventArgs e)
        {
            DataRow dr;
            Int64 lID;
            Int64 lParentID;
            string fTVItemName;
            bool bIsSysTopNode;
            bool bIsAdd;
            string strMsg;
            BDAddNewNCode newNode;
            DataView dView = null;
            try
            {
                // Nothing happens unless a node is selected and carries a DataRow in its Tag.
                if (mtvList.mSelectedTreeNode != null && mtvList.mSelectedTreeNode.Tag != null)
                {
                    dr = (DataRow)mtvList.mSelectedTreeNode.Tag;
                    lID = Convert.ToInt64((dr["fTVItemID"].ToString()).TrimEnd());
                    fTVItemName = (string)(dr["fTVItemName"].ToString()).TrimEnd();
                    //没有父节点的为顶级节点
                    bIsSysTopNode = mtvList.mSelectedTreeNode.Parent == null;
                    if (dr.Table.Columns.Contains("IsTopNode"))
                    {
                        bIsSysTopNode = Convert.ToBoolean(dr["IsTopNode"]);
                    }
                    //新增节点的父级ID，顶级节点下新增时为0
                    lParentID = (dr["fTVItemID"] != System.DBNull.Value) ? Convert.ToInt64((dr["fTVItemID"].ToString()).TrimEnd()) : 0;
                    if (bIsSysTopNode)
                    {
                        lParentID = 0;
                    }
                    mNCodeClassID = mtvList.TVNCodeClassID;

                    // Adding defaults to going ahead; only an existing reference on the selected
                    // item asks for confirmation.
                    bIsAdd = true;

                    //如果被引用，确认信息
                    if (mtvList.IsExistsItem(mNCodeClassID, lID, 1000304))
                    {
                        strMsg = "";

                        // Four class IDs have their own warning that the linked records will move
                        // to the new child; for any other class the prompt text stays empty.
                        if (mNCodeClassID == 1005)
                        {
                            strMsg = "区域[" + fTVItemName + "]存在关联的客户，如果添加下级，则系统会自动将客户关联到新增的区域，确定新增吗？";
                        }
                        else if (mNCodeClassID == 1)
                        {
                            strMsg = "部门[" + fTVItemName + "]存在关联的职员，如果添加下级，则系统会自动将职员关联到新增的区域，确定新增吗？";
                        }
                        else if (mNCodeClassID == 2061)
                        {
                            strMsg = "型材系列[" + fTVItemName + "]存在关联的物料，如果添加下级，则系统会自动将物料关联到新增的型材系列，确定新增吗？";
                        }
                        else if (mNCodeClassID == 2024)
                        {
                            strMsg = "生产路线[" + fTVItemName + "]存在关联的物料，如果添加下级，则系统会自动将物料关联到新增的生产路线，确定新增吗？";
                        }

                        // Any answer other than Yes cancels the add and leaves the tree as it is.
                        if (WinFunction.ShowConfirmMessage(strMsg) != DialogResult.Yes)
                        {
                            bIsAdd = false;
                        }
                    }

                    if (bIsAdd)
                    {
                        // The add dialog is built for the current class and chosen parent ID; the
                        // last constructor argument is passed as 0.
                        newNode = new BDAddNewNCode(mNCodeClassID, lParentID, 0);
                        newNode.Show();
                        // The reload below runs only after ShowDialogPage returns, so the rebuilt
                        // tree includes whatever the dialog saved.
                        RequestPage.ShowDialogPage(newNode);
                        dView = GetNCodeTVDataByView(miViewType, "");
                        // The add dialog reuses the same RowFilter as the delete path, so it
                        // depends in the same way on ShowResultData having set mdvResult.
                        dView.RowFilter = mdvResult.RowFilter;
                        mtvList.TreeViewDataSource = dView;
                        mtvList.ReBuldTreeView();
                        // The rebuilt tree selects the item ID that the dialog reports as created.
                        mtvList.SelectNodeByItemID(newNode.NCodeItemID);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in the reference check, the dialog or the reload are reported here and
                // not thrown out of the click handler.
                WinFunction.DealWithError(ex);
            }
        }


        //===================
        //服务端访问函数
        //===================

        /// <summary>
        /// 从服务端获取编码列表
        /// </summary>
        /// <returns></returns>
        public DataView GetNCodeTVDataBySP(int iSPType)
        {
            // Calls a server procedure by number with a one-row input table named "IN" holding the
            // session ID, login name and the current mNCodeClassID. That field is 0 until
            // ShowResultData or a button handler sets it.
            DataTable dtInit = null;
            DataRow drInit = null;
            int iResult;
            CYSAREX.Data.Contants.enDataProxyError eStatus;
            string errMsg;
            int iOutValue;

            dtInit = new DataTable("IN");
            dtInit.Columns.Add("SessionID", typeof(Int64));
            dtInit.Columns.Add("LoginName", typeof(string));
            dtInit.Columns.Add("NCodeClassID", typeof(int));
            drInit = dtInit.NewRow();

            drInit["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
            drInit["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
            drInit["NCodeClassID"] = this.mNCodeClassID;
            dtInit.Rows.Add(drInit);
            // AcceptChanges marks the single input row Unchanged before the table is sent.
            dtInit.AcceptChanges();

            DataView dv = null;
            DataSet ds = null;

            iResult = 0;
            eStatus = 0;
            errMsg = "";
            iOutValue = 0;

            // The ref arguments receive the result code, proxy status, error text and output value
            // from the call; only the returned view and the three status values are used
            // afterwards.
            DataView dvReturn = ZalveZa.Data.WSSynCaller.Execute(iSPType, dtInit, "", ref dv, ref ds, ref iResult, ref eStatus, ref errMsg, ref iOutValue);


            // The status values go to WinFunction.ParseDBReturn before the view is handed back to
            // the caller.
            WinFunction.ParseDBReturn(iResult, eStatus, errMsg);

            return dvReturn;
        }

        /// <summary>
        /// 获取编码列表
        /// </summary>
        /// <returns>编码列表</returns>
        public DataView GetNCodeTVDataByView(int iViewType, string strCondition)
        {
            int iResult;
            CYSAREX.Data.Contants.enDataProxyError eStatus;
            string errMsg;
            DataView dv;
            string strFilter = "";

            iResult = 0;
            eStatus = 0;
            errMsg = "";
            dv = null;

            //编码项目需要指定返回的列
            if (iViewType == 30100)
            {
                // The verbatim string keeps its line breaks and indentation between the column
                // names, and they are sent that way.
                strFilter = @"fTVItemID,fTVParentItemID,fTVItemText,fTVItemName,NCodeNameFull,
                                BizObjID,fTVNCodeClassID,fTVNCodeIsLeaf,NCodeForbidden,
                                Description,ShowSeq,ShowType,ClassIsUserDefine,NCodeLevel";

                dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, iViewType, strFilter, strCondition, ref iResult, ref eStatus, ref errMsg);
            }
            else
            {
                dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, iViewType, strCondition, ref iResult, ref eStatus, ref errMsg);
            }

            // Both branches pass their status through the same ParseDBReturn check before
            // returning the view, which may be null if the call set none.
            WinFunction.ParseDBReturn(iResult, eStatus, errMsg);

            return dv;
        }

        //===================
        //属性
        //===================

        /// <summary>
        /// 业务对象ID
        /// </summary>
        public Int64 BizObjID
        {
            get { return mlBizObjID; }
        }

        /// <summary>
        /// 是单据子列表
        /// </summary>
        public bool IsBillChild
        {
            // A tree result never acts as a bill child list.
            get { return false; }
        }

        /// <summary>
        /// 是否多选直输模式
        /// </summary>
        public bool IsMultiPromptMode
        {
            get { return mbIsMultiPromptMode; }
        }

        /// <summary>
        /// 是否直接输入模式
        /// </summary>
        public bool IsPromptMode
        {
            get { return mbIsPromptMode; }
        }

        /// <summary>
        /// 是否显示启用列，树型结果中为false
        /// </summary>
        public bool IsShowEditColumn
        {
            // The tree has no edit column, so this is fixed to false.
            get { return false; }
        }

        /// <summary>
        /// 是否显示查看列，树型结果中为true
        /// </summary>
        public bool IsShowViewColumn
        {
            // The view column is fixed to true for the tree result.
            get { return true; }
        }

        /// <summary>
        /// 界面传递过来的参数
        /// </summary>
        public StringDict PageParms
        {
            get { return mPageParms; }
        }

        /// <summary>
        /// 从服务器返回的PKey
        /// </summary>
        public string PKey
        {
            get { return mstrPKey; }
            set
            {
                // Trailing whitespace is trimmed from the stored key; a null value throws from
                // ToString.
                mstrPKey = (string)value.ToString().TrimEnd();
            }
        }

        /// <summary>
        /// 本对象对应的父页的Presentation处理对象
        /// </summary>
        public BDNCodeTreeReturn_Query Presentation
        {
            // mPresentation is already of this type, so the cast returns it unchanged; it is null
            // until Init assigns a presentation of this type.
            get { return mPresentation as BDNCodeTreeReturn_Query; }
        }

        /// <summary>
        /// 返回结果编辑栏的配置信息
        /// </summary>
        public DataTable ResultConfigTable
        {
            // Returns null when Init has not run or the arguments carry no presentation; otherwise
            // it asks the presentation for the configuration on each read.
            get { return mArgs == null || mArgs.Presentation == null ? null : mArgs.Presentation.GetResultConfigData(); }
        }

        /// <summary>
        /// 返回的直输配置表
        /// </summary>
        public DataTable ResultPromptConfigTable
        {
            get
            {
                return mdtResultPromptConfig;
            }
        }

        /// <summary>
        /// 当前行
        /// </summary>
        public DataRow CurrentRow
        {
            get { return mdrCur; }
        }

        /// <summary>
        /// 确认返回结果的当前行数
        /// </summary>
        /// <returns>当前行</returns>
        public int CurrentRowIndex
        {
            // The tree has no row index, so the index is always -1; the selected row is available
            // through CurrentRow.
            get { return -1; }
        }

        //===================
        //方法
        //===================
        #region 接口函数

        /// <summary>
        /// 初始化返回结果
        /// </summary>
        /// <param name="args"></param>
        public void Init(IAdapterResultInitArgs args)
        {
            // Init must run before ShowResultData, which reads PageParms and would fail on the
            // null dictionary.
            mArgs = args;
            this.mstrPKey = args.PKey;
            //返回结果编辑栏配置
            this.mPresentation = args.Presentation as BDNCodeTreeReturn_Query;

            //父页传递过来的页面参数
            this.mPageParms = args.PageParms;

            //查询业务对象ID
            this.mlBizObjID = args.BizObjID;

            //是否是直输模式
            this.mbIsPromptMode = args.IsPromptMode;

            this.mbIsMultiPromptMode = args.IsMultiPromptMode;

            //在服务端获取返回结果设置
            this.mdtResultPromptConfig = args.ResultPromptConfig;

            this.mPageStatus = args.PageStatus;
        }

        /// <summary>
        /// 获取多选的数据（多选模式）
        /// </summary>
        /// <returns>返回选中的数据结果</returns>
        public DataTable ReadMultiSelect()
        {
            // The tree offers no multi-select, so this always returns null.
            return null;
        }

        /// <summary>
        /// 获取当前选中行
        /// </summary>
        /// <returns>选中的数据结果</returns>
        public List<DataRow> ReadSelectedLine()
        {
            // The list object is reused across calls and cleared first, so it holds at most one
            // row.
            ldrSelectedList.Clear();

            if (mtvList.mSelectedTreeNode != null && mtvList.mSelectedTreeNode.Tag != null)
            {
                DataRow dr = (DataRow)mtvList.mSelectedTreeNode.Tag;
                if (dr != null)
                {
                    // The error text is picked by BizObjID; when the ID matches none of the cases
                    // below, the text stays empty.
                    string strMsg = "";
                    //部门
                    if (mlBizObjID == 10014)
                    {
                        strMsg = "存在下级部门，请选择具体的部门！";
                    }
                    //区域
                    if (mlBizObjID == 10015)
                    {
                        strMsg = "存在下级区域，请选择具体的区域！";
                    }
                    //物料类别
                    if (mlBizObjID == 10020)
                    {
                        strMsg = "存在下级类别，请选择具体的类别！";
                    }
                    //型材系列
                    if (mlBizObjID == 10066)
                    {
                        strMsg = "存在下级型材系列，请选择具体的型材系列！";
                    }
                    // For BizObjID 301 a node is refused if any row names it as parent; for
                    // example, selecting item 42 when another row has fTVParentItemID 42 sets the
                    // message. The search covers the row's whole DataTable, not a filtered view.
                    if (mlBizObjID == 301)
                    {
                        DataTable dt = dr.Table.Copy();
                        long lID = Convert.ToInt64(dr["fTVItemID"]);
                        if (dt.Select("fTVParentItemID=" + lID).Length > 0)
                        {
                            strMsg = "该分级已设置下级，无法将内容移动到该分级！";
                        }
                    }
                    //业务对象为301或11094时，有提示信息才报错
                    if (mlBizObjID == 301 ||
                        mlBizObjID == 11094)
                    {
                        if (strMsg != "")
                        {
                            throw new Exception(strMsg);
                        }
                    }
                    else
                    {
                        if (Convert.ToBoolean(dr["fTVNCodeIsLeaf"]) == false)
                        {
                            throw new Exception(strMsg);
                        }
                    }
                }
                // The accepted row becomes CurrentRow and the single entry of the returned list;
                // with no selected node the list comes back empty and mdrCur keeps its previous
                // row.
                this.mdrCur = dr;
                this.ldrSelectedList.Add(dr);
            }
            return ldrSelectedList;
        }

        /// <summary>
        /// 设置返回结果网格的显示数据
        /// </summary>
        /// <param name="dvResult">显示的数据</param>
        /// <param name="iToPageIndex">跳转的页数</param>
        /// <param name="iPageTotalCount">总页数</param>
        /// <param name="lstAggregateAddColumns">列表增加自定义聚合列</param>
        public void ShowResultData(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // The incoming view is kept first so that its rows can be scanned for the IDs used by
            // the TransferType 1 filter.
            this.mdvResult = dvResult;
            //参照业务对象
            if (PageParms.ContainsKey("_BizObjID"))
            {
                // A _BizObjID page parameter replaces the BizObjID that Init stored, and all later
                // choices use this value.
                mlBizObjID = Convert.ToInt64(PageParms["_BizObjID"].ToString().TrimEnd());
            }
            string strTransferType = "";
            if (PageParms.ContainsKey("TransferType"))
            {
                strTransferType = PageParms["TransferType"].ToString().TrimEnd();
            }
            //TransferType=1的话需要特殊处理
            //先转换为Table
            DataTable dt = this.mdvResult.ToTable();
            List<string> lstIds = new List<string>();
            //把所有的FTVItemID读出来
            for (int i = 0, iMax = dt.Rows.Count; i < iMax; i++)
            {
                DataRow dr = dt.Rows[i];
                string strFTVItemID = "";
                string strFTVParentItemID = "";
                strFTVItemID = dr["fTVItemID"].ToString().TrimEnd();
                strFTVParentItemID = dr["fTVParentItemID"].ToString().TrimEnd();
                if (strFTVItemID != "" && strFTVItemID != "0" && !lstIds.Contains(strFTVItemID))
                {
                    lstIds.Add(strFTVItemID);
                }
                if (strFTVParentItemID != "" && strFTVParentItemID != "0" && !lstIds.Contains(strFTVParentItemID))
                {
                    lstIds.Add(strFTVParentItemID);
                }

            }
            string strIds = "";
            foreach (string strID in lstIds)
            {
                if (strIds != "")
                {
                    strIds += ",";
                }
                strIds += strID;
            }


            int iNCodeItemID = 0;
            string strEditorCaption = "";
            if (PageParms.ContainsKey("EditorCaption"))
            {
                strEditorCaption = PageParms["EditorCaption"].ToString().TrimEnd();
            }
            //区别不同的编码
            if (PageParms.ContainsKey("fTVNCodeClassID"))
            {
                // The class ID is settled in three steps, each able to override the one before:
                // the fTVNCodeClassID parameter, then the fixed class for BizObjIDs 11094, 10066
                // and 981, and finally the NCodeClassID parameter.
                mNCodeClassID = Convert.ToInt32(PageParms["fTVNCodeClassID"].ToString().TrimEnd());
            }
            if (PageParms.ContainsKey("NCodeItemID"))
            {
                // The NCodeItemID parameter names one item that the TransferType 1 filter leaves
                // out.
                iNCodeItemID = Convert.ToInt32(PageParms["NCodeItemID"].ToString().TrimEnd());
            }

            if (mlBizObjID == 11094)
            {
                mNCodeClassID = 1009;
            }
            else if (mlBizObjID == 10066)
            {
                if (PageParms.ContainsKey("NCodeClassID"))
                {
                    mNCodeClassID = Convert.ToInt32(PageParms["NCodeClassID"]);
                }
                else
                {
                    mNCodeClassID = 2061;
                }

            }
            else if (mlBizObjID == 981)
            {
                mNCodeClassID = 2024;
            }
            //参照编码类别
            if (PageParms.ContainsKey("NCodeClassID"))
            {
                mNCodeClassID = Convert.ToInt32(PageParms["NCodeClassID"].ToString().TrimEnd());
            }



            //下级界面的标签
            string strDownCaption = "所属" + strEditorCaption + "：";
            //查询条件
            string strCondition = "";
            // A server lookup by BizObjID prefers QuerySelectType, then MTSelectType, and
            // otherwise uses 0; when the lookup returns no row, miViewType keeps its current
            // value.
            strCondition = "BizObjID = " + mlBizObjID.ToString();
            DataTable dtBizObjCanSelectType = GetNCodeTVDataByView(19400, strCondition).ToTable();
            if (dtBizObjCanSelectType.Rows.Count > 0)
            {
                if (dtBizObjCanSelectType.Rows[0]["QuerySelectType"] != System.DBNull.Value && dtBizObjCanSelectType.Rows[0]["QuerySelectType"].ToString().TrimEnd() != "")
                {
                    miViewType = Convert.ToInt32(dtBizObjCanSelectType.Rows[0]["QuerySelectType"].ToString().TrimEnd());
                }
                else if (dtBizObjCanSelectType.Rows[0]["MTSelectType"] != System.DBNull.Value && dtBizObjCanSelectType.Rows[0]["MTSelectType"].ToString().TrimEnd() != "")
                {

                    miViewType = Convert.ToInt32(dtBizObjCanSelectType.Rows[0]["MTSelectType"].ToString().TrimEnd());
                }
                else
                {
                    miViewType = 0;
                }
            }
            //客户区域
            if (mNCodeClassID == 1005)
            {
                miViewType = 1001500;
                strEditorCaption = "客户区域";
                strDownCaption = "所属区域：";
            }
            //职员部门
            else if (mNCodeClassID == 1)
            {
                miViewType = 1001400;
                strEditorCaption = "职员部门";
                strDownCaption = "所属部门：";
            }
            //物料类别
            else if (mNCodeClassID == 1009 || mNCodeClassID == 2082)
            {
                miViewType = 1002000;
                strEditorCaption = "物料类别";
                strDownCaption = "所属类别：";
            }
            //包套类型
            else if (mNCodeClassID == 2071)
            {
                miViewType = 1024600;
                strEditorCaption = "包套类型";
                strDownCaption = "所属类型：";
            }
            //型材系列
            else if (mNCodeClassID == 2061)
            {
                miViewType = 1006601;
                strEditorCaption = "型材系列";
                strDownCaption = "所属系列：";
            }
            //玻璃系列
            else if (mNCodeClassID == 2068)
            {
                miViewType = 1006601;
                strEditorCaption = "玻璃系列";
                strDownCaption = "所属系列：";
            }
            //配件系列
            else if (mNCodeClassID == 2067)
            {
                miViewType = 1006601;
                strEditorCaption = "配件系列";
                strDownCaption = "所属系列：";
            }
            //生产路线
            else if (mNCodeClassID == 2024)
            {
                miViewType = 98101;
                strEditorCaption = "生产路线";
                strDownCaption = "所属路线：";
            }
            //供应商区域
            else if (mNCodeClassID == 2020)
            {
                miViewType = 1001800;
                strEditorCaption = "供应商区域";
                strDownCaption = "所属区域：";
            }
            //班组
            else if (mNCodeClassID == 2012)
            {
                miViewType = 1019400;
                strEditorCaption = "班组";
                strDownCaption = "所属班组";
            }
            //其他编码项目
            else
            {
                miViewType = 30100;
                strEditorCaption = "编码项目";
                strDownCaption = "所属编码项目：";
            }


            // The toolbar is hidden and TreeType is set to 4; the delete handler reads TreeType to
            // decide on its reference and child checks.
            mtvList.mbShowToolStrip = false;
            mtvList.TreeType = 4;
            mtvList.RootName = strEditorCaption;

            mtvList.SelectedItemTitle = strDownCaption;
            mtvList.TVNCodeClassID = mNCodeClassID;

            // The whole view is loaded without a server condition, and narrowing is then done on
            // the client through RowFilter.
            DataView dvAll = GetNCodeTVDataByView(miViewType, "");

            string strRowFilter = "";
            // With TransferType "1" only the collected IDs are shown, minus NCodeItemID; for
            // example, class 2061 with IDs "5,2,7" and item 5 gives "fTVNCodeClassID = 2061 and
            // fTVItemID in (5,2,7) and fTVItemID <>5". With no IDs, "1 = 2" is never true, so the
            // tree is empty.
            if (strTransferType == "1")
            {
                if (strIds != "")
                {
                    strRowFilter = "fTVNCodeClassID = " + mNCodeClassID + " and fTVItemID in (" + strIds + ") and fTVItemID <>" + iNCodeItemID;
                }
                else
                {
                    strRowFilter = "fTVNCodeClassID = " + mNCodeClassID + " and 1 = 2";
                }
            }
            else
            {
                strRowFilter = "fTVNCodeClassID = " + mNCodeClassID;
            }

            //客户部门区域过滤
            if (ApplicationPermission.APP_PermissionDataSetting)
            {
                string strDepData = "";
                bool bIsAdmin = false;
                RegionDataPermission.CDP4RegionData_Get(out strDepData, out bIsAdmin);
                if (!bIsAdmin && strDepData != "")
                {
                    if (strRowFilter != "")
                    {
                        strRowFilter += " and ";
                    }
                    strRowFilter += "fTVItemID in (1005," + strDepData + " )";
                }
            }

            //分类项目要过滤掉已停止类型和停用类型
            if (mlBizObjID == 10020)
            {
                if (strRowFilter != "")
                {
                    strRowFilter = "(" + strRowFilter + ") and ";
                }
                strRowFilter += @"isnull(ItemCategoryStatus,0) = 0";
            }
            // mdvResult now holds this filtered view, and the delete and add-child handlers copy
            // its RowFilter when they reload.
            dvAll.RowFilter = strRowFilter;
            mtvList.TreeViewDataSource = dvAll;
            mdvResult = dvAll;
            dvResult = dvAll;
            // The tree is rebuilt from TreeViewDataSource only after the filter is set, so it
            // shows just the filtered rows.
            mtvList.ReBuldTreeView();

        }

        /// <summary>
        /// 刷新（重查询、保存）后的相关操作
        /// </summary>
        public void AfterRefreshResult()
        {

        }

        /// <summary>
        /// 刷新（重查询、保存）前的相关操作
        /// </summary>
        public void BeforeRefreshResult()
        {

        }

        /// <summary>
        /// 通过父页面状态变化返回结果的状态
        /// </summary>
        /// <param name="strPageStatusType">状态</param>
        public void ChangeStatusByParent(string strPageStatusType)
        {

        }

        /// <summary>
        /// 当前行的索引号发生了变化
        /// </summary>
        public event EventHandler CurrentRowIndexChanged;

        /// <summary>
        /// 将返回的数据赋值给报表的数据集。
        /// </summary>
        /// <param name="dtReport">查询结果转换成的报表数据源</param>
        public void DataGridViewResultToReport(ref DataTable dtReport)
        {

        }

        /// <summary>
        ///  获取源数据和返回数据行的对应关系
        /// </summary>
        /// <param name="dsReturn">返回数据集</param>
        /// <returns>源数据和返回数据行的对应关系</returns>
        public Dictionary<DataRow, DataRow> GetOriginalAndReturnRelation(DataSet dsReturn)
        {
            // The tree keeps no mapping between source and returned rows, so callers get null.
            return null;
        }

        /// <summary>
        /// 检测数据网格视图是否出现无法解析的错误
        /// </summary>
        /// <returns>是否出现无法解析的错误</returns>
        public bool GridHasError()
        {
            // The tree never reports grid errors, so this always returns false.
            return false;
        }

        /// <summary>
        /// 导入多选的输入数据
        /// </summary>
        /// <param name="dtImport">要导入的数据</param>
        /// <returns>导入的多选数据</returns>
        public List<DataGridViewRow> ImportMultiInputData(DataTable dtImport)
        {
            // Multi-input import is not offered by the tree result, so this returns null.
            return null;
        }

        /// <summary>
        /// 确认输入的数据是否被改变了
        /// </summary>
        /// <returns>true被改变了 false没有被改变</returns>
        public bool IsInputChanged()
        {
            // The tree has no editable input, so this always reports unchanged.
            return false;
        }

        /// <summary>
        /// GridView设置数据源后的操作，目前没有什么操作，后续可以支持更复杂的网格列功能。
        /// </summary>
        protected virtual void OnGridSetDataSource()
        {

        }

        /// <summary>
        /// 重新根据网格VirtualMode属性读取数据源（重查询、直接关闭，网格）
        /// </summary>
        /// <returns>重新读取到的查询结果</returns>
        public DataView ReadDataSource()
        {
            // Re-reading the data source is not offered here, so this returns null.
            return null;
        }

        /// <summary>
        /// 读取直接输入模式下的数据
        /// </summary>
        /// <param name="dsMultiInput">返回的数据集</param>
        public void ReadMultiInput(ref DataSet dsMultiInput)
        {
            // The caller's data set reference is always replaced with null.
            dsMultiInput = null;
        }

        /// <summary>
        /// 服务端提交处理【返回结果不需要这个函数】
        /// </summary>
        /// <param name="dsReturn">提交返回数据集合</param>
        /// <param name="bNotAcceptChanges">提交前是否调用AcceptChanges</param>
        /// <param name="bHasError">是否有错误</param>
        /// <param name="strErrorMsg">错误信息</param>
        public void TransactReturnData(DataSet dsReturn, bool bNotAcceptChanges, out bool bHasError, out string strErrorMsg)
        {
            // Nothing is sent to the server; the call always reports no error and an empty
            // message.
            bHasError = false;
            strErrorMsg = "";
        }

        /// <summary>
        /// 直接录入输入模式下，确认数据
        /// </summary>
        /// <param name="bInputNotEmpty">输入的数据是否为空</param>
        /// <returns>返回</returns>
        public bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            // Multi-input validation always passes and reports the input as not empty.
            bInputNotEmpty = true;
            return true;
        }

        /// <summary>
        /// 忽视输入的数据改变，改变之后实现快速保存处理
        /// </summary>
        public bool IgnoreInputChanged
        {
            get
            {
                // Always false, and the setter below ignores any value it is given.
                return false;
            }
            set
            {

            }
        }
        #endregion

        #region 以下是未使用的接口函数

        /// <summary>
        /// 读取返回结果的字段配置(根据表格的类型动态添加列，主要用在维护界面中添加跳转界面的列)
        /// </summary>
        /// <param name="args">创建的参数</param>
        public void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {

        }

        /// <summary>
        /// 删除所有行
        /// </summary>
        public void DeleteAllRows()
        {

        }

        /// <summary>
        /// 切换蓝红字单据时，如果是红字，设定返回结果网格的显示字体为红色
        /// </summary>
        /// <param name="IsRedBill">是否是红字单据</param>
        public void ChangeBlueRedStyle(bool IsRedBill)
        {

        }

        /// <summary>
        /// 将返回结果的某列数据计算之后重新赋值本列的所有数据
        /// </summary>
        /// <param name="strCauseByColFieldName">本列数据的计算数据源的列字段</param>
        public void CalColumnExpressionAllRows(string strCauseByColFieldName)
        {

        }

        /// <summary>
        /// 更新返回结果。在客户端设置了返回结果的显示格式和分组之后更新返回结果使用
        /// </summary>
        /// <param name="iFrozenColCount">冻结的列数量</param>
        /// <param name="dtListCustomConfig">自定义设置的表格</param>
        public void ChangeGridByUserConfig(int iFrozenColCount, DataTable dtListCustomConfig)
        {

        }

        /// <summary>
        /// 获取主键值序列
        /// </summary>
        /// <param name="strPKeyValueSeq">主键值序列</param>
        /// <param name="iSeqIndex">查询序号位置</param>
        public void GetPKeyValueSeq(out string strPKeyValueSeq, out int iSeqIndex)
        {
            // The tree returns an empty key sequence and the index -1.
            strPKeyValueSeq = "";
            iSeqIndex = -1;
        }
        #endregion
    }
}
