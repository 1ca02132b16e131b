/*
 * Shows base series as a checkable tree: category rows become root nodes, and matching rows are
 * hung beneath them recursively. Every node is indexed in shared dictionaries by ID, so the
 * ID-based lookups rely on TSBuildTreeView having run first (OnLoad does this). The base table
 * comes from a static cache, or from the FactorySeriesApp web service, which then fills that
 * cache. Context-menu handlers create a draft row from SavedFactorySeriesResourceSource's schema
 * and raise TSSelectedFactorySeriesChanged, so TSTreeView_FindAll must have set that view
 * beforehand. LstSelectFactorySeries returns the IDs gathered from checked nodes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.BaseType;
using CYSAREX.Data.Contants;
using CYSAREX.Data.Proxy;
using ZalveZa.WP.IArgs;
using ZalveZa.WP.Model;


namespace ZalveZa.WP.Controls.WPFactorySeries
{
    using ZalveZa.WP.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    public partial class TSFactorySeries_tv : UserControl
    {
        /// <summary>
        /// DrawNode writes these onto the selected node's own BackColor and ForeColor, so the
        /// colors stay on the node object after it is painted.
        /// </summary>
        private Color _selectedNodeBackColor = SystemColors.Highlight;
        private Color _selectedNodeForeColor = SystemColors.HighlightText;
        /// <summary>
        /// Non-null only inside the re-selection sequence in AfterSelect, where it serves as the
        /// guard that makes the re-entrant calls return at once.
        /// </summary>
        private TreeNode _programmaticSelectTreeNode = null;
        private long _DrawMode = 0;
        /// <summary>
        /// Passed to TreeNodeTag.TreeNodeIsCanParent by both add handlers; the code shown here
        /// never sets it to anything but false.
        /// </summary>
        private bool _IsOPMode = false;
        /// <summary>
        /// Reference node for the AfterSelect sequence; only a keyboard selection, or the first
        /// selection while it is null, changes which node it holds.
        /// </summary>
        private TreeNode _BeforSelectedNode = null;
        private DataView PopFactorySeriesResourceSource = null;
        /// <summary>
        /// Set only by TSTreeView_FindAll; the add handlers read its Table for the row schema and
        /// fail with a null reference if it was never set.
        /// </summary>
        private DataView SavedFactorySeriesResourceSource = null;

        /// <summary>
        /// Replaced with a new empty list on every TSBuildTreeView call.
        /// </summary>
        private List<TreeNode> _lstProcessedFactorySerieschecked = null;
        /// <summary>
        /// 当前窗口树的所有节点(Key基础系列ID)
        /// </summary>
        private Dictionary<long, TreeNode> _EntityCategoryAndTyp = null;
        /// <summary>
        /// 当前窗口树的所有节点(Key虚拟系列ID)
        /// </summary>
        private Dictionary<long, TreeNode> _EntityFactorySeries = null;
        /// <summary>
        /// Key:子节点ID Value：父节点ID
        /// </summary>
        private Dictionary<long, long> _EntityFactorySeriesRelation = null;
        /// <summary>
        /// Set to the RelationID of the row handed back by the event handler, and only after that
        /// handler reports IsDone.
        /// </summary>
        internal long? _currentEditingID = null;
        internal bool _isEditing = false;
        /// <summary>
        /// 记录被删除节点与偏移量的映射关系
        /// </summary>
        Dictionary<long, TreeNode> _lstTagNodes = new Dictionary<long, TreeNode>();
        private System.ComponentModel.IContainer components;
        private TreeView _treeView;
        /// <summary>
        /// Its Tag holds the target node for the menu handlers. Pressing F2 sets it, so the menu
        /// acts on that stored node, not on whatever is selected at click time.
        /// </summary>
        private ContextMenuStrip _cmsTreeView;
        private ToolStripMenuItem _mniAddFactorySeriesChild;
        private ToolStripMenuItem _mniAddFactorySeriesBrother;
        private ToolStripMenuItem _mniModifyFactorySeries;
        private ToolStripMenuItem _mniDeleteFactorySeries;
        private ToolStripMenuItem _mniSaveFactorySeries;
        private ToolStripMenuItem _mniRefreshFactorySeries;

        /// <summary>
        /// The add handlers cast the returned object to TSSelectedFactorySeriesHandlerEventArgs and
        /// read IsDone and DataSource from it. With several subscribers, only the last handler's
        /// return value is seen.
        /// </summary>
        public event TSSelectedFactorySeriesHandler TSSelectedFactorySeriesChanged;
        public TSFactorySeries_tv()
        {
            this.InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            // OwnerDrawText makes the tree raise DrawNode for each node's text, which lets
            // _treeView_DrawNode repaint the selected node while every other node falls back to
            // default drawing.
            this._treeView.DrawMode = (TreeViewDrawMode.OwnerDrawText);

            this._DrawMode = 0;
            // The tree is rebuilt from scratch on every load; see TSBuildTreeView for how it
            // clears its earlier state.
            this.TSBuildTreeView();
        }

        /// <summary>
        /// 显示/隐藏树节点的复选框。
        /// </summary>
        public bool CheckBoxes
        {
            get { return true; }
            set { }
        }
        private void _treeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Check changes made from code (Action Unknown) always go through. A user change is
            // cancelled only when the node is drawn in GrayText.
            if (e.Action == TreeViewAction.Unknown || e.Node.ForeColor != SystemColors.GrayText) return;
            e.Cancel = true;
        }
        /// <summary>
        /// Checking a node checks every unchecked ancestor. For example, checking leaf C under B
        /// under A checks B and then A. Unchecking a node changes nothing.
        /// </summary>
        private void _treeView_AfterCheck(TreeNode node, bool isChecked)
        {
            if (!isChecked)
                return;
            TreeNode currentNode = node.Parent;
            while (currentNode != null)
            {
                if (!currentNode.Checked)
                    currentNode.Checked = true;
                currentNode = currentNode.Parent;
            }
        }
        /// <summary>
        /// 编辑模式：是否开启双击节点进行编辑(默认为true)
        /// </summary>
        public bool IsEditMode { get; set; }
        /// <summary>
        /// Only the descendants of each root are tested, never the root nodes themselves. Each read
        /// walks the whole tree and returns a new list.
        /// </summary>
        public List<long> LstSelectFactorySeries
        {
            get
            {
                // Reads every root in turn. With an empty tree, the list is empty.
                //待返回的结果集合
                List<long> lstChildNodeIDs = new List<long>();
                foreach (TreeNode begiinNode in this._treeView.Nodes)
                    this.GetCheckedChildNodeIDsByNode(begiinNode, ref lstChildNodeIDs);
                return lstChildNodeIDs;
            }
        }
        /// <summary>
        /// 获取树上选中的厂家系列ID
        /// </summary>
        /// <param name="tn"></param>
        /// <param name="lstFactorySeriesIDs"></param>
        private void GetCheckedChildNodeIDsByNode(TreeNode tn, ref List<long> lstFactorySeriesIDs)
        {
            // A null node adds nothing and leaves the list as it was.
            if (tn == null)
            {
                return;
            }

            foreach (TreeNode childNode in tn.Nodes)
            {
                // Only checked nodes not drawn in GrayText count. Their tag's Data must be a
                // Dictionary<long, TreeNode>, and every key in it is reported. The recursion below
                // visits children whether or not the parent is checked.
                if (childNode.Checked && childNode.ForeColor != SystemColors.GrayText)
                {
                    Dictionary<long, TreeNode> dicFactSeriesNodes = (childNode.Tag as TreeNodeTag).Data as Dictionary<long, TreeNode>;
                    // Keys are copied to an array and then appended in dictionary enumeration
                    // order. An ID that appears under more than one checked node is added more
                    // than once.
                    long[] lstFactSerIDs = dicFactSeriesNodes.Keys.ToArray();
                    for (int i = 0, c = lstFactSerIDs.Length; i < c; i++)
                    {
                        lstFactorySeriesIDs.Add(lstFactSerIDs[i]);
                    }
                }
                GetCheckedChildNodeIDsByNode(childNode, ref lstFactorySeriesIDs);
            }
        }
        /// <summary>
        /// 加载已经存在的厂家系列
        /// </summary>
        public void TSBuildTreeView()
        {
            // The dictionaries are created once and reused; the Clear calls below empty them on
            // each rebuild.
            if (_EntityCategoryAndTyp == null)
            {
                //初始化系列树的节点集合
                this._EntityCategoryAndTyp = new Dictionary<long, TreeNode>();
            }
            if (this._EntityFactorySeries == null)
            {
                this._EntityFactorySeries = new Dictionary<long, TreeNode>();
            }
            if (this._EntityFactorySeriesRelation == null)
            {
                this._EntityFactorySeriesRelation = new Dictionary<long, long>();
            }

            //生成基础大类小类
            this._treeView.Nodes.Clear();
            // Clearing these is required; otherwise a second build would re-add the same keys, and
            // Dictionary.Add or the duplicate checks in BuildSmallClassLeaf would throw.
            this._EntityCategoryAndTyp.Clear();
            this._EntityFactorySeriesRelation.Clear();
            this._lstProcessedFactorySerieschecked = new List<TreeNode>();
            // A null result means nothing is cached yet. In that case the table is fetched from
            // FactorySeriesApp.asmx under the application's base URL and stored back with
            // SetFactorySeriesCategoryAndTyp, so later builds skip the call.
            DataTable tempCategoryAndTyp = FactorySeriesApp.CreateFactorySeriesCategoryAndTyp();
            if (tempCategoryAndTyp == null)
            {
                FactorySeriesApp tempFactorySeriesApp = new FactorySeriesApp();
                tempFactorySeriesApp.Url = ApplicationContext.Current.BaseUrlAddress + "/FactorySeriesApp.asmx";
                ZalveZa.WP.IArgs.TSAppReturnEventArgs tempReturn = tempFactorySeriesApp.FindSQLAppListTr();
                // If the service returns null, the table stays null and the exception below stops
                // the build.
                if (tempReturn != null)
                {
                    tempCategoryAndTyp = (tempReturn.AppObject as DataSet).Tables[0];
                    FactorySeriesApp.SetFactorySeriesCategoryAndTyp(tempCategoryAndTyp);
                }
            }
            if (tempCategoryAndTyp == null) throw new Exception("未加载到基础系列!");


            // Root categories are read from this view after BuildFactorySeriesRowSort has received
            // it. Sub-nodes are read from the underlying Table, so settings made on the view
            // affect only the roots.
            DataView dvCategoryAndTyp = new DataView(tempCategoryAndTyp);
            ZalveZa.WP.IArgs.TSUseAppForDataViewByTrEventArgs dwCategoryAndTyp = new ZalveZa.WP.IArgs.TSUseAppForDataViewByTrEventArgs();
            dwCategoryAndTyp.AppObject = dvCategoryAndTyp;
            dwCategoryAndTyp.IsAdd = false;
            dwCategoryAndTyp.AppRunCount = 0;

            ApplicationApp.BuildFactorySeriesRowSort(dwCategoryAndTyp, LogImportModule.WP,
                LogIDList.WP08_03_12_36, LogIDList.WP08_03_12_10, LogIDList.WP08_03_12_07,
                LogIDList.WP08_03_12_20);

            //先取大类 再取小类
            DataTable dtSelect = dvCategoryAndTyp.ToTable(true, "Category", "CategoryName",
                "CategoryPreDefName", "CategoryID");

            #region  //生成大类节点    生成节点
            // With distinct set to true, ToTable gives one row per distinct combination of the
            // four columns. A category spread over many rows therefore becomes a single root.
            for (int i = 0; i < dtSelect.Rows.Count; i++)
            {
                TreeNodeTag newTag = new TreeNodeTag();
                newTag.ID = DataProxy.ConvertToInt64(dtSelect.Rows[i]["CategoryID"]);
                // The Category code becomes CodingID, which is then used as the group value when
                // filtering the children of this root.
                newTag.CodingID = DataProxy.ConvertToInt64(dtSelect.Rows[i]["Category"]);
                newTag.PreDefName = DataProxy.ConvertToString(dtSelect.Rows[i]["CategoryPreDefName"]);
                newTag.Name = DataProxy.ConvertToString(dtSelect.Rows[i]["CategoryName"]);
                newTag.IsCategory = true;
                TreeNode _TSTreeNode = new TreeNode()
                {
                    Text = ZalveZa.StyleResource.CommonResource.ConvertPreDefNameValue(newTag.Name, newTag.PreDefName),
                    Name = "Category",
                    Tag = newTag
                };
                // Roots are keyed by CategoryID. Two distinct rows with the same CategoryID but a
                // different name make Dictionary.Add throw.
                this._EntityCategoryAndTyp.Add(DataProxy.ConvertToInt64(dtSelect.Rows[i]["CategoryID"]), _TSTreeNode);
                this._treeView.Nodes.Add(_TSTreeNode);
            }
            #endregion
            //生成小类
            long topParentNodeID;
            // This is the unfiltered underlying table, so children are searched in all rows
            // whatever settings the view holds.
            DataTable tbCategoryAndTyp = dvCategoryAndTyp.Table;
            for (int i = 0; i < this._treeView.Nodes.Count; i++)
            {
                // The first level under a root is found by matching the root's CategoryID against
                // ParentID.
                topParentNodeID = (this._treeView.Nodes[i].Tag as TreeNodeTag).ID;
                BuildSmallClassLeaf(this._treeView.Nodes[i], (this._treeView.Nodes[i].Tag as TreeNodeTag).CodingID, topParentNodeID, ref tbCategoryAndTyp, ref this._EntityCategoryAndTyp, ref this._EntityFactorySeriesRelation);
            }
            // TreeView.Sort orders the nodes on every level by their Text, so the order the rows
            // arrived in is not kept.
            this._treeView.Sort();


        }
        /// <summary>
        /// 处理基础系列：并填充到厂家系列树中(递归调用)
        /// </summary>
        /// <param name="tr">当前节点</param>
        /// <param name="tGroup">当前节点对应的code</param>
        /// <param name="topParentNodeID">所属大类的id</param>
        private void BuildSmallClassLeaf(TreeNode tr, long tGroup, long topParentNodeID,
            ref DataTable tbSource,
            ref Dictionary<long, TreeNode> dicBaseSeriesNodes,
            ref Dictionary<long, long> dicNodeNameID)
        {
            // ParentID is compared as a string. For example, tGroup 3 and topParentNodeID 10 give
            // "Category=3 AND ParentID ='10'".
            string treeDrawFilter = "Category=" + tGroup + " AND ParentID ='" + topParentNodeID + "'";
            // Worked example: tGroup 2, topParentNodeID 5 and BaseFactorySeriesID 7 give 5 +
            // 2000000 + 7 = 2000012. That number becomes the ParentID searched for at the next
            // level.
            long nbegin = tGroup * 1000000;
            DataRow[] drs = tbSource.Select(treeDrawFilter); //在table中进行筛选;
            if (this._EntityCategoryAndTyp == null) this._EntityCategoryAndTyp = new Dictionary<long, TreeNode>();
            if (drs.Length > 0)
            {
                for (int i = 0; i < drs.Length; i++)
                {
                    long newTreeYearsID = (Convert.ToInt64(topParentNodeID) + (nbegin + Convert.ToInt64(drs[i]["BaseFactorySeriesID"])));
                    TreeNodeTag newTag = new TreeNodeTag();
                    // Nodes are indexed by FactorySeriesVirtualID, but grandchildren are found
                    // with the computed newTreeYearsID. The direct (long) casts require Int64
                    // columns and throw InvalidCastException on any other column type.
                    newTag.ID = (long)drs[i]["FactorySeriesVirtualID"];
                    newTag.BaseID = (long)drs[i]["BaseFactorySeriesID"];
                    newTag.CodingID = Convert.ToInt64(drs[i]["SortCode"]);
                    newTag.Name = Convert.ToString(drs[i]["Name"]);
                    newTag.PreDefName = Convert.ToString(drs[i]["PreDefName"]);
                    newTag.ParentID = (long)drs[i]["RelationID"];
                    newTag.Check = true;

                    TreeNode childNode = new TreeNode()
                    {
                        Text = StyleResource.CommonResource.ConvertPreDefNameValue(newTag.Name, newTag.PreDefName),
                        Tag = newTag
                    };
                    // A duplicate virtual ID aborts the whole build, and the tree keeps the nodes
                    // added before that point.
                    if (dicBaseSeriesNodes.ContainsKey(newTag.ID))
                    {
                        throw new Exception("程序错误：" + newTag.ID + "该基础系列id项重复。请排查！");
                    }
                    dicBaseSeriesNodes.Add(newTag.ID, childNode);
                    if (dicNodeNameID.ContainsKey(newTag.ID))
                    {
                        throw new Exception("程序错误：" + newTag.ID + "该基础系列关系父节点id项重复。请排查！");
                    }
                    // Maps each node's virtual ID to its RelationID, which is the parent link read
                    // from the row.
                    dicNodeNameID.Add(newTag.ID, newTag.ParentID);
                    tr.Nodes.Add(childNode);
                    // Recursion goes one level deeper, using the child's SortCode as the group and
                    // the computed ID as the parent key. It stops at any node whose filter matches
                    // no rows.
                    BuildSmallClassLeaf(childNode, (long)drs[i]["SortCode"], newTreeYearsID, ref tbSource, ref dicBaseSeriesNodes, ref dicNodeNameID);
                }

            }
        }
        private void _BeforeEditTreeNode(object sender, TreeViewCancelEventArgs e)
        {
            _ForrbitenEditTreeNode(e);
        }
        /// <summary>
        /// Label editing is cancelled for nodes with no tag, nodes drawn in GrayText, nodes whose
        /// tag has ParentID 0, and category nodes.
        /// </summary>
        private void _ForrbitenEditTreeNode(TreeViewCancelEventArgs e)
        {
            if (e.Node == null || e.Node.Tag == null)
            {
                e.Cancel = true;
                return;
            }
            if (e.Node.ForeColor == SystemColors.GrayText ||
                (e.Node.Tag as TreeNodeTag).ParentID == 0 || (e.Node.Tag as TreeNodeTag).IsCategory == true
                || (e.Node.Tag as TreeNodeTag).IsCategory == true)
            {
                e.Cancel = true;
                return;
            }
        }

        private void _treeView_AfterSelectTreeNode(object sender, TreeViewEventArgs e)
        {
            // A keyboard move only records the new selection; the re-selection sequence below is
            // skipped.
            if (e.Action == TreeViewAction.ByKeyboard)
            {
                if (this._treeView.SelectedNode != null)
                {
                    this._BeforSelectedNode = this._treeView.SelectedNode;
                }
                return;
            }

            // Setting SelectedNode from code raises AfterSelect again with an action other than
            // ByKeyboard, so this handler re-enters and returns at once while the sequence runs.
            // When the sequence is done, the clicked node
            // is selected again and _BeforSelectedNode holds the node that was selected before it.
            if (this._programmaticSelectTreeNode != null) return;
            // For example, with A recorded and B clicked, the sequence selects A and then B again,
            // and _BeforSelectedNode still holds A. Later mouse clicks therefore keep A as the
            // recorded node.
            if (this._BeforSelectedNode != null)
            {
                this._programmaticSelectTreeNode = this._treeView.SelectedNode;
                this._treeView.SelectedNode = this._BeforSelectedNode;
                this._BeforSelectedNode = this._treeView.SelectedNode;
                this._treeView.SelectedNode = this._programmaticSelectTreeNode;
                this._programmaticSelectTreeNode = null;
            }
            else
            {
                // When nothing has been recorded yet, the first selection is stored and no
                // re-selection happens.
                this._BeforSelectedNode = this._treeView.SelectedNode;
            }

        }


        private void _treeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if ((e.State & TreeNodeStates.Selected) != 0)
            {
                // This overwrites the node's own ForeColor. A node that was GrayText is no longer
                // GrayText afterwards, so BeforeCheck, label editing and LstSelectFactorySeries
                // all start to treat it as an active node.
                this.ChangeSelectedNodeBackColorAndForeColor(e.Node, this._selectedNodeBackColor, this._selectedNodeForeColor);
                // The panel-header colors and a 9-point font are used to paint the text; with
                // EmSizeReminder 0 the size stays 9.
                this.BrushColorAndDrawFont(e, 9.0f, StyleResource.CommonResource.TsPanelHeadBackColor, StyleResource.CommonResource.TsPanelHeadForeColor, 0);
            }
            else
            {
                e.DrawDefault = true;
            }
        }
        private void ChangeSelectedNodeBackColorAndForeColor(TreeNode node, Color backColor, Color foreColor)
        {

            node.BackColor = backColor;
            node.ForeColor = foreColor;
        }
        /// <summary>
        /// Adds a child of the node stored by F2. That node is selected first and must pass
        /// TreeNodeIsCanParent(true, ...); if it fails, the message is shown and the handler stops.
        /// </summary>
        private void _mniAddFactorySeriesChild_Click(object sender, EventArgs e)
        {
            //克隆树节点不存在
            if (this._cmsTreeView.Tag == null)
            {
                return;
            }
            TreeNode _selectedNode = this._cmsTreeView.Tag as TreeNode;
            this._treeView.SelectedNode = _selectedNode;
            string strMessage = "";
            if (TreeNodeTag.GetTreeNodeTag(_selectedNode).TreeNodeIsCanParent(true, _IsOPMode, out strMessage) == false)
            {
                IShareModule.MessageSelectedInformation(strMessage, MessageBoxButtons.OK);
                return;
            }
            // NewRow creates a row with the table's schema but does not add it to the table. The
            // row exists only to be handed to the event handler.
            DataRow dr = this.SavedFactorySeriesResourceSource.Table.NewRow();
            dr["FactorySeriesVirtualID"] = 0;
            dr["BaseFactorySeriesID"] = 0;
            dr["Category"] = (_selectedNode.Tag as TreeNodeTag).CodingID;
            dr["Name"] = "添加基础系列";
            dr["PreDefName"] = DBNull.Value;
            dr["SortCode"] = 1;
            dr["IsEnable"] = 0;
            dr["Level"] = 3;
            // RelationID is set to the stored node's own ID, so the new entry is a child of that
            // node.
            dr["RelationID"] = (_selectedNode.Tag as TreeNodeTag).ID;
            dr["CreateType"] = 1;
            dr["CreatorName"] = ApplicationContext.Worker.Name;
            dr["CreateTime"] = CYSAREX.Model.TSModelApp.GetAppServerCurrentDateTimeString();

            Hashtable hs = new Hashtable();
            hs.Add("FactorySeriesID", 0);
            hs.Add("PlanVersionID", 0);
            TSSelectedFactorySeriesHandlerEventArgs fe = new TSSelectedFactorySeriesHandlerEventArgs(hs, dr,
                ApplicationContext.Current.SystemOption.ProductionFactorySeriesRelation);
            // A fresh operation ID is generated for each request raised through the event.
            long i = ApplicationContext.Current._WPDataProxy.TSGenerateGUIDOperationID();
            FactorySeriesApp dw = ApplicationContext.Current.GetProductionWPFactorySeriesApp();
            fe.OperationID = i;
            fe.AppObject = dw;
            TSSelectedFactorySeriesHandlerEventArgs e1 = this.TSSelectedFactorySeriesChanged.Invoke(fe) as TSSelectedFactorySeriesHandlerEventArgs;
            // When the handler does not report IsDone, _currentEditingID keeps its earlier value.
            if (e1.IsDone == false)
            {
                return;
            }

            this._currentEditingID = Convert.ToInt64(e1.DataSource["RelationID"]);

        }
        /// <summary>
        /// Adds a sibling of the node stored by F2. Unlike the child handler, it does not select
        /// that node and leaves CreateType, CreatorName and CreateTime unset.
        /// </summary>
        private void _mniAddFactorySeriesBrother_Click(object sender, EventArgs e)
        {
            //克隆树节点不存在
            if (this._cmsTreeView.Tag == null)
            {
                return;
            }
            TreeNode _selectedNode = this._cmsTreeView.Tag as TreeNode;

            string strMessage = "";
            if (TreeNodeTag.GetTreeNodeTag(_selectedNode).TreeNodeIsCanParent(false, _IsOPMode, out strMessage) == false)
            {
                IShareModule.MessageSelectedInformation(strMessage, MessageBoxButtons.OK);
                return;
            }
            DataRow dr = this.SavedFactorySeriesResourceSource.Table.NewRow();
            dr["FactorySeriesVirtualID"] = 0;
            dr["BaseFactorySeriesID"] = 0;
            dr["Category"] = (_selectedNode.Tag as TreeNodeTag).CodingID;
            dr["Name"] = "添加基础系列";
            dr["PreDefName"] = DBNull.Value;
            dr["SortCode"] = 1;
            dr["IsEnable"] = 0;
            dr["Level"] = 3;
            // Uses the stored node's ParentID, so the new entry sits under the same parent as that
            // node.
            dr["RelationID"] = (_selectedNode.Tag as TreeNodeTag).ParentID;

            Hashtable hs = new Hashtable();
            hs.Add("FactorySeriesID", 0);
            hs.Add("PlanVersionID", 0);
            TSSelectedFactorySeriesHandlerEventArgs fe = new TSSelectedFactorySeriesHandlerEventArgs(hs, dr, ApplicationContext.Current.SystemOption.ProductionFactorySeriesRelation);
            long i = ApplicationContext.Current._WPDataProxy.TSGenerateGUIDOperationID();
            fe.OperationID = i;
            FactorySeriesApp dw = ApplicationContext.Current.GetProductionWPFactorySeriesApp();
            fe.AppObject = dw;
            TSSelectedFactorySeriesHandlerEventArgs e1 = this.TSSelectedFactorySeriesChanged.Invoke(fe) as TSSelectedFactorySeriesHandlerEventArgs;
            if (e1.IsDone == false)
            {
                return;
            }

            this._currentEditingID = Convert.ToInt64(e1.DataSource["RelationID"]);
        }
        private void _treeView_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue 113 is Keys.F2. Pressing it stores the current selection, and that stored
            // node is the target of the next menu command.
            if (e.KeyValue == 113)
            {
                this._cmsTreeView.Tag = this._treeView.SelectedNode;
            }
        }

        /// <summary>
        /// 设置指定系列为当前选中的系列
        /// </summary>
        /// <param name="lFactorySeriesID"></param>
        public void SetCurrentNode(long lFactorySeriesID)
        {
            // Returns without changing the selection when the ID is already in the checked-ID
            // list; building that list walks the whole tree. Otherwise the ID is looked up in a
            // dictionary that holds roots under CategoryID and sub-nodes under virtual ID, and an
            // unknown ID is ignored.
            if (this.LstSelectFactorySeries.Exists(p => p == lFactorySeriesID)) return;
            Dictionary<long, TreeNode> dicFS = this._EntityCategoryAndTyp;
            if (dicFS.ContainsKey(lFactorySeriesID))
            {
                this._treeView.SelectedNode = dicFS[lFactorySeriesID];


            }
        }

        /// <summary>
        /// 显示所有节点
        /// </summary>
        /// <param name="queStyleInfo"></param>
        private void TSAddTreeShowOfAllNodeEx(Queue<DataRow> queStyleInfo)
        {
            // Any exception, such as an empty tree at Nodes[0] or an ID missing from the
            // dictionary, is caught and ends the method. Any rows still queued stay in the queue.
            try
            {
                TreeNode nodeRoot = this._treeView.Nodes[0];
                while (!(queStyleInfo.Count == 0))
                {
                    DataRow temprow = queStyleInfo.Dequeue();
                    // Rows whose Level is null are dropped from the queue without being shown.
                    if (temprow["Level"] == DBNull.Value)
                    {
                        continue;
                    }
                    int Level = DataProxy.ConvertToInt32(temprow["Level"]);
                    if (Level == 3)
                    {
                        Dictionary<long, TreeNode> odata = this._EntityCategoryAndTyp;
                        if (odata == null)
                        {
                            throw new Exception("该厂家系列树为空！请进行排查。");
                        }

                        // Level-3 rows are found by FactorySeriesVirtualID and only scrolled into
                        // view; they are not selected.
                        long lFactorySeriesID = DataProxy.ConvertToInt64(temprow["FactorySeriesVirtualID"]);
                        odata[lFactorySeriesID].EnsureVisible();
                        continue;
                    }
                    long ID = DataProxy.ConvertToInt64(temprow["ID"]);
                    TreeNode tr = null;

                    if (Level == 1)
                    {
                        // Level-1 rows are found by their ID column, then selected and scrolled
                        // into view.
                        tr = this._EntityCategoryAndTyp[ID];
                    }
                    else if (Level == 2)
                    {
                        Dictionary<long, long> odata = this._treeView.Nodes[0].Tag as Dictionary<long, long>;
                        ID = odata[ID];
                        tr = this._EntityCategoryAndTyp[ID];
                    }
                    this._treeView.SelectedNode = tr;

                    tr.EnsureVisible();
                }
                while (!(nodeRoot == null))
                {
                    if (nodeRoot.Nodes.Count > 0)
                    {
                        nodeRoot = nodeRoot.Nodes[0];
                    }
                    else
                    {
                        break;
                    }
                }

            }
            catch (System.Exception)
            {
            }
        }

        #region  增删改方法
        /// <summary>
        /// 将对修改操作转化为添加操作
        /// </summary>
        /// <param name="lID"></param>
        private void ChangeModifyNodeToAddFactorySeries(long lID)
        {
            // Replaces this control's map with the shared one from FactorySeriesApp before looking
            // up lID. An lID that is not in that map throws KeyNotFoundException.
            this._lstTagNodes = FactorySeriesApp.GetLstTagNode();
            DataRow tagRow = this._lstTagNodes[lID].Tag as DataRow;
            Hashtable hs = new Hashtable();
            hs.Add("FactorySeriesID", tagRow["FactorySeriesVirtualID"]);
            hs.Add("PlanVersionID", this._EntityCategoryAndTyp[(long)tagRow["RelationID"]].Tag as DataRow);
            // Unlike the add handlers, the stored row is passed unchanged, together with its
            // FactorySeriesVirtualID and 0 as the relation option.
            TSSelectedFactorySeriesHandlerEventArgs fe = new TSSelectedFactorySeriesHandlerEventArgs(
                hs, tagRow, 0);
            long i = ApplicationContext.Current._WPDataProxy.TSGenerateGUIDOperationID();
            fe.OperationID = i;
            FactorySeriesApp dw = ApplicationContext.Current.GetProductionWPFactorySeriesApp();
            fe.AppObject = dw;
            TSSelectedFactorySeriesHandlerEventArgs e1 = this.TSSelectedFactorySeriesChanged(fe) as TSSelectedFactorySeriesHandlerEventArgs;
        }
        #endregion

        #region 额外引进方法

        private DataView TSTreeView_FindAll()
        {
            // Loads every factory-series field through the production FactorySeriesApp.
            FactorySeriesApp dwFactorySeries = ApplicationContext.Current.GetProductionWPFactorySeriesApp();

            ZalveZa.WP.IArgs.TSAppReturnEventArgs tempReturn = dwFactorySeries.FindFactorySeriesAllFields();
            // On an error, or when there is no table, the method returns null and leaves
            // SavedFactorySeriesResourceSource unchanged.
            if (tempReturn.ReturnType == enAppReturnType.Error)
                return null;
            DataTable dt = (tempReturn.AppObject as DataSet).Tables[0];
            if (dt == null)
            {
                return null;
            }
            DataView newData = new DataView(dt);
            // Storing this view gives the add handlers the schema for their draft rows.
            this.SavedFactorySeriesResourceSource = newData;

            return newData;
        }
        #endregion

        #region 重绘

        /// <summary>画字符串，用于画字体的时候，如果系统默认的窗体感觉字体小就用这个功能来搞
        /// </summary>
        /// <param name="e">要画的当前节点</param>
        /// <param name="emSize">字体大小（建议使用亚洲值推荐10.0f）</param>
        /// <param name="BackColor">背景颜色</param>
        /// <param name="ForeColor">字体颜色</param>
        /// <param name="EmSizeReminder">字体余量=当前要的字体大小-之前的字体大小</param>
        private void BrushColorAndDrawFont(DrawTreeNodeEventArgs e, float emSize, Color BackColor,
            Color ForeColor, int EmSizeReminder)
        {
            // The node's own font family is used, falling back to the tree's font. The size is
            // emSize plus EmSizeReminder; for example, 9 + 0 gives 9 points.
            FontFamily ff = (e.Node.NodeFont ?? this._treeView.Font).FontFamily;
            using (Font f = new Font(ff, emSize + EmSizeReminder))
            using (SolidBrush backBrush = new SolidBrush(BackColor))
            using (SolidBrush foreBrush = new SolidBrush(ForeColor))
            {
                // Fills the node's bounds with the back color and then draws the text at their
                // top-left corner. The font and both brushes are disposed after each paint.
                e.Graphics.FillRectangle(backBrush, e.Node.Bounds);
                e.Graphics.DrawString(e.Node.Text, f, foreBrush,
                    new PointF((float)e.Node.Bounds.X, (float)e.Node.Bounds.Top));
            }
        }
        #endregion
    }
}
