/*
 * Lets the user pick formula terms for a door process header: a value tree and a fixed list of
 * standard-information items are shown, and clicking a node writes text into textBoxFormula. The
 * constructor uses the formula parameter type to decide which source radio buttons are shown and
 * checked, and wires the click handlers. OnLoad fills treeView_BFInfo and calls LoadValueNodes,
 * whose node set depends on the same type and on which radio button is checked. Each source radio
 * click clears treeView_Value and rebuilds it through LoadValueNodes. For type 0, PreShowPage
 * rebuilds the value tree from a data view, where BuildValueNodes nests rows by parent ID and tags
 * each node with its row; the path, parent-check and parent-type helpers climb Parent links and
 * stop at the first node without a Tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data;
using CYSAREX.Data.DAO;
using CYSAREX.Data.Contants;
using CYSAREX.Logic.TableViewService;
using ZENROVIO.Base;
using CYSAREX.Data.TTable;
using CYSAREX.Logic.BizFormula;
using ZalveZa.UIControl;
using CYSAREX.Logic;
using ZalveZa.BaseType.Param;
using ZalveZa.BaseType.PubConst;
using ZalveZa.BaseType.Comm;
using ZalveZa.BaseType.Languages;
using ZalveZa.AppCommon;
using ZalveZa.UIBase;
using CYSAREX.Data.Result;
using ZalveZa.PERef.Service;
using CYSAREX.Logic.BizQFormula;
using CYSAREX.DWPUB.Contants.Constant;
using CYSAREX.Logic.BizDWFormula;

namespace ZalveZa.WP.Controls.NewFormulaModule
{
    /// <summary>
    /// 选择门工序标题公式。
    /// </summary>
    public partial class frmBOMDoorHeaderSelect : UIPageBase
    {
        #region private

        /// <summary>
        /// Decides which radio buttons and value nodes appear; the shown code branches on 0
        /// (data-driven tree), on 2, 4 and 7 (item source only), and on 9 and 10 (header sources),
        /// and any other value gets the default two-node list in LoadValueNodes.
        /// </summary>
        private int iFormulaParmType = 0;

        /// <summary>
        /// 在excDataView中排除一个ID。
        /// </summary>
        private long lExcBOMDoorHeaderID = 0;

        private System.Data.DataTable dtSource;

        #endregion

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="dtSource">数据来源。一般为所有聚合后的值。</param>
        /// <param name="iFormulaParmType">0：聚合类公式 1：条件公式</param>
        public frmBOMDoorHeaderSelect(System.Data.DataTable dtSource,
                                        long lExcBOMDoorHeaderID, int iFormulaParmType)
        {
            InitializeComponent();

            // These three mixed-case buttons start hidden for every type; only the upper-case
            // source buttons below are toggled per type.
            this.radioButton_Date.Visible = false;
            this.radioButton_WPHeader.Visible = false;
            this.radioButton_WPChild.Visible = false;

            this.treeView_Value.ItemHeight = 40;

            // Types 2, 4 and 7 allow only the item source, so it is the only upper-case source
            // button shown and it starts checked.
            if (iFormulaParmType == 2 || iFormulaParmType == 4 || iFormulaParmType == 7)
            {
                this.radioButton_BOMITEM.Visible = true;
                radioButton_BOMHEADER.Visible = false;
                radioButton_WPHEADER.Visible = false;
                radioButton_WPCHILD.Visible = false;

                radioButton_BOMITEM.Checked = true;
            }
            else
            {
                // Types 9 and 10 show both header sources with BOMHEADER checked; type 10 also
                // shows the WPCHILD button with a relabelled caption, and for types outside 2, 4,
                // 7, 9 and 10 visibility stays as the designer set it.
                if (iFormulaParmType == 9)
                {
                    radioButton_WPCHILD.Visible = false;

                    radioButton_BOMITEM.Visible = false;
                    radioButton_BOMHEADER.Visible = true;
                    radioButton_WPHEADER.Visible = true;

                    radioButton_BOMHEADER.Checked = true;
                }
                if (iFormulaParmType == 10)
                {
                    label_WPChild.Text = "更多汇总";

                    radioButton_WPCHILD.Visible = true;

                    radioButton_BOMITEM.Visible = false;
                    radioButton_BOMHEADER.Visible = true;
                    radioButton_WPHEADER.Visible = true;

                    radioButton_BOMHEADER.Checked = true;
                }
            }

            // radioButton_Date ends up with two Click handlers, this one and
            // radioButton_Event_Ctrl_Click below, and both clear treeView_Value and call
            // LoadValueNodes, so one click runs the clear-and-reload twice with the same result.
            this.radioButton_Date.Click += new EventHandler(radioButton_Date_Click);

            this.radioButton_BOMHEADER.Click += new EventHandler(radioButton_Event_Ctrl_Click);
            this.radioButton_BOMITEM.Click += new EventHandler(radioButton_Event_Ctrl_Click);

            this.radioButton_WPHEADER.Click += new EventHandler(radioButton_Event_Ctrl_Click);
            this.radioButton_WPCHILD.Click += new EventHandler(radioButton_Event_Ctrl_Click);
            this.radioButton_Date.Click += new EventHandler(radioButton_Event_Ctrl_Click);

            this.treeView_Value.NodeMouseClick += new TreeNodeMouseClickEventHandler(treeView_Value_NodeMouseClick);
            this.treeView_BFInfo.NodeMouseClick += new TreeNodeMouseClickEventHandler(treeView_BFInfo_NodeMouseClick);

            // The constructor branched on the parameter, while PreShowPage and LoadValueNodes read
            // the stored field, so both must hold the same type.
            this.dtSource = dtSource;
            #region 新功能必备。
            this.lExcBOMDoorHeaderID = lExcBOMDoorHeaderID;
            this.iFormulaParmType = iFormulaParmType;
            #endregion
        }
        
        public override void PreShowPage()
        {
            #region tv

            // Only type 0 builds the data-driven tree; every other type goes to BuildTV4HasParm.
            if (this.iFormulaParmType == 0)
            {
                this.BuildTV();
            }
            else
            {
                this.BuildTV4HasParm();
            }

            #endregion
        }
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            //労工标准部分信息如下：
            this.treeView_BFInfo.Nodes.Add(FORMULA_CONST.BFHEAI_NODE_TEXT);
            this.treeView_BFInfo.Nodes.Add(FORMULA_CONST.BFNORM_NODE_TEXT);
            this.treeView_BFInfo.Nodes.Add(FORMULA_CONST.BFCOSTC_NODE_TEXT);
            this.treeView_BFInfo.Nodes.Add(FORMULA_CONST.BFTIMEC_NODE_TEXT);
            this.treeView_BFInfo.Nodes.Add(FORMULA_CONST.BFRAITO_NODE_TEXT);

            this.treeView_BFInfo.Nodes.Add(FORMULA_CONST.BFHEAI_BOMHEADC_NODE);
            this.treeView_BFInfo.Nodes.Add(FORMULA_CONST.BFHEAI_BOMHEADU_NODE);
            this.treeView_BFInfo.Nodes.Add(FORMULA_CONST.BFHEAI_MEMO_NODE);

            this.treeView_BFInfo.Nodes.Add(FORMULA_CONST.BFITEMI_NODE_TEXT);

            this.treeView_BFInfo.Nodes.Add(FORMULA_CONST.BFI_Date_TEXT);

            // LoadValueNodes fills treeView_Value, not treeView_BFInfo, so calling it among these
            // additions does not change the order of the BFInfo list.
            this.LoadValueNodes();

            this.treeView_BFInfo.Nodes.Add(FORMULA_CONST.BFHEAI_ISCOM_NODE);
            this.treeView_BFInfo.Nodes.Add(FORMULA_CONST.BFHEAI_ISLSFCNNR_NODE);

            this.treeView_BFInfo.Nodes.Add(FORMULA_CONST.BFHEAI_ISBATCH_NODE);
            this.treeView_BFInfo.Nodes.Add(FORMULA_CONST.BFHEAI_ISSHOW_NODE);
            this.treeView_BFInfo.Nodes.Add(FORMULA_CONST.BFHEAI_ISSUM1_NODE);
            this.treeView_BFInfo.Nodes.Add(FORMULA_CONST.BFHEAI_ISSUM2_NODE);
            this.treeView_BFInfo.Nodes.Add(FORMULA_CONST.BFHEAI_ISREBUILD_NODE);

            this.treeView_BFInfo.Nodes.Add(FORMULA_CONST.BFI_Date_AFTERT_NODE);
            this.treeView_BFInfo.Nodes.Add(FORMULA_CONST.BFI_Date_DURATION_NODE);

        }

        #region 加载公式树状结构

        private DataView GetHasParmDataView()
        {
            return null;
        }
        private DataView GetFormulaDataView()
        {
            return null;
        }

        #region Operate 类型公式
        public void BuildTV4HasParm()
        {
        }

        private void BuildHasParmNodes(DataView drvBasic, long WIHID, TreeNode partNode)
        {
        }

        private bool IsHasParmCodeVisible(string gmCODE)
        {
            return true;
        }
        #endregion

        #region isFormat 类型公式
        /// <summary>
        /// Rows whose WIHCODE is PaperNo or PaperName are hidden; BuildValueNodes skips them before
        /// recursing, so their whole subtree is left out too.
        /// </summary>
        private bool IsFormatCodeVisible(string gmCODE)
        {
            switch (gmCODE)
            {
                case "PaperNo"://纸张编号
                case "PaperName"://纸张名称
                    return false;
            }

            return true;
        }

        public void BuildTV()
        {
            DataView dvALL = null;

            // The tree is cleared before the view is fetched, so when no view is available it
            // stays empty.
            this.treeView_Value.Nodes.Clear();

            if (!chk_isFormat.Checked)
            {
                dvALL = GetFormulaDataView();
                if (dvALL == null)
                    return;
                // Outside format mode rows of type 'V' are dropped, and BuildValueNodes carries
                // this filter into every level by prefixing it to the parent-ID condition.
                dvALL.RowFilter = "WIHTYPE <> 'V'";
                this.BuildValueNodes(dvALL, 0, null);
            }
            else
            {
                dvALL = GetFormulaDataView();
                if (dvALL == null)
                    return;

                this.BuildValueNodes(dvALL, 0, null);
            }
        }

        /// <summary>
        /// 递归循环drvBasic，找到WIHID符合的子对象集，并放在partNode节点下。
        /// </summary>
        /// <param name="drvBasic">基础对象集</param>
        /// <param name="WIHID">上级ID</param>
        /// <param name="partNode">递归建立的TN树</param>
        private void BuildValueNodes(DataView drvBasic, long WIHID, TreeNode partNode)
        {
            // A fresh view on the same table is made per level so the caller's view keeps its
            // filter; for WIHID 5 under the non-format filter the new filter reads "WIHTYPE <> 'V'
            // and WIHPWIHID = 5".
            DataView drvTMP = new DataView(drvBasic.Table);
            drvTMP.RowFilter = drvBasic.RowFilter + " and WIHPWIHID = " + WIHID.ToString();
            drvTMP.Sort = drvBasic.Sort;
            if (drvTMP.Count > 0)
            {
                TreeNode nodeCUR = null;

                System.Data.DataTable dtImageRow = null;
                int iIMAGEIND = 0;

                foreach (DataRowView var_drv in drvTMP)
                {
                    if (!this.IsFormatCodeVisible(var_drv["WIHCODE"].ToString()))
                        continue;

                    // A row's own image, if any, is appended to imageGM_CAT; taking the count
                    // before Add makes iIMAGEIND the index of the image just added, e.g. with 3
                    // images loaded the new one gets index 3, while rows without an image use
                    // index 1.
                    dtImageRow = BizSNode.GetSNodeImageByGMID(Convert.ToInt64(var_drv["WIHID"]));

                    if (dtImageRow.Rows.Count > 0)
                    {
                        iIMAGEIND = this.imageGM_CAT.Images.Count;
                        this.imageGM_CAT.Images.Add(StringOper.ByteToImage((byte[])dtImageRow.Rows[0]["B_DATA"]));
                    }
                    else
                    {
                        iIMAGEIND = 1;
                    }

                    // Text is replaced below by "memo[code]", e.g. memo "Width" and code "W" give
                    // "Width[W]"; Name holds WIHID and Tag the row, which the parent-climbing
                    // helpers use to tell data nodes from untagged ones.
                    nodeCUR = new TreeNode(var_drv["WIHMEMO"].ToString(), iIMAGEIND, iIMAGEIND);

                    nodeCUR.Name = var_drv["WIHID"].ToString();
                    nodeCUR.Text = var_drv["WIHMEMO"].ToString() + "[" + var_drv["WIHCODE"].ToString() + "]";
                    nodeCUR.ToolTipText = var_drv["WIHMEMO"].ToString();
                    nodeCUR.Tag = var_drv;

                    if (partNode != null)
                        partNode.Nodes.Add(nodeCUR);
                    else
                        this.treeView_Value.Nodes.Add(nodeCUR);

                    // Recursion passes the original view rather than drvTMP, so each level
                    // re-applies the base filter with the new parent ID, and the nesting depth
                    // follows the WIHPWIHID chain.
                    this.BuildValueNodes(drvBasic, Convert.ToInt64(var_drv["WIHID"]), nodeCUR);
                }
            }
        }

        /// <summary>
        /// 检查保证父节点的有效性。
        /// </summary>
        private void RemoveInvalidParentNode(TreeNode tn_cur)
        {
            // Climbs to the first ancestor without a Tag, removes it from the root collection of
            // treeView_Value and stops; a node with no parent, or with only tagged ancestors,
            // leaves the tree unchanged.
            if (tn_cur != null && tn_cur.Parent != null)
            {
                if (tn_cur.Parent.Tag == null)
                {
                    treeView_Value.Nodes.Remove(tn_cur.Parent);
                    return;
                }
                else
                {
                    this.RemoveInvalidParentNode(tn_cur.Parent);
                }
            }
        }
        #endregion
        #endregion

        #region 公式结果树状结构点击事件

        private void treeView_Result_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        private string GetNodePath(TreeNode tn_cur)
        {
            string prestr = tn_cur != null ? tn_cur.Text : "";

            // Each tagged ancestor adds its text and a separator before the node text, so a root
            // node yields its own text, and reaching an untagged parent stops the climb there.
            if (tn_cur != null && tn_cur.Parent != null)
            {
                if (tn_cur.Parent.Tag == null)
                {
                    return prestr;
                }

                prestr = "/" + prestr;
                prestr = this.GetNodePath(tn_cur.Parent) + prestr;
            }

            return prestr;
        }

        /// <summary>
        /// 将各级父节点的勾选状态设为指定值。
        /// </summary>
        private void SetParentChecked(TreeNode tn_cur, bool bIsValueD)
        {
            // Sets Checked on each tagged ancestor, nearest first, through reflection on the
            // node's runtime type; the climb stops at the first untagged parent, which is itself
            // left unchanged.
            if (tn_cur != null && tn_cur.Parent != null)
            {
                if (tn_cur.Parent.Tag == null)
                {
                    return;
                }
                tn_cur.Parent.GetType().GetProperty("Checked").SetValue(tn_cur.Parent, bIsValueD, null);
                this.SetParentChecked(tn_cur.Parent, bIsValueD);
            }
        }

        void treeView_Value_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Clearing first means SelectedText leaves exactly the clicked node's path, e.g.
            // "A[a]/B[b]" for child B[b] under tagged root A[a].
            this.textBoxFormula.Clear();
            textBoxFormula.SelectedText = this.GetNodePath(e.Node);
        }

        void treeView_BFInfo_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // With no Clear, the node text is inserted at the caret or replaces the current
            // selection, so standard-information terms are added into the existing formula text.
            textBoxFormula.SelectedText = e.Node.Text;
        }
        #endregion

        #region 数量。

        private DataView GetQuantityDataView()
        {
            return null;
        }

        #endregion




        #region function

        private Dictionary<long, string> GetParentTypes(TreeNode tn_cur)
        {
            Dictionary<long, string> dicResult = new Dictionary<long, string>();

            // Builds a map from the topmost tagged ancestor down to the direct parent, keyed by
            // WIHID (null read as zero through DataConvert.ChangeNullToZero) with WIHTYPE as
            // value; the node itself is not included.
            if (tn_cur != null && tn_cur.Parent != null)
            {
                if (tn_cur.Parent.Tag == null)
                {
                    // An untagged parent ends the climb with an empty map, so only ancestors below
                    // the nearest untagged one are collected.
                    return new Dictionary<long, string>();
                }

                dicResult = this.GetParentTypes(tn_cur.Parent);
                // Dictionary.Add throws if two ancestors give the same key, for example two rows
                // with null WIHID, both mapped to 0.
                dicResult.Add(Convert.ToInt64(DataConvert.ChangeNullToZero(((DataRowView)tn_cur.Parent.Tag)["WIHID"])), DataConvert.ChangeNullToNBSP(((DataRowView)tn_cur.Parent.Tag)["WIHTYPE"]));
            }

            return dicResult;
        }

        /// <summary>
        /// Shared by all source buttons: the value list is rebuilt from scratch for whichever
        /// button is now checked.
        /// </summary>
        private void radioButton_Event_Ctrl_Click(object sender, EventArgs e)
        {
            this.treeView_Value.Nodes.Clear();
            this.LoadValueNodes();
        }
        //日期类函数：
        private void radioButton_Date_Click(object sender, EventArgs e)
        {
            this.treeView_Value.Nodes.Clear();
            this.LoadValueNodes();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void LoadValueNodes()
        {
            // Types 2, 4 and 7 clear the tree themselves; the other branches add to whatever is
            // present and rely on callers such as the radio handlers to clear first.
            if (this.iFormulaParmType == 2 || this.iFormulaParmType == 4 || this.iFormulaParmType == 7)
            {
                treeView_Value.Nodes.Clear();

                // With BOMHEADER checked only the BOM item node is listed; otherwise the two
                // process nodes are.
                if (this.radioButton_BOMHEADER.Checked)
                {
                    //BOM单身行号为工序与材料名称；
                    this.treeView_Value.Nodes.Add(FORMULA_CONST.BFITEMI_NODE_TEXT);
                }
                else
                {
                    //否则为工艺内容标准
                    this.treeView_Value.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
    new TreeNode(FORMULA_CONST.WPHEAI_NODE_TEXT),
    new TreeNode(FORMULA_CONST.WPITEMI_NODE_TEXT)});
                }

                return;
            }
            else
            {
                // Types 9 and 10 offer the BOM item node when BOMHEADER is checked, otherwise six
                // process-related nodes.
                if (this.iFormulaParmType == 10 || this.iFormulaParmType == 9)
                {
                    if (this.radioButton_BOMHEADER.Checked)
                    {
                        //BOM单身行号为工序与材料名称；
                        this.treeView_Value.Nodes.Add(FORMULA_CONST.BFITEMI_NODE_TEXT);
                    }
                    else
                    {
                        //否则为工艺内容标准
                        this.treeView_Value.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
new TreeNode(FORMULA_CONST.WPHEAI_NODE_TEXT),
new TreeNode(FORMULA_CONST.WPITEMI_NODE_TEXT),
new TreeNode(FORMULA_CONST.WPComlist_NODE_TEXT),
new TreeNode(FORMULA_CONST.WPComment_NODE_TEXT),
new TreeNode(FORMULA_CONST.WPSuppLier_NODE_TEXT),
new TreeNode(FORMULA_CONST.WPProcess_NODE_TEXT)});
                    }

                    return;
                }
            }

            // Every other type, including 0, gets the BOM header and item nodes whichever button
            // is checked.
            this.treeView_Value.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
    new TreeNode(FORMULA_CONST.BFHEAI_NODE_TEXT),
    new TreeNode(FORMULA_CONST.BFITEMI_NODE_TEXT)});
        }

        #endregion
    }
}
