/*
 * Applies one source product's door-parameter settings to many other products that the user picks
 * in a checkbox tree. The constructor reads the source parameter and product IDs from the page
 * parameters, and the edit type selects one of four modes: formulas, editor layout, value limits,
 * or a product-level replacement. OnLoad fills the product tree and the parameter list. The Apply
 * button then gathers the checked leaf products, builds a DataTable whose columns depend on the
 * mode, and sends it in one stored-procedure call. The AfterCheck handler keeps a node's check
 * state consistent with its children and ancestors.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;
using ZalveZa.Styles;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;
using imageList = ZalveZa.Styles.Sheet.Images;

namespace ZalveZa.CM.ParmModule
{
    /// <summary>
    /// 此窗体的函数实现部分
    /// </summary>
    public partial class TSBatchEditParm : UIPageBase
    {
        //产品ID
        long _productID = 0;

        //参数ID
        long _bomParmID = 0;

        //编辑类型
        int _editType = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TSBatchEditParm(StringDict PageParm, int iEditType)
        {
            // InitializeComponent must run first, because InitForm hides pnlParms and resizes the
            // page, and those controls exist only once the designer code has created them.
            InitializeComponent();

            InitForm(iEditType);

            // A missing key or an empty value leaves the ID at 0. Any other value that is not a
            // whole number makes Convert.ToInt64 throw, and the constructor has no catch.
            if (PageParm.ContainsKey("BOMDoorParmID") && PageParm["BOMDoorParmID"] != "")
            {
                _bomParmID = Convert.ToInt64(PageParm["BOMDoorParmID"]);
            }

            // This source product ID filters every query 49804 below, and mode 3 sends it as
            // BOMDoorHeaderIDOrg.
            if (PageParm.ContainsKey("BOMDoorHeaderID") && PageParm["BOMDoorHeaderID"] != "")
            {
                _productID = Convert.ToInt64(PageParm["BOMDoorHeaderID"]);
            }

            // OnBtnSetClick branches on this value. A value outside 0 to 3 changes nothing in
            // InitForm, and Apply then stops after the product check without writing anything.
            _editType = iEditType;

            //点击关闭按钮关闭窗体
            tsbtnClose.Click += new EventHandler(OnBtnCloseClick);

            //设置
            tsbtnApply.Click += new EventHandler(OnBtnSetClick);

            //勾选产品节点
            tvProduct.AfterCheck += new TreeViewEventHandler(OnProductAfterCheck);
        }

        /// <summary>
        /// 界面加载完后触发的事件
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // LoadTreeView adds the single root node that OnBtnSetClick later reads as
            // tvProduct.Nodes[0]. Any failure while loading is shown through DealWithError, and
            // the page stays open with whatever was loaded.
            try
            {
                base.OnLoad(e);

                //加载产品树
                LoadTreeView();

                //加载参数
                LoadParm();
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 根据编辑类型初始化界面上的控件状态
        /// </summary>
        private void InitForm(int editType)
        {
            // Only mode 0 reads which parameters are checked, so only mode 0 keeps the list
            // visible. Modes 1 to 3 hide its panel and shrink the page by 140, the designer width
            // of pnlParms. For example, 421 - 140 = 281, which is exactly the width of the product
            // tree panel.
            switch (editType)
            {
                case 0:
                    tsbtnApply.Text = "";
                    PageTitle = "";
                    break;
                case 1:
                    tsbtnApply.Text = "";
                    PageTitle = "";
                    pnlParms.Visible = false;
                    this.Width -= 140;
                    break;
                case 2:
                    tsbtnApply.Text = "";
                    PageTitle = "";
                    pnlParms.Visible = false;
                    this.Width -= 140;
                    break;
                case 3://批改专用文件
                    tsbtnApply.Text = "";
                    PageTitle = "";
                    pnlParms.Visible = false;
                    this.Width -= 140;
                    break;
            }
        }

        /// <summary>
        /// 勾选产品节点时同步上下级节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProductAfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Setting Checked on other nodes below raises AfterCheck again. Detaching the
                // handler stops those changes from re-entering this method, and the finally block
                // reattaches it even when an error occurs.
                tvProduct.AfterCheck -= new TreeViewEventHandler(OnProductAfterCheck);

                TreeNode node = e.Node;

                //同步子节点
                if (node.Nodes != null && node.Nodes.Count != 0)
                {
                    // Children follow the clicked node both ways: checking a category checks every
                    // product under it, and unchecking clears them all.
                    SetChildNodesChecked(node, node.Checked);
                }

                // A checked node forces its whole ancestor chain on, so a category is always
                // checked while any node beneath it is checked.
                if (node.Checked)
                {
                    //勾选所有上级节点
                    while (node.Parent != null)
                    {
                        node = node.Parent;
                        node.Checked = true;
                    }
                }
                else
                {
                    //同级节点都未勾选时取消上级节点
                    while (node.Parent != null)
                    {
                        // At each level upward, the loop tests whether any child of the current
                        // parent is still checked, counting the node just unchecked. For example,
                        // unchecking the last checked product of a category clears the category,
                        // and its own parent is then tested the same way.
                        bool noneChecked = true;
                        foreach (TreeNode siblingNode in node.Parent.Nodes)
                        {
                            if (siblingNode.Checked)
                            {
                                noneChecked = false;
                                break;
                            }
                        }

                        // The move to the parent happens before the break. The loop therefore
                        // stops at the first level that still has a checked child, and that parent
                        // and every node above it stay checked.
                        node = node.Parent;
                        if (!noneChecked)
                        {
                            break;
                        }

                        node.Checked = false;
                    }
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
            finally
            {
                tvProduct.AfterCheck += new TreeViewEventHandler(OnProductAfterCheck);
            }
        }

        /// <summary>
        /// 设置所有子节点的勾选状态
        /// </summary>
        /// <param name="node"></param>
        /// <param name="isChecked"></param>
        private void SetChildNodesChecked(TreeNode node, bool isChecked)
        {
            // The recursion runs depth first, so a node's deeper descendants are set before the
            // node itself.
            foreach (TreeNode childNode in node.Nodes)
            {
                if (childNode.Nodes != null && childNode.Nodes.Count != 0)
                {
                    SetChildNodesChecked(childNode, isChecked);
                }

                // Only nodes whose state differs are assigned, so a child that already matches
                // gets no Checked assignment.
                if (childNode.Checked != isChecked)
                {
                    childNode.Checked = isChecked;
                }
            }
        }

        /// <summary>
        /// 批改产品参数属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnSetClick(object sender, EventArgs e)
        {
            try
            {
                // The source product's parameter rows come from query 49804, filtered by
                // this._productID. Modes 0 and 1 copy their values from these rows.
                DataView dvParm = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49804, "BOMDoorHeaderID=" + this._productID);

                //获取选中节点
                List<long> selectProductIDs = GetSelectedNode(tvProduct.Nodes[0]);

                //判断产品值
                if (selectProductIDs.Count <= 0)
                {
                    // GetSelectedNode collects the checked childless nodes under the root. If
                    // there are none, the method stops before any further query or stored
                    // procedure runs.
                    WinFunction.ShowNormalMessage("没有选中任何产品");
                    return;
                }

                //表结构
                DataView dataViewResult = null;
                // Both result holders are passed by ref to ExecuteSP, and nothing here reads them
                // afterwards.
                DataSet dataSetResult = null;
                DataTable dtResult;

                //批改公式
                if (_editType == 0)
                {
                    // Mode 0 writes one row for each pair of selected product and chosen parameter
                    // that the product actually has. Each row carries the source product's formula
                    // and its UseSpecialParmFormula flag.
                    dtResult = new DataTable();
                    dtResult.Columns.Add("BOMDoorParmID", typeof(long));
                    dtResult.Columns.Add("BOMDoorHeaderID", typeof(long));
                    dtResult.Columns.Add("ParamFormula", typeof(string));
                    dtResult.Columns.Add("UseSpecialParmFormula", typeof(int));

                    //返回选中的参数ID
                    string paramIDs = "";
                    // Each item's Name is the parameter ID set in LoadParm, so the checked items
                    // join into a comma list such as 12,15,20 for an IN filter.
                    foreach (ListViewItem node in lvParm.Items)
                    {
                        if (!node.Checked)
                        {
                            continue;
                        }

                        if (paramIDs != "")
                        {
                            paramIDs += ",";
                        }
                        paramIDs += node.Name;
                    }

                    if (paramIDs != "")
                    {
                        paramIDs = " BOMDoorParmID in (" + paramIDs + ")";
                    }
                    else
                    {
                        // When nothing is checked, the filter stays empty. A DataView treats that
                        // as no filter, so every parameter of the source product is copied once
                        // the user confirms.
                        if (WinFunction.ShowConfirmMessage("没有选择任何参数，将更新所有参数公式，是否继续?") != System.Windows.Forms.DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    //通过ParamID查询出对应参数
                    dvParm.RowFilter = paramIDs;
                    // ToTable copies only the rows that pass the filter, so dtParm holds just the
                    // chosen source parameters.
                    DataTable dtParm = dvParm.ToTable();

                    // Each target product is queried again, so a source parameter the target lacks
                    // is skipped instead of inserted. If the source product itself is checked, it
                    // receives its own formulas.
                    foreach (long productID in selectProductIDs)
                    {
                        //获取产品参数
                        DataView dvCurrentParm = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49804, "BOMDoorHeaderID=" + productID);
                        //获取参数表
                        foreach (DataRow row in dtParm.Rows)
                        {
                            dvCurrentParm.RowFilter = "BOMDoorParmID=" + row["BOMDoorParmID"];

                            //判断是否有此参数
                            if (dvCurrentParm.Count <= 0)
                            {
                                continue;
                            }

                            //添加记录
                            DataRow rowAdd = dtResult.NewRow();
                            rowAdd["BOMDoorParmID"] = row["BOMDoorParmID"];
                            rowAdd["BOMDoorHeaderID"] = productID;
                            rowAdd["ParamFormula"] = row["ParamFormula"];
                            rowAdd["UseSpecialParmFormula"] = row["UseSpecialParmFormula"];

                            dtResult.Rows.Add(rowAdd);
                        }
                    }

                    //执行SQL
                    PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001210, dtResult, ref dataViewResult, ref dataSetResult);
                    // ExecuteSP with procedure 1001210 runs only after both loops finish, so an
                    // exception while building dtResult means nothing is sent.
                    WinFunction.ShowNormalMessage("应用公式成功");
                }
                else if (_editType == 1)
                {
                    //批改排序
                    dtResult = new DataTable();
                    dtResult.Columns.Add("BOMDoorParmID", typeof(long));
                    dtResult.Columns.Add("BOMDoorHeaderID", typeof(long));
                    dtResult.Columns.Add("EditorRow", typeof(int));
                    dtResult.Columns.Add("EditorColumn", typeof(int));
                    dtResult.Columns.Add("EditorWidth", typeof(int));

                    // The source product's layout order, row then column, decides the order in
                    // which shared parameters are placed on every target.
                    dvParm.Sort = "EditorRow,EditorColumn";
                    DataTable dtParms = dvParm.ToTable();

                    // Placement runs on a grid eight units wide, and a parameter that would cross
                    // that edge starts a new row at column 0. For widths 3, 4 and 2, the positions
                    // are row 0 column 0, then row 0 column 3, and then 7 + 2 = 9 exceeds 8, so
                    // the last one goes to row 1 column 0.
                    int editorRow = 0;
                    int editorColumn = 0;

                    //将参数存储到数据集，再根据产品，从数据集获取参数集更新
                    foreach (long productID in selectProductIDs)
                    {
                        // The target's own parameter rows serve two purposes: testing which source
                        // parameters it has, and afterwards finding the ones the source lacks.
                        DataView dvProductParm = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49804, "BOMDoorHeaderID=" + productID);
                        //参数宽度
                        int paramWidth = 0;
                        //界面行
                        editorColumn = 0;
                        // Row and column restart at 0 for each product, so every target gets its
                        // own packed layout.
                        editorRow = 0;

                        List<long> excludePram = new List<long>();

                        foreach (DataRow row in dtParms.Rows)
                        {
                            dvProductParm.RowFilter = "BOMDoorParmID=" + row["BOMDoorParmID"];

                            //判断如果对应产品不存在该参数，跳过
                            if (dvProductParm.Count <= 0)
                            {
                                continue;
                            }

                            // IDs placed in this first pass are remembered, so the second pass
                            // picks up only the target's remaining parameters.
                            excludePram.Add(Convert.ToInt64(row["BOMDoorParmID"]));

                            // The width comes from the source row, so a shared parameter gets the
                            // source product's width on every target.
                            paramWidth = Convert.ToInt32(row["EditorWidth"]);

                            DataRow rowAdd = dtResult.NewRow();
                            rowAdd["BOMDoorParmID"] = row["BOMDoorParmID"];
                            rowAdd["BOMDoorHeaderID"] = productID;

                            // The test compares the running column plus this width with 8. A total
                            // of exactly 8 still fits, so widths 4 and 4 share one row.
                            if (editorColumn + paramWidth > 8)
                            {
                                editorRow++;
                                editorColumn = 0;
                            }

                            rowAdd["EditorRow"] = editorRow;
                            rowAdd["EditorColumn"] = editorColumn;
                            rowAdd["EditorWidth"] = paramWidth;

                            dtResult.Rows.Add(rowAdd);

                            editorColumn += paramWidth;
                        }

                        // The placed IDs are joined into a comma list for a NOT IN filter on the
                        // target's rows.
                        string paramStr = "";
                        foreach (long paramID in excludePram)
                        {
                            if (paramStr != "")
                            {
                                paramStr += ",";
                            }

                            paramStr += paramID;
                        }

                        //取得多余的参数
                        if (paramStr != "")
                        {
                            // This second pass runs only when at least one shared parameter was
                            // placed. The target's other parameters keep their existing
                            // row-and-column order and continue packing after the last shared one.
                            dvProductParm.RowFilter = "BOMDoorParmID not in(" + paramStr + ")";
                            //最后应用排序
                            dvProductParm.Sort = "EditorRow,EditorColumn";

                            foreach (DataRow row in dvProductParm.ToTable().Rows)
                            {
                                // Here the width is the target's own EditorWidth, because these
                                // parameters have no matching source row.
                                paramWidth = Convert.ToInt32(row["EditorWidth"]);

                                DataRow rowAdd = dtResult.NewRow();
                                rowAdd["BOMDoorParmID"] = row["BOMDoorParmID"];
                                rowAdd["BOMDoorHeaderID"] = productID;

                                if (editorColumn + paramWidth > 8)
                                {
                                    editorRow++;
                                    editorColumn = 0;
                                }

                                rowAdd["EditorRow"] = editorRow;
                                rowAdd["EditorColumn"] = editorColumn;
                                rowAdd["EditorWidth"] = paramWidth;

                                editorColumn += paramWidth;

                                dtResult.Rows.Add(rowAdd);
                            }
                        }
                    }

                    //执行SQL
                    PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001211, dtResult, ref dataViewResult, ref dataSetResult);
                    // Layout rows for every selected product, both shared and remaining
                    // parameters, go to procedure 1001211 in a single call.
                    WinFunction.ShowNormalMessage("应用排序成功");
                }
                else if (_editType == 2)
                {
                    //批改参数属性
                    DataTable dtParmLimit = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1002500,
                        "BOMDoorHeaderID=" + _productID.ToString() + "and BOMDoorParmID=" + _bomParmID.ToString()).ToTable();

                    // Mode 2 works only on _bomParmID, the one parameter named in the page
                    // parameters. Its value-limit rows for the source product come from query
                    // 1002500 and are nested into each result row.
                    dtResult = new DataTable();
                    dtResult.Columns.Add("BOMDoorParmValueLimitID", typeof(long));
                    dtResult.Columns.Add("BOMDoorHeaderID", typeof(long));
                    dtResult.Columns.Add("BOMDoorParmID", typeof(long));
                    dtResult.Columns.Add("NCodeClassID", typeof(int));
                    dtResult.Columns.Add("DTNCodeItemID", typeof(DataTable));

                    foreach (long productID in selectProductIDs)
                    {
                        //添加记录
                        DataRow rowAdd = dtResult.NewRow();
                        rowAdd["BOMDoorHeaderID"] = productID;
                        rowAdd["BOMDoorParmID"] = _bomParmID;
                        // Every row references the same dtParmLimit table object, not a separate
                        // copy.
                        rowAdd["DTNCodeItemID"] = dtParmLimit;

                        dtResult.Rows.Add(rowAdd);
                    }

                    //执行SQL                
                    PageCommonHelper.ClientExcuteSQL.ExecuteSP(1002500, dtResult, ref dataViewResult, ref dataSetResult);
                    WinFunction.ShowNormalMessage("设置成功！");
                }
                else if (_editType == 3)//替换专用文件
                {
                    // Mode 3 sends a single row: the source product ID plus a nested table that
                    // lists every selected product ID.
                    dtResult = new DataTable();
                    dtResult.Columns.Add("BOMDoorHeaderIDOrg", typeof(long));
                    dtResult.Columns.Add("DTBOMDoorHeaderID", typeof(DataTable));

                    DataTable dtBOMDoorHeaderID = new DataTable("dtBOMDoorHeaderID");
                    dtBOMDoorHeaderID.Columns.Add("BOMDoorHeaderID", typeof(long));

                    foreach (long productID in selectProductIDs)
                    {
                        DataRow rowAdd = dtBOMDoorHeaderID.NewRow();
                        rowAdd["BOMDoorHeaderID"] = productID;
                        dtBOMDoorHeaderID.Rows.Add(rowAdd);
                    }

                    DataRow rowResult = dtResult.NewRow();
                    rowResult["BOMDoorHeaderIDOrg"] = this._productID;
                    rowResult["DTBOMDoorHeaderID"] = dtBOMDoorHeaderID;

                    dtResult.Rows.Add(rowResult);

                    // AcceptChanges marks dtResult's single row as Unchanged. The rows of the
                    // nested table are not affected and stay Added.
                    dtResult.AcceptChanges();

                    //执行SQL                
                    PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001214, dtResult, ref dataViewResult, ref dataSetResult);
                    WinFunction.ShowNormalMessage("批量替换参数成功！");
                }
            }
            catch (Exception err)
            {
                // Errors from the queries, the ID conversions or the stored procedure are reported
                // here, and the success message is then not shown.
                WinFunction.DealWithError(err);
            }

        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnCloseClick(object sender, EventArgs e)
        {
            try
            {
                // Any error while closing is shown through DealWithError instead of escaping the
                // click handler.
                Close();
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 加载参数
        /// </summary>
        private void LoadParm()
        {
            // The list always shows the source product's parameters, sorted by formula descending.
            // Every item starts checked, so Apply in mode 0 copies all of them unless the user
            // unchecks some.
            DataView dvParms = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49804, "BOMDoorHeaderID=" + this._productID);
            dvParms.Sort = "ParamFormula desc";
            foreach (DataRow row in dvParms.ToTable().Rows)
            {
                ListViewItem item = new ListViewItem();
                // The item key is the parameter ID as text, which OnBtnSetClick inserts unquoted
                // into an IN filter.
                item.Name = row["BOMDoorParmID"].ToString
                    ();
                item.Text = row["BOMParmName"].ToString();
                item.Checked = true;

                //添加到参数列表
                lvParm.Items.Add(item);
            }
        }

        /// <summary>
        /// 加载到树状图
        /// </summary>
        private void LoadTreeView()
        {
            // 加载图片
            // (the theme's image set, Sheet.Images, is static: imageList names it by alias at the file top)
            tvProduct.ImageList = new ImageList();
            // The four images are added in order, so ImageIndex 0 is the root image, 2 the
            // category image and 3 the product image. No node here uses index 1.
            tvProduct.ImageList.ImageSize = imageList.TVCodeTop.Size;
            tvProduct.ImageList.Images.Add(imageList.TVCodeWarehouse);
            tvProduct.ImageList.Images.Add(imageList.TVFiscalPeriodOpen);
            tvProduct.ImageList.Images.Add(imageList.TVCodeItem);
            tvProduct.ImageList.Images.Add(imageList.TVCodeChild);

            // Clearing first leaves the root added at the end as the only top node, which
            // GetSelectedNode starts from.
            tvProduct.Nodes.Clear();

            //获取产品分类
            DataView dvItemNCode = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1002000, "");
            // Because rows are sorted by parent ID, a category is attached only if its parent's
            // row came earlier in that order. For rows (7, parent 0), (3, parent 5) and (5, parent
            // 7), category 7 goes under the root. Category 3 is skipped because 5 is not added
            // yet, and 5 then goes under 7.
            dvItemNCode.Sort = "fTVParentItemID,fTVItemText asc";
            DataTable dtParent = dvItemNCode.ToTable();

            //节点列表
            Dictionary<long, TreeNode> treeNodes = new Dictionary<long, TreeNode>();

            //填加树的初始节点
            TreeNode rootNode = new TreeNode();
            rootNode.Text = "所有";
            rootNode.ImageIndex = 0;
            rootNode.SelectedImageIndex = 0;

            // Key 0 stands for the top level, so categories whose parent ID is 0 hang directly
            // under the root.
            treeNodes.Add(0L, rootNode);

            TreeNode tmp;

            //构造分类树状结构
            for (int i = 0; i < dtParent.Rows.Count; i++)
            {
                // A null ID or parent becomes -1. Since -1 is not a key until after this loop, a
                // category with a null parent is dropped here.
                long rowID = (dtParent.Rows[i]["fTVItemID"] != System.DBNull.Value ? Convert.ToInt64(dtParent.Rows[i]["fTVItemID"]) : -1L); //产品分类id
                string itemText = dtParent.Rows[i]["fTVItemName"] != System.DBNull.Value ? dtParent.Rows[i]["fTVItemName"].ToString() : ""; //分类名称
                long itemTempID =
                     dtParent.Rows[i]["fTVParentItemID"] != System.DBNull.Value ? Convert.ToInt64(dtParent.Rows[i]["fTVParentItemID"]) : -1L; //ParentItemID

                // A skipped category never enters the dictionary, so its descendants and its
                // products are skipped as well.
                if (!treeNodes.ContainsKey(itemTempID))
                {
                    continue;
                }

                tmp = new TreeNode();
                tmp.Text = itemText;
                tmp.Name = rowID.ToString();
                tmp.ImageIndex = 2;
                tmp.SelectedImageIndex = 2;

                treeNodes[itemTempID].Nodes.Add(tmp);
                // Dictionary.Add throws on a repeated category ID, and the error ends loading
                // through the catch in OnLoad.
                treeNodes.Add(rowID, tmp);
            }

            //无分类产品的节点
            tmp = new TreeNode();
            // Products with no category have their null class ID mapped to -1, and they go under
            // this extra top-level node keyed -1.
            tmp.Text = "";
            tmp.Name = "-1";
            tmp.ImageIndex = 2;
            tmp.SelectedImageIndex = 2;

            treeNodes[0L].Nodes.Add(tmp);
            treeNodes.Add(-1L, tmp);

            //获取所有产品
            DataTable dt = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1001600,
                "ItemType in (0,30,40)").ToTable();

            //构造树状结构
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                long rowID = (dt.Rows[i]["BOMDoorHeaderID"] != System.DBNull.Value ? Convert.ToInt64(dt.Rows[i]["BOMDoorHeaderID"]) : -1L); //产品id
                string itemText = dt.Rows[i]["ItemNCodeName"] != System.DBNull.Value ? dt.Rows[i]["ItemNCodeName"].ToString() : ""; //产品名称 
                long itemTempID =
                    dt.Rows[i]["ItemPropertyNCodeID01"] != System.DBNull.Value ? Convert.ToInt64(dt.Rows[i]["ItemPropertyNCodeID01"]) : -1L; //产品分类id

                // A product whose category is not in the tree is left out entirely, so it can
                // never be selected.
                if (!treeNodes.ContainsKey(itemTempID))
                {
                    continue;
                }

                //叶子节点
                tmp = new TreeNode();
                tmp.Text = itemText;
                tmp.Name = rowID.ToString();
                // The product's DataRow is kept in Tag, and nothing in this class reads it back.
                tmp.Tag = dt.Rows[i];
                tmp.ImageIndex = 3;
                tmp.SelectedImageIndex = 3;

                // Products are leaves, and their Name holds the product ID that GetSelectedNode
                // parses.
                treeNodes[itemTempID].Nodes.Add(tmp);

                // 刷新
                System.Windows.Forms.Application.DoEvents();
            }

            // The root is attached only after every node is built, so the control receives the
            // finished hierarchy in one Add.
            tvProduct.Nodes.Add(rootNode);

            // EnsureVisible on the root scrolls back to the top after every category is expanded.
            tvProduct.ExpandAll();
            tvProduct.Nodes[0].EnsureVisible();
        }

        /// <summary>
        /// 获取当前选中节点
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private List<long> GetSelectedNode(System.Windows.Forms.TreeNode node)
        {
            // A node with children contributes its descendants' IDs whatever its own state. A
            // childless node counts only when checked, and its Name is parsed as the ID.
            List<long> returnValue = new List<long>();

            //获取选中节点
            foreach (TreeNode childNode in node.Nodes)
            {
                //从叶子节点进行判断
                if (childNode.Nodes.Count != 0)
                {
                    List<long> childNodeValue = GetSelectedNode(childNode);
                    foreach (long nodeValue in childNodeValue)
                    {
                        returnValue.Add(nodeValue);
                    }

                    // Continuing here skips the leaf test, so a parent's own Checked flag never
                    // adds its ID.
                    continue;
                }

                //叶子节点
                if (childNode.Checked)
                {
                    // An empty Name maps to 0. A product loaded with a null ID was named "-1" and
                    // yields -1.
                    returnValue.Add(childNode.Name == "" ? 0L : Convert.ToInt64(childNode.Name));
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 界面启动完成调用
        /// </summary>
        public override void PreShowPage()
        {
            // OnPageReady is raised only after base.PreShowPage has returned.
            base.PreShowPage();

            //界面启动完毕执行
            base.OnPageReady(new UIReadyEventArgs());
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here; base.Dispose releases the
            // child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
