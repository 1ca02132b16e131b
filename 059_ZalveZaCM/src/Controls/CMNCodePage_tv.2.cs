/*
 * Handles the tree view's right-click menu, node label editing and selection for code and
 * code-class rows whose DataRow sits in each node's Tag. A right-click builds a fresh context menu
 * for the clicked node and records it in mSelectedTreeNode (and tvList.SelectedNode); the menu
 * handlers read that node afterwards. Renaming runs in three steps: the menu handler fills in the
 * raw name and calls BeginEdit, BeforeLabelEdit sets the editable text, and AfterLabelEdit sends
 * the new name to RenameNCodeClass or RenameNCode. TreeTypeNO values 1, 2 and 5 choose the
 * fTVItemText column and the class-level rules, while other values use fTVItemName. Move and
 * unforbid open modal dialogs and then rebuild the tree.
 */
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using System.Data;


namespace ZalveZa.CM.Controls
{
    public partial class CMNCodePage_tv : UserControl
    {
        #region NCode

        #region 事件

        //编码右键菜单-节点移动,编码分类右键菜单-节点变更
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void miTVForm_mListNodeMove_MouseClick(object sender, EventArgs e)
        {
            DataRow mDataRow;
            string sWhere;
            long mClassType;
            long mItemID;
            string gUserFunctionID;
            try
            {

                // mSelectedTreeNode is only set by a right-click in tvList_NodeMouseClick, so
                // choosing this item before any right-click stops here with a message.
                if(this.mSelectedTreeNode == null || this.mSelectedTreeNode.Tag == null)
                {
                    GlobalHandle.ShowMessageBox("请选择有效的树节点进行移动！");
                    return;
                }

                mDataRow = (DataRow)this.mSelectedTreeNode.Tag;
                if(mDataRow == null)
                    return;

                sWhere = "";

                // Both ids are read from the row before the dialog opens, so the selection can
                // still be restored by id after the tree is rebuilt.
                mClassType = GlobalHandle.ConvertToLong(mDataRow["NCodeClassID"].ToString().Trim());
                mItemID = GlobalHandle.ConvertToLong(mDataRow["fTVItemID"].ToString().Trim());
                gUserFunctionID = "";
                // Maps the row's class id to the function id sent as _BizObjID. For example, 2061,
                // 2067 and 2068 all give "10066". A class id not listed keeps the empty string set
                // just above.
                switch(mClassType)
                {
                    case 1005:
                        gUserFunctionID = "10015";
                        break;

                    case 1:
                        gUserFunctionID = "10014";
                        break;

                    case 1009:
                        gUserFunctionID = "10020";
                        break;

                    case 2061:
                    case 2067:
                    case 2068:
                        gUserFunctionID = "10066";
                        break;

                    case 2062:
                        gUserFunctionID = "10110";
                        break;

                    case 2012:
                        gUserFunctionID = "10194";
                        break;

                    case 2071:
                        gUserFunctionID = "10246";
                        break;
                }

                // The dialog takes one leading value, "31016", followed by name/value pairs.
                // TransferType is fixed at "1" and CustomCriteria passes sWhere, which this
                // handler never changes.
                NCodeTransfer_q oNCodeTransfer_q = new NCodeTransfer_q(new string[] {
                    "31016",
                    "_BizObjID", gUserFunctionID,
                    "NCodeItemID", mItemID.ToString(),
                    "NCodeClassID", mClassType.ToString(),
                    "TransferType", "1",
                    "CustomCriteria", sWhere });
                // InitData runs before ShowDialog. Because ShowDialog is modal, the rebuild below
                // waits until the dialog has closed, whatever result it returns.
                oNCodeTransfer_q.InitData();
                oNCodeTransfer_q.ShowDialog();

                // The selection is restored by the item id read earlier, not by keeping the old
                // node object.
                ReBuldTreeView();

                //定位刚移动的节点
                SelectNodeByItemID(mItemID);
            }
            catch(Exception oException)
            {
                // Every handler here sends exceptions to ShowException, so a failure is shown to
                // the user instead of leaving the event handler.
                ShowException(oException);
            }
        }

