/*
 * A WinForms page that applies one of four batch operations (formula, sort, value limit or
 * replace, chosen by an integer passed to the constructor) from a source door BOM header to every
 * product the user checks in a tree. The constructor stores the source header and parameter ids,
 * wires the button and tree events, and adapts the captions and width to the mode. OnLoad fills
 * the product tree and the parameter list. On Apply, the checked leaf nodes become header ids, a
 * DataTable is built for the mode, and it is sent in one ClientExcuteSQL.ExecuteSP call. The tree
 * must be loaded before Apply, because Apply reads it from its first root node.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.Styles;
using ZalveZa.Properties;
using System.Drawing;


namespace ZalveZa.SM.ParmModule
{
    /// <summary>
    /// Page hosted through UIPageBase; its whole behaviour depends on m_iEditType, which is fixed
    /// at construction.
    /// </summary>
    public class TSBatchEditParm : UIPageBase
    {
        /// <summary>
        /// Source header whose parameters are read in LoadParms and in Apply modes 0 and 1, and
        /// which is sent as the origin in mode 3; it stays 0 when the page parameter is missing or
        /// empty.
        /// </summary>
        private Int64 m_BOMDoorHeaderID;
        /// <summary>
        /// Only read by Apply mode 2, where it selects the value limits to copy; it stays 0 when
        /// not supplied.
        /// </summary>
        private Int64 m_BOMDoorParmID;
        /// <summary>
        /// 0：公式
        /// 1：排序
        /// 2：选取
        /// 3：替换
        /// </summary>
        private int m_iEditType;
        /// <summary>
        /// PageParm must not be null; a non-empty value that is not an integer makes
        /// Convert.ToInt64 throw here, before the page is shown.
        /// </summary>
        public TSBatchEditParm(StringDict PageParm, int iEditType)
        {
            // 在所有其它代码之前调用此调用。
            InitializeComponent();
            m_iEditType = iEditType;
            // Both the missing-key check and the empty-string check must pass before converting,
            // otherwise the field keeps its default of 0.
            if (PageParm.ContainsKey("BOMDoorHeaderID"))
            {
                if (!PageParm["BOMDoorHeaderID"].Equals(""))
                {
                    m_BOMDoorHeaderID = Convert.ToInt64(PageParm["BOMDoorHeaderID"]);
                }
            }
            if (PageParm.ContainsKey("BOMDoorParmID"))
            {
                if (!PageParm["BOMDoorParmID"].Equals(""))
                {
                    m_BOMDoorParmID = Convert.ToInt64(PageParm["BOMDoorParmID"]);
                }
            }
            // The handlers are attached once here; tvProduct_AfterCheck detaches and re-attaches
            // itself on every call.
            btnClose.Click += new EventHandler(btnClose_Click);
            btnApply.Click += new EventHandler(btnApply_Click);
            tvProduct.AfterCheck += new TreeViewEventHandler(tvProduct_AfterCheck);
            // A value outside 0 to 3 keeps the designer UI, and no Apply branch matches it, so
            // Apply then only runs the query and collects the checked products.
            switch (iEditType)
            {
                case 0:
                    SetFormulaUI();
                    break;
                case 1:
                    SetSortUI();
                    break;
                case 2:
                    SetSelectionUI();
                    break;
                case 3:
                    SetRpelaceUI();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 设置参数公式界面
        /// </summary>
        private void SetFormulaUI()
        {
            // Formula mode is the only mode that keeps the parameter panel visible, because only
            // its Apply branch reads lvParm.
            btnApply.Text = "应用公式";
            PageTitle = "批量修改参数公式";
        }
        /// <summary>
        ///  设置参数选取界面
        /// </summary>
        private void SetSelectionUI()
        {
            // pnlParms is docked left and 140 wide in InitializeComponent, so hiding it and
            // shrinking the page by the same 140 leaves the product tree at its designed width.
            pnlParms.Visible = false;
            btnApply.Text = "参数限制";
            PageTitle = "批量设置参数限制";
            this.Width = this.Width - 140;
        }
        /// <summary>
        /// 设置参数替换界面
        /// </summary>
        private void SetRpelaceUI()
        {
            pnlParms.Visible = false;
            btnApply.Text = "批量替换";
            PageTitle = "批量替换参数";
            this.Width = this.Width - 140;
        }
        /// <summary>
        /// 设置参数排序界面
        /// </summary>
        private void SetSortUI()
        {
            pnlParms.Visible = false;
            PageTitle = "参数排序";
            btnApply.Text = "应用排序";
            this.Width = this.Width - 140;
        }

        /// <summary>
        /// Keeps the tree consistent: checking a node checks all of its descendants and ancestors,
        /// and unchecking it clears its descendants and any ancestor left with no checked child.
        /// </summary>
        void tvProduct_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Setting Checked in code raises AfterCheck again, so the handler is detached
                // while it works; the finally block re-attaches it even when an exception is
                // shown.
                tvProduct.AfterCheck -= tvProduct_AfterCheck;
                TreeNode tn = e.Node;
                //级联选择子节点
                if (tn.Nodes != null && tn.Nodes.Count != 0)
                {
                    // Descendants are set first, so the upward walk below sees the node's subtree
                    // already in its final state.
                    DealCheckChild(tn, tn.Checked);
                }

                if (tn.Checked)
                {
                    // Checking any node marks every ancestor up to the top node as checked, with
                    // no sibling test.
                    while (tn.Parent != null)
                    {
                        tn = (TreeNode)tn.Parent;
                        tn.Checked = true;
                    }
                }
                else
                {
                    // Walks upward and clears a parent only if none of its children is still
                    // checked. Example: parent A with children B and C, both checked; unchecking B
                    // finds C checked, so the loop breaks and A stays checked; unchecking C next
                    // finds none checked, clears A and goes on to A's parent.
                    while (tn.Parent != null)
                    {
                        //父节点选择状态
                        bool bCheck = true;
                        foreach (TreeNode childNode in tn.Parent.Nodes)
                        {
                            if (childNode.Checked)
                            {
                                bCheck = false;
                                break;
                            }
                        }
                        // The move to the parent happens before the break test, so the break
                        // leaves tn on the parent that still has a checked child, and that parent
                        // keeps its state.
                        tn = (TreeNode)tn.Parent;
                        if (!bCheck)
                        {
                            break;
                        }
                        tn.Checked = false;
                    }
                }
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
            finally
            {
                tvProduct.AfterCheck += new TreeViewEventHandler(tvProduct_AfterCheck);
            }
        }
        /// <summary>
        /// 级联设置子节点选中状态
        /// </summary>
        /// <param name="Nodes"></param>
        /// <param name="CheckedState"></param>
        private void DealCheckChild(TreeNode Nodes, bool CheckedState)
        {
            // Recursive depth first: each child's own subtree is set before the child itself, down
            // to the leaves.
            foreach (TreeNode tn in Nodes.Nodes)
            {
                //级联选择子节点状态
                if (tn.Nodes != null && tn.Nodes.Count != 0)
                {
                    DealCheckChild(tn, CheckedState);
                }
                // Assigns only when the state differs, so nodes already in the target state are
                // left untouched.
                if (tn.Checked != CheckedState)
                {
                    tn.Checked = CheckedState;
                }
            }
        }

        /// <summary>
        /// 加载事件,加载产品树和参数列表
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // base.OnLoad runs first; the tree and then the list are loaded, and any failure
                // in either is reported through DealWithError rather than thrown.
                base.OnLoad(e);
                LoadProduct();
                LoadParms();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 应用按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // Parameters of the source header; every mode except 3 relies on it, and mode 0
                // filters it and mode 1 sorts it below.
                DataView dv = (DataView)ClientExcuteSQL.ExecuteViewQuery(49804, "BOMDoorHeaderID=" + m_BOMDoorHeaderID);
                // Nodes[0] is the top node that LoadProduct adds last, so this needs OnLoad to
                // have finished.
                List<Int64> productIDs = InitializeProductList((TreeNode)tvProduct.Nodes[0]);
                if (productIDs.Count <= 0)
                {
                    WinFunction.ShowNormalMessage("没有选中任何产品");
                    return;
                }
                // Formula mode: copies ParamFormula and UseSpecialParmFormula of the chosen source
                // parameters to every checked product that has a parameter with the same
                // BOMDoorParmID.
                if (m_iEditType == 0)
                {
                    DataTable dtParm = new DataTable();
                    dtParm.Columns.Add("BOMDoorParmID", typeof(Int64));
                    dtParm.Columns.Add("BOMDoorHeaderID", typeof(Int64));
                    dtParm.Columns.Add("ParamFormula", typeof(String));
                    dtParm.Columns.Add("UseSpecialParmFormula", typeof(Int32));

                    // Joins the Name of each checked list item, which LoadParms sets to
                    // BOMDoorParmID, into a comma list. Example: items named 11 and 15 checked
                    // gives "11,15" and then the filter " BOMDoorParmID in (11,15)".
                    string strSelectedParmIDs="";
                    foreach(ListViewItem lvi in lvParm.Items)
                    {
                        if (lvi.Checked)
                        {
                            if (strSelectedParmIDs!="")
                            {
                                strSelectedParmIDs = strSelectedParmIDs + ",";
                            }
                        }
                        else
                        {
                            continue;
                        }
                        
                        strSelectedParmIDs = strSelectedParmIDs + lvi.Name;
                    }
                    if (strSelectedParmIDs != "")
                    {
                        strSelectedParmIDs = " BOMDoorParmID in (" + strSelectedParmIDs + ")";
                    }
                    else
                    {
                        // With nothing checked the filter stays empty, so after the user confirms,
                        // RowFilter selects every source parameter.
                        if(WinFunction.ShowConfirmMessage("没有选择任何参数，将更新所有参数公式，是否继续?")!=DialogResult.Yes)
                        {
                            return;
                        }
                    }
                    dv.RowFilter = strSelectedParmIDs;
                    DataTable dtParmSelected = dv.ToTable();
                    // Each product's own parameters are queried separately; a source parameter is
                    // copied only when the product view still has a row after filtering on that
                    // id.
                    foreach (long BOMDoorHeaderID in productIDs)
                    {
                        DataView dv1 = (DataView)ClientExcuteSQL.ExecuteViewQuery(49804, "BOMDoorHeaderID=" + BOMDoorHeaderID);
                        foreach (DataRow drSelectedParm in dtParmSelected.Rows)
                        {
                            dv1.RowFilter = "BOMDoorParmID=" + drSelectedParm["BOMDoorParmID"];
                            int iCnt = dv1.Count;
                            if (iCnt > 0)
                            {
                                DataRow dr = dtParm.NewRow();
                                dr["BOMDoorParmID"] = drSelectedParm["BOMDoorParmID"];
                                dr["ParamFormula"] = drSelectedParm["ParamFormula"];
                                dr["UseSpecialParmFormula"] = drSelectedParm["UseSpecialParmFormula"];
                                dr["BOMDoorHeaderID"] = BOMDoorHeaderID;
                                dtParm.Rows.Add(dr);
                            }
                        }
                    }
                    DataSet ds = null;
                    DataView dvOut = null;
                    // All products' rows go in a single call, and the success message is shown
                    // only if this call does not throw.
                    ClientExcuteSQL.ExecuteSP(1001210, dtParm, ref dvOut, ref ds);
                    WinFunction.ShowNormalMessage("应用公式成功");
                }
                else if (m_iEditType == 1)
                {
                    // Sort mode: lays out each product's parameters on an editor grid eight units
                    // wide, first in the source header's order and then the product's remaining
                    // parameters in their own order.
                    DataTable dtParm = new DataTable();
                    dtParm.Columns.Add("BOMDoorParmID", typeof(Int64));
                    dtParm.Columns.Add("BOMDoorHeaderID", typeof(Int64));
                    dtParm.Columns.Add("EditorRow", typeof(int));
                    dtParm.Columns.Add("EditorColumn", typeof(int));
                    dtParm.Columns.Add("EditorWidth", typeof(int));
                    // Source parameters are taken in current row-then-column order, which sets the
                    // new order for every product.
                    dv.Sort = "EditorRow,EditorColumn";
                    DataTable dtParmSorted = dv.ToTable();

                    foreach (long BOMDoorHeaderID in productIDs)
                    {
                        DataView dv1 = (DataView)ClientExcuteSQL.ExecuteViewQuery(49804, "BOMDoorHeaderID=" + BOMDoorHeaderID);
                        // The row, column and width cursor restarts at 0 for each product.
                        int iRow = 0;
                        int iColumn = 0;
                        int iWidth = 0;
                        List<Int64> lParmSelected = new List<long>();
                        foreach (DataRow drSortededParm in dtParmSorted.Rows)
                        {         
                            dv1.RowFilter = "BOMDoorParmID=" + drSortededParm["BOMDoorParmID"];
                            if (dv1.Count <= 0)
                            {
                                continue;
                            }
                            // Placed ids are kept so the second pass can exclude them with a "not
                            // in" filter.
                            lParmSelected.Add(Convert.ToInt64(drSortededParm["BOMDoorParmID"]));
                            iWidth=Convert.ToInt32(drSortededParm["EditorWidth"]);
                            DataRow dr = dtParm.NewRow();
                            dr["BOMDoorParmID"] = drSortededParm["BOMDoorParmID"];
                            dr["BOMDoorHeaderID"] = BOMDoorHeaderID;
                            // A parameter that would run past column 8 starts a new row at column
                            // 0. Example: widths 3, 4 and 2 land at row 0 column 0, row 0 column
                            // 3, and then, since 7 + 2 = 9 > 8, row 1 column 0.
                            if(iColumn+iWidth>8)
                            {
                                ++iRow;
                                iColumn = 0;
                            }
                            dr["EditorRow"] = iRow;
                            dr["EditorColumn"] = iColumn;
                            dr["EditorWidth"] =iWidth;
                            iColumn += iWidth;
                            dtParm.Rows.Add(dr);
                        }
                        string strBOMDoorParmID = "";
                        foreach(Int64 id in lParmSelected)
                        {
                            if (strBOMDoorParmID != "")
                            {
                                strBOMDoorParmID = strBOMDoorParmID + ",";
                            }
                            strBOMDoorParmID = strBOMDoorParmID + id;
                        }
                        // When no source parameter matched this product, the list is empty and
                        // this pass is skipped, so no rows are added for that product.
                        if (strBOMDoorParmID != "")
                        {
                            dv1.RowFilter = "BOMDoorParmID not in(" + strBOMDoorParmID + ")";
                            dv1.Sort = "EditorRow,EditorColumn";
                            // The product's other parameters follow in their existing row and
                            // column order, continuing the same cursor so they fill the rest of
                            // the grid.
                            foreach (DataRow dr in dv1.ToTable().Rows)
                            {
                                iWidth = Convert.ToInt32(dr["EditorWidth"]);
                                DataRow drNew = dtParm.NewRow();
                                drNew["BOMDoorParmID"] = dr["BOMDoorParmID"];
                                drNew["BOMDoorHeaderID"] = BOMDoorHeaderID;
                                if (iColumn + iWidth > 8)
                                {
                                    ++iRow;
                                    iColumn = 0;
                                }
                                drNew["EditorRow"] = iRow;
                                drNew["EditorColumn"] = iColumn;
                                drNew["EditorWidth"] = iWidth;
                                iColumn += iWidth;
                                dtParm.Rows.Add(drNew);
                            }
                        }

                    }
                    DataSet ds = null;
                    DataView dvOut = null;
                    ClientExcuteSQL.ExecuteSP(1001211, dtParm, ref dvOut, ref ds);
                    WinFunction.ShowNormalMessage("应用排序成功");
                }
                else if(m_iEditType==2)
                {
                    // Value-limit mode: the limit rows for the source header and parameter are
                    // read once and the same DataTable is placed in the nested column of every
                    // product row.
                    DataTable dt1=(DataTable)ClientExcuteSQL.ExecuteViewQuery(1002500, "BOMDoorHeaderID="+m_BOMDoorHeaderID+"and BOMDoorParmID="+m_BOMDoorParmID).ToTable();
                    DataTable dtParm = new DataTable();
                    dtParm.Columns.Add("BOMDoorParmValueLimitID", typeof(Int64));
                    dtParm.Columns.Add("BOMDoorHeaderID", typeof(Int64));
                    dtParm.Columns.Add("BOMDoorParmID", typeof(Int64));
                    dtParm.Columns.Add("NCodeClassID", typeof(int));
                    dtParm.Columns.Add("DTNCodeItemID", typeof(DataTable));
                    foreach (long BOMDoorHeaderID in productIDs)
                    {
                        // BOMDoorParmValueLimitID and NCodeClassID are never assigned, so they
                        // stay DBNull in each row.
                        DataRow drNew = dtParm.NewRow();
                        drNew["BOMDoorHeaderID"] = BOMDoorHeaderID;
                        drNew["BOMDoorParmID"] = m_BOMDoorParmID;
                        drNew["DTNCodeItemID"] = dt1;
                        dtParm.Rows.Add(drNew);
                    }
                    DataSet ds = null;
                    DataView dvOut = null;
                    ClientExcuteSQL.ExecuteSP(1002500, dtParm, ref dvOut, ref ds);
                    WinFunction.ShowNormalMessage("设置成功！");
                }
                else if (m_iEditType == 3)
                {
                    // Replace mode: sends one row holding the source header id and a nested table
                    // with one row per checked product header.
                    DataTable dtParm = new DataTable();
                    dtParm.Columns.Add("BOMDoorHeaderIDOrg", typeof(Int64));
                    dtParm.Columns.Add("DTBOMDoorHeaderID", typeof(DataTable));
                    DataTable dt = new DataTable("dtBOMDoorHeaderID");
                    dt.Columns.Add("BOMDoorHeaderID", typeof(Int64));
                    foreach (long BOMDoorHeaderID in productIDs)
                    {
                        DataRow dr = dt.NewRow();
                        dr["BOMDoorHeaderID"] = BOMDoorHeaderID;
                        dt.Rows.Add(dr);
                    }
                    DataRow drNew = dtParm.NewRow();
                    drNew["BOMDoorHeaderIDOrg"] = m_BOMDoorHeaderID;
                    drNew["DTBOMDoorHeaderID"] = dt;
                    dtParm.Rows.Add(drNew);
                    // AcceptChanges moves the added row from Added to Unchanged before the table
                    // is passed on.
                    dtParm.AcceptChanges();
                    DataSet ds = null;
                    DataView dvOut = null;
                    ClientExcuteSQL.ExecuteSP(1001214, dtParm, ref dvOut, ref ds);
                    WinFunction.ShowNormalMessage("批量替换参数成功！");
                }
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }
        /// <summary>
        /// 关闭按钮的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// 加载参数列表
        /// </summary>
        private void LoadParms()
        {
            // Fills the formula-mode list from the source header; every item starts checked, so
            // applying without changes selects all parameters.
            DataView dv = (DataView)ClientExcuteSQL.ExecuteViewQuery(49804, "BOMDoorHeaderID=" + m_BOMDoorHeaderID);
            // Sorts by ParamFormula descending, so the list order follows formula text rather than
            // any editor position.
            dv.Sort = "ParamFormula desc";
            ListViewItem lvi;
            foreach (DataRow dr in dv.ToTable().Rows)
            {
                lvi = new ListViewItem();
                lvi.Checked = true;
                lvi.Name = dr["BOMDoorParmID"].ToString();
                lvi.Text = dr["BOMParmName"].ToString();
                lvParm.Items.Add(lvi);
            }
        }
        /// <summary>
        /// 加载树形结构的产品
        /// </summary>
        private void LoadProduct()
        {
            // Images are indexed in the order added: the top node uses 0, category nodes 2 and
            // product nodes 3.
            tvProduct.ImageList = new ImageList();
            tvProduct.ImageList.ImageSize = Sheet.Images.TVCodeTop.Size;
            tvProduct.ImageList.Images.Add(Sheet.Images.TVCodeWarehouse);
            tvProduct.ImageList.Images.Add(Sheet.Images.TVFiscalPeriodOpen);
            tvProduct.ImageList.Images.Add(Sheet.Images.TVCodeItem);
            tvProduct.ImageList.Images.Add(Sheet.Images.TVCodeChild);
            tvProduct.Nodes.Clear();
            // Category rows sorted by parent id, then text; a row is added only if its parent is
            // already in tnDic when the row is reached, otherwise it and any children keyed under
            // it are not added.
            DataView dv = (DataView)ClientExcuteSQL.ExecuteViewQuery(1002000, "");
            dv.Sort = "fTVParentItemID,fTVItemText asc";
            DataTable dtTVTemp = (DataTable)dv.ToTable();
            Dictionary<Int64, TreeNode> tnDic = new Dictionary<Int64, TreeNode>();
            TreeNode tnTop = new TreeNode();
            tnTop.Text = "";
            tnTop.ImageIndex = 0;
            tnTop.SelectedImageIndex = 0;
            // The top node is keyed 0, so categories with parent id 0 hang directly under it.
            tnDic.Add(0, tnTop);
            //分类节点
            foreach (DataRow dr in dtTVTemp.Rows)
            {
                long curItemID;
                long parentItemID;
                string curItemName;
                // Null ids are mapped to -1, so a category with a null parent is only attached if
                // key -1 already exists, and it is only added after this loop.
                if (dr["fTVItemID"] != System.DBNull.Value)
                    curItemID = Convert.ToInt64(dr["fTVItemID"]);
                else
                    curItemID = -1;
                if (dr["fTVItemName"] != System.DBNull.Value)
                    curItemName = dr["fTVItemName"].ToString();
                else
                    curItemName = "";
                if (dr["fTVParentItemID"] != System.DBNull.Value)
                    parentItemID = Convert.ToInt64(dr["fTVParentItemID"]);
                else
                    parentItemID = -1;
                if (!tnDic.ContainsKey(parentItemID))
                {
                    continue;
                }
                TreeNode tn = new TreeNode();
                tn.Text = curItemName;
                tn.Name = curItemID.ToString();
                tn.ImageIndex = 2;
                tn.SelectedImageIndex = 2;
                tnDic[parentItemID].Nodes.Add(tn);
                tnDic.Add(curItemID, tn);
            }
            // Extra node keyed -1 under the top node, which collects products whose category id is
            // null or -1.
            TreeNode tnRoot = new TreeNode();
            tnRoot.Text = "";
            tnRoot.Name = "-1";
            tnRoot.ImageIndex = 2;
            tnRoot.SelectedImageIndex = 2;
            tnDic[0].Nodes.Add(tnRoot);
            tnDic.Add(-1, tnRoot);
            //产品节点
            DataTable dt = (DataTable)ClientExcuteSQL.ExecuteViewQuery(1001600, "ItemType in (0,30,40)").ToTable();
            foreach (DataRow drDisp in dt.Rows)
            {
                Int64 parentID;
                string sItemText;
                long ItemPropertyNCodeID;
                if (drDisp["BOMDoorHeaderID"] != System.DBNull.Value)
                    parentID = Convert.ToInt64(drDisp["BOMDoorHeaderID"]);
                else
                    parentID = -1;
                if (drDisp["ItemNCodeName"] != System.DBNull.Value)
                    sItemText = drDisp["ItemNCodeName"].ToString();
                else
                    sItemText = "";
                if (drDisp["ItemPropertyNCodeID01"] != System.DBNull.Value)
                    ItemPropertyNCodeID = Convert.ToInt64(drDisp["ItemPropertyNCodeID01"]);
                else
                    ItemPropertyNCodeID = -1;
                // A product whose category is not in the tree is left out, so it can never be
                // checked.
                if (!tnDic.ContainsKey(ItemPropertyNCodeID))
                {
                    continue;
                }
                TreeNode tnChild = new TreeNode();
                tnChild.Text = sItemText;
                tnChild.Name = parentID.ToString();
                // The source row is kept in Tag.
                tnChild.Tag = drDisp;
                tnChild.ImageIndex = 3;
                tnChild.SelectedImageIndex = 3;
                tnDic[ItemPropertyNCodeID].Nodes.Add(tnChild);
                // DoEvents lets the window process pending messages during a long load.
                Application.DoEvents();
            }
            // The top node is attached last, after the whole subtree is built, and becomes
            // Nodes[0] for Apply.
            tvProduct.Nodes.Add(tnTop);
            tvProduct.ExpandAll();
            ((TreeNode)tvProduct.Nodes[0]).EnsureVisible();
        }


        /// <summary>
        /// 递归
        /// </summary>
        /// <param name="tn"></param>
        private List<Int64> InitializeProductList(TreeNode tn)
        {
            // Only nodes without children count as products; checked ones give their Name as Int64
            // and an empty Name gives 0. Example: top, then category 5 holding 101 checked and 102
            // unchecked, returns [101]. The node passed in is never counted itself.
            List<Int64> l = new List<long>();
            foreach (TreeNode tnn in tn.Nodes)
            {
                if (tnn.Nodes.Count == 0)
                {
                    if (tnn.Checked)
                    {
                        l.Add(tnn.Name == "" ? 0 : Convert.ToInt64(tnn.Name));
                    }
                    continue;
                }
                else
                {
                    // Ids from deeper levels are appended in tree order after those of earlier
                    // siblings.
                    foreach (Int64 childID in InitializeProductList(tnn))
                    {
                        l.Add(childID);
                    }
                }
            }
            return l;
        }
        /// <summary>
        /// 页面显示前通知就绪
        /// </summary>
        public override void PreShowPage()
        {
            // The ready event is raised right after the base step, so the page reports ready
            // before any data is loaded in OnLoad.
            base.PreShowPage();
            this.OnPageReady(new UIReadyEventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null unless set elsewhere, so the null test guards this call.
            if (components != null)
                if (disposing) components.Dispose();

            base.Dispose(disposing);
        }


        /// <summary>
        /// Designer layout: the 140-wide parameter panel docks left and the product panel fills the
        /// rest, under a toolbar holding Close and Apply.
        /// </summary>
        private void InitializeComponent()
        {
            #region 界面编辑器只能拖控件，不能删除该代码
            this.pnlAll = new System.Windows.Forms.Panel();
            this.tvProduct = new System.Windows.Forms.TreeView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnApply = new System.Windows.Forms.ToolStripButton();
            this.pnlProduct = new System.Windows.Forms.Panel();
            this.pnlParms = new System.Windows.Forms.Panel();
            this.lvParm = new System.Windows.Forms.ListView();
            this.gbParm = new System.Windows.Forms.GroupBox();
            this.gbProduct = new System.Windows.Forms.GroupBox();
            this.pnlAll.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.pnlProduct.SuspendLayout();
            this.pnlParms.SuspendLayout();
            this.gbParm.SuspendLayout();
            this.gbProduct.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAll
            // 
            this.pnlAll.Controls.Add(this.pnlProduct);
            this.pnlAll.Controls.Add(this.pnlParms);
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(0, 35);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new System.Drawing.Size(421, 501);
            this.pnlAll.TabIndex = 0;
            // 
            // tvProduct
            // 
            this.tvProduct.CheckBoxes = true;
            this.tvProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvProduct.Location = new System.Drawing.Point(3, 17);
            this.tvProduct.Name = "tvProduct";
            this.tvProduct.Size = new System.Drawing.Size(275, 481);
            this.tvProduct.TabIndex = 8;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnApply});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(421, 35);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.Image = global::ZalveZa.Properties.Resources.btnClose;
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnApply
            // 
            this.btnApply.Image = global::ZalveZa.Properties.Resources.azhd();
            this.btnApply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(33, 32);
            this.btnApply.Text = "";
            this.btnApply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // pnlProduct
            // 
            this.pnlProduct.Controls.Add(this.gbProduct);
            this.pnlProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProduct.Location = new System.Drawing.Point(140, 0);
            this.pnlProduct.Name = "pnlProduct";
            this.pnlProduct.Size = new System.Drawing.Size(281, 501);
            this.pnlProduct.TabIndex = 9;
            // 
            // pnlParms
            // 
            this.pnlParms.Controls.Add(this.gbParm);
            this.pnlParms.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlParms.Location = new System.Drawing.Point(0, 0);
            this.pnlParms.Name = "pnlParms";
            this.pnlParms.Size = new System.Drawing.Size(140, 501);
            this.pnlParms.TabIndex = 10;
            // 
            // lvParm
            // 
            this.lvParm.CheckBoxes = true;
            this.lvParm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvParm.Location = new System.Drawing.Point(3, 17);
            this.lvParm.Name = "lvParm";
            this.lvParm.Size = new System.Drawing.Size(134, 481);
            this.lvParm.TabIndex = 0;
            this.lvParm.UseCompatibleStateImageBehavior = false;
            this.lvParm.View = System.Windows.Forms.View.List;
            // 
            // gbParm
            // 
            this.gbParm.Controls.Add(this.lvParm);
            this.gbParm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbParm.Location = new System.Drawing.Point(0, 0);
            this.gbParm.Name = "gbParm";
            this.gbParm.Size = new System.Drawing.Size(140, 501);
            this.gbParm.TabIndex = 1;
            this.gbParm.TabStop = false;
            this.gbParm.Text = "参数";
            // 
            // gbProduct
            // 
            this.gbProduct.Controls.Add(this.tvProduct);
            this.gbProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbProduct.Location = new System.Drawing.Point(0, 0);
            this.gbProduct.Name = "gbProduct";
            this.gbProduct.Size = new System.Drawing.Size(281, 501);
            this.gbProduct.TabIndex = 9;
            this.gbProduct.TabStop = false;
            this.gbProduct.Text = "产品";
            // 
            // TSBatchEditParm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAll);
            this.Controls.Add(this.toolStrip1);
            this.DialogSizeAuto = true;
            this.Name = "TSBatchEditParm";
            this.Size = new System.Drawing.Size(421, 536);
            this.pnlAll.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlProduct.ResumeLayout(false);
            this.pnlParms.ResumeLayout(false);
            this.gbParm.ResumeLayout(false);
            this.gbProduct.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

            #endregion
        }

        /// <summary>
        /// Checked for null in Dispose before it is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlAll;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnApply;
        private System.Windows.Forms.TreeView tvProduct;
        private System.Windows.Forms.Panel pnlParms;
        private System.Windows.Forms.Panel pnlProduct;
        private System.Windows.Forms.ListView lvParm;
        private System.Windows.Forms.GroupBox gbParm;
        private System.Windows.Forms.GroupBox gbProduct;
    }
}
