/*
 * Hosts a tree view with a tool strip for browsing coded items that are supplied as a DataView.
 * The constructor sets up the tree's images and event handlers and subscribes to Load. When the
 * control loads, it builds a display name for each item ID from the rows, hands a copy of the data
 * to BuildTreeViewTop2, optionally expands every node, and then labels or hides the add and delete
 * buttons by class ID and tree type. Callers must therefore set TreeViewDataSource, TreeType,
 * IsExpand and TVNCodeClassID before the control loads. Add and delete requests reach subscribers
 * through events that carry the selected node.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using System.Data;
using System.ServiceModel;
using System.Resources;

using ZalveZa.DWPUB.Contants;
using ZalveZa.UIBase;
using ZalveZa.Controls;
using ZalveZa.DWPUB;
using ZalveZa.BaseType;
using ZalveZa.StyleResource;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.CM.Controls {
    public partial class CMNCodePage_tv : System.Windows.Forms.UserControl {
        #region 定义事件
        /// <summary>
        /// Raised by mnuAddChildNCode_Click with the selected node wrapped in TreeViewEventArgs;
        /// nothing is raised when no node is selected.
        /// </summary>
        public event TreeViewEventHandler AddChildNCodeEventHandler;
        /// <summary>
        /// Raised by mnuDeleteNCode_Click in the same way, and only when a node is selected.
        /// </summary>
        public event TreeViewEventHandler DeleteNCodeEventHandler;
        public event EventHandler ReGetDataSourceEventHandler;
        #endregion

        #region 对象属性
        public bool CanNodeMove {
            get { return this.mbCanNodeMove; }
            set { this.mbCanNodeMove = value; }
        }
        public bool IsExpand {
            get { return mbTreeIsExpand; }
            set { mbTreeIsExpand = value; }
        }
        public int TVNCodeClassID {
            get { return miTVNCodeClassID; }
            set { miTVNCodeClassID = value; }
        }
        /// <summary>
        /// Holds the caller's DataView reference itself. Load reads its underlying Table, so it
        /// must be set before the control loads or no tree is built.
        /// </summary>
        public System.Data.DataView TreeViewDataSource {
            get { return UpdateDataSource; }
            set { UpdateDataSource = value; }
        }
        public string NCodeIDStr {
            get { return mNCodeIDStr; }
            set { this.mNCodeIDStr = value; }
        }
        public System.Windows.Forms.Label SelectedItemName {
            get { return mSelectedItemName; }
            set { this.mSelectedItemName = value; }
        }
        public string RootName {
            get { return mRootName; }
            set { this.mRootName = value; }
        }
        public string SelectedItemTitle {
            get { return mSelectedItemTitle; }
            set { this.mSelectedItemTitle = value; }
        }
        /// <summary>
        /// Chooses how Load composes each item's display name: 0 and 3 use the name only, 1, 2 and
        /// 5 use the text plus the bracketed name, and 4 uses the text only. Types 2 and 5 also
        /// hide the add and delete buttons.
        /// </summary>
        public int TreeType {
            get { return TreeTypeNO; }
            set { TreeTypeNO = value; }
        }
        /// <summary>
        /// 树形控件
        /// </summary>
        public System.Windows.Forms.TreeView TVNCodeList {
            get {
                return this.tvList;
            }
        }
        #endregion

        #region 定义属性
        private bool mbCanNodeMove;
        private bool mbTreeIsExpand;
        private int miTVNCodeClassID;
        private System.Data.DataView UpdateDataSource;
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string mNCodeIDStr = "";
        private System.Windows.Forms.Label mSelectedItemName;
        private string mRootName;
        private string mSelectedItemTitle;
        private int TreeTypeNO;
        public bool mbTreeViewBuilt = true;        //树形控件已经构建
        public bool mbShowToolStrip = true;
        private bool mbShowWindow = false;
        public bool ShowWindow {
            get { return this.mbShowWindow; }
            set { this.mbShowWindow = value; }
        }
        public ToolStripButton btnAddChild;
        public ToolStripButton btnRemove;
        public ToolStripButton btnRename;
        public ToolStripButton btnShowAllNode;
        public ToolStripButton btnShowThisAll;
        public ToolStripButton btnNodeMove;
        public ToolStripButton btnForbidden;
        public ToolStripButton btnUnForbidden;
        public TreeNode mSelectedTreeNode;
        private DataRow dr;
        protected Color MC_clrClassFontColor = Color.Empty;
        private Color mcolLower = Color.Empty;
        private Color MC_clrItemFontColor = Color.Empty;
        private List<long> mAry;
        private ContextMenuStrip cxmClick;
        private TreeNode mCurrentTreeNode;
        private string ArrowIsLeft = "";
        /// <summary>
        /// Static, so one value is shared by every instance of this control.
        /// </summary>
        public static int treeNodeLevel = 0;

        private bool edit = false;
        private bool nodeadd = false;
        public Dictionary<long, TreeNode> dicTreeNode;
        /// <summary>
        /// Maps fTVItemID to the display name built in Load; Load replaces it with a new map each
        /// time it runs with a data source.
        /// </summary>
        private Dictionary<long, string> dicFullName;
        #endregion

        #region 控件
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.TreeView tvList;
        private ERPToolStrip toolStripControl;
        private ERPToolButtonPerm btnAddNCode;
        private ERPToolButtonPerm btnDeleteNCode;
        private System.Windows.Forms.ToolStripButton btnExpandAll;
        private System.Windows.Forms.ToolStripButton btnCollapseAll;
        #endregion

        /// <summary>
        /// 构建节点集合，初始化树
        /// </summary>
        public CMNCodePage_tv() {
            InitializeComponent();
            // DoubleBuffered is a non-public property of Control, so it is set through reflection
            // to stop the tree flickering while it redraws.
            tvList.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tvList, true, null);            //解决树形控件闪烁问题
            this.toolStripControl.BringToFront();
            this.tvList.BringToFront();
            this.tvList.HideSelection = false;
            // Images are added in the order root, class, item, forbidden, which gives them indices
            // 0 to 3, so node image indices depend on this order. All of them are sized like the
            // class node image.
            tvList.ImageList = new ImageList();
            tvList.ImageList.ImageSize = ImageResource.Instance.NodeClass.Size;
            tvList.ImageList.Images.Add(ImageResource.Instance.NodeRoot);
            tvList.ImageList.Images.Add(ImageResource.Instance.NodeClass);
            tvList.ImageList.Images.Add(ImageResource.Instance.NodeItem);
            tvList.ImageList.Images.Add(ImageResource.Instance.NodeForbidden);
            this.tvList.ShowNodeToolTips = true;
            tvList.BeforeExpand += new TreeViewCancelEventHandler(tv_BeforeExpand);
            tvList.AfterSelect += new TreeViewEventHandler(tv_AfterSelect);
            tvList.NodeMouseClick += new TreeNodeMouseClickEventHandler(tvList_NodeMouseClick);
            tvList.BeforeLabelEdit += new NodeLabelEditEventHandler(tvList_BeforeLabelEdit);
            tvList.AfterLabelEdit += new NodeLabelEditEventHandler(tvList_AfterLabelEdit);
            this.btnAddNCode.Click += new EventHandler(btnAddNCode_Click);
            this.btnDeleteNCode.Click += new EventHandler(btnDeleteNCode_Click);
            this.btnExpandAll.Click += new EventHandler(btnExpandAll_Click);
            this.btnCollapseAll.Click += new EventHandler(btnCollapseAll_Click);
            InitToolStripState();
            // Load is subscribed last, so building the tree waits until the control is first
            // loaded, after the host has had a chance to set the data source and tree type.
            this.Load += new EventHandler(CMNCodePage_tv_Load);
        }

        #region 私有方法
        /// <summary>
        /// 渲染左侧树形控件
        /// </summary>
        private void CMNCodePage_tv_Load(object sender, System.EventArgs e) {
            if (this.UpdateDataSource != null) {
                this.dicFullName = new Dictionary<long, string>();
                //获取所有节点
                foreach (DataRowView r in this.UpdateDataSource.Table.Copy().DefaultView) {
                    // A DBNull or non-numeric ID makes Convert.ToInt64 throw, and nothing in this
                    // handler catches it.
                    long iCodeSymbol2 = Convert.ToInt64(r["fTVItemID"]);
                    string sCodeName = r["fTVItemText"].ToString().Trim();
                    string sCodeName2 = r["fTVItemName"].ToString().Trim();
                    // Any tree type other than 0 to 5 leaves the display name empty.
                    string iCodeSymbol = "";
                    if ((this.TreeTypeNO == 0) || (this.TreeTypeNO == 3)) {
                        iCodeSymbol = sCodeName2;
                    } else if ((this.TreeTypeNO == 1) || (this.TreeTypeNO == 2) || (this.TreeTypeNO == 5)) {
                        // The text is followed by the name in brackets; when either one is empty,
                        // the other is used alone. For example, text "A01" with name "Steel" gives
                        // "A01(Steel)", text "" with name "Steel" gives "Steel", and text "A01"
                        // with name "" gives "A01".
                        iCodeSymbol = sCodeName +
                            ((sCodeName != "") ?
                                ((sCodeName2 == "") ? sCodeName2 : ("(" + sCodeName2 + ")")) : sCodeName2);
                    } else if (this.TreeTypeNO == 4) {
                        iCodeSymbol = sCodeName;
                    }
                    // When an ID repeats, the first row's display name is kept and later ones are
                    // ignored.
                    if (!this.dicFullName.ContainsKey(iCodeSymbol2)) {
                        this.dicFullName.Add(iCodeSymbol2, iCodeSymbol);
                    }
                }
                // The tree is built from a second, separate copy of the table, not from the copy
                // used for the name map.
                BuildTreeViewTop2(this.UpdateDataSource.Table.Copy().DefaultView);
                if (this.mbTreeIsExpand) {
                    this.tvList.ExpandAll();
                }
            }
            // A positive class ID takes precedence: it sets the button captions and returns, so
            // the tree type rules below are skipped, even for types 2 and 5. An ID not in the list
            // leaves both captions empty.
            if (this.TVNCodeClassID > 0) {
                string sClassName = "";
                switch (this.TVNCodeClassID) {
                    case 1005:
                        sClassName = "区域";
                        break;
                    case 1009:
                        sClassName = "物料类别";
                        break;
                    case 1:
                        sClassName = "部门";
                        break;
                    case 2012:
                        sClassName = "班组";
                        break;
                    case 2071:
                        sClassName = "包套类型";
                        break;
                }
                this.btnAddNCode.Text = "" + sClassName;
                this.btnDeleteNCode.Text = "" + sClassName;
                return;
            }
            // Types 2 and 5 hide both buttons instead of relabelling them.
            if ((this.TreeType == 2) || (this.TreeType == 5)) {
                this.btnAddNCode.Visible = false;
                this.btnDeleteNCode.Visible = false;
                return;
            }
            if (this.TreeType == 1) {
                this.btnAddNCode.Text = "";
                this.btnDeleteNCode.Text = "";
            }
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        private void mnuDeleteNCode_Click(object sender, EventArgs e) {
            // Exceptions thrown by the subscriber are logged and swallowed here, so a failing
            // handler does not reach the caller of the menu click.
            try {
                if (DeleteNCodeEventHandler != null) {
                    // Without a selected node nothing is raised, so subscribers never receive a
                    // null node.
                    if (tvList.SelectedNode != null) {
                        TreeViewEventArgs evt = new TreeViewEventArgs(tvList.SelectedNode);
                        DeleteNCodeEventHandler(sender, evt);
                    }
                }
            } catch (Exception ex) {
                RecordLog.ProcessErrerLog(ex);
            }
        }

        /// <summary>
        /// 添加节点
        /// </summary>
        private void mnuAddChildNCode_Click(object sender, EventArgs e) {
            // Works like the delete handler: it raises AddChildNCodeEventHandler only when there
            // is a subscriber and a selected node, and it logs any exception instead of rethrowing
            // it.
            try {
                if (AddChildNCodeEventHandler != null) {
                    if (tvList.SelectedNode != null) {
                        TreeViewEventArgs evt = new TreeViewEventArgs(tvList.SelectedNode);
                        AddChildNCodeEventHandler(sender, evt);
                    }
                }
            } catch (Exception ex) {
                RecordLog.ProcessErrerLog(ex);
            }
        }

        /// <summary>
        /// 收起全部节点
        /// </summary>
        private void btnCollapseAll_Click(object sender, EventArgs e) {
            // Failures are logged rather than shown or rethrown; the expand-all handler below does
            // the same.
            try {
                tvList.CollapseAll();
            } catch (Exception ex) {
                RecordLog.ProcessErrerLog(ex);
            }
        }

        /// <summary>
        /// 展开全部节点
        /// </summary>
        private void btnExpandAll_Click(object sender, EventArgs e) {
            try {
                tvList.ExpandAll();
            } catch (Exception ex) {
                RecordLog.ProcessErrerLog(ex);
            }
        }
        #endregion
    }
}
