/*
 * Shows a coded master-data result as a lazily loaded Windows Forms tree and serves as the result
 * adapter of an NCodePage_Query presentation. Init stores the presentation, page parameters and
 * prompt flag, and ShowResultData then does one of two things: it builds a root node with one node
 * per top-level row, or it rebuilds the branch under the last selected node. Expanding a class
 * node is deferred: the placeholder is replaced by that class's rows, each attached under its
 * parent through an ID-to-node map filled in level order, and the class is remembered so it loads
 * only once. Selecting a node highlights it and its class, sets the current row, and opens the
 * class page and button states unless a subclass hook handles the selection. The grid, input and
 * report members of the interface return null, false or empty values, or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.IAdapter;
using ZalveZa.BaseType;
using ZalveZa.Styles;
using ZalveZa.Helper;
using ZalveZa.BD.Presentation;

/******************************************************
１、本档程式归属〖适配体.层〗：编码基础档案.树型结果适配体
２、本档程式功能：基本档案Win界面树型显示
*******************************************************/

namespace ZalveZa.BD.Adapter
{
    /// <summary>
    /// Only the tree-related members do real work; the rest satisfy IAdapterResult with fixed
    /// results.
    /// </summary>
    public class NCodePage_tvResult : IAdapterResult
    {
        #region 变数宣告

        /// <summary>
        /// Applied to the class node of the current selection; when another class is chosen, the
        /// old one is reset to the tree's own ForeColor, not to MC_clrClassFontColor.
        /// </summary>
        private Color MC_clrSelectClassForeColor = Color.Red;                                   //选中节点所属类别的字体颜色
        private Color MC_clrSelectNodeBackColor = Color.LightGray;                              //选中节点的背景颜色
        /// <summary>
        /// Given to every top-level class node when the tree is built; protected so a subclass can
        /// change it before the tree is created.
        /// </summary>
        protected Color MC_clrClassFontColor = Color.Black;                                     //类别全称字体颜色
        private Dictionary<string, NCodePageRight_q> MC_dicNCodePageRight = new Dictionary<string, NCodePageRight_q>();
        protected TreeView tvNCode;
        private NCodePage_Query MC_plsBrowseNCode;
        /// <summary>
        /// Holds the fTVItemID of each class node whose children are already loaded, so expanding
        /// it again does not rebuild the branch; recreated empty on every full build.
        /// </summary>
        private List<Int64> MC_listClassID;                                                     //已载入子阶层的类别
        /// <summary>
        /// Latest result view; the loaders create fresh DataViews over its Table so that their
        /// filters leave this view untouched.
        /// </summary>
        private DataView MC_dvResult;
        private DataRow MC_drCurrent;                                                           //逐笔读取-当前
        private Boolean MC_bIsPromptMode;                                                       //当前状态是否为提示模式
        protected StringDict mPageParms;
        private TreeNode MC_tnCurrentClass;                                                     //当前选中节点所属的类别节点
        /// <summary>
        /// Last selected node; used to restore its background on the next selection, to detect a
        /// repeated click, and as the branch rebuilt when the presentation asks for a refresh.
        /// </summary>
        private TreeNode MC_tnCurrentSelect;

        #endregion

