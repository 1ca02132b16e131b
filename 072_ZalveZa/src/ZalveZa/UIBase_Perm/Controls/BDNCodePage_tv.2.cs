/*
 * Handles the context-menu commands and label editing for this control's tree view, which is held
 * in tvList. Each selected node's Tag is expected to hold a DataRow, and handlers read columns
 * such as fTVItemID, fTVParentItemID, NCodeClassID and fTVNCodeClassID from it. Commands that
 * change data open a modal screen through CreateScreenForm and ShowDialogCommon, then call
 * ReBuldTreeView. Renaming runs in two steps: PrepareNodeLabelEdit puts the stored name or text
 * into the node when editing starts, and ApplyNodeRename checks the new label and saves it. Every
 * handler sends its exceptions to ExceptionDeal rather than letting them escape.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZalveZa.PERef.NCode;
using ZalveZa.StyleResource.Common;
using ZalveZa.UIControl.Controls;

namespace ZalveZa.UIBase_Perm.Controls
{
    /// <summary>
    /// 编码定义基本页的树视图显示控件。
    /// </summary>
    public partial class BDNCodePage_tv : UserControl
    {
        #region 树视图事件处理

        #region 树视图根节点右键菜单

        /// <summary>
        /// 菜单项“全部展开”处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExpandAllNodes(object sender, EventArgs e)
        {
            try
            {
                tvList.ExpandAll();
            }
            catch (Exception ex)
            {
                ExceptionDeal(ex);
            }
        }

        /// <summary>
        /// 菜单项“全部折叠”处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CollapseAllNodes(object sender, EventArgs e)
        {
            try
            {
                tvList.CollapseAll();
            }
            catch (Exception ex)
            {
                ExceptionDeal(ex);
            }
        }

        /// <summary>
        /// 菜单项“转到节点”处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowGoToDialog(object sender, EventArgs e)
        {
            try
            {
                // The go-to dialog receives this control itself along with classNameById;
                // OpenWindowCommon prepares it before ShowDialogCommon displays it.
                BDTreeViewGoTo bdTVGoTo = new BDTreeViewGoTo(this, classNameById);
                OpenWindowCommon(bdTVGoTo);

                ShowDialogCommon(bdTVGoTo);
            }
            catch (Exception ex)
            {
                ExceptionDeal(ex);
            }
        }

        #endregion 树视图根节点右键菜单

        #region 树视图中间节点右键菜单

        /// <summary>
        /// 菜单项“转移节点”处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TransferSelectedNode(object sender, EventArgs e)
        {
            DataRow tmpRow = null;
            string criteria = "";
            long classBizObjID = 0;
            long itemId = 0;
            string screenId = "";

            try
            {
                // A Tag holding something other than a DataRow makes the cast below throw
                // InvalidCastException, which the catch block passes to ExceptionDeal.
                if (mSelectedTreeNode == null || mSelectedTreeNode.Tag == null)
                {
                    ShowMssage("请选择有效的树节点进行移动！");
                    return;
                }

                tmpRow = (DataRow)mSelectedTreeNode.Tag;
                if (tmpRow == null)
                {
                    return;
                }

                criteria = "";
                // Both IDs are read as text and passed through TrimEndChars and SureLong. The
                // class ID chooses the screen, and the item ID goes to the form and is used to
                // select the node again afterwards.
                classBizObjID = SureLong(TrimEndChars(tmpRow["NCodeClassID"].ToString(), new char[0]));
                itemId = SureLong(TrimEndChars(tmpRow["fTVItemID"].ToString(), new char[0]));

                // Maps the node's class ID to a screen ID string. For example, 2067 gives "10066",
                // the same as 2061 and 2068. An unlisted class such as 7 gives an empty string,
                // which is still passed as the _BizObjID value.
                switch (classBizObjID)
                {
                    case 1005:
                        screenId = "10015";
                        break;
                    case 1:
                        screenId = "10014";
                        break;
                    case 1009:
                        screenId = "10020";
                        break;
                    case 2061:
                    case 2067:
                    case 2068:
                        screenId = "10066";
                        break;
                    case 2062:
                        screenId = "10110";
                        break;
                    case 2012:
                        screenId = "10194";
                        break;
                    case 2071:
                        screenId = "10246";
                        break;
                    default:
                        screenId = "";
                        break;
                }

                // The first element is the form number as a string, followed by name/value pairs:
                // _BizObjID, NCodeItemID, NCodeClassID, TransferType "1" and CustomCriteria, which
                // is always empty here.
                object form = CreateScreenForm(new string[] { 31016.ToString(), "_BizObjID", screenId, "NCodeItemID", itemId.ToString(), "NCodeClassID", classBizObjID.ToString(), "TransferType", "1", "CustomCriteria", criteria });
                InitDialogCommon(form);
                ShowDialogCommon(form);

                // After the dialog closes, the tree is rebuilt and SelectNodeByItemID selects the
                // node with the same fTVItemID again, so the selection follows the item ID rather
                // than the old node object.
                ReBuldTreeView();
                SelectNodeByItemID(itemId);
            }
            catch (Exception ex)
            {
                ExceptionDeal(ex);
            }
        }

        /// <summary>
        /// 菜单项“移动节点”处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveSelectedNode(object sender, EventArgs e)
        {
            DataRow tmpRow = null;
            string criteria = "";
            long classBizObjID = 0;

            try
            {
                // Uses the same guard and message as the transfer handler.
                if (mSelectedTreeNode == null || mSelectedTreeNode.Tag == null)
                {
                    ShowMssage("请选择有效的树节点进行移动！");
                    return;
                }

                tmpRow = (DataRow)mSelectedTreeNode.Tag;
                if (tmpRow == null)
                {
                    return;
                }

                criteria = "";
                classBizObjID = SureLong(TrimEndChars(tmpRow["NCodeClassID"].ToString(), new char[0]));

                // Unlike the transfer form, this one gets only the class ID, with no _BizObjID or
                // NCodeItemID. The tree is rebuilt afterwards, but no node is selected again.
                object form = CreateScreenForm(new string[] { 31038.ToString(), "NCodeClassID", classBizObjID.ToString(), "TransferType", "1", "CustomCriteria", criteria });
                InitDialogCommon(form);
                ShowDialogCommon(form);

                ReBuldTreeView();
            }
            catch (Exception ex)
            {
                ExceptionDeal(ex);
            }
        }

        #endregion 树视图中间节点右键菜单

        #region 树视图终端节点右键菜单

        /// <summary>
        /// 菜单项“删除”处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteSelectedNode(object sender, EventArgs e)
        {
            try
            {
                // With no selection the command does nothing and shows no message, unlike transfer
                // and move.
                if (mSelectedTreeNode != null)
                {
                    DeleteTreeNode(mSelectedTreeNode);
                }
            }
            catch (Exception ex)
            {
                ExceptionDeal(ex);
            }
        }

        /// <summary>
        /// 菜单项“刷新”处理（折叠树视图）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshCollapsedTree(object sender, EventArgs e)
        {
            try
            {
                // This refresh only collapses the tree. It loads no data and does not rebuild.
                tvList.CollapseAll();
            }
            catch (Exception ex)
            {
                ExceptionDeal(ex);
            }
        }

        /// <summary>
        /// 菜单项“重命名”处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginRenameNode(object sender, EventArgs e)
        {
            DataRow tmpRow = null;
            int isUserDefine = 0;
            string itemText = "", itemName = "";

            try
            {
                if (mSelectedTreeNode == null || mSelectedTreeNode.Tag == null)
                {
                    return;
                }

                tmpRow = (DataRow)mSelectedTreeNode.Tag;
                if (tmpRow == null)
                {
                    return;
                }

                // In DisplayMode 1, 2 or 5 the editor starts from fTVItemText, and in other modes
                // from fTVItemName. isUserDefine starts at 1, so a row without a ClassIsUserDefine
                // column is never blocked.
                if (DisplayMode == 1 || DisplayMode == 2 || DisplayMode == 5)
                {
                    isUserDefine = 1;
                    if (tmpRow.Table.Columns.Contains("ClassIsUserDefine"))
                    {
                        isUserDefine = SureInt(tmpRow["ClassIsUserDefine"]);

                        // The rename is refused only when fTVParentItemID is 0 and
                        // ClassIsUserDefine is 0 together. A parent of 0 with flag 1, or a parent
                        // of 5 with flag 0, can both be renamed.
                        if (SureLong(TrimEndChars(tmpRow["fTVParentItemID"].ToString(), new char[0])) == 0L && isUserDefine == 0)
                        {
                            ShowWarningMessage("该编码项目无法重命名！");
                            return;
                        }
                    }

                    itemText = (string)NormalizeText(tmpRow["fTVItemText"].ToString());
                    // The node text is replaced with the normalized stored value before BeginEdit,
                    // so the editor opens on the raw field rather than the node's display text.
                    mSelectedTreeNode.Text = itemText;
                    mSelectedTreeNode.BeginEdit();
                }
                else
                {
                    itemName = (string)NormalizeText(tmpRow["fTVItemName"].ToString());
                    mSelectedTreeNode.Text = itemName;
                    mSelectedTreeNode.BeginEdit();
                }
            }
            catch (Exception ex)
            {
                ExceptionDeal(ex);
            }
        }

        /// <summary>
        /// 菜单项“刷新编码分类”处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshNodeClass(object sender, EventArgs e)
        {
            int fTVNCodeClassID = 0;

            try
            {
                if (tvList.SelectedNode != null)
                {
                    // The Tag is cast with as. If it is not a DataRow, indexing the null result
                    // throws NullReferenceException, which is passed to ExceptionDeal. The class
                    // ID read here decides which nodes LoadCodeNodes reloads.
                    fTVNCodeClassID = SureInt((tvList.SelectedNode.Tag as DataRow)["fTVNCodeClassID"]);

                    LoadCodeNodes(fTVNCodeClassID);
                }
            }
            catch (Exception ex)
            {
                ExceptionDeal(ex);
            }
        }

        #endregion 树视图终端节点右键菜单

        #region 树视图基本功能处理

        /// <summary>
        /// 树视图数据加载
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadTreeData2(object sender, EventArgs e)
        {
            long tempID = 0;
            string where = "";
            string fields = "";
            string filter = "";
            DataView dv = null;

            try
            {
                // A class ID of zero or less, or TreeType 1 or 5, opens NCodeClassForbList_q and
                // then raises dataRefreshed with null arguments if anyone has subscribed. Any
                // other case opens the screen form for the current class.
                if (TVNCodeClassID <= 0 || TreeType == 1 || TreeType == 5)
                {
                    ShowDialogCommon(new NCodeClassForbList_q());

                    if (dataRefreshed != null)
                    {
                        dataRefreshed(this, null);
                    }
                }
                else
                {
                    ShowDialogCommon(CreateScreenForm(new string[] { 31007.ToString(), "_BizObjID", "375", "NCodeClassID", TVNCodeClassID.ToString() }));
                }

                // tempID is used only for TreeType 0 or 3. Class 2082 is fetched as 1009 from
                // GetNCodeTVDataBySP, while other IDs pass through unchanged; for example, 1005
                // stays 1005.
                tempID = TVNCodeClassID;

                if (TreeType == 0 || TreeType == 3)
                {
                    TreeViewDataSource = GetNCodeTVDataBySP(1000300, tempID == 2082L ? 1009L : tempID);
                    ReBuldTreeView();
                }
                else if (TreeType == 1 || TreeType == 5)
                {
                    where = "";
                    // The field list includes ClassIsUserDefine and NCodeLevel, which
                    // BeginRenameNode and ApplyNodeRename look for with Columns.Contains. The
                    // string contains embedded line breaks and spaces.
                    fields = "fTVItemID,fTVParentItemID,fTVItemText,fTVItemName,NCodeNameFull,\r\n                                BizObjID,fTVNCodeClassID,fTVNCodeIsLeaf,NCodeForbidden,\r\n                                Description,ShowSeq,ShowType,ClassIsUserDefine,NCodeLevel";

                    object query = CreateDataQuery(30100, fields, where);
                    // TreeType 1 and 5 filter on ShowType 90. TreeType 2 uses CreateClassDataQuery
                    // with no field list and filters on ShowType 91. For any other TreeType the
                    // dialog is still shown, but TreeViewDataSource is left unchanged and the tree
                    // is not rebuilt.
                    filter = "ShowType = 90";
                    SetQueryFilter(query, filter);
                    // The query is turned into a table by ViewToTable, and its default view is
                    // cast to DataView and stored as TreeViewDataSource before the rebuild.
                    dv = (DataView)GetDefaultView(ViewToTable(query));

                    TreeViewDataSource = dv;
                    ReBuldTreeView();
                }
                else if (TreeType == 2)
                {
                    where = "";

                    object query = CreateClassDataQuery(30100, where);
                    filter = "ShowType = 91";
                    SetQueryFilter(query, filter);
                    dv = (DataView)GetDefaultView(ViewToTable(query));

                    TreeViewDataSource = dv;
                    ReBuldTreeView();
                }
            }
            catch (Exception ex)
            {
                ExceptionDeal(ex);
            }
        }

        /// <summary>
        /// 重新加载节点列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReloadNodeList(object sender, EventArgs e)
        {
            try
            {
                // The dialog is chosen by class ID alone, without the TreeType check in
                // LoadTreeData2. The tree is then rebuilt from the existing TreeViewDataSource,
                // which is not fetched again.
                if (TVNCodeClassID > 0)
                {
                    ShowDialogCommon(CreateScreenForm(new string[] { 31007.ToString(), "_BizObjID", "375", "NCodeClassID", TVNCodeClassID.ToString() }));
                }
                else
                {
                    ShowDialogCommon(new NCodeClassForbList_q());

                    if (dataRefreshed != null)
                    {
                        dataRefreshed(this, null);
                    }
                }

                ReBuldTreeView();
            }
            catch (Exception ex)
            {
                ExceptionDeal(ex);
            }
        }

        /// <summary>
        /// 树视图重命名名称之后处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyNodeRename(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                // A null Label means the edit was cancelled. Returning without setting CancelEdit
                // keeps the text that PrepareNodeLabelEdit put in the node.
                if (e.Label == null)
                {
                    return;
                }
                // A blank label cancels the edit, so the node keeps its text from before the edit,
                // and nothing is saved.
                if ((string)TrimEndChars(e.Label, new char[0]) == "")
                {
                    ShowMssage("名称不能为空！");

                    e.CancelEdit = true;
                    return;
                }
                DataRow tmpRow = (DataRow)e.Node.Tag;
                if (tmpRow != null)
                {
                    long fTVItemID = SureLong(tmpRow["fTVItemID"].ToString());

                    int fTVNCodeClassID = SureInt(tmpRow["fTVNCodeClassID"].ToString());
                    // When the row has no NCodeLevel column, className stays 1, so the rename
                    // always goes to RenameNCode.
                    int className = 1;//规格
                    if (tmpRow.Table.Columns.Contains("NCodeLevel"))
                    {
                        className = SureInt(tmpRow["NCodeLevel"].ToString());
                    }

                    string NName = (string)NormalizeText(e.Label);

                    // This inner try keeps a failed rename from reaching the outer handler. Both
                    // paths end in ExceptionDeal, and CancelEdit is not set, so the node still
                    // takes the typed label.
                    try
                    {
                        // Only a level-0 row in DisplayMode 1, 2 or 5 renames the whole class by
                        // fTVNCodeClassID. For example, level 0 in DisplayMode 3 renames the
                        // single item by fTVItemID with ClassId.
                        if (className == 0 && (DisplayMode == 1 || DisplayMode == 2 || DisplayMode == 5))
                        {
                            RenameNCodeClass(fTVNCodeClassID, NName);
                        }
                        else
                        {
                            RenameNCode(fTVItemID, NName, ClassId);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionDeal(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionDeal(ex);
            }
        }

        /// <summary>
        /// 树视图开始重命名名称处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrepareNodeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            DataRow tmpRow;
            string oldName, oldText;
            try
            {
                // Nodes whose Tag is not a DataRow are edited with their current text unchanged.
                if (e.Node.Tag is DataRow)
                {
                    tmpRow = (DataRow)e.Node.Tag;
                    oldName = (string)TrimEndChars(tmpRow["fTVItemName"].ToString(), new char[0]);
                    oldText = (string)TrimEndChars(tmpRow["fTVItemText"].ToString(), new char[0]);

                    // Uses the same DisplayMode split as BeginRenameNode, so the editor shows the
                    // trimmed stored text or name rather than the displayed label.
                    if (DisplayMode == 1 || DisplayMode == 2 || DisplayMode == 5)
                    {
                        e.Node.Text = oldText;
                    }
                    else
                    {
                        e.Node.Text = oldName;
                    }

                    // The IsTopNode column is optional. HandleTopNodeEdit runs only when the
                    // column exists and IsTopNode accepts its value.
                    if (tmpRow.Table.Columns.Contains("IsTopNode") && IsTopNode(tmpRow["IsTopNode"]))
                    {
                        HandleTopNodeEdit(e.Node);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionDeal(ex);
            }
        }

        #endregion 树视图基本功能处理

        #endregion 树视图事件处理
    }//BDNCodePage_tv
}
