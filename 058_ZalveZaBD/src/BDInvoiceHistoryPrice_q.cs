/*
 * Lets the user narrow a query by picking a node in a left-hand tree. The tree shows either
 * item-property categories or regions, with the item or customer rows of dvResult under leaf
 * categories, depending on which of two toolbar toggles is checked. A toggle change runs
 * LoadTreeData, LoadResultData and BuildTreeViewTop in that order, so ClickButtonType must already
 * be set, and the top level gets "Temp" placeholder children. tvItemCustomer_BeforeExpand fills
 * placeholders, and tvItemCustomer_AfterSelect turns the selected node into a CriteriaFilter and
 * reruns the query. On Load the top button strip gets its help menu, a "More" dropdown and an
 * overflow-aware layout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BD.Presentation;
using ZalveZa.Helper;

namespace ZalveZa.BD
{
    public partial class BDInvoiceHistoryPrice_q : ZalveZa.UIBase_Perm.UIQueryPerm
    {
        #region 行列数据定义
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 当前树的类型（物料特征/区域）
        /// </summary>
        private ButtonType ClickButtonType;

        /// <summary>
        /// 树结构数据
        /// </summary>
        private DataView dvTreeData;

        /// <summary>
        /// 结果数据
        /// </summary>
        private DataView dvResult;

        /// <summary>
        /// Maps IDs to the tree nodes built for them. BuildTreeViewTop replaces it on every rebuild
        /// and uses key 0 for the root node and -1 for the none node. Category IDs and item or
        /// customer IDs share this key space, so a later node overwrites an earlier one with the
        /// same number.
        /// </summary>
        private Dictionary<long, TreeNode> dicTreeNode;
        /// <summary>
        /// IDs of first-level nodes whose child categories have already been added, so
        /// tvItemCustomer_BeforeExpand does not rebuild them. It stays null until BuildTreeViewTop
        /// first runs and is replaced there on each rebuild.
        /// </summary>
        private List<long> loadedNodeIDs;
        /// <summary>
        /// Set by OnGetPresentationQuery; the toolbar handlers pass fixed action names to it.
        /// </summary>
        private ZalveZa.Presentation.PresentationQuery presentationQuery;
        /// <summary>
        /// Set by OnGetAdapterButton. It is null when the base returns some other adapter type, and
        /// BuildMoreButtonItems then leaves the "More" panel as designed.
        /// </summary>
        private ZalveZa.Adapter.AdapterButtonToolStrip adapterButton;
        /// <summary>
        /// Pixel gap that SetButtonAutoSize adds after each counted button, once more at the end,
        /// and to the left of the first button.
        /// </summary>
        private int buttonSpace;
        #endregion

        #region Event 响应
        /// <summary>
        /// Reflows the top button strip whenever the form is resized; errors go to
        /// WinFunction.DealWithError like most handlers here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BDInvoiceHistoryPrice_q_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                this.SetButtonAutoSize();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The help menu and the "More" dropdown are filled before SetButtonAutoSize runs, because
        /// whether pnlMore ends up visible changes the total width it measures.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BDInvoiceHistoryPrice_q_Load(object sender, EventArgs e)
        {
            try
            {
                BindHelperMenu();
                BuildMoreButtonItems();
                this.SetButtonAutoSize();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The Save, Filter, FieldShow and Taxis handlers only forward a fixed action name to
        /// presentationQuery. These names are among those BuildMoreButtonItems keeps out of the
        /// "More" list, so each of these actions appears on a single button.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("btnSave");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("btnFilter");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnFieldShow_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("btnFieldShow");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnSort_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("btnTaxis");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Reruns the query with the current criteria. Unlike the other handlers it has no
        /// try/catch, so an exception here is not passed to WinFunction.DealWithError.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            presentationQuery.PerformQuery();
        }
        #endregion

        #region 改变按钮显示的大小
        /// <summary>
        /// 按钮总宽度超过按钮面板时显示左右翻页按钮，并重排按钮位置
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetButtonAutoSize()
        {
            int totalWidth = 0;
            // 9999 is a starting value above any X a button here is placed at, so the first
            // counted control sets minLeft.
            int minLeft = 9999;

            // Hidden controls and the two TSTurnButton scroll buttons are left out of both the
            // width total and the leftmost X.
            foreach (Control control in pnlButtonNew.Controls)
            {
                if (!control.Visible)
                    continue;
                if (control.GetType() == typeof(ZalveZa.Controls.TSTurnButton))
                    continue;

                totalWidth += control.Width + buttonSpace;
                int left = control.Location.X;
                if (minLeft > left)
                {
                    minLeft = left;
                }
            }
            // One extra gap for the right margin. With buttons of width 320, 54 and 54 and a gap
            // of 5, totalWidth is 320+5+54+5+54+5+5 = 448, which fits the designed 793-pixel
            // panel.
            totalWidth += buttonSpace;

            int offset;
            // When the buttons do not fit, both scroll buttons are shown on top, the right one
            // pinned to the panel's right edge, and the strip is shifted so its leftmost button
            // starts one gap past the left scroll button.
            if (totalWidth > pnlButtonNew.Width)
            {
                btnTurnLeft.Visible = true;
                btnTurnRight.Visible = true;
                btnTurnLeft.BringToFront();
                btnTurnRight.BringToFront();
                btnTurnRight.Location = new Point(pnlButtonNew.Width - btnTurnRight.Width, 0);
                // The offset is relative to the current leftmost X, so calling this again with the
                // same layout gives an offset of 0 and the buttons do not drift on repeated
                // resizes.
                offset = btnTurnLeft.Width + buttonSpace - minLeft;
            }
            else
            {
                btnTurnLeft.Visible = false;
                btnTurnRight.Visible = false;
                // When the buttons fit, the leftmost one moves to X = buttonSpace. With the
                // designed leftmost X of 15 and a gap of 5, the offset is 5 - 15 = -10.
                offset = buttonSpace - minLeft;
            }

            // Every non-scroll control is shifted, hidden ones included, so they keep their places
            // relative to the visible ones.
            foreach (Control control in pnlButtonNew.Controls)
            {
                if (control.GetType() == typeof(ZalveZa.Controls.TSTurnButton))
                    continue;

                control.Location = new Point(control.Location.X + offset, control.Location.Y);
            }
        }

        /// <summary>
        /// 根据按钮配置生成“更多”按钮的下拉项
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildMoreButtonItems()
        {
            // Without a toolbar adapter there is no button configuration, so pnlMore keeps its
            // designer state.
            if (adapterButton == null)
            {
                return;
            }

            // RowFilter is set on ButtonConfigTable.DefaultView itself, so anything else reading
            // that default view afterwards sees the same filter.
            DataView dvConfig = adapterButton.ButtonConfigTable.DefaultView;
            // Keeps rows whose Visible is non-zero, with null counting as hidden, and whose text
            // is not a single backslash. It also drops the seven listed actions; five of them
            // (save, refresh, filter, field show, sort) already have their own buttons on this
            // form.
            dvConfig.RowFilter = "isnull(Visible,0)<>0 and MTButtonText not like '\\' and ( MTButtonAction <> 'btnOpenAdd' and MTButtonAction <> 'btnRefresh' and MTButtonAction <> 'btnFilter' and MTButtonAction <> 'btnPreview' and MTButtonAction <> 'btnTaxis' and MTButtonAction <> 'btnFieldShow' and MTButtonAction <> 'btnSave' ) ";
            DataTable dtConfig = dvConfig.ToTable();

            // With no remaining rows the "More" panel is hidden, which also removes it from
            // SetButtonAutoSize's width total.
            if (dtConfig.Rows.Count <= 0)
            {
                pnlMore.Visible = false;
                return;
            }

            ToolStripButton[] items = new ToolStripButton[dtConfig.Rows.Count];
            int count = dtConfig.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                DataRow dr = dtConfig.Rows[i];
                string buttonText = dr["MTButtonText"].ToString().TrimEnd();
                string buttonAction = dr["MTButtonAction"].ToString().TrimEnd();

                // Each item's width is its measured text width truncated to an int. A Graphics is
                // created from the form handle for each item and disposed right after measuring.
                ToolStripButton item = new ToolStripButton(buttonText);
                SizeF textSize;
                using (Graphics g = Graphics.FromHwnd(this.Handle))
                {
                    textSize = g.MeasureString(buttonText, item.Font);
                }
                item.Width = (int)textSize.Width;
                // The "Button_" prefix is 7 characters long, and MoreButtonItem_Click strips
                // exactly those 7 to recover the action name.
                item.Name = "Button_" + buttonAction;
                item.Click += new EventHandler(MoreButtonItem_Click);
                items[i] = item;
            }

            pnlMore.Visible = true;
            btnMoreNew.Items = items;
        }

        /// <summary>
        /// Recovers the action from the clicked item's Name: "Button_btnX" minus its first 7
        /// characters is "btnX", which is then run through presentationQuery.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MoreButtonItem_Click(object sender, EventArgs e)
        {
            try
            {
                string strToolStripButtonName = (sender as ToolStripButton).Name.Substring(7);
                presentationQuery.PerformAction(strToolStripButtonName);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 绑定帮助按钮的下拉菜单
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BindHelperMenu()
        {
            // The cast requires GetChildToolStripButton to return an ERPToolStripMenuItem array;
            // any other runtime type throws, and the Load handler's catch reports it.
            ZalveZa.Controls.ERPToolStripMenuItem[] menuItems = (ZalveZa.Controls.ERPToolStripMenuItem[])ZalveZa.PageCommon.HelperCenter.VideoHelper.GetChildToolStripButton(150100);
            btnHelperButton.MenuItems = menuItems;
            btnHelperButton.ResetDropDownItem();
        }
        #endregion

        #region QueryUI构造方法
        /// <summary>
        /// 返回Presentation.PresentationQuery的子类类型
        /// </summary>
        protected override Type PresentationQueryType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return typeof(ZalveZa.BD.Presentation.BDInvoiceHistoryPrice_Query);
            }
        }

        /// <summary>
        /// 返回Adapter.AdapterResult的子类类型
        /// </summary>
        protected override Type AdapterResultType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return typeof(ZalveZa.BD.Adapter.BDInvoiceHistoryPrice_Result);
            }
        }

        /// <summary>
        /// 获取QueryUI用以触发的Presentation类
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override ZalveZa.Presentation.PresentationQuery OnGetPresentationQuery()
        {
            // The instance is built from the form's PageParms and its Controls collection, and
            // kept in presentationQuery for the toolbar handlers.
            presentationQuery = new BDInvoiceHistoryPrice_Query(this.PageParms, this.Controls);
            return presentationQuery;
        }

        /// <summary>
        /// 获取QueryUI用以使用的Adapter按钮
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override ZalveZa.IAdapter.IAdapterButton OnGetAdapterButton(ZalveZa.Presentation.UIOpenButtonEventArgs e)
        {
            // The "as" cast yields null for any other adapter type, and BuildMoreButtonItems then
            // skips building the "More" list.
            adapterButton = base.OnGetAdapterButton(e) as ZalveZa.Adapter.AdapterButtonToolStrip;
            return adapterButton;
        }
        #endregion

        #region 构造树
        /// <summary>
        /// Records which tree to show before setting Checked. The CheckedChanged handler that
        /// rebuilds the tree reads ClickButtonType through LoadResultData and BuildTreeViewTop, and
        /// node expansion and selection read it later.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnTreeItemProperty_Click(object sender, EventArgs e)
        {
            try
            {
                ClickButtonType = ButtonType.btnTreeItemProperty;
                btnTreeItemProperty.Checked = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Same as the item-property click, but selects the region tree.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnTreeCustomer_Click(object sender, EventArgs e)
        {
            try
            {
                ClickButtonType = ButtonType.btnTreeCustomer;
                btnTreeCustomer.Checked = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Unhooks the other toggle's handler while this one runs, so unchecking the other toggle
        /// at the end does not start a second rebuild; finally hooks it back even after an error.
        /// 1009 goes both to LoadTreeData and to the none-node filter in BuildTreeViewTop, and the
        /// tree data must be loaded before BuildTreeViewTop reads dvTreeData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnTreeItemProperty_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.btnTreeCustomer.CheckedChanged -= new EventHandler(btnTreeCustomer_CheckedChanged);

                if (this.btnTreeItemProperty.Checked)
                {
                    LoadTreeData(1009);
                    LoadResultData();
                    BuildTreeViewTop(dvTreeData, 1009);
                    // Selecting the first top-level node raises the tree's AfterSelect event, so a
                    // query for that node's row runs right after the rebuild.
                    if (tvItemCustomer.Nodes.Count > 0)
                    {
                        tvItemCustomer.SelectedNode = tvItemCustomer.Nodes[0];
                    }
                    // The other toggle is unchecked while its handler is detached, so only this
                    // toggle's rebuild runs.
                    this.btnTreeCustomer.Checked = false;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                this.btnTreeCustomer.CheckedChanged += new EventHandler(btnTreeCustomer_CheckedChanged);
            }
        }

        /// <summary>
        /// Mirror of the item-property handler for the region tree, using 1005 for both the tree
        /// load and the none-node filter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnTreeCustomer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.btnTreeItemProperty.CheckedChanged -= new EventHandler(btnTreeItemProperty_CheckedChanged);

                if (this.btnTreeCustomer.Checked)
                {
                    LoadTreeData(1005);
                    LoadResultData();
                    BuildTreeViewTop(dvTreeData, 1005);
                    if (tvItemCustomer.Nodes.Count > 0)
                    {
                        tvItemCustomer.SelectedNode = tvItemCustomer.Nodes[0];
                    }
                    this.btnTreeItemProperty.Checked = false;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                this.btnTreeItemProperty.CheckedChanged += new EventHandler(btnTreeItemProperty_CheckedChanged);
            }
        }

        /// <summary>
        /// Loads children lazily. A non-leaf first-level node gets its whole category subtree from
        /// dvTreeData once, tracked in loadedNodeIDs. A leaf category at any depth gets its rows
        /// from dvResult on every expand, and other nodes already hold their children and return
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tvItemCustomer_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                long itemID = 0L;
                bool isLeaf = false;
                TreeNode node = e.Node;
                DataRow drNode = null;

                // Among the nodes built here only the Temp placeholders lack a Tag; they count as
                // non-leaf.
                if (node.Tag != null)
                {
                    drNode = node.Tag as DataRow;
                    isLeaf = Convert.ToBoolean(drNode["fTVNCodeIsLeaf"]);
                }

                #region 第一层级节点：已加载过或无ID的非末级节点则返回
                // First level means a top-level node, or a child of the first top-level node,
                // which BuildTreeViewTop makes the root caption node.
                bool isFirstLevel = node.Parent == null || (node.Parent.Index == 0 && node.Parent.Parent == null);
                if (isFirstLevel)
                {
                    if (node.Tag != null)
                    {
                        itemID = Convert.ToInt64(((DataRow)node.Tag)["fTVItemID"]);
                    }

                    // A non-leaf first-level node returns if it has ID 0 or was loaded before, so
                    // its existing children stay; leaf nodes fall through and are reloaded every
                    // time.
                    if ((itemID == 0L || loadedNodeIDs.Contains(itemID)) && !isLeaf)
                    {
                        return;
                    }
                }
                else if (!isLeaf)
                {
                    // Deeper non-leaf nodes received all their children when their first-level
                    // ancestor was loaded, so nothing is done for them.
                    return;
                }
                #endregion

                if (node.Tag == null)
                {
                    return;
                }

                if (isLeaf)
                {
                    #region 末级节点：挂载结果数据中的物料或客户
                    itemID = Convert.ToInt64(drNode["fTVItemID"]);
                    // Result rows are matched on RegionNCodeID in the region tree and on
                    // ItemPropertyNCodeID01 in the item-property tree; for example, leaf 25 in the
                    // item tree gives "ItemPropertyNCodeID01=25".
                    if (ClickButtonType != ButtonType.btnTreeItemProperty)
                    {
                        dvResult.RowFilter = "RegionNCodeID=" + drNode["fTVItemID"].ToString();
                    }
                    else
                    {
                        dvResult.RowFilter = "ItemPropertyNCodeID01=" + drNode["fTVItemID"].ToString();
                    }

                    // Clearing removes the Temp placeholder and any rows added by an earlier
                    // expand of this leaf.
                    node.Nodes.Clear();
                    // Only the leaf itself starts in the map, and the row filter already limits
                    // rows to its ID, so matching rows become direct children of this node. The
                    // ContainsKey check keeps a repeated child ID from throwing on Add.
                    Dictionary<long, TreeNode> parentNodes = new Dictionary<long, TreeNode>(1000);
                    parentNodes.Add(itemID, node);

                    int resultCount = dvResult.Count;
                    for (int i = 0; i < resultCount; i++)
                    {
                        DataRowView drv = dvResult[i];
                        long parentID = 0L;
                        if (ClickButtonType != ButtonType.btnTreeItemProperty)
                        {
                            parentID = Convert.ToInt64(drv["RegionNCodeID"]);
                        }
                        else
                        {
                            parentID = Convert.ToInt64(drv["ItemPropertyNCodeID01"]);
                        }

                        if (!parentNodes.ContainsKey(parentID))
                        {
                            continue;
                        }

                        string text = "";
                        long childID = 0L;
                        if (ClickButtonType != ButtonType.btnTreeItemProperty)
                        {
                            text = drv["NCodeName"].ToString().TrimEnd();
                            childID = Convert.ToInt64(drv["NCodeItemID"]);
                        }
                        else
                        {
                            text = drv["ItemNCodeName"].ToString().TrimEnd();
                            childID = Convert.ToInt64(drv["ItemNCodeID"]);
                        }

                        // Image 3 marks result rows; category nodes use 2, and the root and none
                        // nodes use 0.
                        TreeNode childNode = new TreeNode(text);
                        // AfterSelect tells these result rows from category rows because the row's
                        // table has no fTVNCodeClassID column.
                        childNode.Tag = drv.Row;
                        childNode.ImageIndex = 3;
                        childNode.SelectedImageIndex = 3;
                        parentNodes[parentID].Nodes.Add(childNode);

                        dicTreeNode[parentID] = parentNodes[parentID];
                        dicTreeNode[childID] = childNode;

                        if (!parentNodes.ContainsKey(childID))
                        {
                            parentNodes.Add(childID, childNode);
                        }
                    }
                    #endregion
                    return;
                }

                #region 非末级节点：挂载下级分类节点
                // Works on a copy so the sort below does not change the shared dvTreeData that
                // CollectLeafItemIDs filters. ToTable copies only the rows passing dvTreeData's
                // current RowFilter.
                DataView dv = dvTreeData.ToTable().Copy().DefaultView;
                tvItemCustomer.BeginUpdate();
                node.Nodes.Clear();
                // Sorting by parent ID lets one pass build several levels, because a row is
                // attached only if its parent was registered earlier. With node 10, child 12 and
                // grandchild 15 under 12, the rows for parent 10 come first and 15 lands under 12.
                // A child whose ID is lower than its parent's has its own children skipped.
                dv.Sort = "fTVParentItemID,fTVItemText";

                Dictionary<long, TreeNode> treeNodes = new Dictionary<long, TreeNode>(1000);
                treeNodes.Add(itemID, node);

                int count = dv.Count;
                for (int i = 0; i < count; i++)
                {
                    DataRowView drv = dv[i];
                    long parentID = Convert.ToInt64(drv["fTVParentItemID"]);
                    if (!treeNodes.ContainsKey(parentID))
                    {
                        continue;
                    }

                    string itemName = drv["fTVItemName"].ToString().TrimEnd();
                    long childID = Convert.ToInt64(drv["fTVItemID"]);
                    bool childIsLeaf = Convert.ToBoolean(drv["fTVNCodeIsLeaf"]);

                    string strRelateCount = "";
                    // When the tree data has a RelateCount column, the count is appended and an
                    // empty value is shown as 0: "Steel" with 5 gives "Steel(5)", and with null
                    // gives "Steel(0)".
                    if (dv.Table.Columns.Contains("RelateCount"))
                    {
                        strRelateCount = drv["RelateCount"].ToString().TrimEnd();
                    }

                    string text = itemName;
                    if (dv.Table.Columns.Contains("RelateCount"))
                    {
                        text = text + "(" + (strRelateCount == "" ? "0" : strRelateCount) + ")";
                    }

                    TreeNode childNode = new TreeNode(text);
                    childNode.Tag = drv.Row;
                    childNode.ImageIndex = 2;
                    childNode.SelectedImageIndex = 2;
                    // Only leaf categories get a Temp placeholder, so they show an expand sign and
                    // load their rows on expand; non-leaf children receive their own children in
                    // this same pass.
                    if (childIsLeaf)
                    {
                        BuildTreeViewPropertyName(childNode.Nodes, 0L, null);
                    }
                    treeNodes[parentID].Nodes.Add(childNode);

                    // Records both ends in dicTreeNode; the parent entry is rewritten with the
                    // same node for each of its children.
                    dicTreeNode[parentID] = treeNodes[parentID];
                    dicTreeNode[childID] = childNode;

                    if (!treeNodes.ContainsKey(childID))
                    {
                        treeNodes.Add(childID, childNode);
                    }
                }

                tvItemCustomer.EndUpdate();
                // Marks this first-level node as loaded, so the next expand keeps the subtree
                // built here.
                loadedNodeIDs.Add(itemID);
                #endregion
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Turns the selected node into Qry.CriteriaFilter and reruns the query. A result row
        /// filters by its own ID, and a category by the IDs of all leaf categories under it; when
        /// none are found, the node text decides between the null filter and an empty filter. A
        /// node matching none of these cases runs no query and leaves the previous filter in place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tvItemCustomer_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Reads the query object through the base's QueryPresentation property, cast to
                // this screen's query type.
                BDInvoiceHistoryPrice_Query Qry = this.QueryPresentation as BDInvoiceHistoryPrice_Query;

                TreeNode node = e.Node;
                // Temp placeholders have no Tag, so selecting one does nothing.
                if (node.Tag == null)
                {
                    return;
                }

                DataRow dr = (DataRow)node.Tag;

                if (ClickButtonType == ButtonType.btnTreeItemProperty)
                {
                    // A row without an fTVNCodeClassID column comes from dvResult and filters by
                    // its ItemNCodeID, for example "ItemNCodeID=42".
                    if (!dr.Table.Columns.Contains("fTVNCodeClassID"))
                    {
                        string itemId = dr["ItemNCodeID"].ToString();
                        Qry.CriteriaFilter = "ItemNCodeID=" + itemId;
                        Qry.PerformQuery();
                        return;
                    }

                    string itemPropertyIds = "";
                    // For a non-leaf category 10 whose leaf children are 11 and 12, ids becomes
                    // "11,12" and the filter "ItemPropertyNCodeID01 in(11,12)"; a leaf category
                    // gives just its own ID.
                    CollectLeafItemIDs(dr, ref itemPropertyIds);
                    if (itemPropertyIds != "")
                    {
                        Qry.CriteriaFilter = "ItemPropertyNCodeID01 in(" + itemPropertyIds + ")";
                        Qry.PerformQuery();
                    }
                    else if (node.Text.Contains("无类别"))
                    {
                        // No leaf IDs were found. Text containing "无类别" selects rows whose
                        // ItemPropertyNCodeID01 is null.
                        Qry.CriteriaFilter = "ItemPropertyNCodeID01 is null";
                        Qry.PerformQuery();
                    }
                    else if (node.Text.Contains("物料类别"))
                    {
                        // Text containing "物料类别", the root caption, clears the filter so every row
                        // is queried. The root carries the first top-level row by ShowSeq, so this
                        // branch only runs when that row yields no leaf IDs.
                        Qry.CriteriaFilter = "";
                        Qry.PerformQuery();
                    }
                }
                else
                {
                    if (!dr.Table.Columns.Contains("fTVNCodeClassID"))
                    {
                        // In the region tree a dvResult row filters the CustomerNCodeID column by
                        // its NCodeItemID.
                        string customerId = dr["NCodeItemID"].ToString();
                        Qry.CriteriaFilter = "CustomerNCodeID=" + customerId;
                        Qry.PerformQuery();
                        return;
                    }

                    string regionIds = "";
                    CollectLeafItemIDs(dr, ref regionIds);
                    if (regionIds != "")
                    {
                        // Same leaf collection as the item tree, applied to RegionNCodeID.
                        Qry.CriteriaFilter = "RegionNCodeID in(" + regionIds + ")";
                        Qry.PerformQuery();
                    }
                    else if (node.Text.StartsWith("无区域"))
                    {
                        // StartsWith is used here, so the node text must begin with "无区域" for the
                        // null filter to apply.
                        Qry.CriteriaFilter = "RegionNCodeID is null";
                        Qry.PerformQuery();
                    }
                    else if (node.Text.StartsWith("区域"))
                    {
                        // The root caption "区域" clears the filter, with the same ShowSeq condition
                        // as the item tree.
                        Qry.CriteriaFilter = "";
                        Qry.PerformQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 递归收集节点下所有末级分类的ID，以逗号分隔
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CollectLeafItemIDs(DataRow drNode, ref string ids)
        {
            if (drNode == null)
            {
                return;
            }

            long itemID = Convert.ToInt64(drNode["fTVItemID"]);
            if (Convert.ToInt32(drNode["fTVNCodeIsLeaf"]) == 1)
            {
                // IDs are comma-joined: the first is added bare and later ones after a comma,
                // giving for example "11,12,20".
                if (ids != "")
                {
                    ids = ids + ",";
                }
                ids = ids + itemID;
                return;
            }

            // A non-leaf row recurses into each child row found by filtering dvTreeData on
            // fTVParentItemID.
            dvTreeData.RowFilter = "fTVParentItemID=" + itemID;
            foreach (DataRowView drv in dvTreeData)
            {
                CollectLeafItemIDs(drv.Row, ref ids);
            }
            // Clearing the filter on return means dvTreeData.ToTable() in
            // tvItemCustomer_BeforeExpand copies every row rather than only the last filtered set.
            dvTreeData.RowFilter = "";
        }

        /// <summary>
        /// 读取树结构数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadTreeData(int classID)
        {
            // Builds a one-row IN table carrying the session ID, login name and class ID as the
            // stored procedure's input.
            DataTable dtIn = new DataTable("IN");
            dtIn.Columns.Add("SessionID", typeof(long));
            dtIn.Columns.Add("LoginName", typeof(string));
            dtIn.Columns.Add("NCodeClassID", typeof(int));

            DataRow dr = dtIn.NewRow();
            dr["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
            dr["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
            dr["NCodeClassID"] = classID;
            dtIn.Rows.Add(dr);
            // AcceptChanges leaves the input row in the Unchanged state before it is sent.
            dtIn.AcceptChanges();

            DataView dvOut = null;
            DataSet dsOut = null;
            // The procedure fills dvOut through the ref argument, and that view replaces
            // dvTreeData for the next tree build.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000300, dtIn, ref dvOut, ref dsOut);
            dvTreeData = dvOut;
        }

        /// <summary>
        /// 读取结果数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadResultData()
        {
            // ClickButtonType picks one of two view queries. BeforeExpand reads RegionNCodeID,
            // NCodeName and NCodeItemID from the region tree's rows, and ItemPropertyNCodeID01,
            // ItemNCodeName and ItemNCodeID from the item tree's rows.
            if (ClickButtonType != ButtonType.btnTreeItemProperty)
            {
                dvResult = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(31100, "");
            }
            else
            {
                dvResult = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1001600, "");
            }
        }

        /// <summary>
        /// 构造树的顶层节点
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BuildTreeViewTop(DataView dvResult, int mifTVNCodeClassID)
        {
            // The dvResult parameter hides the field of the same name, so every dvResult here is
            // the view passed in (dvTreeData from both callers). Its RowFilter and Sort are
            // changed in place; at the end the filter is cleared but the last Sort stays.
            dicTreeNode = new Dictionary<long, TreeNode>();
            DataView dvChildData = new DataView(dvResult.ToTable());
            tvItemCustomer.Nodes.Clear();
            tvItemCustomer.BeginUpdate();
            dvResult.RowFilter = "fTVParentItemID=0";
            dvResult.Sort = "ShowSeq asc";
            // A fresh list means every first-level node loads its subtree again after a rebuild.
            loadedNodeIDs = new List<long>(50);
            tvItemCustomer.Nodes.Clear();
            // Only top-level rows, those with parent ID 0, remain; with none, the tree stays
            // empty.
            dvResult.RowFilter = "fTVParentItemID = 0 ";
            if (dvResult.Count == 0)
            {
                tvItemCustomer.EndUpdate();
                return;
            }

            #region 挂载目录节点
            string strItemPropertyName = "";
            if (ClickButtonType == ButtonType.btnTreeItemProperty)
            {
                strItemPropertyName = "物料类别";
            }
            else
            {
                strItemPropertyName = "区域";
            }

            // The root node shows a fixed caption and carries the first top-level row in ShowSeq
            // order as its Tag, which AfterSelect uses.
            TreeNode treenode = new TreeNode(strItemPropertyName);
            treenode.ImageIndex = 0;
            treenode.SelectedImageIndex = 0;
            treenode.Tag = dvResult[0].Row;
            tvItemCustomer.Nodes.Add(treenode);
            dicTreeNode[0L] = treenode;
            #endregion

            #region 挂载“无”分类节点
            // ToTable copies only the top-level rows passing the current filter. The copy is then
            // narrowed to rows whose NCode ends with "_无" and whose fTVNCodeClassID equals the
            // class ID passed in, and only the first match becomes the none node.
            DataView dvNone = dvResult.ToTable().Copy().DefaultView;
            dvNone.RowFilter = "fTVParentItemID = 0 and NCode like '%_无' and fTVNCodeClassID = " + mifTVNCodeClassID;
            string noneNodeName = "";
            if (dvNone.Count > 0)
            {
                DataRowView drvNone = dvNone[0];
                noneNodeName = drvNone["fTVItemText"].ToString().TrimEnd();
                string strNoneCount = "";
                if (dvResult.Table.Columns.Contains("RelateCount"))
                {
                    strNoneCount = drvNone["RelateCount"].ToString().TrimEnd();
                }
                // The none node always gets a count suffix, "(0)" when RelateCount is missing or
                // empty: text "X" with a count of 3 becomes "X(3)".
                noneNodeName = noneNodeName + "(" + (strNoneCount == "" ? "0" : strNoneCount) + ")";

                TreeNode noneNode = new TreeNode(noneNodeName);
                noneNode.Tag = drvNone.Row;
                noneNode.ImageIndex = 0;
                noneNode.SelectedImageIndex = 0;
                tvItemCustomer.Nodes.Add(noneNode);
                dicTreeNode[-1L] = noneNode;
            }
            #endregion

            #region 挂载第一层级节点
            // Sorted so non-leaf rows come before leaf rows, then by parent and text. The none row
            // is also a top-level row, so it is listed again here unless its IsTopNode flag is
            // set.
            dvResult.Sort = "fTVNCodeIsLeaf,fTVParentItemID,fTVItemText";
            int count = dvResult.Count;
            for (int i = 0; i < count; i++)
            {
                DataRowView drItemInfoShow = dvResult[i];
                // IsTopNode rows are skipped only when the column exists.
                if (dvResult.Table.Columns.Contains("IsTopNode") && Convert.ToBoolean(drItemInfoShow["IsTopNode"]))
                {
                    continue;
                }

                string itemName = drItemInfoShow["fTVItemName"].ToString().TrimEnd();
                string strRelateCount = "";
                if (dvResult.Table.Columns.Contains("RelateCount"))
                {
                    strRelateCount = drItemInfoShow["RelateCount"].ToString().TrimEnd();
                }
                long itemID = Convert.ToInt64(drItemInfoShow["fTVItemID"]);

                string treenodeName = itemName;
                if (dvResult.Table.Columns.Contains("RelateCount"))
                {
                    treenodeName = treenodeName + "(" + (strRelateCount == "" ? "0" : strRelateCount) + ")";
                }

                TreeNode node = new TreeNode(treenodeName);
                node.Tag = drItemInfoShow.Row;
                node.ImageIndex = 2;
                node.SelectedImageIndex = 2;
                tvItemCustomer.Nodes.Add(node);

                dicTreeNode[itemID] = node;

                // Every first-level node, leaf or not, gets a Temp child so it shows an expand
                // sign; the real children come from tvItemCustomer_BeforeExpand.
                BuildTreeViewPropertyName(node.Nodes, itemID, dvChildData);
            }
            #endregion

            tvItemCustomer.EndUpdate();
            treenode.Expand();
            // Clearing the filter restores the full view for CollectLeafItemIDs and for the copy
            // that BeforeExpand takes.
            dvResult.RowFilter = "";
        }

        /// <summary>
        /// 添加临时子节点，展开时再加载下级
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildTreeViewPropertyName(TreeNodeCollection nodex, long ItemID, DataView dvChild)
        {
            // Adds one untagged "Temp" node; having no Tag makes AfterSelect ignore it and
            // BeforeExpand return without loading.
            TreeNode tnode = new TreeNode("Temp");
            nodex.Add(tnode);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Releases the designer container, when present, before calling the base Dispose.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// 初始化UI布局结构
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDInvoiceHistoryPrice_q));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tvItemCustomer = new System.Windows.Forms.TreeView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnTreeItemProperty = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnTreeCustomer = new ZalveZa.Controls.ERPToolButtonPerm();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlButtonNew = new System.Windows.Forms.Panel();
            this.pnlMore = new ZalveZa.Controls.TSButtonPanel();
            this.btnMoreNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnTurnRight = new ZalveZa.Controls.TSTurnButton();
            this.btnTurnLeft = new ZalveZa.Controls.TSTurnButton();
            this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
            this.btnSaveNew = new ZalveZa.Controls.TSImageButtonNew();
            this.lineShape2 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnCloseNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBillTaxis = new ZalveZa.Controls.TSImageButtonNew();
            this.lineShape1 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnFilterNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlHelper = new ZalveZa.Controls.TSButtonPanel();
            this.btnHelperButton = new ZalveZa.Controls.TSImageButtonNew();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.pnlButtonNew.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.pnlHelper.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Location = new System.Drawing.Point(0, 129);
            // 
            // pnlButton
            // 
            this.pnlButton.Location = new System.Drawing.Point(0, 89);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tvItemCustomer);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 173);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(193, 376);
            this.panel1.TabIndex = 12;
            // 
            // tvItemCustomer
            // 
            this.tvItemCustomer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvItemCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvItemCustomer.Location = new System.Drawing.Point(0, 35);
            this.tvItemCustomer.Name = "tvItemCustomer";
            this.tvItemCustomer.Size = new System.Drawing.Size(193, 341);
            this.tvItemCustomer.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnTreeItemProperty,
            this.btnTreeCustomer});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(193, 35);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnTreeItemProperty
            // 
            this.btnTreeItemProperty.ButtonOperationCode = null;
            this.btnTreeItemProperty.Checked = true;
            this.btnTreeItemProperty.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnTreeItemProperty.Image = ((System.Drawing.Image)(resources.GetObject("btnTreeItemProperty.Image")));
            this.btnTreeItemProperty.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTreeItemProperty.Name = "btnTreeItemProperty";
            this.btnTreeItemProperty.Size = new System.Drawing.Size(45, 32);
            this.btnTreeItemProperty.Text = "";
            this.btnTreeItemProperty.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnTreeCustomer
            // 
            this.btnTreeCustomer.ButtonOperationCode = null;
            this.btnTreeCustomer.Image = ((System.Drawing.Image)(resources.GetObject("btnTreeCustomer.Image")));
            this.btnTreeCustomer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTreeCustomer.Name = "btnTreeCustomer";
            this.btnTreeCustomer.Size = new System.Drawing.Size(45, 32);
            this.btnTreeCustomer.Text = "";
            this.btnTreeCustomer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(193, 173);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 376);
            this.splitter1.TabIndex = 13;
            this.splitter1.TabStop = false;
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.pnlHelper);
            this.pnlButtonNew.Controls.Add(this.pnlMore);
            this.pnlButtonNew.Controls.Add(this.btnTurnRight);
            this.pnlButtonNew.Controls.Add(this.btnTurnLeft);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 0);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(793, 89);
            this.pnlButtonNew.TabIndex = 15;
            // 
            // pnlMore
            // 
            this.pnlMore.BackColor = System.Drawing.Color.Transparent;
            this.pnlMore.Controls.Add(this.btnMoreNew);
            this.pnlMore.IsMouseEnter = false;
            this.pnlMore.Location = new System.Drawing.Point(395, 2);
            this.pnlMore.Name = "pnlMore";
            this.pnlMore.PanelText = "";
            this.pnlMore.Size = new System.Drawing.Size(54, 81);
            this.pnlMore.TabIndex = 8;
            // 
            // btnMoreNew
            // 
            this.btnMoreNew.BackColor = System.Drawing.Color.Transparent;
            this.btnMoreNew.ButtomText = "更多";
            this.btnMoreNew.ButtonStyle = 0;
            this.btnMoreNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnMoreNew.DropDown = true;
            this.btnMoreNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnMoreNew.Image = ((System.Drawing.Image)(resources.GetObject("btnMoreNew.Image")));
            this.btnMoreNew.ItemCollection = null;
            this.btnMoreNew.Items = null;
            this.btnMoreNew.Location = new System.Drawing.Point(3, 2);
            this.btnMoreNew.MenuItems = null;
            this.btnMoreNew.Name = "btnMoreNew";
            this.btnMoreNew.Size = new System.Drawing.Size(48, 58);
            this.btnMoreNew.TabIndex = 0;
            this.btnMoreNew.UseVisualStyleBackColor = true;
            // 
            // btnTurnRight
            // 
            this.btnTurnRight.Location = new System.Drawing.Point(469, 0);
            this.btnTurnRight.Name = "btnTurnRight";
            this.btnTurnRight.Size = new System.Drawing.Size(12, 87);
            this.btnTurnRight.TabIndex = 7;
            this.btnTurnRight.TurnDirection = ZalveZa.Controls.TurnDirection.Right;
            this.btnTurnRight.UseVisualStyleBackColor = true;
            // 
            // btnTurnLeft
            // 
            this.btnTurnLeft.Location = new System.Drawing.Point(0, 0);
            this.btnTurnLeft.Name = "btnTurnLeft";
            this.btnTurnLeft.Size = new System.Drawing.Size(12, 87);
            this.btnTurnLeft.TabIndex = 6;
            this.btnTurnLeft.Text = "tsTurnButton1";
            this.btnTurnLeft.TurnDirection = ZalveZa.Controls.TurnDirection.Left;
            this.btnTurnLeft.UseVisualStyleBackColor = true;
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuery.Controls.Add(this.btnSaveNew);
            this.pnlQuery.Controls.Add(this.lineShape2);
            this.pnlQuery.Controls.Add(this.btnCloseNew);
            this.pnlQuery.Controls.Add(this.btnFieldShow);
            this.pnlQuery.Controls.Add(this.btnBillTaxis);
            this.pnlQuery.Controls.Add(this.lineShape1);
            this.pnlQuery.Controls.Add(this.btnFilterNew);
            this.pnlQuery.Controls.Add(this.btnRefreshNew);
            this.pnlQuery.IsMouseEnter = false;
            this.pnlQuery.Location = new System.Drawing.Point(15, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelText = "";
            this.pnlQuery.Size = new System.Drawing.Size(320, 81);
            this.pnlQuery.TabIndex = 0;
            // 
            // btnSaveNew
            // 
            this.btnSaveNew.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveNew.ButtomText = "保存";
            this.btnSaveNew.ButtonStyle = 0;
            this.btnSaveNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnSaveNew.DropDown = false;
            this.btnSaveNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnSaveNew.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveNew.Image")));
            this.btnSaveNew.ItemCollection = null;
            this.btnSaveNew.Items = null;
            this.btnSaveNew.Location = new System.Drawing.Point(259, 2);
            this.btnSaveNew.MenuItems = null;
            this.btnSaveNew.Name = "btnSaveNew";
            this.btnSaveNew.Size = new System.Drawing.Size(58, 58);
            this.btnSaveNew.TabIndex = 9;
            this.btnSaveNew.Text = "tsImageButtonNew1";
            this.btnSaveNew.UseVisualStyleBackColor = true;
            // 
            // lineShape2
            // 
            this.lineShape2.Line1Color = System.Drawing.Color.White;
            this.lineShape2.Line2Color = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(213)))));
            this.lineShape2.Location = new System.Drawing.Point(255, 5);
            this.lineShape2.Name = "lineShape2";
            this.lineShape2.Size = new System.Drawing.Size(2, 52);
            this.lineShape2.TabIndex = 8;
            this.lineShape2.Text = "tsDoubleLineShape1";
            // 
            // btnCloseNew
            // 
            this.btnCloseNew.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseNew.ButtomText = "关闭";
            this.btnCloseNew.ButtonStyle = 0;
            this.btnCloseNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnCloseNew.DropDown = false;
            this.btnCloseNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnCloseNew.Image = ((System.Drawing.Image)(resources.GetObject("btnCloseNew.Image")));
            this.btnCloseNew.ItemCollection = null;
            this.btnCloseNew.Items = null;
            this.btnCloseNew.Location = new System.Drawing.Point(3, 2);
            this.btnCloseNew.MenuItems = null;
            this.btnCloseNew.Name = "btnCloseNew";
            this.btnCloseNew.Size = new System.Drawing.Size(48, 58);
            this.btnCloseNew.TabIndex = 7;
            this.btnCloseNew.Text = "tsImageButtonNew1";
            this.btnCloseNew.UseVisualStyleBackColor = true;
            // 
            // btnFieldShow
            // 
            this.btnFieldShow.BackColor = System.Drawing.Color.Transparent;
            this.btnFieldShow.ButtomText = "列表格式";
            this.btnFieldShow.ButtonStyle = 1;
            this.btnFieldShow.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFieldShow.DropDown = false;
            this.btnFieldShow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFieldShow.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldShow.Image")));
            this.btnFieldShow.ItemCollection = null;
            this.btnFieldShow.Items = null;
            this.btnFieldShow.Location = new System.Drawing.Point(168, 27);
            this.btnFieldShow.MenuItems = null;
            this.btnFieldShow.Name = "btnFieldShow";
            this.btnFieldShow.Size = new System.Drawing.Size(85, 22);
            this.btnFieldShow.TabIndex = 6;
            this.btnFieldShow.Text = "tsImageButtonNew2";
            this.btnFieldShow.UseVisualStyleBackColor = true;
            // 
            // btnBillTaxis
            // 
            this.btnBillTaxis.BackColor = System.Drawing.Color.Transparent;
            this.btnBillTaxis.ButtomText = "排序(I)";
            this.btnBillTaxis.ButtonStyle = 1;
            this.btnBillTaxis.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnBillTaxis.DropDown = false;
            this.btnBillTaxis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnBillTaxis.Image = ((System.Drawing.Image)(resources.GetObject("btnBillTaxis.Image")));
            this.btnBillTaxis.ItemCollection = null;
            this.btnBillTaxis.Items = null;
            this.btnBillTaxis.Location = new System.Drawing.Point(168, 2);
            this.btnBillTaxis.MenuItems = null;
            this.btnBillTaxis.Name = "btnBillTaxis";
            this.btnBillTaxis.Size = new System.Drawing.Size(85, 22);
            this.btnBillTaxis.TabIndex = 5;
            this.btnBillTaxis.Text = "tsImageButtonNew1";
            this.btnBillTaxis.UseVisualStyleBackColor = true;
            // 
            // lineShape1
            // 
            this.lineShape1.Line1Color = System.Drawing.Color.White;
            this.lineShape1.Line2Color = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(213)))));
            this.lineShape1.Location = new System.Drawing.Point(103, 5);
            this.lineShape1.Name = "lineShape1";
            this.lineShape1.Size = new System.Drawing.Size(2, 52);
            this.lineShape1.TabIndex = 4;
            this.lineShape1.Text = "tsDoubleLineShape1";
            // 
            // btnFilterNew
            // 
            this.btnFilterNew.BackColor = System.Drawing.Color.Transparent;
            this.btnFilterNew.ButtomText = "查询";
            this.btnFilterNew.ButtonStyle = 0;
            this.btnFilterNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFilterNew.DropDown = false;
            this.btnFilterNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFilterNew.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterNew.Image")));
            this.btnFilterNew.ItemCollection = null;
            this.btnFilterNew.Items = null;
            this.btnFilterNew.Location = new System.Drawing.Point(107, 2);
            this.btnFilterNew.MenuItems = null;
            this.btnFilterNew.Name = "btnFilterNew";
            this.btnFilterNew.Size = new System.Drawing.Size(58, 58);
            this.btnFilterNew.TabIndex = 1;
            this.btnFilterNew.UseVisualStyleBackColor = true;
            // 
            // btnRefreshNew
            // 
            this.btnRefreshNew.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshNew.ButtomText = "刷新";
            this.btnRefreshNew.ButtonStyle = 0;
            this.btnRefreshNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnRefreshNew.DropDown = false;
            this.btnRefreshNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnRefreshNew.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshNew.Image")));
            this.btnRefreshNew.ItemCollection = null;
            this.btnRefreshNew.Items = null;
            this.btnRefreshNew.Location = new System.Drawing.Point(53, 2);
            this.btnRefreshNew.MenuItems = null;
            this.btnRefreshNew.Name = "btnRefreshNew";
            this.btnRefreshNew.Size = new System.Drawing.Size(48, 58);
            this.btnRefreshNew.TabIndex = 0;
            this.btnRefreshNew.UseVisualStyleBackColor = true;
            // 
            // pnlHelper
            // 
            this.pnlHelper.BackColor = System.Drawing.Color.Transparent;
            this.pnlHelper.Controls.Add(this.btnHelperButton);
            this.pnlHelper.IsMouseEnter = false;
            this.pnlHelper.Location = new System.Drawing.Point(338, 2);
            this.pnlHelper.Name = "pnlHelper";
            this.pnlHelper.PanelText = "";
            this.pnlHelper.Size = new System.Drawing.Size(54, 81);
            this.pnlHelper.TabIndex = 9;
            // 
            // btnHelperButton
            // 
            this.btnHelperButton.BackColor = System.Drawing.Color.Transparent;
            this.btnHelperButton.ButtomText = "関丙";
            this.btnHelperButton.ButtonStyle = 0;
            this.btnHelperButton.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnHelperButton.DropDown = true;
            this.btnHelperButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnHelperButton.Image = ((System.Drawing.Image)(resources.GetObject("btnHelperButton.Image")));
            this.btnHelperButton.ItemCollection = null;
            this.btnHelperButton.Items = null;
            this.btnHelperButton.Location = new System.Drawing.Point(-1, 2);
            this.btnHelperButton.MenuItems = null;
            this.btnHelperButton.Name = "btnHelperButton";
            this.btnHelperButton.Size = new System.Drawing.Size(58, 58);
            this.btnHelperButton.TabIndex = 0;
            this.btnHelperButton.UseVisualStyleBackColor = true;
            // 
            // BDInvoiceHistoryPrice_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "BDInvoiceHistoryPrice_q";
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.splitter1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.pnlHelper.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region 组件创建
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ToolStrip toolStrip1;

        /// <summary>
        /// 物料
        /// </summary>
        private ZalveZa.Controls.ERPToolButtonPerm btnTreeItemProperty;

        /// <summary>
        /// 客户
        /// </summary>
        private ZalveZa.Controls.ERPToolButtonPerm btnTreeCustomer;
        /// <summary>
        /// The single TreeView used for both trees; BuildTreeViewTop clears it on each toggle.
        /// </summary>
        private System.Windows.Forms.TreeView tvItemCustomer;

        /// <summary>
        /// 按钮面板_顶部
        /// </summary>
        private System.Windows.Forms.Panel pnlButtonNew;
        /// <summary>
        /// Hidden by BuildMoreButtonItems when no configured action remains for the "More" list.
        /// </summary>
        private ZalveZa.Controls.TSButtonPanel pnlMore;
        /// <summary>
        /// Receives the generated "More" items in BuildMoreButtonItems.
        /// </summary>
        private ZalveZa.Controls.TSImageButtonNew btnMoreNew;
        /// <summary>
        /// Scroll buttons shown only when the strip overflows. SetButtonAutoSize recognizes them by
        /// their exact type and leaves them out of the width total and the shift.
        /// </summary>
        private ZalveZa.Controls.TSTurnButton btnTurnRight;
        private ZalveZa.Controls.TSTurnButton btnTurnLeft;
        /// <summary>
        /// The leftmost group at design time, at X 15, which SetButtonAutoSize first measures as
        /// minLeft.
        /// </summary>
        private ZalveZa.Controls.TSButtonPanel pnlQuery;
        private ZalveZa.Controls.TSImageButtonNew btnSaveNew;
        private ZalveZa.Controls.TSDoubleLineShape lineShape2;
        private ZalveZa.Controls.TSImageButtonNew btnCloseNew;
        private ZalveZa.Controls.TSImageButtonNew btnFieldShow;
        private ZalveZa.Controls.TSImageButtonNew btnBillTaxis;
        private ZalveZa.Controls.TSDoubleLineShape lineShape1;
        private ZalveZa.Controls.TSImageButtonNew btnFilterNew;
        private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;
        private ZalveZa.Controls.TSButtonPanel pnlHelper;
        /// <summary>
        /// Receives the help menu items in BindHelperMenu.
        /// </summary>
        private ZalveZa.Controls.TSImageButtonNew btnHelperButton;
        #endregion
    }
}
