/*
 * Shows factory series as a tree loaded from two view queries, with a right-click menu that opens
 * add, edit, copy and delete actions for the node under the cursor. TSBuildTreeView fills the tree
 * and stores a DataRow in each node's Tag, and every menu action reads its IDs from that Tag row,
 * runs a dialog or stored procedure, then rebuilds the whole tree. Selecting a node whose row has
 * an ItemNCodeID column raises TSSelectedFactorySeriesChanged to the host. Tree events and the
 * image list are set up only in OnLoad. TSBuildTreeView must run before LstSelectFactorySeries or
 * DefaultSelectFactorySeries is used, because both start from Nodes[0].
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.Rpt;
using ZalveZa.Styles;
using ZalveZa.BD.SLDoorGlass.Args;

namespace ZalveZa.BD.SLDoorGlass
{
    public class TSFactorySeries_tv : UserControl
    {
        /// <summary>
        /// Node most recently checked by the user, set in the AfterCheck handler and reset to null
        /// when a node is unchecked.
        /// </summary>
        private TreeNode m_CurEditings = null;
        //将外部调用的 TreeView.AfterSelect 事件重写为新的事件
        public event TSSelectedFactorySeriesHandler TSSelectedFactorySeriesChanged;
        //定义是否有子级
        public bool mbIsHasChildren = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView tv_MarsFactorySeries;
        private System.Windows.Forms.ContextMenuStrip cms_MarsFactorySeries;
        private System.Windows.Forms.ToolStripMenuItem tsmi_MarsAddRoot;
        private System.Windows.Forms.ToolStripMenuItem tsmi_MarsAddItem;
        private System.Windows.Forms.ToolStripMenuItem tsmi_MarsEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmi_MarsSeriesDelete;
        private System.Windows.Forms.ToolStripMenuItem tsmi_MarsFactorySeriesDelete;
        private System.Windows.Forms.ToolStripMenuItem 编辑物料;
        private System.Windows.Forms.ToolStripMenuItem tsmi_MarsCopyFactorySeries;

        public TSFactorySeries_tv()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Tree event handlers are attached here rather than in the constructor, so checks and
        /// selections made before the control loads raise no events.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.tv_MarsFactorySeries.MouseDown += new MouseEventHandler(tv_MarsFactorySeries_MouseDown);
            this.tv_MarsFactorySeries.AfterSelect += new TreeViewEventHandler(tv_MarsFactorySeries_AfterSelect);
            this.tv_MarsFactorySeries.AfterCheck += new TreeViewEventHandler(tv_MarsFactorySeries_AfterCheck);
            this.tv_MarsFactorySeries.HideSelection = false;
            // Images are added in a fixed order, so their positions are the indices used by
            // TSBuildTreeView: nodes use 3 normally and 1 when selected or when they have
            // children.
            this.tv_MarsFactorySeries.ImageList = new ImageList();
            this.tv_MarsFactorySeries.ImageList.ImageSize = Sheet.Images.TVCodeTop.Size;
            this.tv_MarsFactorySeries.ImageList.Images.Add(Sheet.Images.TVCodeWarehouse);
            this.tv_MarsFactorySeries.ImageList.Images.Add(Sheet.Images.TVFiscalPeriodOpen);
            this.tv_MarsFactorySeries.ImageList.Images.Add(Sheet.Images.TVCodeItem);
            this.tv_MarsFactorySeries.ImageList.Images.Add(Sheet.Images.TVCodeChild);
        }

        /// <summary>
        /// Passes straight through to the inner tree, so a host can turn on checkboxes before using
        /// LstSelectFactorySeries.
        /// </summary>
        public bool CheckBoxes
        {
            get { return this.tv_MarsFactorySeries.CheckBoxes; }
            set { this.tv_MarsFactorySeries.CheckBoxes = value; }
        }

        /// <summary>
        /// Builds a new list on each read, holding the FactorySeriesID of every checked leaf under
        /// the first top-level node; checked nodes that have children are not included.
        /// </summary>
        public List<long> LstSelectFactorySeries
        {
            get
            {
                List<long> Leafs = new List<long>();
                get_LeafFactorySeries(this.tv_MarsFactorySeries.Nodes[0], ref Leafs);
                return Leafs;
            }
        }

        /// <summary>
        /// Write-only: checks each leaf whose FactorySeriesID equals the value and leaves the other
        /// nodes' check states unchanged.
        /// </summary>
        public long DefaultSelectFactorySeries
        {
            set
            {
                set_SelectNode((TreeNode)this.tv_MarsFactorySeries.Nodes[0], value);
            }
        }
        /// <summary>
        /// Depth-first walk: a node with children only recurses, so only leaves are tested, and a
        /// leaf is added only if it has a Tag and is checked. Results are appended to the caller's
        /// list in tree order.
        /// </summary>
        private void get_LeafFactorySeries(TreeNode pNode, ref List<long> LeafCodes)
        {
            if ((pNode.Nodes.Count > 0))
            {
                foreach (TreeNode child in pNode.Nodes)
                {
                    get_LeafFactorySeries(child, ref LeafCodes);
                }
            }
            else if ((pNode.Tag != null))
            {
                if (pNode.Checked)
                {
                    // Assumes the Tag is a DataRow with a FactorySeriesID column; a DBNull value
                    // there makes Convert.ToInt64 throw.
                    long nCurCode = Convert.ToInt64(((System.Data.DataRow)(pNode.Tag))["FactorySeriesID"]);
                    LeafCodes.Add(nCurCode);
                }
            }
        }

        /// <summary>
        /// Same depth-first walk as get_LeafFactorySeries, but it sets Checked instead of reading
        /// it; more than one leaf is checked if several share the ID.
        /// </summary>
        private void set_SelectNode(TreeNode pNode, long nData)
        {
            if ((pNode.Nodes.Count > 0))
            {
                foreach (TreeNode child in pNode.Nodes)
                {
                    set_SelectNode(child, nData);
                }
            }
            else if ((pNode.Tag != null))
            {
                long nCurCode = Convert.ToInt64(((System.Data.DataRow)(pNode.Tag))["FactorySeriesID"]);
                if ((nCurCode == nData))
                {
                    // Setting Checked raises AfterCheck, whose handler then selects this node,
                    // which in turn can raise AfterSelect and the public event.
                    pNode.Checked = true;
                }
            }
        }

        /// <summary>
        /// Rebuilds the tree from scratch: it clears the nodes, reloads both views, links rows to
        /// parents through a dictionary keyed by FactorySeriesID, and adds the root to the tree
        /// only after the loop finishes.
        /// </summary>
        public void TSBuildTreeView()
        {
            this.tv_MarsFactorySeries.Nodes.Clear();
            #region 当使用数据库有漏洞的情况下,完善树状结构;
            System.Data.DataView dvTree = (System.Data.DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1102100, "");
            // The second view supplies richer rows for the Tag; it is filtered per node below by
            // FactorySeriesID.
            System.Data.DataView dvSeries = (System.Data.DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1001600, "FactorySeriesID is not null");
            // A row is attached only if its parent was placed earlier, so order matters. Example:
            // rows (id 3, parent 9) and (id 9, parent 12) sort as 3 before 9, so id 3 finds no
            // parent and is skipped along with its descendants.
            dvTree.Sort = "ParentFactorySeriesID asc,FactorySeriesIsLeaf asc,FactorySeriesID asc";

            Dictionary<long, TreeNode> dicMenu = new Dictionary<long, TreeNode>();
            TreeNode rootNode = new TreeNode("厂家型材系列");
            // Key 0 stands for "no parent", so top-level rows hang under this untagged root; a row
            // whose own FactorySeriesID is 0 would make Add below throw.
            dicMenu.Add(0, rootNode);

            foreach (System.Data.DataRowView item in dvTree)
            {
                TreeNode newNode;
                long currentCode = Convert.ToInt64(item["FactorySeriesID"]);
                long parentCode;
                // A null parent is treated as 0 so the row attaches to the root.
                if (item["ParentFactorySeriesID"] == System.DBNull.Value)
                    parentCode = 0;
                else
                    parentCode = Convert.ToInt64(item["ParentFactorySeriesID"]);
                string text = item["FactorySeriesName"].ToString().TrimEnd();

                // Rows whose parent has not been placed yet are dropped without any message.
                if (!dicMenu.ContainsKey(parentCode))
                    continue;

                newNode = new TreeNode();
                newNode.Text = text;
                // RowFilter is reassigned on every pass, so dvSeries holds only the current ID's
                // rows for the next two lines.
                dvSeries.RowFilter = "FactorySeriesID=" + currentCode;
                // The Tag prefers the matching row from the second view and falls back to the tree
                // row, so the columns a node's Tag offers depend on which view it came from.
                if (dvSeries.Count > 0)
                    newNode.Tag = dvSeries[0].Row;
                else
                    newNode.Tag = item.Row;
                newNode.SelectedImageIndex = 1;
                newNode.ImageIndex = 3;
                //菜单的话，加入到上级中去
                dicMenu[parentCode].Nodes.Add(newNode);
                // A repeated FactorySeriesID makes Dictionary.Add throw; because the tree was
                // already cleared and the root is not yet added, the control is then left empty.
                dicMenu.Add(currentCode, newNode);
                // The parent's icon is switched to index 1 once it gains its first child.
                dicMenu[parentCode].ImageIndex = 1;
                dicMenu[parentCode].SelectedImageIndex = 1;
            }
            this.tv_MarsFactorySeries.Nodes.Add(rootNode);
            #endregion
            this.tv_MarsFactorySeries.ExpandAll();
            // Selecting the root raises AfterSelect, but its null Tag makes that handler return
            // without raising the public event.
            this.tv_MarsFactorySeries.SelectedNode = rootNode;
        }

        #region 选中事件
        /// <summary>
        /// Keeps one checked node at a time: on a check it records the node, unchecks the other
        /// top-level nodes and selects the checked one.
        /// </summary>
        private void tv_MarsFactorySeries_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node.Checked == true)
                {
                    m_CurEditings = e.Node;
                    // Detached while other nodes are unchecked so that setting Checked does not
                    // re-enter this handler; it is reattached afterwards.
                    this.tv_MarsFactorySeries.AfterCheck -= new TreeViewEventHandler(this.tv_MarsFactorySeries_AfterCheck);
                    foreach (TreeNode child in this.tv_MarsFactorySeries.Nodes)
                    {
                        if (child == e.Node)
                            continue;
                        child.Checked = false;
                    }
                    this.tv_MarsFactorySeries.SelectedNode = e.Node;
                    this.tv_MarsFactorySeries.AfterCheck += new TreeViewEventHandler(this.tv_MarsFactorySeries_AfterCheck);

                }
                else
                {
                    m_CurEditings = null;
                }
            }
            catch (Exception ex) { WinFunction.DealWithError(ex); }
        }
        #endregion
        #region 选中事件
        /// <summary>
        /// Turns a tree selection into TSSelectedFactorySeriesChanged, carrying the ID, trimmed
        /// name and the full row; nodes without a Tag are ignored.
        /// </summary>
        private void tv_MarsFactorySeries_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node.Tag == null)
                    return;

                DataRow dataRow = e.Node.Tag as System.Data.DataRow;
                //确认og调用方法存在
                if (dataRow.Table.Columns.Contains("ItemNCodeID") == false)
                    return;

                //厂家产品系列ID
                long FactorySeriesID;
                //厂家产品系列名称
                string FactorySeriesName;

                FactorySeriesID = Convert.ToInt64(dataRow["FactorySeriesID"]);
                FactorySeriesName = dataRow["FactorySeriesName"].ToString().TrimEnd();

                if (this.TSSelectedFactorySeriesChanged != null)
                {
                    TSSelectedFactorySeriesArgs e1 = new TSSelectedFactorySeriesArgs(FactorySeriesID, FactorySeriesName, true, dataRow);
                    TSSelectedFactorySeriesChanged(this, e1);
                }
            }
            catch (Exception ex) { WinFunction.DealWithError(ex); }
        }
        #endregion

        #region 节点选中后右键菜单事件
        /// <summary>
        /// Opens frmEditItemSeries for the selected node's FactorySeriesID, or 0 when the untagged
        /// root is selected, then reloads the tree once the dialog closes.
        /// </summary>
        private void tsmi_MarsAddItem_Click(object sender, EventArgs e)
        {
            try
            {
                if ((this.tv_MarsFactorySeries.SelectedNode != null))
                {
                    frmEditItemSeries frmPageResult;
                    if ((this.tv_MarsFactorySeries.SelectedNode.Tag != null))
                    {
                        frmPageResult = new frmEditItemSeries(Convert.ToInt64(((System.Data.DataRow)this.tv_MarsFactorySeries.SelectedNode.Tag)["FactorySeriesID"]));
                    }
                    else
                    {
                        frmPageResult = new frmEditItemSeries(0);
                    }
                    ZalveZa.BaseType.RequestPage.ShowDialogPage(frmPageResult);
                    //刷新数据
                    TSBuildTreeView();
                }
                else
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage("请选择[门种类型]！");
                }
            }
            catch (Exception ex) { ZalveZa.Helper.WinFunction.DealWithError(ex); }
        }

        /// <summary>
        /// Requires a tagged node; it edits that node's FactorySeriesID and rebuilds the tree
        /// afterwards, which also resets the selection to the root.
        /// </summary>
        private void tsmi_MarsEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if ((this.tv_MarsFactorySeries.SelectedNode != null) && (this.tv_MarsFactorySeries.SelectedNode.Tag != null))
                {
                    frmEditFactorySeries frmPageResult = new frmEditFactorySeries(Convert.ToInt64(((System.Data.DataRow)this.tv_MarsFactorySeries.SelectedNode.Tag)["FactorySeriesID"]));
                    ZalveZa.BaseType.RequestPage.ShowDialogPage(frmPageResult);
                    //刷新数据
                    TSBuildTreeView();
                }
                else
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage("请选择[门种类型]！");
                }
            }
            catch (Exception ex) { ZalveZa.Helper.WinFunction.DealWithError(ex); }
        }

        /// <summary>
        /// Opens frmEditFactorySeries with the selected node's ID, or with no ID when the untagged
        /// root is selected.
        /// </summary>
        private void tsmi_MarsAddRoot_Click(object sender, EventArgs e)
        {
            try
            {
                if ((this.tv_MarsFactorySeries.SelectedNode != null))
                {
                    frmEditFactorySeries frmPageResult;
                    if ((this.tv_MarsFactorySeries.SelectedNode.Tag != null))
                    {
                        frmPageResult = new frmEditFactorySeries(Convert.ToInt64(((System.Data.DataRow)this.tv_MarsFactorySeries.SelectedNode.Tag)["FactorySeriesID"]));
                    }
                    else //此处代表没有选择任何节点，直接新建节点
                    {
                        frmPageResult = new frmEditFactorySeries();
                    }
                    ZalveZa.BaseType.RequestPage.ShowDialogPage(frmPageResult);
                    //刷新数据
                    TSBuildTreeView();
                }
                else
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage("请选择[门种类型]！");
                }
            }
            catch (Exception ex) { ZalveZa.Helper.WinFunction.DealWithError(ex); }

        }

        private void tsmi_MarsSeriesDelete_Click(object sender, EventArgs e)
        {
        }

        //删除一个系列
        private void tsmi_MarsFactorySeriesDelete_Click(object sender, EventArgs e)
        {
            long lngItemNCodeCode;
            System.Data.DataTable dtTemplateSearch;
            System.Data.DataRow dr;
            System.Data.DataView dvSeries = null;
            System.Data.DataSet dsSeries = null;
            try
            {
                if (this.tv_MarsFactorySeries.SelectedNode != null)
                {
                    if (this.tv_MarsFactorySeries.SelectedNode.Tag != null)
                    {
                        // The row must have ItemNCodeID; it is read before the confirmation, so a
                        // missing or DBNull value fails before any prompt is shown.
                        lngItemNCodeCode = Convert.ToInt64(((System.Data.DataRow)this.tv_MarsFactorySeries.SelectedNode.Tag)["ItemNCodeID"]);
                        if (ZalveZa.Helper.WinFunction.ShowConfirmMessage("确定删除该系列？") == DialogResult.Yes)
                        {
                            // The stored procedure takes its parameter as a one-row DataTable
                            // whose single ItemNCodeID column holds the chosen ID.
                            dtTemplateSearch = new System.Data.DataTable();
                            dtTemplateSearch.Columns.Add("ItemNCodeID", typeof(long));
                            dr = dtTemplateSearch.NewRow();
                            dr["ItemNCodeID"] = lngItemNCodeCode;
                            dtTemplateSearch.Rows.Add(dr);
                            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001812, dtTemplateSearch, ref dvSeries, ref dsSeries);
                        }
                        // Runs whether or not the user confirmed, so the tree is reloaded even
                        // after a cancel.
                        this.TSBuildTreeView();
                    }
                }
            }
            catch (Exception ex) { ZalveZa.Helper.WinFunction.DealWithError(ex); }

        }

        /// <summary>
        /// Opens frmEditItemName for the ItemNCodeID of the selected node's row, then rebuilds the
        /// tree.
        /// </summary>
        private void 编辑物料_Click(object sender, EventArgs e)
        {
            DataRow dataRow;
            long ItemID;
            try
            {
                if ((this.tv_MarsFactorySeries.SelectedNode != null))
                {
                    if ((this.tv_MarsFactorySeries.SelectedNode.Tag != null))
                    {
                        dataRow = ((System.Data.DataRow)this.tv_MarsFactorySeries.SelectedNode.Tag);
                        ItemID = Convert.ToInt64(dataRow["ItemNCodeID"]);
                        frmEditItemName frmPage = new frmEditItemName(ItemID);
                        ZalveZa.BaseType.RequestPage.ShowDialogPage(frmPage);
                        //刷新数据
                        this.TSBuildTreeView();
                    }
                }
            }
            catch (Exception ex) { ZalveZa.Helper.WinFunction.DealWithError(ex); }

        }

        /// <summary>
        /// Passes ItemNCodeID, FactorySeriesID and BOMDoorHeaderID from the selected row to
        /// frmCopyItemName; a DBNull in any of them throws and is reported through DealWithError
        /// instead of opening the dialog.
        /// </summary>
        private void tsmi_MarsCopyFactorySeries_Click(object sender, EventArgs e) {
            long lngSelectItemNCode;
            System.Data.DataRow drSelectItemNCode;
            long FactorySeriesID;
            long txtBOMDoorHeaderID;
            try {
                if ((this.tv_MarsFactorySeries.SelectedNode != null)) {
                    if ((this.tv_MarsFactorySeries.SelectedNode.Tag != null)) {
                        drSelectItemNCode = ((System.Data.DataRow)this.tv_MarsFactorySeries.SelectedNode.Tag);
                        lngSelectItemNCode = Convert.ToInt64(drSelectItemNCode["ItemNCodeID"]);
                        FactorySeriesID = Convert.ToInt64(drSelectItemNCode["FactorySeriesID"]);
                        txtBOMDoorHeaderID = Convert.ToInt64(drSelectItemNCode["BOMDoorHeaderID"]);
                        frmCopyItemName frmPageResult = new frmCopyItemName(lngSelectItemNCode, FactorySeriesID, txtBOMDoorHeaderID);
                        ZalveZa.BaseType.RequestPage.ShowDialogPage(frmPageResult);
                        //刷新数据
                        this.TSBuildTreeView();
                    }
                }
            }
            catch (Exception ex) { ZalveZa.Helper.WinFunction.DealWithError(ex); }

        }
        #endregion

        #region 右键菜单 Dateset
        /// <summary>
        /// MouseDown事件：处理单击鼠标事件为右键事件（右键菜单）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tv_MarsFactorySeries_MouseDown(object sender, MouseEventArgs e) {
            // Decides which menu items to show from the node's depth before opening the menu at
            // the cursor.
            TreeNode currentNode;
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    //返回光标节点在树型控件上和位置；
                    currentNode = tv_MarsFactorySeries.GetNodeAt(e.X, e.Y);
                    // Right-clicking also selects the node, so the menu handlers, which read
                    // SelectedNode, act on the node that was clicked.
                    tv_MarsFactorySeries.SelectedNode = currentNode;

                    if (currentNode != null)
                    {
                        //判断当前节点是否有Tag
                        if (currentNode.Tag != null)
                        {
                            // Every tagged node was added under another node by TSBuildTreeView,
                            // so Parent is not null here; a tagged parent means the node is at
                            // least two levels below the root.
                            if (currentNode.Parent.Tag != null)
                            {
                                // Deeper nodes get only the delete and 编辑物料 actions, both keyed on
                                // ItemNCodeID.
                                tsmi_MarsAddItem.Visible = false;
                                tsmi_MarsAddRoot.Visible = false;
                                tsmi_MarsSeriesDelete.Visible = false;
                                tsmi_MarsEdit.Visible = false;
                                tsmi_MarsFactorySeriesDelete.Visible = true;
                                this.编辑物料.Visible = true;
                            }
                            else
                            {
                                // Nodes directly under the root get add-item, delete and edit
                                // actions keyed on FactorySeriesID.
                                tsmi_MarsAddItem.Visible = true;
                                tsmi_MarsAddRoot.Visible = false;
                                tsmi_MarsSeriesDelete.Visible = true;
                                tsmi_MarsEdit.Visible = true;
                                tsmi_MarsFactorySeriesDelete.Visible = false;
                                this.编辑物料.Visible = false;
                            }
                        }
                        else
                        {
                            // The untagged root offers only the add-root action.
                            tsmi_MarsAddItem.Visible = false;
                            tsmi_MarsAddRoot.Visible = true;
                            tsmi_MarsSeriesDelete.Visible = false;
                            tsmi_MarsEdit.Visible = false;
                            tsmi_MarsFactorySeriesDelete.Visible = false;
                            编辑物料.Visible = false;
                        }
                        // tsmi_MarsCopyFactorySeries is never hidden or shown here, so it keeps
                        // the visibility it already had for every node.
                        cms_MarsFactorySeries.Show(tv_MarsFactorySeries, new System.Drawing.Point(e.X, e.Y));
                    }
                    else
                    {
                        // A right-click on empty space has already cleared the selection above and
                        // shows no menu.
                        return;
                    }
                }
            }
            catch (Exception ex) { WinFunction.DealWithError(ex); }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the tree and the context menu and wires each menu item's Click handler; the
        /// tree's own events are wired later in OnLoad.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tv_MarsFactorySeries = new System.Windows.Forms.TreeView();
            this.cms_MarsFactorySeries = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmi_MarsAddRoot = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_MarsAddItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_MarsEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_MarsSeriesDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_MarsFactorySeriesDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.编辑物料 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_MarsCopyFactorySeries = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_MarsFactorySeries.SuspendLayout();
            this.SuspendLayout();
            // 
            // tv_MarsFactorySeries
            // 
            this.tv_MarsFactorySeries.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tv_MarsFactorySeries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv_MarsFactorySeries.HideSelection = false;
            this.tv_MarsFactorySeries.Location = new System.Drawing.Point(0, 0);
            this.tv_MarsFactorySeries.Name = "tvFactorySeries";
            this.tv_MarsFactorySeries.Size = new System.Drawing.Size(244, 505);
            this.tv_MarsFactorySeries.TabIndex = 0;
            // 
            // cms_MarsFactorySeries
            // 
            this.cms_MarsFactorySeries.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_MarsAddRoot,
            this.tsmi_MarsAddItem,
            this.tsmi_MarsEdit,
            this.tsmi_MarsSeriesDelete,
            this.tsmi_MarsFactorySeriesDelete,
            this.编辑物料,
            this.tsmi_MarsCopyFactorySeries});
            this.cms_MarsFactorySeries.Name = "contextMenuStrip1";
            this.cms_MarsFactorySeries.Size = new System.Drawing.Size(153, 180);
            // 
            // tsmi_MarsAddRoot
            // 
            this.tsmi_MarsAddRoot.Name = "btnMSAdd";
            this.tsmi_MarsAddRoot.Size = new System.Drawing.Size(152, 22);
            this.tsmi_MarsAddRoot.Text = "";
            this.tsmi_MarsAddRoot.Click += new System.EventHandler(this.tsmi_MarsAddRoot_Click);
            // 
            // tsmi_MarsAddItem
            // 
            this.tsmi_MarsAddItem.Name = "btnAddItem";
            this.tsmi_MarsAddItem.Size = new System.Drawing.Size(152, 22);
            this.tsmi_MarsAddItem.Text = "";
            this.tsmi_MarsAddItem.Click += new System.EventHandler(this.tsmi_MarsAddItem_Click);
            // 
            // tsmi_MarsEdit
            // 
            this.tsmi_MarsEdit.Name = "btnMSEdit";
            this.tsmi_MarsEdit.Size = new System.Drawing.Size(152, 22);
            this.tsmi_MarsEdit.Text = "";
            this.tsmi_MarsEdit.Click += new System.EventHandler(this.tsmi_MarsEdit_Click);
            // 
            // tsmi_MarsSeriesDelete
            // 
            this.tsmi_MarsSeriesDelete.Name = "btnMSDelete";
            this.tsmi_MarsSeriesDelete.Size = new System.Drawing.Size(152, 22);
            this.tsmi_MarsSeriesDelete.Text = "";
            this.tsmi_MarsSeriesDelete.Click += new System.EventHandler(this.tsmi_MarsSeriesDelete_Click);
            // 
            // tsmi_MarsFactorySeriesDelete
            // 
            this.tsmi_MarsFactorySeriesDelete.Name = "btnItemDelete";
            this.tsmi_MarsFactorySeriesDelete.Size = new System.Drawing.Size(152, 22);
            this.tsmi_MarsFactorySeriesDelete.Text = "";
            this.tsmi_MarsFactorySeriesDelete.Click += new System.EventHandler(this.tsmi_MarsFactorySeriesDelete_Click);
            // 
            // 编辑物料
            // 
            this.编辑物料.Name = "btnEditItem";
            this.编辑物料.Size = new System.Drawing.Size(152, 22);
            this.编辑物料.Text = "";
            this.编辑物料.Click += new System.EventHandler(this.编辑物料_Click);
            // 
            // tsmi_MarsCopyFactorySeries
            // 
            this.tsmi_MarsCopyFactorySeries.Name = "btnCopyFactory";
            this.tsmi_MarsCopyFactorySeries.Size = new System.Drawing.Size(152, 22);
            this.tsmi_MarsCopyFactorySeries.Text = "";
            this.tsmi_MarsCopyFactorySeries.Click += new System.EventHandler(this.tsmi_MarsCopyFactorySeries_Click);
            // 
            // TSFactorySeries_tv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tv_MarsFactorySeries);
            this.Name = "TSFactorySeries_tv";
            this.Size = new System.Drawing.Size(244, 505);
            this.cms_MarsFactorySeries.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

}