        //编码右键菜单-删除，编码分类右键菜单-删除
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void miTVForm_mListRemove_MouseClick(object sender, EventArgs e)
        {
            try
            {
                // This only detaches the node recorded by the last right-click from the tree; it
                // does nothing if there has been no right-click yet.
                if(this.mSelectedTreeNode != null)
                    this.mSelectedTreeNode.Remove();
            }
            catch(Exception oException)
            {
                ShowException(oException);
            }
        }

        //编码右键菜单-显示全部
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void miTVForm_mListShowAllTree_MouseClick(object sender, EventArgs e)
        {
            try
            {
                // Expands every node in the whole tree, not just the selected branch.
                this.tvList.ExpandAll();
            }
            catch(Exception oException)
            {
                ShowException(oException);
            }
        }

        //编码右键菜单-重命名
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void miTVForm_mListRename_MouseClick(object sender, EventArgs e)
        {
            DataRow tmpDataRow;
            int NCodeClassType;
            string OldName, NewName;
            try
            {
                if(mSelectedTreeNode != null)
                {
                    if(this.mSelectedTreeNode.Tag == null)
                        return;

                    tmpDataRow = (DataRow)this.mSelectedTreeNode.Tag;
                    if(tmpDataRow == null)
                        return;

                    // Tree types 1, 2 and 5 edit the fTVItemText value and may refuse the rename;
                    // all other types edit fTVItemName.
                    if(this.TreeTypeNO == 1 || this.TreeTypeNO == 2 || this.TreeTypeNO == 5)
                    {
                        NCodeClassType = 1;
                        // NCodeClassType starts at 1, so a row without a ClassIsUserDefine column
                        // is never refused. It is refused only when fTVParentItemID is 0 and
                        // ClassIsUserDefine is 0. For example, parent 0 with flag 0 is blocked,
                        // but parent 0 with flag 1 may be renamed.
                        if(tmpDataRow.Table.Columns.Contains("ClassIsUserDefine"))
                        {
                            NCodeClassType = GlobalHandle.ConvertToInt(tmpDataRow["ClassIsUserDefine"]);
                            if(GlobalHandle.ConvertToLong(tmpDataRow["fTVParentItemID"].ToString().Trim()) == 0 && NCodeClassType == 0)
                            {
                                GlobalHandle.ShowMessageBox("该编码项目无法重命名！");
                                return;
                            }
                        }

                        OldName = (string)GlobalHandle.GetNotNullVlaue((this.mSelectedTreeNode.Tag as DataRow)["fTVItemText"].ToString());
                        // Setting the raw stored name first means the edit box shows that name
                        // rather than the node's display text. BeginEdit then raises
                        // BeforeLabelEdit and, when editing ends, AfterLabelEdit.
                        this.mSelectedTreeNode.Text = OldName;
                        this.mSelectedTreeNode.BeginEdit();
                    }
                    else
                    {
                        NewName = (string)GlobalHandle.GetNotNullVlaue((this.mSelectedTreeNode.Tag as DataRow)["fTVItemName"].ToString());
                        this.mSelectedTreeNode.Text = NewName;
                        this.mSelectedTreeNode.BeginEdit();
                    }
                }
            }
            catch(Exception oException)
            {
                ShowException(oException);
            }
        }

        //编码右键菜单-禁用,编码分类右键菜单-禁用
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void miTVFrom_mListForbidden_MouseClick(object sender, EventArgs e)
        {
            try
            {
                int iClassId;

                if(this.tvList.SelectedNode != null)
                {
                    // This reads tvList.SelectedNode rather than mSelectedTreeNode. The
                    // right-click handler sets both to the same node. The class id comes from
                    // fTVNCodeClassID and is passed to Forbidden.
                    iClassId = GlobalHandle.ConvertToInt((this.tvList.SelectedNode.Tag as DataRow)["fTVNCodeClassID"]);
                    Forbidden(iClassId);
                }
            }
            catch(Exception oException)
            {
                ShowException(oException);
            }
        }


