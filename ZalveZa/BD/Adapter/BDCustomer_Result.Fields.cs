// The lost piece of BDCustomer_Result (customers by region, page 31001): the fields its file uses and no piece
// declares, and the hook-up of its region tree: the page hands over the tree and the region label it lays out
// beside the grid, and the tree's and grid's events go to the handlers BDCustomer_Result.cs holds.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.BD.Adapter
{
    public partial class BDCustomer_Result
    {
        private TreeView tv;
        private Label lblRegion;
        private DataView dv;
        private int iTVNCodeClassID;
        private bool boolIsBuildRegion = true;
        private bool boolIsParentNode;
        private int treeNodeLevel;
        private string strRegionIDs = "";
        private string strSelectedTopNodeID = "";
        private TreeNode tvcmsNode;
        private TreeNode tnSelectedTopNode;
        private DataRow drTreeSelected;
        private List<long> lstExpandedNodeID = new List<long>(50);
        private ContextMenuStrip cmsTreeView;
        private ToolStripButton tMsAddChildNode;
        private ToolStripButton tMsRenameNode;
        private ToolStripButton tMsDeleteNode;
        private Color clrSelectedTopNodeForeColor = Color.Blue;
        private Color clrSelectedNodeBackColor = SystemColors.Highlight;
        private Color MC_clrClassFontColor = SystemColors.WindowText;

        /// <summary>Cleared once the user filters the customers by a region of the tree.</summary>
        internal bool InitLoadFilter { get; set; }

        /// <summary>Joins the page's region tree and label to this result.</summary>
        internal void AttachRegionTree(TreeView tree, Label regionLabel)
        {
            this.tv = tree;
            this.lblRegion = regionLabel;
            tv.AfterSelect += tvRegion_AfterSelect;
            tv.BeforeExpand += tv_BeforeExpand;
            tv.NodeMouseClick += tv_NodeMouseClick;
            tv.BeforeLabelEdit += tv_BeforeLabelEdit;
            tv.AfterLabelEdit += tv_AfterLabelEdit;
            this.grdMain.CellPromptParmsNeed += grdMain_CellPromptParmsNeed;
            this.grdMain.CellBeginEdit += grdMain_CellBeginEdit;
            SetRightMenu();
        }
    }
}
