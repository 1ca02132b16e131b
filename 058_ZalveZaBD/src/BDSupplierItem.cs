/*
 * Shows a tree of supplier regions with their suppliers on the left and the selected supplier's
 * items in a grid on the right. Choosing a supplier node stores its ID in the presentation and
 * reruns the query. Any grid cell change clears isFromUserEditing, and while it is false, moving
 * to another node asks whether to save first. Saving copies the current supplier ID into the
 * result adapter and then runs the presentation's "btnSave" action. The result adapter is created
 * only when the presentation raises UIOpenResult during OpenByConfig.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using ZalveZa.Controls;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using ZalveZa.IUI;

namespace ZalveZa.BD
{
    /// <summary>
    /// 
    /// </summary>
    public partial class BDSupplierItem : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// Holds supplier nodes only, keyed by NCodeItemID, so a ContainsKey check tells a supplier
        /// node apart from a region node. When two suppliers share an ID, the first one read is
        /// kept.
        /// </summary>
        private Dictionary<long, TreeNode> dictSupplierAreaNode = new Dictionary<long, TreeNode>();
        private TreeNode currentNode;
        /// <summary>
        /// True while the grid has no unsaved change; CellValueChanged sets it to false, and a save
        /// or a node change sets it back to true.
        /// </summary>
        private bool isFromUserEditing = true;

        public BDSupplierItem(long lCurrentSupplierNCodeID)
            : base()
		{
            InitializeComponent();
            this.DialogSizeAuto = true;

            // AfterSelect is hooked before the tree is built and its initial node chosen, while
            // BeforeSelect is hooked only after the presentation has been created.
            this.tvSupplier.AfterSelect += new TreeViewEventHandler(this.tvSupplier_AfterSelect);
            TreeingSupplierItem(lCurrentSupplierNCodeID);
            InitialPresentation();

            this.gridSupplierItem.CellPromptBizObjCreated += new CellPromptBizObjCreatedEventHandler(this.gridSupplierItem_CellPromptBizObjCreated);
            this.gridSupplierItem.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.gridSupplierItem_CellBeginEdit);
            this.gridSupplierItem.CellValueChanged += new DataGridViewCellEventHandler(this.gridSupplierItem_AfterCellEdit);
            this.tvSupplier.BeforeSelect += new TreeViewCancelEventHandler(this.tvSupplier_BeforeSelect);
		}

        private void gridSupplierItem_AfterCellEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                isFromUserEditing = false;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tvSupplier_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                // Only asks about saving when grid edits are pending and the user picks a node
                // other than the current one. Answering Yes saves and lets the selection go ahead,
                // while any other answer keeps the current node.
                if (!isFromUserEditing)
                {
                    if (e.Node != this.currentNode)
                    {
                        if (DialogResult.Yes == WinFunction.ShowConfirmMessage("是否保存刚才设置的供应商物料名称？"))
                        {
                            this.resultAdapter.SupplierNCodeID = this.presentation.SupplierNCodeID;
                            ((PresentationQuery)presentation).PerformAction("btnSave");
                            isFromUserEditing = true;
                        }
                        else
                        {
                            e.Cancel = true; //取消操作
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error while saving also blocks the node change, so the unsaved edits stay on
                // screen.
                e.Cancel = true;
                WinFunction.DealWithError(ex);
            }
        }

        private void tvSupplier_AfterSelect(object sender, TreeViewEventArgs e)
        {
            DataRow dr;
            long lSupplierNCodeNo;
            try
            {
                this.gbDetail.Text = "";
                // Reset first so that selecting a region node, or a node without a row, runs the
                // query with supplier ID 0.
                this.presentation.SupplierNCodeID = 0;
                if (e.Node.Tag != null)
                {
                    dr = e.Node.Tag as DataRow;
                    lSupplierNCodeNo = Convert.ToInt64(dr["NCodeItemID"]);
                    // Only supplier nodes update the title and currentNode; region nodes leave
                    // currentNode pointing at the last supplier chosen.
                    if (dictSupplierAreaNode.ContainsKey(lSupplierNCodeNo))
                    {
                        this.presentation.SupplierNCodeID = lSupplierNCodeNo;
                        this.gbDetail.Text = "供应商物料名称  " + "当前供应商：" + dr["NCodeName"].ToString();
                        this.currentNode = (TreeNode)e.Node;
                    }
                }
                // The query runs on every selection and replaces the grid contents, so the
                // pending-edit flag is cleared afterwards.
                this.presentation.PerformQuery();

                this.isFromUserEditing = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void gridSupplierItem_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                bool isSupplierSelected = false;
                if (this.tvSupplier.SelectedNode != null && this.tvSupplier.SelectedNode.Tag != null)
                {
                    long lSupplierNCodeNo = Convert.ToInt64((this.tvSupplier.SelectedNode.Tag as DataRow)["NCodeItemID"]);
                    if (dictSupplierAreaNode.ContainsKey(lSupplierNCodeNo))
                    {
                        isSupplierSelected = true;
                    }
                }
                // Blocks editing unless the selected node is a supplier, so no row can be edited
                // without a supplier ID to save it under.
                e.Cancel = !isSupplierSelected;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void gridSupplierItem_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                // Only the ItemNCode column gets this extra filter on its lookup prompt; other
                // columns keep the default criteria.
                if (((DataGridViewColumn)this.gridSupplierItem.Columns[e.ColumnIndex]).DataPropertyName.Equals("ItemNCode"))
                {
                    e.CriteriaCustomer = "ItemType in (1,2,3)";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.tvSupplier.HideSelection = false;
            // Supplier nodes use index 2 of this list, which is the third image added.
            this.tvSupplier.ImageList = new System.Windows.Forms.ImageList();
            this.tvSupplier.ImageList.ImageSize = ZalveZa.Styles.Sheet.Images.TVCodeTop.Size;
            this.tvSupplier.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVFiscalPeriodOpen);
            this.tvSupplier.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeItem);
            this.tvSupplier.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeChild);
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            // Raises the page-ready event right after the base preparation runs.
            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }

        /// <summary>
        /// 
        /// </summary>
        private void InitialPresentation()
        {
            StringDict args = new StringDict();

            args.Add("_BizObjID", "11032");
            args.Add("_PageStatus", "_Edit");
            this.presentation = new ZalveZa.BD.Presentation.BDSupplierItem_Query(args, this.Controls);
            // Subscribed before OpenByConfig so that the grid's result adapter is supplied while
            // the page opens.
            this.presentation.UIOpenResult += presentation_UIOpenResult;
            if (ZalveZa.AppConfig.Settings.AllowDevConfig) {
                  this.presentation.CreateDevConfigMenu(new Control[] { this.gridSupplierItem });
            }
            this.presentation.OpenByConfig();
        }

        void presentation_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // Binds the result adapter to the grid; both save paths later write
                // SupplierNCodeID into it.
                this.resultAdapter = new ZalveZa.BD.Adapter.BDSupplierItem_Result(this.gridSupplierItem);
                e.ResultAdapter = this.resultAdapter;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 将供应商区域及供应商加载到左侧TreeView
        /// </summary>
        /// <param name="lCurrentSupplierNCodeID">需要选中的供应商</param>
        private void TreeingSupplierItem(long lCurrentSupplierNCodeID)
        {
            Dictionary<long, TreeNode> dictTreeNode = new Dictionary<long, TreeNode>();
            DataView dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30301, "NCodeClassID = 2020");
            // Rows with a lower NCodeIsLeaf value come first, so branch nodes are usually read
            // before their children. A child is attached only if its parent was read earlier;
            // otherwise it is stored in dictTreeNode but never shown.
            dv.Sort = "NCodeIsLeaf asc,ParentNCodeItemID asc";
            foreach (DataRowView dlvw in dv)
            {
                // A null parent ID becomes 0, which places the node at the root; for example, a
                // region row with no ParentNCodeItemID becomes a top-level node.
                long dParentId = (dlvw["ParentNCodeItemID"] == System.DBNull.Value ? 0 : Convert.ToInt64(dlvw["ParentNCodeItemID"]));
                long dNCodeItemId = (dlvw["NCodeItemID"] == System.DBNull.Value ? 0 : Convert.ToInt64(dlvw["NCodeItemID"]));

                TreeNode child = new TreeNode(dlvw["NCodeName"].ToString().TrimEnd());
                child.Tag = dlvw.Row;
                // Dictionary.Add throws if two region rows share an NCodeItemID, so the IDs must
                // be unique.
                dictTreeNode.Add(dNCodeItemId, child);
                if (dParentId == 0)
                {
                    tvSupplier.Nodes.Add(child);
                }
                else if (dictTreeNode.ContainsKey(dParentId))
                {
                    dictTreeNode[dParentId].Nodes.Add(child);
                }
            }

            TreeNode selectedNode = null;
            // Loads only suppliers that are not forbidden and hangs each one under its region
            // node.
            dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(31200, "NCodeForbidden=0");
            foreach (DataRowView dlvw in dv)
            {
                long dNCodeItemId = (dlvw["NCodeItemID"] == System.DBNull.Value ? 0 : Convert.ToInt64(dlvw["NCodeItemID"]));
                long dSupplierRegionNodeId = (dlvw["SupplierRegionNCodeID"] == System.DBNull.Value ? 0 : Convert.ToInt64(dlvw["SupplierRegionNCodeID"]));

                TreeNode supplierNode = new TreeNode(dlvw["NCodeName"].ToString().TrimEnd());
                supplierNode.Tag = dlvw.Row;
                supplierNode.SelectedImageIndex = 2;
                supplierNode.ImageIndex = 2;
                // A supplier whose region is missing from the tree is not shown, but it is still
                // recorded in dictSupplierAreaNode below.
                if (dictTreeNode.ContainsKey(dSupplierRegionNodeId))
                {
                    dictTreeNode[dSupplierRegionNodeId].Nodes.Add(supplierNode);
                }
                if (!dictSupplierAreaNode.ContainsKey(dNCodeItemId))
                {
                    dictSupplierAreaNode.Add(dNCodeItemId, supplierNode);
                }
                // When several rows match the requested ID, the last one read becomes the selected
                // node.
                if (lCurrentSupplierNCodeID == dNCodeItemId)
                {
                    selectedNode = supplierNode;
                }
            }

            if (selectedNode != null)
            {
                if (selectedNode.Parent != null)
                {
                    // Expands the region so the preselected supplier is visible when the page
                    // opens.
                    selectedNode.Parent.ExpandAll();
                }
                this.tvSupplier.SelectedNode = selectedNode;
            }
        }

        #region 基础功能
        private void llshareToOther_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try {
                // Passes the current supplier ID, which is 0 when no supplier node is selected.
                BDSupplierItemShare bdShare = new BDSupplierItemShare(this.presentation.SupplierNCodeID);
                RequestPage.ShowDialogPage(bdShare);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            try {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The adapter needs the supplier ID before the save action runs; the flag is reset
                // only if the save does not throw.
                this.resultAdapter.SupplierNCodeID = this.presentation.SupplierNCodeID;

                ((PresentationQuery)presentation).PerformAction("btnSave");
                this.isFromUserEditing = true; 
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer's component container only during an explicit dispose, and then
            // always calls the base Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