        //编码右键菜单-反禁用
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void miTVForm_mListUnForbidden_MouseClick(object sender, EventArgs e)
        {
            try
            {
                // After the modal dialog closes, subscribers to ReGetDataSourceEventHandler are
                // told to reload the data first, and only then is the tree rebuilt from it.
                NCodeClassForbList_q oNCodeClassForbList_q = new NCodeClassForbList_q();
                oNCodeClassForbList_q.ShowDialog();

                if(this.ReGetDataSourceEventHandler != null)
                    ReGetDataSourceEventHandler(this, null);

                ReBuldTreeView();

            }
            catch(Exception oException)
            {
                ShowException(oException);
            }
        }

        //编码右键菜单-重命名
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tvList_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                // Label is null when the user cancels the edit, so nothing is renamed.
                if(e.Label == null)
                    return;

                // A name that is only whitespace is rejected, and CancelEdit puts the node's
                // earlier text back.
                if(e.Label.Trim() == "")
                {
                    GlobalHandle.ShowMessageBox("名称不能为空！");
                    e.CancelEdit = true;
                    return;
                }

                DataRow _current = (DataRow)e.Node.Tag;

                if(_current != null)
                {
                    long iTreeViewItemID = GlobalHandle.ConvertToLong(_current["fTVItemID"].ToString());
                    int iClassItem = GlobalHandle.ConvertToInt(_current["fTVNCodeClassID"].ToString());
                    int NCodeClassType = 1;

                    // NCodeLevel defaults to 1 when the column is missing. Only a level-0 row in
                    // tree types 1, 2 or 5 renames the class, by fTVNCodeClassID. Every other case
                    // renames the code by fTVItemID under miTVNCodeClassID. For example, level 0
                    // in type 2 calls RenameNCodeClass, while level 0 in type 3 calls RenameNCode.
                    if(_current.Table.Columns.Contains("NCodeLevel"))
                    {
                        NCodeClassType = GlobalHandle.ConvertToInt(_current["NCodeLevel"].ToString());
                    }

                    string name = (string)GlobalHandle.GetNotNullVlaue(e.Label);

                    // A failing rename is only reported here. CancelEdit is not set on this path,
                    // so the node keeps the typed label.
                    try
                    {
                        if(NCodeClassType == 0 && (this.TreeTypeNO == 1 || this.TreeTypeNO == 2 || this.TreeTypeNO == 5))
                        {
                            RenameNCodeClass(iClassItem, name);
                        }
                        else
                            RenameNCode(iTreeViewItemID, name, this.miTVNCodeClassID);
                    }
                    catch(Exception oException)
                    {
                        ShowException(oException);
                    }
                }

            }
            catch(Exception oException)
            {
                ShowException(oException);
            }
        }

        //编码右键菜单-重命名
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tvList_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            DataRow tmpDataRow;
            string OldName, NewName;
            try
            {
                // Nodes whose Tag is not a DataRow keep their current text for editing.
                if(e.Node.Tag is DataRow)
                {
                    tmpDataRow = (DataRow)e.Node.Tag;

                    NewName = tmpDataRow["fTVItemName"].ToString().Trim();
                    OldName = tmpDataRow["fTVItemText"].ToString().Trim();

                    // This uses the same column choice as the rename menu handler, so an edit
                    // started any other way still shows the matching stored name.
                    if(this.TreeTypeNO == 1 || this.TreeTypeNO == 2 || this.TreeTypeNO == 5)
                    {
                        e.Node.Text = OldName;
                    }
                    else
                    {
                        e.Node.Text = NewName;
                    }
                }
            }
            catch(Exception oException)
            {
                ShowException(oException);
            }
        }

        /// <summary>
        /// On a right-click, builds the context menu from the clicked row's leaf flag, ShowType and
        /// NCodeLevel, then records the node as the target for the menu handlers. Other mouse
        /// buttons do nothing after the row is read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tvList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            DataRow _dataRow;
            int ShowType;
            bool IsLeaf;
            string sNodeText;
            int iLevel = 0;

            try
            {
                // Defaults apply when the Tag is not a DataRow or a column is missing: the node is
                // treated as a leaf with ShowType 0 and level 0.
                IsLeaf = true;
                ShowType = 0;
                sNodeText = e.Node.Text;

                _dataRow = e.Node.Tag as DataRow;
                if(_dataRow != null)
                {
                    if(_dataRow.Table.Columns.Contains("fTVNCodeIsLeaf"))
                    {
                        IsLeaf = GlobalHandle.CBool(_dataRow["fTVNCodeIsLeaf"]);
                    }

                    if(_dataRow.Table.Columns.Contains("ShowType"))
                    {
                        ShowType = GlobalHandle.ConvertToInt(_dataRow["ShowType"]);
                    }

                    if(_dataRow.Table.Columns.Contains("NCodeLevel"))
                    {
                        iLevel = GlobalHandle.ConvertToInt(_dataRow["NCodeLevel"]);
                    }
                }

                //鼠标右键
                if((e.Button & MouseButtons.Right) != MouseButtons.Right)
                    return;

                // A new strip is created on every right-click, while the same button items are
                // reused in each one.
                this.cxmClick = new ContextMenuStrip();

                // Leaf nodes in tree types 1, 2 and 5 get rename, remove, add-child and unforbid;
                // other leaf nodes get six items, including move. Non-leaf nodes depend on
                // ShowType: 90 gives rename and remove, plus forbid only at level 0; 91 adds
                // add-child; any other value gives the two show items and add-child.
                if(IsLeaf)
                {
                    if(this.TreeTypeNO == 1 || this.TreeTypeNO == 2 || this.TreeTypeNO == 5)
                    {
                        this.cxmClick.Items.AddRange(new ToolStripItem[] { btnRename, btnRemove, btnAddChild, btnUnForbidden });
                    }
                    else
                    {
                        this.cxmClick.Items.AddRange(new ToolStripItem[] { btnShowAllNode, btnShowThisAll, btnAddChild, btnNodeMove, btnRename, btnRemove });
                    }
                }
                else
                {
                    switch(ShowType)
                    {
                        case 90:
                            this.cxmClick.Items.AddRange(new ToolStripItem[] { btnRename, btnRemove });
                            if(iLevel == 0)
                            {
                                this.cxmClick.Items.Add(btnForbidden);
                            }
                            break;

                        case 91:
                            this.cxmClick.Items.AddRange(new ToolStripItem[] { btnRename, btnRemove, btnAddChild });
                            break;

                        default:
                            this.cxmClick.Items.AddRange(new ToolStripItem[] { btnShowAllNode, btnShowThisAll, btnAddChild });
                            break;
                    }
                }

                // Labels and widths are set again on every right-click. btnAddChild's label ends
                // with the clicked node's text, so it changes per node.
                btnShowAllNode.Text = "";
                btnShowAllNode.Width = 50;
                btnShowThisAll.Text = "";
                btnShowThisAll.Width = 50;
                btnAddChild.Text = "" + sNodeText;
                btnAddChild.Width = 50;
                btnNodeMove.Text = "";
                btnNodeMove.Width = 50;
                btnRename.Text = "";
                btnRename.Width = 50;
                btnRemove.Text = "";
                btnRemove.Width = 50;

                // Both selection fields are set before the menu opens, because the menu handlers
                // read one or the other.
                this.tvList.SelectedNode = e.Node;
                this.mSelectedTreeNode = (TreeNode)e.Node;
                e.Node.ContextMenuStrip = this.cxmClick;
                this.cxmClick.Show();
            }
            catch(Exception oException)
            {
                ShowException(oException);
            }
        }

        /// <summary>
        /// Each selection change passes the newly selected node and the event args to
        /// UpdateBLenthtText.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tvList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                UpdateBLenthtText((TreeNode)e.Node, e);

            }
            catch(Exception oException)
            {
                ShowException(oException);
            }
        }

        #endregion

        #endregion

    }
}
