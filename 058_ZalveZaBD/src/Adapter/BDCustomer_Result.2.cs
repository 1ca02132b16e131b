/*
 * Drives a region tree beside the customer result grid and turns the chosen region into a filter
 * for the customer query. When the grid gets new data and boolIsBuildRegion is set,
 * DataBuildTreeCode fetches the tree rows into the shared view dv, and BuildTreeView shows the
 * top-level regions, each with a placeholder child. tv_BeforeExpand later fills a node's real
 * children from dv and records its ID in lstExpandedNodeID. Selecting a node makes AppendRegionIDs
 * collect region IDs into strRegionIDs, which becomes the query's FilterString. The right-click
 * menu adds, renames and deletes regions through service calls and then rebuilds the tree; grid
 * cell editing is also limited here.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BD.Presentation;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.Helper;
using ZalveZa.Controls;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using System.Collections.Generic;

namespace ZalveZa.BD.Adapter
{
    public partial class BDCustomer_Result : AdapterResultGrid
    {
        /// <summary>
        /// Only defers to the base implementation; any column changes for this grid would go after
        /// the base call.
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
        }

        #region 区域树
        /// <summary>
        /// Fills the parameters for a cell's prompt page: NCodeClassID is forced to "1001" and
        /// TreeType to "5", replacing any values already there. Each key is checked first, so the
        /// Add path never meets an existing key.
        /// </summary>
        private void grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            try
            {
                if (!e.PageParms.ContainsKey("NCodeClassID"))
                {
                    e.PageParms.Add("NCodeClassID", "1001");
                }
                else
                {
                    e.PageParms["NCodeClassID"] = "1001";
                }

                // Same add-or-replace step as above with the branches in the opposite order; the
                // outcome is the same.
                if (e.PageParms.ContainsKey("TreeType"))
                {
                    e.PageParms["TreeType"] = "5";
                }
                else
                {
                    e.PageParms.Add("TreeType", "5");
                }
            }
            catch (Exception ex)
            {
                // Errors are reported through DealWithError instead of leaving the event handler.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Runs after each grid load: the base binds the result first, then the tree's class ID may
        /// be switched and the region tree reloaded.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

            // A missing NCodeClassID leaves 0 here; a present but non-numeric value makes
            // Convert.ToInt32 throw, and this method does not catch it.
            long nCodeClassID = 0;
            if (PageParms.ContainsKey("NCodeClassID"))
            {
                nCodeClassID = Convert.ToInt32(PageParms["NCodeClassID"]);
            }
            // Only the value 6 changes iTVNCodeClassID; any other value leaves the class ID used
            // by the tree calls as it was. The switch comes before DataBuildTreeCode, so the fetch
            // below already uses 1005.
            if (nCodeClassID == 6)
            {
                iTVNCodeClassID = 1005;
            }

            // BindOtherInfoWithTreeView clears boolIsBuildRegion when a region with a select
            // target is chosen, so grid loads after that choice keep the current tree instead of
            // rebuilding it.
            if (boolIsBuildRegion)
            {
                // The fetch must come first: BuildTreeView reads dv, which DataBuildTreeCode
                // replaces only when the service returns a view.
                DataBuildTreeCode();

                BuildTreeView(dv);
            }
        }

        /// <summary>
        /// Selection changes go to BindOtherInfoWithTreeView, which updates highlighting and the
        /// customer filter.
        /// </summary>
        private void tvRegion_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                BindOtherInfoWithTreeView(e.Node, e);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 区域树节点之前展开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tv_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Loads a node's real children from dv on its first expansion, replacing the
            // placeholder added by AddTempChildNode. One pass can attach several levels, because
            // each node it creates is registered in DictionaryAllRegionTreeNode, and later rows
            // whose parent is registered attach to it too.
            TreeNode tnSeleted;//当前选择中的区域节点
            DataRow drSeletecd;//当前选择中的区域节点

            DataView dvTree;//区域树结构信息
            Dictionary<long, TreeNode> DictionaryAllRegionTreeNode;//记录区域节点信息

            try
            {
                long drSelecdID = 0;

                tnSeleted = e.Node;

                //只展开第一个根节点下的区域
                if (tnSeleted.Parent != null)
                {
                    // Root-level nodes always pass. A child passes only when its parent is the
                    // first root (index 0 with no parent of its own); any deeper node returns at
                    // once, so its children come only from the pass run on its ancestor.
                    if (tnSeleted.Parent.Index != 0 || tnSeleted.Parent.Parent != null)
                    {
                        return;
                    }
                }

                // The placeholder and any other untagged node leave drSelecdID at 0 and are
                // skipped below.
                if (tnSeleted.Tag != null)
                {
                    drSeletecd = (DataRow)tnSeleted.Tag;
                    drSelecdID = Convert.ToInt64(drSeletecd["fTVItemID"]);
                }

                //已经展开过的区域不再重复载入
                if (drSelecdID == 0 || lstExpandedNodeID.Contains(drSelecdID))
                {
                    // Nodes already loaded return here; BuildTreeView recreates lstExpandedNodeID
                    // empty, so after a rebuild each node loads again.
                    return;
                }

                // dv is unfiltered at this point because BuildTreeView resets its RowFilter to
                // empty; the sort set below also stays on dv afterwards, so AppendRegionIDs later
                // scans rows in this order.
                dvTree = dv;

                // Repainting is suspended while nodes are added; EndUpdate follows the loop.
                tv.BeginUpdate();

                // Removes the "Temp" placeholder before the real children are added.
                tnSeleted.Nodes.Clear();

                // Sorting by parent ID means a row attaches only if its parent was registered by
                // an earlier row. Example: expanded node 5, rows (parent 5, id 8) and (parent 8,
                // id 9): the first attaches 8 under 5 and registers 8, then the second finds 8 and
                // attaches 9 under it.
                dvTree.Sort = "fTVParentItemID,fTVItemText";

                // The capacity of 1000 only presizes the map; it does not limit the number of
                // nodes.
                DictionaryAllRegionTreeNode = new Dictionary<long, TreeNode>(1000);
                // Seeding the map with the expanded node lets its direct children be the first
                // rows that attach.
                DictionaryAllRegionTreeNode.Add(drSelecdID, tnSeleted);

                DataRowView drvItem;
                TreeNode tempNode;
                long NodeID;
                long ParentID;
                string sNCodeName;
                bool Isleaf = false;
                string RelateCount = "0";
                int iCount = dvTree.Count;
                for (int i = 0; i < iCount; i++)
                {
                    drvItem = dvTree[i];
                    ParentID = Convert.ToInt64(drvItem["fTVParentItemID"]);
                    // Rows whose parent is not in the map yet belong to other branches and are
                    // skipped.
                    if (DictionaryAllRegionTreeNode.ContainsKey(ParentID) == false)
                    {
                        continue;
                    }

                    //添加树节点
                    sNCodeName = drvItem["fTVItemName"].ToString().TrimEnd();
                    NodeID = Convert.ToInt64(drvItem["fTVItemID"]);
                    Isleaf = Convert.ToBoolean(drvItem["fTVNCodeIsLeaf"]);
                    // A DBNull count turns into an empty string through ToString and is shown as
                    // 0: name "A" with count "12" becomes "A(12)", with no count "A(0)".
                    RelateCount = drvItem["RelateCount"].ToString().TrimEnd();

                    //RelateCount为客户区域关联的客户数
                    sNCodeName = sNCodeName + "(" + (RelateCount == "" ? "0" : RelateCount) + ")";

                    // The DataRow goes into Tag so the menu, rename and selection handlers can
                    // read the region's columns later.
                    tempNode = new TreeNode(sNCodeName);
                    tempNode.Tag = drvItem.Row;

                    // Image 2 marks a leaf and image 1 a region with children; image 0 is used
                    // only by the root node in BuildTreeView.
                    if (Isleaf)
                    {
                        tempNode.ImageIndex = 2;
                        tempNode.SelectedImageIndex = 2;
                    }
                    else
                    {
                        tempNode.ImageIndex = 1;
                        tempNode.SelectedImageIndex = 1;
                    }

                    // This lookup cannot miss, because rows with an unregistered parent were
                    // skipped above.
                    DictionaryAllRegionTreeNode[ParentID].Nodes.Add(tempNode);

                    // A repeated item ID is still shown but not registered again, so the first
                    // node with that ID keeps receiving its children.
                    if (DictionaryAllRegionTreeNode.ContainsKey(NodeID) == false)
                    {
                        DictionaryAllRegionTreeNode.Add(NodeID, tempNode);
                    }
                }

                tv.EndUpdate();

                // The ID is recorded only after the loop finishes; if an exception is raised
                // earlier it is not recorded, and the next expansion tries again.
                lstExpandedNodeID.Add(drSelecdID);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 区域树节点鼠标点击事件
        /// --右键菜单只在这里处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tv_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                // Only a click that includes the right button opens the menu; other clicks are
                // ignored here.
                if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
                {
                    // A new ContextMenuStrip is made on each right-click and the three items built
                    // by SetRightMenu are moved onto it, since a ToolStripItem has one owner at a
                    // time; SetRightMenu must have run before this.
                    cmsTreeView = new ContextMenuStrip();
                    cmsTreeView.Items.AddRange(new ToolStripItem[] { tMsAddChildNode, tMsRenameNode, tMsDeleteNode });

                    tMsAddChildNode.Text = "";
                    tMsRenameNode.Text = "";
                    tMsDeleteNode.Text = "";

                    // tvcmsNode is the node that the add, rename and delete handlers act on;
                    // selection in BindOtherInfoWithTreeView also sets it.
                    tvcmsNode = e.Node;

                    // The menu is attached to the clicked node and then shown at once.
                    e.Node.ContextMenuStrip = cmsTreeView;
                    cmsTreeView.Show();
                }
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 区域树节点重命名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tv_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                // A null label means the edit ended without a change, so nothing is sent.
                if (e.Label == null)
                {
                    return;//如果没有改变，直接退出。
                }
                // Blank names are refused, and CancelEdit puts the old text back on the node.
                if (e.Label.TrimEnd() == "")
                {
                    WinFunction.ShowErrorMessage("名称不能为空！");
                    e.CancelEdit = true;
                    return;
                }

                DataRow dr;
                long lNRelateNCodeID;
                dr = (DataRow)e.Node.Tag;
                // Untagged nodes such as the placeholder are not saved.
                if (dr != null)
                {
                    lNRelateNCodeID = long.Parse(dr["fTVItemID"].ToString());

                    // The service receives the label trimmed at both ends together with the
                    // current tree class ID.
                    string sNCodeName = e.Label.Trim();

                    // The inner catch reports a failed save by itself; the outer catch covers
                    // failures while reading the tag or parsing the ID.
                    try
                    {
                        BDTreeViewRenameNode(lNRelateNCodeID, sNCodeName, iTVNCodeClassID);
                    }
                    catch (Exception ex)
                    {

                        WinFunction.DealWithError(ex);
                    }

                }
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// /区域树节点之前编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tv_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                // Placeholder nodes have no DataRow tag and return here before any column is read.
                if (!(e.Node.Tag is DataRow))
                {
                    return;
                }

                bool isTopNode = Convert.ToBoolean(((DataRow)e.Node.Tag)["IsTopNode"]);
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 增加区域下级节点
        /// </summary>
        /// <param name="e"></param>
        /// <param name="sender"></param>
        private void tMsAddChildNode_Click(object sender, EventArgs e)
        {
            try
            {
                // tvcmsNode stays null until a node has been right-clicked or selected; until then
                // the click does nothing.
                if (tvcmsNode != null)
                {
                    DataRow dr;
                    long lNCodeItemID;//节点ID
                    string sNCodeName;//节点名称
                    long lParentNCodeItemID;//新增节点的上级ID

                    if (tvcmsNode.Tag == null)
                    {
                        return;
                    }

                    dr = (DataRow)tvcmsNode.Tag;
                    lNCodeItemID = long.Parse(dr["fTVItemID"].ToString().TrimEnd());
                    sNCodeName = dr["fTVItemName"].ToString().TrimEnd();

                    // For the top node the new region gets parent ID 0; for any other node the
                    // clicked region becomes the parent. Example: clicking region 42 gives
                    // lParentNCodeItemID 42, clicking the top node gives 0.
                    bool boolIsTopNode = Convert.ToBoolean(dr["IsTopNode"]);
                    lParentNCodeItemID = 0;
                    if (!boolIsTopNode)
                    {
                        lParentNCodeItemID = lNCodeItemID;
                    }

                    // The result is true when customers are linked to the region; in that case the
                    // user must confirm, because the prompt states the customers will be linked to
                    // the new region.
                    bool isCanAdd = IsExistRelatedCustomer(iTVNCodeClassID, lNCodeItemID);

                    if (isCanAdd)
                    {
                        // Any answer other than Yes stops before the add dialog opens.
                        if (WinFunction.ShowConfirmMessage("区域[" + sNCodeName + "]存在关联的客户，如果添加下级，则系统会自动将客户关联到新增的区域,确定新增吗？") != System.Windows.Forms.DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    // The dialog gets the current tree class ID, the chosen parent ID and 0 as its
                    // third argument.
                    BDAddNewNCode frmBDAddNewNCode = new BDAddNewNCode(iTVNCodeClassID, lParentNCodeItemID, 0);
                    frmBDAddNewNCode.Show();
                    RequestPage.ShowDialogPage(frmBDAddNewNCode);
                    // The tree is rebuilt after ShowDialogPage returns, whatever the dialog's
                    // outcome, so an added region and fresh counts appear.
                    ReBuldTreeView();
                }
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 重新修改区域名称
        /// </summary>
        /// <param name="e"></param>
        /// <param name="sender"></param>
        private void tMsRenameNode_Click(object sender, EventArgs e)
        {
            try
            {
                // BeginEdit only starts label editing; the new name is saved in tv_AfterLabelEdit.
                // WinForms throws InvalidOperationException here when the tree's LabelEdit is off,
                // and a null tvcmsNode also throws; both go to DealWithError.
                tvcmsNode.BeginEdit();
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 删除区域节点
        /// </summary>
        /// <param name="e"></param>
        /// <param name="sender"></param>
        private void tMsDeleteNode_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks run in this order: the top node is refused; a region with linked
                // customers is deleted only after confirmation; a region without linked customers
                // is refused while it has children. Cases: linked and non-leaf, answer Yes, is
                // deleted; not linked and non-leaf shows the error; not linked and leaf is deleted
                // without asking.
                DataRow dr;
                long nTVNCodeItemID;
                string sNCodeName;

                dr = (DataRow)tvcmsNode.Tag;
                if (dr != null)
                {
                    nTVNCodeItemID = long.Parse(dr["fTVItemID"].ToString().TrimEnd());
                    sNCodeName = dr["fTVItemName"].ToString().TrimEnd();

                    // True when customers are linked to this region.
                    bool iCanBeDel = IsExistRelatedCustomer(iTVNCodeClassID, nTVNCodeItemID);
                    bool boolIsLeaf = Convert.ToBoolean(dr["fTVNCodeIsLeaf"]);
                    bool boolIsTopNode = Convert.ToBoolean(dr["IsTopNode"]);
                    if (boolIsTopNode)
                    {
                        WinFunction.ShowErrorMessage("不是具体的区域，不能删除!");
                        return;
                    }

                    bool boolIsDel = true;
                    if (iCanBeDel)
                    {
                        if (WinFunction.ShowConfirmMessage("区域[" + sNCodeName + "]存在关联的客户，如果删除，则系统会将相关的客户关联清空,确定删除吗？") != System.Windows.Forms.DialogResult.Yes)
                        {
                            boolIsDel = false;
                        }
                    }
                    else if (boolIsLeaf == false)
                    {
                        WinFunction.ShowErrorMessage("存在下级区域，必须先删除下级的区域");
                        return;
                    }

                    if (boolIsDel)
                    {
                        try
                        {
                            BDDeleteNCode(nTVNCodeItemID, iTVNCodeClassID);

                            // The rebuild below discards this node, so the menu target is cleared
                            // rather than left on a node that is no longer in the tree.
                            tvcmsNode = null;

                            ReBuldTreeView();
                        }
                        catch (Exception ex)
                        {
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
        /// 判断该区域下面是否存在关联的客户
        /// </summary>
        /// <param name="TreeViewNCodeClassID">区域所属NCodeClass</param>
        /// <param name="nTreeNCodeItemID">区域节点</param>
        /// <returns>true表示存在</returns>
        private bool IsExistRelatedCustomer(int TreeViewNCodeClassID, long nTreeNCodeItemID)
        {
            // Asks the service whether customers are linked to a region. The request is a one-row
            // table named "IN"; its bExists column is left null, and the answer is read from the
            // "@bExists" column of the first returned table.
            bool bTemp;
            DataSet dsTemp = null;
            DataTable dtTemp;
            int iErrID;
            CYSAREX.Data.Contants.enDataProxyError iDataError;
            DataView outView = null;
            string outString;

            int iCount;

            dtTemp = new DataTable("IN");

            dtTemp.Columns.Add("NCodeItemID", typeof(long));
            dtTemp.Columns.Add("NCodeClassID", typeof(int));
            dtTemp.Columns.Add("bExists", typeof(byte));

            DataRow dr = dtTemp.NewRow();

            dr["NCodeClassID"] = TreeViewNCodeClassID;
            dr["NCodeItemID"] = nTreeNCodeItemID;

            dtTemp.Rows.Add(dr);
            dtTemp.AcceptChanges();

            iErrID = 0;
            iDataError = default(CYSAREX.Data.Contants.enDataProxyError);
            outString = "";
            iCount = 0;

            // The data comes back through the dsTemp ref argument; the call's return value is not
            // used.
            ZalveZa.Data.WSSynCaller.Execute_ByUIBase(0, 0, "", false, 1000304, dtTemp, 0L, "", ref outView, ref dsTemp, ref iErrID, ref iDataError, ref outString, ref iCount);
            // ParseDBReturn receives the error ID, error kind and message filled in by the call.
            WinFunction.ParseDBReturn(iErrID, iDataError, outString);

            // No dataset or no tables gives false. A returned table must hold at least one row,
            // since Rows[0] is read without a count check.
            if (dsTemp != null && dsTemp.Tables.Count > 0)
            {
                if (Convert.ToBoolean(dsTemp.Tables[0].Rows[0]["@bExists"]) == true)
                {
                    bTemp = true;
                }
                else
                {
                    bTemp = false;
                }
            }
            else
            {
                bTemp = false;
            }

            return bTemp;
        }

        /// <summary>
        /// 区域重命名
        /// </summary>
        /// <param name="lNRelateNCodeID">区域节点</param>
        /// <param name="sNCodeName">新的区域名称</param>
        /// <param name="iNCodeClassID">区域所属NCodeClass</param>
        private void BDTreeViewRenameNode(long lNRelateNCodeID, string sNCodeName, int iNCodeClassID)
        {
            // Saves a new region name: one row with the item ID, name and class ID is sent in an
            // "IN" table, and the outcome goes to ParseDBReturn.
            DataTable dt;
            DataRow dr;
            int iCount;
            CYSAREX.Data.Contants.enDataProxyError iDataError;
            string ErrorString;
            int iErrID;
            DataView outView = null;
            DataSet dsOut = null;

            dt = new DataTable("IN");
            dt.Columns.Add("SessionID", typeof(long));
            dt.Columns.Add("LoginName", typeof(string));
            dt.Columns.Add("NCodeItemID", typeof(long));
            dt.Columns.Add("NCodeName", typeof(string));
            dt.Columns.Add("NCodeClassID", typeof(int));

            dr = dt.NewRow();

            dr["NCodeItemID"] = lNRelateNCodeID;
            dr["NCodeName"] = sNCodeName;
            dr["NCodeClassID"] = iNCodeClassID;

            // AcceptChanges marks the row unchanged before sending, as in the other request
            // builders here.
            dt.Rows.Add(dr);
            dt.AcceptChanges();

            iErrID = 0;
            iDataError = default(CYSAREX.Data.Contants.enDataProxyError);
            ErrorString = "";
            iCount = 0;

            ZalveZa.Data.WSSynCaller.Execute(1000302, dt, "", ref outView, ref dsOut, ref iErrID, ref iDataError, ref ErrorString, ref iCount);
            WinFunction.ParseDBReturn(iErrID, iDataError, ErrorString);
        }

        /// <summary>
        /// 删除区域
        /// </summary>
        /// <param name="nTVNCodeItemID">区域节点</param>
        /// <param name="iNCodeClassID">区域所属NCodeClass</param>
        private void BDDeleteNCode(long nTVNCodeItemID, int iNCodeClassID)
        {
            // Deletes a region on the service, sending the session ID and login name from
            // AppConfig with the class and item IDs; the caller rebuilds the tree afterwards.
            DataTable dt;
            DataRow dr;
            int iCount;
            CYSAREX.Data.Contants.enDataProxyError iDataError;
            string ErrorString;
            int iErrID;
            DataView outView = null;
            DataSet dsOut = null;

            dt = new DataTable("IN");
            dt.Columns.Add("SessionID", typeof(long));
            dt.Columns.Add("LoginName", typeof(string));
            dt.Columns.Add("NCodeClassID", typeof(int));
            dt.Columns.Add("NCodeItemID", typeof(long));

            dr = dt.NewRow();

            dr["SessionID"] = AppConfig.Settings.SessionID;
            dr["LoginName"] = AppConfig.Settings.LoginName;
            dr["NCodeClassID"] = iNCodeClassID;
            dr["NCodeItemID"] = nTVNCodeItemID;

            dt.Rows.Add(dr);
            dt.AcceptChanges();

            iErrID = 0;
            iDataError = default(CYSAREX.Data.Contants.enDataProxyError);
            ErrorString = "";
            iCount = 0;

            ZalveZa.Data.WSSynCaller.Execute(1000303, dt, "", ref outView, ref dsOut, ref iErrID, ref iDataError, ref ErrorString, ref iCount);
            WinFunction.ParseDBReturn(iErrID, iDataError, ErrorString);
        }

        #endregion

        #region menu
        /// <summary>
        /// 设置区域节点右键菜单
        /// </summary>
        private void SetRightMenu()
        {
            // Creates the three menu buttons that tv_NodeMouseClick places on its menu, so this
            // must run before the first right-click.
            tMsAddChildNode = new ToolStripButton("增加下级");
            tMsDeleteNode = new ToolStripButton("删除");
            tMsRenameNode = new ToolStripButton("重命名");

            // The lambdas pass null for sender and arguments; the three handlers read neither and
            // work only from tvcmsNode.
            tMsAddChildNode.Click += (a, e) => { tMsAddChildNode_Click(null, null); };
            tMsDeleteNode.Click += (a, e) => { tMsDeleteNode_Click(null, null); };
            tMsRenameNode.Click += (a, e) => { tMsRenameNode_Click(null, null); };
        }

        #endregion

        /// <summary>
        /// Fetches fresh tree rows and redraws from them; if the fetch returns no view, dv keeps
        /// its previous rows and the tree is redrawn from those.
        /// </summary>
        public void ReBuldTreeView()
        {
            DataBuildTreeCode();
            BuildTreeView(dv);
        }
        #region treeview
        /// <summary>
        /// 构建查询Data
        /// </summary>
        void DataBuildTreeCode()
        {

            // Loads the tree rows for the current class ID with the session and login, and keeps
            // the result in dv, which BuildTreeView, tv_BeforeExpand and AppendRegionIDs all read.
            DataTable dtTemp;
            DataRow dr;

            dtTemp = new DataTable("IN");
            dtTemp.Columns.Add("SessionID", typeof(long));
            dtTemp.Columns.Add("LoginName", typeof(string));
            dtTemp.Columns.Add("NCodeClassID", typeof(int));

            dr = dtTemp.NewRow();

            dr["SessionID"] = AppConfig.Settings.SessionID;
            dr["LoginName"] = AppConfig.Settings.LoginName;
            dr["NCodeClassID"] = iTVNCodeClassID;
            dtTemp.Rows.Add(dr);
            dtTemp.AcceptChanges();

            int iCount;
            CYSAREX.Data.Contants.enDataProxyError iDataError;
            string ErrorString;
            int iErrID;
            DataView outView = null;
            DataSet dsOut = null;
            DataView dvResult;

            iErrID = 0;
            iDataError = default(CYSAREX.Data.Contants.enDataProxyError);
            ErrorString = "";
            iCount = 0;

            // Unlike the call in IsExistRelatedCustomer, here the return value carries the data.
            dvResult = ZalveZa.Data.WSSynCaller.Execute(1000300, dtTemp, "", ref outView, ref dsOut, ref iErrID, ref iDataError, ref ErrorString, ref iCount);
            WinFunction.ParseDBReturn(iErrID, iDataError, ErrorString);

            // A null result leaves dv unchanged rather than clearing it.
            if (dvResult == null)
            {
                return;
            }

            dv = dvResult;
        }

        /// <summary>
        /// 读取区域树信息
        /// </summary>
        /// <param name="outView"></param>
        private void BuildTreeView(DataView outView)
        {
            // Rebuilds the visible tree from outView (dv in both calls here): a root node tagged
            // with a top row, then the top-level regions, each with a placeholder child if it has
            // children. outView is filtered along the way and left unfiltered but sorted at the
            // end.
            TreeNode trBusiness;
            DataView dvChild;
            DataRowView drvItem;
            TreeNode tempNode;
            string sNCodeName;
            string RelateCount;
            long NodeID;
            bool Isleaf;

            tv.BeginUpdate();

            // This filter is replaced just below; the ShowSeq sort stays in effect while the
            // root's row is picked, so outView[0] is the matching row with the lowest ShowSeq.
            outView.RowFilter = "fTVParentItemID=0";
            outView.Sort = "ShowSeq";

            // A new empty list means each node loads its children again on expansion after a
            // rebuild.
            lstExpandedNodeID = new List<long>(50);

            tv.Nodes.Clear();

            // Only rows with parent 0 and class 1005 remain; with none, a message is shown and the
            // tree stays empty.
            outView.RowFilter = "fTVParentItemID=0 and fTVNCodeClassID=1005";
            if (outView.Count == 0)
            {
                WinFunction.ShowNormalMessage("该系统还没有区域信息！");
                // EndUpdate is needed here because this early return skips the one at the end.
                tv.EndUpdate();
                return;
            }

            // The root node's Tag is a data row, so selection and the menu can read the same
            // columns from it as from a region.
            trBusiness = new TreeNode("客户区域");
            trBusiness.ImageIndex = 0;
            trBusiness.SelectedImageIndex = 0;
            trBusiness.Tag = outView[0].Row;
            tv.Nodes.Add(trBusiness);

            // Non-leaf regions sort before leaves, then by parent and text; the filter above still
            // applies, so the loop sees only top-level rows of class 1005.
            outView.Sort = "fTVNCodeIsLeaf,fTVParentItemID,fTVItemText";

            // A separate view on the same table lets AddTempChildNode change its RowFilter without
            // disturbing outView while it is being iterated.
            dvChild = new DataView(outView.Table);

            int iCount = outView.Count;
            for (int i = 0; i < iCount; i++)
            {
                drvItem = outView[i];

                // Rows flagged IsTopNode are represented by the root node and are not added again.
                if (Convert.ToBoolean(drvItem["IsTopNode"]))
                {
                    continue;
                }

                sNCodeName = drvItem["fTVItemName"].ToString().TrimEnd();
                RelateCount = drvItem["RelateCount"].ToString().TrimEnd();
                NodeID = Convert.ToInt64(drvItem["fTVItemID"]);

                Isleaf = Convert.ToBoolean(drvItem["fTVNCodeIsLeaf"]);
                // Same label format as tv_BeforeExpand: name with the linked-customer count, a
                // blank count shown as 0.
                tempNode = new TreeNode(sNCodeName + "(" + (RelateCount == "" ? "0" : RelateCount) + ")");
                tempNode.Tag = drvItem.Row;
                tempNode.ForeColor = MC_clrClassFontColor;
                if (Isleaf == true)//最下层
                {
                    tempNode.ImageIndex = 2;
                    tempNode.SelectedImageIndex = 2;
                }
                else
                {
                    tempNode.ImageIndex = 1;
                    tempNode.SelectedImageIndex = 1;
                }

                // Region nodes go into tv.Nodes, at the same level as the root node, so they pass
                // the root-level check in tv_BeforeExpand.
                tv.Nodes.Add(tempNode);
                // Gives the node an expand sign when it has children, without loading them yet.
                AddTempChildNode(tempNode.Nodes, NodeID, dvChild);
            }

            tv.EndUpdate();

            trBusiness.Expand();

            // Clearing the filter gives tv_BeforeExpand and AppendRegionIDs the full set of rows.
            outView.RowFilter = "";
        }

        /// <summary>
        /// 存在下级区域时，先加一个临时节点，展开时再载入
        /// </summary>
        /// <param name="nodes">要加下级的节点集合</param>
        /// <param name="parentID">要加下级节点的ID号</param>
        /// <param name="dvTree">区域树结构信息</param>
        private void AddTempChildNode(TreeNodeCollection nodes, long parentID, DataView dvTree)
        {
            // Adds one untagged "Temp" child when any row has parentID as its parent, so the node
            // shows an expand sign; tv_BeforeExpand clears it. The filter is built from a long, so
            // no quoting is needed, and the view keeps this filter after the call.
            TreeNode tempNode;

            dvTree.RowFilter = "fTVParentItemID = " + parentID.ToString();

            if (dvTree.Count > 0)
            {
                tempNode = new TreeNode("Temp");
                nodes.Add(tempNode);
            }
        }
        #endregion

        #region Expand
        /// <summary>
        /// 选中区域后，设置区域信息并按区域过滤客户
        /// </summary>
        /// <param name="tnSelected"></param>
        /// <param name="e"></param>
        private void BindOtherInfoWithTreeView(TreeNode tnSelected, TreeViewEventArgs e)
        {
            // Order matters here: old highlights are undone before the new node is stored,
            // boolIsParentNode is set before AppendRegionIDs reads it, and the filter is passed on
            // only after strRegionIDs is complete.
            DataRow dr;
            string strClassSelectTarget;
            string strRegionName;

            // The previous first-level node gets the tree's normal colour back before the new one
            // is marked.
            if (tnSelectedTopNode != null)
            {
                tnSelectedTopNode.ForeColor = tv.ForeColor;
            }

            tnSelectedTopNode = GetFirstLevelNode(tnSelected);
            tnSelectedTopNode.ForeColor = clrSelectedTopNodeForeColor;

            if (tvcmsNode != null)
            {
                // Selection also moves tvcmsNode, so the context menu target and the highlighted
                // background follow the selected node.
                tvcmsNode.BackColor = tv.BackColor;
            }

            // treeNodeLevel ends as 1 for the top node, 9 for a non-top node whose leaf flag text
            // is "1", and 0 otherwise.
            treeNodeLevel = 0;
            tvcmsNode = tnSelected;
            tvcmsNode.BackColor = clrSelectedNodeBackColor;

            if (tnSelectedTopNode.Tag != null)
            {
                strSelectedTopNodeID = ((DataRow)tnSelectedTopNode.Tag)["fTVItemID"].ToString().TrimEnd();
            }

            strClassSelectTarget = "";
            strRegionName = "";

            if (tnSelected.Tag != null)
            {
                dr = (DataRow)tnSelected.Tag;
                // strRegionIDs is emptied before AppendRegionIDs appends to it, so IDs from an
                // earlier selection do not carry over.
                strRegionIDs = "";

                // boolIsParentNode describes the selected node and stays fixed throughout the
                // recursion in AppendRegionIDs.
                if (Convert.ToBoolean(dr["fTVNCodeIsLeaf"]))
                {
                    boolIsParentNode = false;
                }
                else
                {
                    boolIsParentNode = true;
                }

                // Selecting the top node gives an empty ID list.
                if (Convert.ToBoolean(dr["IsTopNode"]))
                {
                    strRegionIDs = "";
                    treeNodeLevel = 1;
                }
                else
                {
                    treeNodeLevel = 0;
                    AppendRegionIDs(dr);
                    if (dr["fTVNCodeIsLeaf"].ToString().TrimEnd() == "1")
                    {
                        treeNodeLevel = 9;
                    }
                }

                strClassSelectTarget = dr["fTVClassSelectTarget"].ToString().TrimEnd();

                strRegionName = dr["fTVItemName"].ToString().TrimEnd();
                lblRegion.Text = " 所属区域：" + strRegionName;
            }

            // drTreeSelected is set even for an untagged node, in which case it becomes null.
            drTreeSelected = (DataRow)tnSelected.Tag;

            // Only rows with a select target update the query. The cast needs Presentation to be a
            // BDCustomer_Query, otherwise InvalidCastException reaches DealWithError in
            // tvRegion_AfterSelect.
            if (strClassSelectTarget != "")
            {
                boolIsBuildRegion = false;
                ((BDCustomer_Query)Presentation).FilterString = strRegionIDs;
            }
        }

        /// <summary>
        /// 递归取出区域及其下级区域的ID，用逗号分隔
        /// </summary>
        /// <param name="drRegion"></param>
        private void AppendRegionIDs(DataRow drRegion)
        {
            // Scans all of dv for direct children of drRegion and recurses into matches, so each
            // call costs one pass over dv. Example: selected non-leaf 10 with leaf children 11 and
            // 12 and non-leaf child 13 holding leaf 14, all class 1005, dv in that order: 11 and
            // 12 are added, 13 recurses and adds 14, giving "11,12,14".
            long lItemID;
            DataView dvTree;
            long lParentID;
            int iNCodeClassID;
            int iIsLeaf;

            if (drRegion == null)
            {
                return;
            }

            lItemID = Convert.ToInt64(drRegion["fTVItemID"]);
            dvTree = dv;

            for (int i = 0; i < dvTree.Count; i++)
            {
                lParentID = Convert.ToInt64(dvTree[i]["fTVParentItemID"]);
                iNCodeClassID = Convert.ToInt32(dvTree[i]["fTVNCodeClassID"]);
                iIsLeaf = Convert.ToInt32(dvTree[i]["fTVNCodeIsLeaf"]);

                if (lItemID != lParentID)
                {
                    continue;
                }

                // A non-leaf child adds nothing itself; only its descendants can add IDs.
                if (iIsLeaf != 1)
                {
                    AppendRegionIDs(dvTree[i].Row);
                }
                else if (iNCodeClassID == 1005)
                {
                    // A comma goes only between IDs, never before the first.
                    if (strRegionIDs != "")
                    {
                        strRegionIDs = strRegionIDs + ",";
                    }
                    strRegionIDs = strRegionIDs + Convert.ToInt64(dvTree[i]["fTVItemID"]).ToString();
                    AppendRegionIDs(dvTree[i].Row);
                }
            }

            // A selected parent with no matching leaf descendants gets "0", so the list is not
            // left empty for a parent node.
            if (boolIsParentNode)
            {
                if (strRegionIDs == "")
                {
                    strRegionIDs = "0";
                }
            }
            else if (Convert.ToInt64(drRegion["fTVNCodeClassID"]) == 1005)
            {
                // For a selected leaf the loop normally finds no children and the node's own ID is
                // the result, e.g. leaf 11 gives "11"; a leaf of another class adds nothing.
                if (strRegionIDs != "")
                {
                    strRegionIDs = strRegionIDs + ",";
                }
                strRegionIDs = strRegionIDs + Convert.ToInt64(drRegion["fTVItemID"]).ToString();
            }
        }

        /// <summary>
        /// 取出节点所在的第一级节点
        /// </summary>
        /// <param name="tnNode"></param>
        /// <returns></returns>
        private TreeNode GetFirstLevelNode(TreeNode tnNode)
        {
            // Climbs until the node's parent is a root, so it returns the second-level ancestor,
            // and a root returns itself. Example: root R > A > B returns A for B and for A, and R
            // for R.
            TreeNode tnTemp = tnNode;
            while (tnTemp.Parent != null && tnTemp.Parent.Parent != null)
            {
                tnTemp = tnTemp.Parent;
            }
            return tnTemp;
        }
        #endregion

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // Decides per cell whether editing may start, by setting e.Cancel.
                bool boolIsNeedSubscription;

                // Rows whose NCodeApproved text is "2" are blocked from editing.
                if (grdMain.Rows[e.RowIndex].Cells["NCodeApproved"].Value.ToString().TrimEnd() == "2")
                {
                    e.Cancel = true;
                }

                if (e.RowIndex > -1 && e.ColumnIndex > -1)
                {
                    // CustomerLeaveAdvanceAmount can be edited only when the row's
                    // IsNeedSubscription is true; DBNull counts as false.
                    if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("CustomerLeaveAdvanceAmount"))
                    {
                        if (grdMain.Rows[e.RowIndex].Cells["IsNeedSubscription"].Value == DBNull.Value)
                        {
                            boolIsNeedSubscription = false;
                        }
                        else
                        {
                            boolIsNeedSubscription = Convert.ToBoolean(grdMain.Rows[e.RowIndex].Cells["IsNeedSubscription"].Value);
                        }

                        if (boolIsNeedSubscription)
                        {
                            e.Cancel = false;
                        }
                        else
                        {
                            e.Cancel = true;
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
        /// Only defers to the base validation.
        /// </summary>
        public override bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            return base.ValidateMultiInput(out bInputNotEmpty);
        }
    }
}
