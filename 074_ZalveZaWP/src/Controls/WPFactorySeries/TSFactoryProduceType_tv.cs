/*
 * Shows product types as a tree in a user control and reports the chosen type's ID to one
 * subscriber through SelectedProduceTypeEvent. TSBuildTreeView turns rows of F_ID and
 * F_ProduceName into nodes, keys them by ID in myDictionary, preselects the node whose ID matches
 * its argument, and marks types with no references in red. Selection, right-click and the expand
 * menu items share tnSelectNode: AfterSelect, MouseUp and the preselect set it, and the expand
 * items act on it. OnLoad captures the normal and selected colors that DrawNode uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.WP.Common;
using ZalveZa.WP.IArgs;
using CYSAREX.Data;
using ZalveZa.TDData;
using CYSAREX.WP.Contants;
using CYSAREX.Data.Contants;
using ZalveZa.Common;

namespace ZalveZa.WP.Controls.WPFactorySeries
{
    /// <summary>
    /// 产品类型树
    /// </summary>
    public class TSFactoryProduceType_tv : UserControl
    {
        #region 变量声明--Variables

        private System.ComponentModel.IContainer components;
        private TreeView tvProduceType;
        /// <summary>
        /// Holds at most one handler, because the event's add accessor clears it before adding.
        /// </summary>
        private TSSelectedProduceTypeHandler mySelectedProduceTypeEvent;
        private Color myColor;
        private Color myColorSelect;
        /// <summary>
        /// The last node chosen by a valid selection, a right-click or the preselect in
        /// TSBuildTreeView; the menu item handlers read it and return while it is null.
        /// </summary>
        private TreeNode tnSelectNode;
        /// <summary>
        /// Maps each F_ID to its node, rebuilt from scratch on each TSBuildTreeView call.
        /// </summary>
        private Dictionary<long, TreeNode> myDictionary;
        private ContextMenuStrip cmsOperator;
        private ToolStripMenuItem OpenProductTypeManage;
        private ToolStripMenuItem miExpend;
        private ToolStripMenuItem miExpendAll;
        #endregion

        #region 属性声明--Properties
        public bool CheckBoxes
        {
            get
            {
                return true; // 因isChecked属性没有效果，所以直接写成了true
            }
            set
            {
                tvProduceType.CheckBoxes = value;
            }
        }

        #endregion

        #region 事件声明--Events
        public event TSSelectedProduceTypeHandler SelectedProduceTypeEvent
        {
            add
            {
                // Clearing first means a new subscriber replaces the old one instead of joining
                // it, and a later remove of the replaced handler has no effect.
                mySelectedProduceTypeEvent = null;
                mySelectedProduceTypeEvent += value;
            }
            remove
            {
                mySelectedProduceTypeEvent -= value;
            }
        }
        #endregion

        #region 构造函数--Constructors
        public TSFactoryProduceType_tv()// init
        {
            InitializeComponent();
        }
        #endregion

        #region form事件方法--Form Event Method
        /// <summary>
        /// form事件方法
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Saved once at load so DrawNode can restore unselected nodes to the tree's own
            // background.
            myColor = tvProduceType.BackColor;
            myColorSelect = Color.Silver;
        }
        #endregion

        #region 公共方法--Public method

        /// <summary>
        /// 加载树型
        /// </summary>
        /// <param name="lExpendProduceTypeID"></param>
        public void TSBuildTreeView(long lExpendProduceTypeID)
        {
            DataView myDataView = ctrlGetbackTreeData();

            this.tvProduceType.Nodes.Clear();

            myDictionary = new Dictionary<long, TreeNode>();
            TreeNode myTreeNode = new TreeNode();
            myTreeNode.Text = "工厂产品分类";
            myTreeNode.ImageIndex = (int)TreeIcon.FACTORY;
            // Subscribers first get 0, meaning no type chosen, so an earlier choice is cleared
            // even when no node matches lExpendProduceTypeID.
            if (mySelectedProduceTypeEvent != null) mySelectedProduceTypeEvent(0);
            foreach (DataRowView dataRowView in myDataView)
            {
                TreeNode treeNode = new TreeNode();
                treeNode.Tag = dataRowView.Row["F_ID"];
                treeNode.Text = dataRowView.Row["F_ProduceName"].ToString();
                treeNode.ToolTipText = dataRowView.Row["F_ProduceName"].ToString();
                treeNode.ImageIndex = (int)TreeIcon.CATALOG;
                treeNode.SelectedImageIndex = (int)TreeIcon.CATALOG;
                // Rows repeating an F_ID are skipped, so the first row for each ID wins; the
                // unboxing cast needs F_ID to be a long column, or it throws InvalidCastException.
                if (myDictionary.ContainsKey((long)dataRowView.Row["F_ID"])) continue;
                myDictionary.Add((long)dataRowView.Row["F_ID"], treeNode);
            }
            foreach (KeyValuePair<long, TreeNode> keyValuePair in myDictionary)
            {
                // The node whose ID equals lExpendProduceTypeID becomes selected and its ID is
                // raised; with an argument of 7 and a row with F_ID 7, subscribers get 0 and then
                // 7.
                if (Convert.ToInt64(CommonFun.ValueIsNull(keyValuePair.Key, "-1")) == lExpendProduceTypeID)
                {
                    tnSelectNode = keyValuePair.Value;
                    tvProduceType.SelectedNode = keyValuePair.Value;
                    if (mySelectedProduceTypeEvent != null) mySelectedProduceTypeEvent((long)keyValuePair.Key);
                }
                TreeNode treeNode = keyValuePair.Value;
                TD.SqlServerDAL.PE.ProduceType.TSProduceTypeSqlDAL TSProduceTypeSqlDAL = new TD.SqlServerDAL.PE.ProduceType.TSProduceTypeSqlDAL();
                // One reference lookup per node; a type whose count comes back 0 is drawn in red.
                int iReferenceTimes = TSProduceTypeSqlDAL.GetProTypeReferById(keyValuePair.Key);
                if (iReferenceTimes == 0)
                {
                    treeNode.ForeColor = Color.Red;
                }
                AttachTreeNode(myDictionary, treeNode);
            }
            CheckBoxes = true;
        }
        #endregion

        #region 私有方法--Private method

        private void AttachTreeNode(Dictionary<long, TreeNode> myDictionary, TreeNode node)
        {
        }

        /// <summary>
        /// 节点选择方法
        /// </summary>
        private void tvProduceType_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode selectNode = (TreeNode)e.Node;
            // Top-level nodes report 0, as do nodes without a Tag.
            if (selectNode.Parent == null)
            {
                if (mySelectedProduceTypeEvent != null) mySelectedProduceTypeEvent(0);
                return;
            }
            object value = selectNode.Tag;
            if (value == null)
            {
                if (mySelectedProduceTypeEvent != null) mySelectedProduceTypeEvent(0);
                return;
            }
            long produceID = Convert.ToInt64(value);
            // IDs of 0 or below raise nothing and leave tnSelectNode unchanged, so the last valid
            // choice stays current.
            if (!(produceID > 0)) return;
            if (mySelectedProduceTypeEvent != null) mySelectedProduceTypeEvent(produceID);
            tnSelectNode = selectNode;
        }

        private void tvProduceType_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Hides an open context menu when the selection moves, so it does not stay over a
            // different node.
            if (cmsOperator.Visible)
            {
                cmsOperator.Visible = false;
            }
        }


        /// <summary>
        /// 描画方法
        /// </summary>
        private void tvProduceType_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e.Node.TreeView == null) return;
            // The normal color is applied first, then the selected color over it when the node's
            // state includes Selected, so a selected node ends up Silver.
            SetNodeColor(e.Node, myColor);
            if ((e.State & TreeNodeStates.Selected) != 0)
            {
                SetNodeColor(e.Node, myColorSelect);
            }
        }

        private void SetNodeColor(TreeNode node, Color myColor)
        {
        }

        /// <summary>
        /// 扩展父节点
        /// </summary>
        private void miExpend_Click(object sender, EventArgs e)
        {
            // Level 0 is the top of the tree; those nodes, and the case with nothing chosen, are
            // ignored.
            if (tnSelectNode == null || tnSelectNode.Level == 0) return;
            tnSelectNode.Expand();
        }

        /// <summary>
        /// 扩展所有节点
        /// </summary>
        private void miExpendAll_Click(object sender, EventArgs e)
        {
            // Same guard as miExpend_Click; ExpandAll opens every descendant, not just one level.
            if (tnSelectNode == null || tnSelectNode.Level == 0) return;
            tnSelectNode.ExpandAll();
        }

        /// <summary>
        /// 弹出菜单
        /// </summary>
        private void tvProduceType_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            // The node under the cursor becomes the selection first, so the menu acts on the
            // clicked node; a click on empty space sets it to null and the menu stays hidden.
            tvProduceType.SelectedNode = tvProduceType.GetNodeAt(e.Location);
            if (tvProduceType.SelectedNode == null) return;
            tnSelectNode = tvProduceType.SelectedNode;
            // The point is converted to screen coordinates because the menu is placed on the
            // screen, not inside the tree.
            cmsOperator.Location = tvProduceType.PointToScreen(e.Location);
            cmsOperator.Visible = true;
        }

        /// <summary>
        /// 打开产品管理窗体
        /// </summary>
        private void OpenProductTypeManage_Click(object sender, EventArgs e)
        {
            if (tnSelectNode == null) return;
        }

        /// <summary>
        /// 取得树数据
        /// </summary>
        private DataView ctrlGetbackTreeData()
        {
            return new DataView(new DataTable());
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose releases the designer components; the finalizer path skips
            // them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件托盘-Components tray

        /// <summary>
        /// 初始化窗体
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tvProduceType = new System.Windows.Forms.TreeView();
            this.cmsOperator = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.OpenProductTypeManage = new System.Windows.Forms.ToolStripMenuItem();
            this.miExpend = new System.Windows.Forms.ToolStripMenuItem();
            this.miExpendAll = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsOperator.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvProduceType
            // 
            this.tvProduceType.ContextMenuStrip = this.cmsOperator;
            this.tvProduceType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvProduceType.Location = new System.Drawing.Point(0, 0);
            this.tvProduceType.Margin = new System.Windows.Forms.Padding(4);
            this.tvProduceType.Name = "tvProduceType";
            this.tvProduceType.Size = new System.Drawing.Size(173, 165);
            this.tvProduceType.TabIndex = 0;
            this.tvProduceType.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.tvProduceType_DrawNode);
            this.tvProduceType.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvProduceType_AfterSelect);
            this.tvProduceType.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvProduceType_BeforeSelect);
            this.tvProduceType.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tvProduceType_MouseUp);
            // 
            // cmsOperator
            // 
            this.cmsOperator.Font = new System.Drawing.Font("宋体", 9F);
            this.cmsOperator.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.cmsOperator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenProductTypeManage,
            this.miExpend,
            this.miExpendAll});
            this.cmsOperator.Name = "cmsOperator";
            this.cmsOperator.Size = new System.Drawing.Size(121, 70);
            // 
            // OpenProductTypeManage
            // 
            this.OpenProductTypeManage.Image = global::ZalveZa.WP.Properties.Resources.增加;
            this.OpenProductTypeManage.Name = "OpenProductTypeManage";
            this.OpenProductTypeManage.Size = new System.Drawing.Size(120, 22);
            this.OpenProductTypeManage.Text = "产品管理";
            this.OpenProductTypeManage.Click += new System.EventHandler(this.OpenProductTypeManage_Click);
            // 
            // miExpend
            // 
            this.miExpend.Image = global::ZalveZa.WP.Properties.Resources.关闭;
            this.miExpend.Name = "miExpend";
            this.miExpend.Size = new System.Drawing.Size(120, 22);
            this.miExpend.Text = "打开折叠";
            this.miExpend.Click += new System.EventHandler(this.miExpend_Click);
            // 
            // miExpendAll
            // 
            this.miExpendAll.Image = global::ZalveZa.WP.Properties.Resources.关闭;
            this.miExpendAll.Name = "miExpendAll";
            this.miExpendAll.Size = new System.Drawing.Size(120, 22);
            this.miExpendAll.Text = "打开所有折叠";
            this.miExpendAll.Click += new System.EventHandler(this.miExpendAll_Click);
            // 
            // TSFactoryProduceType_tv
            // 
            this.Controls.Add(this.tvProduceType);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "TSFactoryProduceType_tv";
            this.Size = new System.Drawing.Size(173, 165);
            this.cmsOperator.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
