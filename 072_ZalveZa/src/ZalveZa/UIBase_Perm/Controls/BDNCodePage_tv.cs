/*
 * A tree-view user control that shows the rows of a DataView as nodes and passes add-child and
 * delete requests to its host. The host sets TreeViewDataSource, TreeType and the other properties
 * before the control's Load event. LoadTreeData reads them once at that point to build an
 * id-to-text map, fill the tree and set the text or visibility of the add and delete buttons.
 * Add-child and delete handlers are stored in private delegate fields through custom event
 * accessors, and the Raise methods call them with the selected node. Rename and remove act on the
 * selected node directly, and exceptions in these actions go to HandleException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Reflection;
using ZalveZa.BaseType;
using ZalveZa.AppShop;
using ZalveZa.Controls;
using ZalveZa.UIBase;

namespace ZalveZa.UIBase_Perm.Controls
{
    public partial class BDNCodePage_tv : UserControl
    {
        #region 常数、变量
        #region 成员变量

        /// <summary>
        /// Backing delegate for AddChildNCodeEventHandler; RaiseAddChildNCode calls it only when it
        /// is non-null and a node is selected.
        /// </summary>
        private TreeViewEventHandler addChildNCodeHandler;
        private TreeViewEventHandler deleteNCodeHandler;
        private EventHandler dataRefreshed;
        private bool canNodeMoveFlag;
        private bool expandedFlag;
        /// <summary>
        /// Backs TVNCodeClassID. In LoadTreeData a positive value picks the add and delete button
        /// text and takes precedence over the TreeType checks.
        /// </summary>
        private int ClassId;
        private DataView nodeView;
        private string nCodeIdText;
        private Label selectedItemNameLabel;
        private string ClassName;
        private string labelPrefix;
        /// <summary>
        /// Backs TreeType. LoadTreeData uses the same value to choose the node text format and to
        /// decide whether the add and delete buttons are shown.
        /// </summary>
        private int DisplayMode;

        public bool mbTreeViewBuilt;
        public bool mbShowToolStrip = false;

        #region 计划审核新加的按钮
        public ToolStripButton btnAddChild;
        public ToolStripButton btnRemove;
        public ToolStripButton btnRename;
        public ToolStripButton btnShowAllNode;
        public ToolStripButton btnShowThisAll;
        public ToolStripButton btnNodeMove;
        public ToolStripButton btnNodeBatchMove;
        public ToolStripButton btnForbidden;
        public ToolStripButton btnUnForbidden;
        public ToolStripButton btnNCodeForbidden;
        #endregion

        public TreeNode mSelectedTreeNode;
        private DataRow currentDataRow;

        protected Color MC_clrClassFontColor;
        private Color normalColor;
        private Color defaultFontColor;
        private List<long> PendingItemIds;

        /// <summary>
        /// 右键菜单
        /// </summary>
        private ContextMenuStrip contextMenu;
        private TreeNode hoverTreeNode;
        private string itemId;

        /// <summary>
        /// Static, so one value is shared by every instance of this control.
        /// </summary>
        public static int treeNodeLevel;

        private bool isFiltered;
        private bool isRefreshing;

        public Dictionary<long, TreeNode> dicTreeNode;
        /// <summary>
        /// Maps fTVItemID to the node text built in LoadTreeData. It is recreated on each load, and
        /// for a repeated id the first row is kept.
        /// </summary>
        private Dictionary<long, string> classNameById;

        private IContainer components;
        public TreeView tvList;
        private ERPToolStrip toolStrip;
        private ToolStripButton goToButton;
        private ToolStripButton addChildButton;
        private ToolStripButton batchMoveButton;
        private ToolStripButton removeButton;
        private ToolStripButton hideThisButton;
        private ERPToolButtonPerm addChildButton2;
        private ERPToolButtonPerm deleteNodeButton;
        private ToolStripButton forbidButton;

        #endregion
        #endregion

        #region NCodeClass（节点类型）/CanNodeMove（节点运动）/IsExpand 重新获取数据源/TVNCodeClassID（treeview编号）/NCodeIDStr
        public event TreeViewEventHandler AddChildNCodeEventHandler
        {
            add { addChildNCodeHandler = (TreeViewEventHandler)Delegate.Combine(addChildNCodeHandler, value); }
            remove { addChildNCodeHandler = (TreeViewEventHandler)Delegate.Remove(addChildNCodeHandler, value); }
        }

        public event TreeViewEventHandler DeleteNCodeEventHandler
        {
            add { deleteNCodeHandler = (TreeViewEventHandler)Delegate.Combine(deleteNCodeHandler, value); }
            remove { deleteNCodeHandler = (TreeViewEventHandler)Delegate.Remove(deleteNCodeHandler, value); }
        }

        /// <summary>
        /// 重新获取 DataSource 的事件
        /// </summary>
        public event EventHandler ReGetDataSourceEventHandler
        {
            add { dataRefreshed = (EventHandler)Delegate.Combine(dataRefreshed, value); }
            remove { dataRefreshed = (EventHandler)Delegate.Remove(dataRefreshed, value); }
        }

        public bool CanNodeMove { get { return canNodeMoveFlag; } set { canNodeMoveFlag = value; } }

        public bool IsExpand { get { return expandedFlag; } set { expandedFlag = value; } }

        public int TVNCodeClassID { get { return ClassId; } set { ClassId = value; } }

        /// <summary>
        /// Treeview数据来源
        /// </summary>
        public DataView TreeViewDataSource { get { return nodeView; } set { nodeView = value; } }

        /// <summary>
        /// 编号过滤
        /// </summary>
        public string NCodeIDStr { get { return nCodeIdText; } set { nCodeIdText = value; } }
        #endregion

        #region SelectedItemName选择的项目名字/RootName根目录描述字/SelectedItemTitle/TreeType
        /// <summary>
        /// 选择的项目名字
        /// </summary>
        public Label SelectedItemName { get { return selectedItemNameLabel; } set { selectedItemNameLabel = value; } }

        /// <summary>
        /// 根目录描述字
        /// </summary>
        public string RootName { get { return ClassName; } set { ClassName = value; } }

        public string SelectedItemTitle { get { return labelPrefix; } set { labelPrefix = value; } }

        /// <summary>
        ///  tree type
        /// </summary>
        public int TreeType { get { return DisplayMode; } set { DisplayMode = value; } }
        #endregion

        public TreeView TVNCodeList
        {
            get { return tvList; }
        }

        public BDNCodePage_tv()
        {
            InitializeResources();
            nCodeIdText = "";
            mbTreeViewBuilt = true;
            mbShowToolStrip = true;
            MC_clrClassFontColor = Color.Empty;
            itemId = "";
            ApplyControlStyle(this);
            InitializeComponent();
            // DoubleBuffered is a non-public TreeView property, so it is set through reflection to
            // reduce flicker on redraw.
            tvList.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tvList, true, null);
            toolStrip.BringToFront();
            tvList.BringToFront();
            tvList.HideSelection = false;
            tvList.ImageList = new ImageList();
            // The image size comes from the top image, so all four images are scaled to it. Their
            // indexes 0 to 3 follow the Add order below.
            tvList.ImageList.ImageSize = GetTopImage(GetStyleImages()).Size;
            tvList.ImageList.Images.Add(GetWarehouseImage(GetStyleImages()));
            tvList.ImageList.Images.Add(GetTopImage(GetStyleImages()));
            tvList.ImageList.Images.Add(GetItemImage(GetStyleImages()));
            tvList.ImageList.Images.Add(GetChildImage(GetStyleImages()));
            tvList.AllowDrop = true;
            tvList.BeforeExpand += new TreeViewCancelEventHandler(OnTreeNodeBeforeExpand);
            tvList.AfterSelect += new TreeViewEventHandler(OnTreeNodeSelected);
            tvList.NodeMouseClick += new TreeNodeMouseClickEventHandler(OnNodeMouseClick);
            tvList.BeforeLabelEdit += new NodeLabelEditEventHandler(PrepareNodeLabelEdit);
            tvList.AfterLabelEdit += new NodeLabelEditEventHandler(ApplyNodeRename);
            goToButton.Click += new EventHandler(ShowGoToDialog);
            addChildButton.Click += new EventHandler(CollapseAllNodes);
            batchMoveButton.Click += new EventHandler(ExpandAllNodes);
            removeButton.Click += new EventHandler(RemoveNode);
            hideThisButton.Click += new EventHandler(RenameNode);
            forbidButton.Click += new EventHandler(LoadTreeData2);
            BuildToolbar();
            // The tree is built only when Load fires, so the data source and the mode properties
            // must be assigned before the control is first shown.
            Load += new EventHandler(LoadTreeData);
        }

        /// <summary>
        /// Does nothing with the tree when nodeView is null, but still sets the buttons from
        /// TVNCodeClassID or TreeType.
        /// </summary>
        private void LoadTreeData(object sender, EventArgs e)
        {
            if (nodeView != null)
            {
                classNameById = new Dictionary<long, string>();
                // Iterates a copy of the view's table, which holds only the rows and sort order of
                // the view, so the live DataView is not enumerated while the map is built.
                foreach (DataRowView row in nodeView.ToTable().Copy().DefaultView)
                {
                    long id = Convert.ToInt64(row["fTVItemID"]);
                    // TrimEnd with an empty char array trims trailing white space, which removes
                    // padding from fixed-width text columns.
                    string itemText = row["fTVItemText"].ToString().TrimEnd(new char[0]);
                    string itemName = row["fTVItemName"].ToString().TrimEnd(new char[0]);
                    // For a DisplayMode value not handled below, the text stays empty.
                    string nodeText = "";
                    if (DisplayMode == 0 || DisplayMode == 3)
                    {
                        nodeText = itemName;
                    }
                    else if (DisplayMode == 1 || DisplayMode == 2 || DisplayMode == 5)
                    {
                        string suffix;
                        // When both values are present the name goes in brackets: text "01" and
                        // name "Steel" give "01(Steel)". Text "" with name "Steel" gives "Steel",
                        // and text "01" with name "" gives "01".
                        if (itemText != "")
                        {
                            suffix = itemName == "" ? itemName : "(" + itemName + ")";
                        }
                        else
                        {
                            suffix = itemName;
                        }
                        nodeText = itemText + suffix;
                    }
                    else if (DisplayMode == 4)
                    {
                        nodeText = itemText;
                    }

                    // Skips later rows with an id already in the map, so a duplicate id does not
                    // throw.
                    if (!classNameById.ContainsKey(id))
                    {
                        classNameById.Add(id, nodeText);
                    }
                }
                // The tree is built from a second fresh copy that is independent of the one used
                // for the map above.
                BuildTreeViewTop(nodeView.ToTable().Copy().DefaultView);
                if (expandedFlag)
                {
                    tvList.ExpandAll();
                }
            }

            if (TVNCodeClassID > 0)
            {
                string className = "";
                if (TVNCodeClassID == 1005)
                {
                    className = "区域";
                }
                else if (TVNCodeClassID == 1009)
                {
                    className = "物料类别";
                }
                else if (TVNCodeClassID == 1)
                {
                    className = "部门";
                }
                else if (TVNCodeClassID == 2012)
                {
                    className = "班组";
                }
                else if (TVNCodeClassID == 2071)
                {
                    className = "包套类型";
                }
                // An id outside the five listed gives an empty className, so both buttons get
                // empty text.
                addChildButton2.Text = "" + className;
                deleteNodeButton.Text = "" + className;
            }
            else if (TreeType == 2 || TreeType == 5)
            {
                // Reached only when TVNCodeClassID is 0 or less. TreeType shares its field with
                // DisplayMode, so modes 2 and 5 hide both buttons.
                addChildButton2.Visible = false;
                deleteNodeButton.Visible = false;
            }
            else if (TreeType == 1)
            {
                addChildButton2.Text = "";
                deleteNodeButton.Text = "";
            }
        }

        /// <summary>
        /// Wraps the selected node in TreeViewEventArgs and passes the original sender to the
        /// subscribers. With no subscriber or no selection it does nothing, and an exception from a
        /// handler goes to HandleException.
        /// </summary>
        private void RaiseDeleteNCode(object sender, EventArgs e)
        {
            try
            {
                if (deleteNCodeHandler != null && tvList.SelectedNode != null)
                {
                    TreeViewEventArgs args = new TreeViewEventArgs(tvList.SelectedNode);
                    deleteNCodeHandler(sender, args);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Works exactly as RaiseDeleteNCode, so either can be attached to a delete trigger.
        /// </summary>
        private void RaiseDeleteNCodeAlt(object sender, EventArgs e)
        {
            try
            {
                if (deleteNCodeHandler != null && tvList.SelectedNode != null)
                {
                    TreeViewEventArgs args = new TreeViewEventArgs(tvList.SelectedNode);
                    deleteNCodeHandler(sender, args);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Same pattern as the delete raisers, using the add-child delegate.
        /// </summary>
        private void RaiseAddChildNCode(object sender, EventArgs e)
        {
            try
            {
                if (addChildNCodeHandler != null && tvList.SelectedNode != null)
                {
                    TreeViewEventArgs args = new TreeViewEventArgs(tvList.SelectedNode);
                    addChildNCodeHandler(sender, args);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Starts in-place editing of the selected node; PrepareNodeLabelEdit and ApplyNodeRename
        /// then run through the tree's label-edit events. If tvList.LabelEdit is false, BeginEdit
        /// throws InvalidOperationException, which the catch passes to HandleException.
        /// </summary>
        private void RenameNode(object sender, EventArgs e)
        {
            try
            {
                TreeNode node = tvList.SelectedNode;
                if (node != null)
                {
                    node.BeginEdit();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Detaches the selected node and its children from the tree only. Neither nodeView nor
        /// dicTreeNode is changed here, and no event is raised.
        /// </summary>
        private void RemoveNode(object sender, EventArgs e)
        {
            try
            {
                TreeNode node = tvList.SelectedNode;
                if (node != null)
                {
                    node.Remove();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
    }
}
