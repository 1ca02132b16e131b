/*
 * A Windows Forms user control that holds the color, id, node-map and flag state, plus the tree
 * view and context-menu fields, used by its tree and menu handlers. Its public properties and
 * event accessors return fixed values or discard input, and the data getters return null. The one
 * method that does real cleanup is Dispose, which releases the component container and then the
 * base control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.WP.IArgs;
using System.Data;
using System.Collections.Generic;
using ZalveZa.TD.TDData;
using ts.wp.bll;

namespace ZalveZa.WP.Controls.WPLattice
{
    public class TSLatticeFittingSeries_tv : UserControl
    {

        #region 变量,属性....
        /// <summary>
        /// Both colors start as Color.Empty, for which Color.IsEmpty is true until a real color is
        /// assigned.
        /// </summary>
        Color clrNew = Color.Empty;
        Color clrOld = Color.Empty;

        TreeNode tnLattice = new TreeNode();

        /// <summary>
        /// Starts at -1 before any series id is stored here.
        /// </summary>
        private long m_lFactorySeriesID = -1;

        private TSSelectedLatticeFittingHandler m_TSSelectedLatticeFittingHandle;

        private bool m_isFitting = false;

        /// <summary>
        /// Nullable, so it stays null until code in this assembly assigns a value.
        /// </summary>
        internal long? m_SuitIDAfter;

        internal bool m_isByZygoteNode;

        /// <summary>
        /// The ref parameter of BuildTreeViewFolderes has the same name, so inside that method it
        /// hides this field and the field must be reached through this.dicTreeNode.
        /// </summary>
        Dictionary<long, TreeNode> dicTreeNode = new Dictionary<long, TreeNode>();
        #region 封装产生的字段

        private IContainer m_IContainer1;
        private TreeView m_tvLatticeFitting;
        private ContextMenuStrip m_csLatticeFitting;
        private ToolStripMenuItem m_tsUpdateFitting;
        private ToolStripMenuItem m_tsDel;
        private ToolStripMenuItem m_tsCopy;
        private ToolStripMenuItem m_tsShowColorLatticeFitting;
        private ToolStripMenuItem m_tsCopyAndNameFittingSeries;
        private ToolStripMenuItem m_tsInsert;
        #endregion


        /// <summary>
        /// 选中事件
        /// </summary>
        public event TSSelectedLatticeFittingHandler TSSelectedLatticeFittingChanged
        {
            // The add and remove accessors discard the handler, so subscribing has no effect.
            // Because the event has custom accessors, it cannot be invoked directly inside this
            // class either.
            add { }
            remove { }
        }
        #endregion

        #region 窗体初始化

        public TSLatticeFittingSeries_tv()
        {

        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        #endregion

        #region 公用类

        /// <summary>
        /// 是否显示节点前复选框，不可修改。和IsEditMode配合实现未编辑不形成更改。
        /// </summary>
        public bool CheckBoxes
        {
            // The getter returns true whatever was assigned, because the setter ignores the value.
            get { return true; }
            set { }
        }

        /// <summary>
        /// 是否为编辑模式,即可修改
        /// </summary>
        public bool IsEditMode
        {
            // Like CheckBoxes, this always reports true, and assignments are ignored.
            get { return true; }
            set { }
        }

        public TreeNode CurrentNode
        {
            get
            {
                // Callers get null here, so they must check for it before using the node.
                return null;
            }
        }
        #endregion

        #region 加载树形图及相关事件
        public void TSBuildTreeView()
        {
            
        }
        /// <summary>
        /// The table and both dictionaries are passed by ref, so reassigning them inside the method
        /// would replace the caller's references.
        /// </summary>
        void BuildTreeViewFolderes(TreeNode thisNode, long thisFolderId, long o_FolderParentID, ref System.Data.DataTable p_dtFolderes, ref Dictionary<long, TreeNode> dicTreeNode, ref Dictionary<long, long> dicForHandle)
        {

        }

        private void tvLatticeFitting_AfterCheck(object sender, TreeViewEventArgs e)
        {

        }

        //给树形图注册‘BeforeCheck’事件
        private void tvLatticeFitting_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {

        }
        void DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
        }
        void ShowColorLatticeFittingSeries(TreeNode tn1, Color p_clr)
        {
        }
        void tsUpdateFitting_Click(object sender, EventArgs e)
        {
        }
        
        private void tsCopy_Click(object sender, EventArgs e)
        {
        }

        private void tsShowColorLatticeFitting_Click(object sender, EventArgs e)
        {
        }

        private void tvLatticeFitting_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void insertToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }


        DataView GetFittingSeriesByLatticeProductIdDV()
        {
            // Returns null, so any caller must check for null before reading rows.
            return null;
        }

        DataView GetOtherLatticeColorDV()
        {
            return null;
        }

        /// <summary>
        /// 获得Lattice默认所属空间颜色设置
        /// </summary>
        /// <returns></returns>
        private DataView GetLatticeColorDV()
        {
            // Returns null, like the other DataView getters.
            return null;
        }

        private void DelLatticeFittingSeries(long in_FactorySeriesID)
        {
           
        }

        private void UpdateLatticeColorSeries(long in_FactorySeriesID, string p_colorstruct)
        {
           
        }

        

        private void ShowLatticeColorToTree(long in_FactorySeriesID, string p_colorstruct, long in_LatticeProdcutID)
        {
        }

        private void SetTreeChecks(long p_RoompaletteObjectID)
        {
            
        }

        internal void SetTreeChecksSub(long p_ObjectID, bool p_Check, bool p_isFather)
        {
        }

        #endregion

        public void SetCurrentNode(long lFactorySeriesID)
        {
            
        }

        /// <summary>
        /// Releases the components in m_IContainer1 and calls base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose (disposing true), not
            // from the finalizer path. The null check covers the case where no container was ever
            // created.
            if (disposing && m_IContainer1 != null)
            {
                m_IContainer1.Dispose();
            }
            // Called in both paths so the base control still releases its own window handle and
            // child controls.
            base.Dispose(disposing);
            
        }
        private void InitializeComponent()
        {
            
        }
    }
}
