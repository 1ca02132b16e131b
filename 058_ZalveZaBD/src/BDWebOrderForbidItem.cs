/*
 * Lets the user mark product categories and individual products as forbidden for web orders, using
 * two checkbox trees whose initial checks come from each row's ForbiddenToNetOrder flag. The
 * category tree (mtvList) is built from view query 1002000. The product tree (tvProduct) is built
 * from the same category rows with item rows from query 1001600 hung beneath them. On save,
 * GetForBidItem compares every tagged node's check state with its row's flag and collects only the
 * changed IDs. Those IDs are sent as comma-joined strings in a one-row parameter table, once per
 * tree, and then both trees are rebuilt so the fresh flags become the new baseline.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using ZalveZa.UIBase;
using ZalveZa.Styles;
using ZalveZa.Helper;
using ZalveZa.BaseType;

namespace ZalveZa.BD {
  /// <summary>
  /// 网上订单禁用产品 窗体
  /// </summary>
  public partial class BDWebOrderForbidItem : ZalveZa.UIBase.UIPageBase {
    /// <summary>
    /// Log template with three slots separated by carriage returns: module log, operation log, then
    /// a body; both save branches fill it through string.Format.
    /// </summary>
    private string mUseSql = "_ModuleLog={0}\r_OperationLog={1}\r{2}";

    /// <summary> 构造方法 </summary>
    public BDWebOrderForbidItem() {
      InitializeComponent();
      this.mtvList.CheckBoxes = true;
      this.tvProduct.CheckBoxes = true;
      this.PageTitle = "";
      this.DialogSizeAuto = true;
      this.btnSave.Click += new EventHandler(this.btnSave_Click);
      this.btnClose.Click += new EventHandler(this.btnClose_Click);
      // Both trees share the same four-image order, and the tree builders rely on these indexes: 0
      // for the root, 2 for category nodes, 3 for leaf or item nodes.
      this.tvProduct.ImageList = new ImageList();
      this.tvProduct.ImageList.ImageSize = Sheet.Images.TVCodeTop.Size;
      this.tvProduct.ImageList.Images.Add(Sheet.Images.TVCodeWarehouse);
      this.tvProduct.ImageList.Images.Add(Sheet.Images.TVFiscalPeriodOpen);
      this.tvProduct.ImageList.Images.Add(Sheet.Images.TVCodeItem);
      this.tvProduct.ImageList.Images.Add(Sheet.Images.TVCodeChild);
      this.mtvList.ImageList = new ImageList();
      this.mtvList.ImageList.ImageSize = Sheet.Images.TVCodeTop.Size;
      this.mtvList.ImageList.Images.Add(Sheet.Images.TVCodeWarehouse);
      this.mtvList.ImageList.Images.Add(Sheet.Images.TVFiscalPeriodOpen);
      this.mtvList.ImageList.Images.Add(Sheet.Images.TVCodeItem);
      this.mtvList.ImageList.Images.Add(Sheet.Images.TVCodeChild);
    }

    /// <summary>
    /// Checking or unchecking a node pushes the same state down to all its descendants; the parent
    /// is left as it is.
    /// </summary>
    void TV_AfterCheck(object sender, TreeViewEventArgs e) {
      TreeView mTreeView = sender as TreeView;
      try {
        // The handler unhooks itself because SetChecked changes Checked on nodes in this same
        // tree, which would raise AfterCheck again and walk each subtree repeatedly.
        mTreeView.AfterCheck -= new TreeViewEventHandler(this.TV_AfterCheck);
        TreeNode mNode = (TreeNode)e.Node;
        this.SetChecked(mNode, mNode.Checked);
      } catch (Exception ex) {
        WinFunction.DealWithError(ex);
      } finally {
        // Re-hooked in finally so the cascade keeps working even after SetChecked throws.
        mTreeView.AfterCheck += new TreeViewEventHandler(this.TV_AfterCheck);
      }
    }

    void btnSave_Click(object sender, EventArgs e) {
      DataView mDvResult = null;
      DataSet mDsResult = null;
      try {
        int mFMessageSerial = 0;
        DataTable mDtParam = null;
        string mAdviceMessage = "";
        //保存产品类别
        List<long> mListFN = new List<long>();
        List<long> mListUFN = new List<long>();
        // Nodes[0] is the root built by SetTypeTree; true makes every tagged category node count,
        // including ones with children.
        this.GetForBidItem(this.mtvList.Nodes[0], true, ref mListFN, ref mListUFN);
        // No call is made for this tree when nothing changed.
        if (mListFN.Count > 0 || mListUFN.Count > 0) {
          string mIN_ForbidNCore = "";
          string mIN_UnForbidNCore = "";
          // Joins IDs with commas, e.g. a list of 5 and 9 becomes "5,9"; an empty list leaves the
          // string empty.
          foreach (long mSubListFN in mListFN) {
            if (mIN_ForbidNCore != "")
              mIN_ForbidNCore = mIN_ForbidNCore + ",";
            mIN_ForbidNCore = mIN_ForbidNCore + mSubListFN;
          }
          foreach (long mSubListUFN in mListUFN) {
            if (mIN_UnForbidNCore != "") mIN_UnForbidNCore = mIN_UnForbidNCore + ",";
            mIN_UnForbidNCore = mIN_UnForbidNCore + mSubListUFN;
          }
          // The parameter table always holds exactly one row carrying both ID strings.
          mDtParam = new DataTable("IN");
          mDtParam.Columns.Add("ForbidNCodeItemIDs", typeof(string));
          mDtParam.Columns.Add("UnForbidNCodeItemIDs", typeof(string));
          DataRow mDr = mDtParam.NewRow();
          mDr["ForbidNCodeItemIDs"] = mIN_ForbidNCore;
          mDr["UnForbidNCodeItemIDs"] = mIN_UnForbidNCore;
          mDtParam.Rows.Add(mDr);
          mDtParam.AcceptChanges();
          // The two saves differ only in this serial and in the operation text written to the log.
          mFMessageSerial = 1000322;
          mAdviceMessage = string.Format(this.mUseSql, "", "网上订单_下单产品设置_保存_保存产品类别", string.Format("", mIN_ForbidNCore, mIN_UnForbidNCore));
          ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP_ByUIBase(0, 0, "", mAdviceMessage, false, mFMessageSerial, mDtParam, ref mDvResult, ref mDsResult);
        }
        //保存产品
        List<long> mListFN2 = new List<long>();
        List<long> mListUFN2 = new List<long>();
        // false restricts the walk to leaf nodes, so only item nodes, which carry item rows, are
        // compared.
        GetForBidItem(this.tvProduct.Nodes[0], false, ref mListFN2, ref mListUFN2);
        if (mListFN2.Count > 0 || mListUFN2.Count > 0) {
          string mIN_ForbidNCore = "";
          string mIN_UnForbidNCore = "";
          foreach (long mSubListFN2 in mListFN2) {
            if (mIN_ForbidNCore != "") mIN_ForbidNCore = mIN_ForbidNCore + ",";
            mIN_ForbidNCore = mIN_ForbidNCore + mSubListFN2;
          }
          foreach (long mSubListUFN2 in mListUFN2) {
            if (mIN_UnForbidNCore != "") mIN_UnForbidNCore = mIN_UnForbidNCore + ",";
            mIN_UnForbidNCore = mIN_UnForbidNCore + mSubListUFN2;
          }
          mDtParam = new DataTable("IN");
          mDtParam.Columns.Add("ForbidNCodeItemIDs", typeof(string));
          mDtParam.Columns.Add("UnForbidNCodeItemIDs", typeof(string));
          DataRow mDr = mDtParam.NewRow();
          mDr["ForbidNCodeItemIDs"] = mIN_ForbidNCore;
          mDr["UnForbidNCodeItemIDs"] = mIN_UnForbidNCore;
          mDtParam.Rows.Add(mDr);
          mDtParam.AcceptChanges();
          mFMessageSerial = 1001912;
          mAdviceMessage = string.Format(this.mUseSql, "", "网上订单_下单产品设置_保存_保存产品", string.Format("", mIN_ForbidNCore, mIN_UnForbidNCore));
          ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP_ByUIBase(0, 0, "", mAdviceMessage, false, mFMessageSerial, mDtParam, ref mDvResult, ref mDsResult);
        }
        //刷新
        this.SetTypeTree();
        this.SetProductTree();

      } catch (Exception ex) {
        WinFunction.DealWithError(ex);
      }
    }

    void btnClose_Click(object sender, EventArgs e) {
      try {
        this.Close();
      } catch (Exception ex) {
        WinFunction.DealWithError(ex);
      }
    }

    public override void PreShowPage() {
      base.PreShowPage();
      // Raises the page-ready event straight after the base preparation, with default event
      // arguments.
      UIReadyEventArgs uiReady = new UIReadyEventArgs();
      OnPageReady(uiReady);
    }

    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);
      try {
        // Trees are filled before AfterCheck is hooked, so setting Checked while building does not
        // start a cascade.
        this.SetTypeTree();
        this.SetProductTree();
        this.mtvList.AfterCheck += new TreeViewEventHandler(this.TV_AfterCheck);
        this.tvProduct.AfterCheck += new TreeViewEventHandler(this.TV_AfterCheck);
      } catch (Exception ex) {
        WinFunction.DealWithError(ex);
      }
    }

    /// <summary> 刷新tvProduct </summary>
    private void SetProductTree() {
      // Category rows excluding class 2082 are sorted by parent ID, then by text, and the product
      // items are then hung under them.
      this.tvProduct.Nodes.Clear();
      object mView = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1002000, "");
      ((DataView)mView).RowFilter = "NCodeClassID <> 2082";
      ((DataView)mView).Sort = "fTVParentItemID,fTVItemText asc";
      DataTable mDT = (DataTable)((DataView)mView).ToTable();
      Dictionary<long, TreeNode> treeDict = new Dictionary<long, TreeNode>();
      TreeNode mRootNode = new TreeNode();
      mRootNode.Text = "";
      mRootNode.ImageIndex = 0;
      mRootNode.SelectedImageIndex = 0;
      // Key 0 stands for the root, so rows whose parent ID is 0 become top-level nodes.
      treeDict.Add(0, mRootNode);
      int i = 0;
      while (i < mDT.Rows.Count) {
        DataRow mRow = (DataRow)mDT.Rows[i];
        long mID = mRow["fTVItemID"] == DBNull.Value ? -1 : Convert.ToInt64(mRow["fTVItemID"]);
        string mText = mRow["fTVItemName"] == DBNull.Value ? "" : mRow["fTVItemName"].ToString();
        long mPID = mRow["fTVParentItemID"] == DBNull.Value ? -1 : Convert.ToInt64(mRow["fTVParentItemID"]);
        // A row is attached only if its parent was attached by an earlier row in the sorted order;
        // otherwise it is skipped without error, along with any descendants.
        if (treeDict.ContainsKey(mPID)) {
          TreeNode mTreeNode = new TreeNode();
          mTreeNode.Text = mText;
          mTreeNode.Name = mID.ToString();
          mTreeNode.ImageIndex = 2;
          mTreeNode.SelectedImageIndex = 2;
          treeDict[mPID].Nodes.Add(mTreeNode);
          // Category IDs must be unique, since Dictionary.Add throws on a repeated key.
          treeDict.Add(mID, mTreeNode);
        }
        i++;
      }
      // Items whose property ID is null (read as -1) are placed under this extra top-level node;
      // if a category row had already used key -1, the Add below would throw.
      TreeNode mOtherNode = new TreeNode();
      mOtherNode.Text = "";
      mOtherNode.Name = "-1";
      mOtherNode.ImageIndex = 2;
      mOtherNode.SelectedImageIndex = 2;
      treeDict[0].Nodes.Add(mOtherNode);
      treeDict.Add(-1, mOtherNode);
      // Only item types 0, 30 and 40 are loaded; items are never added to the dictionary, so they
      // always end up as leaves.
      DataTable mItemDT = (DataTable)((DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1001600, "ItemType in (0,30,40)")).ToTable();
      int j = 0;
      while (j < mItemDT.Rows.Count) {
        DataRow mRow = (DataRow)mItemDT.Rows[j];
        long mID = mRow["BOMDoorHeaderID"] == DBNull.Value ? -1 : Convert.ToInt64(mRow["BOMDoorHeaderID"]);
        string mText = mRow["ItemNCodeName"] == DBNull.Value ? "" : mRow["ItemNCodeName"].ToString();
        long mPID = mRow["ItemPropertyNCodeID01"] == DBNull.Value ? -1 : Convert.ToInt64(mRow["ItemPropertyNCodeID01"]);
        // A null flag counts as not forbidden, so only a value of exactly 1 starts the node
        // checked.
        int mForbidden = mRow["ForbiddenToNetOrder"] == DBNull.Value ? 0 : Convert.ToInt32(mRow["ForbiddenToNetOrder"]);
        if (treeDict.ContainsKey(mPID)) {
          TreeNode mTreeNode = new TreeNode();
          mTreeNode.Text = mText;
          // The node name comes from BOMDoorHeaderID, but saving reads ItemNCodeID from the row
          // kept in Tag.
          mTreeNode.Name = mID.ToString();
          mTreeNode.Tag = mRow;
          mTreeNode.ImageIndex = 3;
          mTreeNode.SelectedImageIndex = 3;
          mTreeNode.Checked = mForbidden == 1;
          treeDict[mPID].Nodes.Add(mTreeNode);
          // Pumps the message queue after each attached item so the window keeps repainting during
          // a long load.
          Application.DoEvents();
        }
        j++;
      }
      // The whole tree is built on a detached root and attached here in one step.
      this.tvProduct.Nodes.Add(mRootNode);
      this.tvProduct.ExpandAll();
      ((TreeNode)this.tvProduct.Nodes[0]).EnsureVisible();
    }

    /// <summary> 刷新mtvList </summary>
    private void SetTypeTree() {
      // Same construction as the category part of SetProductTree, except that each category node
      // is tagged with its row and checked from its flag.
      this.mtvList.Nodes.Clear();
      object mView = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1002000, "");
      ((DataView)mView).Sort = "fTVParentItemID,fTVItemText asc";
      ((DataView)mView).RowFilter = "NCodeClassID <> 2082";
      DataTable mDT = (DataTable)((DataView)mView).ToTable();
      Dictionary<long, TreeNode> treeDict = new Dictionary<long, TreeNode>();
      TreeNode mRootNode = new TreeNode();
      mRootNode.Text = "";
      mRootNode.ImageIndex = 0;
      mRootNode.SelectedImageIndex = 0;
      treeDict.Add(0, mRootNode);
      int i = 0;
      while (i < mDT.Rows.Count) {
        DataRow mRow = (DataRow)mDT.Rows[i];
        long mID = mRow["fTVItemID"] == DBNull.Value ? -1 : Convert.ToInt64(mRow["fTVItemID"]);
        string mText = mRow["fTVItemName"] == DBNull.Value ? "" : mRow["fTVItemName"].ToString();
        long mPID = mRow["fTVParentItemID"] == DBNull.Value ? -1 : Convert.ToInt64(mRow["fTVParentItemID"]);
        int mForbidden = mRow["ForbiddenToNetOrder"] == DBNull.Value ? 0 : Convert.ToInt32(mRow["ForbiddenToNetOrder"]);
        if (treeDict.ContainsKey(mPID)) {
          TreeNode mTreeNode = new TreeNode();
          mTreeNode.Text = mText;
          mTreeNode.Name = mID.ToString();
          mTreeNode.Tag = mRow;
          mTreeNode.ImageIndex = 3;
          mTreeNode.SelectedImageIndex = 3;
          mTreeNode.Checked = mForbidden == 1;
          // A parent switches from the leaf image (3) to the category image (2) once it gets a
          // child, so childless categories keep image 3.
          treeDict[mPID].ImageIndex = 2;
          treeDict[mPID].SelectedImageIndex = 2;
          treeDict[mPID].Nodes.Add(mTreeNode);
          treeDict.Add(mID, mTreeNode);
        }
        i++;
      }
      this.mtvList.Nodes.Add(mRootNode);
      this.mtvList.ExpandAll();
      ((TreeNode)this.mtvList.Nodes[0]).EnsureVisible();
    }

    /// <summary> 递归，——获得ForbidItem从树 </summary>
    /// <param name="rootNode">树节点</param>
    /// <param name="blIfTree">标识：true 产品类型树；false 产品树 </param>
    /// <param name="ListFN">禁用项目</param>
    /// <param name="ListUFN">恢复项目</param>
    private void GetForBidItem(TreeNode rootNode, bool blIfTree, ref List<long> ListFN, ref List<long> ListUFN) {
      // Collects the IDs whose check state differs from the stored flag: checked with flag 0 goes
      // into ListFN, unchecked with flag 1 goes into ListUFN.
      foreach (TreeNode mNode in rootNode.Nodes) {
        if (mNode.Nodes.Count > 0) {
          GetForBidItem(mNode, blIfTree, ref ListFN, ref ListUFN);
          // In the product tree a node with children is only descended into and never compared
          // itself.
          if (!blIfTree) continue;
        }
        DataRow mDatarow = mNode.Tag as DataRow;
        // Nodes without a row are skipped, which covers the roots, the extra node and the category
        // nodes of the product tree.
        if (mDatarow == null) continue;
        long mItemID = 0;
        // Category rows supply fTVItemID, and item rows, which lack that column, supply
        // ItemNCodeID.
        if (mDatarow.Table.Columns.Contains("fTVItemID"))
          mItemID = mDatarow["fTVItemID"] == DBNull.Value ? 0 : Convert.ToInt64(mDatarow["fTVItemID"]);
        else
          mItemID = mDatarow["ItemNCodeID"] == DBNull.Value ? 0 : Convert.ToInt64(mDatarow["ItemNCodeID"]);
        // A null or zero ID and the ID 1009 are never saved.
        if (mItemID == 0 || mItemID == 1009) continue;
        int mForbidden = mDatarow["ForbiddenToNetOrder"] == DBNull.Value ? 0 : Convert.ToInt32(mDatarow["ForbiddenToNetOrder"]);
        // Unchanged nodes are skipped: for example, flag 1 with the node checked sends nothing.
        if ((mForbidden == 1) == mNode.Checked) continue;
        if (mNode.Checked) {
          // An ID reached through several nodes is listed only once.
          if (!ListFN.Contains(mItemID)) ListFN.Add(mItemID);
        } else {
          if (!ListUFN.Contains(mItemID)) ListUFN.Add(mItemID);
        }
      }
    }

    /// <summary>
    /// 设置选中状态，递归
    /// </summary>
    /// <param name="rootNode">根节点</param>
    /// <param name="blIfChecked">true或false</param>
    private void SetChecked(TreeNode rootNode, bool blIfChecked) {
      // Sets only the descendants; the node passed in keeps its own state, and recursion goes as
      // deep as the tree.
      foreach (TreeNode node in rootNode.Nodes) {
        node.Checked = blIfChecked;
        if (node.Nodes.Count > 0) SetChecked(node, blIfChecked);
      }
    }
  }
}