        //用〖已进行程式处理〗或〖不须进行额外过滤〗的〖最终资料〗产生树型，并于界面显示
        public NCodePage_tvResult(TreeView tree)
        {
            tvNCode = tree;
            //
            tvNCode.ImageList = new ImageList();     //节点图示清单
            tvNCode.ImageList.ImageSize = ZalveZa.Styles.Sheet.Images.TVCodeTop.Size;
            tvNCode.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeTop);
            // Index 0 is the root icon and indexes 1 to 11 alternate item (odd) and child (even)
            // icons, so a node at level L uses index L+1: level 0 gets 1, level 1 gets 2.
            for (int i = 1; i <= 11; i++)
            {
                if (i % 2 == 1)
                    tvNCode.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeItem);
                else
                    tvNCode.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeChild);
            }
            //
            tvNCode.BeforeExpand += new TreeViewCancelEventHandler(TreeNodeBeforeExpand);    //节点-展开前载入子阶层
            tvNCode.AfterSelect += new TreeViewEventHandler(TreeNodeAfterSelect);            //节点-选取后
            // Needed because clicking the node that is already selected raises no AfterSelect.
            tvNCode.NodeMouseClick += new TreeNodeMouseClickEventHandler(NodeClickSelect);  //节点-滑鼠单击点选
        }

        #region IAdapterResult 成员

        public Boolean IsPromptMode
        {
            // Set by Init; in prompt mode the first class is expanded and selected as soon as the
            // tree is built.
            get { return MC_bIsPromptMode; }
        }

        public ZalveZa.BaseType.StringDict PageParms
        {
            get { return mPageParms; }
        }

        public void ChangeStatusByParent(string strPageStatusType)
        {
        }

        public NCodePage_Query Presentation
        {
            get { return MC_plsBrowseNCode; }
        }

        public System.Data.DataRow CurrentRow
        {
            // Set by SelectTreeNode to the selected node's row; null until a node is selected.
            get { return MC_drCurrent; }
        }

        public int CurrentRowIndex                  // iPageIndex 不适用，因为可依层别跳转
        {
            // Always -1; the position is carried by CurrentRow instead.
            get { return -1; }
        }

        public void Init(ZalveZa.IAdapter.IAdapterResultInitArgs args)
        {
            // Must run before ShowResultData, which reads the presentation; the cast below throws
            // if the presentation is not an NCodePage_Query.
            this.mPageParms = args.PageParms;
            this.MC_bIsPromptMode = args.IsPromptMode;
            this.MC_plsBrowseNCode = (NCodePage_Query)args.Presentation;
        }
        public void ReadMultiInput(ref System.Data.DataSet dsMultiInput)
        {
            return;
        }
        public System.Data.DataTable ReadMultiSelect()
        {
            return null;
        }

        public void ShowResultData(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // Page index, page count and aggregate columns are ignored; only the view is kept.
            MC_dvResult = dvResult;

            if (MC_plsBrowseNCode.IsRefreshCurentNode)
            {
                // Deferred through BeginInvoke, so the branch is rebuilt after the current call
                // returns, using whatever node was selected at that moment.
                tvNCode.BeginInvoke(new CurrentNodeDelegate(CurrentNodeMethod), MC_tnCurrentSelect);

            }
            else
            {
                // Appends a new root without removing existing nodes; ClearTreeViewData removes
                // them.
                CreateTreeViewNode(dvResult);
            }
        }
        private delegate void CurrentNodeDelegate(System.Windows.Forms.TreeNode currentNode);

        /// <summary>
        /// 刷新当前节点
        /// </summary>
        /// <param name="currentNode"></param>
        private void CurrentNodeMethod(System.Windows.Forms.TreeNode currentNode)
        {
            // The selected node's item ID seeds the parent lookup and its class node supplies the
            // class ID; both come from node Tags, so the node must be one built from a data row.
            Int64 cdBefore = 0;
            int iClassID = 0;
            DataRow drNew = (DataRow)currentNode.Tag;
            DataRow drClass = GetClassNode(currentNode).Tag as DataRow;
            cdBefore = Convert.ToInt64(drNew["fTVItemID"]);
            iClassID = Convert.ToInt32(drClass["fTVNCodeClassID"]);

            // A new view over the whole table, so the filter set below leaves MC_dvResult's filter
            // and sort unchanged.
            DataView tempView = new DataView(MC_dvResult.Table);

            tvNCode.BeginUpdate();
            currentNode.Nodes.Clear();

            // 对得到的临时表进行排序
            tempView.RowFilter = "fTVNCodeClassID=" + iClassID.ToString();
            // Sorting by level first means each parent row is met before its children, so the map
            // already holds a parent when its child arrives.
            tempView.Sort = "NCodeLevel,fTVParentItemID,fTVItemText";

            Dictionary<Int64, TreeNode> dictTreeNode = new Dictionary<Int64, TreeNode>(1000);
            // Maps item ID to tree node; it starts with the refreshed node, so only rows
            // descending from it get attached.
            dictTreeNode.Add(cdBefore, currentNode);

            int Count = tempView.Count;     // 返回 DataView 的记录数目
            #region 对返回记录进行遍历
            string txtclsname = "";
            string txtitemname = "";
            int rownum = 0;
            for (int i = 0; i < Count; i++)
            {
                System.Data.DataRowView drview = tempView[i];
                Int64 pcdNow = Convert.ToInt64(drview["fTVParentItemID"]);
                // Rows whose parent is not in the map lie outside this branch and are skipped.
                if (!dictTreeNode.ContainsKey(pcdNow))
                    continue;

                txtclsname = drview["fTVItemText"].ToString().TrimEnd();
                txtitemname = drview["fTVItemName"].ToString().TrimEnd();
                Int64 cdNow = Convert.ToInt64(drview["fTVItemID"]);

                // Level L gets image L+1, capped at 11: level 3 gives 4, and level 15 gives 11.
                rownum = Convert.ToInt32(drview["NCodeLevel"]) + 1;
                if (rownum > 10)
                    rownum = 11;
                // The label is the text followed by the name in parentheses when the name is
                // non-empty, e.g. text A01 and name Steel give A01(Steel); otherwise the text
                // alone.
                TreeNode node = new TreeNode(txtclsname + (txtitemname == "" ? "" : "(") + txtitemname + (txtitemname == "" ? "" : ")"));
                node.Tag = drview.Row;
                node.ImageIndex = rownum;
                node.SelectedImageIndex = rownum;

                dictTreeNode[pcdNow].Nodes.Add(node);
                // A repeated fTVItemID within the class makes Add throw, so item IDs must be
                // unique per class.
                dictTreeNode.Add(cdNow, node);
            }
            #endregion
            tvNCode.EndUpdate();
        }

        /// <summary>
        /// 产生树型已返回值(依设定的待查栏位)
        /// </summary>
        /// <param name="dvResult"></param>
        private void CreateTreeViewNode(DataView dvResult)
        {
            TreeNode node = null;

            tvNCode.BeginUpdate();

            // Changes the filter and sort of the caller's view itself, which is left showing only
            // top-level rows in ShowSeq order.
            dvResult.RowFilter = "fTVParentItemID=0";  //父根目录
            dvResult.Sort = "ShowSeq";                 //按档案栏位“显示顺序”排序

            // Reset because all class nodes are new and none has loaded children yet.
            MC_listClassID = new List<Int64>(50);

            TreeNode tnRoot = new TreeNode(MC_plsBrowseNCode.PageTitle);    //根节点
            tnRoot.ImageIndex = 0;
            tnRoot.SelectedImageIndex = 0;
            tvNCode.Nodes.Add(tnRoot);

            DataView dvCopy = new DataView(dvResult.Table);   //复制一份，供判断子阶层时筛选，以免影响原始资料

            int iCount = dvResult.Count;
            string strNCodeName = "";
            string strItemName = "";
            for (int i = 0; i < iCount; i++)
            {
                DataRowView drView = dvResult[i];
                strNCodeName = drView["fTVItemText"].ToString().TrimEnd();
                strItemName = drView["fTVItemName"].ToString().TrimEnd();
                Int64 cdNow = Convert.ToInt64(drView["fTVItemID"]);

                node = new TreeNode(strNCodeName + (strItemName == "" ? "" : "(") + strItemName + (strItemName == "" ? "" : ")"));
                node.Tag = drView.Row;
                node.ForeColor = MC_clrClassFontColor;
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;

                tnRoot.Nodes.Add(node);

                // Adds at most one placeholder child, so the expand sign shows without loading the
                // class.
                TraverseSingleLayer(node.Nodes, cdNow, dvCopy);
            }
            tvNCode.EndUpdate();

            tnRoot.Expand();
            //--提示模式时，直接选取第一个类别
            if (IsPromptMode && tnRoot.Nodes.Count > 0)
            {
                // Expanding queues the deferred child load, and selecting raises AfterSelect,
                // which opens that class page.
                tnRoot.Nodes[0].Expand();
                tvNCode.SelectedNode = tnRoot.Nodes[0];
            }
            // Runs after EndUpdate and the prompt-mode selection, so overrides see the finished
            // top layer.
            this.OnTreeViewTopBuilt();
        }
        /// <summary>
        /// 树型已建立后，提供给外部程式调用执行必要的后续动作
        /// </summary>
        protected virtual void OnTreeViewTopBuilt()
        {
        }

        /// <summary>
        /// 判断是否有子阶层，有则放入暂置节点，以便显示展开符号
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="clsID"></param>
        private void TraverseSingleLayer(TreeNodeCollection tree, Int64 clsID, DataView view)
        {
            TreeNode node = null;
            // Overwrites the shared view's filter on every call; only whether some row names clsID
            // as its parent matters here.
            view.RowFilter = "fTVParentItemID = " + clsID.ToString();
            if (view.Count > 0)
            {
                node = new TreeNode("Temp");
                tree.Add(node);
            }
        }

        /// <summary>
        /// TreeView 节点展开前事件，用以载入类别的子阶层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeNodeBeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                // Loading runs after the event returns, so the node expands with its placeholder
                // first. Setting e.Cancel inside the deferred method cannot stop the expansion.
                // Mono raises BeforeExpand before the tree has its window, which BeginInvoke needs: the window first
                IntPtr handle = tvNCode.Handle;
                tvNCode.BeginInvoke(new TreeNodeBeforeExpandDelegate(TreeNodeBeforeExpand_), new object[] { e });
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }
        private delegate void TreeNodeBeforeExpandDelegate(System.Windows.Forms.TreeViewCancelEventArgs e);

        private void TreeNodeBeforeExpand_(System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            Int64 cdBefore = 0;
            int iClassID = 0;
            TreeNode tnNow = e.Node;        // 目前展开的节点

            //仅处理根节点下的类别节点
            if (tnNow.Parent == null)
                return;
            // Only children of the first top-level node, the root built in CreateTreeViewNode, are
            // class nodes; deeper nodes were already filled when their class loaded.
            if (tnNow.Parent.Index != 0)
                return;
            if (tnNow.Parent.Parent != null)
                return;

            if (tnNow.Tag != null)
            {
                DataRow drNow = (DataRow)tnNow.Tag;
                cdBefore = Convert.ToInt64(drNow["fTVItemID"]);
                iClassID = Convert.ToInt32(drNow["fTVNCodeClassID"]);
            }
            // A node without a row, or whose item ID is 0, is not loaded.
            if (cdBefore == 0)
                return;
            // Keyed by the class node's item ID, not by fTVNCodeClassID.
            if (MC_listClassID.Contains(cdBefore))     //子阶层已载入
                return;

            DataView dvCopy = new DataView(MC_dvResult.Table);

            tvNCode.BeginUpdate();
            // Removes the Temp placeholder before the real children are added.
            tnNow.Nodes.Clear();

            dvCopy.RowFilter = "fTVNCodeClassID=" + iClassID.ToString();
            // Same level-first ordering as the refresh path, so parents come before their
            // children.
            dvCopy.Sort = "NCodeLevel,fTVParentItemID,fTVItemText";

            Dictionary<Int64, TreeNode> dictTnNode = new Dictionary<Int64, TreeNode>(1000);
            dictTnNode.Add(cdBefore, tnNow);

            string strNCodeName = "";
            string strItemName = "";
            int iCount = dvCopy.Count;
            for (int i = 0; i < iCount; i++)
            {
                DataRowView drview = dvCopy[i];
                Int64 pcdNow = Convert.ToInt64(drview["fTVParentItemID"]);
                if (!dictTnNode.ContainsKey(pcdNow))
                    continue;

                strNCodeName = drview["fTVItemText"].ToString().TrimEnd();
                strItemName = drview["fTVItemName"].ToString().TrimEnd();
                Int64 cdNow = Convert.ToInt64(drview["fTVItemID"]);

                int setImage = Convert.ToInt32(drview["NCodeLevel"]) + 1;       //因为图片索引 0 为根
                if (setImage > 10)
                    setImage = 11;
                TreeNode nTn = new TreeNode(strNCodeName + (strItemName == "" ? "" : "(") + strItemName + (strItemName == "" ? "" : ")"));
                nTn.Tag = drview.Row;
                nTn.ImageIndex = setImage;
                nTn.SelectedImageIndex = setImage;

                dictTnNode[pcdNow].Nodes.Add(nTn);
                dictTnNode.Add(cdNow, nTn);
            }

            tvNCode.EndUpdate();
            // Recorded only after a complete load, so if the loop throws, the class can still load
            // on a later expand.
            MC_listClassID.Add(cdBefore);
        }

        /// <summary>
        /// 选取节点
        /// 1、标示所属类别及目前节点
        /// 2、设定目前行
        /// 3、开启类别页面，并依类别是否自订改变按钮Enable
        /// </summary>
        /// <param name="tnNow"></param>
        private void SelectTreeNode(TreeNode tnNow)
        {
            // Only the first top-level node is ignored; every data node lies below it.
            if (tnNow.Parent == null && tnNow.Index == 0)     //根节点不处理
                return;

            // Old highlights are undone first, so at most one class and one node are marked at a
            // time.
            if (MC_tnCurrentClass != null)
                MC_tnCurrentClass.ForeColor = tvNCode.ForeColor;
            TreeNode tnClass = GetClassNode(tnNow);
            MC_tnCurrentClass = tnClass;
            MC_tnCurrentClass.ForeColor = MC_clrSelectClassForeColor;

            if (MC_tnCurrentSelect != null)
                MC_tnCurrentSelect.BackColor = tvNCode.BackColor;
            MC_tnCurrentSelect = tnNow;
            MC_tnCurrentSelect.BackColor = MC_clrSelectNodeBackColor;

            Boolean bHandled = false;
            // A subclass that sets Handled stops here, after the highlighting but before the
            // current row, class page and buttons change.
            OnTreeNodeAfterSelect(tnNow, ref bHandled);
            if (bHandled)
                return;

            String strClassPathName = "";            // 类别路径
            DataRow drClass = (DataRow)tnClass.Tag;
            strClassPathName = drClass["fTVItemText"].ToString().TrimEnd();
            // The class row's ClassIsUserDefine flag decides which buttons are enabled;
            // Convert.ToBoolean throws if the field is DBNull.
            bool bIsUserDefin = Convert.ToBoolean(drClass["ClassIsUserDefine"]);

            //--设定目前行
            MC_drCurrent = (DataRow)tnNow.Tag;

            // The page is opened by the class node's text, whichever node inside the class was
            // chosen.
            MC_plsBrowseNCode.OpenClassPage(strClassPathName);
            ((NCodePage_Button)MC_plsBrowseNCode.AdapterButton).SetEnableByNCodeIsUserDefine(bIsUserDefin);
        }

        /// <summary>
        /// 节点选取后，提供给衍生类别处理；Handled=True 时不再执行预设动作
        /// </summary>
        /// <param name="node"></param>
        /// <param name="Handled"></param>
        protected virtual void OnTreeNodeAfterSelect(TreeNode node, ref bool Handled)
        {
        }

        /// <summary>
        /// 节点-选取后事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeNodeAfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                SelectTreeNode(e.Node);
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 取得节点所属的类别节点(根节点下第一层)
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private TreeNode GetClassNode(TreeNode node)
        {
            TreeNode tnClass = node;
            // Climbs until the parent is top-level: for a chain root, class, a, b, starting from b
            // it stops at class. A class node and the root each return themselves.
            while (tnClass.Parent != null && tnClass.Parent.Parent != null)
                tnClass = tnClass.Parent;
            return tnClass;
        }

        public bool TransactReturnData(DataSet dataSet)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public bool ValidateMultiInput(out Boolean bInputNotEmpty)
        {
            // Reports input as present and valid on every call, since the tree takes no input.
            bInputNotEmpty = true;
            return true;
        }

        public void ClearTreeViewData()
        {
            // Removes the root as well; needed before a full rebuild, because the tree is
            // otherwise appended to.
            tvNCode.Nodes.Clear();
        }
        #endregion

        /// <summary>
        /// 节点-滑鼠单击点选事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NodeClickSelect(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    // A click on a different node is handled by AfterSelect; this branch re-runs
                    // selection only for the node already selected, which reopens its class page.
                    if (e.Node == MC_tnCurrentSelect)
                        SelectTreeNode(e.Node);
                }
                    
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }
        public List<DataRow> ReadSelectedLine()
        {
            return null;
        }
        public void TransactReturnData(System.Data.DataSet dsReturn, bool bNotAcceptChanges, out bool bHasError, out string strErrorMsg)
        {
            // Reports success with an empty message and leaves the data set untouched.
            bHasError = false;
            strErrorMsg = "";
        }
        public List<DataGridViewRow> ImportMultiInputData(System.Data.DataTable dtImport)
        {
            return null;
        }

        #region IAdapterResult 成员


        public bool GridHasError()
        {
            // The tree has no cells to validate, so there is never an error to report.
            return false;
        }

        #endregion

        #region IAdapterResult 成员

        /// <summary>
        /// 判断是否有更改
        /// </summary>
        /// <returns></returns>
        public bool IsInputChanged()
        {
            return false;
        }

        public event EventHandler CurrentRowIndexChanged;

        public void DataGridViewResultToReport(ref System.Data.DataTable dtReport)
        {
        }

        public DataView ReadDataSource()
        {
            return null;
        }

        public Dictionary<System.Data.DataRow, System.Data.DataRow> GetOriginalAndReturnRelation(DataSet dsReturn)
        {
            return null;
        }

        public void BeforeRefreshResult()
        {

        }

        public void AfterRefreshResult()
        {

        }

        public bool IgnoreInputChanged
        {
            get
            {
                // The setter discards the value, so this always reads false.
                return false;
            }
            set
            {

            }
        }
        #endregion
        public void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
        }

        public void DeleteAllRows()
        {
        }

        /// <summary>
        /// 改变结果界面<红><蓝>单据样式
        /// </summary>
        /// <param name="IsRedBill"></param>
        public void ChangeBlueRedStyle(bool IsRedBill)
        {
        }
        /// <summary>
        /// 计算指定栏位值的Expression设定
        /// </summary>
        /// <param name="strCauseByColFieldName"></param>
        public void CalColumnExpressionAllRows(string strCauseByColFieldName)
        {

        }

        /// <remarks>
        /// 根据User的设定，改变结果界面的显示
        /// </remarks>
        public void ChangeGridByUserConfig(int iFrozenColCount, System.Data.DataTable dtListCustomConfig)
        {
        }
        /// <summary>
        /// 当SpreadView内容控制依Sheet流水号处理时，传送此SpreadView的Sheet流水号
        /// No-SheetNoMode，须注意此项目流水号值为-1
        ///  有 SheetNoMode 的控件才实作此Method()
        /// </summary>
        /// <param name="strPKeyValueSeq"></param>
        public void GetPKeyValueSeq(out string strPKeyValueSeq, out int iSeqIndex)
        {
            // An empty key and index -1 mark the non-SheetNo case.
            strPKeyValueSeq = "";
            iSeqIndex = -1;
        }
    }
}
